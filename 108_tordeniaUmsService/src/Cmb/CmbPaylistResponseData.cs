/*
 * Holds one payment-method entry from a list returned by Cmb, with property names written in
 * snake_case so they match the incoming keys by name. Unlike the other message classes, it has no
 * DataContract or DataMember attributes, so the key names depend on the properties themselves.
 */
using Newtonsoft.Json.Linq;

namespace tordenia.UmsService.Cmb
{
    public class CmbPaylistResponseData
    {
        /// <summary>
        /// Renaming any of these properties changes the key it binds to, because no attribute keeps
        /// the wire name separate from the C# name.
        /// </summary>
        private string pmtName;
        public string pmt_name
        {
            get { return pmtName; }
            set { pmtName = value; }
        }

        private string pmtInternalName;
        public string pmt_internal_name
        {
            get { return pmtInternalName; }
            set { pmtInternalName = value; }
        }

        private string pmtType;
        public string pmt_type
        {
            get { return pmtType; }
            set { pmtType = value; }
        }

        private string pmtIcon;
        public string pmt_icon
        {
            get { return pmtIcon; }
            set { pmtIcon = value; }
        }

        private string pmtTicketIcon;
        public string pmt_ticket_icon
        {
            get { return pmtTicketIcon; }
            set { pmtTicketIcon = value; }
        }

        private string pmtTag;
        public string pmt_tag
        {
            get { return pmtTag; }
            set { pmtTag = value; }
        }

        private string pmtCurrency;
        public string pmt_currency
        {
            get { return pmtCurrency; }
            set { pmtCurrency = value; }
        }

        private string pmtSplitRefund;
        public string pmt_split_refund
        {
            get { return pmtSplitRefund; }
            set { pmtSplitRefund = value; }
        }

        private string ticketName;
        public string ticket_name
        {
            get { return ticketName; }
            set { ticketName = value; }
        }

    }
}
