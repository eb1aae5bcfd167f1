using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Pub.Duty
{
    /// <summary>
    /// 职务管理数据访问层(SqlServer版本)
    /// </summary>
    public class DutyDaoSqlServer : DaoBase, DutyDao, DBResultSetProcessor
    {
        /// <summary>
        /// 查询sql
        /// </summary>
        private const string SQL_GET = @"
            SELECT DutyID
                  ,DutyName
                  ,Status
                  ,Remark
                  ,COperID
                  ,CDateTime
                  ,LMOperID
                  ,LMDateTime
                  ,ThirdpartyId
                  ,ThirdpartyDataId
                  ,ThirdpartyPID
                  ,ThisLeader
              FROM Pub_HR_Duty
        ";

        /// <summary>
        /// 处理查询结果集。
        /// </summary>
        /// <param name="row">一行数据结果集</param>
        /// <returns>查询结果对象</returns>
        public object ProcessResultSet(DataRow row)
        {
            // Each column is copied only when it is not DBNull, so a null column leaves that
            // property at its default value.
            DutyModel model = new DutyModel();

            if(!(row["DutyID"] is DBNull))
            {
                model.DutyID = Convert.ToInt32(row["DutyID"]);
            }
            if (!(row["DutyName"] is DBNull))
            {
                model.DutyName = row["DutyName"].ToString();
            }          
            if (!(row["Remark"] is DBNull))
            {
                model.Remark = Convert.ToString(row["Remark"]);
            }
            if (!(row["Status"] is DBNull))
            {
                model.Status = Convert.ToInt32(row["Status"]);
            }
            if (!(row["CDateTime"] is DBNull))
            {
                // Date columns are converted through their string form, so parsing follows the
                // current culture's date format.
                model.CDateTime = Convert.ToDateTime(row["CDateTime"].ToString());
            }
            if (!(row["COperID"] is DBNull))
            {
                model.COperID = Convert.ToInt32(row["COperID"]);
            }
            if (!(row["LMDateTime"] is DBNull))
            {
                model.LMDateTime = Convert.ToDateTime(row["LMDateTime"].ToString());
            }
            if (!(row["LMOperID"] is DBNull))
            {
                model.LMOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (!(row["ThirdpartyDataId"] is DBNull))
            {
                model.ThirdpartyDataId = Convert.ToString(row["ThirdpartyDataId"]);
            }
            if (!(row["ThirdpartyId"] is DBNull))
            {
                model.ThirdpartyId = Convert.ToString(row["ThirdpartyId"]);
            }
            if (!(row["ThirdpartyPID"] is DBNull))
            {
                model.ThirdpartyPID = row["ThirdpartyPID"].ToString();
            }
            if(!(row["ThisLeader"] is DBNull))
            {
                model.ThisLeader = row["ThisLeader"].ToString();
            }
            return model;
        }
    
        /// <summary>
        /// 查询职务信息
        /// </summary>
        /// <param name="dutyID">职务编号</param>
        /// <returns>职务信息对象</returns>
        public DutyModel GetDuty(int dutyID)
        {
            // dutyID is an int, so only a number is written into the SQL text.
            string sql = string.Format("{0} WHERE DutyID = {1}", SQL_GET, dutyID);
            List<DutyModel> list = DBAccessor.Query<DutyModel>(sql, this);
            // Only the first matching row is used. Null means no row matched or the query gave no
            // list.
            return (list != null && list.Count > 0) ? list[0] : null; 
        }

        /// <summary>
        /// 新增职务信息
        /// </summary>
        /// <param name="model">职务实体信息</param>
        /// <returns>职务编号</returns>
        public int AddDuty(DutyModel model)
        {
            //创建参数数组
            DBAccessor.CreateParameters(12);
            //设置参数
            DBAccessor.AddParameters(0, "@DutyID", DbType.Int32, ParameterDirection.Output);//输出参数
            // Slots 1 to 11 must stay in step with the count passed to CreateParameters. Adding a
            // parameter means raising that count.
            DBAccessor.AddParameters(1, "@DutyName", model.DutyName);
            DBAccessor.AddParameters(2, "@Remark", model.Remark);
            DBAccessor.AddParameters(3, "@COperID", model.COperID);
            DBAccessor.AddParameters(4, "@CDateTime", model.CDateTime);
            DBAccessor.AddParameters(5, "@LMOperID", model.LMOperID);
            DBAccessor.AddParameters(6, "@LMDateTime", model.LMDateTime);
            DBAccessor.AddParameters(7, "@ThirdpartyId", model.ThirdpartyId);
            DBAccessor.AddParameters(8, "@ThirdpartyDataId", model.ThirdpartyDataId);
            DBAccessor.AddParameters(9, "@ThirdpartyPID", model.ThirdpartyPID);
            DBAccessor.AddParameters(10, "@ThisLeader",model.ThisLeader);
            DBAccessor.AddParameters(11, "@Status", model.Status);

            //执行存储过程
            DataSet ds = DBAccessor.RunProcedure("Pub_HR_Duty_ADD", DBAccessor.Parameters);
            // @DutyID is an output parameter that the procedure fills. If it comes back DBNull or
            // not numeric, 0 is returned instead of throwing.
            int dutyID;
            dutyID = Int32.TryParse(DBAccessor.Parameters[0].Value.ToString(), out dutyID) ? dutyID : 0;
            // The new id is read from Parameters[0] before the parameters are cleared.
            DBAccessor.ClearParameters();
            return dutyID;
        }

        /// <summary>
        /// 更新职务
        /// </summary>
        /// <param name="model">职务实体信息</param>
        /// <returns>返回更新行数</returns>
        public int UpdateDuty(DutyModel model)
        {
            //创建参数数组
            DBAccessor.CreateParameters(12);
            //设置参数
            DBAccessor.AddParameters(0, "@DutyID", model.DutyID);
            // Same slots as AddDuty, except that @DutyID is an input here and identifies the row
            // to change.
            DBAccessor.AddParameters(1, "@DutyName", model.DutyName);
            DBAccessor.AddParameters(2, "@Remark", model.Remark);
            DBAccessor.AddParameters(3, "@COperID", model.COperID);
            DBAccessor.AddParameters(4, "@CDateTime", model.CDateTime);
            DBAccessor.AddParameters(5, "@LMOperID", model.LMOperID);
            DBAccessor.AddParameters(6, "@LMDateTime", model.LMDateTime);
            DBAccessor.AddParameters(7, "@ThirdpartyId", model.ThirdpartyId);
            DBAccessor.AddParameters(8, "@ThirdpartyDataId", model.ThirdpartyDataId);
            DBAccessor.AddParameters(9, "@ThirdpartyPID", model.ThirdpartyPID);
            DBAccessor.AddParameters(10, "@ThisLeader", model.ThisLeader);
            DBAccessor.AddParameters(11, "@Status", model.Status);

            //执行存储过程
            DataSet ds = DBAccessor.RunProcedure("Pub_HR_Duty_Update", DBAccessor.Parameters);
            DBAccessor.ClearParameters();
            return 1;
        }

        /// <summary>
        /// 通过第三方ID查询职务信息
        /// </summary>
        /// <param name="thirdPartyId">第三方ID</param>
        /// <returns>职务信息</returns>
        public DutyModel GetDutyBy(string thirdPartyId)
        {
            // The value goes through DBAccessor.GetFieldValueSql before it is placed between the
            // quotes of the string literal.
            string sql = SQL_GET + string.Format(" WHERE  thirdPartyId = '{0}' ", DBAccessor.GetFieldValueSql(thirdPartyId));
            List<DutyModel> list = DBAccessor.Query<DutyModel>(sql, this);
            return (list != null && list.Count > 0) ? list[0] : null; 
        }

        /// <summary>
        /// 通过职务名称查询职务信息
        /// </summary>
        /// <param name="dutyName">职务名称</param>
        /// <returns>职务信息</returns>
        public DutyModel GetDutyByName(string dutyName)
        {
            // Matches on the exact name. If several rows share it, only the first is returned.
            string sql = SQL_GET + string.Format(" WHERE  dutyName = '{0}' ", DBAccessor.GetFieldValueSql(dutyName));
            List<DutyModel> list = DBAccessor.Query<DutyModel>(sql, this);
            return (list != null && list.Count > 0) ? list[0] : null;
        }

        /// <summary>
        /// 查询所有的职务信息
        /// </summary>
        /// <returns>职务信息列表</returns>
        public List<DutyModel> GetAllDuty()
        {
            List<DutyModel> list = DBAccessor.Query<DutyModel>(SQL_GET, this);
            // Never returns null. No rows gives an empty list.
            return list != null ? list : new List<DutyModel>();
        }
    }
}
