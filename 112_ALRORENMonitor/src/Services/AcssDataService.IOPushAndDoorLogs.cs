/*
 * Records access-control door events and pushes card in and out notices to an external service.
 * Log turns a controller state into one SQL batch, runs it once and returns the new identity. The
 * batch holds an open-mode update, optional door status updates, one or more Acss_IORecord
 * inserts, a read of the identity, a last-swipe update and any monitor notices added by
 * WriteNotices. Filtered states, state 10 and repeat swipes on two-way doors return 0 instead. The
 * per-card warning count and the map state are kept through _acssControllerService.
 * PushIODataMessage reads settings and the card holder before sending. LogInOrOut writes or
 * removes a card's area entry from SQL templates.
 */
using MELTERIA.Entity;
using MELTERIA.Unity;
using ALROREN.AM.BLL;
using ALROREN.AM.Entity;
using ALROREN.AM.Unity;
using ALROREN.Monitor.CaCenter;
using ALROREN.Monitor.Models.Acss;
using TordeNia.Common.Data;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading;

namespace ALROREN.Monitor.Services
{
    public partial class AcssDataService : DataServiceBase
    {
        /// <summary>
        /// 推送指定区域刷卡记录
        /// </summary>
        /// <param name="inRecordId">当前进出记录的ID</param>
        /// <param name="doorno">门编号</param>
        /// <param name="ioDate">进出时间</param>
        /// <param name="ioType">类别（进=1，出=2）</param>
        /// <param name="gatename">门编号名称</param>
        /// <param name="cardId">感应卡号</param>
        private void PushIODataMessage(int inRecordId, int doorno, DateTime ioDate, AcssIOType ioType, string gatename, string cardId)
        {
            string baseServerIpPort = string.Empty;
            string privateKeyObj = string.Empty;
            int areaId = 0;

            // Settings come from the cached SysInfoSet by ItemName, and a missing item leaves its
            // default. So areaId stays 0 when CATAreaId is absent or not an integer.
            var baseServerIpPortObj = DefaultBootstrapper.CacheAllData.SysInfoSet.FirstOrDefault(s => s.ItemName == "BaseServerIpPort");
            var privateKeyObject = DefaultBootstrapper.CacheAllData.SysInfoSet.FirstOrDefault(s => s.ItemName == "PrivateKey");
            var areaIdObj = DefaultBootstrapper.CacheAllData.SysInfoSet.FirstOrDefault(s => s.ItemName == "CATAreaId");
            if (baseServerIpPortObj != null)
            {
                baseServerIpPort = baseServerIpPortObj.ItemValue;
            }
            if (privateKeyObject != null)
            {
                privateKeyObj = privateKeyObject.ItemValue;
            }
            if (areaIdObj != null)
            {
                int.TryParse(areaIdObj.ItemValue, out areaId);
            }

            // Sending needs both the server address and the key, so either one empty logs an error
            // and sends nothing. areaId has no such check and may go out as 0.
            if (string.IsNullOrEmpty(baseServerIpPort))
            {
                Logger.Error("参数baseServerIpPort为空，推送消息失败");
                return;
            }

            if (string.IsNullOrEmpty(privateKeyObj))
            {
                Logger.Error("参数privateKeyObj为空，推送消息失败");
                return;
            }
            string userName = string.Empty;
            string mobile = string.Empty;
            using (DbContext context = new DbContext(Conn))
            {
                // The card id is spliced into the SQL text, so single quotes are doubled: A'1
                // becomes A''1.
                var cardIdSql = (cardId ?? string.Empty).Replace("'", "''");
                string sql = string.Format(@" select 
                                        u.FstName,
                                        u.Mobile 
                                    from Pub_CardInfo p
                                    inner join [dbo].[Pub_HR_User] u
                                    on p.[UserNo]=u.UserNo
                                    where p.CardID='{0}' ", cardIdSql);
                // Only the first matching holder row is used. With no row, the push stops after
                // logging.
                var userInfo = context.Query(sql).FirstOrDefault();
                if (userInfo == null)
                {
                    Logger.Error("未找到持卡人信息，推送消息失败");
                    return;
                }
                userName = userInfo.FstName;
                mobile = userInfo.Mobile;
            }

            // A blank mobile number ends the push silently, without a log entry.
            if (string.IsNullOrWhiteSpace(mobile))
            {
                return;
            }

            var model = new AcssIODataReq
            {
                AreaId = areaId,
                CardID = cardId,
                IODate = ioDate,
                IOType = ioType,
                IORecordId = inRecordId,
                Mobile = mobile,
                GateName = gatename,
                UserName = userName
            };

            // The IO type picks the endpoint. Any value other than In or Out builds the request
            // but sends nothing.
            if (ioType == AcssIOType.In)
            {
                string url = HttpHelper.CombinePath(baseServerIpPort, "api.aspx/cat.upload.indata");
                url = $"http://{url}";
                CaCenterUtil.SendAcssInDataNotice(url, privateKeyObj, model, null);
            }
            else if (ioType == AcssIOType.Out)
            {
                string url = HttpHelper.CombinePath(baseServerIpPort, "api.aspx/cat.upload.outdata");
                url = $"http://{url}";
                CaCenterUtil.SendAcssOutDataNotice(url, privateKeyObj, model, null);
            }
        }

        /// <summary>
        /// 记入刷卡记录
        /// </summary>
        public long Log(AcssDoorUnit u, int state)
        {
            return Log(u, state, string.Empty, 0);
        }
        /// <summary>
        /// 记入刷卡记录
        /// </summary>
        public long Log(AcssDoorUnit u, int state, string cardNo, int sameDoorNo = 0, string userName = "", Pub_TemperatureLog log = null, string remark = null, string photo = null)
        {
            // The whole method, database call included, runs under UnitObject. Events are
            // therefore logged one at a time, and the warning counter's read, increment and save
            // are not interleaved by other Log calls.
            lock (UnitObject)
            {
                // With EnableOther at 2, a card number that starts with CT after trimming is cut
                // to CT plus its last 14 characters: CT00001234567890123 becomes CT01234567890123.
                // The Substring needs the card number to be at least 14 characters long.
                if (DefaultBootstrapper.EnableOther == 2 && !string.IsNullOrEmpty(cardNo) &&
                    cardNo.Trim().StartsWith("CT"))
                {
                    cardNo = "CT" + cardNo.Substring(cardNo.Length - 14, 14);
                } // ‘CT’卡取后14位

                // These remaps run before the filter check and both switches, so 190, 110 and 46
                // are handled everywhere below as 11, 10 and 9. For example, 110 becomes 10 and
                // takes the fire path.
                if (state == 190)
                {
                    state = 11;
                }
                if (state == 110)
                {
                    state = 10;
                }
                if (state == 46)
                {
                    state = 9;
                }
                // A filtered state returns 0 before any SQL is run, so the door's open mode is not
                // updated either.
                if (DefaultBootstrapper.CheckFilterState(state))
                {
                    Logger.Error(string.Format("检测到需要过滤的状态，不保存刷卡记录:ControllerNo={0},DoorNo={1},OpenMode={2},CardID={3}。",
                        u.ControllerNo, u.DoorNo, state, cardNo));
                    return 0;
                }
                // The batch starts with the open-mode update. States 262 and 263 also append the
                // open or close status update and the connected update.
                string sql = string.Format(SQL_TEMPLATE_UPDATE_OPENMODE, state, u.ControllerNo, u.DoorNo);
                switch (state)
                {
                    case 262:
                        //令内存数据中状态字为关门状态。
                        sql += string.Format(SQL_TEMPLATE_UPDATE_OPEN_STATUS, 1, u.ControllerNo, u.DoorNo);
                        sql += string.Format(SQL_TEMPLATE_UPDATE_CONNECTED_STATUS, 1, u.ControllerNo, u.DoorNo);
                        break;
                    case 263:
                        //令内存数据中状态字为开门状态。
                        sql += string.Format(SQL_TEMPLATE_UPDATE_CLOSE_STATUS, 0, u.ControllerNo, u.DoorNo);
                        sql += string.Format(SQL_TEMPLATE_UPDATE_CONNECTED_STATUS, 1, u.ControllerNo, u.DoorNo);
                        break;
                }

                // State 10 returns 0 before the batch runs, so neither an IO record nor the
                // open-mode update is written for it. Its only effect is calling Fire when the
                // cancel-fire flag is set.
                if (state == 10)
                {
                    bool status = _acssControllerService.GetCancelFireStatus();
                    if (status)
                    {
                        Logger.Info($"32位控制器火警开门:{u.ControllerNo}");
                        Fire(u.ControllerNo);
                    }

                    return 0;
                }
                bool isNoRightWarn = false;
                bool isChanged = false;
                int newDoorNo = 0;
                int newOpenMode = 0;
                // A true result logs the event as a two-way door record inside the interval and
                // drops it with 0. newDoorNo and newOpenMode start at 0 and only CheckSameDoor can
                // change them. WriteNotices later matches newOpenMode, not state.
                if (DefaultBootstrapper.CheckSameDoor(DateTime.Now, u.ControllerNo, u.DoorNo, state, ref isChanged, ref newDoorNo, ref newOpenMode))
                {
                    Logger.Error(string.Format("检测到间隔时间内有双向门刷卡记录:ControllerNo={0},DoorNo={1},OpenMode={2},CardID={3},ischange={4},newDoorNo={5},newOpenMode={6}。",
                       u.ControllerNo, u.DoorNo, state, cardNo, isChanged, newDoorNo, newOpenMode));
                    return 0;

                }
                bool isCommonState = false;
                int commonState = 1;//点击电子地图显示状态 1-开 2-关 
                // Picks the map state: 9 to 13 keep their own value, 14, 29 and 263 map to 2, and
                // 30 and 262 map to 1. The remaining listed states instead feed the per-card
                // warning count.
                switch (state)
                {
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                        isCommonState = true;
                        commonState = state;
                        break;
                    case 46:
                        isCommonState = true;
                        commonState = 9;
                        break;
                    case 14:
                    case 29:
                    case 263:
                        isCommonState = true;
                        commonState = 2;
                        break;
                    case 30:
                    case 262:
                        isCommonState = true;
                        commonState = 1;
                        break;
                    case 275://无权限开门
                    case 7://启用正确密码开
                    case 23:
                    case 56://启用密码时 请按'*'
                    case 39://请按*
                    case 87://非法卡
                    case 103://卡未到开门时间
                    case 119://卡过期
                    case 135://卡挂失
                    case 256://门外按开门
                    case 257://门内按开门
                    case 259://门关延时超时
                    case 260://门锁被撬
                    case 261://强制关门 
                        // Counts are held per card under type 277, and without a card number
                        // nothing is counted. The third counted swipe sets isNoRightWarn and
                        // clears the count. With a stored 2, this swipe makes 3 and raises the
                        // warning, and the next one starts again from 1.
                        if (EnableNoRightWarn && !string.IsNullOrEmpty(cardNo))
                        {
                            //无权限报警开门
                            int warnTotal = _acssControllerService.GetCardWarnTotal(cardNo, 277);
                            warnTotal++;
                            if (warnTotal >= 3)//非法卡连续3次刷卡失败
                            {
                                isNoRightWarn = true;
                                _acssControllerService.ClearCardWarnTotal(cardNo, 277);
                            }
                            else
                            {
                                _acssControllerService.SaveCardWarnTotal(cardNo, 277, warnTotal);
                            }
                        }
                        break;
                }

                // The map state is written only for states the switch marked. It is never written
                // while the stored state for this controller and room is 10.
                if (isCommonState)
                {
                    int oldState = _acssControllerService.GetCommonState(u.ControllerNo, u.RoomID);
                    if (oldState != 10)//火灾模式下忽略掉点击事件
                    {
                        //点击状态字变化，电子地图中点击图标
                        //32位闸机使用点击状态字显示电子地图中的图标状态
                        Logger.Info(
                                $"准备更新通用状态变化（电子地图）---:ControllerNo={u.ControllerNo},DoorNo={u.DoorNo},OpenMode={state},CardID={cardNo},NewState={commonState},OldState={oldState}...");
                        _acssControllerService.UpdateCommonState(u.ControllerNo, u.RoomID, commonState);
                    }
                }

                // Card, remark and photo are spliced into SQL text, so single quotes are doubled.
                // An empty photo becomes a bare SQL null; any other photo is quoted, so a'b
                // becomes 'a''b'.
                var cardNoSql = (cardNo ?? string.Empty).Replace("'", "''");
                var remark2 = remark == null ? "" : remark.Replace("'", "''");
                var photo2 = string.IsNullOrEmpty(photo) ? "null" : $"\'{photo.Replace("'", "''")}\'";
                string sqlTemplateSaveIO = @"INSERT INTO Acss_IORecord(ControllerNo,DoorNo,CardID,CardMaterial,IODateTime,OpenMode,CollectDateTime,Remark,Photo) 
                                VALUES('{0}',{1},'{2}',{3},GetDate(),{4},GetDate(),'{5}',{6})";
                // Without a temperature log the plain insert is used. With one, the longer
                // template adds the temperature controller fields, stores TemperatureAlarm as 3
                // when set and 1 otherwise, and writes the capture time with milliseconds.
                if (log == null)
                {
                    sql += string.Format(sqlTemplateSaveIO, u.ControllerNo, u.DoorNo, cardNoSql, 0, state, remark2, photo2);
                }
                else
                {
                    // Argument 14 is photo2, so COALESCE keeps the caller's photo and falls back
                    // to the log's photo only when photo2 is the SQL null.
                    sqlTemplateSaveIO =
                       @"INSERT INTO Acss_IORecord(ControllerNo,DoorNo,CardID,CardMaterial,IODateTime,OpenMode,CollectDateTime
                                    ,TemperatureCtrlNo,TemperatureCtrlName,Temperature,MaxTemperature,MinTemperature,TemperatureAlarm,TemperatureCDateTime,Remark,Photo) 
                                VALUES('{0}',{1},'{2}',{3},GetDate(),{4},GetDate()
                                    ,'{5}','{6}',{7},{8},{9},{10},'{12}','{13}',COALESCE({14},'{11}'))";
                    sql += string.Format(sqlTemplateSaveIO, u.ControllerNo //控制器id
                        , u.DoorNo
                        , cardNoSql
                        , 0
                        , state
                        , log.ControllerNo//温控器ID
                        , (log.ControllerName ?? string.Empty).Replace("'", "''")
                        , log.Temperature
                        , log.MaxTemperature
                        , log.MinTemperature
                        , log.TemperatureAlarm ? 3 : 1
                        , (log.Photo ?? string.Empty).Replace("'", "''")
                        , log.CDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff")
                        , remark2
                        , photo2
                    );
                }
                // With SaveTwoRecordsOnOpenSameDoor on and a positive sameDoorNo, the same event
                // is inserted a second time under sameDoorNo. It uses the template that matches
                // whether a temperature log is present.
                if (AcssDataService.SaveTwoRecordsOnOpenSameDoor && sameDoorNo > 0 && log == null)//保存双门记录
                {
                    sql += string.Format(sqlTemplateSaveIO, u.ControllerNo, sameDoorNo, cardNoSql, 0, state, remark2, photo2);
                }
                else if (AcssDataService.SaveTwoRecordsOnOpenSameDoor && sameDoorNo > 0 && log != null)//保存双门记录
                {
                    sqlTemplateSaveIO =
                       @"INSERT INTO Acss_IORecord(ControllerNo,DoorNo,CardID,CardMaterial,IODateTime,OpenMode,CollectDateTime
                                    ,TemperatureCtrlNo,TemperatureCtrlName,Temperature,MaxTemperature,MinTemperature,TemperatureAlarm,TemperatureCDateTime,Remark,Photo) 
                                VALUES('{0}',{1},'{2}',{3},GetDate(),{4},GetDate()
                                    ,'{5}','{6}',{7},{8},{9},{10},'{12}','{13}',COALESCE({14},'{11}'))";
                    sql += string.Format(sqlTemplateSaveIO, u.ControllerNo
                        , sameDoorNo
                        , cardNoSql
                        , 0
                        , state
                        , log.ControllerNo//温控器ID
                        , (log.ControllerName ?? string.Empty).Replace("'", "''")
                        , log.Temperature
                        , log.MaxTemperature
                        , log.MinTemperature
                        , log.TemperatureAlarm ? 3 : 1
                        , (log.Photo ?? string.Empty).Replace("'", "''")
                        , log.CDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff")
                        , remark2
                        , photo2
                    );
                }
                // After the third counted swipe, an extra record with OpenMode 277 and a fixed
                // remark is added beside the swipe itself.
                if (isNoRightWarn)
                {
                    string sqlTemplateSaveIOWarn =
                        @"INSERT INTO Acss_IORecord(ControllerNo,DoorNo,CardID,CardMaterial,IODateTime,OpenMode,CollectDateTime,Remark) 
                                VALUES('{0}',{1},'{2}',{3},GetDate(),277,GetDate(),'无权限卡报警')";
                    sql += string.Format(sqlTemplateSaveIOWarn, u.ControllerNo, u.DoorNo, cardNoSql, 0);
                }
                // @@IDENTITY gives the last identity inserted before this point in the batch. So
                // when a second-door or warning row was appended, the returned id is that row's.
                // It comes back as a decimal, hence GetSingle<decimal> and the cast to long.
                sql += ";Select @@IDENTITY ; ";

                // The last-swipe update matches through Pub_CardInfo, so it changes no row when
                // the card number is empty or unknown. The time is embedded as the default text
                // form of DateTime.Now.
                sql += $@"   update Acss_CardInfo set TimeOfLastSwipe = '{DateTime.Now}' where CardNo = (select CardNo from Pub_CardInfo where CardID = '{cardNoSql}')";
                Logger.Debug($"32位门禁卡更新门禁卡最后一次刷卡时间sql = {sql}");
                // WriteNotices appends after the SELECT, so its notice inserts do not change the
                // id the batch returns.
                WriteNotices(newOpenMode, u.ControllerNo, u.RoomID, userName, isNoRightWarn, ref sql);
                long result = 0;
                using (DbContext context = new DbContext(Conn))
                {
                    result = (long)context.GetSingle<decimal>(sql);
                }

                return result;
            }
        }

