/*
 * SafeCode returns the given string as it is, with no characters changed.
 */
namespace TordeNia.CardSystem.Function
{
    public class UBB
    {
        /// <summary>
        /// 安全HTML代码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string SafeCode(string str)
        {
            return str;
        }


    }

}
