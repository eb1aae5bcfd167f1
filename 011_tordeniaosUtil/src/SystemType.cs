/*
 * Lists the system kinds BS and CS, and Undefined is zero, the default.
 */
namespace tordenia.os.Util
{
    public enum SystemType
    {
        BS = 2,
        CS = 1,
        Undefined = 0
    }
}
