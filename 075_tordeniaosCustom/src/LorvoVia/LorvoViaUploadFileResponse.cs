/*
 * Carries the code, msg and data fields of an upload-file response as a data contract. The
 * two-argument constructor fills Code and Msg and leaves Data null, while the parameterless one
 * leaves all three null.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.LorvoVia
{
    [DataContract]
    public class LorvoViaUploadFileResponse
    {
        private string code;
        private string msg;
        private string data;

        [DataMember(Name = "code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        [DataMember(Name = "msg")]
        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }
        [DataMember(Name = "data")]
        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        public LorvoViaUploadFileResponse()
        {
        }

        public LorvoViaUploadFileResponse(string code, string msg)
        {
            this.Code = code;
            this.Msg = msg;
        }
    }
}
