using System.Collections.Generic;

namespace tordenia.os.Communicator.WebSockets
{
    public abstract class CaWebSocketServerBase:ICaWebSocketServer
    {

        /// <summary>
        /// Processors are called in the order they were added; the same processor added twice is
        /// kept twice.
        /// </summary>
        public List<ICaWebSocketProcessor> Processors { get; private set; }

        public CaWebSocketServerBase()
        {
            Processors = new List<ICaWebSocketProcessor>();
        }

        /// <summary>
        /// 注册业务逻辑处理器
        /// </summary>
        /// <param name="processor"></param>
        public virtual void RegisterProcessor(ICaWebSocketProcessor processor)
        { 
            Processors.Add(processor);
        }

        /// <summary>
        /// 打开服务器端口
        /// </summary>
        /// <param name="port"></param>
        /// <param name="serverName"></param>
        /// <param name="isUseCertificate"></param>
        /// <param name="certificateFilePath"></param>
        /// <param name="certificatePassword"></param>
        /// <param name="serverSecurity"></param>
        /// <returns></returns>
        public abstract bool Open(int port, string serverName, 
            bool isUseCertificate = false,
            string certificateFilePath = "",
            string certificatePassword = "",
            string serverSecurity = "ssl");

        /// <summary>
        /// 关闭服务器端口
        /// </summary>
        public virtual void Close()
        {
            // Close clears all processors, so they must be registered again before the server is
            // opened again.
            Processors.Clear();
        }

        /// <summary>
        /// 向链接客户端发送消息（群发）
        /// </summary>
        /// <param name="message"></param>
        public abstract void SendMessage(string message);

        /// <summary>
        /// 向连接指定客户端发送消息
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="message"></param>
        public abstract void SendMessage(string clientId, string message);
    }
}
