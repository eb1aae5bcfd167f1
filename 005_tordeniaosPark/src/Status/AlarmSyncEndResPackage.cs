/*
 * Represents the body-less reply that ends an alarm synchronisation exchange: only the header
 * fields carry information, and Create fills them with a fresh sequence number, status 1 and this
 * type's command ID.
 */
using System;

namespace tordenia.os.Park.Status
{
    /// <summary>
    /// 告警同步应答结束对象类。
    /// </summary>
    public class AlarmSyncEndResPackage : tordenia.os.Communicator.Packages.ServerResPackage
    {
        /// <summary>包类型常量</summary>
        public const int PACKAGE_TYPE = 15794181;

        public override String GetPackageName()
        {
            return "告警同步应答结束";
        }

        /// <summary>
        /// No body is expected, so any bytes handed in are ignored.
        /// </summary>
        public override void SetBody(byte[] body)
        {
        }

        protected override byte[] PackBody()
        {
            return null;
        }

        public static tordenia.os.Communicator.Packages.Package Create()
        {
            AlarmSyncEndResPackage p = new AlarmSyncEndResPackage();
            p.Version = tordenia.os.Communicator.Packages.PackageUtil.NewSeqNo();
            p.Status = 1;
            p.CommandID = PACKAGE_TYPE;
            return p;
        }

        /// <summary>
        /// The output is not markup but name = value text lines for the four header fields, with no
        /// body section because the package has none.
        /// </summary>
        public override String ToXml()
        {
            String xml = String.Empty;
            xml += String.Format("{0}: \r\n", "Head");
            xml += String.Format("{0} = {1}\r\n", "Version", Version);
            xml += String.Format("{0} = {1}\r\n", "Length", Length);
            xml += String.Format("{0} = {1}\r\n", "Status", Status);
            xml += String.Format("{0} = {1}\r\n", "CommandID", CommandID);

            return xml;
        }
    }

}
