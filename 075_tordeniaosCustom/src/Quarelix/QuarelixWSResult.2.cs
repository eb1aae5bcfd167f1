using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Quarelix
{
    [DataContract]
    public class QuarelixWSResult
    {
        public const string STATUS_SUCCESS = "success";
        public const string STATUS_FAILED = "fail";

        private string status;
        private string errorCode;

        [DataMember(Name = "status")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        [DataMember(Name = "errorCode")]
        public virtual string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public QuarelixWSResult() { }

        public QuarelixWSResult(string status, string errorCode)
        {
            Status = status;
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Any status other than the exact, case-sensitive "success", including null, maps to
        /// result code 1; the error code passes through unchanged.
        /// </summary>
        public ResResult ToResResult()
        {
            return new ResResult(Status == STATUS_SUCCESS ? 0 : 1, ErrorCode);
        }
    }
}
