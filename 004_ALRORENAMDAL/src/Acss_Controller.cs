/*
 * Reads and writes controller rows in the Acss_Controller table through the DbHelperMSSQL helper,
 * with no state kept between calls. Duplicate checks count matching rows, and an AutoID argument
 * above zero lets a record being edited leave itself out of the count. Full inserts, full updates,
 * deletes and single-record reads go through stored procedures. Each of those calls builds a
 * SqlParameter array whose index positions must match the assignments that follow. Single-column
 * changes use inline update statements keyed by ControllerNo. Paged lists use a shared paging
 * procedure that returns one page of rows plus a total count.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using Dapper;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Interface;
using ALROREN.AM.Entity;
namespace ALROREN.AM.DAL
{
    /// <summary>
    ///控制器 数据访问
    /// </summary>
    public class Acss_Controller : IAcss_Controller
    {
        #region 检查重复的控制器名称

        /// <summary>
        /// 检查重复的控制器名称
        /// </summary>
        /// <param name="FullName">全名</param>
        /// <param name="Address">号码</param>
        /// <param name="NodeNo"></param>
        /// <returns>true重复,false没重复</returns>
        public bool Exists(string FullName, int Address, string NodeNo, int AutoID)
        {
            // Returns the helper's verdict on a count query over controllers on the same node. The
            // candidate name can clash with FullName, with Remark on rows whose CompanyName is
            // 'WG', or with MainCtrlNo on rows whose CompanyName is 'XSJ', and the address can
            // clash with Address.
            StringBuilder sql = new StringBuilder();
            sql.Append("select count(1) from Acss_Controller");
            sql.Append(" where ");
            // The parentheses group the four alternatives so that NodeNo=@NodeNo applies to all of
            // them. For example, two controllers with Address 3 clash only when they share a
            // NodeNo.
            sql.Append("( FullName = @FullName or (CompanyName='WG' and Remark=@FullName) or (CompanyName='XSJ' and MainCtrlNo=@FullName) or Address=@Address ) and NodeNo=@NodeNo ");

            // With AutoID above zero the row being edited is left out, so re-saving AutoID 7
            // unchanged does not match itself. Zero or a negative value checks a new record
            // against every row on the node.
            if (AutoID > 0)
            {
                sql.Append(" and AutoID<>" + AutoID);
            }
            // The declared types and sizes mirror those used for the same columns in Add and
            // Update, with FullName at 32 characters, Address as smallint and NodeNo at 20
            // characters.
            SqlParameter[] parameters = { 
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
                    new SqlParameter("@NodeNo", SqlDbType.VarChar,20)};
            parameters[0].Value = FullName;
            parameters[1].Value = Address;
            parameters[2].Value = NodeNo;
            // The count query and its three values go to the helper, which turns the count into
            // the true or false the method returns.
            return DbHelperMSSQL.Exists(sql.ToString(), parameters);
        }

        /// <summary>
        /// 检查重复的控制器名称
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <returns>true重复,false没重复</returns>
        public bool ExistsIP(string ip, int autoID)
        {
            // Counts rows whose Channel equals the given IP text. The node is not considered, so
            // the same IP on any node counts as a duplicate.
            StringBuilder sql = new StringBuilder();
            sql.Append("select count(1) from Acss_Controller");
            sql.Append(" where ");
            sql.Append("Channel=@Channel");

            // The same self-exclusion rule applies as in Exists: AutoID above zero skips that row,
            // and zero checks against all rows.
            if (autoID > 0)
            {
                sql.Append(" and AutoID<>" + autoID);
            }
            SqlParameter[] parameters = { 
					new SqlParameter("@Channel", SqlDbType.VarChar,16)};
            parameters[0].Value = ip;
            return DbHelperMSSQL.Exists(sql.ToString(), parameters);
        }
        /// <summary>
        /// 检查重复的控制器名称
        /// </summary>
        /// <param name="seqno">控制器序列号</param>
        /// <returns>true重复,false没重复</returns>
        public bool ExistsSeqNo(string seqno, int autoID)
        {
            // Counts rows whose MainCtrlNo equals the given serial number for any company and any
            // node. Exists, by contrast, compares MainCtrlNo only on 'XSJ' rows, and there it
            // compares against the full name.
            StringBuilder sql = new StringBuilder();
            sql.Append("select count(1) from Acss_Controller");
            sql.Append(" where ");
            sql.Append("MainCtrlNo=@MainCtrlNo");

            if (autoID > 0)
            {
                // AutoID is an int, so appending it straight into the SQL text only ever adds
                // digits and a possible minus sign.
                sql.Append(" and AutoID<>" + autoID);
            }
            SqlParameter[] parameters = { 
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20)};
            parameters[0].Value = seqno;
            return DbHelperMSSQL.Exists(sql.ToString(), parameters);
        }
        #endregion
        #region 是否存在监控警告

        /// <summary>
        /// 是否存在监控警告
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        public bool HasFireAlert(string controllerNo)
        {
            // The parameter is VarChar with no size, so SqlClient takes the size from the value
            // that is assigned.
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar)};
            // A null controller number is sent as an empty string instead of DBNull, so the lookup
            // then matches rows with an empty ControllerNo.
            parameters[0].Value = (object)controllerNo ?? string.Empty;
            object value = DbHelperMSSQL.GetSingle("select FireAlert from Acss_Controller where ControllerNo=@ControllerNo", parameters);
            // No matching row (null) and a stored NULL (DBNull) both count as no alert. Any other
            // value goes through Convert.ToBoolean, so a stored 1 or true gives true.
            return value == null || value == DBNull.Value ? false : Convert.ToBoolean(value);
        }
        #endregion
        #region 增加一条数据

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_Controller model)
        {
            // The row count is only required by RunProcedure's out parameter. Add ignores it and
            // reports the new AutoID instead.
            int count = 0;
            // The index assignments below depend on this exact order. Position 42 is @AutoID,
            // which is used as an output here rather than an input. ControllerLastRecordIndex is
            // not among these parameters, so a new row gets it only from the procedure.
            SqlParameter[] parameters = {					
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@CtrlGroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlType", SqlDbType.SmallInt,2),
					new SqlParameter("@MultiCount", SqlDbType.SmallInt,2),
					new SqlParameter("@DoorType", SqlDbType.SmallInt,2),
					new SqlParameter("@AntiFollow", SqlDbType.Bit,1),
					new SqlParameter("@IOFlag", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenMode", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenDelay", SqlDbType.SmallInt,2),
					new SqlParameter("@CardInterval", SqlDbType.SmallInt,2),
					new SqlParameter("@MenaceSignal", SqlDbType.VarChar,3),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@FirstCard", SqlDbType.Bit,1),
					new SqlParameter("@FCStTime", SqlDbType.DateTime),
					new SqlParameter("@FCEndTime", SqlDbType.DateTime),
					new SqlParameter("@CompanyName", SqlDbType.VarChar,16),
					new SqlParameter("@Logo", SqlDbType.VarChar,16),
					new SqlParameter("@Remark", SqlDbType.VarChar,12),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@HasMagnet", SqlDbType.Bit,1),
					new SqlParameter("@MagnetTime", SqlDbType.SmallInt,2),
					new SqlParameter("@CardInterval2", SqlDbType.SmallInt,2),
					new SqlParameter("@MACAddr", SqlDbType.VarChar,23),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@RoomID", SqlDbType.SmallInt,2),
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),
					new SqlParameter("@RealStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@CommType", SqlDbType.SmallInt,2),
					new SqlParameter("@DoorState", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlState", SqlDbType.SmallInt,2),
					new SqlParameter("@AlarmSign", SqlDbType.SmallInt,2),
					new SqlParameter("@DoorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),
					new SqlParameter("@CardID", SqlDbType.VarChar,16),
					new SqlParameter("@IODateTime", SqlDbType.DateTime),
					new SqlParameter("@CtrlVersion", SqlDbType.SmallInt,2),
					new SqlParameter("@NodeNo", SqlDbType.VarChar,20),
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@Channel", SqlDbType.VarChar,16),
					new SqlParameter("@KeyboardType", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaIDS", SqlDbType.VarChar,512),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@LogicAddr", SqlDbType.SmallInt,2),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@Psw", SqlDbType.VarChar,20),
					new SqlParameter("@SysPsw", SqlDbType.VarChar,20),
					new SqlParameter("@AlarmTime", SqlDbType.SmallInt,2),
					new SqlParameter("@SecurityMode", SqlDbType.SmallInt,2),
					new SqlParameter("@EnableMonitorDoor", SqlDbType.Bit),
					new SqlParameter("@Language", SqlDbType.SmallInt,2),
					new SqlParameter("@Port", SqlDbType.Int,4),
					new SqlParameter("@CheckAttendance", SqlDbType.Bit),
					new SqlParameter("@CtrlSerial", SqlDbType.SmallInt,2),
					new SqlParameter("@AuthMode", SqlDbType.SmallInt,2),
					new SqlParameter("@EnableBlueCom", SqlDbType.Bit),
					new SqlParameter("@NetMask", SqlDbType.VarChar,15),
					new SqlParameter("@Gateway", SqlDbType.VarChar,15),
					new SqlParameter("@DnsMain", SqlDbType.VarChar,15),
					new SqlParameter("@DnsBakup", SqlDbType.VarChar,15),
					new SqlParameter("@NeedQueryDoorStatus", SqlDbType.Bit),
					new SqlParameter("@DoorStatusQueryInterval", SqlDbType.SmallInt,2)
				};
            // Each model property is copied into the parameter at the matching index. Moving one
            // declaration above without moving its assignment would send the value under the wrong
            // name.
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.CtrlGroupID;
            parameters[2].Value = model.CtrlType;
            parameters[3].Value = model.MultiCount;
            parameters[4].Value = model.DoorType;
            parameters[5].Value = model.AntiFollow;
            parameters[6].Value = model.IOFlag;
            parameters[7].Value = model.OpenMode;
            parameters[8].Value = model.OpenDelay;
            parameters[9].Value = model.CardInterval;
            parameters[10].Value = model.MenaceSignal;
            parameters[11].Value = model.WorkStationNo;
            parameters[12].Value = model.FirstCard;
            parameters[13].Value = model.FCStTime;
            parameters[14].Value = model.FCEndTime;
            parameters[15].Value = model.CompanyName;
            parameters[16].Value = model.Logo;
            parameters[17].Value = model.Remark;
            parameters[18].Value = model.COperID;
            parameters[19].Value = model.CDateTime;
            parameters[20].Value = model.LMOperID;
            parameters[21].Value = model.LMDateTime;
            parameters[22].Value = model.DeviceID;
            parameters[23].Value = model.HasMagnet;
            parameters[24].Value = model.MagnetTime;
            parameters[25].Value = model.CardInterval2;
            parameters[26].Value = model.MACAddr;
            parameters[27].Value = model.CellID;
            parameters[28].Value = model.FloorNo;
            parameters[29].Value = model.RoomID;
            parameters[30].Value = model.MainCtrlNo;
            parameters[31].Value = model.RealStatus;
            parameters[32].Value = model.CommType;
            parameters[33].Value = model.DoorState;
            parameters[34].Value = model.CtrlState;
            parameters[35].Value = model.AlarmSign;
            parameters[36].Value = model.DoorNo;
            parameters[37].Value = model.CardMaterial;
            parameters[38].Value = model.CardID;
            parameters[39].Value = model.IODateTime;
            parameters[40].Value = model.CtrlVersion;
            parameters[41].Value = model.NodeNo;
            // AutoID gets no input value. It is marked Output so that Acss_Controller_ADD can hand
            // back the key of the inserted row.
            parameters[42].Direction = ParameterDirection.Output;
            parameters[43].Value = model.Channel;
            parameters[44].Value = model.KeyboardType;
            parameters[45].Value = model.AreaIDS;
            parameters[46].Value = model.Address;
            parameters[47].Value = model.LogicAddr;
            parameters[48].Value = model.Location;
            parameters[49].Value = model.AreaNo;
            parameters[50].Value = model.FullName;
            parameters[51].Value = model.Psw;
            parameters[52].Value = model.SysPsw;
            parameters[53].Value = model.AlarmTime;
            parameters[54].Value = model.SecurityMode;
            parameters[55].Value = model.EnableMonitorDoor;
            parameters[56].Value = model.Language;
            parameters[57].Value = model.Port;
            parameters[58].Value = model.CheckAttendance;
            parameters[59].Value = model.CtrlSerial;
            parameters[60].Value = model.AuthMode;
            parameters[61].Value = model.EnableBlueCom;
            parameters[62].Value = model.NetMask;
            parameters[63].Value = model.Gateway;
            parameters[64].Value = model.DnsMain;
            parameters[65].Value = model.DnsBakup;
            parameters[66].Value = model.NeedQueryDoorStatus;
            parameters[67].Value = model.DoorStatusQueryInterval;

            DbHelperMSSQL.RunProcedure("Acss_Controller_ADD", parameters, out count);
            // The output value is read after the procedure runs and converted through its text
            // form. This relies on the procedure always assigning @AutoID.
            return Convert.ToInt32(parameters[42].Value.ToString());
        }
        #endregion
        #region 更新一条数据

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_Controller model)
        {
            // The helper fills count with the row count it reports for Acss_Controller_Update.
            // Only a positive count makes the method return true.
            int count = 0; ;
            // This array matches Add except that @AutoID is an input and
            // @ControllerLastRecordIndex sits at position 59. From there on every index is one
            // higher than in Add, so for example DoorStatusQueryInterval is 67 in Add and 68 here.
            SqlParameter[] parameters = {					
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@CtrlGroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlType", SqlDbType.SmallInt,2),
					new SqlParameter("@MultiCount", SqlDbType.SmallInt,2),
					new SqlParameter("@DoorType", SqlDbType.SmallInt,2),
					new SqlParameter("@AntiFollow", SqlDbType.Bit,1),
					new SqlParameter("@IOFlag", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenMode", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenDelay", SqlDbType.SmallInt,2),
					new SqlParameter("@CardInterval", SqlDbType.SmallInt,2),
					new SqlParameter("@MenaceSignal", SqlDbType.VarChar,3),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@FirstCard", SqlDbType.Bit,1),
					new SqlParameter("@FCStTime", SqlDbType.DateTime),
					new SqlParameter("@FCEndTime", SqlDbType.DateTime),
					new SqlParameter("@CompanyName", SqlDbType.VarChar,16),
					new SqlParameter("@Logo", SqlDbType.VarChar,16),
					new SqlParameter("@Remark", SqlDbType.VarChar,12),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@HasMagnet", SqlDbType.Bit,1),
					new SqlParameter("@MagnetTime", SqlDbType.SmallInt,2),
					new SqlParameter("@CardInterval2", SqlDbType.SmallInt,2),
					new SqlParameter("@MACAddr", SqlDbType.VarChar,23),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@RoomID", SqlDbType.SmallInt,2),
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),
					new SqlParameter("@RealStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@CommType", SqlDbType.SmallInt,2),
					new SqlParameter("@DoorState", SqlDbType.SmallInt,2),
					new SqlParameter("@CtrlState", SqlDbType.SmallInt,2),
					new SqlParameter("@AlarmSign", SqlDbType.SmallInt,2),
					new SqlParameter("@DoorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),
					new SqlParameter("@CardID", SqlDbType.VarChar,16),
					new SqlParameter("@IODateTime", SqlDbType.DateTime),
					new SqlParameter("@CtrlVersion", SqlDbType.SmallInt,2),
					new SqlParameter("@NodeNo", SqlDbType.VarChar,20),
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@Channel", SqlDbType.VarChar,16),
					new SqlParameter("@KeyboardType", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaIDS", SqlDbType.VarChar,512),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@LogicAddr", SqlDbType.SmallInt,2),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@Psw", SqlDbType.VarChar,20),
					new SqlParameter("@SysPsw", SqlDbType.VarChar,20),
					new SqlParameter("@AlarmTime", SqlDbType.SmallInt,2),
					new SqlParameter("@SecurityMode", SqlDbType.SmallInt,2),
					new SqlParameter("@EnableMonitorDoor", SqlDbType.Bit),
					new SqlParameter("@Language", SqlDbType.SmallInt,2),
					new SqlParameter("@Port", SqlDbType.Int,4),
					new SqlParameter("@CheckAttendance", SqlDbType.Bit),
					new SqlParameter("@ControllerLastRecordIndex", SqlDbType.BigInt),
					new SqlParameter("@CtrlSerial", SqlDbType.SmallInt,2),
					new SqlParameter("@AuthMode", SqlDbType.SmallInt,2),
					new SqlParameter("@EnableBlueCom", SqlDbType.Bit),
					new SqlParameter("@NetMask", SqlDbType.VarChar,15),
					new SqlParameter("@Gateway", SqlDbType.VarChar,15),
					new SqlParameter("@DnsMain", SqlDbType.VarChar,15),
					new SqlParameter("@DnsBakup", SqlDbType.VarChar,15),
					new SqlParameter("@NeedQueryDoorStatus", SqlDbType.Bit),
					new SqlParameter("@DoorStatusQueryInterval", SqlDbType.SmallInt,2)
				};
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.CtrlGroupID;
            parameters[2].Value = model.CtrlType;
            parameters[3].Value = model.MultiCount;
            parameters[4].Value = model.DoorType;
            parameters[5].Value = model.AntiFollow;
            parameters[6].Value = model.IOFlag;
            parameters[7].Value = model.OpenMode;
            parameters[8].Value = model.OpenDelay;
            parameters[9].Value = model.CardInterval;
            parameters[10].Value = model.MenaceSignal;
            parameters[11].Value = model.WorkStationNo;
            parameters[12].Value = model.FirstCard;
            parameters[13].Value = model.FCStTime;
            parameters[14].Value = model.FCEndTime;
            parameters[15].Value = model.CompanyName;
            parameters[16].Value = model.Logo;
            parameters[17].Value = model.Remark;
            parameters[18].Value = model.COperID;
            parameters[19].Value = model.CDateTime;
            parameters[20].Value = model.LMOperID;
            parameters[21].Value = model.LMDateTime;
            parameters[22].Value = model.DeviceID;
            parameters[23].Value = model.HasMagnet;
            parameters[24].Value = model.MagnetTime;
            parameters[25].Value = model.CardInterval2;
            parameters[26].Value = model.MACAddr;
            parameters[27].Value = model.CellID;
            parameters[28].Value = model.FloorNo;
            parameters[29].Value = model.RoomID;
            parameters[30].Value = model.MainCtrlNo;
            parameters[31].Value = model.RealStatus;
            parameters[32].Value = model.CommType;
            parameters[33].Value = model.DoorState;
            parameters[34].Value = model.CtrlState;
            parameters[35].Value = model.AlarmSign;
            parameters[36].Value = model.DoorNo;
            parameters[37].Value = model.CardMaterial;
            parameters[38].Value = model.CardID;
            parameters[39].Value = model.IODateTime;
            parameters[40].Value = model.CtrlVersion;
            parameters[41].Value = model.NodeNo;
            // Here AutoID carries the model's key as an ordinary input to the update procedure.
            parameters[42].Value = model.AutoID;
            parameters[43].Value = model.Channel;
            parameters[44].Value = model.KeyboardType;
            parameters[45].Value = model.AreaIDS;
            parameters[46].Value = model.Address;
            parameters[47].Value = model.LogicAddr;
            parameters[48].Value = model.Location;
            parameters[49].Value = model.AreaNo;
            parameters[50].Value = model.FullName;
            parameters[51].Value = model.Psw;
            parameters[52].Value = model.SysPsw;
            parameters[53].Value = model.AlarmTime;
            parameters[54].Value = model.SecurityMode;
            parameters[55].Value = model.EnableMonitorDoor;
            parameters[56].Value = model.Language;
            parameters[57].Value = model.Port;
            parameters[58].Value = model.CheckAttendance;
            // A full update sends the model's stored record index along with every other field, so
            // the model passed in should hold the current index.
            parameters[59].Value = model.ControllerLastRecordIndex;
            parameters[60].Value = model.CtrlSerial;
            parameters[61].Value = model.AuthMode;
            parameters[62].Value = model.EnableBlueCom;
            parameters[63].Value = model.NetMask;
            parameters[64].Value = model.Gateway;
            parameters[65].Value = model.DnsMain;
            parameters[66].Value = model.DnsBakup;
            parameters[67].Value = model.NeedQueryDoorStatus;
            parameters[68].Value = model.DoorStatusQueryInterval;

            DbHelperMSSQL.RunProcedure("Acss_Controller_Update", parameters, out count);
            // A count of zero, meaning no row updated, and any non-positive value both produce
            // false.
            if (count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 更新控制器存储索引
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <param name="controllerLastRecordIndex">控制器存储索引</param>
        public bool Update(string controllerNo, long controllerLastRecordIndex)
        {
            // Sets only the stored record index for one controller, looked up by ControllerNo.
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar)};
            parameters[0].Value = (object)controllerNo ?? string.Empty;
            // The long is formatted straight into the statement, so an index of 12345 gives
            // "ControllerLastRecordIndex=12345". Only the controller number travels as a
            // parameter.
            int ret = DbHelperMSSQL.ExecuteSql(string.Format("Update Acss_Controller set ControllerLastRecordIndex={0} where ControllerNo=@ControllerNo",
               controllerLastRecordIndex), parameters);
            // Returns true when at least one row had that ControllerNo.
            return ret > 0 ? true : false;
        }
        /// <summary>
        /// 更新控制器火警
        /// </summary>
        /// <param name="fireAlert">控制器火警状态</param>
        public bool Update(string controllerNo, bool fireAlert)
        {
            // Sets only the fire-alert flag, matching rows on ControllerNo the same way the
            // record-index overload does.
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar)};
            parameters[0].Value = (object)controllerNo ?? string.Empty;
            // The flag is written as the literal 1 or 0, which HasFireAlert later reads back
            // through Convert.ToBoolean.
            int ret = DbHelperMSSQL.ExecuteSql(string.Format("Update Acss_Controller set FireAlert={0} where ControllerNo=@ControllerNo",
                fireAlert ? 1 : 0), parameters);
            return ret > 0 ? true : false;
        }
        #endregion
        #region 调整延时

        /// <summary>
        /// 更新门禁控制器开锁时间
        /// </summary>
        /// <param name="controllerNo">门禁控制器序列号</param>
        /// <param name="openDelay">开锁时间</param>
        public bool UpdateDelapTime(string controllerNo, int openDelay)
        {
            // Any exception, including a failed connection, is turned into a false return. A
            // caller therefore cannot tell an error apart from a controller number that matched no
            // row.
            try
            {
                SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar)};
                parameters[0].Value = (object)controllerNo ?? string.Empty;
                // The delay is formatted into the text as a plain integer, so openDelay 5 produces
                // "OpenDelay=5".
                string sql = string.Format("update Acss_Controller set OpenDelay={0} where ControllerNo=@ControllerNo", openDelay);
                return DbHelperMSSQL.ExecuteSql(sql, parameters) > 0 ? true : false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 更新所有门禁控制器门磁状态查询时间间隔
        /// </summary>
        /// <param name="queryInterval">门磁状态查询时间间隔</param>
        public bool UnifyQueryInterval(int queryInterval)
        {
            // Sets one query interval on every controller row, not just one controller.
            try
            {
                // There is no where clause, so every row is changed. LMDateTime is stamped with
                // the database server's own clock through getdate(), not the application's clock.
                // For example, an interval of 30 gives every row DoorStatusQueryInterval=30.
                string sql = string.Format("update Acss_Controller set DoorStatusQueryInterval={0},LMDateTime=getdate()", queryInterval);
                // Returns true when the table held at least one row to update. An empty table
                // gives false.
                return DbHelperMSSQL.ExecuteSql(sql) > 0;
            }
            catch
            {
                // As in UpdateDelapTime, any exception comes back as false instead of being
                // thrown.
                return false;
            }
        }
        #endregion
        #region 密码
        /// <summary>
        /// 清除旧密码
        /// </summary>
        public bool ClearOldSysPsw(string controllerNo)
        {
            // Clears the stored OldSysPsw for one controller by setting it to NULL and leaves
            // SysPsw untouched.
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar)};
            parameters[0].Value = (object)controllerNo ?? string.Empty;
            int ret = DbHelperMSSQL.ExecuteSql("Update Acss_Controller set OldSysPsw=null where ControllerNo=@ControllerNo", parameters);
            // Returns false when no row has that controller number, as well as when the statement
            // changes nothing.
            return ret > 0 ? true : false;
        }
        #endregion
        #region 删除一条数据

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string ControllerNo)
        {
            // Deletion is done by the Acss_Controller_Delete procedure. Success means the helper
            // reported a positive row count.
            int count = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = ControllerNo;

            DbHelperMSSQL.RunProcedure("Acss_Controller_Delete", parameters, out count);
            if (count > 0)
                return true;
            else
                return false;
        }

        #endregion
        #region  获取数据实体

        /// <summary>
        ///  获取数据实体
        /// </summary>
        public ALROREN.AM.Entity.Acss_Controller GetModel(string ControllerNo)
        {
            // Fetches one controller by ControllerNo through Acss_Controller_GetModel.
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = ControllerNo;

            // The using block disposes the reader even though the method returns from inside it,
            // so the connection the reader holds is released on both paths.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_Controller_GetModel", parameters))
            {
                // Only the first row is read. Any further rows the procedure returns are ignored.
                if (dr.Read())
                {
                    // The entity builds itself from the reader's current row.
                    return new ALROREN.AM.Entity.Acss_Controller(dr);
                }
            }

            // A null return means no controller had that number.
            return null;
        }

        #endregion
        #region  获取数据列表

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_Controller> GetList()
        {
            // Acss_Controller_GetList takes no arguments, so an empty array is passed to satisfy
            // the helper's signature.
            SqlParameter[] parameters = {				};

            IList<ALROREN.AM.Entity.Acss_Controller> list = new List<ALROREN.AM.Entity.Acss_Controller>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_Controller_GetList", parameters))
            {
                // Every row is turned into an entity, and the reader is closed by the using block.
                // A procedure that returns no rows yields an empty list, not null.
                while (dr.Read())
                {
                    list.Add(new ALROREN.AM.Entity.Acss_Controller(dr));
                }
            }
            return list;
        }
        #endregion
        #region 获取数据列表多条件分页
        /// <summary>
        /// 获取数据列表多条件分页
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_Controller> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank or whitespace filter is replaced by an always-true condition so the paging
            // procedure always gets a where clause. A supplied filter is passed through unchanged
            // and follows the same form, starting with "where".
            if (string.IsNullOrWhiteSpace(Where))
                Where = " where 2>1 ";
            // Pageation is generic. It receives the source table, the column list, the filter, the
            // sort order and a key column, all as text, alongside the page size and page index.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID",SqlDbType.VarChar,8000)
					};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The page is drawn from the Acss_Controller table with all columns, and ControllerNo
            // is named as the key column.
            parameters[3].Value = "Acss_Controller";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "ControllerNo";
            // The helper runs the procedure into a DataSet whose table name is "ds".
            var ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AM.Entity.Acss_Controller> list = new List<ALROREN.AM.Entity.Acss_Controller>();

            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The first result table holds the page's rows, which the entity's static
                    // GetList turns into the returned list.
                    list = ALROREN.AM.Entity.Acss_Controller.GetList(ds.Tables[0]);
                }
                // The second result table holds the total matching count in its first cell.
                // RecordCount is ref, so it keeps the caller's value when no DataSet comes back.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }


            return list;
        }

        /// <summary>
        /// 获取数据列表多条件分页
        /// </summary>
        public IList<VW_Acss_ControllerAndNode> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Works the same way as the paged GetList, but reads the VW_Acss_ControllerAndNode
            // view and returns view entities. A blank filter again becomes an always-true where
            // clause.
            if (string.IsNullOrWhiteSpace(Where))
                Where = " where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID",SqlDbType.VarChar,8000)
					};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Only the source name and the entity type differ from GetList. ControllerNo remains
            // the key column, so the view must expose it.
            parameters[3].Value = "VW_Acss_ControllerAndNode";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "ControllerNo";
            var ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<VW_Acss_ControllerAndNode> list = new List<VW_Acss_ControllerAndNode>();

            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The first result table is mapped to view entities through
                    // VW_Acss_ControllerAndNode.GetList.
                    list = VW_Acss_ControllerAndNode.GetList(ds.Tables[0]);
                }
                // As in GetList, the total count comes from the first cell of the second table and
                // is left unchanged when no DataSet comes back.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }


            return list;
        }
        #endregion
        #region 检查重复的控制器名称

        /// <summary>
        /// 检查重复的控制器名称
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <returns>true重复,false没重复</returns>
        public bool Exists16IP(string ip, int autoID)
        {
            // Passes straight through to ExistsIP, so it checks the Channel column with the same
            // self-exclusion rule and no extra IP handling.
            return ExistsIP(ip, autoID);
        }
        #endregion
    }
}
