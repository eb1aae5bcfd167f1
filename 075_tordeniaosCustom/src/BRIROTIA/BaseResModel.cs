/*
 * Generic response envelopes that start as failures, with resCode "-1" and a default message;
 * QLResModel holds its payload in result and ResModel in data.
 */
namespace tordenia.os.Custom.BRIROTIA
{
    #region 清logic返回参数
    public class QLResModel<T> : BaseResModel
        where T : RetModel, new()
    {
        public QLResModel()
        {
            resCode = "-1";
            resMsg = "未知错误";
            // The new() constraint lets the payload be built here, so result is non-null until a
            // caller replaces it.
            result = new T();
        }

        public T result { get; set; }
    }
    #endregion

    #region 华为ROMA返回参数
    /// <summary>
    /// 带泛型返回类
    /// </summary>
    public class ResModel<T> : BaseResModel
        where T : RetModel, new()
    {
        public ResModel()
        {
            resCode = "-1";
            resMsg = "未知错误";
            data = new T();
        }

        private T _data;

        public T data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
    #endregion
}
