/*
 * Handles door events from access controllers and opens doors remotely. It checks who may open a
 * door (guest grants, QR codes, ID cards), sends the open command through CARemoteOpen, and writes
 * IO records, door-state updates and notices. The X2282 Log overload changes some door types to
 * others, drops filtered packages and handles special ones itself: fire, clock resync and QR
 * validation. It then hands off to the private Log, which checks crowding, finds the bound door
 * set, writes the record, updates the common state and runs the SQL it has built up. The X2281 and
 * X2285 overloads handle QR and ID-card reads and each lock UnitObject, as the X2282 overload
 * does. RemoteOpen returns 1 or 0, and the QR and ID-card paths turn a failed open into 99.
 */
using ALROREN.AM.BLL;
using ALROREN.AM.Entity;
using ALROREN.AM.Unity;
using ALROREN.Monitor.Models.Acss;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Acss;
using TordeNia.Common.Data;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Linq;
using ALROREN.Monitor.TalraViaQRCode;
using MELTERIA.Entity;
using System.Threading.Tasks;
using ALROREN.Monitor.Services.Ccb;
using ALROREN.Monitor.TorbeVio;

namespace ALROREN.Monitor.Services
{
    public partial class AcssDataService : DataServiceBase
    {
        /// <summary>
        /// Returns RemoteOpen's 1 or 0 when the card holder is allowed, and 7 when not, so callers
        /// can tell a refusal apart from a failed open. Permission comes from AcssAllGrant or from
        /// at least one matching cached grant row.
        /// </summary>
        private int RemoteOpenByGuest(MELTERIA.Entity.VW_CardInfoAll cardInfoAll, string controllerNo, int channelNo)
        {
            var isAuthed = false;
            if (cardInfoAll.AcssAllGrant)
            {
                isAuthed = true;
            }
            else
            {
                // Without an all-doors grant, the guest needs a cached grant row whose CodeID
                // matches its CustomerID, for this controller and the door this channel opens
                // (grant doors count from 1, channels from 0).
                var acssGrants = DefaultBootstrapper.CacheAllData.ListAcss_GrantD.Where(p => p.CodeID == cardInfoAll.CustomerID && p.ControllerNo == controllerNo && p.DoorNo == channelNo + 1).ToList();
                if (acssGrants.Count > 0)
                {
                    isAuthed = true;
                }
            }
            // Both ways of granting permission meet here, so the open command is sent from this
            // one place.
            if (isAuthed)
            {
                return RemoteOpen(controllerNo, channelNo);
            }
            else
            {
                ALROREN.AM.Unity.Logger.Error("无权限");
                return 7;
            }
        }

        /// <summary>
        /// Finds the cached controller/node row for the controller number and asks CARemoteOpen to
        /// open the channel, passing 1 as the last argument. Returns 1 only when CARemoteOpen
        /// reports success; a false result or any exception gives 0, and an exception is also
        /// logged.
        /// </summary>
        private int RemoteOpen(string controllerNo, int channelNo)
        {
            try
            {
                // SingleOrDefault throws if two cached rows share a controller number; the catch
                // below then turns that into a 0 result.
                var vw_acss_controllerandnode = DefaultBootstrapper.CacheAllData.ListControllerAndNode.SingleOrDefault(p => p.ControllerNo == controllerNo);
                var isSuccess = CARemoteOpen(vw_acss_controllerandnode, channelNo, 1);
                if (isSuccess)
                {
                    return 1;
                }
            }
            catch (Exception ex)
            {
                ALROREN.AM.Unity.Logger.Error("远程开门出现错误：", ex);
            }
            return 0;
        }

