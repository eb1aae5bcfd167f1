/*
 * Result of a check-record upload: ZenrerioWSResult's Status and ErrorCode plus an AccountMark
 * that reports whether the accounts matched.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    //上传对账记录结果
    [DataContract]
    public class ZenrerioUploadCheckRecordWSResult : ZenrerioWSResult
    {
        /// <summary>
        /// Compare Status against these constants rather than against literal strings.
        /// </summary>
        public const string STATUS_SUCCESS = "success";
        public const string STATUS_FAILED = "fail";


        private Int32 _accountMark;

        /// <summary>
        /// <para>  1、账目已核对</para>
        /// <para>  2、账目不一致</para>
        /// </summary>
        [DataMember(Name = "accountMark")]
        public Int32 AccountMark
        {
            get
            {
                return this._accountMark;
            }
            set
            {
                this._accountMark = value;
            }
        }

        /// <summary>
        /// Parameterless form, left empty; the properties keep their defaults until they are set or
        /// deserialized.
        /// </summary>
        public ZenrerioUploadCheckRecordWSResult()
        {

        }

        /// <summary>
        /// Builds a result with no AccountMark set, so it stays 0, which is neither listed code.
        /// </summary>
        public ZenrerioUploadCheckRecordWSResult(String status, String errorCode)
        {
            this.Status = status;
            this.ErrorCode = errorCode;
        }
    }
}
