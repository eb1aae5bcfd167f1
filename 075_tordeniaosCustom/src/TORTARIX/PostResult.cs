namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// 接口返回
    /// </summary>
    public class PostResult
    {
        /// <summary>
        /// Status and Msg come back from the interface as given; Data stays a raw string and the
        /// caller must parse it.
        /// </summary>
        public int Status { set; get; }
        public string Msg { set; get; }
        public string Data { set; get; }

        /// <summary>
        /// 默认构造方法
        /// </summary>
        public PostResult()
        { }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="status">状态值</param>
        /// <param name="msg">返回值</param>
        /// <param name="data">传入data</param>
        public PostResult(int status, string msg, string data)
        {
            Status = status;
            Msg = msg;
            Data = data;
        }
    }
}
