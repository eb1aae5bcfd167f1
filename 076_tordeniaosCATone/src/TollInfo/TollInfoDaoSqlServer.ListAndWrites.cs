/*
 * Maps toll info rows to TollInfoModel and writes them back by building SQL text. ProcessResultSet
 * is the row callback that DBAccessor.Query uses for listing. Add and Modify concatenate values
 * into the SQL_INSERT and SQL_MODIFY templates. CreateTollInfo chooses the MySQL or SQL Server
 * creation script from the db.type setting.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.CATone.TollInfo
{
    public partial class TollInfoDaoSqlServer : DaoBase, TollInfoDao, DBResultSetProcessor
    {
        /// <summary>
        /// Nullable date and flag columns are assigned only when not DBNull, so otherwise the model
        /// keeps its defaults. Integer columns pass through Convert.ToInt32/ToInt64, which throw on
        /// DBNull. Text columns use Convert.ToString, which turns DBNull into an empty string.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            TollInfoModel tollInfo = new TollInfoModel();
            tollInfo.AutoID = Convert.ToInt64(row["AutoID"]);
            tollInfo.InfoType = Convert.ToInt32(row["InfoType"]);
            tollInfo.Title = Convert.ToString(row["Title"]);
            tollInfo.Content = Convert.ToString(row["Content"]);
            tollInfo.CreateUser = Convert.ToInt32(row["CreateUser"]);
            if (DBNull.Value != row["CreateTime"])
            {
                tollInfo.CreateTime = Convert.ToDateTime(row["CreateTime"]);
            }
            if (DBNull.Value != row["StartTime"])
            {
                tollInfo.StartTime = Convert.ToDateTime(row["StartTime"]);
            }
            if (DBNull.Value != row["EndTime"])
            {
                tollInfo.EndTime = Convert.ToDateTime(row["EndTime"]);
            }
            if (DBNull.Value != row["IsValid"])
            {
                tollInfo.IsValid = Convert.ToBoolean(row["IsValid"]);
            }
            tollInfo.PicPath = Convert.ToString(row["PicPath"]);
            if (DBNull.Value != row["AllReceive"])
            {
                tollInfo.AllReceive = Convert.ToBoolean(row["AllReceive"]);
            }
            // The result set must include a UserName column, which fills the creator's name.
            tollInfo.CreateUserName = Convert.ToString(row["UserName"]);
            return tollInfo;
        }
        public List<TollInfoModel> GetTollInfoList(int userId)
        {
            // userId 0 lists every row using SQL_GET as it is. Any other value appends a
            // CreateUser filter and newest-first ordering that refers to the table alias a.
            if (userId == 0)
            {
                return DBAccessor.Query<TollInfoModel>(SQL_GET, this);
            }
            else
            {
                return DBAccessor.Query<TollInfoModel>(string.Format("{0} WHERE CreateUser = {1} order by a.CreateTime desc", SQL_GET, userId), this);
            }
        }
        public long AddTollInfo(TollInfoModel tollInfo)
        {
            // Values are appended in a fixed column order that SQL_INSERT's placeholder must
            // match: InfoType, Title, Content, CreateUser, CreateTime, StartTime, EndTime,
            // IsValid, PicPath, AllReceive. Strings are quoted after passing through
            // GetFieldValueSql, empty dates become null, and booleans become 1 or 0. For example,
            // type 2 with title "a" starts the list with 2,'a',.
            StringBuilder args = new StringBuilder();
            args.Append("").Append(tollInfo.InfoType).Append(",");
            args.Append("'").Append(GetFieldValueSql(tollInfo.Title)).Append("',");
            args.Append("'").Append(GetFieldValueSql(tollInfo.Content)).Append("',");
            args.Append("").Append(tollInfo.CreateUser).Append(",");
            if (DateUtil.IsEmpty(tollInfo.CreateTime))
            {
                args.Append("null,");
            }
            else
            {
                args.Append("CAST('").Append(DateUtil.Format(tollInfo.CreateTime)).Append("' AS datetime),");
            }
            if (DateUtil.IsEmpty(tollInfo.StartTime))
            {
                args.Append("null,");
            }
            else
            {
                args.Append("CAST('").Append(DateUtil.Format(tollInfo.StartTime)).Append("' AS datetime),");
            }
            if (DateUtil.IsEmpty(tollInfo.EndTime))
            {
                args.Append("null,");
            }
            else
            {
                args.Append("CAST('").Append(DateUtil.Format(tollInfo.EndTime)).Append("' AS datetime),");
            }
            args.Append("").Append(tollInfo.IsValid ? 1 : 0).Append(",");
            args.Append("'").Append(GetFieldValueSql(tollInfo.PicPath)).Append("',");
            args.Append("").Append(tollInfo.AllReceive ? 1 : 0).Append("");

            // The inserted row's identity value is returned as the new ID.
            long nMsgId = DBAccessor.ExecuteIdentity(string.Format(SQL_INSERT, args));
            return nMsgId;
        }
        public bool ModifyTollInfo(TollInfoModel tollInfo)
        {
            // The SET clause is built with the same per-field rules as the insert, and the update
            // is limited to the record's AutoID.
            StringBuilder setClient = new StringBuilder();
            setClient.Append("InfoType = ").Append(tollInfo.InfoType).Append(",");
            setClient.Append("Title = '").Append(GetFieldValueSql(tollInfo.Title)).Append("',");
            setClient.Append("Content = '").Append(GetFieldValueSql(tollInfo.Content)).Append("',");
            setClient.Append("CreateUser = ").Append(tollInfo.CreateUser).Append(",");
            if (DateUtil.IsEmpty(tollInfo.CreateTime))
            {
                setClient.Append("CreateTime = null,");
            }
            else
            {
                setClient.Append("CreateTime = CAST('").Append(DateUtil.Format(tollInfo.CreateTime)).Append("' AS datetime),");
            }
            if (DateUtil.IsEmpty(tollInfo.StartTime))
            {
                setClient.Append("StartTime = null,");
            }
            else
            {
                setClient.Append("StartTime = CAST('").Append(DateUtil.Format(tollInfo.StartTime)).Append("' AS datetime),");
            }
            if (DateUtil.IsEmpty(tollInfo.EndTime))
            {
                setClient.Append("EndTime = null,");
            }
            else
            {
                setClient.Append("EndTime = CAST('").Append(DateUtil.Format(tollInfo.EndTime)).Append("' AS datetime),");
            }
            setClient.Append("IsValid = ").Append(tollInfo.IsValid ? 1 : 0).Append(",");
            setClient.Append("PicPath = '").Append(GetFieldValueSql(tollInfo.PicPath)).Append("',");
            setClient.Append("AllReceive = ").Append(tollInfo.AllReceive ? 1 : 0).Append("");

            string condition = string.Format("AutoID = {0}", tollInfo.AutoID);
            int nRet = DBAccessor.ExecuteNonQuery(string.Format(SQL_MODIFY, setClient, condition));
            // The result is false when no row has that AutoID.
            return (nRet != 0);
        }

        public bool CreateTollInfo()
        {
            // db.type must be a number that is cast to DataProvider and compared by name. A
            // non-numeric value throws, and any provider other than MySql or SqlServer returns
            // false.
            DataProvider databaseType = (DataProvider)int.Parse( Config.Get("db.type") );
            if (databaseType.ToString() == "MySql")
            {
                return (DBAccessor.ExecuteNonQuery(MYSQL_CREATE) != 0);
            }
            else if (databaseType.ToString() == "SqlServer")
            {
                return (DBAccessor.ExecuteNonQuery(SQL_CREATE) != 0);
            }
            return false;
        }
    }
}
