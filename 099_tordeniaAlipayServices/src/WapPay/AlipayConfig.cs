// Written for the build: the Alipay settings the park client's WAP pay notice (057 AlipayWapPayNotifyController) queries
// a trade with, as one instance: the app id and merchant key file of AlipayConfig.
namespace tordenia.AlipayServices.WapPay
{
    public class AlipayConfig
    {
        private static readonly AlipayConfig instance = new AlipayConfig();

        public static AlipayConfig Instance()
        {
            return instance;
        }

        public string AppID
        {
            get { return tordenia.AlipayServices.AlipayConfig.AppID; }
        }

        public static string MerchantPrivateKey
        {
            get { return tordenia.AlipayServices.AlipayConfig.MerchantPrivateKey; }
        }
    }
}
