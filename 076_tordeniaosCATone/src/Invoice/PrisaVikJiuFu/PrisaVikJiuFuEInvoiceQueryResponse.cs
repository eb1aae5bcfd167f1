/*
 * Wraps the result of an invoice query: Code and Msg from the base PrisaVikJiuFuResponse, plus a
 * Data payload that stays null until it is assigned or read from data.
 */
namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu {
    [System.Runtime.Serialization.DataContractAttribute]
    public class PrisaVikJiuFuEInvoiceQueryResponse : PrisaVikJiuFuResponse {
        #region data
        private PrisaVikJiuFuEInvoiceQueryResponseData data;
        #endregion

        #region prop
        [System.Runtime.Serialization.DataMemberAttribute(Name = "data")]
        public PrisaVikJiuFuEInvoiceQueryResponseData Data {
            get {
                return this.data;
            }
            set {
                this.data = value;
            }
        }
        #endregion

        /// <summary>
        /// Runs only when a response is built in code; deserialization does not call it.
        /// </summary>
        public PrisaVikJiuFuEInvoiceQueryResponse(int code, string msg) {
            this.Code = code;
            this.Msg = msg;
        }
    }
}
