namespace ALROREN.Pub.Face
{
    /// <summary>
    /// Response
    /// </summary>
    public abstract class ResponseBase
    {
        /// <summary>
        /// ResponseBase.
        /// </summary>
        public ResponseBase(int code)
        {
            // Both constructors require a code; the message stays null unless given.
            this.Code = code;
        }

        /// <summary>
        /// ResponseBase.
        /// </summary>
        public ResponseBase(int code,string message)
        {
            this.Code = code;
            this.Message = message;
        }

        /// <summary>
        /// 响应码
        /// </summary>
        public int Code { set; get; }

        /// <summary>
        /// 响应消息
        /// </summary>
        public string Message { set; get; }

    }
}
