/*
 * Writes door and controller state changes to the database, sets controller clocks, and opens
 * doors when a fire alarm arrives. LogStateChange picks one SQL template per StateType, may also
 * update the room's common state through _acssControllerService, and on a reconnect calls
 * SetDateTime. SetDateTime sends the clock with one of four protocols, chosen by CompanyName. Fire
 * finds the alarmed controller's sub-controllers in the DefaultBootstrapper cache, sends each an
 * open command, and marks their door sets with record state 10. The shared fireList remembers
 * recent openings so that repeat alarms within a minute are skipped, and Fire drops entries older
 * than two minutes.
 */
using ALROREN.AM.Business;
using ALROREN.AM.Entity;
using ALROREN.AM.Unity;
using ALROREN.AM.Unity.Common;
using ALROREN.Monitor.Devices;
using ALROREN.Monitor.Models.Acss;
using TordeNia.Common.Data;
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Communicate.SK;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Couns;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using System.ServiceModel;

namespace ALROREN.Monitor.Services
{
    public partial class AcssDataService : DataServiceBase
    {
        /// <summary>
        /// Copies No, IP, UserName, Password and Port from the record. These members are bound at
        /// runtime, so a record without one of them fails at this call, not at compile time.
        /// </summary>
        DaHuaVideoDevice ParseDaHuaVideo(dynamic record)
        {
            DaHuaVideoDevice dev = new DaHuaVideoDevice();
            dev.Id = record.No;
            dev.IP = record.IP;
            dev.UserId = record.UserName;
            dev.Password = record.Password;
            dev.Port = record.Port;
            return dev;
        }

        /// <summary>
        /// Sets the Photo column of the Acss_IORecord row whose AutoID matches id. The key array
        /// names AutoID as the match column, and Photo is the only other member set.
        /// </summary>
        public void UpdateLog(long id, string path)
        {
            dynamic record = new ExpandoObject();
            record.AutoID = id;
            record.Photo = path;
            using (var context = new DbContext(Conn))
            {
                context.Update(record, new String[] { "AutoID" }, table: "Acss_IORecord");
            }
        }

        #region 更新设备状态到数据库

