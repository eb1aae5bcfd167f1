/*
 * Data access for Cat_TollInfo notices on SQL Server. Each statement is a string template
 * completed with String.Format and run through the inherited DBAccessor. Queries pass this class
 * as the result-set processor. SQL_CREATE creates the table only when sysobjects has no user table
 * of that name.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Pub;

namespace tordenia.os.CATone.TollInfo
{
    public partial class TollInfoDaoSqlServer : DaoBase, TollInfoDao, DBResultSetProcessor
    {
        #region SQL定义
        /// <summary>
        /// The left join keeps notices whose CreateUser has no Cat_User row, and UserName is then
        /// null.
        /// </summary>
        private const string SQL_GET = @"
            SELECT a.AutoID, a.InfoType, a.Title, a.Content, a.CreateUser
               , a.CreateTime, a.StartTime, a.EndTime, a.IsValid, a.PicPath, a.AllReceive
               ,b.UserName
            FROM Cat_TollInfo a left join Cat_User b on a.CreateUser=b.UserID";

        /// <summary>
        /// AutoID is left out of the column list because the table generates it, so {0} must hold
        /// ten values in the listed order.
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
        /// <summary>
        /// SQL_DEL's {0} and SQL_MODIFY's {1} take the whole WHERE condition, and SQL_MODIFY's {0}
        /// takes the set list.
        /// </summary>
        private const string SQL_DEL = @"
            delete from Cat_TollInfo where {0}";

        private const string SQL_MODIFY = @"
            Update Cat_TollInfo set {0} where {1}";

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

        #endregion

        #region TollInfoDao 成员

        /// <summary>
        /// 获取指定通知消息
        /// </summary>
        /// <returns></returns>
        public TollInfoModel GetTollInfo(int autoId, int userId)
        {
            TollInfoModel tollInfo = null;
            // Both creator and id must match, so a notice created by another user gives null, as
            // does an id with no row. Only the first row is kept.
            List<TollInfoModel> tollInfoList = DBAccessor.Query<TollInfoModel>(
                           String.Format("{0} WHERE CreateUser = {1} and AutoID={2}", SQL_GET, userId, autoId), this);
            if (tollInfoList.Count > 0)
            {
                tollInfo = tollInfoList[0];
            }

            return tollInfo;
        }

        /// <summary>
        /// 删除通知消息
        /// </summary>
        /// <returns></returns>
        public bool DelTollInfo(int nMsgId)
        {
            // For nMsgId 42 the statement becomes delete from Cat_TollInfo where AutoID = 42. The
            // method returns true for any affected-row count other than zero.
            string strCondition = string.Format("AutoID = {0}", nMsgId);

            return DBAccessor.ExecuteNonQuery(string.Format(SQL_DEL, strCondition)) != 0;
        }

        #endregion
    }
}
