/*
 * Outer data contract whose single member, serialized as LANZ_ROOT, carries the SMS send response
 * fields.
 */
using System.Runtime.Serialization;

namespace ALROREN.Pub.LanzSms
{
    [DataContract]
    public class LanzSendSmsRes
    {
        private LanzSendSmsResData m_lanzSendSmsResData;

        [DataMember(Name = "LANZ_ROOT")]
        public LanzSendSmsResData LanzRoot
        {
            get { return m_lanzSendSmsResData; }
            set { m_lanzSendSmsResData = value; }
        }
    }
}
