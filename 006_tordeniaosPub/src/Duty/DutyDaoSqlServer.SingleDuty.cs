/*
 * Reads and updates duty records. The three getters append a WHERE clause to SQL_GET and pass it
 * to DBAccessor.Query with this object as the row processor, then return the first mapped row or
 * null. ProcessResultSet is that processor and turns each DataRow into a DutyModel. UpdateDuty
 * instead fills DBAccessor's shared parameter list, runs the Pub_HR_Duty_Update stored procedure
 * and then clears the list, so these three steps must stay in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Pub.Duty
{
    public partial class DutyDaoSqlServer : DaoBase, DutyDao, DBResultSetProcessor
    {

        /// <summary>
        /// 处理返回记录
        /// </summary>
        /// <param name="row">行</param>
        /// <returns>DutyModel</returns>
        public object ProcessResultSet(DataRow row)
        {
            // Every column read below must exist in the row, because the DataRow indexer throws
            // for an unknown column name; a DBNull value just leaves the matching property at its
            // default.
            DutyModel result = new DutyModel();

            if (!(row["DutyID"] is DBNull))
            {
                result.DutyID = System.Convert.ToInt32(row["DutyID"]);
            }

            if (!(row["DutyName"] is DBNull))
            {
                result.DutyName = row["DutyName"].ToString();
            }

            if (!(row["Remark"] is DBNull))
            {
                result.Remark = System.Convert.ToString(row["Remark"]);
            }

            if (!(row["Status"] is DBNull))
            {
                result.Status = System.Convert.ToInt32(row["Status"]);
            }

            if (!(row["CDateTime"] is DBNull))
            {
                // The value is turned into text and parsed back with the current culture, so the
                // parse depends on that culture reading the text it wrote.
                result.CDateTime = Convert.ToDateTime(row["CDateTime"].ToString());
            }

            if (!(row["COperID"] is DBNull))
            {
                result.COperID = Convert.ToInt32(row["COperID"]);
            }

            if (!(row["LMDateTime"] is DBNull))
            {
                result.LMDateTime = Convert.ToDateTime(row["LMDateTime"].ToString());
            }

            if (!(row["LMOperID"] is DBNull))
            {
                result.LMOperID = Convert.ToInt32(row["LMOperID"]);
            }

            if (!(row["ThirdpartyDataId"] is DBNull))
            {
                result.ThirdpartyDataId = System.Convert.ToString(row["ThirdpartyDataId"]);
            }

            if (!(row["ThirdpartyId"] is DBNull))
            {
                result.ThirdpartyId = System.Convert.ToString(row["ThirdpartyId"]);
            }

            if (!(row["ThirdpartyPID"] is DBNull))
            {
                result.ThirdpartyPID = row["ThirdpartyPID"].ToString();
            }

            if (!(row["ThisLeader"] is DBNull))
            {
                result.ThisLeader = row["ThisLeader"].ToString();
            }

            return result;
        }

        /// <summary>
        /// 根据岗位ID获取岗位信息
        /// </summary>
        /// <param name="dutyID">岗位ID</param>
        /// <returns>岗位</returns>
        public DutyModel GetDuty(int dutyID)
        {
            // The integer id goes straight into the statement text; for dutyID 7 the statement
            // ends with WHERE DutyID = 7.
            var sql = string.Format("{0} WHERE DutyID = {1}", SQL_GET, dutyID);

            List<DutyModel> list = DBAccessor.Query<DutyModel>(sql, this);

            // No match gives null rather than an empty model; if several rows match, only the
            // first is returned.
            if ((list == null) || (list.Count == 0))
            {
                return null;
            }

            return list[0];
        }

        /// <summary>
        /// 更新岗位
        /// </summary>
        /// <param name="model">DutyID</param>
        /// <returns>DutyID</returns>
        public int UpdateDuty(DutyModel model)
        {
            // The count of 12 must match the slots 0 to 11 filled below, so adding a column means
            // raising it and adding the next index.
            DBAccessor.CreateParameters(12);
            DBAccessor.AddParameters(0, "@DutyID", model.DutyID);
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
            DBAccessor.RunProcedure("Pub_HR_Duty_Update", DBAccessor.Parameters);

            // Empties the accessor's shared parameter list so that a later call does not reuse
            // these values.
            DBAccessor.ClearParameters();

            // Returns 1 whatever the procedure did, because the call gives no row count back here.
            return 1;
        }

        /// <summary>
        /// 根据第三方Id获取岗位信息
        /// </summary>
        /// <param name="thirdPartyId">第三方Id</param>
        /// <returns>岗位</returns>
        public DutyModel GetDutyBy(string thirdPartyId)
        {
            // The id is passed through GetFieldValueSql and placed inside single quotes, so the
            // column is compared as text.
            string sql = SQL_GET + String.Format(" WHERE  thirdPartyId = '{0}' ", DBAccessor.GetFieldValueSql(thirdPartyId));

            List<DutyModel> list = DBAccessor.Query<DutyModel>(sql, this);

            if ((list == null) || (list.Count == 0))
            {
                return null;
            }

            return list[0];
        }

        /// <summary>
        /// 根据名称查询岗位信息
        /// </summary>
        /// <param name="dutyName"> 岗位名称</param>
        /// <returns>岗位</returns>
        public DutyModel GetDutyByName(string dutyName)
        {
            string sql = SQL_GET + String.Format(" WHERE  dutyName = '{0}' ", DBAccessor.GetFieldValueSql(dutyName));

            List<DutyModel> list = DBAccessor.Query<DutyModel>(sql, this);

            // This uses the same first-row-or-null rule as GetDuty, so when several duties share a
            // name only the first comes back.
            if ((list == null) || (list.Count == 0))
            {
                return null;
            }

            return list[0];
        }
    }
}
