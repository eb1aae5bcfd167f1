/*
 * Reads and writes rows of the Park_Controller table for the entity of the same name. Each method
 * builds its SQL text in a StringBuilder, binds values through a SqlParameter array and hands both
 * to the DbHelperMSSQL helper. Add and the model-based Update bind the same 88 named parameters
 * from the model, and Update finds its row by ControllerNo. The string overload of Update only
 * sets UploadStatus to 1 for one controller, while Delete and GetModel also key on ControllerNo.
 * GetModel and the unpaged GetList build entities from reader rows through the entity's reader
 * constructor; the paged GetList calls the Pageation stored procedure and splits its two result
 * tables into a page of entities and a count. The class keeps no fields, so no state is shared
 * between calls and they need no particular order.
 */
using System ;
using System.Data ;
using System.Data.SqlClient ;
using System.Text ;
using TordeNia.CardSystem.Function;
using System.Collections ;
using System.Collections.Generic ;
using PELVOTO.Entity;

namespace PELVOTO.DAL
{
    using PELVOTO.Interface;
	/// <summary>
	/// Data access class : Park_Controller
	/// </summary>
	public class Park_Controller:IPark_Controller
	{
        #region 是否存在该记录

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // The query has no real filter: "where 1=1" is true for every row, so the count covers
            // the whole Park_Controller table and says nothing about any one controller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_Controller");
            strSql.Append(" where 1=1 ");
            // The array is empty because the SQL contains no @ placeholders to bind.
            SqlParameter[] parameters = {
            };

            // What the count means to the caller is decided by DbHelperMSSQL.Exists; this method
            // adds no logic of its own beyond building the query text.
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        #endregion

