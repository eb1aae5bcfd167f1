using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 银联智慧停车响应信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingResponseData2
    {
        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public UmsParkingResponseData2()
        {
        }
        #endregion
    }
}
