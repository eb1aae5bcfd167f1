/*
 * Holds the payload of an invoice query response as nine string members, each read and written
 * under the name on its DataMember attribute. Nothing is parsed or checked: whatever text arrives
 * is stored as is. Converting any value to another type is left to the code that reads it.
 */
namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu {
    [System.Runtime.Serialization.DataContractAttribute]
    public class PrisaVikJiuFuEInvoiceQueryResponseData {
        /// <summary>
        /// There is no constructor and no initializers, so a member that is missing from incoming
        /// data, or never set, stays null rather than "".
        /// </summary>
        private string fpdm;
        private string fphm;
        private string fpType;
        private string kprq;
        private string hjje;
        private string skm;
        private string jym;
        private string qmz;
        private string ewm;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "fpdm")]
        public string Fpdm {
            get {
                return this.fpdm;
            }
            set {
                this.fpdm = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "fphm")]
        public string Fphm {
            get {
                return this.fphm;
            }
            set {
                this.fphm = value;
            }
        }
        /// <summary>
        /// The only mixed-case name here. DataContract matching is case-sensitive, so data that
        /// sends "fptype" would leave this null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "fpType")]
        public string FpType {
            get {
                return this.fpType;
            }
            set {
                this.fpType = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "kprq")]
        public string Kprq {
            get {
                return this.kprq;
            }
            set {
                this.kprq = value;
            }
        }
        /// <summary>
        /// Kept as a string like every other member, so its text is passed on unchanged, with no
        /// rounding or format change.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "hjje")]
        public string Hjje {
            get {
                return this.hjje;
            }
            set {
                this.hjje = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "skm")]
        public string Skm {
            get {
                return this.skm;
            }
            set {
                this.skm = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "jym")]
        public string Jym {
            get {
                return this.jym;
            }
            set {
                this.jym = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "qmz")]
        public string Qmz {
            get {
                return this.qmz;
            }
            set {
                this.qmz = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ewm")]
        public string Ewm {
            get {
                return this.ewm;
            }
            set {
                this.ewm = value;
            }
        }
    }
}
