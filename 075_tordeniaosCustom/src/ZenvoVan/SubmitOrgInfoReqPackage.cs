/*
 * Request package for the SUBMITORGINFO command: the constructor stamps that code into
 * CommandCode, and GetPackageName returns a fixed Chinese display name.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZenvoVan
{
    [DataContract]
    public class SubmitOrgInfoReqPackage : ZenvoVanClientReqPackage
    {
        public const string PACKAGE_TYPE = "SUBMITORGINFO";

        public SubmitOrgInfoReqPackage()
        {
            this.CommandCode = PACKAGE_TYPE.ToString();
        }

        public override string GetPackageName()
        {
            return "新增公司信息请求";
        }

    }
}
