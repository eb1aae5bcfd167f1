namespace tordenia.os.Util
{
    /// <summary>
    /// The kinds of a multipart field (TordeNia.Common.HttpPostData.Type, an int): 0 text and 1 the file at path Value,
    /// as HttpHelper's multipart post reads them; 2 (a guess: the tree gives no number) a file given as "name;base64".
    /// </summary>
    public static class HttpPostDataType
    {
        public const int text = 0;
        public const int file = 1;
        public const int base64File = 2;
    }
}
