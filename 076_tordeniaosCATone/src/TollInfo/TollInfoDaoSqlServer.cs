using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Pub;

namespace tordenia.os.CATone.TollInfo
{
    /// <summary>
    /// Toll-notice storage for Cat_TollInfo. Queries and writes are built as SQL text with the
    /// values formatted in. It also maps result rows to TollInfoModel for DBAccessor.Query.
    /// </summary>
    public class TollInfoDaoSqlServer : DaoBase, TollInfoDao, DBResultSetProcessor
    {
        #region SQL定义
        /// <summary>
        /// The left join keeps notices whose CreateUser has no Cat_User row, and UserName then
        /// comes back as DBNull. Callers append WHERE and ORDER BY directly after this text.
        /// </summary>
        private const string SQL_GET = @"
            SELECT a.AutoID, a.InfoType, a.Title, a.Content, a.CreateUser
               , a.CreateTime, a.StartTime, a.EndTime, a.IsValid, a.PicPath, a.AllReceive
               ,b.UserName
            FROM Cat_TollInfo a left join Cat_User b on a.CreateUser=b.UserID";

        /// <summary>
        /// This column order is the contract for AddTollInfo. The values it builds must follow the
        /// same eleven columns in the same order. AutoID is left to the identity column.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_TollInfo
                (InfoType
                ,Title
                ,Content
                ,CreateUser
                ,CreateTime
                ,StartTime
                ,EndTime
                ,IsValid
                ,PicPath
                ,AllReceive
                )
            VALUES
            ({0})";
        private const string SQL_DEL = @"
            delete from Cat_TollInfo where {0}";

        private const string SQL_MODIFY = @"
            Update Cat_TollInfo set {0} where {1}";

        /// <summary>
        /// The sysobjects guard makes a rerun on an existing table do nothing instead of failing.
        /// </summary>
        private const string SQL_CREATE = @"
            if not exists (select * from dbo.sysobjects where name = 'Cat_TollInfo' and xtype = 'U')
            begin
              CREATE TABLE Cat_TollInfo (
	            AutoID bigint IDENTITY primary key NOT NULL ,
	            InfoType int,
	            Title varchar(256),
	            Content varchar(1024),
	            CreateUser int,
	            CreateTime datetime,
	            StartTime datetime,
	            EndTime datetime,
	            IsValid bit,
	            PicPath varchar(512),
	            AllReceive bit
                ) ON [PRIMARY]
            end
            ";
        /// <summary>
        /// MySQL form of the same schema: AUTO_INCREMENT replaces IDENTITY and IF NOT EXISTS
        /// replaces the sysobjects guard. MySQL column names are case-insensitive, so autoid
        /// matches AutoID.
        /// </summary>
        private const string MYSQL_CREATE = @"
            CREATE TABLE IF NOT EXISTS Cat_TollInfo (
	            AutoID bigint AUTO_INCREMENT NOT NULL,
	            InfoType int,
	            Title varchar(256),
	            Content varchar(1024),
	            CreateUser int,
	            CreateTime datetime,
	            StartTime datetime,
	            EndTime datetime,
	            IsValid bit,
	            PicPath varchar(512),
	            AllReceive bit,
 				primary key(autoid))
            ";
        #endregion

        #region DBResultSetProcessor 成员

        /// <summary>
        /// InfoType and CreateUser are read without a DBNull check, so a NULL in either throws
        /// InvalidCastException. NULL date and bit columns are skipped, leaving the model defaults.
        /// NULL text columns become empty strings.
        /// </summary>
        public object ProcessResultSet(DataRow row)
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
            // This is empty when the creator has no Cat_User row, because of the left join.
            tollInfo.CreateUserName = Convert.ToString(row["UserName"]);

            return tollInfo;
        }

        #endregion

        #region TollInfoDao 成员

        /// <summary>
        /// 获取指定通知消息
        /// </summary>
        /// <returns></returns>
        public TollInfoModel GetTollInfo(int autoId, int userId)
        {
            TollInfoModel tollInfo = null;
            // Filters by creator as well as ID, so a notice created by another user yields null,
            // the same as a missing one.
            List<TollInfoModel> tollInfoList = DBAccessor.Query<TollInfoModel>(
                           String.Format("{0} WHERE CreateUser = {1} and AutoID={2}", SQL_GET, userId, autoId), this);
            if (tollInfoList.Count > 0)
            {
                tollInfo = tollInfoList[0];
            }

            return tollInfo;
        }

        /// <summary>
        /// 获取通知消息列表
        /// </summary>
        /// <returns></returns>
        public List<TollInfoModel> GetTollInfoList(int userId)
        {
            // Zero means all users. That path returns rows in no set order, while the per-user
            // path returns newest first.
            if (userId == 0)
            {
                return DBAccessor.Query<TollInfoModel>(SQL_GET, this);
            }
            return DBAccessor.Query<TollInfoModel>(
                String.Format("{0} WHERE CreateUser = {1} order by a.CreateTime desc", SQL_GET, userId) , this);
        }

        /// <summary>
        /// 删除通知消息
        /// </summary>
        /// <returns></returns>
        public bool DelTollInfo(int nMsgId)
        {
            string strCondition = string.Format("AutoID = {0}", nMsgId);

            // True only if at least one row was deleted; an unknown ID gives false.
            return DBAccessor.ExecuteNonQuery(string.Format(SQL_DEL, strCondition)) != 0;
        }

