namespace PELVOTO.Charge.BeginTimeComputers
{
    /// <summary>
    /// 计费开始时间计算器
    /// </summary>
    public abstract class BeginTimeComputer
    {
        /// <summary>
        /// 上下文
        /// </summary>
        protected RequestContext Context { get; private set; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="context"></param>
        public BeginTimeComputer(RequestContext context)
        {
            // Subclasses read the card and records from this context, so its IOContext must be set
            // before construction.
            this.Context = context;
        }

        /// <summary>
        /// 计算
        /// </summary>
        public abstract TimeResult Compute();
    }
}
