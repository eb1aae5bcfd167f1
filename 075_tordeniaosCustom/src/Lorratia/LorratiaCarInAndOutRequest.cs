/*
 * Carries the fields shared by the entry/exit upload: the park code, serialized as park_code, and
 * a signature. The park code is filled from configuration when the object is created, while Sign
 * is left for the caller to set.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.Lorratia
{
    /// <summary>
    /// 入场上传接口
    /// </summary>
    [DataContract]
    public class LorratiaCarInAndOutRequest
    {
        #region  字段
        //停车场（小区）内部编码
        private string parkCode;
        //签名串
        private string sign;
        #endregion

        #region  属性
        /// <summary>
        /// 取值方法
        /// </summary>
        [DataMember(Name = "park_code")]
        public string ParkCode
        {
            get{return parkCode;}
            set{parkCode = value;}
        }

        /// <summary>
        /// 取值方法
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
        #endregion

        /// <summary>
        /// ParkCode comes from LorratiaConfig at construction, so a request built before that value
        /// is configured carries whatever value it holds then.
        /// </summary>
        public LorratiaCarInAndOutRequest()
        {
            this.ParkCode = LorratiaConfig.ParkCode;
        }
    }
}
