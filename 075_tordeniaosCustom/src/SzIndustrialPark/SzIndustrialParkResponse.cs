/*
 * Holds a reply made of an integer code, a message and untyped data; the property Code maps to the
 * wire key "resCode", not "code".
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzIndustrialPark
{
    [DataContract]
    public class SzIndustrialParkResponse
    {
        private int _code;
        /// <summary>
        /// 返回值
        /// </summary>
        [DataMember(Name = "resCode")]
        public int Code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _message;
        /// <summary>
        /// 返回描述
        /// </summary>
        [DataMember(Name = "message")]
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// Typed as object, so the serializer has no declared payload type, and callers must
        /// inspect or convert the value themselves.
        /// </summary>
        private object _data;
        /// <summary>
        /// 返回数据
        /// </summary>
        [DataMember(Name = "data")]
        public object Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Leaves Code at 0 and Message and Data null.
        /// </summary>
        public SzIndustrialParkResponse()
        { }

        /// <summary>
        /// Builds a reply locally from a code and a message, leaving Data null.
        /// </summary>
        public SzIndustrialParkResponse(int code, string message)
        {
            this.Code = code;
            this.Message = message;
        }
    }
}
