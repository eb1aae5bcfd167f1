/*
 * Reads Park_WorkStation rows from SQL Server. Every query is SQL_GET plus a WHERE clause. The
 * clause is either one fixed filter or one built by GetWhere from the non-empty fields of a
 * condition model. Each row goes through ProcessResultSet, which this object supplies to
 * DBAccessor.Query as the row mapper. The single-object lookups return the first matching row, or
 * null when nothing matches.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Park.WorkStation
{
    /// <summary>
    /// WorkStation 对象数据库操作(SQL Server)
    /// </summary>
    public class WorkStationDaoSqlServer : DaoBase, WorkStationDao, DBResultSetProcessor
    {
        /// <summary>
        /// 按条件查询 SQL
        /// </summary>
        private const string SQL_GET = @"
            SELECT WorkStationNo,PCNo,DeviceID,WorkStationType,KioskNo,WSWorkMode,RecogniseSever,PayTerm
                  ,CentralAddr,HasGPS,GPSCOM,StartUI,AutoRecognise,RecogniseMode,MajorRServer,MinorRServer,RecogniseCount,MCEntranceCompare
                  ,MCExitCompare,VideoReserveDay,LoginName,LoginPassword,MappedDirectory,FileServer,PhotoNetSave,PhotoPCIP,Status,StartDate,Remark
                  ,COperID,CDateTime,LMOperID,LMDateTime,FullName
              FROM Park_WorkStation
        ";

        /// <summary>
        /// 根据查询结果生成实体对象并返回
        /// </summary>
        /// <param name="row">查询结果</param>
        /// <returns>对象</returns>
        public object ProcessResultSet(DataRow row)
        {
            // Only some of the selected columns are copied. CentralAddr, HasGPS, LoginName and the
            // other columns not named below stay out of the model. Each nullable column is
            // guarded, so a DBNull leaves that model property at its default.
            WorkStationModel  model = new WorkStationModel ();

            /// 工作站编号 
            model.WorkStationNo = Convert.ToString(row["WorkStationNo"]);

            /// 终端編號 
            model.PCNo = Convert.ToString(row["PCNo"]);

            /// 对象编号 
            if (DBNull.Value != row["DeviceID"])
            {
                model.DeviceID = Convert.ToInt32(row["DeviceID"]);
            }

            /// 名称 
            model.FullName = Convert.ToString(row["FullName"]);

            /// 工作站类型 
            if (DBNull.Value != row["WorkStationType"])
            {
                model.WorkStationType = Convert.ToInt32(row["WorkStationType"]);
            }

            /// 售货机编号 
            model.KioskNo = Convert.ToString(row["KioskNo"]);

            /// 工作模式 
            if (DBNull.Value != row["WSWorkMode"])
            {
                model.WSWorkMode = Convert.ToInt32(row["WSWorkMode"]);
            }

            /// 是否识别服务器 
            if (DBNull.Value != row["RecogniseSever"])
            {
                // Convert.ToBoolean turns a bit column into true or false.
                model.RecogniseSever = Convert.ToBoolean(row["RecogniseSever"]);
            }

            /// 半场全场 
            if (DBNull.Value != row["PayTerm"])
            {
                model.PayTerm = Convert.ToInt32(row["PayTerm"]);
            }

            /// 映射盘地址 
            model.MappedDirectory = Convert.ToString(row["MappedDirectory"]);

            /// 文件服务器 
            model.FileServer = Convert.ToString(row["FileServer"]);

            /// 状态 
            if (DBNull.Value != row["Status"])
            {
                model.Status = Convert.ToInt32(row["Status"]);
            }

            /// 启用日期 
            if (DBNull.Value != row["StartDate"])
            {
                model.StartDate = Convert.ToDateTime(row["StartDate"]);
            }

            /// 备注 
            model.Remark = Convert.ToString(row["Remark"]);

            /// 制卡人编号 
            if (DBNull.Value != row["COperID"])
            {
                // COperID, CDateTime, LMOperID and LMDateTime fill the model's Create and Update
                // properties.
                model.CreateOperID = Convert.ToInt32(row["COperID"]);
            }

            /// 制卡时间 
            if (DBNull.Value != row["CDateTime"])
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }

            /// 最后修改人编号 
            if (DBNull.Value != row["LMOperID"])
            {
                model.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }

            /// 最后修改日期 
            if (DBNull.Value != row["LMDateTime"])
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            return model;
        }

        /// <summary>
        /// 根据编号查询WorkStation对象
        /// </summary>
        /// <param name="workStationNo"></param>
        /// <returns></returns>
        public WorkStationModel GetWorkStation(string workStationNo)
        {
            // An exact match on WorkStationNo. If several rows match, only the first is returned.
            List<WorkStationModel> list = DBAccessor.Query<WorkStationModel>(
                string.Format("{0} WHERE WorkStationNo = '{1}'", SQL_GET, SqlUtil.GetValue4SqlServer(workStationNo)), this);
            // An empty or null list gives null.
            return list != null && list.Count != 0 ? list[0] : null;
        }
        
        /// <summary>
        /// 根据编号查询WorkStation对象
        /// </summary>
        /// <param name="pcNo"></param>
        /// <returns></returns>
        public WorkStationModel GetWorkStationByPCNo(string pcNo)
        {
            List<WorkStationModel> list = DBAccessor.Query<WorkStationModel>(
                string.Format("{0} WHERE PCNo = '{1}'", SQL_GET, SqlUtil.GetValue4SqlServer(pcNo)), this);
            return list != null && list.Count != 0 ? list[0] : null;
        }

        public WorkStationModel GetWorkStationByDeviceID(int deviceID)
        {
            // deviceID is an int, so it is written into the SQL unquoted.
            List<WorkStationModel> list = DBAccessor.Query<WorkStationModel>(
                string.Format("{0} WHERE DeviceID = {1}", SQL_GET, deviceID),
                this);
            return list != null && list.Count != 0 ? list[0] : null;
        }

        /// <summary>
        /// 按条件查询WorkStation数据集
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<WorkStationModel> GetWorkStationList(WorkStationConditionModel condition)
        {
            // A null condition makes GetWhere return an empty string, so every row is returned.
            return DBAccessor.Query<WorkStationModel>(SQL_GET + GetWhere(condition), this);
        }

        /// <summary>
        /// 动态生成WHERE条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private string GetWhere(WorkStationConditionModel condition)
        {
            if (condition == null)
                return string.Empty;

            // "1=1" lets every later filter start with " AND" whether or not an earlier one was
            // added.
            string where = " WHERE 1=1";
            if (!string.IsNullOrEmpty(condition.WorkStationNo))
                where += string.Format(" AND WorkStationNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.WorkStationNo));

            if (!string.IsNullOrEmpty(condition.PCNo))
                where += string.Format(" AND PCNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.PCNo));

            // Zero or negative numbers mean no filter. A search can therefore never ask for a
            // value of 0 in DeviceID, WorkStationType, WSWorkMode, PayTerm or Status.
            if (condition.DeviceID > 0)
                where += string.Format(" AND DeviceID = {0}", condition.DeviceID);


            // A substring match: "A" finds every name that contains A anywhere.
            if (!string.IsNullOrEmpty(condition.FullName))
                where += string.Format(" AND FullName like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.FullName));

            if (condition.WorkStationType > 0)
                where += string.Format(" AND WorkStationType = {0}", condition.WorkStationType);


            if (!string.IsNullOrEmpty(condition.KioskNo))
                where += string.Format(" AND KioskNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.KioskNo));

            if (condition.WSWorkMode > 0)
                where += string.Format(" AND WSWorkMode = {0}", condition.WSWorkMode);

            // RecogniseSever is nullable, so null skips the filter. True and false compare as 1
            // and 0.
            if (condition.RecogniseSever.HasValue)
                where += string.Format(" AND RecogniseSever = {0}", condition.RecogniseSever.Value ? 1 : 0);


            if (condition.PayTerm > 0)
                where += string.Format(" AND PayTerm  = {0}", condition.PayTerm);

            if (condition.Status > 0)
                where += string.Format(" AND Status = {0}", condition.Status);

            // StartDate is turned into style-120 text ("yyyy-mm-dd hh:mi:ss") and compared as a
            // string. The order comes out right only if DateUtil.Format gives the same year-first,
            // fixed-width layout.
            if (!DateUtil.IsEmpty(condition.StartDateStart))
                where += string.Format(" AND CONVERT(varchar,StartDate,120) >= '{0}'", DateUtil.Format(condition.StartDateStart));

            // Together with the lower bound, this gives an inclusive range. Either bound can be
            // left empty on its own.
            if (!DateUtil.IsEmpty(condition.StartDateEnd))
                where += string.Format(" AND CONVERT(varchar,StartDate,120) <= '{0}'", DateUtil.Format(condition.StartDateEnd));

            return where;
        }
    }
}
