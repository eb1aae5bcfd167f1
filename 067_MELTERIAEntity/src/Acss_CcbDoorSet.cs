using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 一卡通进出门机设置 
    /// </summary>
    [Serializable]
    public class Acss_CcbDoorSet
    {
        /// <summary>
        /// Plain settings holder. It has no row constructor, so callers fill every property
        /// themselves.
        /// </summary>
        public Acss_CcbDoorSet()
        { }
        #region Model

        /// <summary>
        /// 控制器序列号
        /// </summary>
        public string ControllerNo
        {
            set; get;
        }

        /// <summary>
        /// 建行服务器地址
        /// </summary>
        public string ServerAddress
        {
            set; get;
        }
        /// <summary>
        /// 设备厂商代码
        /// </summary>
        public string FirmCode
        {
            set; get;
        }
        /// <summary>
        /// 设备号码
        /// </summary>
        public string DeviceNumber
        {
            set; get;
        }
        /// <summary>
        /// 商户号（建行） 0-大额商户，2-小额商户
        /// </summary>
        public int MerFlag
        {
            // Per the comment: 0 means a large-amount merchant and 2 a small-amount merchant.
            // Nothing here checks the value.
            set; get;
        }
        /// <summary>
        /// 商户代码（建行）
        /// </summary> 
        public string MerchantId
        {
            set; get;
        }
        /// <summary>
        /// 柜台代码（建行）
        /// </summary>
        public string PosId
        {
            set; get;
        }
        /// <summary>
        /// 分行代码（建行）
        /// </summary>
        public string BranchId
        {
            set; get;
        }
        /// <summary>
        /// 商户密钥（建行）
        /// </summary>
        public string SCode
        {
            // Holds the merchant key as plain text. Because of [Serializable] it is also written
            // out with the rest of the object.
            set; get;
        }
        /// <summary>
        /// 设备绑定状况
        /// </summary>
        public bool DeviceBindingStatus
        {
            set; get;
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime CDateTime
        {
            set; get;
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime LMDateTime
        {
            set; get;
        }
       
        #endregion Model
    }
}
