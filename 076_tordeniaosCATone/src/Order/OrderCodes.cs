// The codes and the string helper OrderBusiness uses and no file of the tree holds, written from their callers.
using System.Text.RegularExpressions;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// Pay_Order.NoticeParkResult: the numbers the park-pay search pages (033) and the DAO's queries (005) give them.
    /// </summary>
    public enum CaCenterNoticeType
    {
        NoticeCompleted = 1,
        NoticeError = 2,
        StartRefund = 3,
        OpenInvoice = 6,
    }

    /// <summary>
    /// The car park's "isInPark" answer for a monthly card (number set here: the code names none; a missing answer reads 0).
    /// </summary>
    public enum IsInPark_Enum
    {
        OUT = 0,
        IN = 1,
    }

    /// <summary>
    /// Error codes of SyncOrderByLicensePlate (numbers set here: the code names none; 1 is the plain failure).
    /// </summary>
    public enum AutoChargeReceipt
    {
        AnonymousUsers = 2,
        Has_Not_Binded_LicensePlate = 3,
    }

    /// <summary>
    /// Error codes of LockPay (numbers set here: the code names none; 1 is the plain failure).
    /// </summary>
    public enum RePayErrCode
    {
        LicensePlateIsNull = 2,
        OrderIsPaying = 3,
    }

    public static class SqlKeyExtensions
    {
        static readonly Regex SqlKey = new Regex(@"'|;|--|/\*|\*/|\b(exec|execute|insert|select|delete|update|drop|truncate|alter|create|declare|xp_\w*)\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// The text with SQL key words and quote/comment/statement marks taken out, before it is sent on.
        /// </summary>
        public static string RemoveSqlKey(this string value)
        {
            return value == null ? null : SqlKey.Replace(value, "");
        }
    }
}
