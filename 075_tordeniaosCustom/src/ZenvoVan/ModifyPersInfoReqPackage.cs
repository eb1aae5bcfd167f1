/*
 * Request package for modifying personnel information. Its constructor fixes CommandCode to
 * "MODIFYPERSINFO" and GetPackageName returns a display name; everything else comes from
 * ZenvoVanClientReqPackage.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.Custom.ZenvoVan2;
using System.Runtime.Serialization;
using tordenia.os.Pub.Guest;
using tordenia.os.Pub.User;

namespace tordenia.os.Custom.ZenvoVan
{
    [DataContract]
    public class ModifyPersInfoReqPackage : ZenvoVanClientReqPackage
    {
        public const string PACKAGE_TYPE = "MODIFYPERSINFO";

        public ModifyPersInfoReqPackage()
        {
            // Calling ToString on a const string returns the same text.
            CommandCode = PACKAGE_TYPE.ToString();
        }

        public override string GetPackageName()
        {
            return "修改人员信息请求";
        }
    }
}
