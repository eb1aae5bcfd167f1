namespace ALROREN.Pub.Face
{
    /// <summary>
    /// 请求参数基类
    /// </summary>
    public abstract class RequestBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        protected RequestBase()
        {
        }
    }
}
