/*
 * Holds one area's payment setup as a serializable record: the pay system and where payment is
 * taken, account and partner identifiers, key and certificate material kept as strings, several
 * option slots, signing and version numbers, an enabled flag, a settlement rate, and creator and
 * updater audit stamps. Each private field backs one public property with a plain get and set, so
 * values are stored exactly as assigned, with no validation. The class extends ResultData and adds
 * no logic of its own.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.Park.Area
{
    /// <summary>
    /// Under DataContract serialization only members marked DataMember are written. Every property
    /// here is marked, so the whole configuration goes into any serialized output, including the
    /// partner key, RSA key, certificate file and certificate password strings.
    /// </summary>
    [DataContract]
    public class PaymentConfigModel : ResultData
    {
        private int areaID;
        private PayType paySystem;
        private PayAtType payAt;
        private string payAccount;
        private string partnerID;
        private string partnerKey;
        private string privateRsaKey;
        private string publicRsaKey;
        private string paySysPublicKey;
        private bool option1;
        private bool option2;
        private string option3;
        private string option4;
        private string option5;
        private int option6;
        /// <summary>
        /// SignType and Version are plain ints, and no setter checks them, so any int is kept as
        /// given, including 0 from a field that was never set.
        /// </summary>
        private int signType;
        private int version;
        private string appID;
        private string certFile;
        private string certFilePsw;
        private bool isEnabled;
        /// <summary>
        /// Decimal holds the rate exactly in base ten, so a value such as 0.006 round-trips without
        /// binary floating-point error.
        /// </summary>
        private decimal settlementRate;
        private int createOperID;
        /// <summary>
        /// A DateTime that is never assigned stays at DateTime.MinValue, and that value is what
        /// gets serialized.
        /// </summary>
        private DateTime createDate;
        private int updateOperID;
        private DateTime updateDate;
        private int nopswPayPriority;

        [DataMember]
        public int AreaID { get => areaID; set => areaID = value; }
        [DataMember]
        public PayType PaySystem { get => paySystem; set => paySystem = value; }
        [DataMember]
        public PayAtType PayAt { get => payAt; set => payAt = value; }
        [DataMember]
        public string PayAccount { get => payAccount; set => payAccount = value; }
        [DataMember]
        public string PartnerID { get => partnerID; set => partnerID = value; }
        [DataMember]
        public string PartnerKey { get => partnerKey; set => partnerKey = value; }
        [DataMember]
        public string PrivateRsaKey { get => privateRsaKey; set => privateRsaKey = value; }
        [DataMember]
        public string PublicRsaKey { get => publicRsaKey; set => publicRsaKey = value; }
        [DataMember]
        public string PaySysPublicKey { get => paySysPublicKey; set => paySysPublicKey = value; }
        [DataMember]
        public bool Option1 { get => option1; set => option1 = value; }
        [DataMember]
        public bool Option2 { get => option2; set => option2 = value; }
        [DataMember]
        public string Option3 { get => option3; set => option3 = value; }
        [DataMember]
        public string Option4 { get => option4; set => option4 = value; }
        [DataMember]
        public string Option5 { get => option5; set => option5 = value; }
        [DataMember]
        public int Option6 { get => option6; set => option6 = value; }
        [DataMember]
        public int SignType { get => signType; set => signType = value; }
        [DataMember]
        public int Version { get => version; set => version = value; }
        [DataMember]
        public string AppID { get => appID; set => appID = value; }
        [DataMember]
        public string CertFile { get => certFile; set => certFile = value; }
        [DataMember]
        public string CertFilePsw { get => certFilePsw; set => certFilePsw = value; }
        [DataMember]
        public bool IsEnabled { get => isEnabled; set => isEnabled = value; }
        [DataMember]
        public decimal SettlementRate { get => settlementRate; set => settlementRate = value; }
        [DataMember]
        public int CreateOperID { get => createOperID; set => createOperID = value; }
        [DataMember]
        public DateTime CreateDate { get => createDate; set => createDate = value; }
        [DataMember]
        public int UpdateOperID { get => updateOperID; set => updateOperID = value; }
        [DataMember]
        public DateTime UpdateDate { get => updateDate; set => updateDate = value; }
        [DataMember]
        public int NopswPayPriority { get => nopswPayPriority; set => nopswPayPriority = value; }
    }
}
