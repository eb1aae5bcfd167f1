/*
 * Holds the order fields of a CMB C2B request as plain string properties, each mapped by a
 * DataMember name to a snake_case key for data-contract serialization. No value is validated or
 * converted, so amounts stay strings exactly as the caller set them.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Cmb {
    [Serializable,DataContract]
    public class CmbC2BRequestData {
        private string out_no;
        private string pmt_tag;
        private string ord_name;
        private string original_amoUnt;
        private string trade_amount;
        private string remark;
        private string notify_url;
        [DataMember(Name = "out_no")]
        public string OutNo {
            get { return this.out_no; }
            set { this.out_no = value; }
        }
        [DataMember(Name = "pmt_tag")]
        public string PmtTag {
            get { return this.pmt_tag; }
            set { this.pmt_tag = value; }
        }
        [DataMember(Name = "ord_name")]
        public string OrdName {
            get { return this.ord_name; }
            set { this.ord_name = value; }
        }
        /// <summary>
        /// The field and property spell this with a capital U, but the serialized key is the
        /// lower-case original_amount.
        /// </summary>
        [DataMember(Name = "original_amount")]
        public string OriginalAmoUnt {
            get { return this.original_amoUnt; }
            set { this.original_amoUnt = value; }
        }
        [DataMember(Name = "trade_amount")]
        public string TradeAmount {
            get { return this.trade_amount; }
            set { this.trade_amount = value; }
        }
        [DataMember(Name = "remark")]
        public string Remark {
            get { return this.remark; }
            set { this.remark = value; }
        }
        /// <summary>
        /// NotifyRrl is written and read under the key notify_url; the property name plays no part
        /// in the serialized form.
        /// </summary>
        [DataMember(Name = "notify_url")]
        public string NotifyRrl {
            get { return this.notify_url; }
            set { this.notify_url = value; }
        }
        public CmbC2BRequestData(){ 
        
        }
    }
}
