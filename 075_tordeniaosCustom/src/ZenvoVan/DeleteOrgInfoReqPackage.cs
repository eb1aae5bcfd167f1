/*
 * Sets CommandCode, which it inherits from ZenvoVanClientReqPackage, to the DELETEORGINFO constant
 * when constructed and supplies a display name through GetPackageName; it declares no data fields
 * of its own.
 */
using tordenia.os.Pub.User;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZenvoVan
{
    [DataContract]
    public class DeleteOrgInfoReqPackage : ZenvoVanClientReqPackage
    {
        /// <summary>
        /// 包类型
        /// </summary>
        public new const string PACKAGE_TYPE = "DELETEORGINFO";

        public DeleteOrgInfoReqPackage()
        {
            this.CommandCode = PACKAGE_TYPE;
        }

        public override string GetPackageName()
        {
            return "删除公司信息请求";
        }
    }
}
