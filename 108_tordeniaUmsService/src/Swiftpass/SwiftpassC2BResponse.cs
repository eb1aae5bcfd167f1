/*
 * Builds the status reply for a Swiftpass C2B exchange. It serializes both as a data contract and
 * through XmlSerializer under a root element named header, using the same snake_case names in
 * each. The parameterless constructor marks success by setting status and result_code to "0". The
 * other two constructors fill status and the error text, optionally the error code, and leave
 * result_code null.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;

namespace tordenia.UmsService.Swiftpass
{
    [DataContract]
    [XmlRoot("header")]
    public class SwiftpassC2BResponse
    {
        private string _status;

        [DataMember(Name = "status")]
        [XmlElement("status")]
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        private string _resultCode;
        [DataMember(Name = "result_code")]
        [XmlElement("result_code")]
        public string ResultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        private string _errCode;

        [DataMember(Name = "err_code")]
        [XmlElement("err_code")]
        public string ErrCode
        {
            get { return this._errCode; }
            set { this._errCode = value; }
        }

        private string _errMsg;

        [DataMember(Name = "err_msg")]
        [XmlElement("err_msg")]
        public string ErrMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }

        /// <summary>
        /// XmlSerializer requires and runs this public parameterless constructor, so XML input that
        /// lacks status or result_code keeps "0" for them.
        /// </summary>
        public SwiftpassC2BResponse()
        {
            this.Status = "0";
            this.ResultCode = "0";
        }

        public SwiftpassC2BResponse(string status, string errmsg)
        {
            this.Status = status;
            this.ErrMsg = errmsg;
        }

        public SwiftpassC2BResponse(string status, string errcode, string errmsg)
        {
            this.Status = status;
            this.ErrCode = errcode;
            this.ErrMsg = errmsg;
        }
    }
}
