/*
 * Request package for pushing entry and exit records. The constructor stamps CommandCode with
 * PUSHRECORD, so every instance is sent under that command.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.ZenvoVan
{
    /// <summary>
    /// 推送进出记录请求类
    /// </summary>
    [DataContract]
    public class PushRecordReqPackage : ZenvoVanClientReqPackage
    {
        public const string PACKAGE_TYPE = "PUSHRECORD";

        public PushRecordReqPackage()
        {
            this.CommandCode = PACKAGE_TYPE.ToString();
        }

        public override string GetPackageName()
        {
            return "推送进出记录请求";
        }

    }


}
