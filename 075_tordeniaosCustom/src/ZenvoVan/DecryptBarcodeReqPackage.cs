/*
 * A QR-code decryption request package whose command code is fixed to "BARCODEDECRYPT".
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZenvoVan
{
    /// <summary>
    /// 二维码解密请求	
    /// </summary>
    [DataContract]
    public class DecryptBarcodeReqPackage : ZenvoVanClientReqPackage
    {
        /// <summary>
        /// 通知信息包类型 
        /// </summary>
        public const string PACKAGE_TYPE = "BARCODEDECRYPT";

        public DecryptBarcodeReqPackage()
        {
            // Sets the command in the constructor so every new instance already carries the
            // package type.
            this.CommandCode = PACKAGE_TYPE.ToString();
        }

        public override string GetPackageName()
        {
            return "二维码解密请求";
        }
    }
}
