/*
 * Holds the status and note returned by the Quarelix upload service, with message mapped to the
 * JSON key "note". IsSuccess and IsFail compare the status exactly and case-sensitively. Any other
 * status, or null, makes both false.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Quarelix
{
    #region WSResult
    [DataContract]
    public partial class QuarelixWSResult
    {
        private string _status;
        [DataMember(Name = "status")]
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
        private string _message;
        [DataMember(Name = "note")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Excluded from serialization and computed only from status.
        /// </summary>
        [IgnoreDataMember]
        public bool IsSuccess
        {
            get { return this._status == "success"; }
        }
        [IgnoreDataMember]
        public bool IsFail
        {
            get { return this._status == "fail"; }
        }

        public QuarelixWSResult() { }

        public QuarelixWSResult(string status, string message)
        {
            this._status = status;
            this._message = message;
        }
    }
    #endregion
}
