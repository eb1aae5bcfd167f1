using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// Reply to a login; it has a header only and no body.
    /// </summary>
    public class CatLoginResPackage : ServerResPackage
    {
        public const int PACKAGE_TYPE = 0x8001;

        public override string GetPackageName()
        {
            return "登录上线应答";
        }

        /// <summary>
        /// An empty body means Length covers the header alone.
        /// </summary>
        protected override byte[] PackBody()
        {
            return null;
        }
        public override void SetBody(byte[] body)
        {

        }
        public static Package Create()
        {
            return Create(PackageUtil.NewSeqNo());
        }
        public static Package Create(int version)
        {
            return new CatLoginResPackage { Version = version, CommandID = CatLoginResPackage.PACKAGE_TYPE };
        }
        /// <summary>
        /// Despite the name, this builds plain text of the header fields for logging.
        /// </summary>
        public override string ToXml()
        {
            string s = string.Empty;
            s += string.Format("{0}: \r\n", "Head");
            s += string.Format("{0} = {1}\r\n", "Version", this.Version);
            s += string.Format("{0} = {1}\r\n", "Length", this.Length);
            s += string.Format("{0} = {1}\r\n", "Status", this.Status);
            s += string.Format("{0} = {1}", "CommandID", CommandID);
            return s;
        }
    }
}
