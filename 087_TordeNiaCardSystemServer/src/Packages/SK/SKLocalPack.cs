/*
 * Converts SK packages to and from UTF-8 JSON. Pack gives a package a reply id if it has none,
 * then serializes it. UnPack parses the text, reads its cmd number and picks the concrete package
 * type to deserialize into. Each buffer holds one whole message.
 */
using System;
using System.Text;
using Newtonsoft.Json.Linq;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    public class SKLocalPack : PackBase
    {
        public SKLocalPack()
        {
        }

        /// <summary>
        /// The argument must be an SKPackage, or the cast below throws InvalidCastException. Pack
        /// changes its argument: once a CommandReplyID is assigned, packing the same object again
        /// keeps that id.
        /// </summary>
        public override byte[] Pack(Package data)
        {
            if (data == null)
                throw new ArgumentNullException();

            //分配ReplyID
            if (((SKPackage)data).CommandReplyID == 0)
            {
                ((SKPackage)data).CommandReplyID = PackageUtility.NewSeqNo64ByConfigRange();
            }

            //序列化
            var jsonstr = JsonUtil.JsonSerializeWithFormat(data);
            return Encoding.UTF8.GetBytes(jsonstr);
        }

        public override Package UnPack(byte[] package)
        {
            int pos = 0;
            return UnPack(package, ref pos);
        }
        /// <summary>
        /// The incoming pos is ignored; on success it is set to the buffer length, because the
        /// whole buffer is one JSON message.
        /// </summary>
        public override Package UnPack(byte[] package, ref int pos)
        {
            if (package == null || package.Length == 0)
                return null;

            Package pack = null;
            var strData = Encoding.UTF8.GetString(package);
            // Text that is not a JSON object makes JObject.Parse throw.
            JObject token = JObject.Parse(strData);
            // cmd may be a JSON number or a numeric string, since its text form is parsed. A
            // message without cmd fails here with a NullReferenceException.
            int cmd = int.Parse(((object)token["cmd"]).ToString());
            switch (cmd)
            {
                case 0:
                    pack = JsonUtil.JsonDeserializeWithFormat<SKHeartReqPackage>(strData);
                    break;
                case 1:
                    pack = JsonUtil.JsonDeserializeWithFormat<SKDoorOpenResPackage>(strData);
                    break;
                case 2:
                    pack = JsonUtil.JsonDeserializeWithFormat<SKRebootResPackage>(strData);
                    break;
                case 5:
                    pack = JsonUtil.JsonDeserializeWithFormat<SKSetTimeResPackage>(strData);
                    break;
                case 6:
                    pack = JsonUtil.JsonDeserializeWithFormat<SKCardInfoDownloadResPackage>(strData);
                    break;
                case 7:
                    pack = JsonUtil.JsonDeserializeWithFormat<SKCardListDownloadResPackage>(strData);
                    break;
                // Every command 32 setting answer uses this generic type, whatever its group.
                case 32:
                    pack = JsonUtil.JsonDeserializeWithFormat<SKSingleResPackage>(strData);
                    break;
                case 34:
                    pack = JsonUtil.JsonDeserializeWithFormat<SKDoorStatusQueryResPackage>(strData);
                    break;
                case 40:
                    pack = JsonUtil.JsonDeserializeWithFormat<SKCardClearResPackage>(strData);
                    break;
                case 81:
                    pack = JsonUtil.JsonDeserializeWithFormat<SKIORecordReqPackage>(strData);
                    break;
                case 85:
                    pack = JsonUtil.JsonDeserializeWithFormat<SKServerAuthReqPackage>(strData);
                    break;
                default:
                    // Any cmd that is not listed, such as 3, is rejected with NotSupportCmd
                    // instead of returning null.
                    throw new PackageException(PackageStatus.NotSupportCmd, string.Format("不支持的命令：{0}",
                        cmd));
            }
            pos = package.Length;
            return pack;
        }
    }
}
