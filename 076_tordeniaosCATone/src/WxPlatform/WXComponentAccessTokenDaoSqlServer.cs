/*
 * Stores WeChat component access tokens keyed by AppID in Cat_WXComponentAccessTokenInfo. GetModel
 * reads the row for an AppID. Add inserts a new row, and Update overwrites the token, expiry and
 * time of existing rows with that AppID. Values are bound through DBAccessor conditions or
 * positional parameters, and Add and Update clear the parameters after running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;


namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// WXComponentAccessTokenDao 数据库访问类
    /// </summary>
    public class WXComponentAccessTokenDaoSqlServer : DaoBase, WXComponentAccessTokenDao, DBResultSetProcessor
    {
        #region SQL

        /// <summary>
        /// TOP 1 returns one row even if several share the AppID. With no ORDER BY, which row comes
        /// back is not fixed.
        /// </summary>
        private const String SQL_GET_ACCESS_TOKEN_BY_APPID = "SELECT TOP 1 * FROM Cat_WXComponentAccessTokenInfo WHERE AppID = @AppID";
        private const String SQL_ADD_ACCESS_TOKEN = "INSERT INTO Cat_WXComponentAccessTokenInfo(AppID,ComponentAccessToken,ExpiresIn,AccessTokenTime)"
                                         + " VALUES(@AppID,@ComponentAccessToken,@ExpiresIn,@AccessTokenTime)";
        private const String SQL_UPDATE_ACCESS_TOKEN = "UPDATE Cat_WXComponentAccessTokenInfo SET ComponentAccessToken =@ComponentAccessToken,ExpiresIn =@ExpiresIn,AccessTokenTime =@AccessTokenTime  WHERE AppID = @AppID";

        #endregion

        #region DBResultSetProcessor

        /// <summary>
        /// Virtual, so subclasses can replace the mapping. A NULL AppId or token becomes an empty
        /// string, while ExpiresIn and AccessTokenTime must be non-NULL to convert.
        /// </summary>
        public new virtual object ProcessResultSet(DataRow row)
        {
            WXComponentAccessTokenModel model = new WXComponentAccessTokenModel();

            model.AppId = row["AppId"].ToString();
            model.ComponentAccessToken = row["ComponentAccessToken"].ToString();
            model.ExpiresIn = Convert.ToInt32(row["ExpiresIn"]);
            model.AccessTokenTime = Convert.ToDateTime(row["AccessTokenTime"]);
 
            return model;
        }
        #endregion

        #region 操作函数实现

        /// <summary>
        /// Returns null when no row has the given appId.
        /// </summary>
        public WXComponentAccessTokenModel GetModel(String appId)
        {
            DBAccessor.AddCondition("@AppId", appId);

            List<WXComponentAccessTokenModel> data = DBAccessor.Query<WXComponentAccessTokenModel>(SQL_GET_ACCESS_TOKEN_BY_APPID, this, 0);

            return data.FirstOrDefault();
        }

        /// <summary>
        /// Inserts a new row without checking for an existing AppID.
        /// </summary>
        public void Add(WXComponentAccessTokenModel msg)
        {
            DBAccessor.CreateParameters(4);

            DBAccessor.AddParameters(0, "@AppId", msg.AppId);
            DBAccessor.AddParameters(1, "@ComponentAccessToken", msg.ComponentAccessToken);
            DBAccessor.AddParameters(2, "@ExpiresIn", msg.ExpiresIn);
            DBAccessor.AddParameters(3, "@AccessTokenTime", msg.AccessTokenTime);


            DBAccessor.ExecuteNonQuery(SQL_ADD_ACCESS_TOKEN);
            DBAccessor.ClearParameters();
        }

        /// <summary>
        /// Changes nothing when no row has the AppID; it never inserts one.
        /// </summary>
        public void Update(WXComponentAccessTokenModel msg)
        {
            DBAccessor.CreateParameters(4);

            DBAccessor.AddParameters(0, "@ComponentAccessToken", msg.ComponentAccessToken);
            DBAccessor.AddParameters(1, "@ExpiresIn", msg.ExpiresIn);
            DBAccessor.AddParameters(2, "@AccessTokenTime", msg.AccessTokenTime);
            DBAccessor.AddParameters(3, "@AppId", msg.AppId);


            DBAccessor.ExecuteNonQuery(SQL_UPDATE_ACCESS_TOKEN);
            DBAccessor.ClearParameters();
        }
        #endregion
    }
}
