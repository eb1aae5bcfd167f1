/*
 * Base for background jobs given a ControllerManager; subclasses implement Work, and may override
 * the empty Close.
 */
namespace ALROREN.Monitor.Models
{
    public abstract class WorkBase
    {

        /// <summary>
        /// 控制器管理器
        /// </summary>
        internal ControllerManager ControllerManager { get; set; }

        public WorkBase()
        {
        }

        public abstract void Work();

        public virtual void Close()
        {
        }
    }
}
