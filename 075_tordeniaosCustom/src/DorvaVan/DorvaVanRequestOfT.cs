/*
 * Generic request wrapper pairing an authorization string with a payload p; the public constructor
 * substitutes a new T for a null argument.
 */
namespace tordenia.os.Custom.DorvaVan
{
    /// <summary>
    /// 广州ggtc数据大脑 - 请求基类
    /// </summary>
    public class DorvaVanRequest<T>
    where T:new()
    {
        private DorvaVanRequest()
        {
        }

        public DorvaVanRequest(T va)
        {
            if (va == null)
            {
                p = new T();
            }
            else
            {
                p = va;
            }

        }

        public string authorization{get;set;}
	

        public T p{get;set;}
	
    }
}
