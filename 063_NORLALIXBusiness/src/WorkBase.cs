/*
 * Abstract base class: each subclass must implement Work, and may override Close, which does
 * nothing by default.
 */
namespace NORLALIX.Business
{
    public abstract class WorkBase
    {
        public abstract void Work();

        public WorkBase() { }

        public virtual void Close()
        {
        }
    }
}
