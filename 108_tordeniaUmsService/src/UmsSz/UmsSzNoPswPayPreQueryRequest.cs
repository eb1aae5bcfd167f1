/*
 * Pre-query request for password-free payment in the UmsSz namespace, adding plate number,
 * terminal type and protocol version to UmsSzNoPswPayRequestBase. Both constructors fix the
 * transaction ID to 40401, CarBusi to "01" and Version to "V1.0"; only the overload also sets the
 * merchant code and plate.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 新科免密支付预查询请求包
    /// </summary>
    [DataContract]
    public class UmsSzNoPswPayPreQueryRequest : UmsSzNoPswPayRequestBase
    {
        public const string TRANS_ID = "40401";

        private string carNo;
        private string carBusi;
        private string version;

        /// <summary>
        /// 车牌子
        /// </summary>
        [DataMember(Name = "CarNo")]
        public string CarNo {
            // CarNo has no XmlElement, but XmlSerializer defaults to the property name CarNo,
            // which gives the same key.
            get { return carNo; }
            set { carNo = value; }
        }

        /// <summary>
        /// 收费终端类型
        /// </summary>
        [DataMember(Name = "CarBusi")]
        [XmlElement("CarBusi")]
        public string CarBusi {
            get { return carBusi; }
            set { carBusi = value; }
        }

        /// <summary>
        /// 协议版本号
        /// </summary>
        [DataMember(Name = "Version")]
        [XmlElement("Version")]
        public string Version {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// 固定构造参数
        /// </summary>
        public UmsSzNoPswPayPreQueryRequest()
        {
            // The parameterless path sets TransId through the inherited property instead of the
            // base constructor and leaves CarNo null.
            TransId  = TRANS_ID;
            CarBusi  = "01";
            Version  = "V1.0";
        }

        /// <summary>
        /// 构造重载
        /// </summary>
        /// <param name="merCode"></param>
        /// <param name="carNo"></param>
        public UmsSzNoPswPayPreQueryRequest(string merCode, string carNo) : 
            base(TRANS_ID, merCode)
        {
            CarNo   = carNo;
            CarBusi = "01";
            Version = "V1.0";
        }
    }
}
