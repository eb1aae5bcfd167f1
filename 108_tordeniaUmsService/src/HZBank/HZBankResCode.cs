/*
 * Result-code constants for HZBank replies, with a mapping from the bank's string code to the
 * system's integer code.
 */
namespace tordenia.UmsService.HZBank
{
    public class HZBankResCode
    {
        public const string SUCCESS = "0000";

        public const int Doing = 1;

        public const int Refunding = 3;
        public const int RefundSuccess = 4;
        public const string ERROR = "9999";

        /// <summary>
        /// Only "0000" maps to 0; every other code, including "9999" and null, falls through to 1.
        /// </summary>
        public static int ToSystemCode(string code)
        {
            int result = 1;
            switch (code)
            {
                case SUCCESS:
                    result = 0;
                    break;
            }
            return result;
        }
    }
}
