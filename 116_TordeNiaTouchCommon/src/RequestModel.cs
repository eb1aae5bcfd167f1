/*
 * Holds the string fields of one outgoing request, which SeriaHelper.PosRequest reads and lays out
 * as fixed-width text. Each property is a plain get/set over its own private field, so nothing is
 * validated, trimmed or padded here. Unset fields stay null, and PosRequest treats null the same
 * as an empty string.
 */
namespace TordeNia.Touch.Common
{
    public class RequestModel
    {
        /// <summary>
        /// Backing fields all start null; for most fields a null or empty value makes PosRequest
        /// write a space-filled default of the field's width instead.
        /// </summary>
        private string TYPE_Rq;
        private string POSID_Rq;
        private string STAFFID_Rq;
        private string PAYTYPE_Rq;
        private string MONEY_Rq;
        private string PAYDATE_Rq;
        private string REFERENCE_Rq;
        private string ORDERID_Rq;
        private string LRC_Rq;
        private string AuthCode_Rq;
        private string poscode_Rq;
        private string QRnum_Rq;
        private string QRtime_Rq;
        private string cardnum_Rq;
        private string UseDate_Rq;
        private string TemTranNum_Rq;
        private string Mcut_id_Rq;
        private string KEY_id_Rq;
        private string pid_Rq;
        private string ticknum_Rq;
        private string apdu_datalen_Rq;
        private string apdu_data_Rq;
        private string codeType_Rq;
        private string codeWater_Rq;
        private string tran_num_Rq;
        private string refuse_amount_Rq;
        /// <summary>
        /// PosRequest writes "01" when this is null or empty; otherwise the value is written as
        /// given, with no length check.
        /// </summary>
        public string TYPE { get { return this.TYPE_Rq; } set { this.TYPE_Rq = value; } }
        public string POSID { get { return this.POSID_Rq; } set { this.POSID_Rq = value; } }
        public string STAFFID { get { return this.STAFFID_Rq; } set { this.STAFFID_Rq = value; } }
        /// <summary>
        /// PosRequest appends this with no null check and no padding, so a null adds nothing and
        /// every later field starts earlier in the message.
        /// </summary>
        public string PAYTYPE { get { return this.PAYTYPE_Rq; } set { this.PAYTYPE_Rq = value; } }
        /// <summary>
        /// When set, this must parse with decimal.Parse or PosRequest throws. It is written as
        /// twelve digits of hundredths, so "12.5" gives 000000001250.
        /// </summary>
        public string MONEY { get { return this.MONEY_Rq; } set { this.MONEY_Rq = value; } }
        /// <summary>
        /// PosRequest writes four spaces after a non-empty value and eight spaces when it is empty.
        /// </summary>
        public string PAYDATE { get { return this.PAYDATE_Rq; } set { this.PAYDATE_Rq = value; } }
        public string REFERENCE { get { return this.REFERENCE_Rq; } set { this.REFERENCE_Rq = value; } }
        public string ORDERID { get { return this.ORDERID_Rq; } set { this.ORDERID_Rq = value; } }
        public string LRC { get { return this.LRC_Rq; } set { this.LRC_Rq = value; } }
        public string AuthCode { get { return this.AuthCode_Rq; } set { this.AuthCode_Rq = value; } }
        /// <summary>
        /// PosRequest right-pads poscode, QRnum, QRtime and cardnum to 50, 64, 32 and 20
        /// characters; longer values are kept whole, not cut.
        /// </summary>
        public string poscode { get { return this.poscode_Rq; } set { this.poscode_Rq = value; } }
        public string QRnum { get { return this.QRnum_Rq; } set { this.QRnum_Rq = value; } }
        public string QRtime { get { return this.QRtime_Rq; } set { this.QRtime_Rq = value; } }
        public string cardnum { get { return this.cardnum_Rq; } set { this.cardnum_Rq = value; } }
        public string UseDate { get { return this.UseDate_Rq; } set { this.UseDate_Rq = value; } }
        public string TemTranNum { get { return this.TemTranNum_Rq; } set { this.TemTranNum_Rq = value; } }

        public string Mcut_id { get { return this.Mcut_id_Rq; } set { this.Mcut_id_Rq = value; } }
        public string KEY_id { get { return this.KEY_id_Rq; } set { this.KEY_id_Rq = value; } }
        public string pid { get { return this.pid_Rq; } set { this.pid_Rq = value; } }
        public string ticknum { get { return this.ticknum_Rq; } set { this.ticknum_Rq = value; } }
        public string apdu_datalen { get { return this.apdu_datalen_Rq; } set { this.apdu_datalen_Rq = value; } }
        public string apdu_data { get { return this.apdu_data_Rq; } set { this.apdu_data_Rq = value; } }

        public string codeType { get { return this.codeType_Rq; } set { this.codeType_Rq = value; } }
        public string codeWater { get { return this.codeWater_Rq; } set { this.codeWater_Rq = value; } }

        public string tran_num { get { return this.tran_num_Rq; } set { this.tran_num_Rq = value; } }
        public string refuse_amount { get { return this.refuse_amount_Rq; } set { this.refuse_amount_Rq = value; } }


        public RequestModel()
        {

        }
    }
}
