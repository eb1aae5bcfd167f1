/*
 * Turns rows of access-control controller settings into AcssController objects and appends them to
 * the shared _cs collection. Each row is first projected onto the needed fields. Distinct then
 * drops rows whose projected values are all equal. Every remaining row gets its address derived
 * from Addr and Channel through GetDestAddr, its area list parsed, and its magnet time defaulted
 * before it is added.
 */
namespace ALROREN.Monitor.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ALROREN.Monitor.Models.Acss;
    using TordeNia.Common;

    /// <summary>
    /// 门禁数据服务 
    /// </summary>
    public partial class AcssDataService : DataServiceBase
    {
        #region PrivateMethods

        /// <summary>
        /// 构建门禁控制器配置对象
        /// </summary>
        /// <param name="items">门禁控制器配置的数据集合</param>
        private void BuildControllers(IEnumerable<dynamic> items)
        {
            // 对数据集合中将门禁控制器的配置预处理为当前需要的对象
            var cConfigList = items
                .Select(i => new
                        {
                           Addr = i.Addr, // 控制器地址:就是UINT16地址
                           AreaId = i.AreaID, // 所属区域的标识
                           AreaIds = i.AreaIDS,    // 所属区域的标识集合
                           No = i.ControllerNo, // 控制器编号
                           Name = i.ControllerName, // 控制器名称
                           AreaNo = i.AreaNo, // 区域编号
                           Remark = i.Remark, //备注
                           Channel = i.Channel, // 通道号
                           MainCtrlNo = i.MainCtrlNo, // 主控器编号
                           MagnetTime = i.MagnetTime, // 磁铁感应时间（单位：秒）
                           CompanyName = i.CompanyName, // 企业名称
                           ControllerLastRecordIndex = i.ControllerLastRecordIndex, //控制器最新的记录索引
                           FireAlert = i.FireAlert, // 是否启用火警联动
                           CheckAttendance = i.CheckAttendance, // 是否启用考勤
                           NeedQueryDoorStatus = i.NeedQueryDoorStatus, // 是否需要实时查询状态
                           DoorStatusQueryInterval = i.DoorStatusQueryInterval, // 状态查询时间间隔（半秒）
                        }).Distinct();

            // One controller is built per distinct projected row. Addr is cast to ushort before
            // GetDestAddr combines it with Channel.
            foreach (var c in cConfigList)
            {
                // 对门禁控制器的配置执行数据类型转换
                var dc = new AcssController
                         {
                             Addr = GetDestAddr((ushort)c.Addr, c.Channel), 
                             AreaId = c.AreaId, 
                             No = c.No, 
                             Name = c.Name, 
                             AreaNo = c.AreaNo, 
                             Remark = c.Remark, 
                             Channel = c.Channel,
                             MainCtrlNo = c.MainCtrlNo,  
                             MagnetTime = c.MagnetTime,
                             CompanyName = c.CompanyName,
                             ControllerLastRecordIndex = c.ControllerLastRecordIndex,
                             FireAlert = c.FireAlert,
                             CheckAttendance = c.CheckAttendance,
                             NeedQueryDoorStatus = c.NeedQueryDoorStatus,
                             DoorStatusQueryInterval = c.DoorStatusQueryInterval,
                         };
                // AreaIds is a comma-separated list such as "3,7", which becomes [3, 7]. If it is
                // null or blank, FireAlarmAreaIds is not set here. An empty or non-numeric
                // segment, as in "3,,7", makes int.Parse throw. That ends the loop, and the
                // controllers already added stay in _cs.
                if (!string.IsNullOrWhiteSpace(c.AreaIds))
                {
                    // 所属区域的标识集合
                    dc.FireAlarmAreaIds = ((string)c.AreaIds).Split(',').Select(i => int.Parse(i)).ToArray();
                }
                // 确认有效的数据
                if(dc.MagnetTime <= 0)
                {
                    // A zero or negative magnet time, for example 0, is replaced by 6 seconds, so
                    // the value kept is always positive.
                    dc.MagnetTime = 6;
                }
                // _cs is not cleared in this method, so a second call appends its controllers
                // after those already in the collection.
                _cs.Add(dc);
            }
        }

        #endregion PrivateMethods

    }
}
