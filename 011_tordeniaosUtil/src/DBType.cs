namespace tordenia.os.Util
{
    public enum DBType
    {
        /// <summary>
        /// Default is 0, so an unset field reads as Default.
        /// </summary>
        Default = 0,
        Pls = 1,
        Brirafen = 2,
        /// <summary>
        /// 本地库
        /// </summary>
        Local = 3,
        /// <summary>
        /// 主库: the console's WebSocket communicator reads uploads from the main database, which is the default one
        /// </summary>
        Main = Default
    }
}
