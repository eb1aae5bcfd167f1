/*
 * Defines a generic request envelope that pairs a request payload with the two values sent
 * alongside it. The constructor supplies a fresh default payload when none is given.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.Acss;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// T must have a parameterless constructor so the constructor can create a default payload.
    /// </summary>
    public class DORVIRELRequest<T> where T : new()
    {
        private string cnoValue;
        private string tnValue;
        private T pValue;

        private DORVIRELRequest()
        {

        }
        public DORVIRELRequest(T requestParams)
        {
            // Passing null yields a new T(), so p is not null right after construction. The public
            // setter can still assign null later.
            if (requestParams == null)
            {
                this.p = new T();
            }
            else
            {
                this.p = requestParams;
            }
        }

        /// <summary>
        /// 停车场编号
        /// </summary>
        public string cno
        {
            get { return this.cnoValue; }
            set { this.cnoValue = value; }
        }

        /// <summary>
        /// 请求令牌
        /// </summary>
        public string tn
        {
            get { return this.tnValue; }
            set { this.tnValue = value; }
        }

        /// <summary>
        /// 请求参数
        /// </summary>
        public T p
        {
            get { return this.pValue; }
            set { this.pValue = value; }
        }
    }
}
