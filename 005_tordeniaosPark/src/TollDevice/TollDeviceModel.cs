/*
 * Describes a toll device record and builds one from a JSON token. From reads three required
 * integer keys, then copies the optional text, operator IDs and dates only when their JSON value
 * is present and non-empty, leaving the other properties at their defaults. The JSON keys for
 * audit data (createOperID, createDate, updateOperID, updateDate) differ from the property names
 * COperID, CDateTime, LMOperID and LMDateTime, so renaming either side needs a matching change in
 * From.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Park.TollDevice
{
    /// <summary>
    /// 收费设备数据对象类。
    /// </summary>
    [DataContract]
    public class TollDeviceModel : ResultData
    {
        /// <summary>
        /// The fields back virtual properties, so a subclass can override an accessor, and From,
        /// which assigns through the properties, will then call the override.
        /// </summary>
        private int tollDevID;
        private int deviceID;
        private String deviceName;
        private String workStationNo;
        private int commType;
        private String channel;
        private int address;
        private int businessID;
        private int siteID;
        private String remark;
        private int cOperID;
        private DateTime cDateTime;
        private int lMOperID;
        private DateTime lMDateTime;

        /// <summary>属性 ID的获取/设置方法</summary>
        [DataMember]
        public virtual int TollDevID
        {
            get { return tollDevID; }
            set { tollDevID = value; }
        }

        /// <summary>
        /// 属性 设备ID的获取/设置方法
        /// </summary>
        [DataMember]
        public virtual int DeviceID
        {
            get { return deviceID; }
            set { deviceID = value; }
        }

        /// <summary>
        /// 属性 设备名称的获取/设置方法
        /// </summary>
        [DataMember]
        public virtual String DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        /// <summary>
        /// 属性 工作站编号的获取/设置方法
        /// </summary>
        [DataMember]
        public virtual String WorkStationNo
        {
            get { return workStationNo; }
            set { workStationNo = value; }
        }

        /// <summary>属性 通信方式的获取/设置方法</summary>
        [DataMember]
        public virtual int CommType
        {
            get { return commType; }
            set { commType = value; }
        }

        /// <summary>
        /// 属性 通信通道的获取/设置方法
        /// </summary>
        [DataMember]
        public virtual String Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        /// <summary>属性 硬件地址的获取/设置方法</summary>
        [DataMember]
        public virtual int Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// 属性 业务ID的获取/设置方法
        /// </summary>
        [DataMember]
        public virtual int BusinessID
        {
            get { return businessID; }
            set { businessID = value; }
        }

        /// <summary>
        /// 属性 客户ID的获取/设置方法
        /// </summary>
        [DataMember]
        public virtual int SiteID
        {
            get { return siteID; }
            set { siteID = value; }
        }

        /// <summary>属性 备注的获取/设置方法</summary>
        [DataMember]
        public virtual String Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// 属性 创建者ID的获取/设置方法
        /// </summary>
        [DataMember]
        public virtual int COperID
        {
            get { return cOperID; }
            set { cOperID = value; }
        }

        /// <summary>
        /// 属性 创建时间的获取/设置方法
        /// </summary>
        [DataMember]
        public virtual DateTime CDateTime
        {
            get { return cDateTime; }
            set { cDateTime = value; }
        }

        /// <summary>
        /// 属性 最后修改者ID的获取/设置方法
        /// </summary>
        [DataMember]
        public virtual int LMOperID
        {
            get { return lMOperID; }
            set { lMOperID = value; }
        }

        /// <summary>
        /// 属性 最后修改时间的获取/设置方法
        /// </summary>
        [DataMember]
        public virtual DateTime LMDateTime
        {
            get { return lMDateTime; }
            set { lMDateTime = value; }
        }

        /// <summary>
        /// A null token yields null rather than an empty model. WorkStationNo, CommType, Channel,
        /// Address and SiteID are never read here, so a model built by From holds null or 0 in
        /// them.
        /// </summary>
        public static TollDeviceModel From(JToken data)
        {
            if (data == null)
            {
                return null;
            }
            TollDeviceModel model = new TollDeviceModel();
            // These three keys must exist and hold values convertible to int: a missing key gives
            // a null token and the call throws, and a JSON null cannot convert to int either.
            model.TollDevID = data["tollDevID"].ToObject<int>();
            model.BusinessID = data["businessID"].ToObject<int>();
            model.DeviceID = data["deviceID"].ToObject<int>();
            // A key set to JSON null passes the first test, but its ToString gives an empty
            // string, so the second test skips it and DeviceName stays null; Remark below behaves
            // the same way.
            if (data["deviceName"] != null && data["deviceName"].ToString() != "")
            {
                model.DeviceName = data["deviceName"].ToString();
            }

            if (data["remark"] != null && data["remark"].ToString() != "")
            {
                model.Remark = data["remark"].ToString();
            }

            if (data["createOperID"] != null && data["createOperID"].ToString() != "")
            {
                // int.Parse works on the token's text, so "12" and 12 both give 12, while text
                // such as "abc" or a decimal like 1.5 throws FormatException.
                model.COperID = int.Parse(data["createOperID"].ToString());
            }
            if (data["createDate"] != null && data["createDate"].ToString() != "")
            {
                // The raw text, whatever its JSON type, goes to DateUtil.FromLong; when the key is
                // absent or empty, CDateTime keeps DateTime.MinValue.
                model.CDateTime = DateUtil.FromLong((data["createDate"].ToString()));
            }

            if (data["updateOperID"] != null && data["updateOperID"].ToString() != "")
            {
                model.LMOperID = int.Parse(data["updateOperID"].ToString());
            }


            if (data["updateDate"] != null && data["updateDate"].ToString() != "")
            {
                model.LMDateTime = DateUtil.FromLong((data["updateDate"].ToString()));
            }

            return model;
        }
    }
}
