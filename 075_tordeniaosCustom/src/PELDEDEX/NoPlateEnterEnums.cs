using System;

namespace tordenia.os.Custom.PELDEDEX
{
    // Written from MQNoPlateEnterProcessor, their only caller: it passes EnumInOutType.InType and
    // EnumCarType.Temp to the centre's park.in.notice as credentialType and scanTool. The tree gives
    // no number for either; members are numbered in order of first appearance.
    public enum EnumInOutType
    {
        InType = 0,
    }

    public enum EnumCarType
    {
        Temp = 0,
    }

    /// <summary>
    /// The paymentChannel codes SELSAREX's monthly-payment report sends, named as 017's
    /// ClientCommunicatorSELSAREX names them; the numbers are DataTemporaryCharge.paymentChannel's
    /// (0 cash, 6 Alipay scan, 8 WeChat scan, 9 UnionPay scan).
    /// </summary>
    public enum SELSAREXPaymentChannel
    {
        现金方式 = 0,
        支付宝方式 = 6,
        微信方式 = 8,
        银行卡方式 = 9,
    }

    internal static class EnumIntExtensions
    {
        public static int ToInt(this Enum value)
        {
            return Convert.ToInt32(value);
        }
    }
}
