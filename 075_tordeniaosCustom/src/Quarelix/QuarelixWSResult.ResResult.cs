/*
 * Extends the partial QuarelixWSResult with an errorCode data member and a conversion into
 * ResResult.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Quarelix
{
    public partial class QuarelixWSResult
    {
        public const string STATUS_SUCCESS = "success";
        public const string STATUS_FAILED = "fail";

        private string errorCode;

        [DataMember(Name = "errorCode")]
        public virtual string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public ResResult ToResResult()
        {
            // Only a status exactly equal to "success" gives 0; "fail", null or any other text,
            // including different casing, gives 1, and ErrorCode is passed along unchanged.
            return new ResResult(status == STATUS_SUCCESS ? 0 : 1, ErrorCode);
        }
    }
}