        /// <summary>
        /// Static, so it can be called without a service instance. The outer catch swallows any
        /// exception, so a failed clock sync never reaches the caller.
        /// </summary>
        public static void SetDateTime(VW_Acss_ControllerAndNode entity)
        {
            try
            {
                var now = DateTime.Now;
                if (entity != null && "WG" == entity.CompanyName)
                {
                    var pack = new WGPacketShort();
                    // For WG controllers Remark holds the device serial and Channel the IP. A
                    // non-numeric Remark throws here, and the outer catch ends the sync.
                    pack.iDevSn = Convert.ToInt64(entity.Remark);
                    pack.IP = entity.Channel;
                    pack.Reset();
                    pack.functionID = 0x30;
                    // Splits the year into century and year-of-century before GetHex. For example,
                    // 2024 gives (2024 - 24) / 100 = 20 and 2024 % 100 = 24.
                    pack.data[0] = (byte)WGPacketShort.GetHex((now.Year - now.Year % 100) / 100);
                    pack.data[1] = (byte)WGPacketShort.GetHex(now.Year % 100);
                    pack.data[2] = (byte)WGPacketShort.GetHex(now.Month);
                    pack.data[3] = (byte)WGPacketShort.GetHex(now.Day);
                    pack.data[4] = (byte)WGPacketShort.GetHex(now.Hour);
                    pack.data[5] = (byte)WGPacketShort.GetHex(now.Minute);
                    pack.data[6] = (byte)WGPacketShort.GetHex(now.Second);
                    // Only a result above zero is logged as success; a failure is not logged.
                    // close runs either way, unless run throws.
                    var result = pack.run();
                    if (result > 0)
                    {
                        Logger.Info(string.Format("{0}校正时间成功。", entity.FullName));
                    }
                    pack.close();
                }
                else if (entity != null && "Couns" == entity.CompanyName)
                {
                    try
                    {
                        // Couns controllers are addressed by Psw as the code and Channel as
                        // DestAddr2. A null reply from SyncSend counts as failure.
                        var pkg = new X1CReqPackage();
                        pkg.Code = entity.Psw;
                        pkg.DestAddr2 = entity.Channel;
                        pkg.Time = DateTime.Now;
                        var result = pkg.SyncSend<X1DResPackage>();
                        if (result == null)
                        {
                            Logger.Error(string.Format("{0}校正时间失败。", entity.FullName));
                        }
                        else
                        {
                            Logger.Info(string.Format("{0}校正时间成功。", entity.FullName));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(string.Format("{0}校正时间失败：{1}", entity.FullName, ex.Message));
                    }
                }
                else if (entity != null && "XSJ" == entity.CompanyName)
                {
                    try
                    {
                        // XSJ controllers are addressed by MainCtrlNo alone.
                        ISKService service = new SKService();
                        service.SetDateTime(entity.MainCtrlNo, DateTime.Now);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(string.Format("{0}校正时间失败：", entity.FullName), ex);
                    }
                }
                else
                {
                    // Used for any other CompanyName. The address is built from NodeAddress and
                    // Address and then passed through GetDestAddr with Channel. The reply is
                    // ignored and send errors are dropped.
                    X1201ReqPackage pkg = new X1201ReqPackage();
                    pkg.DestAddr = pkg.SetAddr(entity.NodeAddress, entity.Address);
                    pkg.DestAddr = GetDestAddr(pkg.DestAddr, entity.Channel);
                    // Uses the time captured on entry, while the Couns and XSJ branches read
                    // DateTime.Now again.
                    pkg.Time = now;
                    try
                    {
                        var result = pkg.SyncSend();
                    }
                    catch
                    {
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Stores the door's group state as its room's common state (the elevator monitor calls this when the
        /// group state changes).
        /// </summary>
        public void UpdateCommonState(AcssDoorUnit u)
        {
            _acssControllerService.UpdateCommonState(u.ControllerNo, u.RoomID, u.GroupState);
        }

        /// <summary>
        /// At most one branch below matches, because type is a single value. If sql stays null,
        /// nothing is written: for example, an Open change while the room's stored state is Close,
        /// or a StateType not handled here.
        /// </summary>
        public void LogStateChange(StateType type, AcssDoorUnit u)
        {
            var state = 0;
            string sql = null;
            if (type == StateType.Connect)
            {
                state = u.Connected ? 1 : 0;
                // When filter 238 is active, a disconnect is ignored completely: no SQL is built
                // and the common state is left alone.
                if (state == 0 && DefaultBootstrapper.CheckFilterState(238))
                {//238:无人值守继电器  时间校正设置 (忽略操作断开连接)
                    return;
                }

                sql = string.Format(SQL_TEMPLATE_UPDATE_CONNECTED_STATUS, state, u.ControllerNo, u.DoorNo);
                var monState = 3;//运行状态，1布防，2 撤防 ，3 正常运行 10 关闭 
                // Only a reconnect syncs the clock and maps MagnetState; a disconnect keeps
                // monState 3. For example, a reconnect with MagnetState 0 gives 2, 1 gives 1, and
                // any other value leaves 3.
                if (state > 0)
                {
                    try
                    {
                        var controllerNo = u.ControllerNo;
                        // SingleOrDefault throws if two cached rows share the ControllerNo. The
                        // empty catch then skips the clock sync, but the MagnetState mapping below
                        // still runs.
                        var entity = DefaultBootstrapper.CacheAllData.ListControllerAndNode.SingleOrDefault(d => d.ControllerNo == controllerNo);
                        if (entity != null && entity.AutoID > 0)
                        {
                            SetDateTime(entity);
                        }
                    }
                    catch { }

                    switch (u.MagnetState)
                    {
                        case 0:
                            monState = 2;
                            break;
                        case 1:
                            monState = 1;
                            break;
                        default:
                            break;
                    }
                }

                var stateStored = _acssControllerService.GetCommonState(u.ControllerNo, u.RoomID);
                // A room whose stored state is CommonState.Close keeps it; connection changes do
                // not overwrite it.
                if (stateStored != (int)CommonState.Close)
                {
                    Logger.Debug(string.Format("门连接中，准备更新通用状态变化:ControllerNo={0},DoorNo={1},State={2},MonState={3}...", u.ControllerNo, u.DoorNo, monState, stateStored));
                    _acssControllerService.UpdateCommonState(u.ControllerNo, u.RoomID, monState);
                }
            }


            if (type == StateType.Break)
            {
                // A broken-state change only writes SQL; the common state is not touched.
                state = u.BrokenState;
                sql = string.Format(SQL_TEMPLATE_UPDATE_BROKEN_STATUS, state, u.ControllerNo, u.DoorNo);
            }

            if (type == StateType.OpenTimeout)
            {
                state = u.OpenedTimeoutState;
                sql = string.Format(SQL_TEMPLATE_UPDATE_OPENEDTIMEOUT_STATUS, state, u.ControllerNo, u.DoorNo);

                // The timeout SQL is always built. The room's common state is set to u.State only
                // when the timeout state is 1 and the stored state is not Close.
                var stateStored = _acssControllerService.GetCommonState(u.ControllerNo, u.RoomID);
                if (stateStored != (int)CommonState.Close)
                {
                    if (state == 1)
                    {
                        Logger.Debug(string.Format("超时未关门中，准备更新通用状态变化:ControllerNo={0},DoorNo={1},State={2},MonState={3}...", u.ControllerNo, u.DoorNo, u.State, stateStored));
                        _acssControllerService.UpdateCommonState(u.ControllerNo, u.RoomID, u.State);
                    }
                }
            }

            if (type == StateType.Open)
            {
                state = u.MagnetState;
                var stateStored = _acssControllerService.GetCommonState(u.ControllerNo, u.RoomID);
                if (stateStored != (int)CommonState.Close)
                {
                    // MagnetState 0 or 11 uses the close template and any other value uses the
                    // open template. For example, 11 gives SQL_TEMPLATE_UPDATE_CLOSE_STATUS.
                    if (state == 0 || state==11 )
                    {
                        sql = string.Format(SQL_TEMPLATE_UPDATE_CLOSE_STATUS, state, u.ControllerNo, u.DoorNo);
                    }
                    else
                    {
                        sql = string.Format(SQL_TEMPLATE_UPDATE_OPEN_STATUS, state, u.ControllerNo, u.DoorNo);
                    }
                }
            }

            if (!String.IsNullOrEmpty(sql))
            {
                // Each state change opens its own DbContext and runs one statement.
                using (var context = new DbContext(Conn))
                {
                    context.Excute(sql);
                    Logger.Debug(string.Format("更新门状态:{0}。", sql));
                }
            }
        }
        #endregion

        #region 火警开门

        /// <summary>
        /// Opens every door under the alarmed controller. Sub-controllers are those whose
        /// MainCtrlNo equals controllerNo.
        /// </summary>
        private void Fire(string controllerNo)
        {
            #region 火警开门
            try
            {
                IAcssControllerService acssControllerService = new AcssControllerService();
                // Runs before any lookup, so it is saved even when a check below returns early.
                acssControllerService.SaveCancelFireStatus(false);

                var now = DateTime.Now;
                // SingleOrDefault throws if two cached rows share this ControllerNo, and a missing
                // row makes the AreaNo check throw. Either way the outer catch logs the error and
                // ends the alarm, with no doors opened.
                VW_Acss_ControllerAndNode entityControllerAndNode = DefaultBootstrapper.CacheAllData.ListControllerAndNode.SingleOrDefault(d => d.ControllerNo == controllerNo);
                IList<VW_Acss_ControllerAndNode> controllerAndNodes = new List<VW_Acss_ControllerAndNode>();

                #region 如果AreaNo为空
                // A controller with no AreaNo stops the alarm before any door is opened.
                if (string.IsNullOrWhiteSpace(entityControllerAndNode.AreaNo))
                {
                    Logger.Error(string.Format("布防失败:控制器{0}未设置区域", controllerNo));
                    return;
                }
                #endregion 如果AreaNo为空
                #region 控制器父区域
                Acss_AreaParams acss_AreaParams = DefaultBootstrapper.CacheAllData.ListAcss_AreaParams.SingleOrDefault(d => d.AreaNo == entityControllerAndNode.ParentAreaNo);
                #endregion
                #region 控制器相关区域
                // Direct child areas of the controller's area, one level only.
                var acss_AreaParamsSon = DefaultBootstrapper.CacheAllData.ListAcss_AreaParams.Where(d => d.ParentAreaNo == entityControllerAndNode.AreaNo).ToList();
                #endregion

                // Builds a comma list for the log message. For example, AreaNo "A1" with children
                // "A2" and "A3" gives "A1,A2,A3".
                string areaNos = entityControllerAndNode.AreaNo;
                foreach (var item in acss_AreaParamsSon)
                {
                    if (!string.IsNullOrWhiteSpace(areaNos))
                    {
                        areaNos += ",";
                    }
                    areaNos += item.AreaNo;
                }
                #region 如果Son数量小于1
                if (string.IsNullOrWhiteSpace(areaNos))
                {
                    Logger.Error(string.Format("布防失败:控制器{0}不存在", controllerNo));
                    return;
                }
                #endregion
                #region 如果entityControllerAndNode为空
                // The controller itself is included only if its own MainCtrlNo equals its
                // ControllerNo.
                controllerAndNodes = DefaultBootstrapper.CacheAllData.ListControllerAndNode.Where(d => d.MainCtrlNo == entityControllerAndNode.ControllerNo).ToList();
                if (controllerAndNodes == null || controllerAndNodes.Count == 0)
                {
                    Logger.Error(string.Format("布防失败:控制器{0}不存在", areaNos));
                    return;
                }
                #endregion

                controllerAndNodes.ToList().ForEach(entity =>
                {
                    var clearDT1 = now.AddMinutes(-1);
                    // This checks only this controller's fireList entries. If it was opened in the
                    // last minute, it is skipped, so repeated alarms within a minute do not resend
                    // open commands.
                    var entityList = fireList.Where(d => d.FCEndTime > clearDT1 && d.ControllerNo == entity.ControllerNo).ToList();
                    if (entityList != null && entityList.Count > 0)
                    {
                    }
                    else
                    {
                        // The entry is added before the open command is sent, so even a failed
                        // open blocks another try for this controller for one minute.
                        fireList.Add(new VW_Acss_ControllerAndNode()
                        {
                            FCEndTime = DateTime.Now,
                            ControllerNo = entity.ControllerNo,
                        });
                        // These door sets are marked with record state 10 only after a successful
                        // open.
                        var lstAcss_DoorSet = DefaultBootstrapper.CacheAllData.ListAcss_DoorSet.Where(d => d.ControllerNo == entity.ControllerNo).ToList();
                        #region 药厂 GPRS模式
                        if ("WG" == entity.CompanyName)
                        {
                            // WG controllers are reached by Remark and Channel with their
                            // OpenDelay. Only a return of 1 counts as success.
                            var result = acssControllerService.WgSetControllerDoorState(entity.Remark, entity.Channel,entity.OpenDelay, 1);
                            if (result == 1)
                            {
                                Logger.Info(string.Format("32位火警开门成功:控制器{0} 。", entity.ControllerNo));
                                lstAcss_DoorSet.ForEach(d =>
                                {
                                    acssControllerService.UpdateRecordState(d, 10);
                                });
                            }
                            else
                            {
                                Logger.Error(string.Format("32位火警开门失败:控制器{0}。", entity.ControllerNo));
                            }
                        }
                        else
                        {
                            var flag = false;
                            // The 0x1 command is always sent first. Only the second call, with
                            // 0xAA when EnableSafeCmd is on or 0x9 otherwise, sets flag.
                            flag = CARemoteOpen(entity, 0xFF, 0x1);
                            #region 药厂 IP模式
                            if (ConfigHelper.EnableSafeCmd)
                            {
                                flag = CARemoteOpen(entity, 0xFF, 0xAA);
                            }
                            else
                            {
                                flag = CARemoteOpen(entity, 0xFF, 0x9);
                            }
                            #endregion 病种IP模式
                            if (!flag)
                            {
                                Logger.Error(string.Format("421火警开门失败 - Monitor:控制器{0}。", entity.ControllerNo));
                            }
                            else
                            {
                                Logger.Error(string.Format("421火警开门成功 - Monitor:控制器{0}。", entity.ControllerNo));
                                lstAcss_DoorSet.ForEach(d =>
                                {
                                    acssControllerService.UpdateRecordState(d, 10);
                                });
                            }
                        }
                        #endregion 病种IP模式
                    }
                });

                #region 释放顽健IP报警信息
                // Entries more than one minute old no longer block opening. Those between one and
                // two minutes old stay until a later call removes them here.
                var clearDT = now.AddMinutes(-2);
                var entitys = fireList.Where(d => d.FCEndTime < clearDT).ToList();
                foreach (VW_Acss_ControllerAndNode fc in entitys)
                {
                    fireList.Remove(fc);
                }
                #endregion 释放顽健IP报警信息
            }
            catch (Exception ex)
            {
                // Any exception ends the loop. Doors already opened stay open, and their fireList
                // entries are kept.
                Logger.Error(string.Format("火警开门失败:控制器{0}。", controllerNo), ex);
            }
            #endregion 火警开门
        }
        #endregion
    }
}
