/*
 * Base for packet handlers that can be linked in a chain. Subclasses implement Process, and Next
 * stores the following handler, though nothing here forwards packages to it.
 */
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AM.Monitor.Handlers
{
    public abstract class HandlerBase : IProcess
    {
        #region property
        private HandlerBase _next;
        #endregion

        #region IProcess 成员
        public abstract void Process(TordeNia.CardSystem.Server.Packages.Package package);

        public HandlerBase Next
        {
            get
            {
                return _next;
            }
            set
            {
                _next = value;
            }
        }
        #endregion
    }
}
