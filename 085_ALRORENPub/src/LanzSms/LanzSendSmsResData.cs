/*
 * Data contract for the body of an SMS send response. Each property maps to the member name in its
 * DataMember attribute, so the C# names can differ from the wire names, as JobId does from JobID.
 * Every value is kept as a string, so counts and error numbers are not parsed here.
 */
using System.Runtime.Serialization;

namespace ALROREN.Pub.LanzSms
{
    [DataContract]
    public class LanzSendSmsResData
    {
        private string m_errorNum;
        private string m_jobId;
        private string m_phonesSend;
        private string m_errPhones;
        private string m_deductionSmss;

        [DataMember(Name = "ErrorNum")]
        public string ErrorNum
        {
            get { return m_errorNum; }
            set { m_errorNum = value; }
        }
        [DataMember(Name = "JobID")]
        public string JobId
        {
            get { return m_jobId; }
            set { m_jobId = value; }
        }
        [DataMember(Name = "PhonesSend")]
        public string PhonesSend
        {
            get { return m_phonesSend; }
            set { m_phonesSend = value; }
        }
        [DataMember(Name = "ErrPhones")]
        public string ErrPhones
        {
            get { return m_errPhones; }
            set { m_errPhones = value; }
        }
        [DataMember(Name = "DeductionSMSs")]
        public string DeductionSmss
        {
            get { return m_deductionSmss; }
            set { m_deductionSmss = value; }
        }
    }
}
