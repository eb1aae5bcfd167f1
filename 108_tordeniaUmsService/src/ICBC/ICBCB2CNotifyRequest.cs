/*
 * Extends the base notify request with six optional discount and activity fields, so one instance
 * deserializes both the inherited keys and these. With no Order set, the data contract serializer
 * writes base-class members first, then these in alphabetical order of their names.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace tordenia.UmsService.ICBC
{
    [Serializable]
    [DataContract]
    public class ICBCB2CNotifyRequest : ICBCC2BNotifyRequests
    {

        /// <summary>
        /// EmitDefaultValue false drops a null field from serialized output, and IsRequired false
        /// lets the key be absent on input, leaving the property null; the same pair applies to
        /// every member added here.
        /// </summary>
        private string union_discount_amt;
        /// <summary>
        /// 银联优惠总金额
        /// </summary>
        [DataMember(Name="union_discount_amt", EmitDefaultValue=false, IsRequired=false)]
        public string UnionDiscountAmt
        {
            get { return union_discount_amt; }
            set { this.union_discount_amt = value; }
        }

        /// <summary>
        /// Kept as a string like UnionDiscountAmt, and any relation between the two amounts is not
        /// checked by this class.
        /// </summary>
        private string union_mcht_discount_amt;

        /// <summary>
        /// 银联优惠商户优惠总金额
        /// </summary>
        [DataMember(Name="union_mcht_discount_amt", EmitDefaultValue=false, IsRequired=false)]
        public string UnionMchtDiscountAmt
        {
            get { return union_mcht_discount_amt; }
            set { this.union_mcht_discount_amt = value; }
        }


        private string union_activity_id;
        /// <summary>
        /// 银联优惠活动编号
        /// </summary>
        [DataMember(Name="union_activity_id", EmitDefaultValue=false, IsRequired=false)]
        public string UnionActivityId
        {
            get { return union_activity_id; }
            set { this.union_activity_id = value; }
        }

        private string union_activity_nm;
        ///<summary>
        ///银联优惠活动名称
        /// </summary>
        [DataMember(Name = "union_activity_nm", EmitDefaultValue = false, IsRequired = false)]
        public string UnionActivityNm
        {
            get { return union_activity_nm; }
            set { this.union_activity_nm = value; }
        }

        private string union_addn_print_info;
        ///<summary>
        ///银联附加打印信息
        /// </summary>
        [DataMember(Name = "union_addn_print_info", EmitDefaultValue = false, IsRequired = false)]
        public string UnionAddnPrintInfo
        {
            get { return union_addn_print_info; }
            set { this.union_addn_print_info = value; }
        }

        /// <summary>
        /// Like the other amounts and texts here, this is a raw string, so nothing in the class
        /// checks its length or content before passing it on.
        /// </summary>
        private string union_iss_addn_data;
        ///<summary>
        ///银联全渠道发卡方机构扩展域
        /// </summary>
        [DataMember(Name = "union_iss_addn_data", EmitDefaultValue = false, IsRequired = false)]
        public string UnionIssAddnData
        {
            get { return union_iss_addn_data; }
            set { this.union_iss_addn_data = value; }
        }
    }
}
