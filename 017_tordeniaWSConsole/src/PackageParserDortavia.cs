/*
 * Reads one framed packet from a byte buffer: a 4-byte length, a 1-byte flag and then that many
 * bytes of UTF-8 JSON. pos is moved past the frame, and the JSON is mapped onto a
 * DortaviaConfirmDataResPackage whose command id, version and status are filled from its fields.
 */
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Pub.Sync;
using tordenia.os.Util;
using System.Text;

namespace tordenia.WSConsole
{
    public class PackageParserDortavia : PackageParserHst
    {
        public override Package GetPackage(byte[] msgBuffer, ref int pos)
        {
            int length = ExternalBitConverter.ToInt32(msgBuffer, pos);
            pos += 4;
            bool isPackaged = msgBuffer[pos] == 1;
            pos += 1;
            // For a length of 20, pos moves forward 4 + 1 + 20 = 25 bytes in total.
            string stringValue = Encoding.UTF8.GetString(msgBuffer, pos, (int)length);
            pos += (int)length;
            // The command id is the Code text after its first character, so "A1001" gives 1001; a
            // non-numeric remainder throws.
            DortaviaConfirmDataResPackage package = ObjectFactory.JsonDeserialize<DortaviaConfirmDataResPackage>(stringValue);
            package.Length = length;
            package.CommandID = int.Parse(package.Code.Substring(1));
            package.Version = package.SeqNo;
            // A Result of "1" is stored as the configured success flag.
            int status = int.Parse(package.CommResponse.Result);
            if (status == 1)
            {
                package.Status = PackageConfig.SuccessFlag;
            }
            else if (status == PackageConfig.SuccessFlag)
            {
                package.Status = PackageConfig.FailedFlag;
            }
            else
            {
                package.Status = status;
            }
            return package;
        }
    }
}