        #region  增加一条数据

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(PELVOTO.Entity.Park_Controller model)
        {

            // Builds one INSERT that names 88 columns and a matching VALUES list of same-named @
            // placeholders. SQL pairs columns with values by position, so both lists must stay the
            // same length and in the same order; ShareControllerNo, for example, sits right after
            // InOutFlag in both.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Park_Controller(");
            // UploadStatus is not among these columns, so a new row gets whatever the table itself
            // supplies for it; only the string overload of Update writes that column. The space
            // before the comma after QRpayCom is ignored by SQL Server.
            strSql.Append("ControllerNo,InAreaNo1,OutAreaNo1,InAreaNo2,OutAreaNo2,InAreaNo3,OutAreaNo3,IsSubParking,IsCharge,IsCounter,HasImage,WorkStationNo,HasCardDevice,CheckCard,MCPhotoPerson,MCPhotoCar,CardCount,ControlType,CtrlDevice1,LEDNo1,BaudRate1,CtrlDevice2,DeviceID,LEDNo2,BaudRate2,CtrlDevice3,LEDNo3,BaudRate3,CtrlDevice4,LEDNo4,BaudRate4,POSNum,BarCodeHead,CommType,Remark,COperID,CDateTime,LMOperID,LMDateTime,CtrlVideoGroup,CtrlCounterType,IOFlag,InAreaNo,Channel,OutAreaNo,BelongAreaNo,IsParallel,CtrlIOType,InAreaID,OutAreaID,BelongAreaID,MonthConfirm,HourConfirm,InputPlate,Address,MonthPsw,ToAreaID,FromAreaID,MCInputPlate,CaptureMode,IsQuickPass,DisplayAddr,LEDInfo,HourOnController,CtrlGroupID,MonthNeedPsw,PDetect,ContinueRead,ReaderType,BasementCharge,LocalAddr,DisplaySeqNo,MonthInCompareDB,MonthOutCompareDB,MonthOutCompareIn,Location,HourOutCompareIn,CardDeviceType,DownloadStatus,InOutFlag,ShareControllerNo,VisitorChargeId,QRpay,QRpayCom ,QRpayBaudrate,IsMonitored,ChargeId,NotAllowedInNoMessage");
            strSql.Append(") values (");
            // Placeholder names here must match the names given to the SqlParameter objects below
            // exactly, because SqlClient binds by name; a misspelt placeholder is sent to the
            // server without a value.
            strSql.Append("@ControllerNo,@InAreaNo1,@OutAreaNo1,@InAreaNo2,@OutAreaNo2,@InAreaNo3,@OutAreaNo3,@IsSubParking,@IsCharge,@IsCounter,@HasImage,@WorkStationNo,@HasCardDevice,@CheckCard,@MCPhotoPerson,@MCPhotoCar,@CardCount,@ControlType,@CtrlDevice1,@LEDNo1,@BaudRate1,@CtrlDevice2,@DeviceID,@LEDNo2,@BaudRate2,@CtrlDevice3,@LEDNo3,@BaudRate3,@CtrlDevice4,@LEDNo4,@BaudRate4,@POSNum,@BarCodeHead,@CommType,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@CtrlVideoGroup,@CtrlCounterType,@IOFlag,@InAreaNo,@Channel,@OutAreaNo,@BelongAreaNo,@IsParallel,@CtrlIOType,@InAreaID,@OutAreaID,@BelongAreaID,@MonthConfirm,@HourConfirm,@InputPlate,@Address,@MonthPsw,@ToAreaID,@FromAreaID,@MCInputPlate,@CaptureMode,@IsQuickPass,@DisplayAddr,@LEDInfo,@HourOnController,@CtrlGroupID,@MonthNeedPsw,@PDetect,@ContinueRead,@ReaderType,@BasementCharge,@LocalAddr,@DisplaySeqNo,@MonthInCompareDB,@MonthOutCompareDB,@MonthOutCompareIn,@Location,@HourOutCompareIn,@CardDeviceType,@DownloadStatus,@InOutFlag,@ShareControllerNo,@VisitorChargeId,@QRpay,@QRpayCom ,@QRpayBaudrate,@IsMonitored,@ChargeId,@NotAllowedInNoMessage");
            strSql.Append(") ");

            // Declares one typed parameter per placeholder, 88 in all, indexes 0 to 87. Since
            // binding is by name, the order here need not follow the column list:
            // ShareControllerNo is declared last although it is inserted after InOutFlag. What
            // this order does fix is the index used in each Value assignment below.
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@InAreaNo1", SqlDbType.VarChar,20),
					new SqlParameter("@OutAreaNo1", SqlDbType.VarChar,20),
					new SqlParameter("@InAreaNo2", SqlDbType.VarChar,20),
					new SqlParameter("@OutAreaNo2", SqlDbType.VarChar,20),
					new SqlParameter("@InAreaNo3", SqlDbType.VarChar,20),
					new SqlParameter("@OutAreaNo3", SqlDbType.VarChar,20),
					new SqlParameter("@IsSubParking", SqlDbType.Bit,1),
					new SqlParameter("@IsCharge", SqlDbType.Bit,1),
					new SqlParameter("@IsCounter", SqlDbType.Bit,1),
					new SqlParameter("@HasImage", SqlDbType.Bit,1),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@HasCardDevice", SqlDbType.Bit,1),
					new SqlParameter("@CheckCard", SqlDbType.Bit,1),
					new SqlParameter("@MCPhotoPerson", SqlDbType.Bit,1),
					new SqlParameter("@MCPhotoCar", SqlDbType.Bit,1),
					new SqlParameter("@CardCount", SqlDbType.Int,4),
					new SqlParameter("@ControlType", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlDevice1", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDNo1", SqlDbType.VarChar,20),
					new SqlParameter("@BaudRate1", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlDevice2", SqlDbType.SmallInt,2),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDNo2", SqlDbType.VarChar,20),
					new SqlParameter("@BaudRate2", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlDevice3", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDNo3", SqlDbType.VarChar,20),
					new SqlParameter("@BaudRate3", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlDevice4", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDNo4", SqlDbType.VarChar,20),
					new SqlParameter("@BaudRate4", SqlDbType.SmallInt,2),
					new SqlParameter("@POSNum", SqlDbType.Int,4),
					new SqlParameter("@BarCodeHead", SqlDbType.VarChar,10),
					new SqlParameter("@CommType", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CtrlVideoGroup", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlCounterType", SqlDbType.SmallInt,2),
					new SqlParameter("@IOFlag", SqlDbType.SmallInt,2),
					new SqlParameter("@InAreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@Channel", SqlDbType.VarChar,16),
					new SqlParameter("@OutAreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@BelongAreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@IsParallel", SqlDbType.Bit,1),
					new SqlParameter("@CtrlIOType", SqlDbType.SmallInt,2),
					new SqlParameter("@InAreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@OutAreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@BelongAreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@MonthConfirm", SqlDbType.SmallInt,2),
					new SqlParameter("@HourConfirm", SqlDbType.Bit,1),
					new SqlParameter("@InputPlate", SqlDbType.Bit,1),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@MonthPsw", SqlDbType.Bit,1),
					new SqlParameter("@ToAreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@FromAreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@MCInputPlate", SqlDbType.Bit,1),
					new SqlParameter("@CaptureMode", SqlDbType.SmallInt,2),
					new SqlParameter("@IsQuickPass", SqlDbType.Bit,1),
					new SqlParameter("@DisplayAddr", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDInfo", SqlDbType.VarChar,64),
					new SqlParameter("@HourOnController", SqlDbType.Bit,1),
					new SqlParameter("@CtrlGroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@MonthNeedPsw", SqlDbType.Bit,1),
					new SqlParameter("@PDetect", SqlDbType.Bit,1),
					new SqlParameter("@ContinueRead", SqlDbType.Bit,1),
					new SqlParameter("@ReaderType", SqlDbType.SmallInt,2),
					new SqlParameter("@BasementCharge", SqlDbType.Bit,1),
					new SqlParameter("@LocalAddr", SqlDbType.SmallInt,2),
					new SqlParameter("@DisplaySeqNo", SqlDbType.SmallInt,2),
					new SqlParameter("@MonthInCompareDB", SqlDbType.Bit,1),
					new SqlParameter("@MonthOutCompareDB", SqlDbType.Bit,1),
					new SqlParameter("@MonthOutCompareIn", SqlDbType.Bit,1),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@HourOutCompareIn", SqlDbType.Bit,1),
					new SqlParameter("@CardDeviceType", SqlDbType.Int,4),
					new SqlParameter("@DownloadStatus", SqlDbType.Int,4),
					new SqlParameter("@InOutFlag", SqlDbType.SmallInt,2),
                    new SqlParameter("@VisitorChargeId", SqlDbType.Int,4),
                    new SqlParameter("@QRpay", SqlDbType.Bit,1),
                    new SqlParameter("@QRpayCom", SqlDbType.SmallInt,2),
                    new SqlParameter("@QRpayBaudrate", SqlDbType.Int,4),
                    new SqlParameter("@IsMonitored", SqlDbType.SmallInt),
                    new SqlParameter("@ChargeId", SqlDbType.Int,4),
                    new SqlParameter("@NotAllowedInNoMessage", SqlDbType.Bit,1),
                    new SqlParameter("@ShareControllerNo", SqlDbType.VarChar,50),
                                           };
            // Values are assigned by array index, so each index must equal the position of its
            // parameter in the declaration above; adding or removing a parameter there shifts
            // every later index here. For example, index 79 is InOutFlag and 80 is
            // VisitorChargeId, because ShareControllerNo sits at the end as 87.
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.InAreaNo1;
            parameters[2].Value = model.OutAreaNo1;
            parameters[3].Value = model.InAreaNo2;
            parameters[4].Value = model.OutAreaNo2;
            parameters[5].Value = model.InAreaNo3;
            parameters[6].Value = model.OutAreaNo3;
            // Bit parameters take the model's boolean flags directly; SqlClient sends true as 1
            // and false as 0.
            parameters[7].Value = model.IsSubParking;
            parameters[8].Value = model.IsCharge;
            parameters[9].Value = model.IsCounter;
            parameters[10].Value = model.HasImage;
            parameters[11].Value = model.WorkStationNo;
            parameters[12].Value = model.HasCardDevice;
            parameters[13].Value = model.CheckCard;
            parameters[14].Value = model.MCPhotoPerson;
            parameters[15].Value = model.MCPhotoCar;
            // CardCount goes out as Int, while most other whole-number fields in this list go out
            // as SmallInt, whose range is -32768 to 32767.
            parameters[16].Value = model.CardCount;
            parameters[17].Value = model.ControlType;
            parameters[18].Value = model.CtrlDevice1;
            parameters[19].Value = model.LEDNo1;
            // BaudRate1 to BaudRate4 are bound as SmallInt, so only values from -32768 to 32767
            // can be sent for them, whereas QRpayBaudrate at index 83 is bound as Int.
            parameters[20].Value = model.BaudRate1;
            parameters[21].Value = model.CtrlDevice2;
            parameters[22].Value = model.DeviceID;
            parameters[23].Value = model.LEDNo2;
            parameters[24].Value = model.BaudRate2;
            parameters[25].Value = model.CtrlDevice3;
            parameters[26].Value = model.LEDNo3;
            parameters[27].Value = model.BaudRate3;
            parameters[28].Value = model.CtrlDevice4;
            parameters[29].Value = model.LEDNo4;
            parameters[30].Value = model.BaudRate4;
            parameters[31].Value = model.POSNum;
            parameters[32].Value = model.BarCodeHead;
            parameters[33].Value = model.CommType;
            // Remark is declared VarChar 50; SqlClient sends at most Size characters of a
            // variable-length string parameter, so a longer remark reaches the table cut to its
            // first 50.
            parameters[34].Value = model.Remark;
            parameters[35].Value = model.COperID;
            // CDateTime and LMDateTime are bound as SQL DateTime, whose range is narrower than
            // .NET DateTime; a value such as DateTime.MinValue falls outside it and SqlClient
            // rejects it.
            parameters[36].Value = model.CDateTime;
            parameters[37].Value = model.LMOperID;
            parameters[38].Value = model.LMDateTime;
            parameters[39].Value = model.CtrlVideoGroup;
            parameters[40].Value = model.CtrlCounterType;
            parameters[41].Value = model.IOFlag;
            parameters[42].Value = model.InAreaNo;
            // Channel is the one area-related string declared VarChar 16 rather than 20.
            parameters[43].Value = model.Channel;
            parameters[44].Value = model.OutAreaNo;
            parameters[45].Value = model.BelongAreaNo;
            parameters[46].Value = model.IsParallel;
            parameters[47].Value = model.CtrlIOType;
            parameters[48].Value = model.InAreaID;
            parameters[49].Value = model.OutAreaID;
            parameters[50].Value = model.BelongAreaID;
            parameters[51].Value = model.MonthConfirm;
            parameters[52].Value = model.HourConfirm;
            parameters[53].Value = model.InputPlate;
            parameters[54].Value = model.Address;
            parameters[55].Value = model.MonthPsw;
            parameters[56].Value = model.ToAreaID;
            parameters[57].Value = model.FromAreaID;
            parameters[58].Value = model.MCInputPlate;
            parameters[59].Value = model.CaptureMode;
            parameters[60].Value = model.IsQuickPass;
            parameters[61].Value = model.DisplayAddr;
            // LEDInfo is the longest string field in this list apart from ShareControllerNo and
            // Remark, declared VarChar 64.
            parameters[62].Value = model.LEDInfo;
            parameters[63].Value = model.HourOnController;
            parameters[64].Value = model.CtrlGroupID;
            parameters[65].Value = model.MonthNeedPsw;
            parameters[66].Value = model.PDetect;
            parameters[67].Value = model.ContinueRead;
            parameters[68].Value = model.ReaderType;
            parameters[69].Value = model.BasementCharge;
            parameters[70].Value = model.LocalAddr;
            parameters[71].Value = model.DisplaySeqNo;
            parameters[72].Value = model.MonthInCompareDB;
            parameters[73].Value = model.MonthOutCompareDB;
            parameters[74].Value = model.MonthOutCompareIn;
            parameters[75].Value = model.Location;
            parameters[76].Value = model.HourOutCompareIn;
            parameters[77].Value = model.CardDeviceType;
            parameters[78].Value = model.DownloadStatus;
            parameters[79].Value = model.InOutFlag;
            parameters[80].Value = model.VisitorChargeId;
            parameters[81].Value = model.QRpay;
            parameters[82].Value = model.QRpayCom;
            parameters[83].Value = model.QRpayBaudrate;
            // IsMonitored is turned into 1 or 0 by hand because its parameter is SmallInt, not
            // Bit: true gives 1 and false gives 0. If the property is a nullable bool, null also
            // compares unequal to true and gives 0.
            parameters[84].Value = model.IsMonitored == true ? 1 : 0;
            parameters[85].Value = model.ChargeId;
            parameters[86].Value = model.NotAllowedInNoMessage;
            // ShareControllerNo is declared VarChar 50, wider than the VarChar 20 used for
            // ControllerNo itself.
            parameters[87].Value = model.ShareControllerNo;

            // The int returned by ExecuteSql is discarded, so Add reports no result to the caller;
            // unlike Update and Delete it has no bool return.
            DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
        }
        #endregion

