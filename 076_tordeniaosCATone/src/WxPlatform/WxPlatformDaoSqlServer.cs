// Written for the build: the SQL Server data access WxPlatformDao names, which stood nowhere. The tree gives no tables
// for it but Cat_WXComponentAccessTokenInfo (kept through WXComponentAccessTokenDao), so the platform's own data sits in
// Cat_WxPlatformInfo (one row per platform appId: verify ticket, pre-auth code), Cat_WxAuthorizerInfo (one row per
// appId and authorizer appId: authorization code, authorizer tokens) and Cat_WXPublicAccount (one row per account appId),
// with the models' member names as columns. Values go in as parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// Every public method reduces to a key dictionary and a value dictionary handed to Insert,
    /// Upsert, Execute, Count or Select. The dictionary keys become both column names and
    /// @-parameter names, so each key must be a real column. Component access tokens are the
    /// exception and go through WXComponentAccessTokenDao.
    /// </summary>
    public class WxPlatformDaoSqlServer : DaoBase, WxPlatformDao
    {
        /// <summary>
        /// Values reads each name here as a public property of the model, and the name is written
        /// as a column of Cat_WxAuthorizerInfo; if the model lacks a name, GetProperty returns null
        /// and Values throws.
        /// </summary>
        private static readonly string[] AuthorizerColumns = { "PreAuthCode", "AuthStatus", "AuthCreateTimetamp", "AuthCreateTime",
            "AuthorizationCode", "AuthorizationCodeExpiresIn", "AuthorizationCodeCTime",
            "AuthorizerAccessToken", "AuthorizerAccessTokenExpiresIn", "AuthorizerRefreshToken", "AuthorizerAccessTokenTime" };
        /// <summary>
        /// CodeColumns and TokenColumns are subsets of AuthorizerColumns, so updating codes or
        /// tokens leaves the other authorizer columns as they were.
        /// </summary>
        private static readonly string[] CodeColumns = { "AuthorizationCode", "AuthorizationCodeExpiresIn", "AuthorizationCodeCTime" };
        private static readonly string[] TokenColumns = { "AuthorizerAccessToken", "AuthorizerAccessTokenExpiresIn", "AuthorizerRefreshToken", "AuthorizerAccessTokenTime" };
        private static readonly string[] PublicAccountColumns = { "NickName", "HeadImg", "ServiceTypeInfo", "VerifyTypeInfo", "UserName",
            "PrincipalName", "Alias", "OpenStore", "OpenScan", "OpenPay", "OpenCard", "OpenShake", "QrCodeUrl" };

        #region WxPlatform
        public int AddPlatformInfo(WxPlatformInfoModel platformInfo)
        {
            // A plain insert with no existence check; UpdateVerifyTicket is the path that also
            // updates an existing row.
            return Insert("Cat_WxPlatformInfo", Values(platformInfo, "AppId", "VerifyTicket", "VerifyTickeTime", "VerifyTicketTimestamp"));
        }

        public WxPlatformInfoModel GetPlatformInfo(string appId)
        {
            return Select<WxPlatformInfoModel>("SELECT AppId,VerifyTicket,VerifyTickeTime,VerifyTicketTimestamp FROM Cat_WxPlatformInfo WHERE AppId=@AppId",
                "@AppId", appId).FirstOrDefault();
        }

        public int DeletePlatformInfo(string appId)
        {
            return Execute("DELETE FROM Cat_WxPlatformInfo WHERE AppId=@AppId", Key(appId));
        }

        public int ExistsPlatformInfo(string appId)
        {
            // Returns a count, not a flag: 0 when the AppId is absent, and above 1 only if several
            // rows share it.
            return Count("Cat_WxPlatformInfo", Key(appId));
        }

        public int UpdateVerifyTicket(WXComponentVerifyTicketModel verifyTicketModel)
        {
            // VerifyTickeTime is stamped with local server time, while VerifyTicketTimestamp keeps
            // the model's CreateTime as received.
            return Upsert("Cat_WxPlatformInfo", Key(verifyTicketModel.AppId), new Dictionary<string, object>
            {
                { "VerifyTicket", verifyTicketModel.ComponentVerifyTicket },
                { "VerifyTicketTimestamp", verifyTicketModel.CreateTime },
                { "VerifyTickeTime", DateTime.Now },
                { "InfoType", verifyTicketModel.InfoType },
            });
        }

        public WXComponentVerifyTicketModel GetVerifyTicket(string appId)
        {
            // The aliases rename columns to the model's member names, because RowMapper matches
            // columns to properties by exact name.
            return Select<WXComponentVerifyTicketModel>("SELECT AppId,VerifyTicket AS ComponentVerifyTicket,VerifyTicketTimestamp AS CreateTime,InfoType " +
                "FROM Cat_WxPlatformInfo WHERE AppId=@AppId", "@AppId", appId).FirstOrDefault();
        }
        #endregion

        #region AccessToken
        public int UpdateAccessToken(WXComponentAccessTokenModel accessToken)
        {
            WXComponentAccessTokenDao tokenDao = ObjectFactory.GetDao<WXComponentAccessTokenDao>();
            // Looks the token up first and then adds or updates; the method returns 1 either way,
            // so the result carries no row count.
            if (tokenDao.GetModel(accessToken.AppId) == null)
                tokenDao.Add(accessToken);
            else
                tokenDao.Update(accessToken);
            return 1;
        }

        public WXComponentAccessTokenModel GetAccessToken(string appId)
        {
            return ObjectFactory.GetDao<WXComponentAccessTokenDao>().GetModel(appId);
        }

        public int UpdateAuthorizerAccessToken(WXAuthorizerAccessTokenModel authAccessToken)
        {
            // Only the four token columns are written; when the key pair is new, the inserted row
            // gets just these plus the two keys.
            return Upsert("Cat_WxAuthorizerInfo", Keys(authAccessToken.AppId, authAccessToken.AuthorizerAppId), Values(authAccessToken, TokenColumns));
        }

        public WXAuthorizerAccessTokenModel GetAuthorizerAccessToken(string appId, string authorizerAppId)
        {
            return SelectAuthorizer<WXAuthorizerAccessTokenModel>(appId, authorizerAppId).FirstOrDefault();
        }

        public int UpdatePreAuthCode(WXComponentPreAuthCodeModel preAuthCode)
        {
            return Upsert("Cat_WxPlatformInfo", Key(preAuthCode.AppId), new Dictionary<string, object>
            {
                { "PreAuthCode", preAuthCode.PreAuthCode },
                { "PreAuthCodeExpiresIn", preAuthCode.ExpiresIn },
                { "PreAuthCodeTime", preAuthCode.PreAuthCodeTime },
            });
        }

        public WXComponentPreAuthCodeModel GetPreAuthCode(string appId)
        {
            // Missing rows and rows without a pre-auth code both yield null, and the alias maps
            // PreAuthCodeExpiresIn onto ExpiresIn.
            return Select<WXComponentPreAuthCodeModel>("SELECT AppId,PreAuthCode,PreAuthCodeExpiresIn AS ExpiresIn,PreAuthCodeTime " +
                "FROM Cat_WxPlatformInfo WHERE AppId=@AppId AND PreAuthCode IS NOT NULL", "@AppId", appId).FirstOrDefault();
        }
        #endregion

        #region AuthorizerInfo
        public int AddAuthorizerInfo(WxAuthorizerInfoModel authorizerInfo)
        {
            var values = Keys(authorizerInfo.AppId, authorizerInfo.AuthorizerAppId);
            // Keys go in first and the authorizer columns after; Dictionary.Add throws if a column
            // name repeats AppId or AuthorizerAppId.
            foreach (var v in Values(authorizerInfo, AuthorizerColumns)) values.Add(v.Key, v.Value);
            return Insert("Cat_WxAuthorizerInfo", values);
        }

        public WxAuthorizerInfoModel GetAuthorizerInfo(string appId, string authorizerAppId)
        {
            return SelectAuthorizer<WxAuthorizerInfoModel>(appId, authorizerAppId).FirstOrDefault();
        }

        public int UpdateAuthorizerInfo(WxAuthorizerInfoModel authorizerInfo)
        {
            // Every column in AuthorizerColumns is written from the model, including members the
            // caller never set.
            return Upsert("Cat_WxAuthorizerInfo", Keys(authorizerInfo.AppId, authorizerInfo.AuthorizerAppId), Values(authorizerInfo, AuthorizerColumns));
        }

        public List<WxAuthorizerInfoModel> GetAuthorizerInfoList(string appId)
        {
            // An unknown appId gives an empty list rather than null; rows come back in AutoID
            // order.
            return Select<WxAuthorizerInfoModel>("SELECT * FROM Cat_WxAuthorizerInfo WHERE AppId=@AppId ORDER BY AutoID", "@AppId", appId);
        }

        public int DeleteAuthorizerInfo(string appId, string authorizerAppId)
        {
            return Execute("DELETE FROM Cat_WxAuthorizerInfo WHERE AppId=@AppId AND AuthorizerAppId=@AuthorizerAppId", Keys(appId, authorizerAppId));
        }

        public int ExistsAuthorizerInfo(string appId, string authorizerAppId)
        {
            return Count("Cat_WxAuthorizerInfo", Keys(appId, authorizerAppId));
        }
        #endregion

        #region 授权码 / 授权信息
        public int UpdateAuthorizationCode(WXAuthorizationCodeModel model)
        {
            return Upsert("Cat_WxAuthorizerInfo", Keys(model.AppId, model.AuthorizerAppId), Values(model, CodeColumns));
        }

        public WXAuthorizationCodeModel GetAuthorizationCode(string appId, string authorizerAppId)
        {
            return SelectAuthorizer<WXAuthorizationCodeModel>(appId, authorizerAppId).FirstOrDefault();
        }

        public int UpdateAuthorizationInfo(WXAuthorizationInfoModel model)
        {
            // Writes the three code columns and the four token columns in one statement.
            return Upsert("Cat_WxAuthorizerInfo", Keys(model.AppId, model.AuthorizerAppId), Values(model, CodeColumns.Concat(TokenColumns).ToArray()));
        }

        public WXAuthorizationInfoModel GetAuthorizationInfo(string appId, string authorizerAppId)
        {
            return SelectAuthorizer<WXAuthorizationInfoModel>(appId, authorizerAppId).FirstOrDefault();
        }
        #endregion

        #region 公众号相关
        public int SaveWXPublicAcountInfo(WXPublicAccountModel publicAcount)
        {
            return Upsert("Cat_WXPublicAccount", Key(publicAcount.AppId), Values(publicAcount, PublicAccountColumns));
        }

        public WXPublicAccountModel GetWXPublicAcountInfo(string appId)
        {
            // SELECT * relies on RowMapper, which skips columns that have no same-named writable
            // property.
            return Select<WXPublicAccountModel>("SELECT * FROM Cat_WXPublicAccount WHERE AppId=@AppId", "@AppId", appId).FirstOrDefault();
        }
        #endregion

        #region 数据访问
        private static Dictionary<string, object> Key(string appId)
        {
            return new Dictionary<string, object> { { "AppId", appId } };
        }

        private static Dictionary<string, object> Keys(string appId, string authorizerAppId)
        {
            return new Dictionary<string, object> { { "AppId", appId }, { "AuthorizerAppId", authorizerAppId } };
        }

        /// <summary>
        /// The named members' values, read off the model.
        /// </summary>
        private static Dictionary<string, object> Values(object model, params string[] names)
        {
            // Properties are looked up by exact name; Values(m, "AppId", "VerifyTicket") returns {
            // AppId: m.AppId, VerifyTicket: m.VerifyTicket }.
            return names.ToDictionary(n => n, n => model.GetType().GetProperty(n).GetValue(model, null));
        }

        private List<T> SelectAuthorizer<T>(string appId, string authorizerAppId) where T : new()
        {
            // @AuthorizerAppId must be registered before Select adds @AppId and runs the query;
            // adding it after Select would miss the statement.
            DBAccessor.AddCondition("@AuthorizerAppId", authorizerAppId);
            return Select<T>("SELECT * FROM Cat_WxAuthorizerInfo WHERE AppId=@AppId AND AuthorizerAppId=@AuthorizerAppId", "@AppId", appId);
        }

        private List<T> Select<T>(string sql, string name, object value) where T : new()
        {
            DBAccessor.AddCondition(name, value);
            List<T> list = DBAccessor.Query<T>(sql, new RowMapper<T>(), 0);
            // ClearParameters runs only if Query returns normally.
            DBAccessor.ClearParameters();
            return list;
        }

        private int Count(string table, Dictionary<string, object> keys)
        {
            // For Keys("a", "b") on Cat_WxAuthorizerInfo the statement reads "SELECT COUNT(1) FROM
            // Cat_WxAuthorizerInfo WHERE AppId=@AppId AND AuthorizerAppId=@AuthorizerAppId".
            object count = Scalar("SELECT COUNT(1) FROM " + table + Where(keys), keys);
            // A null or DBNull scalar counts as 0.
            return (count == null || count == DBNull.Value) ? 0 : Convert.ToInt32(count);
        }

        private int Insert(string table, Dictionary<string, object> values)
        {
            // Columns and placeholders come from the same Keys sequence, so they line up; {AppId,
            // VerifyTicket} gives "INSERT INTO T(AppId,VerifyTicket)
            // VALUES(@AppId,@VerifyTicket)".
            return Execute(string.Format("INSERT INTO {0}({1}) VALUES({2})", table, string.Join(",", values.Keys),
                string.Join(",", values.Keys.Select(k => "@" + k))), values);
        }

        /// <summary>
        /// Updates the row the keys name, or inserts it when there is none.
        /// </summary>
        private int Upsert(string table, Dictionary<string, object> keys, Dictionary<string, object> values)
        {
            // all merges the keys into a copy of the values, so the fallback insert writes both; a
            // key wins over a value of the same name.
            var all = new Dictionary<string, object>(values);
            foreach (var k in keys) all[k.Key] = k.Value;
            // SET lists only the value columns and WHERE only the key columns; Key("x") with
            // {VerifyTicket} gives "UPDATE T SET VerifyTicket=@VerifyTicket WHERE AppId=@AppId".
            int ret = Execute(string.Format("UPDATE {0} SET {1}{2}", table, string.Join(",", values.Keys.Select(k => k + "=@" + k)), Where(keys)), all);
            // A result of 0 or less means no row matched, so the row is inserted instead; the
            // update and the insert run as two separate statements.
            return ret > 0 ? ret : Insert(table, all);
        }

        private static string Where(Dictionary<string, object> keys)
        {
            // Every caller here passes one or two keys, so the clause is never left empty.
            return " WHERE " + string.Join(" AND ", keys.Keys.Select(k => k + "=@" + k));
        }

        private int Execute(string sql, Dictionary<string, object> values)
        {
            // Each entry becomes a condition named "@" plus its key, matching the placeholders
            // built by Insert, Upsert and Where.
            foreach (var v in values) DBAccessor.AddCondition("@" + v.Key, v.Value);
            int ret = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return ret;
        }

        private object Scalar(string sql, Dictionary<string, object> values)
        {
            foreach (var v in values) DBAccessor.AddCondition("@" + v.Key, v.Value);
            object ret = DBAccessor.ExecuteScalar(sql);
            DBAccessor.ClearParameters();
            return ret;
        }

        /// <summary>
        /// Fills a model's members from the columns of the same name.
        /// </summary>
        private class RowMapper<T> : DBResultSetProcessor where T : new()
        {
            public object ProcessResultSet(DataRow row)
            {
                T model = new T();
                foreach (DataColumn column in row.Table.Columns)
                {
                    // GetProperty matches case-sensitively, so a column whose spelling differs
                    // from the property's is ignored.
                    var property = typeof(T).GetProperty(column.ColumnName);
                    // Columns without a writable property of the same name, and NULL values, are
                    // skipped, leaving the property at its default.
                    if (property == null || !property.CanWrite || row[column] == DBNull.Value)
                        continue;
                    // Nullable types are unwrapped because Convert.ChangeType can't target
                    // Nullable<T>; an int? property fed 5 gets ChangeType(5, int) = 5, and a value
                    // ChangeType can't convert throws.
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    property.SetValue(model, Convert.ChangeType(row[column], type), null);
                }
                return model;
            }
        }
        #endregion
    }
}