        /// <summary>
        /// 写通知信息
        /// </summary>
        /// <param name="state">状态</param>
        /// <param name="no">门禁控制器号</param>
        /// <param name="roomId">roomId</param>
        /// <param name="userName">人名</param>
        /// <param name="isNoRightWarn"></param>
        /// <param name="sql">追加SQL脚本</param>
        private void WriteNotices(int state, string no, int roomId, string userName, bool isNoRightWarn, ref string sql)
        {
            // Only the first configured notice whose OriginStates contains the state is used, so
            // overlapping notice entries still give one message.
            var notice = DefaultBootstrapper.MonitorConfig.Notices.FirstOrDefault(n => n.OriginStates.Contains(state));
            if (notice != null)
            {
                // A failure while building the message leaves sql unchanged, because the append
                // happens only after string.Format succeeds. The exception is swallowed, so the
                // door record is still saved.
                try
                {
                    var modeStr = ParseOpenMode(state);
                    // The message is room path, a colon, the user name and the open mode text.
                    // DevNo carries the room id and Type carries the state, with SourceType fixed
                    // at 1.
                    var message = string.Format("{0}:{1}{2}", ALROREN.AM.BLL.Pub_UptownStruct.GetFullRoom(DefaultBootstrapper.uptownStructList, roomId), userName, modeStr);

                    sql +=
                        string.Format(
                            "INSERT INTO Pub_MonNotice (Description,Flag,CDateTime,DevNo,[Type],SourceType) VALUES('{0}',0,getdate(),'{1}',{2},{3});",
                            message.Replace("'", "''"), roomId, state, 1);// 1-表示32位门禁
                }
                catch
                {
                }
            }

            // A no-right warning always adds a second notice of type 277, whether or not a
            // configured notice matched. Reassigning state affects only this method.
            if (isNoRightWarn)
            {
                try
                {
                    state = 277;
                    var modeStr = ParseOpenMode(state);
                    var message = string.Format("{0}:{1}{2}", ALROREN.AM.BLL.Pub_UptownStruct.GetFullRoom(DefaultBootstrapper.uptownStructList, roomId), userName, modeStr);

                    sql +=
                        string.Format(
                            "INSERT INTO Pub_MonNotice (Description,Flag,CDateTime,DevNo,[Type],SourceType) VALUES('{0}',0,getdate(),'{1}',{2},{3});",
                            message.Replace("'", "''"), roomId, state, 1);// 1-表示32位门禁
                }
                catch
                {
                }
            }
        }

