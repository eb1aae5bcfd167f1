/*
 * Reads and writes intercom request rows in SQL Server through the inherited DBAccessor, turning
 * each result row into an IntercomRequestModel via its own ProcessResultSet, which every query
 * receives as its row processor. Every parameterised call follows the same order: size the shared
 * parameter array, fill it by index, execute, then clear it so the next call starts empty. The
 * list query builds a WHERE clause from a filter model and chooses one of two join shapes,
 * depending on whether a user exclusion is requested. It uses the same shape for both the count
 * and the row-numbered query, so the total agrees with the rows.
 */
using System;
using System.Data;
using System.Collections.Generic;

using tordenia.os.Util;

namespace tordenia.os.CATone.IntercomRecord
{
    public class IntercomRequestDaoSqlServer : DaoBase, IntercomRequestDao, DBResultSetProcessor
    {
		/// <summary>
		/// Base select for single lookups; callers append a WHERE. Left joins keep requests whose
		/// area, user or controller has no matching row, leaving those name columns null.
		/// </summary>
		private const string SQL_GET = @"
                SELECT a.RequestID,a.AreaID,a.DeviceNo,a.RequestSource,a.RequestDateTime,a.Status
                       ,a.ResponseUserID,a.ResponseDateTime,a.FinishDateTime,a.RoomID
                       ,c.AreaName,d.UserName as ResponseUserName,e.ControllerName
                  FROM Cat_IntercomRequest a 
             LEFT JOIN Cat_AreaParams c ON a.AreaID=c.AreaID
             LEFT JOIN Cat_User d ON a.ResponseUserID=d.UserID
             LEFT JOIN Cat_Controller e ON a.AreaID=e.AreaID and a.DeviceNo=e.ControllerNo";

        /// <summary>
        /// Same columns and joins as SQL_GET plus RowNum, numbered newest-first by RequestDateTime;
        /// GetIntercomRequestList appends its WHERE after the last join.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                SELECT (ROW_NUMBER() OVER(ORDER BY a.RequestDateTime DESC)) AS RowNum
                       ,a.RequestID,a.AreaID,a.DeviceNo,a.RequestSource,a.RequestDateTime,a.Status
                       ,a.ResponseUserID,a.ResponseDateTime,a.FinishDateTime,a.RoomID
                       ,c.AreaName,d.UserName as ResponseUserName,e.ControllerName
                  FROM Cat_IntercomRequest a 
             LEFT JOIN Cat_AreaParams c ON a.AreaID=c.AreaID
             LEFT JOIN Cat_User d ON a.ResponseUserID=d.UserID
             LEFT JOIN Cat_Controller e ON a.AreaID=e.AreaID and a.DeviceNo=e.ControllerNo";

        /// <summary>
        /// Join shape used when excluding by user: the device name comes from
        /// Cat_IntercomAdminDevice, aliased as ControllerName so ProcessResultSet reads it
        /// unchanged. {0} is replaced by a user ID through string.Format, and the user name is
        /// joined through that device's user rather than through a.ResponseUserID.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM_USER = @"
                SELECT (ROW_NUMBER() OVER(ORDER BY a.RequestDateTime DESC)) AS RowNum
                       ,a.RequestID,a.AreaID,a.DeviceNo,a.RequestSource,a.RequestDateTime,a.Status
                       ,a.ResponseUserID,a.ResponseDateTime,a.FinishDateTime,a.RoomID
                       ,c.AreaName,d.UserName as ResponseUserName,e.DeviceName ControllerName
                  FROM Cat_IntercomRequest a 
             LEFT JOIN Cat_AreaParams c ON a.AreaID=c.AreaID
             LEFT JOIN Cat_IntercomAdminDevice e ON a.AreaID=e.AreaID and a.DeviceNo=e.DeviceNo and e.UserID={0}
             LEFT JOIN Cat_User d ON d.UserID=e.UserID";

        private const string SQL_INSERT = @"
            INSERT INTO Cat_IntercomRequest (AreaID,DeviceNo,RequestSource,RequestDateTime,Status,ResponseUserID,ResponseDateTime,FinishDateTime,RoomID)
                 VALUES(@AreaID,@DeviceNo,@RequestSource,@RequestDateTime,@Status,@ResponseUserID,@ResponseDateTime,@FinishDateTime,@RoomID)";

