/*
 * A request contract that carries an UploadPhotoModel, serialized under the name data.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zenrerio
{
    //上传车辆图片
    [DataContract]
    public class ZenrerioUploadPhoto : ZenrerioRequest
    {
        [DataMember(Name = "data")]
        public UploadPhotoModel Data;
    }
}
