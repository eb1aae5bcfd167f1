namespace tordenia.os.Communicator.Communicate
{
    /// <summary>
    /// 表示当客户端未连接服务器时，调用相关的方法而引发的异常。
    /// </summary>
    public class ClientOfflineException : System.Exception
    {
        /// <summary>
        /// 初始化 ClientOfflineException 类的新实例。
        /// </summary>
        public ClientOfflineException()
            : base("客户端不在线，请稍后重试")
        {

        }

        /// <summary>
        /// 具有对导致此异常的内部异常的引用的 ClientOfflineException 类的新实例。 
        /// </summary>
        /// <param name="innerException">导致当前异常的异常</param>
        public ClientOfflineException(System.Exception innerException)
            : base("客户端不在线，请稍后重试", innerException)
        {

        }
    }
}
