/*
 * Workstation device that stores its number, full name, computer number, communication IP and
 * remark. The base Save and Delete run SaveDevice and DeleteDevice inside their transaction.
 * SaveDevice rejects a repeated number on insert and a computer that is already used by another
 * workstation, then calls an insert or update hook before saving through the repository.
 * Controllers finds the controller devices that carry this workstation's number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using MELTERIA.BLL;
using NORLALIX.BLL;
using NORLALIX.DeviceDeploy.Repositories.Linq;
using NORLALIX.DeviceDeploy.Services;

namespace NORLALIX.DeviceDeploy.Models
{
    /// <summary>
    /// 工作站
    /// </summary>
    public class WorkstationDevice : DeviceBase
    {
        /// <summary>
        /// Lazy cache for Controllers. It is left null when no controllers exist, so a later read
        /// queries again.
        /// </summary>
        private IEnumerable<ControllerDevice> _controllers;

        #region 属性
        /// <summary>
        /// 设备名称,一般情况就是编号
        /// </summary>
        public override string Name
        {
            // The workstation number serves as the node name, and SaveNode copies it there, while
            // FullName becomes the alias.
            get { return WorkStationNo; }
        }
        /// <summary>
        /// 设备类型名称
        /// </summary>
        public override string TypeName
        {
            get { return "工作站"; }
        }
        /// <summary>
        /// 显示的设备名称
        /// </summary>
        public override string AliasName
        {
            get { return FullName; }
        }
        /// <summary>
        /// 设备IP
        /// </summary>
        public override string Ip
        {
            get
            {
                // The IP comes from the computer list entry whose PCNo matches, not from the
                // IPAddress property. It is null when no entry matches.
                var model = MELTERIA.BLL.Pub_PCSet.Instance().GetList().FirstOrDefault(i => i.PCNo == PCNo);
                if (model != null)
                    return model.IPAddress;
                return null;
            }
        }
        /// <summary>
        /// 默认编号前缀
        /// </summary>
        protected override string Prefix
        {
            get
            {
                return "WS";
            }
        }
        /// <summary>
        /// 类型ID
        /// </summary>
        protected override int TypeID
        {
            get
            {
                return 3100;
            }
        }
        /// <summary>
        /// IP地址
        /// </summary>
        public string IPAddress { get; set; }
        /// <summary>
        /// 主机名称
        /// </summary>
        public string HostName { get; set; }
        /// <summary>
        /// 工作站编号
        /// </summary>
        /// 不能为空,且最多20个字符
        [RegularExpression(@"^[\w\W]{1,20}$", ErrorMessage = "不能为空,且最多20个字符")]
        [Required]
        [Display(Name = "工作站编号")]
        public string WorkStationNo { get; set; }
        /// <summary>
        /// 全名
        /// </summary>
        /// 不能为空,且最多32个字符
        [Display(Name = "工作站名称")]
        [Required]
        [RegularExpression(@"^[\w\W]{1,32}$", ErrorMessage = "不能为空,且最多32个字符")]
        public string FullName { get; set; }
        /// <summary>
        /// 电脑编号
        /// </summary>
        [Display(Name = "电脑编号")]
        public string PCNo { get; set; }
        /// <summary>
        /// 通讯服务模块IP
        /// </summary>
        /// IP
        [RegularExpression(@"^([1-9]|[1-9][0-9]|1\d{1,2}|2[0-1][0-9]|22[0-3])\.([0-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-5])\.([0-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-5])\.([1-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-4])$",
         ErrorMessage = "IP地址格式错误,例如192.168.1.100")]
        [Display(Name = "通讯服务模块IP")]
        public string COMIP { get; set; }
        /// <summary>
        /// 网口
        /// </summary>
        public short? COMPortNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        [RegularExpression(@"^[\w\W]{0,50}$", ErrorMessage = "最多50个字符")]
        public string Remark { get; set; }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public WorkstationDevice()
        {

        }
        /// <summary>
        /// 获取下级主机
        /// </summary>
        public IEnumerable<ControllerDevice> Controllers
        {
            get
            {
                if (_controllers == null)
                {
                    // Where is deferred, so matching against WorkStationNo happens when the cached
                    // sequence is enumerated, and it also re-reads the repository results then.
                    var cds = RepositoryService.Create<ControllerDevice>().Gets();
                    if (cds != null && cds.Count() > 0)
                        _controllers = cds.Where(i => i.WorkStationNo == WorkStationNo);
                }
                return _controllers;
            }
        }

        /// <summary>
        /// 获取最后序列号
        /// </summary>
        /// <returns></returns>
        public override string GetDefaultNo()
        {
            // Builds the next "WS" number from every stored workstation number. For example,
            // stored WS000007 gives WS000008.
            var ids = DeviceBase.Gets<WorkstationDevice>().Select(i => i.WorkStationNo);
            return GetDefaultNo(ids);
        }

        /// <summary>
        /// 保存设备
        /// </summary>
        /// <returns></returns>
        protected override bool SaveDevice()
        {
            WorkstationDevice model = null;
            var wds = DeviceBase.Gets<WorkstationDevice>();
            if (IsNew)
            {
                // A new workstation may not reuse a number. The exception reaches the base Save,
                // which fails the transaction and rethrows.
                if (wds.Any(i => i.WorkStationNo == WorkStationNo))
                    throw new Exception("编号不能重复");
            }
            else
            {
                // Existing workstations are matched by number, not by ID.
                model = wds.FirstOrDefault(i => i.WorkStationNo == WorkStationNo);
            }

            // A computer may belong to only one workstation. Other workstations are told apart
            // from this one by number, not by ID. Workstations without a computer number are not
            // checked.
            var has = !string.IsNullOrEmpty(PCNo) && wds.Any(i => i.PCNo == PCNo && i.WorkStationNo != WorkStationNo);
            if (has)
            {
                throw new Exception("一台电脑只能对应一个工作站");
            }

            // The hooks receive the repository's own context, so any extra writes they make go
            // through the same context as the save below.
            var repo = RepositoryService.Create<WorkstationDevice>();
            var context = (repo as RepositoryBase).Context;
            if (IsNew)
            {
                Inserted(context);
            }
            else
            {
                Updated(context);

            }
            // The result of the repository save is the device-side result that the base Save
            // checks.
            return repo.Save(this);
        }

        /// <summary>
        /// 已经添加
        /// </summary>
        /// <param name="context"></param>
        protected virtual void Inserted(DbContext context)
        {

        }
        /// <summary>
        /// 已经更新
        /// </summary>
        /// <param name="context"></param>
        protected virtual void Updated(DbContext context)
        {

        }
        /// <summary>
        /// 已经删除
        /// </summary>
        /// <param name="context"></param>
        protected virtual void Deleted(DbContext context)
        {

        }

        /// <summary>
        /// 删除设备
        /// </summary>
        /// <returns></returns>
        internal override bool DeleteDevice()
        {
            var repo = RepositoryService.Create<WorkstationDevice>();
            var context = (repo as RepositoryBase).Context;
            // The Deleted hook runs before the repository delete, using the same context.
            Deleted(context);
            return repo.Delete(this);
        }
    }
}
