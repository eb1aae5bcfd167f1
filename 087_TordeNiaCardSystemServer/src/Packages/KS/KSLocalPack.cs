/*
 * Pack object for KS packages. Text messages are deserialized from JSON into KSIORecordReqPackage,
 * and both byte UnPack overloads throw NotImplementedException.
 */
using System;
namespace TordeNia.CardSystem.Server.Packages.KS
{
    public class KSLocalPack : PackBase
    {
        public KSLocalPack()
        {
        }

        public override byte[] Pack(Package data)
        {
            // Returns a single zero byte whatever the package, and this is what
            // KSPackage.GetPackageBytes hands back.
            return new byte[1];
        }

        public override Package UnPack(byte[] package)
        {
            throw new NotImplementedException("未实现转换方法KSLocalPack.UnPack");
        }

        public override Package UnPack(byte[] package, ref int pos)
        {
            throw new NotImplementedException("未实现转换方法KSLocalPack.UnPack");
        }

        public override Package UnPack(string message)
        {
            return JsonUtil.JsonDeserializeWithFormat<KSIORecordReqPackage>(message);
        }
    }
}
