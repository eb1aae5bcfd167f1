/*
 * Maps the JSON reply of the picture upload: a single "id" field that SzZhtcBusiness.UploadPicture
 * returns to its caller.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
    [DataContract]
    public class SzZhtcPictureResponse
    {
        /// <summary>
        /// 公共图片id
        /// </summary>
        private string id;
        /// <summary>
        /// 上报时的唯一性标识
        /// </summary>
        [DataMember(Name = "id")]
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
    }
}
