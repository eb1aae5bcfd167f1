/*
 * Holds the outcome of a file upload (a status code, its message, and the file's short and full
 * names), marked for serialization.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.CATone.Web
{
    [Serializable]
    public class UploadResult
    {
        [DataMember]
        public int status { get; set; }

        [DataMember]
        public string statusMessage { get; set; }

        [DataMember]
        public string fileName { get; set; }

        [DataMember]
        public string fileFullName { get; set; }
    }
}
