/*
 * Defines the reply packet for an alarm upload, whose body is a single 36-byte object ID. SetBody
 * reads the ID from the first 36 bytes of a received body, and PackBody writes it back at the same
 * fixed width, so both sides must agree on that width. Create builds a ready-to-send reply with a
 * fresh sequence number as Version, status 1, this type's command ID and a fixed object ID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.Park.Status
{
    public class AlarmUploadResPackage : ServerResPackage
    {
        public const int PACKAGE_TYPE = 0xF10002;

        private string m_strObjectID;
        public override string ObjectID
        {
            get { return m_strObjectID; }
            set { this.m_strObjectID = value; }
        }

        public override string GetPackageName()
        {
            return "告警上报应答";
        }

        public override void SetBody(byte[] body)
        {
            int start = 0;
            // Bytes after the first 36 are ignored.
            ObjectID = ExternalBitConverter.ToString(body, start, 36); start += 36;
        }

        protected override byte[] PackBody()
        {
            List<byte> byteList = new List<byte>();
            byteList.AddRange(ExternalBitConverter.GetBytes(this.ObjectID, 36, 36));
            return byteList.ToArray();
        }

        public static Package Create()
        {
            return new AlarmUploadResPackage()
            {
                Version = PackageUtil.NewSeqNo(),
                Status = 1,
                CommandID = AlarmUploadResPackage.PACKAGE_TYPE,
                ObjectID = "PN000000000000000001"
            };
        }

        /// <summary>
        /// Despite its name, this returns plain "name = value" lines for the head and body fields,
        /// not XML.
        /// </summary>
        public override string ToXml()
        {
            string strMsg = string.Empty;
            strMsg += string.Format("{0}: \r\n", "Head");
            strMsg += string.Format("{0} = {1}\r\n", "Version", this.Version);
            strMsg += string.Format("{0} = {1}\r\n", "Length", this.Length);
            strMsg += string.Format("{0} = {1}\r\n", "Status", this.Status);
            strMsg += string.Format("{0} = {1}\r\n", "CommandID", this.CommandID);
            strMsg += string.Format("{0}: \r\n", "Body");
            strMsg += string.Format("{0} = {1}\r\n", "ObjectID", this.ObjectID);
            return strMsg;
        }
    }
}
