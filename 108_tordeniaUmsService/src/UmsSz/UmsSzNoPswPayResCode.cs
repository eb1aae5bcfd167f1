/*
 * Maps a UmsSzNoPswPay result code to the system code: only "00" gives ResCode.SUCCESS, while
 * "09", "999", null and any other string give ResCode.ERROR.
 */
namespace tordenia.UmsService.UmsSz
{
    public class UmsSzNoPswPayResCode
    {
        public const string SUCCESS = "00";
        public const string Doing="09";
        public const string ERROR = "999";

        public static int ToSystemCode(string code)
        {
            int systemCode = ResCode.ERROR;
            switch (code)
            {
                case SUCCESS:
                    systemCode = ResCode.SUCCESS;
                    break;
            }
            return systemCode;
        }
    }
}
