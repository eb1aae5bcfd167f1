/*
 * Reads and writes rows of the Gat2_Controller table through DbHelperMSSQL, and turns each row it
 * reads into a NORLALIX.Entity.Gat2_Controller through that entity's From method. Every read
 * starts from one shared select text and then appends a filter, so all reads return the same
 * column set. That text joins the gate controller to its main controller, its work-mode and speed
 * labels, its site and area, and its temperature controllers. Add, Update, Delete and Exists each
 * address a single row by ControllerNo, with named parameters. The two GetList overloads splice
 * filter and ordering text from the caller into the query. The class keeps no state between calls,
 * so its methods may be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using NORLALIX.Interface;
using TordeNia.CardSystem.Function;		
namespace NORLALIX.DAL
{

	public class Gat2_Controller:IGat2_Controller
	{
        #region BasicMethod
        /// <summary>
        /// Shared column list for every read. The two Sys_TypeList subqueries fetch label text for
        /// LangID 1 only. They and Gat2_MainCtrl are left joins, so a controller still appears when
        /// its mode, speed or main controller has no match; in that case the label columns and
        /// MainCtrlNo are null. Addr combines both addresses when a main controller row is joined:
        /// with b.Address 2 and a.Address 3 it is 2 + 3*4096 = 12290. With no main controller, Addr
        /// is just a.Address. The two Reader temp columns take the first Pub_TemperatureCtrl row
        /// whose IOFlag is 1 or 2 respectively.
        /// </summary>
        private const string SQL_SELECT = @"select a.ControllerNo, a.WorkStationNo, a.DeviceID, a.CommType, a.Channel, a.Address
            ,a.Location,a.CardInterval,a.WorkMode,a.Speed,a.PassTime,AllowEnterTime,a.WarningTime,a.PowerOff,a.Counter
            ,a.LogoIn,a.LogoOut,a.LEDIn,a.LEDOut,a.Reader1,a.Reader2,a.Reader3,a.Suspend,a.MemoryEnabled,a.StorageFlag
            ,a.DisorderCount,a.Remark,a.COperID,a.CDateTime,a.LMOperID,a.LMDateTime,a.FullName,a.DownloadStatus
            ,a.MainCtrlID,b.MainCtrlNo
            ,(select SiteName from Pub_Site where SiteID=a.Location) as LocationName
            ,GateWorkModes.WorkModeName
            ,GateSpeeds.SpeedName
            ,a.AreaID,(select AreaNo from Gat2_AreaParams where Gat2_AreaParams.AutoID=a.AreaID) as AreaNo
            ,(case when b.Address is not null then b.Address+a.Address*4096 else a.Address end) Addr
            ,a.Reader1VideoControllerNo,a.Reader2VideoControllerNo,a.EnableTemperatureCheck
            ,a.Reader1FingerControllerNo,a.Reader2FingerControllerNo
            ,(select top 1 ControllerNo from Pub_TemperatureCtrl bb where bb.PControllerNo=a.ControllerNo and bb.IOFlag=1) as Reader1TempControllerNo
            ,(select top 1 ControllerNo from Pub_TemperatureCtrl bb where bb.PControllerNo=a.ControllerNo and bb.IOFlag=2) as Reader2TempControllerNo
        from Gat2_Controller a
    left join
    (
    select ItemID,ItemValue as WorkModeName from Sys_TypeList
    where SysType='GateWorkMode' and LangID=1
    )as GateWorkModes on a.WorkMode=GateWorkModes.ItemID
    left join
    (
    select ItemID,ItemValue as SpeedName from Sys_TypeList
    where SysType='GateSpeed' and LangID=1
    )as GateSpeeds on a.Speed=GateSpeeds.ItemID
	        left join Gat2_MainCtrl b on a.MainCtrlID=b.AutoID";
        /// <summary>
        /// Same text as SQL_SELECT except for the {0} slot right after select, which GetList(top,
        /// ...) fills with a top clause or an empty string. The text holds no other braces, so
        /// string.Format only touches that slot. Any edit to one constant belongs in the other as
        /// well, so that both return the same columns.
        /// </summary>
        private const string SQL_SELECT_TOP = @"select {0} a.ControllerNo, a.WorkStationNo, a.DeviceID, a.CommType, a.Channel, a.Address
            ,a.Location,a.CardInterval,a.WorkMode,a.Speed,a.PassTime,AllowEnterTime,a.WarningTime,a.PowerOff,a.Counter
            ,a.LogoIn,a.LogoOut,a.LEDIn,a.LEDOut,a.Reader1,a.Reader2,a.Reader3,a.Suspend,a.MemoryEnabled,a.StorageFlag
            ,a.DisorderCount,a.Remark,a.COperID,a.CDateTime,a.LMOperID,a.LMDateTime,a.FullName,a.DownloadStatus
            ,a.MainCtrlID,b.MainCtrlNo
            ,(select SiteName from Pub_Site where SiteID=a.Location) as LocationName
            ,GateWorkModes.WorkModeName
            ,GateSpeeds.SpeedName
            ,a.AreaID,(select AreaNo from Gat2_AreaParams where Gat2_AreaParams.AutoID=a.AreaID) as AreaNo
            ,(case when b.Address is not null then b.Address+a.Address*4096 else a.Address end) Addr
            ,a.Reader1VideoControllerNo,a.Reader2VideoControllerNo,a.EnableTemperatureCheck
            ,a.Reader1FingerControllerNo,a.Reader2FingerControllerNo
            ,(select top 1 ControllerNo from Pub_TemperatureCtrl bb where bb.PControllerNo=a.ControllerNo and bb.IOFlag=1) as Reader1TempControllerNo
            ,(select top 1 ControllerNo from Pub_TemperatureCtrl bb where bb.PControllerNo=a.ControllerNo and bb.IOFlag=2) as Reader2TempControllerNo
        from Gat2_Controller a
    left join
    (
    select ItemID,ItemValue as WorkModeName from Sys_TypeList
    where SysType='GateWorkMode' and LangID=1
    )as GateWorkModes on a.WorkMode=GateWorkModes.ItemID
    left join
    (
    select ItemID,ItemValue as SpeedName from Sys_TypeList
    where SysType='GateSpeed' and LangID=1
    )as GateSpeeds on a.Speed=GateSpeeds.ItemID
	        left join Gat2_MainCtrl b on a.MainCtrlID=b.AutoID";
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string controllerNo)
		{
			// Counts rows with the given ControllerNo and hands the count query to
			// DbHelperMSSQL.Exists, which turns it into the returned bool.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Gat2_Controller");
			strSql.Append(" where ");
			strSql.Append(" ControllerNo = @ControllerNo  ");
			// The key is bound as a VarChar(20) parameter, the same way Add, Update, Delete and
			// GetModel bind it, rather than pasted into the text.
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = controllerNo;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(NORLALIX.Entity.Gat2_Controller model)
		{
			// Inserts one controller row from the entity. Nothing here looks for an existing
			// ControllerNo first, so callers that must avoid a second row with the same key can
			// call Exists beforehand.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Gat2_Controller(");
			// The column list and the values list below must keep the same order and count,
			// because SQL pairs each column with the placeholder at the same position.
			strSql.Append("ControllerNo,WorkStationNo,DeviceID,CommType,Channel,Address,Location,AreaID,CardInterval,WorkMode,Speed,PassTime,AllowEnterTime,");
			strSql.Append("WarningTime,PowerOff,Counter,LogoIn,LogoOut,LEDIn,LEDOut,MainCtrlID,Reader1,Reader2,Reader3,Suspend,DisorderCount,");
            strSql.Append("FullName,DownloadStatus,MemoryEnabled,StorageFlag,Remark,COperID,CDateTime,LMOperID,LMDateTime,");
            strSql.Append("Reader1VideoControllerNo,Reader2VideoControllerNo,EnableTemperatureCheck,Reader1FingerControllerNo,Reader2FingerControllerNo");
            strSql.Append(") values (");
			strSql.Append("@ControllerNo,@WorkStationNo,@DeviceID,@CommType,@Channel,@Address,@Location,@AreaID,@CardInterval,@WorkMode,@Speed,@PassTime,@AllowEnterTime,");
			strSql.Append("@WarningTime,@PowerOff,@Counter,@LogoIn,@LogoOut,@LEDIn,@LEDOut,@MainCtrlID,@Reader1,@Reader2,@Reader3,@Suspend,@DisorderCount,");
            strSql.Append("@FullName,@DownloadStatus,@MemoryEnabled,@StorageFlag,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,");
            strSql.Append("@Reader1VideoControllerNo,@Reader2VideoControllerNo,@EnableTemperatureCheck,@Reader1FingerControllerNo,@Reader2FingerControllerNo");
            strSql.Append(") ");
			// The array order differs from the column list, with AllowEnterTime near the end here.
			// This works because SqlClient binds each placeholder by its name. What must match is
			// each array index and the model property assigned to it below.
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@CommType", SqlDbType.SmallInt,2),
					new SqlParameter("@Channel", SqlDbType.VarChar,16),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaID", SqlDbType.Int,4),
					new SqlParameter("@CardInterval", SqlDbType.SmallInt,2),
					new SqlParameter("@WorkMode", SqlDbType.SmallInt,2),
					new SqlParameter("@Speed", SqlDbType.SmallInt,2),
                    new SqlParameter("@PassTime", SqlDbType.SmallInt,2),
					new SqlParameter("@WarningTime", SqlDbType.SmallInt,2),
					new SqlParameter("@PowerOff", SqlDbType.Bit,1),
					new SqlParameter("@Counter", SqlDbType.Bit,1),
					new SqlParameter("@LogoIn", SqlDbType.VarChar,18),
					new SqlParameter("@LogoOut", SqlDbType.VarChar,18),
					new SqlParameter("@LEDIn", SqlDbType.VarChar,40),
					new SqlParameter("@LEDOut", SqlDbType.VarChar,40),
					new SqlParameter("@MainCtrlID", SqlDbType.Int,4),
					new SqlParameter("@Reader1", SqlDbType.Bit,1),
					new SqlParameter("@Reader2", SqlDbType.Bit,1),
					new SqlParameter("@Reader3", SqlDbType.Bit,1),
					new SqlParameter("@Suspend", SqlDbType.Bit,1),
					new SqlParameter("@DisorderCount", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,12),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@DownloadStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@MemoryEnabled", SqlDbType.Bit),
                    new SqlParameter("@StorageFlag", SqlDbType.Bit),
					new SqlParameter("@AllowEnterTime", SqlDbType.SmallInt,2),
                    new SqlParameter("@Reader1VideoControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@Reader2VideoControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@EnableTemperatureCheck", SqlDbType.Bit),
                    new SqlParameter("@Reader1FingerControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@Reader2FingerControllerNo", SqlDbType.VarChar,20)};
			// Indexes 0 to 39 follow the array above one for one. Inserting a parameter in the
			// middle of the array shifts every later index, so the assignments must be renumbered
			// with it.
			parameters[0].Value = model.ControllerNo;
			parameters[1].Value = model.WorkStationNo;
			parameters[2].Value = model.DeviceID;
			parameters[3].Value = model.CommType;
			parameters[4].Value = model.Channel;
			parameters[5].Value = model.Address;
			parameters[6].Value = model.Location;
			parameters[7].Value = model.AreaID;
			parameters[8].Value = model.CardInterval;
			parameters[9].Value = model.WorkMode;
			parameters[10].Value = model.Speed;
            parameters[11].Value = model.PassTime;
			parameters[12].Value = model.WarningTime;
			parameters[13].Value = model.PowerOff;
			parameters[14].Value = model.Counter;
			parameters[15].Value = model.LogoIn;
			parameters[16].Value = model.LogoOut;
			parameters[17].Value = model.LEDIn;
			parameters[18].Value = model.LEDOut;
			parameters[19].Value = model.MainCtrlID;
			parameters[20].Value = model.Reader1;
			parameters[21].Value = model.Reader2;
			parameters[22].Value = model.Reader3;
			parameters[23].Value = model.Suspend;
			parameters[24].Value = model.DisorderCount;
			parameters[25].Value = model.Remark;
			parameters[26].Value = model.COperID;
			parameters[27].Value = model.CDateTime;
			parameters[28].Value = model.LMOperID;
			parameters[29].Value = model.LMDateTime;
            parameters[30].Value = model.FullName;
            parameters[31].Value = model.DownloadStatus;
			parameters[32].Value = model.MemoryEnabled;
            parameters[33].Value = model.StorageFlag;
			// Index 34 is @AllowEnterTime because it is declared after @StorageFlag in the array,
			// not next to @PassTime as in the column list.
			parameters[34].Value=model.AllowEnterTime;
            parameters[35].Value = model.Reader1VideoControllerNo;
            parameters[36].Value = model.Reader2VideoControllerNo;
            parameters[37].Value = model.EnableTemperatureCheck;
            parameters[38].Value = model.Reader1FingerControllerNo;
            parameters[39].Value = model.Reader2FingerControllerNo;

			// The row count from ExecuteSql is discarded, so Add gives the caller no count of
			// inserted rows.
			DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(NORLALIX.Entity.Gat2_Controller model)
		{
			// Overwrites every stored column of the row whose ControllerNo equals
			// model.ControllerNo with the entity's values. Fields the caller left unset are
			// written exactly as they stand in the model.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Gat2_Controller set ");
			// The key appears in both the set list and the where clause with the same parameter,
			// so it is rewritten with its own value. A controller therefore cannot be renamed
			// through this method; changing model.ControllerNo targets a different row instead.
			strSql.Append(" ControllerNo = @ControllerNo , ");
			strSql.Append(" WorkStationNo = @WorkStationNo , ");
			strSql.Append(" DeviceID = @DeviceID , ");
			strSql.Append(" CommType = @CommType , ");
			strSql.Append(" Channel = @Channel , ");
			strSql.Append(" Address = @Address , ");
			strSql.Append(" Location = @Location , ");
			strSql.Append(" AreaID = @AreaID , ");
			strSql.Append(" CardInterval = @CardInterval , ");
			strSql.Append(" WorkMode = @WorkMode , ");
			strSql.Append(" Speed = @Speed , ");
			strSql.Append(" PassTime = @PassTime , ");
			strSql.Append(" AllowEnterTime = @AllowEnterTime , ");
			strSql.Append(" WarningTime = @WarningTime , ");
			strSql.Append(" PowerOff = @PowerOff , ");
			strSql.Append(" Counter = @Counter , ");
			strSql.Append(" LogoIn = @LogoIn , ");
			strSql.Append(" LogoOut = @LogoOut , ");
			strSql.Append(" LEDIn = @LEDIn , ");
			strSql.Append(" LEDOut = @LEDOut , ");
			strSql.Append(" MainCtrlID = @MainCtrlID , ");
			strSql.Append(" Reader1 = @Reader1 , ");
			strSql.Append(" Reader2 = @Reader2 , ");
			strSql.Append(" Reader3 = @Reader3 , ");
			strSql.Append(" Suspend = @Suspend , ");
			strSql.Append(" DisorderCount = @DisorderCount , ");
			strSql.Append(" Remark = @Remark , ");
			strSql.Append(" COperID = @COperID , ");
			// CDateTime and COperID are also set from the model, so the caller has to carry the
			// creation values over from the loaded row to keep them.
			strSql.Append(" CDateTime = @CDateTime , ");
			strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime, ");
            strSql.Append(" FullName = @FullName, ");
            strSql.Append(" DownloadStatus = @DownloadStatus, ");
			strSql.Append(" MemoryEnabled = @MemoryEnabled,");
			strSql.Append(" StorageFlag = @StorageFlag,");
            strSql.Append(" Reader1VideoControllerNo = @Reader1VideoControllerNo,");
            strSql.Append(" Reader2VideoControllerNo = @Reader2VideoControllerNo,");
            strSql.Append(" EnableTemperatureCheck = @EnableTemperatureCheck,");
            strSql.Append(" Reader1FingerControllerNo = @Reader1FingerControllerNo,");
            strSql.Append(" Reader2FingerControllerNo = @Reader2FingerControllerNo");
              // The leading space keeps where apart from the last set item, which has no trailing
              // comma.
              strSql.Append(" where ControllerNo=@ControllerNo  ");
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@CommType", SqlDbType.SmallInt,2),
					new SqlParameter("@Channel", SqlDbType.VarChar,16),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaID", SqlDbType.Int,4),
					new SqlParameter("@CardInterval", SqlDbType.SmallInt,2),
					new SqlParameter("@WorkMode", SqlDbType.SmallInt,2),
					new SqlParameter("@Speed", SqlDbType.SmallInt,2),
                    new SqlParameter("@PassTime", SqlDbType.SmallInt,2),
					new SqlParameter("@WarningTime", SqlDbType.SmallInt,2),
					new SqlParameter("@PowerOff", SqlDbType.Bit,1),
					new SqlParameter("@Counter", SqlDbType.Bit,1),
					new SqlParameter("@LogoIn", SqlDbType.VarChar,18),
					new SqlParameter("@LogoOut", SqlDbType.VarChar,18),
					new SqlParameter("@LEDIn", SqlDbType.VarChar,40),
					new SqlParameter("@LEDOut", SqlDbType.VarChar,40),
					new SqlParameter("@MainCtrlID", SqlDbType.Int,4),
					new SqlParameter("@Reader1", SqlDbType.Bit,1),
					new SqlParameter("@Reader2", SqlDbType.Bit,1),
					new SqlParameter("@Reader3", SqlDbType.Bit,1),
					new SqlParameter("@Suspend", SqlDbType.Bit,1),
					new SqlParameter("@DisorderCount", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,12),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@DownloadStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@MemoryEnabled", SqlDbType.Bit),
                    new SqlParameter("@StorageFlag", SqlDbType.Bit),
					new SqlParameter("@AllowEnterTime", SqlDbType.SmallInt,2),
                    new SqlParameter("@Reader1VideoControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@Reader2VideoControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@EnableTemperatureCheck", SqlDbType.Bit),
                    new SqlParameter("@Reader1FingerControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@Reader2FingerControllerNo", SqlDbType.VarChar,20)};
			// Same parameter order and index mapping as in Add, so a change to one list belongs in
			// the other too.
			parameters[0].Value = model.ControllerNo;
			parameters[1].Value = model.WorkStationNo;
			parameters[2].Value = model.DeviceID;
			parameters[3].Value = model.CommType;
			parameters[4].Value = model.Channel;
			parameters[5].Value = model.Address;
			parameters[6].Value = model.Location;
			parameters[7].Value = model.AreaID;
			parameters[8].Value = model.CardInterval;
			parameters[9].Value = model.WorkMode;
			parameters[10].Value = model.Speed;
            parameters[11].Value = model.PassTime;
			parameters[12].Value = model.WarningTime;
			parameters[13].Value = model.PowerOff;
			parameters[14].Value = model.Counter;
			parameters[15].Value = model.LogoIn;
			parameters[16].Value = model.LogoOut;
			parameters[17].Value = model.LEDIn;
			parameters[18].Value = model.LEDOut;
			parameters[19].Value = model.MainCtrlID;
			parameters[20].Value = model.Reader1;
			parameters[21].Value = model.Reader2;
			parameters[22].Value = model.Reader3;
			parameters[23].Value = model.Suspend;
			parameters[24].Value = model.DisorderCount;
			parameters[25].Value = model.Remark;
			parameters[26].Value = model.COperID;
			parameters[27].Value = model.CDateTime;
			parameters[28].Value = model.LMOperID;
			parameters[29].Value = model.LMDateTime;
            parameters[30].Value = model.FullName;
            parameters[31].Value = model.DownloadStatus;
			parameters[32].Value = model.MemoryEnabled;
            parameters[33].Value = model.StorageFlag;
			parameters[34].Value=model.AllowEnterTime;
            parameters[35].Value = model.Reader1VideoControllerNo;
            parameters[36].Value = model.Reader2VideoControllerNo;
            parameters[37].Value = model.EnableTemperatureCheck;
            parameters[38].Value = model.Reader1FingerControllerNo;
            parameters[39].Value = model.Reader2FingerControllerNo;

			// Returns true when ExecuteSql reports at least one affected row; a ControllerNo with
			// no stored row gives false.
			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(string controllerNo)
		{
			
			// Removes the row by key. Like Update, it returns true only when ExecuteSql reports
			// more than zero rows, so deleting an unknown or already deleted ControllerNo gives
			// false.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Gat2_Controller");
			strSql.Append(" where ControllerNo=@ControllerNo");
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = controllerNo;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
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
		/// 得到一个对象实体
		/// </summary>
        public NORLALIX.Entity.Gat2_Controller GetModel(string controllerNo)
		{
            // Looks up one controller by key through the shared select, so the entity comes back
            // with the joined label, area, address and temperature columns filled.
            StringBuilder strSql = new StringBuilder(SQL_SELECT);
			strSql.Append(" where a.ControllerNo=@ControllerNo ");
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = controllerNo;

			DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
            // Returns null when nothing matches; otherwise only the first row is converted.
            return ds.Tables[0].Rows.Count > 0 ? NORLALIX.Entity.Gat2_Controller.From(ds.Tables[0].Rows[0]) : null;
		}

        /// <summary>
        /// Finds a controller by DeviceID. The value is bound as SmallInt, so it has to fit in
        /// -32768 to 32767. If several controllers share the DeviceID, only the first returned row
        /// is used. The query has no order by, so which row comes first is left to the database.
        /// </summary>
        public NORLALIX.Entity.Gat2_Controller GetModel(int deviceID)
        {
            StringBuilder strSql = new StringBuilder(SQL_SELECT);
            strSql.Append(" where a.DeviceID=@DeviceID ");
            SqlParameter[] parameters = {
					new SqlParameter("@DeviceID", SqlDbType.SmallInt)			};
            parameters[0].Value = deviceID;
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            return ds.Tables[0].Rows.Count > 0 ? NORLALIX.Entity.Gat2_Controller.From(ds.Tables[0].Rows[0]) : null;
        }

        /// <summary>
        /// Matches on the stored a.Address column, not on the computed Addr. For a controller under
        /// a main controller, the lookup therefore uses its own address: 3 in the Addr example, not
        /// 12290. The same first-row and null rules as GetModel(int) apply.
        /// </summary>
        public NORLALIX.Entity.Gat2_Controller GetModelByAddress(int address)
        {
            StringBuilder strSql = new StringBuilder(SQL_SELECT);
            strSql.Append(" where a.Address=@Address ");
            SqlParameter[] parameters = {
					new SqlParameter("@Address", SqlDbType.SmallInt)			};
            parameters[0].Value = address;
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            return ds.Tables[0].Rows.Count > 0 ? NORLALIX.Entity.Gat2_Controller.From(ds.Tables[0].Rows[0]) : null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
		public DataSet GetList(string strWhere)
		{
			// strWhere is SQL text appended after where, so it must be non-null, since Trim is
			// called on it. It may refer to the aliases a and b and to the derived tables
			// GateWorkModes and GateSpeeds. A blank or whitespace-only string adds no where clause
			// and returns every controller.
			StringBuilder strSql=new StringBuilder(SQL_SELECT);
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// No parameters are passed, so any values must already be written into strWhere.
			return DbHelperMSSQL.Query(strSql.ToString());
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int top,string strWhere,string orderFields)
		{
            // topString stays empty when top is zero or less, which leaves the {0} slot blank and
            // returns all matching rows.
            string topString = "";
            if (top > 0)
            {
                // For top 5 this gives top 5, so the query starts select top 5 a.ControllerNo and
                // continues with the shared column list.
                topString = "top " + top.ToString();
            }
            StringBuilder strSql = new StringBuilder(string.Format(SQL_SELECT_TOP, topString));
			// Filter handling matches GetList(string): blank text adds no where clause, and null
			// is not accepted because Trim is called on it.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
            }
            // order by is always appended, so orderFields must name at least one column or
            // expression. Like strWhere, it is spliced in as written and may use the query's
            // aliases. It also decides which rows the top clause keeps.
            strSql.Append(" order by " + orderFields);
            return DbHelperMSSQL.Query(strSql.ToString());
		}

        #endregion BasicMethod
    }
}
