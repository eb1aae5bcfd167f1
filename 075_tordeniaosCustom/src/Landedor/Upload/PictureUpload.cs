/*
 * Defines the JSON contract for uploading passage pictures. A request carries a merchant id, a
 * timestamp and a parking id, plus a list of pictures, and each picture has a name, a time and a
 * string holding its content.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    /// <summary>
    /// 通行图片上传接口
    /// </summary>
    [DataContract]
    public class PictureUpload
    {
        [DataMember(Name = "mchId")]
        public string mchId { get; set; }

        [DataMember(Name = "ts")]
        public long ts { get; set; }

        [DataMember(Name = "parkingId")]
        public string parkingId { get; set; }
        
        /// <summary>
        /// Without EmitDefaultValue = false, a null list is still written out, as null.
        /// </summary>
        [DataMember(Name = "list")]
        public global::System.Collections.Generic.List<PictureList> list { get; set; }
    }

    [DataContract]
    public class PictureList
    {
        [DataMember(Name = "picName")]
        public string picName { get; set; }

        [DataMember(Name = "picTime")]
        public long picTime { get; set; }

        [DataMember(Name = "picStr")]
        public string picStr { get; set; }
    }
}