        /// <summary>
        /// 添加通知消息
        /// </summary>
        /// <returns></returns>
        public long AddTollInfo(TollInfoModel tollInfo)
        {
            // Builds the VALUES list in SQL_INSERT column order. For example, InfoType 2,
            // CreateUser 7, no dates, valid, not all receivers gives
            // 2,'<Title>','<Content>',7,null,null,null,1,'<PicPath>',0.
            StringBuilder sbField = new StringBuilder();
            sbField.Append(tollInfo.InfoType).Append(",");
            sbField.Append("'").Append(GetFieldValueSql(tollInfo.Title)).Append("',");
            sbField.Append("'").Append(GetFieldValueSql(tollInfo.Content)).Append("',");
            sbField.Append(tollInfo.CreateUser).Append(",");
            // An unset date, as judged by DateUtil.IsEmpty, is written as SQL NULL rather than a
            // date literal.
            if (DateUtil.IsEmpty(tollInfo.CreateTime))
            {
                // Null
                sbField.Append("null,");
            }
            else
            {
                sbField.Append("CAST('").Append(DateUtil.Format(tollInfo.CreateTime)).Append("' AS datetime),");
            }
            if (DateUtil.IsEmpty(tollInfo.StartTime))
            {
                // Null
                sbField.Append("null,");
            }
            else
            {
                sbField.Append("CAST('").Append(DateUtil.Format(tollInfo.StartTime)).Append("' AS datetime),");
            }
            if (DateUtil.IsEmpty(tollInfo.EndTime))
            {
                // Null
                sbField.Append("null,");
            }
            else
            {
                sbField.Append("CAST('").Append(DateUtil.Format(tollInfo.EndTime)).Append("' AS datetime),");
            }
            // Booleans go in as 1/0 for the bit columns.
            sbField.Append(tollInfo.IsValid ? 1 : 0).Append(",");
            sbField.Append("'").Append(GetFieldValueSql(tollInfo.PicPath)).Append("',");
            // The last value has no trailing comma because it closes the list.
            sbField.Append((tollInfo.AllReceive ? 1 : 0)).Append("");

            // Returns the new AutoID from ExecuteIdentity.
            long nValue = DBAccessor.ExecuteIdentity(string.Format(SQL_INSERT, sbField));

            return nValue;
        }

        /// <summary>
        /// 更改通知消息
        /// </summary>
        /// <returns></returns>
        public bool ModifyTollInfo(TollInfoModel tollInfo)
        {
            // Rewrites every column, including CreateUser and CreateTime, so callers must pass a
            // fully populated model. An empty date clears the stored value.
            StringBuilder sbField = new StringBuilder();
            sbField.Append("InfoType = ").Append(tollInfo.InfoType).Append(",");
            sbField.Append("Title = '").Append(GetFieldValueSql(tollInfo.Title)).Append("',");
            sbField.Append("Content = '").Append(GetFieldValueSql(tollInfo.Content)).Append("',");
            sbField.Append("CreateUser = ").Append(tollInfo.CreateUser).Append(",");
            if (DateUtil.IsEmpty(tollInfo.CreateTime))
            {
                // Null
                sbField.Append("CreateTime = null,");
            }
            else
            {
                sbField.Append("CreateTime = CAST('").Append(DateUtil.Format(tollInfo.CreateTime)).Append("' AS datetime),");
            }
            if (DateUtil.IsEmpty(tollInfo.StartTime))
            {
                // Null
                sbField.Append("StartTime = null,");
            }
            else
            {
                sbField.Append("StartTime = CAST('").Append(DateUtil.Format(tollInfo.StartTime)).Append("' AS datetime),");
            }
            if (DateUtil.IsEmpty(tollInfo.EndTime))
            {
                // Null
                sbField.Append("EndTime = null,");
            }
            else
            {
                sbField.Append("EndTime = CAST('").Append(DateUtil.Format(tollInfo.EndTime)).Append("' AS datetime),");
            }
            sbField.Append("IsValid = ").Append(tollInfo.IsValid ? 1 : 0).Append(",");
            sbField.Append("PicPath = '").Append(GetFieldValueSql(tollInfo.PicPath)).Append("',");
            sbField.Append("AllReceive = ").Append((tollInfo.AllReceive ? 1 : 0)).Append("");
            string strCondition = String.Format("AutoID = {0}", tollInfo.AutoID);

            int nRet = DBAccessor.ExecuteNonQuery(string.Format(SQL_MODIFY, sbField, strCondition));

            // True when the update touched a row; false when no row has that AutoID.
            return (nRet != 0);
        }

        /// <summary>
        /// 创建表
        /// </summary>
        /// <returns></returns>
        public bool CreateTollInfo()
        {
            // db.type holds the numeric value of DataProvider, so a non-numeric setting throws
            // FormatException. The enum name then picks the script. Any other provider gets false
            // without touching the database.
            DataProvider dp = (DataProvider)int.Parse(Config.Get("db.type"));
            if (dp.ToString() == "MySql")
            {
                return DBAccessor.ExecuteNonQuery(MYSQL_CREATE) != 0;
            }
            else if (dp.ToString() == "SqlServer")
            {
                return DBAccessor.ExecuteNonQuery(SQL_CREATE) != 0;
            }
            else
                return false;            
        }

        #endregion
    }
}
