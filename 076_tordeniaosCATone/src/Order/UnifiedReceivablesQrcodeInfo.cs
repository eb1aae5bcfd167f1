/*
 * Holds the area ID, payment QR code and order number for a charge, filled either through the
 * setters or from a JSON token. The constructor copies only the keys present in that token, so a
 * missing key leaves the matching property null.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 收费二维码信息类
    /// </summary>
    [Serializable]
    [DataContract]
    public class UnifiedReceivablesQrcodeInfo : ResultData
    {
        /// <summary>
        /// 区域id
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get { return this.m_AreaID; }

            set { this.m_AreaID = value; }
        }
        int m_AreaID;

        /// <summary>
        /// 收费二维码编码
        /// </summary>
        [DataMember]
        public string Qrcode
        {
            get { return this.m_Qrcode; }
            set { this.m_Qrcode = value; }
        }
        string m_Qrcode;

        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember]
        public string OrderNo
        {
            get { return this.m_OrderNo; }

            set { this.m_OrderNo = value; }
        }
        string m_OrderNo;

        public UnifiedReceivablesQrcodeInfo() { }
        /// <summary>
        /// 收费二维码信息
        /// </summary>
        /// <param name="areaID">区域编号</param>
        /// <param name="data">json格式的停车收费二维码token</param>
        public UnifiedReceivablesQrcodeInfo(int areaID, JToken data)
        {
            this.AreaID = areaID;
            // Each key is checked before it is read, so a token with only "qrcode" still yields a
            // Qrcode and leaves OrderNo null; a null token itself throws at this line.
            if (data["qrcode"] != null)
            {
                this.Qrcode = data["qrcode"].ToString();
            }
            if (data["orderNo"] != null)
            {
                this.OrderNo = data["orderNo"].ToString();
            }
        }
    }
}
