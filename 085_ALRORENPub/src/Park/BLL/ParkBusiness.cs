// Written for the build: the park business the client's Alipay WAP notice (057) calls, over the park's own order layer
// (005 OrderBusiness) and 011's MD5.
using tordenia.os.Park.Order;
using tordenia.os.Util;
using PayType = ALROREN.Center.WSModel.PayType;

namespace ALROREN.Park.BLL
{
    public class Pay_Order
    {
        private static readonly Pay_Order instance = new Pay_Order();

        public static Pay_Order Instance()
        {
            return instance;
        }

        /// <summary>Drops the fee worked out for the credential (plate or card), as park.charge.cancel does with no order.</summary>
        public int CancelOrder(string credential, PayType payType)
        {
            return new OrderBusiness().CancelPay((tordenia.os.Common.PayType)(int)payType, string.Empty, credential);
        }
    }

    public class Calc_ParkingCharge
    {
        /// <summary>The MD5 of the text, as lower-case hex.</summary>
        public static string getMd5Hash(string input)
        {
            return SecurityUtil.Md5Hash(input);
        }
    }
}
