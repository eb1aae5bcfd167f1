/*
 * Holds the verification request a device raises for a card, app id or QR code pass; UnPack parses
 * cmd 85 into it. It derives from SKResPackage, so DeviceSN is a plain field, yet IsRequest
 * reports true. SKPackageUtility turns its CardType and Property into labels and local codes, and
 * its CardID into hex.
 */
using System;
using TordeNia.CardSystem.Server.Packages.ZS;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 硕科服务端认证请求（刷卡，人脸识别）
    /// </summary>
    public class SKServerAuthReqPackage : SKResPackage
    {
        /// <summary>
        /// 是否为请求包
        /// </summary>
        public override bool IsRequest
        {
            // This returns true although the base class reports false.
            get
            {
                return true;
            }
        }
        
        /// <summary>
        /// 刷卡卡号、人脸识别特征ID
        /// </summary>
        [DataMember(Name = "value")]
        public String CardID { get; set; }

        /// <summary>
        /// 刷卡类型：1-IC卡，2-APP ID，3-二维码
        /// </summary>
        [DataMember(Name = "type")]
        public int CardType { get; set; }

        /// <summary>
        /// 通行属性
        /// 通过：0-正常通过
        /// 拒绝：1-不存在白名单,2-超出截止时间,3-未到有效时间,4-超过访问次数,5-温度异常
        /// </summary>
        [DataMember(Name = "property")]
        public int Property { get; set; }

        /// <summary>
        /// 刷卡时间
        /// </summary>
        [DataMember(Name = "visit_time")]
        public String VisitTime { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public SKServerAuthReqPackage()
            : base()
        {
            // UnPack switches on 85 (0x55); SKIORecordReqPackage sets 0x51 after this constructor
            // runs.
            this.Command = 85;
            ReqRes = 0;
            this.CommandReply = 1;
        }

        public override string GetPackageName()
        {
            return "服务端认证";
        }
    }
}
