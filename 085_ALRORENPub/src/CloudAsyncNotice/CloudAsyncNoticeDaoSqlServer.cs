/*
 * Reads, inserts and deletes rows of the Pub_CloudAsyncNotice table through the DbContext passed
 * to the constructor, building each statement as a SQL string. Lookups and key-based deletes find
 * a notice by the pair NoticeKey and NoticeType, while the other delete uses AutoID. Rows returned
 * by a query become CloudAsyncNoticeModel objects through ConvertToModel, which maps the CDateTime
 * column to CreateDate.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using TordeNia.Common.Data;
using ALROREN.Center.Comm.Data;

namespace ALROREN.Pub.CloudAsyncNotice
{
    /// <summary>
    /// 云通知信息(CloudAsyncNotice)访问接口实现(SqlServer)
    /// </summary>
    public class CloudAsyncNoticeDaoSqlServer : CloudAsyncNoticeDao
    {

        /// <summary>
        /// 数据库操作基础操作类
        /// </summary>
        private DbContext _db;

        /// <summary>
        /// 数据库操作基础操作类
        /// </summary>
        protected DbContext Db
        {
            get { return this._db; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CloudAsyncNoticeDaoSqlServer(DbContext db)
        {
            this._db = db;
        }

        /// <summary>
        /// 将数据表的行转换成Model
        /// </summary>
        public CloudAsyncNoticeModel ConvertToModel(DataRow row)
        {
            // AutoID is converted without a DBNull check, so the row must hold a value there.
            // NoticeKey and NoticeContent go through Convert.ToString, which turns a DBNull into
            // an empty string rather than null.
            CloudAsyncNoticeModel model = new CloudAsyncNoticeModel();
            // AutoID
            model.AutoID = Convert.ToInt32(row["AutoID"]);
            // NoticeKey
            model.NoticeKey = Convert.ToString(row["NoticeKey"]);
            // NoticeType
            if (row["NoticeType"] != System.DBNull.Value)
            {
                // A DBNull NoticeType leaves the model's value at 0.
                model.NoticeType = Convert.ToInt32(row["NoticeType"]);
            }
            // NoticeContent
            model.NoticeContent = Convert.ToString(row["NoticeContent"]);
            // CreateDate
            if (!(row["CDateTime"] == System.DBNull.Value))
            {
                // A DBNull CDateTime leaves CreateDate at DateTime.MinValue.
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            return model;
        }

        /// <summary>
        /// SQL格式:
        /// SELECT AutoID,NoticeKey,NoticeType,NoticeContent,CDateTime FROM Pub_CloudAsyncNotice
        /// </summary>
        private static string SQL_SELECT = "SELECT AutoID,NoticeKey,NoticeType,NoticeContent,CDateTime FROM Pub_CloudAsyncNotice";

        /// <summary>
        /// 获得指定的云通知信息
        /// </summary>
        public virtual CloudAsyncNoticeModel GetCloudAsyncNotice(string noticeKey, string noticeType)
        {
            CloudAsyncNoticeModel model = null;
            // 类型必须为数字
            int type;
            // The type arrives as text. A value that is not an integer, such as "abc", returns
            // null without running a query, while "3" becomes NoticeType=3 in the WHERE clause.
            if (!int.TryParse(noticeType, out type))
            {
                return model;
            }
            // SQL
            string sql = string.Format("{0} WHERE NoticeKey='{1}' AND NoticeType={2}",
                SQL_SELECT, TSqlBuilder.GetValue4SqlServer(noticeKey), type);
            // 查询得到数据表
            DataTable table = this.Db.QueryTable(sql);
            // 读取第1条
            if ((null != table) && (0 < table.Rows.Count))
            {
                // If several rows share the key and type, only the first one returned is used;
                // with no rows the method returns null.
                model = this.ConvertToModel(table.Rows[0]);
            }
            return model;
        }

        /// <summary>
        /// 添加云通知信息
        /// </summary>
        public virtual int AddCloudAsyncNotice(CloudAsyncNoticeModel model)
        {
            // 赋值时间
            model.CreateDate = DateTime.Now;
            // SQL模板
            StringBuilder sb = new StringBuilder(@"
                INSERT INTO Pub_CloudAsyncNotice(NoticeKey,NoticeType,NoticeContent,CDateTime) VALUES(");
            // NoticeKey
            if (null == model.NoticeKey)
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.NoticeKey)).Append("',");
            }
            // NoticeType
            sb.Append("").Append(model.NoticeType).Append(",");
            // NoticeContent
            if (null == model.NoticeContent)
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.NoticeContent)).Append("',");
            }
            // CDateTime
            sb.Append(TSqlBuilder.GetValue4SqlServer(model.CreateDate));
            sb.Append(")");
            // CreateDate on the caller's model is overwritten with the local time before the
            // insert, and AutoID is left out of the column list, so neither value given by the
            // caller is stored.
            return this.Db.Excute(sb.ToString());
        }

        /// <summary>
        /// 删除云通知信息
        /// </summary>
        public virtual int DeleteCloudAsyncNotice(int autoId)
        {
            // Removes the row whose AutoID equals autoId; for example, 7 gives DELETE FROM
            // Pub_CloudAsyncNotice WHERE AutoID=7.
            string sql = string.Format("DELETE FROM Pub_CloudAsyncNotice WHERE AutoID={0}", autoId);
            return this.Db.Excute(sql);
        }

        /// <summary>
        /// 删除云通知信息
        /// </summary>
        public virtual int DeleteCloudAsyncNotice(string noticeKey, int noticeType)
        {
            // Removes every row that matches both the key and the type, the same pair
            // GetCloudAsyncNotice looks up.
            string sql = string.Format("DELETE FROM Pub_CloudAsyncNotice WHERE NoticeKey='{0}' AND NoticeType={1}",
                TSqlBuilder.GetValue4SqlServer(noticeKey), noticeType);
            return this.Db.Excute(sql);
        }
    }
}
