/*
 * Base request carrying an app id and a signature, serialized as appId and signature. Both are
 * plain strings and are not checked here. The KnownType attributes let data-contract serialization
 * accept the listed POST and GET request subclasses where this base type is declared. The
 * one-argument constructor chains to the default one and then sets AppId.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(UmsParkingPostRequest))]
    [KnownType(typeof(UmsParkingGetRequest))]
    [KnownType(typeof(UmsParkingPostRequest2))]
    public class UmsParkingRequest
    {
        #region 变量定义

        //外部编号
        private string _AppId = null;
        //对请求进行签名
        private string _Sign = null;
        #endregion

        #region 属性

        /// <summary>
        /// 银联智慧停车分配的标识（AppId）
        /// </summary>
        [DataMember(Name = "appId")]
        public string AppId
        {
            get { return _AppId; }
            set { _AppId = value; }
        }

        /// <summary>
        /// 对请求信息采用HmacSHA256方式生成签名; 
        /// </summary>
        /// <remarks>
        /// 此属性是使用AppId 用于协调和标识外部的平台之间交流，银联侧根据AppId确认身份和权限，根据AppSecret 对请求进行签名。
        /// </remarks>
        [DataMember(Name = "signature")]
        public string Sign
        {
            // Stored as received. Verification happens outside this class, for example in the
            // close-auto-pay page's ValidateSign.
            get { return _Sign; }
            set { _Sign = value; }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 银联智慧停车请求内容基类默认构造函数
        /// </summary>
        public UmsParkingRequest()
        {
        }

        /// <summary>
        /// 银联智慧停车请求内容基类构造函数
        /// </summary>
        public UmsParkingRequest(string appId)
            : this()
        {
            AppId = appId;
        }

        #endregion
    }
}
