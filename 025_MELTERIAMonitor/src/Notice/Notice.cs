namespace MELTERIA.Monitor.Notice
{
    using System;

    /// <summary>
    /// 预警记录
    /// </summary>
    public class Notice
    {
        /// <summary>
        /// 获取或设置编号
        /// 1、火警系统：捷报编号
        /// 2、消防系统：类型 + 告警记录编号
        /// 3、honeywell系统：报警日志编号
        /// </summary>
        public string DevNo { get; set; }

        /// <summary>
        /// 报告时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 源（报警系统标识）
        /// 1：火警
        /// 2：烟感
        /// 3：honeywell
        /// </summary>
        public int SourceType { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public int OperID { get; set; }
        /// <summary>
        /// 通知类型
        /// 1：短信
        /// 2：邮件
        /// </summary>
        public int NoticeType { get; set; }
    }
}
