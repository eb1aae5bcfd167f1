namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 返回码 
    /// 接口返回码：银联智慧交通免密代扣 3 接口返回代码
    /// </summary>
    public class UmsNoPswPayResCode
    {
        ///<summary>
        /// 成功
        ///</summary>
        public const string SUCCESS = "00";
        ///<summary>
        /// 正在处理
        ///</summary> 
        public const string Doing = "09";
        ///<summary>
        /// 系统错误
        ///</summary> 
        public const string ERROR = "999";


        /// <summary>
        /// Only "00" maps to 0. "09", "999" and any other value, including null, map to 1, the same
        /// in-progress value as UmsParkingResCode.Doing.
        /// </summary>
        public static int ToSystemCode(string code)
        {
            return code == SUCCESS ? 0 : 1;
        }
    }
}
