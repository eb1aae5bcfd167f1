/*
 * Builds a POST request to face/create that registers a base64 photo for a person. A face id can
 * be added, which the field's note says editing needs, and YFImgUpdateReqPackage inherits all of
 * these fields.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFImgAddReqPackage : YFPostReqPackage
    {
        public YFImgAddReqPackage()
        {
            // IsEasyWay starts as true. It has no EmitDefaultValue setting, so a false value is
            // still sent explicitly.
            IsEasyWay = true;
        }

        public override string GetPackageName()
        {
            return "照片注册";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/face/create", ip, PORT);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "personId")]
        public string PerId { get; set; }

        /// <summary>
        /// 人脸标识，编辑时需要
        /// </summary>
        [DataMember(Name = "faceId", IsRequired = false)]
        public string FaceId { get; set; }

        /// <summary>
        /// The image is serialized under the key imgBase64, not under the property name.
        /// </summary>
        [DataMember(Name = "imgBase64")]
        public string ImgData { get; set; }

        /// <summary>
        /// 是否是要快速注册，传是（true）则跳过原始照片检测和解魔首选，否则默认true,如果图片质量好则以true
        /// </summary>
        [DataMember(Name = "isEasyWay")]
        public bool IsEasyWay { get; set; }
    }
}
