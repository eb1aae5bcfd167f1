/*
 * Reads and writes rows of the Park_AllInOne table in SQL Server. Rows are found by ID or by
 * ControllerNo. Each method builds SQL text and a SqlParameter array, then hands both to
 * DbHelperMSSQL to run. No state is kept between calls, so the methods can be used in any order.
 * Add and Update copy the same set of model properties into parameters, and Update also matches on
 * ID. Reads turn rows into entities through the entity's reader constructor or its static GetList
 * over a DataTable. The paged list leaves the paging to a stored procedure that also returns a
 * total count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using PELVOTO.Entity;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Park_AllInOne
    /// </summary>
    public class Park_AllInOne:IPark_AllInOne
    {
        /// <summary>
        /// Reports, through DbHelperMSSQL.Exists, on a count taken over the whole table. The WHERE
        /// clause is the constant 1=1 and the parameter array is empty, so no controller or ID
        /// narrows the count.
        /// </summary>
        public bool Exists()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_AllInOne");
           strSql.Append(" where 1=1 ");
            SqlParameter[] parameters = {
					};
            return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
        }

         /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(PELVOTO.Entity.Park_AllInOne model)
        {
            // Inserts one row built from model. The column list, the VALUES placeholder list, the
            // parameter array and the value assignments all cover the same 65 fields. A new column
            // has to be added in all four places. ID is not supplied here; Update and Delete(int)
            // use it later to find the row.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into Park_AllInOne(");
            // The \r\n sequences and runs of spaces inside this literal are only whitespace in the
            // SQL text, so the statement reads the same as if it were written on one line.
            strSql.Append("ControllerNo,LedAddress,PlateDevIp,FixInfo1,FixInfo2\r\n                ,ShowParkingSpace,DelaySecond,FrontStatic1,FrontAreaNo1,FrontContent1,BackStatic1,BackAreaNo1,BackContent1,FrontStatic2,FrontContent2\r\n                ,BackStatic2,FrontAreaNo2,BackAreaNo2,BackContent2,TempcarHint1,TempcarHint2,MonthcarHint1,MonthcarHint2,PlayPlateNo\r\n                ,AllInOne4,UseLCD,LCDIp,FixInfo3,FixInfo4,ShowTime,OneCard,LedPlaySound,DoubleColor,SystemType,LCDSize,UseCom1,ComName1,BaudRate1,LCDSpeak,PayType,UpgradePath");
            // Each later fragment starts with a comma because the fragment before it ends without
            // one. A fragment added here must keep that leading comma, or two column names run
            // together into one invalid name.
            strSql.Append(",VIPCustomPlay,VIPCustomDisplay1,VIPCustomDisplay2 ");
            strSql.Append(",Volume,SpeechRate,OnlyShowTime1 ");
            strSql.Append(",InOutMessage ");
            strSql.Append(",LCDCash ");
            strSql.Append(",LCDIp2,ReadIC,Line3To2,AllInOneTypeB,LCDTypeB,DisplayType,LCDOpenGate,AllInOneFontColorR,AllInOneFontColorG,AllInOneFontColorB,AllInOneFontSize,AllInOneFontColor16,LCDSenseCoil,LCDSenseCoilDuration,CardNumHEX,Antitone ");
            strSql.Append(") values (");
            // INSERT pairs columns with values by position. This placeholder list must therefore
            // follow the column list above entry for entry, or values land in the wrong columns.
            strSql.Append("@ControllerNo,@LedAddress,@PlateDevIp,@FixInfo1,@FixInfo2\r\n                ,@ShowParkingSpace,@DelaySecond,@FrontStatic1,@FrontAreaNo1,@FrontContent1,@BackStatic1,@BackAreaNo1,@BackContent1,@FrontStatic2,@FrontContent2\r\n                ,@BackStatic2,@FrontAreaNo2,@BackAreaNo2,@BackContent2,@TempcarHint1,@TempcarHint2,@MonthcarHint1,@MonthcarHint2,@PlayPlateNo\r\n                ,@AllInOne4,@UseLCD,@LCDIp,@FixInfo3,@FixInfo4,@ShowTime,@OneCard,@LedPlaySound,@DoubleColor,@SystemType,@LCDSize,@UseCom1,@ComName1,@BaudRate1,@LCDSpeak,@PayType,@UpgradePath");
            strSql.Append(",@VIPCustomPlay,@VIPCustomDisplay1,@VIPCustomDisplay2 ");
            strSql.Append(",@Volume,@SpeechRate,@OnlyShowTime1");
            strSql.Append(",@InOutMessage");
            strSql.Append(",@LCDCash");
            strSql.Append(",@LCDIp2,@ReadIC,@Line3To2,@AllInOneTypeB");
            strSql.Append(",@LCDTypeB,@DisplayType,@LCDOpenGate,@AllInOneFontColorR,@AllInOneFontColorG,@AllInOneFontColorB,@AllInOneFontSize,@AllInOneFontColor16,@LCDSenseCoil,@LCDSenseCoilDuration,@CardNumHEX,@Antitone");
            strSql.Append(") ");

            // The SqlDbType and size given here decide how each value is sent. For VarChar entries
            // the size bounds how much of a string is passed; for example, @PlateDevIp allows 30
            // characters and @InOutMessage allows 100.
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,50),
					new SqlParameter("@LedAddress", SqlDbType.Int,4),
					new SqlParameter("@PlateDevIp", SqlDbType.VarChar,30),
					new SqlParameter("@FixInfo1", SqlDbType.VarChar,80),
					new SqlParameter("@FixInfo2", SqlDbType.VarChar,80),
					new SqlParameter("@ShowParkingSpace", SqlDbType.Bit,1),
					new SqlParameter("@DelaySecond", SqlDbType.SmallInt,2),
					new SqlParameter("@FrontStatic1", SqlDbType.VarChar,50),
					new SqlParameter("@FrontAreaNo1", SqlDbType.VarChar,20),
					new SqlParameter("@FrontContent1", SqlDbType.SmallInt,2),
					new SqlParameter("@BackStatic1", SqlDbType.VarChar,50),
					new SqlParameter("@BackAreaNo1", SqlDbType.VarChar,50),
					new SqlParameter("@BackContent1", SqlDbType.SmallInt,50),
					new SqlParameter("@FrontStatic2", SqlDbType.VarChar,50),
					new SqlParameter("@FrontContent2", SqlDbType.SmallInt,2),
					new SqlParameter("@BackStatic2", SqlDbType.VarChar,50),
					new SqlParameter("@FrontAreaNo2", SqlDbType.VarChar,20),
					new SqlParameter("@BackAreaNo2", SqlDbType.VarChar,20),
					new SqlParameter("@BackContent2", SqlDbType.SmallInt,2),
					new SqlParameter("@TempcarHint1", SqlDbType.VarChar,50),
					new SqlParameter("@TempcarHint2", SqlDbType.VarChar,50),
					new SqlParameter("@MonthcarHint1", SqlDbType.VarChar,50),
					new SqlParameter("@MonthcarHint2", SqlDbType.VarChar,50),
					new SqlParameter("@PlayPlateNo", SqlDbType.Bit,1),
					new SqlParameter("@AllInOne4", SqlDbType.Bit,1),
					new SqlParameter("@UseLCD", SqlDbType.Bit,1),
					new SqlParameter("@LCDIp", SqlDbType.VarChar,50),
					new SqlParameter("@FixInfo3", SqlDbType.VarChar,80),
					new SqlParameter("@FixInfo4", SqlDbType.VarChar,80),
					new SqlParameter("@ShowTime", SqlDbType.Bit,1),
					new SqlParameter("@OneCard", SqlDbType.Bit,1),
					new SqlParameter("@LedPlaySound", SqlDbType.Bit,1),
                    new SqlParameter("@DoubleColor", SqlDbType.Bit,1),
					new SqlParameter("@SystemType", SqlDbType.SmallInt,2),
					new SqlParameter("@LCDSize", SqlDbType.SmallInt,2),
					new SqlParameter("@UseCom1", SqlDbType.Bit,1),
					new SqlParameter("@ComName1", SqlDbType.VarChar,50),
					new SqlParameter("@BaudRate1", SqlDbType.Int,4),
					new SqlParameter("@LCDSpeak", SqlDbType.Bit,1),
					new SqlParameter("@PayType", SqlDbType.SmallInt,2),
					new SqlParameter("@UpgradePath", SqlDbType.VarChar,50),
					new SqlParameter("@VIPCustomPlay", SqlDbType.VarChar,50),
					new SqlParameter("@VIPCustomDisplay1", SqlDbType.VarChar,50),
					new SqlParameter("@VIPCustomDisplay2", SqlDbType.VarChar,50),
					new SqlParameter("@Volume", SqlDbType.SmallInt,2),
					new SqlParameter("@SpeechRate", SqlDbType.SmallInt,2),
					new SqlParameter("@OnlyShowTime1", SqlDbType.Bit,1),
					new SqlParameter("@InOutMessage", SqlDbType.VarChar,100),
					new SqlParameter("@LCDCash", SqlDbType.Bit,1),
					new SqlParameter("@LCDIp2", SqlDbType.VarChar,50),
					new SqlParameter("@ReadIC", SqlDbType.Bit,1),
					new SqlParameter("@Line3To2", SqlDbType.Bit,1),
					
					new SqlParameter("@AllInOneTypeB", SqlDbType.SmallInt,2),
					new SqlParameter("@LCDTypeB", SqlDbType.Bit,2),
					new SqlParameter("@DisplayType", SqlDbType.SmallInt,2),
					new SqlParameter("@LCDOpenGate", SqlDbType.Bit,2),
					new SqlParameter("@AllInOneFontColorR", SqlDbType.SmallInt,2),
                     new SqlParameter("@AllInOneFontColorG", SqlDbType.SmallInt,2),
					new SqlParameter("@AllInOneFontColorB", SqlDbType.SmallInt,2),
					new SqlParameter("@AllInOneFontSize", SqlDbType.SmallInt,2),
					new SqlParameter("@AllInOneFontColor16", SqlDbType.VarChar,50),
					new SqlParameter("@LCDSenseCoil", SqlDbType.Bit,1),
					new SqlParameter("@LCDSenseCoilDuration", SqlDbType.SmallInt,2),
					new SqlParameter("@CardNumHEX", SqlDbType.Bit,1),
					new SqlParameter("@Antitone", SqlDbType.Bit,1)};
            // Values are assigned by array index, not by name. Each index must equal that
            // parameter's position in the array above, and inserting an entry in the middle shifts
            // every later index. Antitone is the 65th entry, so it is parameters[64].
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.LedAddress;
            parameters[2].Value = model.PlateDevIp;
            parameters[3].Value = model.FixInfo1;
            parameters[4].Value = model.FixInfo2;
            parameters[5].Value = model.ShowParkingSpace;
            parameters[6].Value = model.DelaySecond;
            parameters[7].Value = model.FrontStatic1;
            parameters[8].Value = model.FrontAreaNo1;
            parameters[9].Value = model.FrontContent1;
            parameters[10].Value = model.BackStatic1;
            parameters[11].Value = model.BackAreaNo1;
            parameters[12].Value = model.BackContent1;
            parameters[13].Value = model.FrontStatic2;
            parameters[14].Value = model.FrontContent2;
            parameters[15].Value = model.BackStatic2;
            parameters[16].Value = model.FrontAreaNo2;
            parameters[17].Value = model.BackAreaNo2;
            parameters[18].Value = model.BackContent2;
            parameters[19].Value = model.TempcarHint1;
            parameters[20].Value = model.TempcarHint2;
            parameters[21].Value = model.MonthcarHint1;
            parameters[22].Value = model.MonthcarHint2;
            parameters[23].Value = model.PlayPlateNo;
            parameters[24].Value = model.AllInOne4;
            parameters[25].Value = model.UseLCD;
            parameters[26].Value = model.LCDIp;
            parameters[27].Value = model.FixInfo3;
            parameters[28].Value = model.FixInfo4;
            parameters[29].Value = model.ShowTime;
            parameters[30].Value = model.OneCard;
            parameters[31].Value = model.LedPlaySound;
            parameters[32].Value = model.DoubleColor;
            parameters[33].Value = model.SystemType;
            parameters[34].Value = model.LCDSize;
            parameters[35].Value = model.UseCom1;
            parameters[36].Value = model.ComName1;
            parameters[37].Value = model.BaudRate1;
            parameters[38].Value = model.LCDSpeak;
            parameters[39].Value = model.PayType;
            parameters[40].Value = model.UpgradePath;
            parameters[41].Value = model.VIPCustomPlay;
            parameters[42].Value = model.VIPCustomDisplay1;
            parameters[43].Value = model.VIPCustomDisplay2;
            parameters[44].Value = model.Volume;
            parameters[45].Value = model.SpeechRate;
            parameters[46].Value = model.OnlyShowTime1;
            parameters[47].Value = model.InOutMessage;
            parameters[48].Value = model.LCDCash;
            parameters[49].Value = model.LCDIp2;
            parameters[50].Value = model.ReadIC;
            parameters[51].Value = model.Line3To2;
            parameters[52].Value = model.AllInOneTypeB;
            parameters[53].Value = model.LCDTypeB;
            parameters[54].Value = model.DisplayType;
            parameters[55].Value = model.LCDOpenGate;
            parameters[56].Value = model.AllInOneFontColorR;
            parameters[57].Value = model.AllInOneFontColorG;
            parameters[58].Value = model.AllInOneFontColorB;
            parameters[59].Value = model.AllInOneFontSize;
            parameters[60].Value = model.AllInOneFontColor16;
            parameters[61].Value = model.LCDSenseCoil;
            parameters[62].Value = model.LCDSenseCoilDuration;
            parameters[63].Value = model.CardNumHEX;
            parameters[64].Value = model.Antitone;
           
            // The affected-row count that ExecuteSql returns is not read. Add therefore gives the
            // caller no result of its own, and whatever the helper does on a failed insert is what
            // the caller sees.
            DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_AllInOne model)
        {
            // Overwrites every listed column of the row whose ID equals model.ID, ControllerNo
            // included, and returns true when at least one row changed. An ID that matches no row
            // returns false; no row is inserted in that case.
            StringBuilder strSql=new StringBuilder();
            // Each SET fragment ends with a comma so the next assignment can follow. The spaces
            // around the fragments keep the names from touching.
            strSql.Append("update Park_AllInOne set ");            
            strSql.Append(" ControllerNo = @ControllerNo , ");
            strSql.Append(" LedAddress = @LedAddress , ");
            strSql.Append(" PlateDevIp = @PlateDevIp , ");
            strSql.Append(" FixInfo1 = @FixInfo1 , ");
            strSql.Append(" FixInfo2 = @FixInfo2, ");
            strSql.Append(" ShowParkingSpace = @ShowParkingSpace, ");
            strSql.Append(" DelaySecond = @DelaySecond, ");
            strSql.Append(" FrontStatic1 = @FrontStatic1, ");
            strSql.Append(" FrontAreaNo1 = @FrontAreaNo1, ");
            strSql.Append(" FrontContent1 = @FrontContent1, ");
            strSql.Append(" BackStatic1 = @BackStatic1, ");
            strSql.Append(" BackAreaNo1 = @BackAreaNo1, ");
            strSql.Append(" BackContent1 = @BackContent1, ");
            strSql.Append(" FrontStatic2 = @FrontStatic2, ");
            strSql.Append(" FrontContent2 = @FrontContent2, ");
            strSql.Append(" BackStatic2 = @BackStatic2, ");
            strSql.Append(" FrontAreaNo2 = @FrontAreaNo2, ");
            strSql.Append(" BackAreaNo2 = @BackAreaNo2, ");
            strSql.Append(" BackContent2 = @BackContent2, ");
            strSql.Append(" TempcarHint1 = @TempcarHint1, ");
            strSql.Append(" TempcarHint2 = @TempcarHint2, ");
            strSql.Append(" MonthcarHint1 = @MonthcarHint1, ");
            strSql.Append(" MonthcarHint2 = @MonthcarHint2, ");
            strSql.Append(" PlayPlateNo = @PlayPlateNo, ");
            strSql.Append(" AllInOne4 = @AllInOne4, ");
            strSql.Append(" UseLCD = @UseLCD, ");
            strSql.Append(" LCDIp= @LCDIp, ");
            strSql.Append(" FixInfo3 = @FixInfo3, ");
            strSql.Append(" FixInfo4 = @FixInfo4, ");
            strSql.Append(" ShowTime = @ShowTime,  ");
            strSql.Append(" OneCard = @OneCard,");
            strSql.Append(" LedPlaySound = @LedPlaySound,");
             strSql.Append(" DoubleColor = @DoubleColor,");
            strSql.Append(" SystemType = @SystemType,");
            strSql.Append(" LCDSize = @LCDSize,");
            strSql.Append(" UseCom1 = @UseCom1,");
            strSql.Append(" ComName1 = @ComName1,");
            strSql.Append(" BaudRate1 = @BaudRate1,");
            strSql.Append(" LCDSpeak = @LCDSpeak,");
            strSql.Append(" PayType = @PayType,");
            strSql.Append(" UpgradePath= @UpgradePath,");
            strSql.Append(" VIPCustomPlay=@VIPCustomPlay,");
            strSql.Append(" VIPCustomDisplay1=@VIPCustomDisplay1,");
            strSql.Append(" VIPCustomDisplay2=@VIPCustomDisplay2,");
            strSql.Append(" Volume=@Volume,");
            strSql.Append(" SpeechRate=@SpeechRate,");
            strSql.Append(" OnlyShowTime1=@OnlyShowTime1,");
            strSql.Append(" InOutMessage=@InOutMessage,");
            strSql.Append(" LCDCash=@LCDCash, ");
            strSql.Append(" LCDIp2=@LCDIp2, ");
            strSql.Append(" ReadIC=@ReadIC, ");
            strSql.Append(" Line3To2=@Line3To2, ");

            strSql.Append(" AllInOneTypeB=@AllInOneTypeB, ");
            strSql.Append(" LCDTypeB = @LCDTypeB, ");
            strSql.Append(" DisplayType = @DisplayType, ");
            strSql.Append(" LCDOpenGate = @LCDOpenGate, ");
            strSql.Append(" AllInOneFontColorR = @AllInOneFontColorR, ");
            strSql.Append(" AllInOneFontColorG = @AllInOneFontColorG, ");
            strSql.Append(" AllInOneFontColorB = @AllInOneFontColorB, ");
            strSql.Append(" AllInOneFontSize = @AllInOneFontSize, ");
            strSql.Append(" AllInOneFontColor16 = @AllInOneFontColor16, ");
            strSql.Append(" LCDSenseCoil = @LCDSenseCoil,");
            strSql.Append(" LCDSenseCoilDuration = @LCDSenseCoilDuration,");
            strSql.Append(" CardNumHEX = @CardNumHEX,");
            // The last assignment has no trailing comma because the WHERE clause follows directly.
            // A column added after Antitone must add a comma to this fragment as well.
            strSql.Append(" Antitone = @Antitone");
            // The filter is on ID rather than ControllerNo, which is what lets this statement
            // change ControllerNo itself.
            strSql.Append(" where ID=@ID  ");

            // Unlike Add, this array puts @ID at position 27, between @LCDIp and @FixInfo3. From
            // there on every index is one higher than in Add. For example, FixInfo3 is
            // parameters[28] here but parameters[27] in Add, and Antitone is parameters[65] rather
            // than parameters[64].
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,50),
					new SqlParameter("@LedAddress", SqlDbType.Int,4),
					new SqlParameter("@PlateDevIp", SqlDbType.VarChar,30),
					new SqlParameter("@FixInfo1", SqlDbType.VarChar,80),
					new SqlParameter("@FixInfo2", SqlDbType.VarChar,80),
					new SqlParameter("@ShowParkingSpace", SqlDbType.Bit,1),
					new SqlParameter("@DelaySecond", SqlDbType.SmallInt,2),
					new SqlParameter("@FrontStatic1", SqlDbType.VarChar,50),
					new SqlParameter("@FrontAreaNo1", SqlDbType.VarChar,20),
					new SqlParameter("@FrontContent1", SqlDbType.SmallInt,2),
					new SqlParameter("@BackStatic1", SqlDbType.VarChar,50),
					new SqlParameter("@BackAreaNo1", SqlDbType.VarChar,50),
					new SqlParameter("@BackContent1", SqlDbType.SmallInt,50),
					new SqlParameter("@FrontStatic2", SqlDbType.VarChar,50),
					new SqlParameter("@FrontContent2", SqlDbType.SmallInt,2),
					new SqlParameter("@BackStatic2", SqlDbType.VarChar,50),
					new SqlParameter("@FrontAreaNo2", SqlDbType.VarChar,20),
					new SqlParameter("@BackAreaNo2", SqlDbType.VarChar,20),
					new SqlParameter("@BackContent2", SqlDbType.SmallInt,2),
					new SqlParameter("@TempcarHint1", SqlDbType.VarChar,50),
					new SqlParameter("@TempcarHint2", SqlDbType.VarChar,50),
					new SqlParameter("@MonthcarHint1", SqlDbType.VarChar,50),
					new SqlParameter("@MonthcarHint2", SqlDbType.VarChar,50),
					new SqlParameter("@PlayPlateNo", SqlDbType.Bit,1),
					new SqlParameter("@AllInOne4", SqlDbType.Bit,1),
					new SqlParameter("@UseLCD", SqlDbType.Bit,1),
					new SqlParameter("@LCDIp", SqlDbType.VarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,20),				
					new SqlParameter("@FixInfo3", SqlDbType.VarChar,80),
					new SqlParameter("@FixInfo4", SqlDbType.VarChar,80),
					new SqlParameter("@ShowTime", SqlDbType.Bit,1),
					new SqlParameter("@OneCard", SqlDbType.Bit,1),
					new SqlParameter("@LedPlaySound", SqlDbType.Bit,1),
                    new SqlParameter("@DoubleColor", SqlDbType.Bit,1),
					new SqlParameter("@SystemType", SqlDbType.SmallInt,2),
					new SqlParameter("@LCDSize", SqlDbType.SmallInt,2),
					new SqlParameter("@UseCom1", SqlDbType.Bit,1),
					new SqlParameter("@ComName1", SqlDbType.VarChar,50),
					new SqlParameter("@BaudRate1", SqlDbType.Int,4),
					new SqlParameter("@LCDSpeak", SqlDbType.Bit,1),
					new SqlParameter("@PayType", SqlDbType.SmallInt,2),
					new SqlParameter("@UpgradePath", SqlDbType.VarChar,50),
					new SqlParameter("@VIPCustomPlay", SqlDbType.VarChar,50),
					new SqlParameter("@VIPCustomDisplay1", SqlDbType.VarChar,50),
					new SqlParameter("@VIPCustomDisplay2", SqlDbType.VarChar,50),
					new SqlParameter("@Volume", SqlDbType.SmallInt,2),
					new SqlParameter("@SpeechRate", SqlDbType.SmallInt,2),
					new SqlParameter("@OnlyShowTime1", SqlDbType.Bit,1),
					new SqlParameter("@InOutMessage", SqlDbType.VarChar,100),
					new SqlParameter("@LCDCash", SqlDbType.Bit,1),
					new SqlParameter("@LCDIp2", SqlDbType.VarChar,50),
                    new SqlParameter("@ReadIC", SqlDbType.Bit,1),
                    new SqlParameter("@Line3To2", SqlDbType.Bit,1),
                    new SqlParameter("@AllInOneTypeB", SqlDbType.SmallInt,2),
					
					new SqlParameter("@LCDTypeB", SqlDbType.Bit,2),
					new SqlParameter("@DisplayType", SqlDbType.SmallInt,2),
					new SqlParameter("@LCDOpenGate", SqlDbType.Bit,2),
					new SqlParameter("@AllInOneFontColorR", SqlDbType.SmallInt,2),
                     new SqlParameter("@AllInOneFontColorG", SqlDbType.SmallInt,2),
					new SqlParameter("@AllInOneFontColorB", SqlDbType.SmallInt,2),
					new SqlParameter("@AllInOneFontSize", SqlDbType.SmallInt,2),
					new SqlParameter("@AllInOneFontColor16", SqlDbType.VarChar,50),

                     new SqlParameter("@LCDSenseCoil", SqlDbType.Bit,1),
                    new SqlParameter("@LCDSenseCoilDuration", SqlDbType.SmallInt,2),
                    new SqlParameter("@CardNumHEX", SqlDbType.Bit,1),
                    new SqlParameter("@Antitone", SqlDbType.Bit,1),
                    };
            // As in Add, each index must match the parameter's position in the array. The
            // assignments run to 65 because the extra @ID entry makes this array 66 entries long.
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.LedAddress;
            parameters[2].Value = model.PlateDevIp;
            parameters[3].Value = model.FixInfo1;
            parameters[4].Value = model.FixInfo2;
            parameters[5].Value = model.ShowParkingSpace;
            parameters[6].Value = model.DelaySecond;
            parameters[7].Value = model.FrontStatic1;
            parameters[8].Value = model.FrontAreaNo1;
            parameters[9].Value = model.FrontContent1;
            parameters[10].Value = model.BackStatic1;
            parameters[11].Value = model.BackAreaNo1;
            parameters[12].Value = model.BackContent1;
            parameters[13].Value = model.FrontStatic2;
            parameters[14].Value = model.FrontContent2;
            parameters[15].Value = model.BackStatic2;
            parameters[16].Value = model.FrontAreaNo2;
            parameters[17].Value = model.BackAreaNo2;
            parameters[18].Value = model.BackContent2;
            parameters[19].Value = model.TempcarHint1;
            parameters[20].Value = model.TempcarHint2;
            parameters[21].Value = model.MonthcarHint1;
            parameters[22].Value = model.MonthcarHint2;
            parameters[23].Value = model.PlayPlateNo;
            parameters[24].Value = model.AllInOne4;
            parameters[25].Value = model.UseLCD;
            parameters[26].Value = model.LCDIp;
            // model.ID goes into slot 27 to match where @ID sits in the array. It is the value the
            // WHERE clause compares against, so the model must carry the ID of an existing row for
            // the update to take effect.
            parameters[27].Value = model.ID;
            parameters[28].Value = model.FixInfo3;
            parameters[29].Value = model.FixInfo4;
            parameters[30].Value = model.ShowTime;
            parameters[31].Value = model.OneCard;
            parameters[32].Value = model.LedPlaySound;
            parameters[33].Value = model.DoubleColor;
            parameters[34].Value = model.SystemType;
            parameters[35].Value = model.LCDSize;
            parameters[36].Value = model.UseCom1;
            parameters[37].Value = model.ComName1;
            parameters[38].Value = model.BaudRate1;
            parameters[39].Value = model.LCDSpeak;
            parameters[40].Value = model.PayType;
            parameters[41].Value = model.UpgradePath;
            parameters[42].Value = model.VIPCustomPlay;
            parameters[43].Value = model.VIPCustomDisplay1;
            parameters[44].Value = model.VIPCustomDisplay2;
            parameters[45].Value = model.Volume;
            parameters[46].Value = model.SpeechRate;
            parameters[47].Value = model.OnlyShowTime1;
            parameters[48].Value = model.InOutMessage;
            parameters[49].Value = model.LCDCash;
            parameters[50].Value = model.LCDIp2;
            parameters[51].Value = model.ReadIC;
            parameters[52].Value = model.Line3To2;
            parameters[53].Value = model.AllInOneTypeB;
            parameters[54].Value = model.LCDTypeB;
            parameters[55].Value = model.DisplayType;
            parameters[56].Value = model.LCDOpenGate;
            parameters[57].Value = model.AllInOneFontColorR;
            parameters[58].Value = model.AllInOneFontColorG;
            parameters[59].Value = model.AllInOneFontColorB;
            parameters[60].Value = model.AllInOneFontSize;
            parameters[61].Value = model.AllInOneFontColor16;
            parameters[62].Value = model.LCDSenseCoil;
            parameters[63].Value = model.LCDSenseCoilDuration;
            parameters[64].Value = model.CardNumHEX;
            parameters[65].Value = model.Antitone;
            // rows > 0 turns the affected-row count into the returned bool. A count of 0 means no
            // row had that ID.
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
        public bool Delete(string ControllerNo)
        {
            
            // Removes every row whose ControllerNo equals the argument, not just the first one.
            // Returns true if at least one row was deleted and false if none matched. The value is
            // bound as VarChar of size 50, the same as in Add and Update.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from Park_AllInOne ");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,50)			};
            parameters[0].Value = ControllerNo;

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
        public bool Delete(int id)
        {
            
            // Removes the row with the given ID. Returns false when no row matched, for example an
            // ID that was already deleted. The Int parameter is built without a size because Int
            // is a fixed-width type.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from Park_AllInOne ");
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int)			};
            parameters[0].Value = id;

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
        public PELVOTO.Entity.Park_AllInOne GetModel(string ControllerNo)
        {
            
            // Returns an entity built from the first row the reader yields for this ControllerNo,
            // or null when no row matches. There is no ORDER BY, so if several rows share a
            // ControllerNo the server decides which one comes first.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append("  from Park_AllInOne ");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,50)			};
            parameters[0].Value = ControllerNo;

            // The using block disposes the reader even though both branches return from inside it.
            // The entity constructor must therefore take everything it needs from the reader
            // before the method returns.
            using (IDataReader reader = DbHelperMSSQL.ExecuteReader(strSql.ToString(),parameters))
            {
            if(reader.Read())
            {
                // The entity is built from the reader's current row. Because the query is select *
                // on the table alone, the row holds only table columns. ControllerName and
                // InOutFlag come only from the join in the parameterless GetList.
                return new PELVOTO.Entity.Park_AllInOne( reader);
            }
            else
            {
                return null;
            }
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_AllInOne GetModel(int id)
        {
            
            // Does the same as the ControllerNo lookup but is keyed on ID. Returns null for an id
            // that matches no row.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append("  from Park_AllInOne ");
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int)			};
            parameters[0].Value = id;

            using (IDataReader reader = DbHelperMSSQL.ExecuteReader(strSql.ToString(),parameters))
            {
            if(reader.Read())
            {
                return new PELVOTO.Entity.Park_AllInOne( reader);
            }
            else
            {
                return null;
            }
            }
        }
        
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_AllInOne> GetList()
        {
            // Returns all rows, unpaged and unfiltered. Each row is extended with the controller's
            // FullName, renamed ControllerName, and its InOutFlag, both taken from
            // park_controller.
            StringBuilder strSql=new StringBuilder();
            // The left join keeps settings rows that have no matching controller row; their
            // ControllerName and InOutFlag come back null. If a ControllerNo matches several
            // controller rows, the settings row appears once per match.
            strSql.Append("select a.*,b.FullName as ControllerName  ,b.InOutFlag  from  Park_AllInOne a left join park_controller b on a.ControllerNo=b.ControllerNo ");

            IList<PELVOTO.Entity.Park_AllInOne> modelList = new List<PELVOTO.Entity.Park_AllInOne>();
            // null is passed as the parameter set because this query has no placeholders.
            using (IDataReader reader = DbHelperMSSQL.ExecuteReader(strSql.ToString(), null))
            {
            // Rows arrive in whatever order the server returns them, since there is no ORDER BY.
            // Every row read becomes one entity. An empty table gives an empty list, not null.
            while(reader.Read())
            {
                 modelList.Add(new PELVOTO.Entity.Park_AllInOne(reader));
            }
            }
            return modelList;
        }
        /// <summary>
        /// 分页列表
        /// </summary>
         public IList<PELVOTO.Entity.Park_AllInOne> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
         {
             // Fetches one page through the stored procedure Pageation and writes the total count
             // into RecordCount. Where is sent unchanged as @Condition and OrderBy as @OrderBy. As
             // the default below shows, the condition text is a full clause that includes the
             // where keyword.
             SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                    };
            
             // A null, empty or blank Where is replaced by " where 2>1 ", a condition that holds
             // for every row. The procedure then still gets a clause that starts with where, and
             // the page is taken from the whole table.
             if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table name, the select list and the ControllerNo key column are fixed here and
            // do not come from the caller. With "*" and no join, paged rows lack the
            // ControllerName and InOutFlag that the parameterless GetList adds.
            parameters[3].Value = "Park_AllInOne";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "ControllerNo";



             // RunProcedure names the result "ds". The code after this call expects table 0 to
             // hold the page rows and table 1 to hold the total count in its first cell.
             DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters,"ds");
             IList<PELVOTO.Entity.Park_AllInOne> modelList = new List<PELVOTO.Entity.Park_AllInOne>();



             // When ds is null, the method returns the empty list created above and leaves
             // RecordCount as the caller passed it in.
             if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The entity's static GetList converts the page's DataTable into entities, and
                    // its result replaces the empty list.
                    modelList = PELVOTO.Entity.Park_AllInOne.GetList(ds.Tables[0]);
                }
                // The total is read from row 0, column 0 of the second table, through ToString and
                // Convert.ToInt32. For example, a cell holding 137 sets RecordCount to 137
                // whatever PageSize is, so the caller can work out the page count from it.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            
             return modelList;
         }
    }
}
