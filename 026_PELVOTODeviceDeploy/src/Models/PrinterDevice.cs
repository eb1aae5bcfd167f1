/*
 * Describes a receipt printer placed under a workstation and saves or deletes its record. Saving
 * first looks up the workstation above the printer's node. For a new printer it refuses a second
 * printer on that workstation, then copies the workstation's number onto the printer and writes it
 * through the repository.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// 小票打印机设备 
    /// </summary>
    public class PrinterDevice : DeviceBase
    {
        protected override int TypeID
        {
            // 1400 is among the IDs NodeType.Gets keeps, so printer nodes can appear in the tree.
            get { return 1400; }
        }

        public override string Name
        {
            get
            {
                return string.Empty;
            }
        }

        public override string AliasName
        {
            get
            {
                return string.Empty;
            }
        }

        public override string Ip
        {
            get
            {
                // The display address is the serial port number; a null port gives an empty
                // string.
                return this.Address.ToString();
            }
        }

        /// <summary>
        /// 小票打印机编号
        /// </summary>
        [Display(Name = "编号")]
        public short BillID { get; set; }

        /// <summary>
        /// 工作站编号
        /// </summary>
        [Required]
        [RegularExpression("^[\\w\\W]{1,20}$",ErrorMessage="最多20个字符")]
        [Display(Name = "工作站编号")]
        public string WorkStationNo { get; set; }

        /// <summary>
        /// 通讯串口
        /// </summary>
        [Display(Name = "串口号")]
        public short? Address { get; set; }

        /// <summary>
        /// 打印机类型
        /// </summary>
        [Display(Name = "打印机型号")]
        public short? PrinterType { get; set; }

        /// <summary>
        /// 打印机名称
        /// </summary>
        [Display(Name = "打印机名称")]
        public string PrinterTypeName { get; set; }

        /// <summary>
        /// 打印机总行数
        /// </summary>
        [Display(Name = "总行数")]
        public short? TotalRows { get; set; }

        /// <summary>
        /// 票头空行
        /// </summary>
        [Display(Name = "表头空行数")]
        public short? FrontBlank { get; set; }

        /// <summary>
        /// 票尾空行
        /// </summary>
        [Display(Name = "表尾空行数")]
        public short? BackBlank { get; set; }

        protected override bool SaveDevice()
        {
            var pservice = new DefaulParentService();
            var workstation = pservice.GetAncestorWorkstation(this.RealNode);

            if (this.IsNew == true)
            {
                // With no ancestor workstation the check is false, so a new printer is not refused
                // in that case.
                var repetition = DeviceBase.Gets<PrinterDevice>().Any(i => workstation != null && i.WorkStationNo == workstation.WorkStationNo);
                if (repetition == true)
                    throw new Exception("一台工作站只能添加一台小票打印机");
            }

            if (workstation != null)
            {
                // When a workstation is found, its number replaces whatever WorkStationNo held, so
                // the stored number follows the printer's place in the tree.
                WorkStationNo = workstation.WorkStationNo;
            }
            return RepositoryService.Create<PrinterDevice>().Save(this);
        }

        /// <summary>
        /// Removes only the printer record, through its own repository.
        /// </summary>
        internal override bool DeleteDevice()
        {
            //数据库删除小票打印机操作
            return RepositoryService.Create<PrinterDevice>().Delete(this);
        }
    }
}
