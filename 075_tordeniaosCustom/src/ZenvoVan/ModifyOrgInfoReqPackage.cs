/*
 * Request package for changing company information; its constructor stamps the MODIFYORGINFO
 * command code, and GetPackageName returns a Chinese display name.
 */
using System.Runtime.Serialization;
using tordenia.os.Communicator.HealthCheck;

namespace tordenia.os.Custom.ZenvoVan
{
    [DataContract]
    public class ModifyOrgInfoReqPackage : ZenvoVanClientReqPackage
    {
        public const string PACKAGE_TYPE = "MODIFYORGINFO";


        public ModifyOrgInfoReqPackage() {
            CommandCode = PACKAGE_TYPE.ToString();
        }

        public override string GetPackageName()
        {
            return "修改公司信息请求";
        }
    }
}
