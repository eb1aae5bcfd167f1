/*
 * Parses one datagram into a WelsanorPackage. The first 4 bytes are the version. A buffer of
 * exactly 20 bytes is a token request, whose next 4-byte command must be 0. Any other buffer needs
 * a 16-byte token followed by command, param1 and param2, and commands 1 and 2 give a control
 * request. Bad lengths and unknown commands throw PackageException with code 99, and pos is
 * advanced past every field read.
 */
using System;
using System.Net;
using tordenia.os.Util;
using ALROREN.AC.Services.Packages.Welsanor;

namespace ALROREN.AC.Monitor
{
    public class WelsanorPackageParser : IWelsanorPackageParser
    {
        public WelsanorPackage GetPackage(IPEndPoint remoteIpep, byte[] msgBuffer, ref int pos)
        {
            WelsanorPackage package = null;
            // At least 8 bytes must remain from pos: the version plus one 4-byte field.
            if (msgBuffer == null || pos < 0 || msgBuffer.Length - pos < 8)
            {
                throw new PackageException(99, "报文长度无效");
            }
            int version = ExternalBitConverter.ToInt32(msgBuffer, pos); pos += 4;

            int commandID;
            // This test uses the whole buffer length, not the bytes left after pos. With pos 0, it
            // reads 8 of the 20 bytes and leaves pos at 8.
            if (msgBuffer.Length == 20)  //发送获得token的请求
            {
                commandID = ExternalBitConverter.ToInt32(msgBuffer, pos); pos += 4;
                if (commandID != 0)
                {
                    throw new PackageException(99, "无效的命令");
                }
                else
                {
                    package = new WelsanorTokenGetReqPackage();
                    package.Version = version;
                    package.CommandID = commandID;
                }
            }
            else
            {
                // After the version, 28 bytes must remain: the 16-byte token plus three 4-byte
                // integers. Worked example: a 32-byte buffer at pos 0 has 28 bytes left and
                // passes, while a 31-byte buffer throws.
                if (msgBuffer.Length - pos < 28)
                {
                    throw new PackageException(99, "报文长度无效");
                }
                string token = ExternalBitConverter.ToString(msgBuffer, pos, 16); pos += 16;
                commandID = ExternalBitConverter.ToInt32(msgBuffer, pos); pos += 4;
                int param1 = ExternalBitConverter.ToInt32(msgBuffer, pos); pos += 4;
                int param2 = ExternalBitConverter.ToInt32(msgBuffer, pos); pos += 4;

                // Commands 1 and 2 build the same package type. The command ID is kept on it, and
                // the server uses it to pick the handler.
                switch (commandID)
                {
                    case 1:
                        package = new WelsanorElevControllReqPackage(version, token, commandID, param1, param2);
                        break;
                    case 2:
                        package = new WelsanorElevControllReqPackage(version, token, commandID, param1, param2);
                        break;
                    default:
                        throw new PackageException(99, "未定义的命令");
                }
            }

           
            return package;
        }
    }
}
