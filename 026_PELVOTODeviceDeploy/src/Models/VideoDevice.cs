/*
 * Represents one video channel on a workstation, with validation attributes on its fields and
 * lazily loaded lookups for the owning workstation and the usage names. Its static and instance
 * operations go through the repository. Save first rejects a second record with the same
 * workstation and channel, then stores the record and registers or updates a matching monitored
 * device. Delete unregisters the monitored device and then removes the record. Both pass an upload
 * record built by ToUploadInfo, with action code 0 for add, 1 for update and 2 for delete.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using PELVOTO.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using PELVOTO.BLL;
using PELVOTO.DeviceDeploy.Services;
using System;
using PELVOTO.Common;
using System.Configuration;

namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// Only members marked DataMember take part in data-contract serialization, so the workstation,
    /// the usage lookup and UsageDisplay are left out.
    /// </summary>
    [DataContract]
    public class VideoDevice : ModelBase, IOper
    {
        /// <summary>
        /// Cache for the usage lookup, filled on the first read of Usages and kept for the life of
        /// the instance.
        /// </summary>
        IDictionary<int, string> _usages;
        /// <summary>
        /// Cache for the workstation matched by WorkStationNo; it is not cleared when WorkStationNo
        /// changes.
        /// </summary>
        WorkstationDevice _workstation;

        /// <summary>
        /// 工作站设备
        /// </summary>
        [ScriptIgnore]
        public WorkstationDevice Workstation
        {
            get
            {
                // A null cache triggers a fresh load on each read, so a workstation number with no
                // match reloads the full list every time.
                if (_workstation == null)
                {
                    var lst = RepositoryService.Create<WorkstationDevice>().Gets();
                    if (lst != null && lst.Count() > 0)
                    {
                        // The first workstation with an equal number wins; if none matches, the
                        // field stays null and the property returns null.
                        _workstation = lst.FirstOrDefault(i => i.WorkStationNo == WorkStationNo);
                    }
                }
                return _workstation;
            }
        }
      
        /// <summary>
        /// 自动编号
        /// </summary>
        [DataMember]
        public Int32 AutoID { get; set; }

        /// <summary>
        /// 中文名称
        /// </summary>
        [Display(Name ="设备名称")]
        [RegularExpression(@"^[\w\W]{0,30}$",ErrorMessage ="最多30个字符")]
        [DataMember]
        public string FullName { get; set; }


        /// <summary>
        /// 工作站
        /// </summary>
        [Required]
        [RegularExpression(@"^[\w\W]{1,20}$", ErrorMessage = "最多20个字符")]
        [DataMember]
        [Display(Name ="工作站")]
        public string WorkStationNo { get; set; }


        /// <summary>
        /// 视频通道
        /// </summary>
        [Display(Name = "视频通道")]
        [Required]
        [RegularExpression(@"^[0-7]$", ErrorMessage = "只能输入数字,范围0-7")]
        [DataMember]
        public byte VideoNo { get; set; }


        /// <summary>
        /// 视频用途
        /// </summary>
        [Display(Name ="视频用途")]
        [DataMember]
        public short? Usage { get; set; }

        [ScriptIgnore]
        public IDictionary<int,string> Usages {
            get {

                if (_usages == null)
                {
                    // Keeps only usage type items with language id 1 and maps item id to item
                    // name; ToDictionary throws if two such items share an id.
                    _usages = PELVOTO.BLL.Sys_TypeList.Instance().GetList().Where(i => i.LangID == 1 && i.SysType == "VideoUsage").ToDictionary(i=>i.ItemID,i=>i.ItemName);
                }
                return _usages;

            }
        }
        public string UsageDisplay
        {
            get {

                string result = string.Empty;
                // A null usage gives an empty string without touching the lookup.
                if (Usage == null) return result;
                // When the code is not in the lookup, TryGetValue sets result to null, so a usage
                // of 3 with no item 3 returns null rather than an empty string.
                Usages.TryGetValue(Usage??0,out result);
                return result;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        [RegularExpression(@"^[\w\W]{0,50}$", ErrorMessage = "最多50个字符")]
        [Display(Name ="备注")]
        public string Remark { get; set; }

        /// <summary>
        /// 创建操作员
        /// </summary>
        [DataMember]
        public short? COperID { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime? CDateTime { get; set; }

        /// <summary>
        /// 最后修改操作员
        /// </summary>
        [DataMember]
        public short? LMOperID { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [DataMember]
        public DateTime? LMDateTime { get; set; }

        /// <summary>
        /// 控盘视频组号
        /// </summary>
        [DataMember]
        public short CtrlVideoGroup { get; set; }

        
        /// <summary>
        /// 车尾识别出车牌时对应的车道
        /// </summary>
        [Display(Name = "车尾识别出车牌时对应的车道")]
        [DataMember]
        public int? TailDeviceId { get; set; }

       
        /// <summary>
        /// 不处理的车牌颜色
        /// </summary>
        [DataMember]
        [Display(Name = "不处理的车牌颜色")]
        public int? DiscardPlateColorId { get; set; }

        /// <summary>
        /// 控制机编号1
        /// </summary>
        [DataMember]
        [Display(Name = "控制机1")]
        public string ControllerNo1 { get; set; }

        /// <summary>
        /// 控制机编号2
        /// </summary>
        [Display(Name = "控制机2")]
        [DataMember]
        public string ControllerNo2 { get; set; }

        /// <summary>
        /// 是否启用网络摄像机
        /// </summary>
        [DataMember]
        [Display(Name = "网络摄像机")]
        public bool? NetCam { get; set; }

        /// <summary>
        /// 网络摄像机IP
        /// </summary>
        [DataMember]
        [RegularExpression(@"^([1-9]|[1-9][0-9]|1\d{1,2}|2[0-1][0-9]|22[0-3])\.([0-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-5])\.([0-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-5])\.([1-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-4])$", ErrorMessage = "IP地址格式错误,例如192.168.1.100")]
        [Display(Name = "摄像机IP")]
        public string NetCamIp { get; set; }

        /// <summary>
        /// 网络摄像机端口号
        /// </summary>
        [Display(Name = "端口号")]
        [DataMember]
        [RegularExpression(@"^\d{2,5}$", ErrorMessage = "格式错误,请输入2-5个数字")]
        public int? NetCamPort { get; set; }

        /// <summary>
        /// 是否启用视频复用
        /// </summary>
        [Display(Name = "本路视频多个控制机共用")]
        [DataMember]
        public bool? ShareVideo { get; set; }

        /// <summary>
        /// 控制机编号3
        /// </summary>
        [Display(Name = "控制机3")]
        [DataMember]
        public string ControllerNo3 { get; set; }

        /// <summary>
        /// 控制机编号4
        /// </summary>
        [Display(Name = "控制机4")]
        [DataMember]
        public string ControllerNo4 { get; set; }

        /// <summary>
        /// 监控视频上显示时间戳
        /// </summary>
        [Display(Name = "显示时间戳")]
        [DataMember]
        public bool? ShowDateTime { get; set; }

        /// <summary>
        /// 使用双向通行
        /// </summary>
        [Display(Name = "使用双向通行")]
        [DataMember]
        public bool? UseDoubleGo { get; set; }

        /// <summary>
        /// 网络摄像机类型
        /// </summary>
        [Display(Name = "网络摄像机类型")]
        [DataMember]
        public int? NetCamType { get; set; }

        /// <summary>
        /// 摄像机用户名
        /// </summary>
        [Display(Name = "用户名")]
        [RegularExpression(@"^[\w\W]{0,20}$",ErrorMessage ="最多20个字符")]
        [DataMember]
        public string NetCamUserName { get; set; }

        /// <summary>
        /// 摄像机登录密码
        /// </summary>
        [Display(Name = "密码")]
        [DataMember]
        [RegularExpression(@"^[\w\W]{0,20}$", ErrorMessage = "最多20个字符")]
        public string NetCamPassword { get; set; }


        /// <summary>
        /// 禁用监控画面(原来为免拍网络摄像机至监控画面)
        /// </summary>
        [DataMember]
        [Display(Name = "不显示监控画面")]
        public bool? DisableVideo { get; set; }


        /// <summary>
        /// 是否启用辅助视频
        /// </summary>
        [Display(Name = "辅助识别器")]
        [DataMember]
        public bool? SecondaryDev { get; set; }

        /// <summary>
        /// 是否启用车尾识别
        /// </summary>
        [Display(Name ="车尾识别器 ")]
        [DataMember]
        public bool? RearCamera { get; set; }

        /// <summary>
        /// 是否可识别车牌
        /// </summary>
        [Display(Name = "可识别车牌")]
        [DataMember]
        public bool? LicensePlate { get; set; }

        /// <summary>
        /// 视频开闸(为视频开出口闸)
        /// </summary>
        [Display(Name = "通过摄像机开闸")]
        [DataMember]
        public bool? VideoOpengate { get; set; }

        /// <summary>
        /// 485上挂接道闸485通讯线
        /// </summary>
        [Display(Name ="485上挂接道闸485通讯线")]
        [DataMember]
        public bool? GateOnLine { get; set; }

        /// <summary>
        /// 启用月卡车牌脱机功能
        /// </summary>
        [Display(Name ="启用月卡车牌脱机功能")]
        [DataMember]
        public bool? UseOffline { get; set; }


        /// <summary>
        /// 高清监控画面
        /// </summary>
        [Display(Name ="高清监控画面")]
        [DataMember]
        public bool? HDVideo { get; set; }

        /// <summary>
        /// 抓拍触发类型
        /// </summary>
        [Display(Name ="抓拍触发类型")]
        [DataMember]
        public int? CaptureTriggerType { get; set; }

        /// <summary>
        /// 抓拍方向
        /// </summary>
        [Display(Name = "抓拍方向")]
        [DataMember]
        public int? CaptureDirection { get; set; }
       


        /// <summary>
        /// 获取所有记录
        /// </summary>
        public static IEnumerable<VideoDevice> Gets()
        {
            // Returns every stored video device; Save scans this full set for its duplicate check.
            return RepositoryService.Create<VideoDevice>().Gets();
        }


        /// <summary>
        /// 根据ID获取唯一记录
        /// </summary>
        /// <param name="id">唯一编号</param>
        /// <returns>返回VideoDeviceEntity类型</returns>
        public static VideoDevice Get(int id)
        {
            // Loads one record by id through the same repository as Gets.
            return RepositoryService.Create<VideoDevice>().Get(id);
        }


        /// <summary>
        /// 保存当前记录
        /// </summary>
        /// <returns>保存成功返回true，否则返回false</returns>
        public bool Save()
        {           
            // The record's own AutoID is excluded, so re-saving an unchanged record is allowed,
            // while any other record with the same workstation and channel, such as station A
            // channel 2 twice, counts as a clash.
            var s = Gets().Any(i => i.WorkStationNo == WorkStationNo && i.VideoNo == VideoNo&&i.AutoID!=AutoID);
            // Throwing here stops the save before the repository or the monitor service is
            // touched.
            if (s) throw new Exception("同一工作站视频通道不可以重复");
            // An AutoID of zero marks a new record; the flag is taken before the save call, so the
            // add or update branch reflects the state on entry.
            bool isAdd = AutoID == 0;
            bool result= RepositoryService.Create<VideoDevice>().Save(this);
            // The device number is built after the save, so it uses the AutoID the record holds at
            // that point; AutoID 15 gives 12_15.
            string devNo = "12_" + AutoID;
            // The monitor service is called whatever the repository save returned, and its return
            // value does not change the result of Save.
            if (isAdd)
            {                             
                //isAdd时 gateDevId无效
                MonDeviceService.Instance().AddMonDevice(devNo, 12, 0, 1, ToUploadInfo(0));
            }
            else
            {                
                MonDeviceService.Instance().UpdateMonDevice(devNo, 0, ToUploadInfo(1));
            }
            return result;
        }


        /// <summary>
        /// 删除当前记录
        /// </summary>
        /// <returns>删除成功返回true，否则返回false</returns>
        public bool Delete()
        {
            // Uses the same 12_ prefix as Save, so the monitored device registered there is the
            // one removed.
            var devNo = "12_" + AutoID;
            // The monitor device is removed and the delete upload record is built before the
            // repository delete, so the serialized data still holds the full record.
            MonDeviceService.Instance().DeleteMonDevice(devNo, ToUploadInfo(2));
            // The repository result is returned even though the monitor removal has already been
            // requested.
            return RepositoryService.Create<VideoDevice>().Delete(this);
        }

        /// <summary>
        /// Builds the upload record passed to the monitor service, identifying this row by its
        /// AutoID and stamping it with the action code and the local time.
        /// </summary>
        Pub_Upload ToUploadInfo(int action)
        {
            var info = new Pub_Upload();
            // A missing Upload.Customer app setting leaves Customer null.
            info.Customer = ConfigurationManager.AppSettings["Upload.Customer"];
            info.TableName = "Park_VideoSet";
            info.PK = "AutoID";
            // Read at call time, so Save passes the AutoID held after the repository save.
            info.PKV = AutoID.ToString();
            info.Action = action;
            info.UploadStatus = false;
            info.InDate = DateTime.Now;
            if (action == 2)
            {
                // Only a delete carries a JSON copy of this device; add and update leave Data
                // unset.
                info.Data = DataConverter.JsonSerialize(this);
            }
            return info;
        }

    }
}