        /// <summary>
        /// Decides whether a card counts as already used. The answer comes from the card's IO
        /// records and the IOFlag of the doors involved, and an exception always gives true. isIn
        /// is set to false only when the current door's IOFlag is 2; otherwise it keeps the value
        /// the caller passed. isOutRef is touched only when records exist and the current door is
        /// not IOFlag 1.
        /// </summary>
        public bool CheckHasUsed(string controllerNo, string cardId, int doorno, ref bool isOutRef, ref bool isIn)
        {
            var result = false;
            try
            {
                ALROREN.AM.Unity.Logger.Debug(string.Format("查找控制器:ControllerNo:{0},DoorNo:{1}", controllerNo, doorno));

                //查找设备
                var controller = DefaultBootstrapper.CacheAllData.ListAcss_DoorSet.SingleOrDefault(p => p.ControllerNo == controllerNo && p.DoorNo == doorno);
                if (controller != null && controller.AutoID > 0)
                {
                    //进
                    if (controller.IOFlag == 2)
                    {
                        isIn = false;
                    }

                }
                else
                {
                    ALROREN.AM.Unity.Logger.Error(string.Format("找不到设备:ControllerNo:{0},DoorNo:{1}", controllerNo, doorno));
                }

                // Matches OpenMode 1–4, 8, 10, 30 and 255 for this card. A null card id becomes
                // empty, and single quotes are doubled so the id stays inside the SQL string
                // literal.
                var strWhere = string.Format(" where CardID='{0}' and (OpenMode>=1 and OpenMode<5 or openMode=8 or openMode=10 or openMode=30 or openMode=255) ", (cardId ?? string.Empty).Replace("'", "''"));
                var sSort = "";
                var count = 0;
                // A page size of int.MaxValue on page 1 fetches every matching record in one call;
                // count is filled by ref.
                var list = ALROREN.AM.BLL.Acss_IORecord.Instance().GetList(int.MaxValue, 1, strWhere, sSort, ref count);//找出所有已使用为出的
                if (list != null && list.Count > 0)
                {
                    //如果是出，直接返回
                    if (controller.IOFlag == 1)
                    {
                        result = true;
                    }
                    else
                    {
                        // isOutRef is reset before the scan. Example: records on doors with IOFlag
                        // 1, 0 and 2 give true once the IOFlag 2 door is reached, and the loop
                        // stops there.
                        isOutRef = false;
                        foreach (var item in list)
                        {
                            controller = DefaultBootstrapper.CacheAllData.ListAcss_DoorSet.SingleOrDefault(p => p.ControllerNo == item.ControllerNo && p.DoorNo == item.DoorNo);
                            // A record whose door is not in the cache is logged and skipped; it
                            // never sets isOutRef.
                            if (controller != null && controller.AutoID > 0)
                            {
                                if (controller.IOFlag == 2)
                                {
                                    isOutRef = true;
                                    break;
                                }
                            }
                            else
                            {
                                Logger.Error(string.Format("找不到设备:ControllerNo:{0},DoorNo:{1}", item.ControllerNo, item.DoorNo));
                            }
                        }

                        // When no record points to an IOFlag 2 door, the result is false, because
                        // isOutRef was reset to false above.
                        result = isOutRef;
                    }
                }
            }
            catch (Exception ex)
            {
                ALROREN.AM.Unity.Logger.Error(string.Format("检测是否已使用过时出现错误:ControllerNo:{0},DoorNo:{1},CardID:{2}", controllerNo, doorno, cardId), ex);

                //控制出错，即判断成已使用过
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 重新记录记录,解决NVR界面的问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="c"></param>
        /// <param name="package"></param>
        public void ReLog(object sender, System.Timers.ElapsedEventArgs e, AcssController c, X2282ResPackage package)
        {
            try
            {
                // ReLog is a timer Elapsed handler. It stops and drops the shared tReload timer
                // before logging again, so that timer does not fire again through this field.
                tReload.Stop();
                tReload = null;
            }
            catch
            {
            }
            var realCardId = string.Empty;

            // The real card id worked out by Log is not needed here, so a throwaway local receives
            // it.
            Log(c, package, ref realCardId);
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <param name="c"></param>
        /// <param name="package"></param>
        /// <param name="realCardId"></param>
        /// <returns></returns>
        public long Log(AcssController c, X2282ResPackage package, ref string realCardId)
        {
            Logger.Info(JsonConvert.SerializeObject(package));
            // Everything after the package is logged runs under UnitObject, so this overload and
            // the X2281 and X2285 overloads handle one event at a time.
            lock (UnitObject)
            {
                // 获取实际卡号
                var cardId = package.CardID;
                realCardId = cardId;
                // 按键类型
                var doorType = package.DoorType;
                // Types 46 and 110 become 9 and 10 before filtering, so the filter and every later
                // branch see the new value. The raw package.DoorType still reaches the private Log
                // as oldDoorType.
                if (doorType == 46)
                {
                    doorType = 9;
                }
                if (doorType == 110)
                {
                    doorType = 10;
                }
                // 按键编号
                var doorno = package.ChannelNo;

                // A filtered door type ends processing with 0, and no record is written.
                if (DefaultBootstrapper.CheckFilterState(doorType))
                {
                    Logger.Info("过滤状态:" + doorType);
                    return 0;
                }

                // A type 1 event with no card id is dropped before any lookup.
                if (doorType == 1 && string.IsNullOrEmpty(cardId))
                {
                    Logger.Info("DoorType:" + doorType + ",CardID为空");
                    return 0;
                }

                // Type 10, including 110 changed above, never writes a record. Fire runs only when
                // GetCancelFireStatus returns true, and 0 is returned either way.
                if (doorType == 10)
                {
                    //取消火警火警开门
                    var fire = _acssControllerService.GetCancelFireStatus();
                    if (fire)
                    {
                        Logger.Info(string.Format("16位控制器火警开门:{0}", c.No));
                        Fire(c.No);
                    }
                    return 0;
                }

                // The package is read as an X2282LiteResPackage for its AlarmState. The value 0x20
                // resyncs the controller clock through SetDateTime when the cached node exists,
                // and no record is written.
                if (((X2282LiteResPackage)package).AlarmState == 0x20) //校时保持
                {
                    var model = DefaultBootstrapper.CacheAllData.ListControllerAndNode.SingleOrDefault(p => p.ControllerNo == c.No);
                    if (model != null && model.AutoID > 0)
                    {
                        SetDateTime(model);
                    }
                    Logger.Info("校时");
                    return 0;
                }

                #region 二维码处理
                byte cardMaterial = package.CardMaterial;

                // One timestamp is taken here so that both validation branches use the same
                // moment.
                var now = DateTime.Now;

                // With cardMaterial 7, ValidateQRCardId may rewrite cardId by ref and returns the
                // door type to use. A result of 0 or 99 ends processing and becomes this method's
                // return value. This branch leaves doorno as package.ChannelNo.
                if (cardMaterial == 7)  //链路闯入进行无授权判断
                {
                    doorType = (byte)this.ValidateQRCardId(ref cardId, c, package, doorType, false, now);
                    realCardId = cardId;

                    if (doorType == 0 || doorType == 99)
                    {
                        ALROREN.AM.Unity.Logger.Error(string.Format("二维码开门失败:realCardId={0},控制器编号={1},通道号={2}", realCardId, c.No, package.ChannelNo));
                        return doorType;
                    }
                }
                else
                {
                    // Only packages that are not cardMaterial 7 move the channel to a door number
                    // counted from 1, e.g. channel 0 becomes door 1.
                    doorno += 1;
                    // When NoNormal is 1, a door type 87 with a card id is also checked by
                    // ValidateQRCardId, here with its fifth argument true instead of false.
                    if (DefaultBootstrapper.NoNormal == 1 && doorType == 87 && !string.IsNullOrEmpty(cardId))
                    {
                        doorType = (byte)this.ValidateQRCardId(ref cardId, c, package, doorType, true, now);
                        realCardId = cardId;
                        if (doorType == 0 || doorType == 99)
                        {
                            ALROREN.AM.Unity.Logger.Error(string.Format("开门失败:realCardId={0},控制器编号={1},通道号={2}", realCardId, c.No, package.ChannelNo));
                            return doorType;
                        }
                    }
                }
                #endregion

                // The private Log gets the changed door type and the raw package.DoorType; its int
                // result is widened to this method's long.
                return this.Log(c.No, doorno, cardId, package.CardMaterial, doorType, (int)package.DoorType);
            }
        }

        /// <summary>
        /// 记录
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <param name="doorno">按键编号</param>
        /// <param name="cardID">卡号</param>
        /// <param name="cardMaterial">读头类型</param>
        /// <param name="doorType">按键类型</param>
        /// <param name="oldDoorType">键盘按键类型</param>
        private int Log(string controllerNo, int doorno, string cardID, byte cardMaterial, int doorType, int oldDoorType)
        {
            // 拥挤
            var isFir = false;
            // Records one door event in a fixed order: crowd check, door-set lookup, IO record,
            // state and warning changes, common-state update, notices, SQL batch, then the push
            // message. Every path returns 0.
            var lastUsedDoor = 0;
            var usedCount = 0;
            if (doorType != 13)
            {
                // CheckSameDoor fills isFir, lastUsedDoor and usedCount by ref. For type 13 the
                // check is skipped, so lastUsedDoor and usedCount stay 0 in the SQL template and
                // in WriteNotices.
                var isCrowd = DefaultBootstrapper.CheckSameDoor(DateTime.Now, controllerNo, doorno, doorType, ref isFir, ref lastUsedDoor, ref usedCount);

                if (isCrowd)
                {
                    // An event flagged as crowding is dropped before anything is written.
                    return 0;
                }
            }

            var needUpdateState = false;
            var ctDoor = 0;
            ALROREN.AM.Entity.Acss_DoorSet controller = null;
            var sqlControllerNo = (controllerNo ?? string.Empty).Replace("'", "''");
            // Only door sets bound to a room (RoomID greater than 0) count, and the lowest autoid
            // wins when several match.
            var strWhere = string.Format(" where ControllerNo='{0}' and DoorNo='{1}' and isnull(roomid,0)>0 ", sqlControllerNo, doorno);
            var doorSets = ALROREN.AM.BLL.Acss_DoorSet.Instance().GetList(1, 1, strWhere, " order by autoid ", ref ctDoor);
            if (ctDoor > 0)
            {
                controller = doorSets[0];
            }
            else
            {
                // A door with no bound room writes nothing; controller stays non-null for the rest
                // of the method because of this return.
                return 0;
            }

            var recordAutoNum = 0;
            if (doorType != 13)
            {
                // The card id is blanked when cardMaterial is 0. recordAutoNum is used by the push
                // message below and stays 0 for type 13, which writes no IO record.
                recordAutoNum = AddIODataRecord(controllerNo, cardMaterial == 0 ? string.Empty : cardID, cardMaterial, doorno, doorType, "", "");
            }

            // The update batch starts from SQL_TEMPLATE_UPDATE_OPENMODE filled with the raw key
            // type, the escaped controller number and lastUsedDoor. WriteNotices can add to it by
            // ref before it runs.
            var updateItem = string.Format(SQL_TEMPLATE_UPDATE_OPENMODE, oldDoorType, sqlControllerNo, lastUsedDoor);
            var isWarn = false;
            var newState = 1;
            // Picks the common state to store. Types 9, 10, 11, 12 and 13 keep their own value, 46
            // becomes 9, 14 and 29 become 2, and 30 becomes 1. Only the long case group below
            // counts no-permission warnings, and door types not listed in the switch leave
            // needUpdateState false.
            switch (doorType)
            {
                case 9:
                    needUpdateState = true;
                    newState = doorType;
                    break;
                case 46:
                    needUpdateState = true;
                    newState = 9;
                    break;
                case 10:
                    needUpdateState = true;
                    newState = doorType;
                    break;
                case 14:
                    needUpdateState = true;
                    newState = 2;
                    break;
                case 11:
                    needUpdateState = true;
                    newState = doorType;
                    break;
                case 29:
                    needUpdateState = true;
                    newState = 2;
                    break;
                case 13:
                    needUpdateState = true;
                    newState = doorType;
                    break;
                case 30:
                    needUpdateState = true;
                    newState = 1;
                    break;
                case 12:
                    needUpdateState = true;
                    newState = doorType;
                    break;
                case 39:
                case 7:
                case 275:
                case 56:
                case 87:
                case 103:
                case 23:
                case 119:
                case 135:
                case 256:
                case 257:
                case 259:
                case 260:
                case 261:
                    // The per-card counter is raised on each refused event. Example: a stored 2
                    // becomes 3, which writes an extra IO record with AlarmType.NoRight as its
                    // type, sets isWarn and clears the counter; a stored 0 is saved back as 1.
                    if (EnableNoRightWarn && !string.IsNullOrEmpty(cardID))
                    {
                        var cardWarnTotal = _acssControllerService.GetCardWarnTotal(cardID, (int)AlarmType.NoRight);
                        cardWarnTotal++;
                        if (cardWarnTotal >= 3)//无权限开门告警
                        {
                            AddIODataRecord(controllerNo, cardID, cardMaterial, doorno, (int)AlarmType.NoRight, "", "");
                            isWarn = true;
                            _acssControllerService.ClearCardWarnTotal(cardID, (int)AlarmType.NoRight);
                        }
                        else
                        {
                            _acssControllerService.SaveCardWarnTotal(cardID, (int)AlarmType.NoRight, cardWarnTotal);
                        }
                    }

                    //无权限开门
                    break;
            }

            if (needUpdateState)
            {
                if (ctDoor > 0)
                {
                    var commonState = _acssControllerService.GetCommonState(controller.ControllerNo, controller.RoomID);
                    // While the stored common state is 10, the state is left as it is.
                    if (commonState != 10)
                    {
                        Logger.Info(string.Format("准备更新通用状态变化（电子地图）:ControllerNo={0},DoorNo={1},NewState={2},OldState={3}...",
                                                  controller.ControllerNo, controller.DoorNo, newState, commonState));
                        _acssControllerService.UpdateCommonState(controller.ControllerNo, controller.RoomID, newState);
                    }
                }
            }

            var sql = string.Empty;

            var ignoreIllegalOpen = 0;
            // For type 9, the IgnoreIllegalOpen setting gives a window in seconds. A missing or
            // unparsable value leaves it 0, and then the count query below is never run.
            if (doorType == 9)
            {
                if (ConfigurationManager.AppSettings["IgnoreIllegalOpen"] != null)
                {
                    int.TryParse(ConfigurationManager.AppSettings["IgnoreIllegalOpen"].ToString(), out ignoreIllegalOpen);
                }
                // Counts OpenMode 14 rows for this door that were updated within the window, e.g.
                // rows updated in the last 5 seconds when the setting is 5.
                sql = string.Format("select   count(*) from Acss_DoorStatus where  OpenMode=14 and DATEDIFF(Second, UpdateTime,GETDATE())<{0}  and DoorNo={1} and ControllerNo='{2}'", ignoreIllegalOpen, doorno, sqlControllerNo);
            }

            // Notices are written before the batch runs, using the usedCount from the crowd check,
            // and may add statements to updateItem.
            WriteNotices(usedCount, controllerNo, controller.RoomID, "", isWarn, ref updateItem);

            using (var db = new DbContext(Conn))
            {
                var dt = 0;
                if (doorType == 9 && ignoreIllegalOpen > 0)
                {
                    dt = db.GetSingle<int>(sql);
                }
                // A recent OpenMode 14 row makes dt positive, and then the whole update batch is
                // skipped, including any notice additions.
                if (dt == 0)
                {
                    if (doorType == 12)
                    {
                        updateItem += string.Format("Update Acss_DoorStatus Set OpenedTimeout={0},OpenedTimeoutChangeTime=GetDate() Where ControllerNo='{1}' and DoorNo={2}", 1, sqlControllerNo, lastUsedDoor);
                    }

                    db.Excute(updateItem);
                }
            }

            // Only type 1 events are pushed. A door with IOFlag 1 sends In and any other flag
            // sends Out, each only when its own system parameter is on.
            if (doorType == 1)
            {
                var fullRoomName = ALROREN.AM.BLL.Pub_UptownStruct.GetFullRoom(controller.RoomID);
                if (controller.IOFlag == 1)
                {
                    if (DefaultBootstrapper.CacheAllData.AcssSysParam.PushIODataRecord)
                    {
                        // The task is not awaited, so a failed push does not change the return
                        // value. DateTime.Now is read inside the lambda, when the task runs.
                        Task.Factory.StartNew(() => PushIODataMessage(recordAutoNum, doorno, DateTime.Now, CaCenter.AcssIOType.In, fullRoomName, cardID));
                    }
                }
                else
                {
                    if (DefaultBootstrapper.CacheAllData.AcssSysParam.PushOutDataRecord)
                    {
                        Task.Factory.StartNew(() => PushIODataMessage(recordAutoNum, doorno, DateTime.Now, CaCenter.AcssIOType.Out, fullRoomName, cardID));
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Uses the same query as the private Log: the first door set bound to a room for this
        /// controller and door, or null when none exists.
        /// </summary>
        private ALROREN.AM.Entity.Acss_DoorSet GetDoorSet(string controllNo, int doorno)
        {
            var ctDoor = 0;
            var strWhere = string.Format(" where ControllerNo='{0}' and DoorNo='{1}' and isnull(roomid,0)>0 ", (controllNo ?? string.Empty).Replace("'", "''"), doorno);
            var list = ALROREN.AM.BLL.Acss_DoorSet.Instance().GetList(1, 1, strWhere, " order by autoid ", ref ctDoor);
            return ctDoor > 0 ? list[0] : null;
        }

        /// <summary>
        /// 宝龙授权二维码记录
        /// </summary>
        /// <param name="c"></param>
        /// <param name="package"></param>
        /// <param name="realCardId"></param>
        /// <returns></returns>
        public long Log(AcssController c, X2281ResPackage package, ref string realCardId, ref string openID)
        {
            // Handles a QR read. The first matching branch wins: the Talravia check when it is
            // enabled, then the EnableOther 1 prefixes, then EnableOther 2 with "CT", and
            // otherwise the code is treated as a card id. Unbound doors and unparsable codes
            // return 0, and a failed open returns 99.
            Logger.Info(JsonConvert.SerializeObject(package));

            int result;

            // 读头编号
            var doorno = package.ReaderNo + 1;
            result = 0;
            var doorType = 0;

            var qrCodeData = package.QRCodeData;

            lock (UnitObject)
            {

                // This branch runs whenever the Talravia check is enabled, whatever the QR data
                // holds.
                if (TalraviaUtilitiy.EnableTalraVia == 1)
                {
                    var controller = GetDoorSet(c.No, doorno);
                    if (controller == null)
                    {
                        return 0;
                    }

                    var talraviaOpenCode = TalraviaUtilitiy.ParseOpenCode(package);
                    if (talraviaOpenCode == null)
                    {
                        return 0;
                    }

                    // ValidateTalraviaQRCode already sends the open command, so a non-zero result
                    // means the door opened.
                    var isPermission = ValidateTalraviaQRCode(c, package, ref openID, talraviaOpenCode);
                    if (isPermission == 0)
                    {
                        // A refused or failed open returns 99 and writes no IO record.
                        result = 99;

                        Logger.Info(string.Format("宝龙二维码开门失败:openID={0},控制器编号={1},读头号={2}", openID, c.No, doorno));
                    }
                    else
                    {
                        var k = 0;
                        doorType = 255;
                        var fill = string.Empty;
                        // URL codes are recorded with an empty openID, which replaces the label
                        // set by the validator.
                        openID = talraviaOpenCode.IsUrl ? "" : talraviaOpenCode.openId;
                        k = AddIODataRecord(c, "", 0, doorno, doorType, openID);
                        WriteNotices(doorType, c.No, controller.RoomID, "", false, ref fill);
                        // Success is 1 only when AddIODataRecord returned a positive value.
                        result = k > 0 ? 1 : 0;

                        Logger.Info(string.Format("宝龙二维码开门成功:openID={0},控制器编号={1},读头号={2}", openID, c.No, doorno));
                    }
                }
                else if (DefaultBootstrapper.EnableOther == 1 && (qrCodeData.StartsWith("CIFI-A://") || qrCodeData.StartsWith("CIFI-Z://")))
                {
                    //取子控制器
                    var controller = GetDoorSet(c.No, doorno);
                    if (controller == null)
                    {
                        return 0;
                    }

                    // Codes starting with either fixed prefix are parsed by TorbeVioUtil; a code
                    // it cannot parse is logged and gives 0.
                    var openCode = TorbeVioUtil.ParseOpenCode(qrCodeData);
                    if (openCode == null)
                    {
                        Logger.Error(string.Format("旭辉二维码无法解析:{0},控制器编号={1},通道号={2}", qrCodeData, c.No, package.ReaderNo));
                        return 0;
                    }

                    ITorbeVioService torbeVioService = new ALROREN.Monitor.TorbeVio.TorbeVioService();
                    var isPermission = torbeVioService.ValidateQRCode(openCode, c.No, doorno);
                    if (!isPermission)
                    {
                        // A refused code is recorded with card material 7 and door type 275, and
                        // the door is not opened.
                        AddIODataRecord(c.No, openCode.CardNo, 7, doorno, 275, openID, qrCodeData);
                        Logger.Error(string.Format("旭辉二维码无权限开门:{0},控制器编号={1},通道号={2}", qrCodeData, c.No, package.ReaderNo));
                        return 0;
                    }

                    // RemoteOpen takes ReaderNo as is, counted from 0, while records use doorno,
                    // counted from 1. A failed open is recorded as 276 and returns 99; a success
                    // is recorded as 255 with notices and returns 1.
                    result = RemoteOpen(c.No, (int)package.ReaderNo);
                    if (result == 0)
                    {
                        result = 99;
                        AddIODataRecord(c.No, openCode.CardNo, 7, doorno, 276, openID, qrCodeData);
                        Logger.Info(string.Format("旭辉二维码开门失败:卡号={0},控制器编号={1},通道号={2}", openCode.CardNo, c.No, package.ReaderNo));
                    }
                    else
                    {
                        var fill = string.Empty;
                        AddIODataRecord(c.No, openCode.CardNo, 7, doorno, 255, openID, qrCodeData);
                        WriteNotices(255, c.No, controller.RoomID, "", false, ref fill);
                        result = 1;
                        Logger.Info(string.Format("旭辉二维码开门成功:卡号={0},控制器编号={1},通道号={2}", openCode.CardNo, c.No, package.ReaderNo));
                    }
                }
                else if (DefaultBootstrapper.EnableOther == 2 && qrCodeData.StartsWith("CT"))
                {
                    var controller = GetDoorSet(c.No, doorno);
                    if (controller == null)
                    {
                        return 0;
                    }

                    // CcbUtil.ParseOpenCode only checks the code. The raw code string is what gets
                    // sent to DiningCodeB2C, together with the controller's last record index as
                    // text.
                    var isSuccess = CcbUtil.ParseOpenCode(qrCodeData);
                    if (!isSuccess)
                    {
                        Logger.Error(string.Format("建行二维码无法解析:{0},控制器编号={1},通道号={2}", qrCodeData, c.No, package.ReaderNo));
                        return 0;
                    }

                    ICcbService ccbService = new CcbService();
                    var openCodeResult = ccbService.DiningCodeB2C(c.No, qrCodeData, Convert.ToString(c.ControllerLastRecordIndex));
                    // A null response or SUCCESS of "N" counts as refusal, and any other SUCCESS
                    // value goes on to open. Records in this branch use the whole QR string as the
                    // card id.
                    if (openCodeResult == null || openCodeResult.SUCCESS == "N")
                    {
                        AddIODataRecord(c.No, qrCodeData, 7, doorno, 275, openID, qrCodeData);
                        Logger.Error(string.Format("建行二维码无权限开门:{3}【{0},控制器编号={1},通道号={2}】", qrCodeData, c.No, package.ReaderNo, openCodeResult == null ? "" : openCodeResult.ERRORMSG));
                        return 0;
                    }

                    result = RemoteOpen(c.No, (int)package.ReaderNo);
                    if (result == 0)
                    {
                        result = 99;
                        AddIODataRecord(c.No, qrCodeData, 7, doorno, 276, openID, qrCodeData);
                        Logger.Info(string.Format("建行二维码开门失败:卡号={0},控制器编号={1},通道号={2}", qrCodeData, c.No, package.ReaderNo));
                    }
                    else
                    {
                        var fill = string.Empty;
                        AddIODataRecord(c.No, qrCodeData, 7, doorno, 255, openID, qrCodeData);
                        WriteNotices(255, c.No, controller.RoomID, "", false, ref fill);
                        result = 1;
                        Logger.Info(string.Format("建行二维码开门成功:卡号={0},控制器编号={1},通道号={2}", qrCodeData, c.No, package.ReaderNo));
                    }
                }
                else
                {
                    // The fallback needs at least 20 characters and takes the 16 starting at index
                    // 4 as the card id.
                    var cardID = qrCodeData.Substring(4, 16);
                    if (DefaultBootstrapper.AccessCardReverse)
                    {
                        // Keeps the last eight characters, swaps their pairs end for end and puts
                        // eight zeros in front. Example: "ABCDEFGHIJKLMNOP" becomes
                        // "00000000OPMNKLIJ".
                        cardID = string.Format(@"00000000{0}{1}{2}{3}{4}{5}{6}{7}", cardID[14], cardID[15], cardID[12], cardID[13], cardID[10], cardID[11], cardID[8], cardID[9]);
                    }
                    // A result of 0 or 99 is returned directly. Any other door type is dropped,
                    // and the record below always uses 255.
                    doorType = ValidateQRCardId(ref cardID, c, package.ReaderNo, 7, 255, true,DateTime.Now);
                    if (doorType == 0 || doorType == 99)
                    {
                        Logger.Error(string.Format("二维码开门失败:{0},控制器编号={1},通道号={2}", qrCodeData, c.No, package.ReaderNo));
                        return doorType;
                    }

                    // The private Log always returns 0, so a successful fallback ends with result
                    // 0.
                    result = Log(c.No, doorno, cardID, 0x07, 255, 0xFF);
                }
            }

            return result;
        }

        /// <summary>
        /// 验证宝龙二维码
        /// </summary>
        /// <param name="c"></param>
        /// <param name="package"></param>
        /// <param name="openID"></param>
        /// <param name="talraviaOpenCode"></param>
        /// <returns></returns>
        private int ValidateTalraviaQRCode(AcssController c, X2281ResPackage package, ref string openID, TalraviaOpenCode talraviaOpenCode)
        {
            // URL codes get a fixed label as openID and offline codes their own openId. The return
            // value is 0 when refused, otherwise RemoteOpen's 1 or 0.
            openID = talraviaOpenCode.IsUrl ? "宝龙在线随身码" : talraviaOpenCode.openId;

            var isPermission = 0;
            //读头编号
            var readerNo = package.ReaderNo + 1;

            ITalraviaService talraviaService = new TalraviaBusiness();

            if (talraviaOpenCode.IsUrl)
            {
                // Sbbh is the controller number followed by the reader number counted from 1,
                // padded to two digits. Example: controller "C1" with ReaderNo 0 gives "C101".
                var result = talraviaService.VerifySsm(new RequestVerifyQRCode
                {
                    Sbbh = string.Format("{0}{1}", c.No, readerNo.ToString("00")),
                    SsmUrl = talraviaOpenCode.SsmUrl,
                    AppID = TalraviaUtilitiy.TalraviaAppID,
                });
                // The service's Ret "0" is treated as refusal; any other value opens the door, and
                // the permission result is the remote-open result.
                isPermission = result.Ret == "0" ? 0 : RemoteOpen(c.No, (int)package.ReaderNo);
            }
            else
            {
                // The offline code's time is parsed with DateTime.Parse in the current culture. A
                // time that cannot be parsed throws out of this method.
                if (DateTime.Now > DateTime.Parse(talraviaOpenCode.time))
                {
                    isPermission = 0;
                    Logger.Info(string.Format("宝龙离线随身码已过有效期.有效期为:{0}.controllerNo:{1},readerNo:{2},授权的controllerNo:{3}", talraviaOpenCode.time, c.No, package.ReaderNo, talraviaOpenCode.sbbh));
                }
                else if (string.IsNullOrEmpty(talraviaOpenCode.sbbh) || !talraviaOpenCode.sbbh.Split(',').Contains(c.No))
                {
                    // sbbh must list this controller number exactly, split on commas with no
                    // trimming. Example: "A1,A2" allows "A2", but "A1, A2" does not.
                    isPermission = 0;
                    Logger.Info(string.Format("宝龙离线随身码未授权打开此门.有效期为:{0}.controllerNo:{1},readerNo:{2},授权的controllerNo:{3}", talraviaOpenCode.time, c.No, package.ReaderNo, talraviaOpenCode.sbbh));
                }
                else
                {
                    isPermission = RemoteOpen(c.No, (int)package.ReaderNo);
                }
            }
            return isPermission;
        }

        /// <summary>
        /// 记录
        /// </summary>
        /// <param name="c"></param>
        /// <param name="package"></param>
        /// <param name="realCardId"></param>
        /// <returns></returns>
        public long Log(AcssController c, X2285ResPackage package, ref string realCardId, ref string idCardNo)
        {
            // Opens a door for a registered visitor's ID card. It finds the newest enabled visitor
            // order whose validity period covers package.Time, opens the channel and records the
            // event. A missing order or a failed open returns 99, and a success returns 1 only
            // when the IO record was written.
            Logger.Info(JsonConvert.SerializeObject(package));
            int result;
            lock (UnitObject)
            {
                //通道
                var doorno = package.ChannelNo + 1;
                result = 0;
                var doorType = 0;

                //身份证号
                idCardNo = package.IDCardNo;

                var count = 0;
                var safeIdCardNo = (package.IDCardNo ?? string.Empty).Replace("'", "''");
                // The time is formatted as "yyyy-MM-dd HH:mm:ss", so the SQL compares it against
                // both bounds inclusively. Single quotes in the ID number are doubled.
                var where = $@" WHERE EXISTS(SELECT TOP 1 1 FROM Pub_ExamineUser WHERE IsEnable = 1 AND AutoID = ExamineUserID AND IdentityType = 2 AND IdentityNo = '{safeIdCardNo}')
AND '{package.Time.ToString("yyyy-MM-dd HH:mm:ss")}'>=UsefulDate AND '{package.Time.ToString("yyyy-MM-dd HH:mm:ss")}' <= InvaliDate ";
                var order = MELTERIA.BLL.Pub_ExamineOrder.Instance().GetList(1, 1, where, " order by AutoID desc ", ref count).FirstOrDefault();
                if (order is null)
                {
                    result = 99;
                    Logger.Info(string.Format("身份证访客开门失败.原因:1)无访客登记信息;2)访客登记信息已禁用;3)访客登记已过有效期.身份证号={0},无通行开闸权限," +
                        "控制器编号={1},通道号={2}", idCardNo, c.No, doorno));
                }
                else
                {
                    // A missing user or card does not block the open; it only leaves the user name
                    // or the real card id empty in logs and records.
                    var examineUser = MELTERIA.BLL.Pub_ExamineUser.Instance().GetModel(order.ExamineUserID);
                    var card = MELTERIA.BLL.Pub_CardInfo.Instance().GetModelByCardNo(order.CardNo);
                    realCardId = card == null ? "" : card.CardID;
                    var userName = examineUser == null ? "" : examineUser.UserName;
                    //直接开门
                    var isUnlock = RemoteOpen(c.No, (int)package.ChannelNo);
                    if (isUnlock == 0)
                    {
                        result = 99;
                        Logger.Info(string.Format("身份证访客开门失败.身份证号={0},用户名称={1},控制器编号={2},通道号={3}", idCardNo, userName, c.No, doorno));
                    }
                    else
                    {
                        var k = 0;
                        doorType = 1;
                        var fill = string.Empty;
                        k = AddIODataRecord(c, realCardId, 0, doorno, doorType, idCardNo);
                        // The room id of the door set bound to this door is passed, as the other callers do.
                        var doorSet = GetDoorSet(c.No, doorno);
                        // The IO record is written even when no bound door set exists; only the
                        // notices need the room.
                        if (doorSet != null)
                        {
                            WriteNotices(doorType, c.No, doorSet.RoomID, userName, false, ref fill);
                        }
                        result = k > 0 ? 1 : 0;
                        Logger.Info(string.Format("身份证访客开门成功.身份证号={0},用户名称={1},控制器编号={2},通道号={3}", idCardNo, userName, c.No, doorno));
                    }
                }
            }

            return result;
        }

        public int ValidateCard(AcssController c, byte cardMaterial, int doorno, string cardId, DateTime ioDateTime)
        {
            // Both ValidateCard overloads forward to the six-argument overload, passing 0 as its
            // last argument.
            return this.ValidateCard(c.No, cardMaterial, doorno, cardId, ioDateTime, 0);
        }

        public int ValidateCard(string controllerNo, byte cardMaterial, int doorno, string cardId, DateTime ioDateTime)
        {
            return this.ValidateCard(controllerNo, cardMaterial, doorno, cardId, ioDateTime, 0);
        }
    }
}
