/*
 * Describes an LED display device in the deployment tree as a flat set of validated settings, with
 * overrides that map the base device contract onto those settings. Name and AliasName both read
 * LEDName, Ip reads Channel, and GetDefaultNo collects every stored LEDNo so the base class can
 * pick a new number. Most string properties carry a pattern of the form ^[\w\W]{1,n}$. Because
 * [\w\W] matches any character, including line breaks, the pattern only limits length to n.
 * RegularExpressionAttribute lets null and empty values pass, so only LEDNo and LEDName, which are
 * marked Required, must be present. Saving first copies the owning workstation or controller
 * number from the parent tree node and then hands the object to the LEDDevice repository, while
 * deleting goes straight to that repository.
 */
using System.Linq;
using System.ComponentModel.DataAnnotations;
using PELVOTO.DeviceDeploy.Services;
namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// 显示屏
    /// </summary>
    public class LEDDevice : DeviceBase
    {
        #region 物理属性
        /// <summary>
        /// 显示屏名称
        /// </summary>
        public override string Name
        {
            // Name is not stored on its own; it always returns the current LEDName, so renaming
            // the display changes Name as well.
            get { return LEDName; }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public override string TypeName
        {
            // The type label is a constant, the same for every LED device whatever its settings.
            get { return "显示屏"; }
        }

        /// <summary>
        /// 别名
        /// </summary>
        public override string AliasName
        {
            // The alias is copied from LEDName into a local and returned unchanged, so AliasName
            // and Name always match.
            get { string aliasName = LEDName;  return aliasName; }
        }
        /// <summary>
        /// 通信地址
        /// </summary>
        public override string Ip
        {
            // The Ip contract is filled from Channel, not from the Address property, so readers of
            // Ip get whatever channel string was entered, which is up to 16 characters or null.
            get { return Channel; }
        }

        protected override string Prefix
        {
            // The prefix is the constant "LE" for every instance and depends on no property of the
            // device.
            get { return "LE"; }
        }

        /// <summary>
        /// Builds a default display number from the numbers already stored for LED devices.
        /// </summary>
        public override string GetDefaultNo()
        {

            // Gets<LEDDevice>() supplies the stored LED devices and only their LEDNo values are
            // projected; Select is deferred, so the projection runs when the base overload
            // enumerates it.
            var data = Gets<LEDDevice>().Select(i => i.LEDNo);
            // The base overload receives the raw sequence and decides the new value; nothing here
            // removes null or duplicate numbers before the call.
            return GetDefaultNo(data);

        }
        /// <summary>
        /// 显示屏编号
        /// </summary>
        [Display(Name = "显示屏编号"), RegularExpression("^[\\w\\W]{1,20}$", ErrorMessage = "最多20个字符"), Required]
        public string LEDNo { get; set; }
        /// <summary>
        /// 显示屏名称
        /// </summary>
        [Display(Name = "显示屏名称"), RegularExpression("^[\\w\\W]{1,30}$", ErrorMessage = "最多30个字符"), Required]
        public string LEDName { get; set; }
        /// <summary>
        /// 显示屏模式
        /// </summary>
        [Display(Name = "显示屏模式")]
        public short? LEDMode { get; set; }
        /// <summary>
        /// 显示屏类型
        /// </summary>
        [Display(Name = "显示屏类型")]
        public short? LEDType { get; set; }
        /// <summary>
        /// 通讯类型
        /// </summary>
        [Display(Name = "通讯类型")]
        public short? CommType { get; set; }
        /// <summary>
        /// 通讯信道
        /// </summary>
        [Display(Name = "通讯信道"), RegularExpression("^[\\w\\W]{1,16}$", ErrorMessage = "最多16个字符")]
        public string Channel { get; set; }
        /// <summary>
        /// 通信地址
        /// </summary>
        [Display(Name = "通信地址"), RegularExpression("^[\\w\\W]{1,16}$", ErrorMessage = "最多16个字符")]
        public string Address { get; set; }
        /// <summary>
        /// 连接方式 1：电脑 2：控制机
        /// </summary>
        [Display(Name = "连接方式 1：电脑 2：控制机")]
        public short? ConnectType { get; set; }
        /// <summary>
        /// 所属工作站
        /// </summary>
        [Display(Name = "所属工作站"), RegularExpression("^[\\w\\W]{1,20}$", ErrorMessage = "最多20个字符")]
        public string WorkStationNo { get; set; }
        /// <summary>
        /// ControlAddr
        /// </summary>
        [Display(Name = "ControlAddr")]
        public short? ControlAddr { get; set; }
        /// <summary>
        /// 用途
        /// </summary>
        [Display(Name = "用途")]
        public short? LEDUsage { get; set; }
        /// <summary>
        /// 波特率
        /// </summary>
        [Display(Name = "波特率")]
        public short? Baudrate { get; set; }
        /// <summary>
        /// 固定信息
        /// </summary>
        [Display(Name = "固定信息"), RegularExpression("^[\\w\\W]{1,50}$", ErrorMessage = "最多50个字符")]
        public string FixedInfo { get; set; }
        /// <summary>
        /// 屏字宽
        /// </summary>
        [Display(Name = "屏字宽")]
        public short? LEDLen { get; set; }
        /// <summary>
        /// 首行前静态
        /// </summary>
        [Display(Name = "首行前静态"), RegularExpression("^[\\w\\W]{1,50}$", ErrorMessage = "最多50个字符")]
        public string FstFrontStatic { get; set; }
        /// <summary>
        /// 首行前动态
        /// </summary>
        [Display(Name = "首行前动态"), RegularExpression("^[\\w\\W]{1,50}$", ErrorMessage = "最多50个字符")]
        public string FstFrontDynamic { get; set; }
        /// <summary>
        /// 首行后静态
        /// </summary>
        [Display(Name = "首行后静态"), RegularExpression("^[\\w\\W]{1,50}$", ErrorMessage = "最多50个字符")]
        public string FstBackStatic { get; set; }
        /// <summary>
        /// 首行后动态
        /// </summary>
        [Display(Name = "首行后动态"), RegularExpression("^[\\w\\W]{1,50}$", ErrorMessage = "最多50个字符")]
        public string FstBackDynamic { get; set; }
        /// <summary>
        /// 尾行前静态
        /// </summary>
        [Display(Name = "尾行前静态"), RegularExpression("^[\\w\\W]{1,50}$", ErrorMessage = "最多50个字符")]
        public string LstFrontStatic { get; set; }
        /// <summary>
        /// 尾行前动态
        /// </summary>
        [Display(Name = "尾行前动态"), RegularExpression("^[\\w\\W]{1,50}$", ErrorMessage = "最多50个字符")]
        public string LstFrontDynamic { get; set; }
        /// <summary>
        /// 尾行后静态
        /// </summary>
        [Display(Name = "尾行后静态"), RegularExpression("^[\\w\\W]{1,50}$", ErrorMessage = "最多50个字符")]
        public string LstBackStatic { get; set; }
        /// <summary>
        /// 尾行后动态
        /// </summary>
        [Display(Name = "尾行后动态"), RegularExpression("^[\\w\\W]{1,50}$", ErrorMessage = "最多50个字符")]
        public string LstBackDynamic { get; set; }
        /// <summary>
        /// 显示方式
        /// </summary>
        [Display(Name = "显示方式")]
        public short? DisplayType { get; set; }
        /// <summary>
        /// 停留时间
        /// </summary>
        [Display(Name = "停留时间")]
        public short? DelaySecond { get; set; }
        /// <summary>
        /// 移动速度
        /// </summary>
        [Display(Name = "移动速度")]
        public short? ShiftRate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注"), RegularExpression("^[\\w\\W]{1,50}$", ErrorMessage = "最多50个字符")]
        public string Remark { get; set; }
        /// <summary>
        /// 区域编号
        /// </summary>
        [RegularExpression("^[\\w\\W]{1,200}$", ErrorMessage = "最多200个字符"), Display(Name = "区域编号")]
        public string AreaNoList { get; set; }
        /// <summary>
        /// 尾行通讯地址
        /// </summary>
        [Display(Name = "尾行通讯地址")]
        public short? Address2 { get; set; }
        /// <summary>
        /// 首行前区域
        /// </summary>
        [Display(Name = "首行前区域"), RegularExpression("^[\\w\\W]{1,100}$", ErrorMessage = "最多100个字符")]
        public string FstFrontAreaNo { get; set; }
        /// <summary>
        /// 首行前内容
        /// </summary>
        [Display(Name = "首行前内容")]
        public short? FstFrontContent { get; set; }
        /// <summary>
        /// 首行后区域
        /// </summary>
        [RegularExpression("^[\\w\\W]{1,100}$", ErrorMessage = "最多100个字符"), Display(Name = "首行后区域")]
        public string FstBackAreaNo { get; set; }
        /// <summary>
        /// 首行后内容
        /// </summary>
        [Display(Name = "首行后内容")]
        public short? FstBackContent { get; set; }
        /// <summary>
        /// 尾行前区域
        /// </summary>
        [Display(Name = "尾行前区域"), RegularExpression("^[\\w\\W]{1,100}$", ErrorMessage = "最多100个字符")]
        public string LstFrontAreaNo { get; set; }
        /// <summary>
        /// 尾行前内容
        /// </summary>
        [Display(Name = "尾行前内容")]
        public short? LstFrontContent { get; set; }
        /// <summary>
        /// 尾行后区域
        /// </summary>
        [Display(Name = "尾行后区域"), RegularExpression("^[\\w\\W]{1,100}$", ErrorMessage = "最多100个字符")]
        public string LstBackAreaNo { get; set; }
        /// <summary>
        /// 尾行后内容
        /// </summary>
        [Display(Name = "尾行后内容")]
        public short? LstBackContent { get; set; }
        /// <summary>
        /// 尾行通讯地址2
        /// </summary>
        [Display(Name = "")]
        public short? Address22 { get; set; }
        /// <summary>
        /// 尾行固定信息
        /// </summary>
        [Display(Name = "尾行固定信息"), RegularExpression("^[\\w\\W]{1,50}$", ErrorMessage = "最多50个字符")]
        public string FixedInfo2 { get; set; }
        /// <summary>
        /// 是否显示时间
        /// </summary>
        [Display(Name = "是否显示时间")]
        public bool? ShowTime { get; set; }
        /// <summary>
        /// 箭头位置
        /// </summary>
        [Display(Name = "箭头位置")]
        public short? ArrowPos { get; set; }
        /// <summary>
        /// 箭头方向
        /// </summary>
        [Display(Name = "箭头方向")]
        public short? ArrowOrient { get; set; }
        /// <summary>
        /// 数字颜色
        /// </summary>
        [Display(Name = "数字颜色")]
        public short? NumColor { get; set; }
        /// <summary>
        /// 显示车道
        /// </summary>
        [Display(Name = "显示车道"), RegularExpression("^[\\w\\W]{1,20}$", ErrorMessage = "最多20个字符")]
        public string ControllerNo { get; set; }

        protected override int TypeID
        {
            // Every LEDDevice reports the same TypeID, 600, whatever its settings.
            get { return 600; }
        }
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public LEDDevice()
        {

            // These defaults apply only at construction, and any later assignment, including null,
            // replaces them.
            ShowTime = true;
            // Baudrate starts at 2 rather than null, so a new device holds a value here until it
            // is set otherwise.
            Baudrate = 2;
        }
        #region 方法
        /// <summary>
        /// Fills in the connection owner from the tree before saving, then returns the repository's
        /// save result.
        /// </summary>
        protected override bool SaveDevice()
        {
            DefaulParentService server = new DefaulParentService();
            // All three links must exist; a device with no tree node, no parent node or no parent
            // device is saved with whatever WorkStationNo and ConnectType it already holds.
            if (this.RealNode != null && this.RealNode.Parent != null && this.RealNode.Parent.DeviceBase != null)
            {
                DeviceBase parentDevice = this.RealNode.Parent.DeviceBase;
                // Under a controller, WorkStationNo receives the controller's ControllerNo rather
                // than a workstation number, and ConnectType becomes 2, which the property comment
                // lists as the control-machine case.
                if (parentDevice is ControllerDevice)
                {
                    WorkStationNo = ((ControllerDevice)parentDevice).ControllerNo;
                    ConnectType = 2;
                }
                // Under a workstation, its WorkStationNo is copied and ConnectType becomes 1, the
                // computer case; a parent of any other type leaves both fields unchanged.
                if (parentDevice is WorkstationDevice)
                {
                    WorkStationNo = ((WorkstationDevice)parentDevice).WorkStationNo;
                    ConnectType = 1;
                }

            }
            // The assignments above must run before this call so the stored record carries the
            // parent's number; the repository's boolean is passed back as the save result.
            return RepositoryService.Create<LEDDevice>().Save(this); ;
        }

        /// <summary>
        /// Deletion skips the parent lookup, passes this object straight to the repository and
        /// returns its result.
        /// </summary>
        internal override bool DeleteDevice()
        {
            return RepositoryService.Create<LEDDevice>().Delete(this);
        }
        #endregion
    }


}