        #region  更新一条数据

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_Controller model)
        {
            // Rewrites every column that Add binds, ControllerNo included, on the row whose
            // ControllerNo equals the model's. The same @ControllerNo value both selects the row
            // and is written back, so the key itself is left as it was.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Park_Controller set ");
            // Each SET line ends in a comma except the last one before WHERE; a new column must
            // keep that pattern or the statement will not parse.
            strSql.Append(" ControllerNo = @ControllerNo , ");
            strSql.Append(" InAreaNo1 = @InAreaNo1 , ");
            strSql.Append(" OutAreaNo1 = @OutAreaNo1 , ");
            strSql.Append(" InAreaNo2 = @InAreaNo2 , ");
            strSql.Append(" OutAreaNo2 = @OutAreaNo2 , ");
            strSql.Append(" InAreaNo3 = @InAreaNo3 , ");
            strSql.Append(" OutAreaNo3 = @OutAreaNo3 , ");
            strSql.Append(" IsSubParking = @IsSubParking , ");
            strSql.Append(" IsCharge = @IsCharge , ");
            strSql.Append(" IsCounter = @IsCounter , ");
            strSql.Append(" HasImage = @HasImage , ");
            strSql.Append(" WorkStationNo = @WorkStationNo , ");
            strSql.Append(" HasCardDevice = @HasCardDevice , ");
            strSql.Append(" CheckCard = @CheckCard , ");
            strSql.Append(" MCPhotoPerson = @MCPhotoPerson , ");
            strSql.Append(" MCPhotoCar = @MCPhotoCar , ");
            strSql.Append(" CardCount = @CardCount , ");
            strSql.Append(" ControlType = @ControlType , ");
            strSql.Append(" CtrlDevice1 = @CtrlDevice1 , ");
            strSql.Append(" LEDNo1 = @LEDNo1 , ");
            strSql.Append(" BaudRate1 = @BaudRate1 , ");
            strSql.Append(" CtrlDevice2 = @CtrlDevice2 , ");
            strSql.Append(" DeviceID = @DeviceID , ");
            strSql.Append(" LEDNo2 = @LEDNo2 , ");
            strSql.Append(" BaudRate2 = @BaudRate2 , ");
            strSql.Append(" CtrlDevice3 = @CtrlDevice3 , ");
            strSql.Append(" LEDNo3 = @LEDNo3 , ");
            strSql.Append(" BaudRate3 = @BaudRate3 , ");
            strSql.Append(" CtrlDevice4 = @CtrlDevice4 , ");
            strSql.Append(" LEDNo4 = @LEDNo4 , ");
            strSql.Append(" BaudRate4 = @BaudRate4 , ");
            strSql.Append(" POSNum = @POSNum , ");
            strSql.Append(" BarCodeHead = @BarCodeHead , ");
            strSql.Append(" CommType = @CommType , ");
            strSql.Append(" Remark = @Remark , ");
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime , ");
            strSql.Append(" CtrlVideoGroup = @CtrlVideoGroup , ");
            strSql.Append(" CtrlCounterType = @CtrlCounterType , ");
            strSql.Append(" IOFlag = @IOFlag , ");
            strSql.Append(" InAreaNo = @InAreaNo , ");
            strSql.Append(" Channel = @Channel , ");
            strSql.Append(" OutAreaNo = @OutAreaNo , ");
            strSql.Append(" BelongAreaNo = @BelongAreaNo , ");
            strSql.Append(" IsParallel = @IsParallel , ");
            strSql.Append(" CtrlIOType = @CtrlIOType , ");
            strSql.Append(" InAreaID = @InAreaID , ");
            strSql.Append(" OutAreaID = @OutAreaID , ");
            strSql.Append(" BelongAreaID = @BelongAreaID , ");
            strSql.Append(" MonthConfirm = @MonthConfirm , ");
            strSql.Append(" HourConfirm = @HourConfirm , ");
            strSql.Append(" InputPlate = @InputPlate , ");
            strSql.Append(" Address = @Address , ");
            strSql.Append(" MonthPsw = @MonthPsw , ");
            strSql.Append(" ToAreaID = @ToAreaID , ");
            strSql.Append(" FromAreaID = @FromAreaID , ");
            strSql.Append(" MCInputPlate = @MCInputPlate , ");
            strSql.Append(" CaptureMode = @CaptureMode , ");
            strSql.Append(" IsQuickPass = @IsQuickPass , ");
            strSql.Append(" DisplayAddr = @DisplayAddr , ");
            strSql.Append(" LEDInfo = @LEDInfo , ");
            strSql.Append(" HourOnController = @HourOnController , ");
            strSql.Append(" CtrlGroupID = @CtrlGroupID , ");
            strSql.Append(" MonthNeedPsw = @MonthNeedPsw , ");
            strSql.Append(" PDetect = @PDetect , ");
            strSql.Append(" ContinueRead = @ContinueRead , ");
            strSql.Append(" ReaderType = @ReaderType , ");
            strSql.Append(" BasementCharge = @BasementCharge , ");
            strSql.Append(" LocalAddr = @LocalAddr , ");
            strSql.Append(" DisplaySeqNo = @DisplaySeqNo , ");
            strSql.Append(" MonthInCompareDB = @MonthInCompareDB , ");
            strSql.Append(" MonthOutCompareDB = @MonthOutCompareDB , ");
            strSql.Append(" MonthOutCompareIn = @MonthOutCompareIn , ");
            strSql.Append(" Location = @Location , ");
            strSql.Append(" HourOutCompareIn = @HourOutCompareIn , ");
            strSql.Append(" CardDeviceType = @CardDeviceType , ");
            strSql.Append(" DownloadStatus = @DownloadStatus , ");
            // The columns from here on follow the same order as the tail of Add's column list,
            // with ShareControllerNo before VisitorChargeId.
            strSql.Append(" InOutFlag = @InOutFlag,");
            strSql.Append(" ShareControllerNo = @ShareControllerNo,");
            strSql.Append(" VisitorChargeId = @VisitorChargeId,");
            strSql.Append(" QRpay = @QRpay , ");
            strSql.Append(" QRpayCom = @QRpayCom ,  ");
            strSql.Append(" QRpayBaudrate = @QRpayBaudrate,  ");
            strSql.Append(" IsMonitored = @IsMonitored,  ");
            strSql.Append(" ChargeId = @ChargeId,  ");
            // UploadStatus is not set here, so a full update leaves that column as it was; only
            // Update(string) changes it.
            strSql.Append(" NotAllowedInNoMessage = @NotAllowedInNoMessage  ");
            // If no row has this ControllerNo, nothing is changed and no row is inserted; the
            // method then returns false.
            strSql.Append(" where ControllerNo=@ControllerNo  ");

            // Same 88 parameters in the same order as in Add, so the index-to-property mapping
            // below is the same as there. Each method keeps its own array, so a change in one list
            // needs the matching change in the other to keep both mappings right.
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@InAreaNo1", SqlDbType.VarChar,20),
					new SqlParameter("@OutAreaNo1", SqlDbType.VarChar,20),
					new SqlParameter("@InAreaNo2", SqlDbType.VarChar,20),
					new SqlParameter("@OutAreaNo2", SqlDbType.VarChar,20),
					new SqlParameter("@InAreaNo3", SqlDbType.VarChar,20),
					new SqlParameter("@OutAreaNo3", SqlDbType.VarChar,20),
					new SqlParameter("@IsSubParking", SqlDbType.Bit,1),
					new SqlParameter("@IsCharge", SqlDbType.Bit,1),
					new SqlParameter("@IsCounter", SqlDbType.Bit,1),
					new SqlParameter("@HasImage", SqlDbType.Bit,1),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@HasCardDevice", SqlDbType.Bit,1),
					new SqlParameter("@CheckCard", SqlDbType.Bit,1),
					new SqlParameter("@MCPhotoPerson", SqlDbType.Bit,1),
					new SqlParameter("@MCPhotoCar", SqlDbType.Bit,1),
					new SqlParameter("@CardCount", SqlDbType.Int,4),
					new SqlParameter("@ControlType", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlDevice1", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDNo1", SqlDbType.VarChar,20),
					new SqlParameter("@BaudRate1", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlDevice2", SqlDbType.SmallInt,2),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDNo2", SqlDbType.VarChar,20),
					new SqlParameter("@BaudRate2", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlDevice3", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDNo3", SqlDbType.VarChar,20),
					new SqlParameter("@BaudRate3", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlDevice4", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDNo4", SqlDbType.VarChar,20),
					new SqlParameter("@BaudRate4", SqlDbType.SmallInt,2),
					new SqlParameter("@POSNum", SqlDbType.Int,4),
					new SqlParameter("@BarCodeHead", SqlDbType.VarChar,10),
					new SqlParameter("@CommType", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CtrlVideoGroup", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlCounterType", SqlDbType.SmallInt,2),
					new SqlParameter("@IOFlag", SqlDbType.SmallInt,2),
					new SqlParameter("@InAreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@Channel", SqlDbType.VarChar,16),
					new SqlParameter("@OutAreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@BelongAreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@IsParallel", SqlDbType.Bit,1),
					new SqlParameter("@CtrlIOType", SqlDbType.SmallInt,2),
					new SqlParameter("@InAreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@OutAreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@BelongAreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@MonthConfirm", SqlDbType.SmallInt,2),
					new SqlParameter("@HourConfirm", SqlDbType.Bit,1),
					new SqlParameter("@InputPlate", SqlDbType.Bit,1),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@MonthPsw", SqlDbType.Bit,1),
					new SqlParameter("@ToAreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@FromAreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@MCInputPlate", SqlDbType.Bit,1),
					new SqlParameter("@CaptureMode", SqlDbType.SmallInt,2),
					new SqlParameter("@IsQuickPass", SqlDbType.Bit,1),
					new SqlParameter("@DisplayAddr", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDInfo", SqlDbType.VarChar,64),
					new SqlParameter("@HourOnController", SqlDbType.Bit,1),
					new SqlParameter("@CtrlGroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@MonthNeedPsw", SqlDbType.Bit,1),
					new SqlParameter("@PDetect", SqlDbType.Bit,1),
					new SqlParameter("@ContinueRead", SqlDbType.Bit,1),
					new SqlParameter("@ReaderType", SqlDbType.SmallInt,2),
					new SqlParameter("@BasementCharge", SqlDbType.Bit,1),
					new SqlParameter("@LocalAddr", SqlDbType.SmallInt,2),
					new SqlParameter("@DisplaySeqNo", SqlDbType.SmallInt,2),
					new SqlParameter("@MonthInCompareDB", SqlDbType.Bit,1),
					new SqlParameter("@MonthOutCompareDB", SqlDbType.Bit,1),
					new SqlParameter("@MonthOutCompareIn", SqlDbType.Bit,1),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@HourOutCompareIn", SqlDbType.Bit,1),
					new SqlParameter("@CardDeviceType", SqlDbType.Int,4),
					new SqlParameter("@DownloadStatus", SqlDbType.Int,4),
					new SqlParameter("@InOutFlag", SqlDbType.SmallInt,2),
                    new SqlParameter("@VisitorChargeId", SqlDbType.Int,4),
                    new SqlParameter("@QRpay", SqlDbType.Bit,1),
                    new SqlParameter("@QRpayCom", SqlDbType.SmallInt,2),
                    new SqlParameter("@QRpayBaudrate", SqlDbType.Int,4),
                    new SqlParameter("@IsMonitored", SqlDbType.SmallInt),
                    new SqlParameter("@ChargeId", SqlDbType.Int,4),
                    new SqlParameter("@NotAllowedInNoMessage", SqlDbType.Bit,1),
                    new SqlParameter("@ShareControllerNo", SqlDbType.VarChar,50)};
            // Same index mapping as in Add: index 0 is ControllerNo, which also feeds the WHERE
            // clause, and index 87 is ShareControllerNo.
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.InAreaNo1;
            parameters[2].Value = model.OutAreaNo1;
            parameters[3].Value = model.InAreaNo2;
            parameters[4].Value = model.OutAreaNo2;
            parameters[5].Value = model.InAreaNo3;
            parameters[6].Value = model.OutAreaNo3;
            parameters[7].Value = model.IsSubParking;
            parameters[8].Value = model.IsCharge;
            parameters[9].Value = model.IsCounter;
            parameters[10].Value = model.HasImage;
            parameters[11].Value = model.WorkStationNo;
            parameters[12].Value = model.HasCardDevice;
            parameters[13].Value = model.CheckCard;
            parameters[14].Value = model.MCPhotoPerson;
            parameters[15].Value = model.MCPhotoCar;
            parameters[16].Value = model.CardCount;
            parameters[17].Value = model.ControlType;
            parameters[18].Value = model.CtrlDevice1;
            parameters[19].Value = model.LEDNo1;
            parameters[20].Value = model.BaudRate1;
            parameters[21].Value = model.CtrlDevice2;
            parameters[22].Value = model.DeviceID;
            parameters[23].Value = model.LEDNo2;
            parameters[24].Value = model.BaudRate2;
            parameters[25].Value = model.CtrlDevice3;
            parameters[26].Value = model.LEDNo3;
            parameters[27].Value = model.BaudRate3;
            parameters[28].Value = model.CtrlDevice4;
            parameters[29].Value = model.LEDNo4;
            parameters[30].Value = model.BaudRate4;
            parameters[31].Value = model.POSNum;
            parameters[32].Value = model.BarCodeHead;
            parameters[33].Value = model.CommType;
            parameters[34].Value = model.Remark;
            parameters[35].Value = model.COperID;
            parameters[36].Value = model.CDateTime;
            parameters[37].Value = model.LMOperID;
            parameters[38].Value = model.LMDateTime;
            parameters[39].Value = model.CtrlVideoGroup;
            parameters[40].Value = model.CtrlCounterType;
            parameters[41].Value = model.IOFlag;
            parameters[42].Value = model.InAreaNo;
            parameters[43].Value = model.Channel;
            parameters[44].Value = model.OutAreaNo;
            parameters[45].Value = model.BelongAreaNo;
            parameters[46].Value = model.IsParallel;
            parameters[47].Value = model.CtrlIOType;
            parameters[48].Value = model.InAreaID;
            parameters[49].Value = model.OutAreaID;
            parameters[50].Value = model.BelongAreaID;
            parameters[51].Value = model.MonthConfirm;
            parameters[52].Value = model.HourConfirm;
            parameters[53].Value = model.InputPlate;
            parameters[54].Value = model.Address;
            parameters[55].Value = model.MonthPsw;
            parameters[56].Value = model.ToAreaID;
            parameters[57].Value = model.FromAreaID;
            parameters[58].Value = model.MCInputPlate;
            parameters[59].Value = model.CaptureMode;
            parameters[60].Value = model.IsQuickPass;
            parameters[61].Value = model.DisplayAddr;
            parameters[62].Value = model.LEDInfo;
            parameters[63].Value = model.HourOnController;
            parameters[64].Value = model.CtrlGroupID;
            parameters[65].Value = model.MonthNeedPsw;
            parameters[66].Value = model.PDetect;
            parameters[67].Value = model.ContinueRead;
            parameters[68].Value = model.ReaderType;
            parameters[69].Value = model.BasementCharge;
            parameters[70].Value = model.LocalAddr;
            parameters[71].Value = model.DisplaySeqNo;
            parameters[72].Value = model.MonthInCompareDB;
            parameters[73].Value = model.MonthOutCompareDB;
            parameters[74].Value = model.MonthOutCompareIn;
            parameters[75].Value = model.Location;
            parameters[76].Value = model.HourOutCompareIn;
            parameters[77].Value = model.CardDeviceType;
            parameters[78].Value = model.DownloadStatus;
            parameters[79].Value = model.InOutFlag;
            parameters[80].Value = model.VisitorChargeId;
            parameters[81].Value = model.QRpay;
            parameters[82].Value = model.QRpayCom;
            parameters[83].Value = model.QRpayBaudrate;
            // Converted by hand to 1 or 0 for the SmallInt parameter, exactly as in Add.
            parameters[84].Value = model.IsMonitored == true ? 1 : 0;
            parameters[85].Value = model.ChargeId;
            parameters[86].Value = model.NotAllowedInNoMessage;
            parameters[87].Value = model.ShareControllerNo;
            // The helper's int result is compared with zero: above zero yields true, zero or less
            // yields false.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新上传标志
        /// </summary>
        public bool Update(String controllerNo)
        {
            // Sets only the UploadStatus column, always to the value 1, on one controller's row;
            // no other column changes.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Park_Controller set ");
            strSql.Append("UploadStatus=@UploadStatus");
            strSql.Append(" where ControllerNo=@ControllerNo");
            // These parameters use the name-and-value constructor, so SqlClient infers their types
            // from the values: Int for the boxed 1 and NVarChar for controllerNo, unlike the
            // VarChar 20 declared for ControllerNo in the other methods.
            SqlParameter[] parameters = {

					new SqlParameter("@UploadStatus", (int)1), new SqlParameter("@ControllerNo",controllerNo)
                                        };
            // An unknown controllerNo matches no row, so rows is 0 and the method returns false.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region  删除一条数据

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string ControllerNo)
        {

            // Removes the row whose ControllerNo matches; the key is bound as VarChar 20, as in
            // Add and Update.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Park_Controller ");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = ControllerNo;

            // Returns true when at least one row was removed and false when none matched, so
            // deleting an unknown controller gives false rather than an exception from this code.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region  得到一个对象实体

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_Controller GetModel(string ControllerNo)
        {

            // Selects every column with *, so the reader handed to the entity exposes all of the
            // table's columns, including ones Add never writes such as UploadStatus.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append("  from Park_Controller ");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = ControllerNo;

            // The using block disposes the reader on both return paths, including the early return
            // of the built entity.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                // Only the first row is read; if more than one row shared this ControllerNo, the
                // rest would be ignored. No matching row gives null.
                if (dr.Read())
                {
                    // The entity is built while the reader is still positioned on the first row
                    // and before the using block disposes it.
                    return new PELVOTO.Entity.Park_Controller(dr);
                }
                else
                    return null;
            }
        }

        #endregion

        #region  获得数据列表（比DataSet效率高，推荐使用）

        /// <summary>
        /// 获得数据列表（比DataSet效率高，推荐使用）
        /// </summary>
        public IList<PELVOTO.Entity.Park_Controller> GetList()
        {
            // Reads the whole table with no filter and no ORDER BY, so the row order is whatever
            // SQL Server returns.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from  Park_Controller ");

            // The list is created before the query runs and returned as is, so an empty table
            // yields an empty list, not null.
            IList<PELVOTO.Entity.Park_Controller> modelList = new List<PELVOTO.Entity.Park_Controller>();
            // The null is cast to SqlParameter[] to give it a type; the query has no placeholders
            // to bind.
            using (IDataReader dr=DbHelperMSSQL.ExecuteReader(strSql.ToString(),(SqlParameter[])null))
            {
                // Each Read advances to the next row and each row becomes one entity, in reader
                // order.
                while (dr.Read())
                {
                    modelList.Add(new PELVOTO.Entity.Park_Controller(dr));
                }
            }
            return modelList;
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_Controller> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Seven parameters for the Pageation stored procedure: page size and page index as
            // Int, then four VarChar 8000 texts for the filter, table name, select list, order and
            // key column.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            // A null, empty or whitespace-only Where becomes " where 2>1 ", a filter true for
            // every row, so Condition is never blank. The default carries the where keyword
            // itself, and a non-empty Where is passed through unchanged, with no keyword added.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            parameters[2].Value = Where;
            // The table, the select list and the key column are fixed: Park_Controller, * and
            // ControllerNo.
            parameters[3].Value = "Park_Controller";
            parameters[4].Value = "*";
            // OrderBy is passed on unchanged, null or empty included; no default order is supplied
            // here.
            parameters[5].Value = OrderBy;
            parameters[6].Value = "ControllerNo";
            // The code reads two tables from the returned DataSet: the first for the page rows and
            // the second, whose first cell holds the count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList <PELVOTO.Entity.Park_Controller> list = new List<PELVOTO.Entity.Park_Controller>();
            // If the helper returns null, the method returns the empty list created above and
            // leaves RecordCount at the value the caller passed in, since it is a ref parameter.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The entity's static GetList builds the entities from this table, replacing
                    // the empty list created above.
                    list = PELVOTO.Entity.Park_Controller.GetList(ds.Tables[0]);
                }
                // The count cell goes through ToString and Convert.ToInt32, so a cell holding the
                // number 57 sets RecordCount to 57, whatever the page size.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            // The caller receives the page of entities as the return value and the count through
            // RecordCount.
            return list;
        }

        #endregion
    }
}
