/*
 * Pre-query reply for NoPsw payments: adds the AUTHNO and AUTHSTATUS data-contract members,
 * exposed as AuthNo and AuthStatus, to the base CcbNoPswResponse fields.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    [DataContract()]
    public class CcbNoPswPreQueryResponse : CcbNoPswResponse
    {     
        private string authNo;
        [DataMember(Name = "AUTHNO")]
        public string AuthNo
        {
            get { return authNo; }
            set { authNo = value; }
        }

        private string authStatus;
        [DataMember(Name = "AUTHSTATUS")]
        public string AuthStatus
        {
            get { return authStatus; }
            set { authStatus = value; }
        }
    }
}
