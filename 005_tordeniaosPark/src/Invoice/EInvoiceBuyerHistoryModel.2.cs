using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Invoice
{
    [DataContract]
    public class EInvoiceBuyerHistoryModel : ResultData
    {
        [DataMember]
        public long AutoID { get; set; }

        /// <summary>
        /// 购买方纳税人识别号（一般企业为15位代码）
        /// </summary>
        [DataMember]
        public string Gfnsrsbh { get; set; }

        /// <summary>
        /// 购买方抬头（企业全称）
        /// </summary>
        [DataMember]
        public string Gfmc { get; set; }

        /// <summary>
        /// 购买方银行名称账号
        /// </summary>
        [DataMember]
        public string Gfyhmczh { get; set; }

        /// <summary>
        /// 购买方地址电话
        /// </summary>
        [DataMember]
        public string Gfdzdh { get; set; }

        /// <summary>
        ///标总手机号
        /// </summary>
        [DataMember]
        public string Phone { get; set; }

        /// <summary>
        /// 用户的邮箱,主要用于发票数据的发送
        /// </summary>
        [DataMember]
        public string Email { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        [DataMember]
        public int CUserID { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime? CDateTime { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        [DataMember]
        public int LMUserID { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMember]
        public DateTime? LMDateTime { get; set; }

        /// <summary>
        /// Create and last-modify fields share one timestamp and the same user ID, so a new history
        /// row reads as never modified; AutoID stays 0 for the database to assign.
        /// </summary>
        public static EInvoiceBuyerHistoryModel From(EInvoiceModel einvoice)
        {
            EInvoiceBuyerHistoryModel history = new EInvoiceBuyerHistoryModel();
            history.Gfnsrsbh = einvoice.Gfnsrsbh;
            history.Gfmc = einvoice.Gfmc;
            history.Gfyhmczh = einvoice.Gfyhmczh;
            history.Gfdzdh = einvoice.Gfdzdh;
            history.Phone = einvoice.Phone;
            history.Email = einvoice.Email;
            history.CUserID = einvoice.UserID;
            history.CDateTime = DateTime.Now;
            history.LMUserID = einvoice.UserID;
            history.LMDateTime = history.CDateTime;

            return history;
        }
    }
}
