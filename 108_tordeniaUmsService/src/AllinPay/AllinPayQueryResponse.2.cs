/*
 * Maps the result of a payment query onto string properties, each bound to a fixed wire key
 * through its DataMember name, so renaming a property leaves the serialized key unchanged. Every
 * value, amounts and times included, is kept as text, and callers must parse whatever they need as
 * numbers. The parameterless constructor leaves all fields null. The two-argument constructor
 * fills only the result code and message, giving a reply that carries a status and nothing else.
 */
using System.Runtime.Serialization;
namespace tordenia.UmsService.AllinPay
{
    [DataContract]
    public class AllinPayQueryResponse
    {
        /// <summary>
        /// Backing field for the result code. The second constructor sets it through the property,
        /// so any logic later added to the setter also runs there.
        /// </summary>
        private string retcode;

        [DataMember(Name = "retcode")]
        public string Retcode
        {
            get { return retcode; }
            set { retcode = value; }
        }

        private string retmsg;

        [DataMember(Name = "retmsg")]
        public string Retmsg
        {
            get { return retmsg; }
            set { retmsg = value; }
        }

        private string cusid;

        [DataMember(Name = "cusid")]
        public string Cusid
        {
            get { return cusid; }
            set { cusid = value; }
        }
        private string appid;

        [DataMember(Name = "appid")]
        public string Appid
        {
            get { return appid; }
            set { appid = value; }
        }

        
        private string trxid;

        [DataMember(Name = "trxid")]
        public string Trxid
        {
            get { return trxid; }
            set { trxid = value; }
        }

        private string chnltrxid;

        [DataMember(Name = "chnltrxid")]
        public string Chnltrxid
        {
            get { return chnltrxid; }
            set { chnltrxid = value; }
        }

        private string reqsn;

        [DataMember(Name = "reqsn")]
        public string Reqsn
        {
            get { return reqsn; }
            set { reqsn = value; }
        }

        private string trxcode;

        [DataMember(Name = "trxcode")]
        public string Trxcode
        {
            get { return trxcode; }
            set { trxcode = value; }
        }

        /// <summary>
        /// The amount is text here, while the pay request sends trxamt as Int64. Comparing the two
        /// needs a parse, and a null or empty value fails long.Parse.
        /// </summary>
        private string trxamt;

        [DataMember(Name = "trxamt")]
        public string Trxamt
        {
            get { return trxamt; }
            set { trxamt = value; }
        }

        /// <summary>
        /// Transaction status is held as text, and this class does not interpret it.
        /// </summary>
        private string trxstatus;

        [DataMember(Name = "trxstatus")]
        public string Trxstatus
        {
            get { return trxstatus; }
            set { trxstatus = value; }
        }

        private string acct;

        [DataMember(Name = "acct")]
        public string Acct
        {
            get { return acct; }
            set { acct = value; }
        }

        private string fintime;

        [DataMember(Name = "fintime")]
        public string Fintime
        {
            get { return fintime; }
            set { fintime = value; }
        }

        private string randomstr;

        [DataMember(Name = "randomstr")]
        public string Randomstr
        {
            get { return randomstr; }
            set { randomstr = value; }
        }

        private string errmsg;

        [DataMember(Name = "errmsg")]
        public string Errmsg
        {
            get { return errmsg; }
            set { errmsg = value; }
        }

        private string cmid;

        [DataMember(Name = "cmid")]
        public string Cmid
        {
            get { return cmid; }
            set { cmid = value; }
        }

        private string chnlid;

        [DataMember(Name = "chnlid")]
        public string Chnlid
        {
            get { return chnlid; }
            set { chnlid = value; }
        }

        private string initamt;

        [DataMember(Name = "initamt")]
        public string Initamt
        {
            get { return initamt; }
            set { initamt = value; }
        }


        private string fee;

        [DataMember(Name = "fee")]
        public string Fee
        {
            get { return fee; }
            set { fee = value; }
        }


        private string chnldata;

        [DataMember(Name = "chnldata")]
        public string Chnldata
        {
            get { return chnldata; }
            set { chnldata = value; }
        }

        private string accttype;

        [DataMember(Name = "accttype")]
        public string Accttype
        {
            get { return accttype; }
            set { accttype = value; }
        }

        /// <summary>
        /// Signature returned with the reply. Nothing in this class verifies it against the other
        /// fields.
        /// </summary>
        private string sign;

        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
  

        /// <summary>
        /// Leaves every field null.
        /// </summary>
        public AllinPayQueryResponse()
        {
        }

        /// <summary>
        /// Sets only Retcode and Retmsg. The other eighteen properties stay null, so code reading
        /// such a reply must handle null amounts, ids and times.
        /// </summary>
        public AllinPayQueryResponse(string respCode, string respMsg)
        {
            this.Retcode = respCode;
            this.Retmsg = respMsg;
        }
    }
}
