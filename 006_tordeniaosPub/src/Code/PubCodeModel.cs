/*
 * Holds one configuration entry for a server and its database: the type ID and name, domain,
 * server address, database server, name and login, the authentication mode, a primary and a
 * secondary connection string, a category and a remark. Every property is a direct get/set over
 * its private field with no validation or conversion, so null strings and any integer pass through
 * unchanged.
 */
namespace tordenia.os.Pub.Code
{
    /// <summary>
    /// Has no constructor, so a new instance starts with ID and DBIntegrated at 0 and every string
    /// null; by the field note, 0 means integrated authentication.
    /// </summary>
    public class PubCodeModel
    {
        private int _ID;                //类型ID
        private string _Name;           //类型名称
        private string _Domain;         //区域名称
        private string _IP;             //服务器地址
        private string _DBServer;       //数据库
        private string _DBName;         //数据库名称
        private string _DBUser;         //数据库用户名
        private string _DBPassword;     //数据库密码
        /// <summary>
        /// Only the values 0 and 1 are given a meaning in the note, but nothing in this class
        /// rejects any other integer.
        /// </summary>
        private int _DBIntegrated;      //集成验证  （0集成  1混合）
        /// <summary>
        /// Nothing in this class builds this string from DBServer, DBName, DBUser and DBPassword or
        /// keeps it in step with them; each value is set on its own.
        /// </summary>
        private string _DBConnection;   //数据库连接字符串
        /// <summary>
        /// Unlike the int ID above, this category identifier is kept as a string.
        /// </summary>
        private string _CategoryID;     //管理类型（ID）
        private string _Remark;         //备注
        /// <summary>
        /// Kept separately from DBConnection and set independently of it.
        /// </summary>
        private string _SubDBConnection;//从数据库连接字符串
        /// <summary>
        /// 类型ID
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// 类型名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// 区域名称
        /// </summary>
        public string Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }
        /// <summary>
        /// 服务器地址
        /// </summary>
        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }
        /// <summary>
        /// 数据库服务器
        /// </summary>
        public string DBServer
        {
            get { return _DBServer; }
            set { _DBServer = value; }
        }

        /// <summary>
        /// 数据库名称
        /// </summary>
        public string DBName
        {
            get { return _DBName; }
            set { _DBName = value; }
        }
 
        /// <summary>
        /// 数据库用户名
        /// </summary>
        public string DBUser
        {
            get { return _DBUser; }
            set { _DBUser = value; }
        }
        /// <summary>
        /// 数据库密码
        /// </summary>
        public string DBPassword
        {
            get { return _DBPassword; }
            set { _DBPassword = value; }
        }
        /// <summary>
        /// 连接方式
        /// </summary>
        public int DBIntegrated
        {
            get { return _DBIntegrated; }
            set { _DBIntegrated = value; }
        }
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string DBConnection
        {
            get { return _DBConnection; }
            set { _DBConnection = value; }
        }
        /// <summary>
        /// 管理类型（ID）
        /// </summary>
        public string CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }
        /// <summary>
        /// 维护信息
        /// </summary>
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
        /// <summary>
        /// 从数据库连接字符串
        /// </summary>
        public string SubDBConnection
        {
            get { return _SubDBConnection; }
            set { _SubDBConnection = value; }
        }
        
    }
}