        /// <summary>
        /// Short insert used when there is no responding user; the response, finish and room
        /// columns are left out of the statement.
        /// </summary>
        private const string SQL_INSERT2 = @"
            INSERT INTO Cat_IntercomRequest (AreaID,DeviceNo,RequestSource,RequestDateTime,Status)
                 VALUES(@AreaID,@DeviceNo,@RequestSource,@RequestDateTime,@Status)";

        /// <summary>
        /// Every select passed with this processor must return all the columns read here. A null
        /// RequestSource or Status is read as 1, and null date or response-user columns leave the
        /// model's own defaults. Convert.ToString turns DBNull into an empty string, so unmatched
        /// joined names come back as "".
        /// </summary>
        object DBResultSetProcessor.ProcessResultSet(DataRow row)
        {
            IntercomRequestModel model = new IntercomRequestModel();
            model.RequestID = Convert.ToInt64(row["RequestID"]);
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            model.DeviceNo = Convert.ToString(row["DeviceNo"]);

            if (row["RequestSource"] != System.DBNull.Value)
            {
                model.RequestSource = Convert.ToInt32(row["RequestSource"]);
            }
            else
            {
                model.RequestSource = 1;
            }
            
            if (row["RequestDateTime"] != System.DBNull.Value)
            {
                model.RequestDateTime = Convert.ToDateTime(row["RequestDateTime"]);
            }

            if (row["Status"] != System.DBNull.Value)
            {
                model.Status = Convert.ToInt32(row["Status"]);
            }
            else
            {
                model.Status = 1;
            }
            
            if (row["ResponseUserID"] != System.DBNull.Value)
            {
                model.ResponseUserID = Convert.ToInt32(row["ResponseUserID"]);
            }

            if (row["ResponseDateTime"] != System.DBNull.Value)
            {
                model.ResponseDateTime = Convert.ToDateTime(row["ResponseDateTime"]);
            }

            if (row["FinishDateTime"] != System.DBNull.Value)
            {
                model.FinishDateTime = Convert.ToDateTime(row["FinishDateTime"]);
            }

            model.RoomID = Convert.ToString(row["RoomID"]);

            model.AreaName = Convert.ToString(row["AreaName"]);
            model.DeviceName = Convert.ToString(row["ControllerName"]);
            model.ResponseUserName = Convert.ToString(row["ResponseUserName"]);
            return model;
        }

        /// <summary>
        /// Returns the first matching row, or null when the query yields nothing or null.
        /// </summary>
        public virtual IntercomRequestModel GetIntercomRequest(long requestId)
        {
            string sql = string.Format("{0} WHERE a.RequestID=@RequestID",SQL_GET);

            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@RequestID", requestId);

            List<IntercomRequestModel> result = DBAccessor.Query<IntercomRequestModel>(sql, this, 0);

            DBAccessor.ClearParameters();

            if (result == null || result.Count == 0)
            {
                return null;
            }

            return result[0];
        }

