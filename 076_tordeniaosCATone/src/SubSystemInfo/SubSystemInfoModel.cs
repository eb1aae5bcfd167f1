using System;
using System.Runtime.Serialization;
using System.Web;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// 子系统信
    /// </summary>
    [DataContract]
    public partial class SubSystemInfoModel : ResultData
    {
        /// <summary>
        /// 子系统信息ID
        /// </summary>
        [DataMember]
        public long AutoID { get; set; }

        /// <summary>
        /// 子系统编码
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// 子系统名称
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 子系统站点地址
        /// </summary>
        [DataMember]
        public string SiteAddress { get; set; }

        /// <summary>
        /// TCP地址
        /// </summary>
        [DataMember]
        public string TcpAddress { get; set; }

        /// <summary>
        /// 通信密码
        /// </summary>
        [DataMember]
        public string ComPassword { get; set; }

        /// <summary>
        /// 子系统服务器是否每天自动重启站点
        /// </summary>
        [DataMember]
        public bool? AutoRebootSite { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// 创建操作员ID
        /// </summary>
        [DataMember]
        public int CreateOperID { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [DataMember]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [DataMember]
        public DateTime UpdateDate { get; set; }
    }
}
