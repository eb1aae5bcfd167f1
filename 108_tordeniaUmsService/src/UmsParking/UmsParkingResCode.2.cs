/*
 * Return codes for the parking settlement interface together with helpers that turn them into
 * internal integer codes and Chinese status text. String codes come from the gateway, for example
 * "0000" for success and "999" for error. The integer codes run from 0 (success) to 5, plus 999.
 */
namespace tordenia.UmsService.UmsParking
{
	/// <summary>
	///     返回码 
	/// 接口交易结果返回码为4位数，第一位“0”代表交易成功，返回码参见： 银联智慧交通停车结算 2.3 接口返回代码
	/// </summary>
	public class UmsParkingResCode
	{
        ///<summary>
        /// 成功
        ///</summary>
        public const string SUCCESS = "0000";
        ///<summary>
        /// 成功
        ///</summary>
	    public const int SUCCESS2 = 0;
        ///<summary>
        /// 正在处理
        ///</summary> 
        public const int Doing = 1;
        ///<summary>
        /// 正在退款
        ///</summary>
		public const int Refunding = 3;
        ///<summary>
        /// 退款成功
        ///</summary>
        public const int RefundSuccess = 4;
	    ///<summary>
	    /// 系统错误
	    ///</summary> 
        public const string ERROR = "999";
        ///<summary>
        /// 系统错误
        ///</summary>
	    public const int ERROR2 = 999;


	    /// <summary>
	    /// Only "0000" maps to 0; every other string, such as "999", maps to 1 (Doing).
	    /// </summary>
	    public static int ToSystemCode(string code)
	    {
	        return code == SUCCESS ? SUCCESS2 : Doing;
	    }

        /// <summary>
        /// Only 0 maps to 0; every other integer maps to 1.
        /// </summary>
        public static int ToSystemCode(int code)
        {
            return code == SUCCESS2 ? SUCCESS2 : Doing;
        }

	    public static string ToMsg(int code)
	    {
	        // The result starts as "失败" and is replaced only by the listed cases. Any other code,
	        // such as 999, returns this default.
	        string result = "失败";
            switch (code)
            {
                case SUCCESS2:
                    result = "成功";
                    break;
                case Doing:
                    result = "支付中";
                    break;
                case 2:
                    result = "支付失败";
                    break;
                case Refunding:
                    result = "退款中";
                    break;
                case 5:
                    result = "退款失败";
                    break;
            }
	        return result;
	    }
	}
}