        /// <summary>
        /// A null model yields an empty string, so the list queries run unfiltered. Each filter is
        /// appended as " and ..." and a prefix is added last, so every fragment is valid after it.
        /// Most numeric filters apply only when above 0, but AreaID applies at 0 or above, so a
        /// negative AreaID means all areas. Example: AreaID=3, Status=2 and nothing else gives "
        /// where 1=1 and a.AreaID=3 and a.Status=2".
        /// </summary>
        private string GetWhere(IntercomRequestModel model)
        {
            if (model == null)
            {
                return string.Empty;
            }

            string where = string.Empty;
            if (model.AreaID >= 0)
            {
                where += string.Format(" and a.AreaID={0}", model.AreaID);
            }

            if (model.RequestDateTimeStart != null)
            {
                where += string.Format(" and a.RequestDateTime>={0}", GetFieldValueSql(model.RequestDateTimeStart.Value));
            }

            if (model.RequestDateTimeEnd != null)
            {
                where += string.Format(" and a.RequestDateTime<={0}", GetFieldValueSql(model.RequestDateTimeEnd.Value));
            }

            if (model.RequestSource > 0)
            {
                where += string.Format(" and a.RequestSource={0}", model.RequestSource);
            }

            if (!string.IsNullOrWhiteSpace(model.DeviceName))
            {
                // Alias e names a different table in each join shape: Cat_IntercomAdminDevice,
                // which has DeviceName, in the user-exclusion shape, and Cat_Controller, which has
                // ControllerName, otherwise. This test must match the one in
                // GetIntercomRequestList, or the column will not exist.
                if (model.ExcludeUserID > 0 && model.ExcludeStaus > 0)
                {
                    where += string.Format(" and e.DeviceName='{0}'", GetFieldValueSql(model.DeviceName));
                }
                else
                {
                    where += string.Format(" and e.ControllerName='{0}'", GetFieldValueSql(model.DeviceName));
                }
            }

            if (model.Status > 0)
            {
                where += string.Format(" and a.Status={0}", model.Status);
            }

            if (!string.IsNullOrEmpty(model.Statuses))
            {
                where += string.Format(" and a.Status in ({0})", GetStatusListSql(model.Statuses));
            }

            if (model.ResponseUserID > 0)
            {
                where += string.Format(" and a.ResponseUserID={0}", model.ResponseUserID);
            }

            if (!string.IsNullOrWhiteSpace(model.ResponseUserName))
            {
                where += string.Format(" and d.UserName='{0}'", GetFieldValueSql(model.ResponseUserName));
            }

            // The exclusion is applied only when Status is also above 0. Example: ExcludeUserID=7,
            // ExcludeStaus=4, Status=2 drops every request with status 2 that has a
            // Cat_IntercomRecord row from user 7 with record status 4; the other filters follow,
            // still starting with " and". With ExcludeUserID and ExcludeStaus set but Status at 0,
            // the plain " where 1=1" prefix is used, while the list query still uses the user join
            // shape.
            if (model.ExcludeUserID > 0 && model.ExcludeStaus > 0 && model.Status > 0)
            {
                where = string.Format(" where a.RequestID not in (select a.RequestID from Cat_IntercomRequest a, Cat_IntercomRecord b where a.RequestID=b.RequestID and b.ResponseUserID={0} and b.Status={1} and a.Status={2}) {3}", model.ExcludeUserID, model.ExcludeStaus, model.Status, where);
            }
            else
            {
                where = " where 1=1" + where;
            }
            
            return where;
        }

        /// <summary>
        /// Splits on commas, trims, skips empty pieces and parses each as an int, so "1, 2,,3"
        /// becomes "1,2,3". A non-numeric piece makes int.Parse throw, so only integers reach the
        /// IN list.
        /// </summary>
        private static string GetStatusListSql(string statuses)
        {
            List<int> values = new List<int>();
            foreach (string item in statuses.Split(','))
            {
                string status = item.Trim();
                if (status.Length > 0)
                {
                    values.Add(int.Parse(status));
                }
            }
            return string.Join(",", values);
        }

