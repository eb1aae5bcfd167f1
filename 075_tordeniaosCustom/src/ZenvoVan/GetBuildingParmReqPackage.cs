/*
 * Request package asking for building parameters. The constructor sets CommandCode to
 * GETBUILDINGPARM for every instance, and GetPackageName returns its display name.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZenvoVan
{
    [DataContract]
    public class GetBuildingParmReqPackage : ZenvoVanClientReqPackage
    {
        public const string PACKAGE_TYPE = "GETBUILDINGPARM";

        public GetBuildingParmReqPackage() : base()
        {
            this.CommandCode = GetBuildingParmReqPackage.PACKAGE_TYPE;
        }

        public override string GetPackageName()
        {
            return "获取大楼参数请求";
        }
    }
}
