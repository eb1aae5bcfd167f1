/*
 * An add-person request package: the constructor sets CommandCode to SUBMITPERSINFO, and
 * GetPackageName returns a readable label for it.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZenvoVan
{
    /// <summary>
    /// 新增人员信息请求
    /// </summary>
    [DataContract]
    public class SubmitPersInfoReqPackage : ZenvoVanClientReqPackage
    {
        public const string PACKAGE_TYPE = "SUBMITPERSINFO";

        public SubmitPersInfoReqPackage()
        {
            // ToString on a string returns the same value, so CommandCode equals PACKAGE_TYPE.
            CommandCode = PACKAGE_TYPE.ToString();
        }

        public override string GetPackageName()
        {
            return "新增人员信息请求";
        }
    }
}