        public void LogInOrOut(int doorAutoId, string cardId, string areaNo, DateTime time, int openMode, bool enter, string openID = "")
        {
            // Area, card and openID are quoted into SQL templates, so single quotes are doubled. A
            // blank or null area becomes an empty string.
            areaNo = string.IsNullOrWhiteSpace(areaNo) ? string.Empty : areaNo.Replace("'", "''");
            var cardIdSql = (cardId ?? string.Empty).Replace("'", "''");
            var openIDSql = (openID ?? string.Empty).Replace("'", "''");
            using (DbContext context = new DbContext(Conn))
            {
                // Entering runs the insert template and then the update template with the same
                // arguments, as two separate statements. Leaving runs only the delete template,
                // which gets card, area and openID but no door or time.
                if (enter)
                {
                    //此处使用卡号插入卡进入本区域的时间
                    string sql = string.Format(SQL_TEMPLATE_IN_INSERT, cardIdSql, doorAutoId, time, openMode, areaNo, openIDSql);
                    context.Excute(sql);

                    string sql2 = string.Format(SQL_TEMPLATE_IN_UPDATE, cardIdSql, doorAutoId, time, openMode, areaNo, openIDSql);
                    context.Excute(sql2);
                }
                else
                {
                    string sql = string.Format(SQL_TEMPLATE_IN_DELETE, cardIdSql, areaNo, openIDSql);
                    context.Excute(sql);
                }
            }
        }
    }
}
