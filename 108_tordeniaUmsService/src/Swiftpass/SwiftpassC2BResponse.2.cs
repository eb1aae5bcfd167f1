/*
 * Base response for Swiftpass C2B calls, holding the status, result code and error details under
 * the same names for both XML and DataContract serialization.
 */
using tordenia.UmsService;
using tordenia.Util;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Swiftpass
{
    [DataContract]
    [XmlRoot("header")]
    public class SwiftpassC2BResponse
    {
        private string _status;
        private string _resultCode;
        private string _errCode;
        private string _errMsg;

        [XmlElement("status")]
        [DataMember(Name = "status")]
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [XmlElement("result_code")]
        [DataMember(Name = "result_code")]
        public string ResultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        [XmlElement("err_code")]
        [DataMember(Name = "err_code")]
        public string ErrCode
        {
            get { return _errCode; }
            set { _errCode = value; }
        }

        [XmlElement("err_msg")]
        [DataMember(Name = "err_msg")]
        public string ErrMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }
        /// <summary>
        /// Presets Status and ResultCode to "0", so a new instance starts with both codes at "0"
        /// until a caller overwrites them.
        /// </summary>
        public SwiftpassC2BResponse()
        {
            Status = "0";
            ResultCode = "0";
        }
        /// <summary>
        /// These constructors set Status and the error fields but leave ResultCode null, unlike the
        /// parameterless one, so checks on ResultCode see null rather than "0" for these instances.
        /// </summary>
        public SwiftpassC2BResponse(string status, string errmsg)
        {
            Status = status;
            ErrMsg = errmsg;
        }

        public SwiftpassC2BResponse(string status, string errcode,string errmsg)
        {
            Status = status;
            ErrCode = errcode;
            ErrMsg = errmsg;
        }
    }
}