        /// <summary>
        /// The count and the row query share the same joins and WHERE, and the aliases c, d and e
        /// they declare are the ones GetWhere refers to. Paging and ordering are left to
        /// QueryWithFormat with the given queryFormat.
        /// </summary>
        public DBQueryResult<IntercomRequestModel> GetIntercomRequestList(IntercomRequestModel model, DBQueryFormat queryFormat = null)
        {
            string where = GetWhere(model);

            string sqlCount = null;
            string sqlQuery = null;

            // Same test as in GetWhere's device-name filter; the two must change together.
            if (model != null && model.ExcludeUserID > 0 && model.ExcludeStaus > 0)
            {
                sqlCount = string.Format(@"SELECT count(a.RequestID) FROM Cat_IntercomRequest a 
                     LEFT JOIN Cat_AreaParams c ON a.AreaID=c.AreaID
                     LEFT JOIN Cat_IntercomAdminDevice e ON a.AreaID=e.AreaID and a.DeviceNo=e.DeviceNo and e.UserID={0}
                     LEFT JOIN Cat_User d ON d.UserID=e.UserID {1}", model.ExcludeUserID, where);
                // The ExcludeUserID is put into the {0} slot of SQL_GET_WITH_ROWNUM_USER first,
                // then the WHERE is appended.
                sqlQuery = string.Format(@"{0} {1}", string.Format(SQL_GET_WITH_ROWNUM_USER, model.ExcludeUserID), where);
            }
            else
            {
                sqlCount = string.Format(@"SELECT count(a.RequestID) FROM Cat_IntercomRequest a 
                     LEFT JOIN Cat_AreaParams c ON a.AreaID=c.AreaID
                     LEFT JOIN Cat_User d ON a.ResponseUserID=d.UserID
                     LEFT JOIN Cat_Controller e ON a.AreaID=e.AreaID and a.DeviceNo=e.ControllerNo {0}", where);
                sqlQuery = string.Format(@"{0} {1}", SQL_GET_WITH_ROWNUM, where);
            }

            return DBAccessor.QueryWithFormat<IntercomRequestModel>(sqlCount, sqlQuery, this, queryFormat);
        }

        /// <summary>
        /// A ResponseUserID above 0 selects the nine-column insert, otherwise the five-column one.
        /// The array size given to CreateParameters must equal the number of parameters added
        /// below. The new identity is written into model.RequestID and also returned.
        /// </summary>
        public virtual long AddIntercomRequest(IntercomRequestModel model)
        {
            if (model.ResponseUserID > 0)
            {
                DBAccessor.CreateParameters(9);
            }
            else
            {
                DBAccessor.CreateParameters(5);
            }
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@DeviceNo", model.DeviceNo);
            DBAccessor.AddParameters(2, "@RequestSource", model.RequestSource);
            DBAccessor.AddParameters(3, "@RequestDateTime", model.RequestDateTime);
            DBAccessor.AddParameters(4, "@Status", model.Status);

            if (model.ResponseUserID > 0)
            {
                DBAccessor.AddParameters(5, "@ResponseUserID", model.ResponseUserID);
                DBAccessor.AddParameters(6, "@ResponseDateTime", model.ResponseDateTime);
                DBAccessor.AddParameters(7, "@FinishDateTime", model.FinishDateTime);
                DBAccessor.AddParameters(8, "@RoomID", model.RoomID);

                model.RequestID = this.DBAccessor.ExecuteIdentity(SQL_INSERT);
            }
            else
            {
                model.RequestID = this.DBAccessor.ExecuteIdentity(SQL_INSERT2);
            }

            DBAccessor.ClearParameters();

            return model.RequestID;
        }

        /// <summary>
        /// Sets Status and stamps FinishDateTime with the local time; returns the value from
        /// ExecuteNonQuery.
        /// </summary>
        public virtual int UpdateIntercomRequest(long requestId, int status)
        {
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@RequestID", requestId);
            DBAccessor.AddParameters(1, "@Status", status);
            DBAccessor.AddParameters(2, "@FinishDateTime", DateTime.Now);

            int ret = DBAccessor.ExecuteNonQuery(@"update Cat_IntercomRequest set Status=@Status,FinishDateTime=@FinishDateTime where RequestID=@RequestID");

            DBAccessor.ClearParameters();

            return ret;
        }

        /// <summary>
        /// Changes RoomID and FinishDateTime only; Status is left unchanged.
        /// </summary>
        public virtual int UpdateIntercomRequest(long requestId, string roomId)
        {
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@RequestID", requestId);
            DBAccessor.AddParameters(1, "@RoomID", roomId);
            DBAccessor.AddParameters(2, "@FinishDateTime", DateTime.Now);

            int ret = DBAccessor.ExecuteNonQuery(@"update Cat_IntercomRequest set RoomID=@RoomID,FinishDateTime=@FinishDateTime where RequestID=@RequestID");

            DBAccessor.ClearParameters();

            return ret;
        }

        public virtual int UpdateIntercomRequest(long requestId, string roomId, int status, int responseUserID)
        {
            // One timestamp is taken so ResponseDateTime and FinishDateTime are stored equal.
            DateTime d = DateTime.Now;

            DBAccessor.CreateParameters(6);
            DBAccessor.AddParameters(0, "@RequestID", requestId);
            DBAccessor.AddParameters(1, "@RoomID", roomId);
            DBAccessor.AddParameters(2, "@Status", status);
            DBAccessor.AddParameters(3, "@ResponseUserID", responseUserID);
            DBAccessor.AddParameters(4, "@ResponseDateTime", d);
            DBAccessor.AddParameters(5, "@FinishDateTime", d);

            int ret = DBAccessor.ExecuteNonQuery(@"update Cat_IntercomRequest set RoomID=@RoomID,Status=@Status,ResponseUserID=@ResponseUserID,ResponseDateTime=@ResponseDateTime,FinishDateTime=@FinishDateTime where RequestID=@RequestID");

            DBAccessor.ClearParameters();

            return ret;
        }
    }
}
