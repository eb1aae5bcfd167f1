/*
 * Abstract base for package handlers: each subclass implements Process for a Package. The Next
 * reference lets handlers be linked one after another. A settable status feeds IsClose.
 */
using TordeNia.CardSystem.Server.Packages;
using TordeNia.ParkLotSystem.Common;

namespace TordeNia.ParkLotSystem.Server.Handlers
{
    public abstract class HandlerBase : IProcess
    {
        private HandlerBase next;

        public abstract void Process(Package package);

        /// <summary>
        /// Gets or sets the Next
        /// </summary>
        public HandlerBase Next
        {
            get
            {
                return this.next;
            }
            set
            {
                this.next = value;
            }
        }

        private SystemStatus _status;

        /// <summary>
        /// 状态
        /// </summary>
        public virtual SystemStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }


        /// <summary>
        /// 指示当前状态为关闭和正在关闭
        /// </summary>
        public virtual bool IsClose
        {
            get
            {
                // Both Closed and Closing count as closed, so a handler that is still shutting
                // down already reports IsClose as true.
                return this.Status == SystemStatus.Closed || this.Status == SystemStatus.Closing;
            }
        }
    }
}
