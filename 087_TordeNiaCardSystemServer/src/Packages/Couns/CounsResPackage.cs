/*
 * Base class for response packets; its only change to CounsPackage is that IsRequest reports
 * false.
 */
using System;
using System.Xml.Serialization;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    /// <summary>
    /// 东方考勤机应答信包基类
    /// </summary>
    [Serializable]
    public class CounsResPackage : CounsPackage
    {
        /// <summary>
        /// 协议包是否是请求
        /// </summary>
        public override bool IsRequest
        {
            get { return false; }
        }
    }
}
