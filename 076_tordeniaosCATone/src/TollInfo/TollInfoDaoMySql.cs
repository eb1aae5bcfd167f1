/*
 * Reuses the SQL Server notice DAO and adds a MySQL table definition for Cat_TollInfo.
 */
namespace tordenia.os.CATone.TollInfo
{
    public partial class TollInfoDaoMySql : TollInfoDaoSqlServer
    {
        #region SQL定义
        /// <summary>
        /// Uses CREATE TABLE IF NOT EXISTS in place of the sysobjects check, and AUTO_INCREMENT
        /// with a separate primary key clause in place of IDENTITY.
        /// </summary>
        private const string MYSQL_CREATE = @"
            CREATE TABLE IF NOT EXISTS Cat_TollInfo (
	            AutoID bigint AUTO_INCREMENT NOT NULL,  /*--自动编号*/
	            InfoType int,							/*--信息类型*/
	            Title varchar(256),						/*--标题*/
	            Content varchar(1024),					/*--说明*/
	            CreateUser int,							/*--发布人*/
	            CreateTime datetime,					/*--发布时间*/
	            StartTime datetime,						/*--有效期开始时间*/
	            EndTime datetime,						/*--有效期结束时间*/
	            IsValid bit,							/*--有效性*/
	            PicPath varchar(512),					/*--图片存放路径*/
	            AllReceive bit,							/*--是否所有接收人*/
 				primary key(autoid))
            ";

#endregion
#region TollInfoDao 成员

        #endregion
    }
}
