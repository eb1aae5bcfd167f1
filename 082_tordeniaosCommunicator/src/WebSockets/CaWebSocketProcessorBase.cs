/*
 * Base for message processors that register themselves with the server passed to the constructor;
 * subclasses implement Process and may override the empty Close.
 */
namespace tordenia.os.Communicator.WebSockets
{
    public abstract class CaWebSocketProcessorBase : ICaWebSocketProcessor
    {
        public abstract bool Process(CaWebSocketMessage message);

        public ICaWebSocketServer Server { get; private set; }

        public CaWebSocketProcessorBase(ICaWebSocketServer server)
        {
            this.Server = server;
            server.RegisterProcessor(this);
        }

        public virtual void Close()
        { }

    }

}
