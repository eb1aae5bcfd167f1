/*
 * An error response built straight from raw bytes: the bytes become Data, and Pack returns them
 * unchanged. When at least a full head is present, only the head is kept, with its length set to 0
 * and the given status written in. Shorter input is kept as it is, without a status. No body is
 * packed or parsed, and ToXml prints the head fields and the package name.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Communicator.Packages
{
    //不是信息报文，
    [Serializable]
    public class ExceptionPackage : ClientResPackage
    {
        public ExceptionPackage(PackageStatus status, byte[] msgBuffer, int startIndex)
        {
            // In this branch, msgBuffer.Length bytes are copied starting at startIndex, so the
            // copy fits only when startIndex is 0, and the status argument is not applied.
            if (PackageHead.PACKAGE_HEAD_LENGTH > msgBuffer.Length)
            {
                Data = new byte[msgBuffer.Length];
                Array.Copy(msgBuffer, startIndex, Data, 0, Data.Length);
            }
            else
            {
                Data = new byte[PackageHead.PACKAGE_HEAD_LENGTH];
                Array.Copy(msgBuffer, startIndex, Data, 0, Data.Length);
                SetLength(0);
                SetStatus(status);
            }
        }

        public ExceptionPackage(byte[] msgBuffer)
        {
            Data = new byte[msgBuffer.Length];
            Array.Copy(msgBuffer, 0, Data, 0, msgBuffer.Length);
        }

        public override string GetPackageName()
        {
            return "错误报文";
        }

        protected override byte[] PackBody()
        {
            return null;
        }

        public override byte[] Pack()
        {
            return Data;
        }

        public override void SetBody(byte[] body)
        {
        }

        public override string ToXml()
        {
            string output = string.Empty;
            output += string.Format("{0}: \r\n", "Head");
            output += string.Format("{0} = {1}\r\n", "Version", Version);
            output += string.Format("{0} = {1}\r\n", "Length", Length);
            output += string.Format("{0} = {1}\r\n", "Status", Status);
            output += string.Format("{0} = {1}\r\n", "CommandID", CommandID);
            output += string.Format("{0}: \r\n", "Body");
            output += string.Format("{0} = {1}\r\n", "ObjectID", GetPackageName());
            return output;
        }
    }
}
