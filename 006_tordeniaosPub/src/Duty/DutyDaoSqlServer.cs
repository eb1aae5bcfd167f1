/*
 * SQL Server data access for job duties: AddDuty inserts a duty through a stored procedure, and
 * GetAllDuty reads every duty with a fixed SELECT. Both work through the inherited DBAccessor,
 * whose parameter collection is shared state, so AddDuty builds the parameters, runs the
 * procedure, reads the output and then clears them, in that order. The class passes itself to
 * Query as the DBResultSetProcessor used to read the rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Pub.Duty
{
    /// <summary>
    /// 职务管理数据访问层(SqlServer版本)
    /// </summary>
    public partial class DutyDaoSqlServer : DaoBase, DutyDao, DBResultSetProcessor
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
            // Index 0 is reserved for the output id, so the input parameters fill indices 1 to 11
            // of the 12 slots created above.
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
            int dutyID;
            // The output value is turned into text and parsed. If it does not parse as an int, 0
            // is returned as the id.
            dutyID = Int32.TryParse(DBAccessor.Parameters[0].Value.ToString(), out dutyID) ? dutyID : 0;
            // Clearing comes after the output has been read, so the next call on the shared
            // accessor starts with no leftover parameters.
            DBAccessor.ClearParameters();
            return dutyID;
        }

        /// <summary>
        /// 查询所有的职务信息
        /// </summary>
        /// <returns>职务信息列表</returns>
        public List<DutyModel> GetAllDuty()
        {
            List<DutyModel> list = DBAccessor.Query<DutyModel>(SQL_GET, this);
            // A null result from Query becomes an empty list, so callers of this method never
            // receive null.
            return list != null ? list : new List<DutyModel>();
        }
    }
}
