using tordenia.os.Custom.Zenrerio;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix
{
    [DataContract]
    public class EltelixUploadPhoto : ZenrerioRequest
    {
        /// <summary>
        /// The photo payload is sent under the "data" key, alongside whatever members the
        /// ZenrerioRequest base type contributes.
        /// </summary>
        [DataMember(Name = "data")]
        public UploadPhotoModel Data;
    }
}
