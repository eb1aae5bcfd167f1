/*
 * Reads and writes rows of the Park_AbnormalDeviceNotice table. Each row records an abnormal
 * device event together with the outcome of its e-mail and SMS notices. Single inserts, the e-mail
 * status update, deletes and single reads call named stored procedures through DbHelperMSSQL.
 * AddBatch instead builds one multi-row INSERT statement as text. Paged listing passes the table
 * name, key column and the caller's where and order-by text to the shared Pageation procedure,
 * then maps the rows through the entity's DataRow constructor. The class keeps no state between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 异常设备通知 - 数据访问
    /// </summary>
    public class Park_AbnormalDeviceNotice : IPark_AbnormalDeviceNotice
    {
        #region # Add 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Park_AbnormalDeviceNotice model)
        {
            // The out value from RunProcedure is returned as is, so what it means depends on what
            // the helper reports for Park_AbnormalDeviceNotice_ADD.
            int _result = 0;
            // Each value is bound by parameter name, so the names must match the procedure's
            // parameters exactly; the order of this array does not matter.
            SqlParameter[] parameters = {   new SqlParameter("@DeviceType", SqlDbType.Int, 4){Value=model.DeviceType},
					                        new SqlParameter("@DeviceID", SqlDbType.VarChar, 36){Value=model.DeviceID},
					                        new SqlParameter("@DeviceName", SqlDbType.NVarChar,255){Value=model.DeviceName},
					                        new SqlParameter("@DeviceStatus", SqlDbType.Int,4){Value=model.DeviceStatus},
					                        new SqlParameter("@DeviceStatusMsg", SqlDbType.VarChar, 200){Value=model.DeviceStatusMsg},
					                        new SqlParameter("@OccurTime", SqlDbType.DateTime){Value=model.OccurTime},
					                        new SqlParameter("@NoticeMessage", SqlDbType.VarChar, 8000){Value=model.NoticeMessage},
					                        new SqlParameter("@EmailStatus", SqlDbType.Int,4){Value=model.EmailStatus},
					                        new SqlParameter("@EmailTime", SqlDbType.DateTime){Value=model.EmailTime},
					                        new SqlParameter("@EmailStatusMsg", SqlDbType.VarChar,100){Value=model.EmailStatusMsg},
					                        new SqlParameter("@SMSStatus", SqlDbType.Int,4){Value=model.SMSStatus},
					                        new SqlParameter("@SMSTime", SqlDbType.DateTime){Value=model.SMSTime},
					                        new SqlParameter("@SMSStatusMsg", SqlDbType.VarChar,100){Value=model.SMSStatusMsg}};

            DbHelperMSSQL.RunProcedure("Park_AbnormalDeviceNotice_ADD", parameters, out _result);

            return _result;
        }
        #endregion

        #region # AddBatch 批量增加
        /// <summary>
        /// 批量增加
        /// </summary>
        public int AddBatch(List<Entity.Park_AbnormalDeviceNotice> modelList)
        {
            int _result = 0;
            // An empty list returns 0 without touching the database, because an INSERT with no
            // value tuples after VALUES is not valid SQL.
            if (modelList.Count == 0)
                return _result;
            StringBuilder strSql = new StringBuilder();
            // The column order here must stay in step with the thirteen format placeholders below,
            // since values are matched by position.
            strSql.Append(@" INSERT INTO Park_AbnormalDeviceNotice (DeviceType ,DeviceID ,DeviceName ,DeviceStatus ,DeviceStatusMsg ,OccurTime ,NoticeMessage ,EmailStatus ,EmailTime ,EmailStatusMsg ,SMSStatus ,SMSTime ,SMSStatusMsg) ");
            strSql.Append(" VALUES ");
            for (int i = 0; i < modelList.Count; i++)
            {
                Entity.Park_AbnormalDeviceNotice item = modelList[i];
                // A comma goes before every tuple except the first, so two items give "VALUES
                // (...),(...)".
                if (i > 0)
                    strSql.Append(",");
                strSql.Append("(");
                // Each value becomes an SQL literal. Strings are quoted with embedded quotes
                // doubled, so O'Neil becomes 'O''Neil'. Null or empty strings become '' rather
                // than NULL, and a null DeviceID becomes '' through string.Concat. Dates are
                // written as yyyy-MM-dd HH:mm:ss.fff. A null EmailStatus or SMSStatus is written
                // as 0, while a null EmailTime or SMSTime is written as NULL.
                strSql.AppendFormat("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12}",
                    item.DeviceType,
                    string.Format("'{0}'", string.Concat(item.DeviceID).Replace("'", "''")),
                    (string.IsNullOrEmpty(item.DeviceName) ? "''" : string.Format("'{0}'", item.DeviceName.Replace("'", "''"))),
                    item.DeviceStatus,
                    (string.IsNullOrEmpty(item.DeviceStatusMsg) ? "''" : string.Format("'{0}'", item.DeviceStatusMsg.Replace("'", "''"))),
                    (string.Format("'{0}'", item.OccurTime.ToString("yyyy-MM-dd HH:mm:ss.fff"))),
                    (string.IsNullOrEmpty(item.NoticeMessage) ? "''" : string.Format("'{0}'", item.NoticeMessage.Replace("'", "''"))),
                    item.EmailStatus == null ? 0 : item.EmailStatus,
                    item.EmailTime == null ? "null" : string.Format("'{0}'", item.EmailTime.Value.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                    (string.IsNullOrEmpty(item.EmailStatusMsg) ? "''" : string.Format("'{0}'", item.EmailStatusMsg.Replace("'", "''"))),
                    item.SMSStatus == null ? 0 : item.SMSStatus,
                    item.SMSTime == null ? "null" : string.Format("'{0}'", item.SMSTime.Value.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                    (string.IsNullOrEmpty(item.SMSStatusMsg) ? "''" : string.Format("'{0}'", item.SMSStatusMsg.Replace("'", "''"))));

                strSql.Append(")");
            }
            // All rows travel as one statement in a single-entry list. If the statement fails,
            // none of its rows are inserted.
            _result = DbHelperMSSQL.ExecuteSqlTran(new List<string> { strSql.ToString() });
            return _result;
        }
        #endregion
        #region # Update 更新邮件状态
        /// <summary>
        /// 更新邮件状态
        /// </summary>
        public bool UpdateEmailStatus(long autoID, int status, DateTime emailTime, string statusMsg)
        {
            int _result = 0;
            // The long key is bound to an Int parameter, so it must fit in 32 bits.
            SqlParameter[] parameters ={    new SqlParameter("@AutoId", SqlDbType.Int,4){Value=autoID},
                                            new SqlParameter("@EmailStatus", SqlDbType.VarChar,30){Value=status},
                                            new SqlParameter("@EmailStatusMsg", SqlDbType.NVarChar,100){Value=statusMsg},
                                            new SqlParameter("@EmailTime", SqlDbType.DateTime){Value=emailTime}};

            DbHelperMSSQL.RunProcedure("Park_AbnormalDeviceNotice_Update", parameters, out _result);

            // Only a positive out value counts as success; zero or a negative value gives false.
            if (_result > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region # Delete 删除一条数据
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoId)
        {
            int _result = 0;
            SqlParameter[] parameters ={new SqlParameter("@AutoId", SqlDbType.Int,4)};
            parameters[0].Value = AutoId;

            // As in the update, the boolean result depends only on the procedure's out value being
            // above zero.
            DbHelperMSSQL.RunProcedure("Park_AbnormalDeviceNotice_Delete", parameters, out _result);

            if (_result > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region # GetModel 得到一个对象实体
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Park_AbnormalDeviceNotice GetModel(int AutoId)
        {
            SqlParameter[] parameters ={new SqlParameter("@AutoId", SqlDbType.Int,4)};
            parameters[0].Value = AutoId;

            // The using block disposes the reader on both the found and the not-found paths; only
            // the first row is read.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_AbnormalDeviceNotice_GetModel", parameters))
            {
                if (dr.Read())
                {
                    Entity.Park_AbnormalDeviceNotice _entity = new Entity.Park_AbnormalDeviceNotice(dr);
                    return _entity;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        #region # GetList 分页数据列表
        /// <summary>
        /// 分页数据列表
        /// </summary>
        public IList<Entity.Park_AbnormalDeviceNotice> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Where must be a whole clause that includes the "where" keyword. A blank value is
            // replaced by an always-true condition, so the procedure always receives one.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }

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
            // The table, selected columns and key column are fixed here; only paging, the filter
            // and the ordering come from the caller.
            parameters[3].Value = "Park_AbnormalDeviceNotice";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoId";

            // The first table of the returned set holds the page rows, and the second holds the
            // total count in its first cell.
            DataSet _DS = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Park_AbnormalDeviceNotice> _list = new List<Entity.Park_AbnormalDeviceNotice>();
            if (_DS != null && _DS.Tables.Count > 0)
            {
                foreach (DataRow item in _DS.Tables[0].Rows)
                {
                    _list.Add(new Entity.Park_AbnormalDeviceNotice(item));
                }
                // RecordCount is changed only when a data set came back; otherwise the caller's
                // value is left untouched.
                RecordCount = Convert.ToInt32(_DS.Tables[1].Rows[0][0].ToString());
            }
            return _list;
        }
        #endregion
    }
}
