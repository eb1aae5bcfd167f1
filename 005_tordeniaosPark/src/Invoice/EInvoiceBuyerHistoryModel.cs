/*
 * Serializable record of invoice buyer details copied from an EInvoiceModel. It also holds creator
 * and last-modifier ids with their timestamps, and inherits ResultData. From builds a new record
 * stamped with the current local time and sets both the creator and the last modifier to the
 * invoice's user.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    [DataContract]
    public class EInvoiceBuyerHistoryModel : ResultData
    {
        /// <summary>
        /// From leaves AutoID at 0; it is not copied from the invoice.
        /// </summary>
        private long _autoID;
        [DataMember]
        public long AutoID
        {
            get { return _autoID; }
            set { _autoID = value; }
        }
        private string _gfnsrsbh;
        [DataMember]
        public string Gfnsrsbh
        {
            get { return _gfnsrsbh; }
            set { _gfnsrsbh = value; }
        }
        private string _gfmc;
        [DataMember]
        public string Gfmc
        {
            get { return _gfmc; }
            set { _gfmc = value; }
        }
        private string _gfyhmczh;
        [DataMember]
        public string Gfyhmczh
        {
            get { return _gfyhmczh; }
            set { _gfyhmczh = value; }
        }
        private string _gfdzdh;
        [DataMember]
        public string Gfdzdh
        {
            get { return _gfdzdh; }
            set { _gfdzdh = value; }
        }
        private string _phone;
        [DataMember]
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        private string _email;
        [DataMember]
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }
        /// <summary>
        /// Creator id and time; From fills these from the invoice's UserID and DateTime.Now.
        /// </summary>
        private int _cUserID;
        [DataMember]
        public int CUserID
        {
            get { return _cUserID; }
            set { _cUserID = value; }
        }
        private DateTime? _cDateTime;
        [DataMember]
        public DateTime? CDateTime
        {
            get { return _cDateTime; }
            set { _cDateTime = value; }
        }
        /// <summary>
        /// Last-modifier id and time; From starts them equal to the creator pair.
        /// </summary>
        private int _lMUserID;
        [DataMember]
        public int LMUserID
        {
            get { return _lMUserID; }
            set { _lMUserID = value; }
        }
        private DateTime? _lMDateTime;
        [DataMember]
        public DateTime? LMDateTime
        {
            get { return _lMDateTime; }
            set { _lMDateTime = value; }
        }

        /// <summary>
        /// 将转换为购货方信息
        /// </summary>
        /// <param name="einvoice">电子发票</param>
        public static EInvoiceBuyerHistoryModel From(EInvoiceModel einvoice)
        {
            EInvoiceBuyerHistoryModel model = new EInvoiceBuyerHistoryModel();

            // A null einvoice throws NullReferenceException at the first property read.
            model.Gfnsrsbh = einvoice.Gfnsrsbh;
            model.Gfmc = einvoice.Gfmc;
            model.Gfyhmczh = einvoice.Gfyhmczh;
            model.Gfdzdh = einvoice.Gfdzdh;
            model.Phone = einvoice.Phone;
            model.Email = einvoice.Email;
            model.CUserID = einvoice.UserID;
            // DateTime.Now gives local time. Reading it once and reusing CDateTime for LMDateTime
            // keeps both timestamps identical rather than a few ticks apart.
            model.CDateTime = DateTime.Now;
            model.LMUserID = einvoice.UserID;
            model.LMDateTime = model.CDateTime;

            return model;
        }

    }
}
