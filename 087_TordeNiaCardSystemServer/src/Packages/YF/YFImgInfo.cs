/*
 * Data contract for one face photo entry, and it is the element type of the photo-query response.
 * ImgData has no explicit name, so it is serialized under its property name ImgData and is left
 * out when it is null.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    [Serializable]
    [DataContract]
    public class YFImgInfo
    {
        public YFImgInfo()
        {
        }

        /// <summary>
        /// 唯一标识ID
        /// </summary>
        [DataMember(Name = "personId")]
        public string PerId { get; set; }

        /// <summary>
        /// 人脸标识
        /// </summary>
        [DataMember(Name = "faceId", IsRequired = false )]
        public string FaceId { get; set; }

        /// <summary>
        /// 图片数据
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string ImgData { get; set; }

        /// <summary>
        /// 人脸图片压缩base64
        /// </summary>
        [DataMember(Name = "cropImgPath", EmitDefaultValue = false)]
        public string CropImgPath { get; set; }

        /// <summary>
        /// These four optional members may be missing from incoming data without error. They are
        /// left out of the output when they are null.
        /// </summary>
        [DataMember(Name = "SDKVersion", IsRequired = false, EmitDefaultValue = false)]
        public string SDKVersion { get; set; }

        [DataMember(Name = "featureKey", IsRequired = false, EmitDefaultValue = false)]
        public string FeatureKey { get; set; }

        [DataMember(Name = "path", IsRequired = false, EmitDefaultValue = false)]
        public string Path { get; set; }

        [DataMember(Name = "rect", IsRequired = false, EmitDefaultValue = false)]
        public string Rect { get; set; }
    }
}
