/*
 * Converts UmsParking result codes into UmsResCode values and messages. Success arrives either as
 * the string "0000" or as the integer 0, so each form has its own ToSystemCode overload, and any
 * other value maps to UmsResCode.Doing. ToMsg reads the integer status codes 0 to 5 and returns a
 * Chinese status text.
 */
using tordenia.UmsService.Ums;

namespace tordenia.UmsService.UmsParking
{
    public class UmsParkingResCode
    {
        public const string SUCCESS = "0000";
        public const int SUCCESS2 = 0;

        public const int Doing = 1;
        public const int Refunding = 3;
        public const int RefundSuccess = 4;

        public const string ERROR = "999";
        public const int ERROR2 = 999;

        /// <summary>
        /// String form: only "0000" gives SUCCESS, while "0", "999" or null give Doing.
        /// </summary>
        public static int ToSystemCode(string code)
        {
            int c = UmsResCode.Doing;
            switch (code)
            {
                case SUCCESS:
                    c = UmsResCode.SUCCESS;
                    break;
                default:
                    c = UmsResCode.Doing;
                    break;
            }
            return c;
        }

        /// <summary>
        /// Integer form: 0 gives SUCCESS, while 999 (ERROR2), 1 or any other number gives Doing.
        /// </summary>
        public static int ToSystemCode(int code)
        {
            int c = UmsResCode.Doing;
            switch (code)
            {
                case SUCCESS2:
                    c = UmsResCode.SUCCESS;
                    break;
                default:
                    c = UmsResCode.Doing;
                    break;
            }
            return c;
        }

        /// <summary>
        /// Maps 0 to 5 to payment and refund states. 999 and every other number fall to the default
        /// "失败".
        /// </summary>
        public static string ToMsg(int code)
        {
            string msg = "失败";
            switch (code)
            {
                case SUCCESS2:
                    msg = "成功";
                    break;
                case Doing:
                    msg = "支付中";
                    break;
                case 2:
                    msg = "支付失败";
                    break;
                case 3:
                    msg = "退款中";
                    break;
                case RefundSuccess:
                    msg = "退款成功";
                    break;
                case 5:
                    msg = "退款失败";
                    break;
                default:
                    msg = "失败";
                    break;
            }
            return msg;
        }
    }
}
