/*
 * Holds work-station configuration records as data-contract classes. The base class has
 * identification, work mode, pay term and file-server settings, and it also inherits the members
 * of ResultData. The full model adds the start date, log settings, audit fields and a remark.
 * ToTerminalModel converts a full model into a terminal record: it copies identity, status, start
 * date and remark, and derives a numeric terminal type from the station type, pay term and work
 * mode.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.WorkStation
{
    /// <summary>
    /// 工作站基类
    /// </summary>
    [DataContract]
    public class WorkStationBase : tordenia.os.Util.ResultData
    {
        #region ====公共属性====
        /// <summary>
        /// 工作站编码
        /// </summary>
        [DataMember]
        public string WorkStationNo { get; set; }
        /// <summary>
        /// PC机编号
        /// </summary>
        [DataMember]
        public string PCNo { get; set; }
        /// <summary>
        /// 工作站编号
        /// </summary>
        [DataMember]
        public int DeviceID { get; set; }
        /// <summary>
        /// 工作站名称
        /// </summary>
        [DataMember]
        public string FullName { get; set; }
        /// <summary>
        /// 工作站类型
        /// </summary>
        [DataMember]
        public int WorkStationType { get; set; }
        /// <summary>
        /// 亭机编号
        /// </summary>
        [DataMember]
        public string KioskNo { get; set; }
        /// <summary>
        /// 工作模式
        /// </summary>
        [DataMember]
        public int WSWorkMode { get; set; }
        /// <summary>
        /// 是否使用识别服务
        /// </summary>
        [DataMember]
        public bool? RecogniseSever { get; set; }
        /// <summary>
        /// 收费方式
        /// </summary>
        [DataMember]
        public int PayTerm { get; set; }
        /// <summary>
        /// 映射目录
        /// </summary>
        [DataMember]
        public string MappedDirectory { get; set; }
        /// <summary>
        /// 文件服务器
        /// </summary>
        [DataMember]
        public string FileServer { get; set; }
        /// <summary>
        /// 状态 0失效 1有效
        /// </summary>
        [DataMember]
        public int Status { get; set; }
        /// <summary>
        /// IP
        /// </summary>
        [DataMember]
        public string IP { get; set; }
        #endregion
    }
    /// <summary>
    /// 工作站模型
    /// </summary>
    [DataContract]
    public class WorkStationModel : WorkStationBase
    {
        #region ====公共属性====
        /// <summary>
        /// 投入使用日期
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }
        /// <summary>
        /// 日志类型
        /// </summary>
        [DataMember]
        public string LogType { get; set; }
        /// <summary>
        /// 日志目录
        /// </summary>
        [DataMember]
        public string LogDirectory { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        [DataMember]
        public int CreateOperID { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        [DataMember]
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        [DataMember]
        public int UpdateOperID { get; set; }
        /// <summary>
        /// 更新日期
        /// </summary>
        [DataMember]
        public DateTime UpdateDate { get; set; }
        #endregion
        /// <summary>
        /// Builds a new TerminalModel on each call and leaves the station unchanged. The terminal
        /// type is chosen by priority: station type first, then pay term, then work mode.
        /// </summary>
        public tordenia.os.Park.Terminal.TerminalModel ToTerminalModel()
        {
            tordenia.os.Park.Terminal.TerminalModel _Terminal = new Park.Terminal.TerminalModel();
            _Terminal.TerminalID = this.DeviceID;
            _Terminal.TerminalName = this.FullName;
            // Station type 2 gives terminal type 3, whatever the pay term or the work mode.
            if (this.WorkStationType == 2)
            {
                _Terminal.TerminalType = 3;
            }
            else
            {
                // The pay term is checked before the work mode. For example, WorkStationType 1,
                // PayTerm 2 and WSWorkMode 3 yields 4, not 5.
                if (this.PayTerm == 2)
                {
                    _Terminal.TerminalType = 4;
                }
                else
                {
                    // Modes 1 and 2 keep their own numbers and mode 3 maps to 5. There is no
                    // default branch, so any other mode leaves TerminalType at whatever the new
                    // TerminalModel already holds.
                    switch (this.WSWorkMode)
                    {
                        case 1:
                            _Terminal.TerminalType = 1;
                            break;
                        case 2:
                            _Terminal.TerminalType = 2;
                            break;
                        case 3:
                            _Terminal.TerminalType = 5;
                            break;
                    }
                }
            }

            // The terminal's TerminalModel property receives the station code WorkStationNo, not a
            // model name, and Remark becomes the terminal's Description.
            _Terminal.TerminalModel = this.WorkStationNo;
            // Status is copied unchanged; the base class comment defines 0 as invalid and 1 as
            // valid.
            _Terminal.Status = this.Status;
            _Terminal.StartDate = this.StartDate;
            _Terminal.Description = this.Remark;
            return _Terminal;
        }
    }
}
