namespace tordenia.AlipayServices
{
    /// <summary>
    /// 字符串截取: at most length characters (null stays null)
    /// </summary>
    internal class StringUtil
    {
        public static string SubString(string text, int length)
        {
            if (text == null || text.Length <= length) return text;
            return text.Substring(0, length);
        }
    }
}
