namespace PELVOTO.Charge.BeginTimeComputers
{
    /// <summary>
    /// 计费开始时间计算执行器
    /// </summary>
    public abstract class Handler
    {
        /// <summary>
        /// 下一个计算器
        /// </summary>
        protected Handler Successor;

        /// <summary>
        /// 处理
        /// </summary>
        /// <param name="context"></param>
        /// <param name="result"></param>
        public abstract void Handle(RequestContext context, TimeResult result);

        /// <summary>
        /// 传入下一个计算器
        /// </summary>
        /// <param name="successor"></param>
        public void SetSuccessor(Handler successor)
        {
            // A null successor ends the chain after this handler.
            Successor = successor;
        }
    }
}
