/*
 * Defines the heartbeat reply package, a ServerResPackage that carries header fields only and no
 * body. Create builds one with the configured success status and command ID 0x00F50002, and ToXml
 * renders the four header fields as text lines.
 */
using tordenia.os.Communicator.Packages;

namespace tordenia.os.Communicator.HealthCheck
{
    /// <summary>
    /// 心跳应答报文
    /// </summary>
    public class HealthCheckResPackage : ServerResPackage
    {
        // 报文类型
        public const int PACKAGE_TYPE = 0x00F50002;

        #region IPackage成员

        public override string GetPackageName()
        {
            return "心跳检查应答";
        }

        /// <summary>
        /// Any incoming body bytes are ignored, since this reply holds no payload.
        /// </summary>
        public override void SetBody(byte[] body)
        {

        }

        protected override byte[] PackBody()
        {
            // Returns null because there is no body content to pack.
            return null;
        }

        #endregion

        public static Package Create()
        {
            // The new sequence number from PackageUtil.NewSeqNo is passed as the version argument,
            // so it is what ends up in Version.
            return Create(PackageUtil.NewSeqNo());
        }

        public static Package Create(int version)
        {
            // Reading ServerConfig.PackageConfig here runs ServerConfig's static constructor on
            // first use, so Status takes the configured success flag, 0 by default.
            return new HealthCheckResPackage()
                       {
                           Version = version,
                           Status = ServerConfig.PackageConfig.SuccessFlag,
                           CommandID = PACKAGE_TYPE
                       };
        }

        public override string ToXml()
        {
            // The result is not XML markup but a 'Head:' line followed by 'Name = value' lines,
            // each ending in CRLF.
            string xml = string.Empty;

            xml += string.Format("{0}: \r\n", "Head");
            xml += string.Format("{0} = {1}\r\n", "Version", Version);
            xml += string.Format("{0} = {1}\r\n", "Length", Length);
            xml += string.Format("{0} = {1}\r\n", "Status", Status);
            xml += string.Format("{0} = {1}\r\n", "CommandID", CommandID);            

            return xml;
        }

    }
}
