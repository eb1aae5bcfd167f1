/*
 * Request that sets the gate's Bluetooth key; it shares command 32 with the other configuration
 * requests here and is told apart by Group 2002 with QRApp 1.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    ///闸机蓝牙通讯密钥设置
    /// </summary>
    public class SKConfigBlueSecretReqPackage : SKReqPackage
    {
        /// <summary>
        /// The constructor fixes Group, QRApp and KeyType "1", leaving QRKey null for the caller to
        /// fill; KeyType is a string, so the other key types are given as "2" or "3".
        /// </summary>
        public SKConfigBlueSecretReqPackage()
        {
            this.Command = 32;
            this.ReqRes = 0;
            this.CommandReply = 1;
            this.Group = 2002;
            this.QRApp = 1;
            this.KeyType = "1";
        }

        public override string GetPackageName()
        {
            return "设置蓝牙通讯密钥";
        }

        /// <summary>
        /// 2002组      
        /// </summary>
        [DataMember(Name = "group")]
        public int Group { get; set; }

        /// <summary>
        /// 固定值1
        /// </summary>
        [DataMember(Name = "qrApp")]
        public int QRApp { get; set; }

        /// <summary>
        /// 蓝牙通讯密钥
        /// </summary>
        [DataMember(Name = "qrKey")]
        public string QRKey { get; set; }

        /// <summary>
        /// 密钥类型：1：COMM的md5 2：UUID 3：UUID的md5
        /// </summary>
        [DataMember(Name = "keyType")]
        public string KeyType { get; set; }
    }
}
