/*
 * Maps an intercom status code (1 to 6) to its display name; any other code, including 0 and
 * negatives, falls through to the default unknown name.
 */
namespace tordenia.os.CATone.IntercomRecord
{
    public class IntercomRecordUtil
    {
        public static string GetIntercomStatusName(int status)
        {
            string modeName = "未知";
            switch (status)
            {
                case 1:
                    modeName = "完成";
                    break;
                case 2:
                    modeName = "呼叫中";
                    break;
                case 3:
                    modeName = "接通中";
                    break;
                case 4:
                    modeName = "通话中";
                    break;
                case 5:
                    modeName = "呼叫失败";
                    break;
                case 6:
                    modeName = "忽略";
                    break;
            }
            return modeName;
        }
    }
}
