/*
 * Builds a GET request to download/image that fetches one image file by name. Because it inherits
 * from YFGetImageReqPackage, IsGetImage is set on construction.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFImgDownloadReqPackage : YFGetImageReqPackage
    {
        public YFImgDownloadReqPackage()
        {
        }

        public override string GetPackageName()
        {
            return "照片下载";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/download/image", ip, PORT);
        }

        protected override string GetRequestData()
        {
            // With Pass "p" and FileName "a.jpg" this yields pass=p&filename=a.jpg, with no
            // encoding. A null FileName leaves filename= empty.
            return string.Format("pass={0}&filename={1}", Pass, FileName);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "filename", IsRequired = false)]
        public string FileName { get; set; }
    }
}
