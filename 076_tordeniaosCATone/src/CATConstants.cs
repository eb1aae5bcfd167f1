namespace tordenia.os.CATone
{
    /// <summary>
    /// CAT系统中使用的常量定义
    /// </summary>
    public class CATConstants
    {
        #region 操作类型
        /// <summary>
        /// 操作类型：增加
        /// </summary>
        public static int OPER_TYPE_ADD = 0x01;

        /// <summary>
        /// 操作类型：删除
        /// </summary>
        public static int OPER_TYPE_DEL = 0x02;

        /// <summary>
        /// 操作类型：修改
        /// </summary>
        public static int OPER_TYPE_MDF = 0x03;

        /// <summary>
        /// 操作类型：修改CAT密码
        /// </summary>
        public static int OPER_TYPE_MDF_CAT = 0x04;

        /// <summary>
        /// 操作类型：清零
        /// </summary>
        public static int OPER_TYPE_CLR = 0x05;  

        /// <summary>
        /// 操作类型：修改持卡人密码
        /// </summary>
        public static int OPER_TYPE_MDF_USR = 0x06;

        /// <summary>
        /// 操作类型：下发
        /// </summary>
        public static int OPER_TYPE_TST = 0x07;

        #endregion

        #region 功能点标识
        /// <summary>
        /// 持卡人信息表 
        /// </summary>
        public static string FUNCTIONAL_USER_INFO = "00000001";

        /// <summary>
        /// 子系统注册及管理功能点
        /// </summary> 
        public static string FUNCTIONAL_SUBSYSTEM_INFO = "00000002";

        /// <summary>
        /// 控制器注册及管理功能点
        /// </summary>
        public static string FUNCTIONAL_TORDENIACTRL = "10000001";

        #endregion
    }
}
