/*
 * A delete-person request package: the constructor sets CommandCode to DELETEPERSINFO, and
 * GetPackageName returns a readable label used to describe it.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZenvoVan
{
    [DataContract]
    public class DeletePersInfoReqPackage : ZenvoVanClientReqPackage
    {
        public const string PACKAGE_TYPE = "DELETEPERSINFO";

        public DeletePersInfoReqPackage()
        {
            CommandCode = PACKAGE_TYPE.ToString();
        }

        public override string GetPackageName()
        {
            return "删除人员信息请求";
        }
    }
}
