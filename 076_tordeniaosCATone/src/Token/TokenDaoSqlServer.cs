/*
 * Stores and reads owner-keyed tokens in the Cat_Token table by building SQL text and handing it
 * to DBAccessor. Reads append a WHERE clause to the SQL_GET column list and pass this object to
 * DBAccessor.Query, which maps each DataRow through ProcessResultSet into a TokenModel. Writes
 * fill in missing creation and expiry times on the passed model before building the statement, so
 * the caller's object changes too. Update and delete select rows by TokenOwner alone, and expired
 * rows are purged by comparing ExpireDateTime with the current local time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Pub;
using System.Data;

namespace tordenia.os.CATone.Token
{
    public class TokenDaoSqlServer : DaoBase, TokenDao, DBResultSetProcessor
    {
        #region SQL定义

        /// <summary>
        /// Both lookups share this column list, and ProcessResultSet reads the same column names,
        /// so the two must change together.
        /// </summary>
        private const string SQL_GET = "SELECT AutoID,TokenOwner,Token,CreateDateTime,ExpireDateTime,TokenType,Remark FROM Cat_Token";

        /// <summary>
        /// The {0} placeholder takes one comma-separated values string whose order must match the
        /// column list: owner, token, created, expires, type, remark.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_Token
                (TokenOwner,Token,CreateDateTime,ExpireDateTime,TokenType,Remark
                )
            VALUES
            ({0})";
        #endregion

        #region DBResultSetProcessor 成员

        /// <summary>
        /// Passed as the processor to DBAccessor.Query, which uses this method to turn result rows
        /// into TokenModel objects.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            TokenModel model = new TokenModel();
            model.AutoID = Convert.ToInt64(row["AutoID"]);
            model.TokenOwner = Convert.ToString(row["TokenOwner"]);
            model.Token = Convert.ToString(row["Token"]);
            // Nullable columns are assigned only when not DBNull, so the model keeps its defaults
            // otherwise. AutoID has no such check, and a null there makes Convert.ToInt64 throw.
            // Null text columns become empty strings through Convert.ToString.
            if (DBNull.Value != row["CreateDateTime"]) { model.CreateDateTime = Convert.ToDateTime(row["CreateDateTime"]); }
            if (DBNull.Value != row["ExpireDateTime"]) { model.ExpireDateTime = Convert.ToDateTime(row["ExpireDateTime"]); }
            if (DBNull.Value != row["TokenType"]) { model.TokenType = Convert.ToInt32(row["TokenType"]); }
            model.Remark = Convert.ToString(row["Remark"]);
            return model;
        }

        #endregion

        #region 自定义方法

        /// <summary>
        /// 检索所属方为owner的TokenInfo
        /// </summary>
        /// <param name="owner">所属方信息</param>
        /// <returns>符合条件的TokenModel</returns>
        public virtual TokenModel GetToken(string owner)
        {
            TokenModel tokenInfo = null;
            // The owner text goes through GetFieldValueSql and is then placed inside single quotes
            // in the WHERE clause.
            List<TokenModel> tokenInfos = DBAccessor.Query<TokenModel>(string.Format("{0} WHERE TokenOwner='{1}'", SQL_GET, GetFieldValueSql(owner)), this);
            // With no ORDER BY, the database decides which of several matching rows comes first;
            // no match gives null.
            if (tokenInfos.Count > 0) { tokenInfo = tokenInfos[0]; }
            return tokenInfo;
        }

        /// <summary>
        /// 检索所属方为owner且类型为tokenType的TokenInfo
        /// </summary>
        /// <param name="owner">所属方信息</param>
        /// <param name="tokenType">Token类型</param>
        /// <returns>符合条件的TokenModel</returns>
        public virtual TokenModel GetToken(string owner, int tokenType)
        {
            TokenModel tokenInfo = null;
            // tokenType is formatted as a bare number, so only the owner is quoted.
            List<TokenModel> tokenInfos = DBAccessor.Query<TokenModel>(string.Format("{0} WHERE TokenType={1} AND TokenOwner='{2}'", SQL_GET, tokenType, GetFieldValueSql(owner)), this);
            if (tokenInfos.Count > 0) { tokenInfo = tokenInfos[0]; }
            return tokenInfo;
        }

        public virtual long AddToken(TokenModel tokenInfo)
        {
            StringBuilder sb = new StringBuilder();
            // Values are appended in SQL_INSERT column order. Text fields are wrapped in quotes
            // here, while dates are written straight from GetFieldValueSql without quotes.
            sb.Append("'").Append(GetFieldValueSql(tokenInfo.TokenOwner)).Append("',");
            sb.Append("'").Append(GetFieldValueSql(tokenInfo.Token)).Append("',");
            // Defaults are written back into tokenInfo, so the caller sees the filled times after
            // the call.
            if (DateUtil.IsEmpty(tokenInfo.CreateDateTime)) { tokenInfo.CreateDateTime = DateTime.Now; }
            sb.Append(GetFieldValueSql(tokenInfo.CreateDateTime)).Append(",");
            // A missing expiry defaults to creation plus 7200 seconds, so a token created at
            // 10:00:00 expires at 12:00:00.
            if (DateUtil.IsEmpty(tokenInfo.ExpireDateTime)) { tokenInfo.ExpireDateTime = tokenInfo.CreateDateTime.AddSeconds(7200); }
            sb.Append(GetFieldValueSql(tokenInfo.ExpireDateTime)).Append(",");
            // TokenType is written as an unquoted number.
            sb.Append("").Append(tokenInfo.TokenType).Append(",");
            sb.Append("'").Append(GetFieldValueSql(tokenInfo.Remark)).Append("'");
            // The value returned by ExecuteIdentity becomes the model's AutoID and the method's
            // return value.
            tokenInfo.AutoID = DBAccessor.ExecuteIdentity(string.Format(SQL_INSERT, sb));
            return tokenInfo.AutoID;
        }

        public virtual bool UpdateToken(TokenModel tokenInfo)
        {
            // Rewrites every column and applies the same time defaults as AddToken.
            StringBuilder sb = new StringBuilder("update Cat_Token set ");
            sb.Append("TokenOwner='").Append(GetFieldValueSql(tokenInfo.TokenOwner)).Append("',");
            sb.Append("Token='").Append(GetFieldValueSql(tokenInfo.Token)).Append("',");
            if (DateUtil.IsEmpty(tokenInfo.CreateDateTime)) { tokenInfo.CreateDateTime = DateTime.Now; }
            sb.Append("CreateDateTime=").Append(GetFieldValueSql(tokenInfo.CreateDateTime)).Append(",");
            if (DateUtil.IsEmpty(tokenInfo.ExpireDateTime)) { tokenInfo.ExpireDateTime = tokenInfo.CreateDateTime.AddSeconds(7200); }
            sb.Append("ExpireDateTime=").Append(GetFieldValueSql(tokenInfo.ExpireDateTime)).Append(",");
            sb.Append("TokenType=").Append(tokenInfo.TokenType).Append(",");
            sb.Append("Remark='").Append(GetFieldValueSql(tokenInfo.Remark)).Append("'");
            // Rows are matched by owner only, so every row of that owner is overwritten whatever
            // its TokenType, and the owner cannot be renamed through this method.
            sb.Append(" where TokenOwner='").Append(GetFieldValueSql(tokenInfo.TokenOwner)).Append("'");
            // Returns true when DBAccessor reports at least one affected row. If the owner has no
            // row, the result is false and nothing is inserted.
            return (DBAccessor.ExecuteNonQuery(sb.ToString()) > 0);
        }

        public virtual bool DeleteToken(string owner)
        {
            // Removes every token of the owner, whatever its type, and returns true when the
            // result is nonzero.
            return (DBAccessor.ExecuteNonQuery(string.Format("delete from Cat_Token where TokenOwner = '{0}'", GetFieldValueSql(owner))) != 0);
        }

        public virtual int DeleteExpireToken()
        {
            // Deletes rows whose expiry lies before the current local time and returns the count
            // from ExecuteNonQuery. Rows with a NULL ExpireDateTime fail the comparison and are
            // kept.
            return DBAccessor.ExecuteNonQuery(string.Format("delete from Cat_Token where ExpireDateTime < {0}", GetFieldValueSql(DateTime.Now)));
        }

        #endregion
    }
}
