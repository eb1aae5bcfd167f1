/*
 * Runs a polling loop over a UDP listener that receives door-controller packets, and turns them
 * into door state changes and log records. Work loads the controller and door-unit collections
 * once. It then reads packets and dispatches on byte 1, sending status packets to the first
 * DoNormalWork and QR packets to DoQRCodeWork. Both find the controller whose Remark equals the
 * serial parsed from bytes 4–7. They then call the record-level DoNormalWork, which checks door
 * rights, optionally validates a QR or card code and opens the door remotely, then maps the record
 * reason to a door state. The door-unit objects and the controller's last record index are shared,
 * mutated state across packets.
 */
using ALROREN.AM.Business;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using MELTERIA.BLL;
using MELTERIA.Entity;
using ALROREN.AM.Unity;
using ALROREN.AM.BLL;
using ALROREN.Monitor.TorbeVio;
using ALROREN.Monitor.Services.Ccb;

namespace ALROREN.Monitor.Models.Acss
{
    /// <summary>
    /// 门禁监控工作单元
    /// </summary>
    internal class AcssWgMonitorWork : WorkBase, IDisposable
    {
        /// <summary>
        /// Created in Work and closed by Dispose. It stays null until Work runs.
        /// </summary>
        private WG3000_COMM.Core.wgUdpServerCom udpserver = null;
        /// <summary>
        /// Milliseconds to sleep between polls when no packet is waiting.
        /// </summary>
        private int _interval;
        private int _port;
        private string _ip;  
        public bool wgMonitor;
        #region 构造函数

        public AcssWgMonitorWork()
        {
            _interval = int.Parse(System.Configuration.ConfigurationManager.AppSettings["WgInterval"]);
            _ip = System.Configuration.ConfigurationManager.AppSettings["ServerIP"];
            // Parsing as ushort limits the port to 0–65535; a missing or non-numeric value throws
            // from the constructor, as do the other two settings.
            _port = ushort.Parse(System.Configuration.ConfigurationManager.AppSettings["WgMonitorPort"]);
            Acss_SysParam sp = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByAcss("Access");
            if (sp != null)
            {
                _setQrCodeOpenDoor = sp.SetQrCodeOpenDoor;
            } 
        }
        #endregion
        private bool _setQrCodeOpenDoor = false;

        /// <summary>
        /// 工作过程
        /// </summary>
        public override void Work()
        {
            int received;
            IEnumerable<Controller> cs;
            IEnumerable<AcssDoorUnit> us;
            byte[] buff;
            try
            {
                // Both collections are fetched once for the whole life of the loop. Controllers or
                // doors added later are not seen until Work is restarted.
                cs = DefaultBootstrapper._service.CreateControllers(); 
                // OfType is lazy, so each later enumeration re-filters the single collection
                // returned here. Door objects found through it are updated in place.
                us = DefaultBootstrapper._service.CreateUnits().OfType<AcssDoorUnit>(); 
                udpserver = new WG3000_COMM.Core.wgUdpServerCom(_ip, _port);
                // If the listener is not watching, the loop never starts and Work simply returns.
                if (!udpserver.IsWatching())
                {
                    Logger.Error("进入接收服务器监控状态....失败");
                    return;
                } 
                Logger.Info("进入接收服务器监控状态....");
                while (true)
                {
                    // The loop sleeps only when nothing is queued, so a backlog of packets drains
                    // without delay.
                    received = udpserver.receivedCount();
                    if (received > 0)
                    {
                        //收到数据包
                        buff = null;
                        try
                        {
                            // A read failure, including a packet shorter than two bytes (buff[1]
                            // is logged), closes the listener and ends Work entirely.
                            buff = udpserver.getRecords();
                            Logger.Debug(string.Format("接收到 buff[1]=0x{0} 的数据包...", buff[1].ToString("X2")));
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("WG接收数据包出错:", ex);
                            udpserver.Close();
                            return;
                        }
                        try
                        {
			                // Byte 1 selects the handler. Types 0x20 and 0x26 go to status
			                // handling, 0x22 to QR handling, and any other type is dropped without
			                // logging.
			                if (buff[1] == 0x20 || buff[1] == 0x26)//监控数据包
			                {
                                DoNormalWork(cs, us, buff, udpserver.IncludeIPInfo);
			                }
			                if (buff[1] == 0x22)//二维码监控数据包
			                {                                
                                DoQRCodeWork(cs, us, buff, udpserver.IncludeIPInfo);
			                }
                        }
                        catch (ThreadAbortException) { }
                        catch (Exception ex)
                        {
                            // Unlike read errors, processing errors are logged and the loop goes
                            // on to the next packet.
                            Logger.Error("WG处理数据包出错:", ex);
                        }
                    }
                    else
                        Thread.Sleep(_interval);
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                Logger.Error("WG出错:", ex);
            } 
        }

        /// <summary>
        /// 处理常规监控数据
        /// </summary>
        /// <param name="cs">控制器集合</param>
        /// <param name="us">监测点集合</param>
        /// <param name="buff">监控数据</param>
        private void DoNormalWork(IEnumerable<Controller> cs,IEnumerable<AcssDoorUnit> us, byte[] buff,bool includeIPInfo)
        {
            // Both values are little-endian unsigned 32-bit fields. For example, bytes 4–7 = 39 30
            // 00 00 give serial 12345.
            long controllerno=byteToLong(buff, 4, 4);
            long no= byteToLong(buff, 8, 4);
            // This setting is read again for every packet. If the lookup returns null, the access
            // throws, and Work logs it and skips the packet.
            string lockmode = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("Access", "ReverseReadCard").ItemValue;
            Controller c = null;
            foreach (Controller i in cs)
            {
                if (controllerno.ToString() == i.Remark)
                {
                    c = i;
                    break;
                }
            }
            // A length of 64n+4 means the listener appended the sender's IPv4 address as the last
            // four bytes.
            if (includeIPInfo && buff.Length % 64 == 4)
                Logger.Info(string.Format("接收到来自控制器IP = {0:d}.{1:d}.{2:d}.{3:d} 的数据包...", buff[buff.Length - 4], buff[buff.Length - 3], buff[buff.Length - 2], buff[buff.Length - 1]));
            if (c == null || us == null)
            {
                // Packets from unknown serials are dropped after this debug line. Nothing else,
                // including the heartbeat, is updated.
                Logger.Debug(string.Format("控制器(IP={0:d}.{1:d}.{2:d}.{3:d}, SN={4})不存在，不处理。", buff[buff.Length - 4], buff[buff.Length - 3], buff[buff.Length - 2], buff[buff.Length - 1], controllerno));
                return;
            }
            int Type = buff[27];
            // The card id is bytes 16–19 in reverse order, as hex, padded to 16 characters. Bytes
            // 11 22 33 44 give "0000000044332211". When ReverseReadCard is "1", the bytes keep
            // their order and give "0000000011223344".
            string _driverid = string.Format("00000000{0:X2}{1:X2}{2:X2}{3:X2}", buff[19], buff[18], buff[17], buff[16]);
            if (lockmode == "1")
            {
                _driverid = string.Format("00000000{0:X2}{1:X2}{2:X2}{3:X2}", buff[16], buff[17], buff[18], buff[19]);

            }
            Logger.Debug(string.Format("32位门禁监控数据包：SN={0} 索引号={1} 记录类型={6} 门磁1状态={2}，门磁2状态={3}，门磁3状态={4}，门磁4状态={5}"
                , controllerno, no, buff[28], buff[29], buff[30], buff[31],Type));
            // Any packet from a known controller marks it alive, whether or not it carries a new
            // record.
            c.LastHeartbeatTime = DateTime.Now;
            c.Connected = true;
            IEnumerable<AcssDoorUnit> dus = us.Where(i => i.ControllerNo == c.No);
            foreach (AcssDoorUnit du in dus)
            {
                // For serials starting with '2', doors 1–2 read byte 28 and doors 3–4 read byte
                // 29. Other controllers map door n to byte 27+n. Door numbers outside 1–4 are
                // never changed.
                if (controllerno.ToString()[0] == '2')
                {
                    // A door whose MagnetState is already 2 keeps it when the new byte is 1. Any
                    // other combination overwrites the state.
                    if (((1 == du.DoorNo) || (2 == du.DoorNo)) && ((du.MagnetState != 2) || (buff[28] != 1)))
                        du.MagnetState = buff[28];
                    else if (((3 == du.DoorNo) || (4 == du.DoorNo)) && ((du.MagnetState != 2) || (buff[29] != 1)))
                        du.MagnetState = buff[29];
                }
                else
                {
                    switch (du.DoorNo)
                    {
                        case 1:
                            if ((du.MagnetState != 2) || (buff[28] != 1))
                                du.MagnetState = buff[28];
                            break;
                        case 2:
                            if ((du.MagnetState != 2) || (buff[29] != 1))
                                du.MagnetState = buff[29];
                            break;
                        case 3:
                            if ((du.MagnetState != 2) || (buff[30] != 1))
                                du.MagnetState = buff[30];
                            break;
                        case 4:
                            if ((du.MagnetState != 2) || (buff[31] != 1))
                                du.MagnetState = buff[31];
                            break;
                    }
                }
            }
            //保存记录
            if (c.ControllerLastRecordIndex < no)
            {
                long index = 0;
                try
                {
                    // index is set before anything that can throw. A failed database update or
                    // reply still leaves the record processed under its real index.
                    index = no;
                    c.ControllerLastRecordIndex = index;
                    ALROREN.AM.BLL.Acss_Controller.Instance().Update(c.No, c.ControllerLastRecordIndex);

                    //这里回复opcode命令，删除记录
                    ALROREN.AM.Business.WGPacketShort wgpacket = new ALROREN.AM.Business.WGPacketShort();
                    wgpacket.iDevSn = Convert.ToInt64(controllerno);
                    // The controller's Channel is used as the reply's IP address.
                    wgpacket.IP = c.Channel;
                    wgpacket.Reset();
                    wgpacket.functionID = 0xB2;
                    // Data bytes 0–3 carry the record index and bytes 4–7 a fixed constant. Both
                    // are written as the low four bytes, little-endian.
                    LongToBytes(ref wgpacket.data, 0, index);
                    LongToBytes(ref wgpacket.data, 4, 1437248085);
                    wgpacket.run();
                    wgpacket.close();
                }
                catch (Exception ex)
                {
                    Logger.Error("保存控制器最后上传的记录索引号时出现错误：", ex);
                }
                Logger.Info(string.Format("32位门禁监控数据包：SN={0} 索引号={1} 记录类型={6} 门磁1状态={2}，门磁2状态={3}，门磁3状态={4}，门磁4状态={5}"
                    , controllerno, no, buff[28], buff[29], buff[30], buff[31],Type));
                // Record types 39 (0x27) and 42 (0x2a) raise the global fire flag once and persist
                // it. While the flag stays true, later such records don't save it again.
                if (!Bootstrapper.FireAlert &&( Type == 39 || Type == 42))
                {
                    Bootstrapper.FireAlert = true;
                    SaveFireFlag();
                }
                // The record type from byte 27 becomes the reason, and the configured QR-open
                // setting controls remote-open validation.
                DoNormalWork(c, dus, index, buff, _driverid, Type, _setQrCodeOpenDoor);
            }
        }

        /// <summary>
        /// 处理二维码监控数据
        /// </summary>
        /// <param name="cs">控制器集合</param>
        /// <param name="us">监测点集合</param>
        /// <param name="buff">监控数据</param>
        private void DoQRCodeWork(IEnumerable<Controller> cs, IEnumerable<AcssDoorUnit> us, byte[] buff,bool includeIPInfo)
        {
            // The record index comes from bytes 40–43 here, not bytes 8–11 as in status packets.
            // Bytes 8–11 hold the length of the QR text.
            long no= byteToLong(buff, 40, 4);
            long controllerno=byteToLong(buff, 4, 4);
            long carddatalen=byteToLong(buff, 8, 4);
            if (includeIPInfo && buff.Length % 64 == 4)
                Logger.Info(string.Format("接收到来自控制器IP = {0:d}.{1:d}.{2:d}.{3:d} 的二维码数据包...", buff[buff.Length - 4], buff[buff.Length - 3], buff[buff.Length - 2], buff[buff.Length - 1]));
            // The QR text starts at byte 64, so its length must be from 1 to buff.Length−64. A
            // 100-byte packet allows up to 36 bytes. Any other length is logged and the packet is
            // dropped.
            if (carddatalen < 1 || carddatalen > buff.Length - 64)
            {
                Logger.Info(string.Format("接收到来自控制器SN = {0} 的二维码数据包[流水号={1},长度={2}]...",controllerno,no, carddatalen));
                return;
            }
            Controller c = null;
            foreach (Controller i in cs)
            {
                if (controllerno.ToString() == i.Remark)
                {
                    c = i;
                    break;
                }
            }
            // Unknown controllers are dropped here without logging.
            if (c == null || us==null) return;
            IEnumerable<AcssDoorUnit> dus = us.Where(i => i.ControllerNo == c.No);
            // Reason 7 sends QR records through the 0x07 branch and meets the reason check for
            // remote-open validation.
            int reason = 7;
            byte[] qrcodebuff = new byte[carddatalen];
            Array.Copy(buff, 64, qrcodebuff, 0, carddatalen);
            string cardno = Encoding.GetEncoding("GB2312").GetString(qrcodebuff).Trim();
            Logger.Info(string.Format("32位门禁二维码监控数据包：SN={0} 索引号={1} 门磁1状态={2}，门磁2状态={3}，门磁3状态={4}，门磁4状态={5} 二维码={6}"
                , controllerno, no, buff[28], buff[29], buff[30], buff[31], cardno)); 
            // Prefixed codes are passed whole, because the validation branches in DoNormalWork
            // parse them by their prefixes.
            if (DefaultBootstrapper.EnableOther == 1 && (cardno.StartsWith("CIFI-A://") || cardno.StartsWith("CIFI-Z://")))
            { 
                DoNormalWork(c, dus, no, buff, cardno, reason, true);
                return;
            }
            if (DefaultBootstrapper.EnableOther == 2 && cardno.StartsWith("CT"))
            {
                DoNormalWork(c, dus, no, buff, cardno, reason, true);
                return;
            }
            // Otherwise only characters 4–19 are kept as the card number. Text shorter than 20
            // characters throws, and Work logs the error and skips the packet.
            string _cardno = cardno.Substring(4, 16);
            if (DefaultBootstrapper.AccessCardReverse)
            {
                // Keeps the last eight hex digits, reverses them in byte pairs, and pads with
                // zeros. If characters 8–15 are "AABBCCDD", the result is "00000000DDCCBBAA".
                _cardno = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                _cardno[14], _cardno[15], _cardno[12], _cardno[13], _cardno[10], _cardno[11], _cardno[8], _cardno[9]);
            }

            // QR records always pass true, so they are validated for remote opening whatever the
            // configured setting says.
            DoNormalWork(c, dus, no, buff, _cardno, reason, true);
        }

        /// <summary>
        /// 处理常规监控数据
        /// </summary>
        private void DoNormalWork(Controller c, IEnumerable<AcssDoorUnit> doorUnits, long recordIndex, byte[] buff, string cardno, int reason, bool setQrCodeOpenDoor)
        {
            int openDoorErrorCode = 0;
            bool validateResult = true, isRemoteOpenDoor = false;
            // Remark is known to be numeric, because the callers matched it against a parsed
            // serial.
            long controllerno = long.Parse(c.Remark);
            // Declared outside the loop, so once a prefixed code has been seen, its original text
            // is kept for every later door.
            string originalCardNo = null;
            foreach (AcssDoorUnit u in doorUnits)
            {
                MELTERIA.Entity.Pub_ExamineOrder examineOrder = null;
                isRemoteOpenDoor = false;
                //门点未被授权使用
                if (reason == 0x27 || reason == 0x2a)
                {
                }
                else if (!CheckDoorRight(u, c, buff)
                    && DefaultBootstrapper.EnableOther != 2)
                {
                    Logger.Debug(string.Format("32位门禁检查门权限：没有门权限.控制器编号={0},门点编号={1},卡号={2}",
                        c.No, u.DoorNo, cardno));
                    continue;
                }
                //远程开门
                if (setQrCodeOpenDoor && (reason == 0x06 || reason == 0x07))  
                {
                    try
                    {
                        if (DefaultBootstrapper.EnableOther == 1 && (cardno.StartsWith("CIFI-A://") || cardno.StartsWith("CIFI-Z://")))
                        {
                            originalCardNo = cardno;
                            var xuhuicode = TorbeVioUtil.ParseOpenCode(cardno);
                            if (xuhuicode == null)
                            {
                                Logger.Error(string.Format("旭辉二维码无法解析:{0},控制器编号={1},门号={2}", cardno, c.No, u.DoorNo));
                                continue;
                            }
                            ITorbeVioService torbevioService = new TorbeVioService();
                            isRemoteOpenDoor = torbevioService.ValidateQRCode(xuhuicode, c.No, u.DoorNo);
                            //记录数据
                            if (!isRemoteOpenDoor)
                            {
                                // A failed check is stored as an I/O record with code 275 and the
                                // parsed card number, and this door is skipped.
                                DefaultBootstrapper._service.AddIODataRecord(c.No, xuhuicode.CardNo, (byte)7, u.DoorNo, 275, "", originalCardNo);
                                Logger.Error(string.Format("旭辉二维码无权限开门:{0},控制器编号={1},门号={2},卡号={3}", cardno, c.No, u.DoorNo, xuhuicode.CardNo));
                                continue;
                            }
                            // cardno is replaced for this door and all later doors in the loop, so
                            // later doors no longer see the prefix.
                            cardno = xuhuicode.CardNo;
                        }
                        else if (DefaultBootstrapper.EnableOther == 2 && cardno.StartsWith("CT"))
                        {
                            originalCardNo = cardno;
                            // A code that parses counts as allowed, but the service call below can
                            // still reject it.
                            isRemoteOpenDoor = CcbUtil.ParseOpenCode(cardno);
                            if (!isRemoteOpenDoor)
                            {
                                Logger.Error(string.Format("建行二维码无法解析:{0},控制器编号={1},门号={2}",
                                        cardno, c.No, u.DoorNo));
                                continue;
                            }
                            ICcbService ws = new CcbService();
                            // The controller's last record index is passed as a string alongside
                            // the code. A null result or SUCCESS "N" counts as a rejection.
                            var result = ws.DiningCodeB2C(c.No, cardno, System.Convert.ToString(c.ControllerLastRecordIndex));
                            if(result == null || result.SUCCESS == "N")
                            {
                                DefaultBootstrapper._service.AddIODataRecord(c.No, cardno, (byte)7, u.DoorNo, 275, "", originalCardNo);
                                Logger.Error(string.Format("建行二维码无权限开门:{4}【{0},控制器编号={1},门号={2},卡号={3}】",
                                        cardno, c.No, u.DoorNo, cardno, result == null ? "" : result.ERRORMSG));
                                continue;
                            }
                        }
                        else
                        {
                            // A return of 1 means allowed. The call may rewrite cardno and fills
                            // the examine order, error code and validateResult, which are later
                            // used for the remote-open step.
                            isRemoteOpenDoor = DefaultBootstrapper._service.ValidateQRCardId(ref cardno, u.ControllerNo, u.DoorNo, out examineOrder, out openDoorErrorCode, out validateResult, 1) == 1;
                            if (!isRemoteOpenDoor)
                            {
                                // A failed check only logs here. The record still goes through the
                                // state switch below as an ordinary, non-remote event.
                                Logger.Error("卡号校验失败：" + cardno);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged, and the record still goes on to the state switch.
                        Logger.Error("卡号校验异常：" + cardno, ex);
                    }
                }

                string tempByte = "";
                // The dump is prefixed with byte 27 in decimal. The whole packet then follows as
                // hex, with a space after every eight bytes.
                tempByte = tempByte + buff[27] + " :";
                for (int i = 0; i < buff.Length; i++)
                {
                    tempByte += string.Format("{0:X2}", buff[i]);
                    if ((i + 1) % 8 == 0)
                        tempByte += " ";
                }
                // Byte 15 equal to 1 is logged as entry and any other value as exit. Byte 14 is
                // the door number reported by the controller.
                Logger.Info("卡号:" + cardno + "," + u.ControllerNo +
                             " 读头" + (1 == buff[15] ? "(进):" : "(出):") + u.DoorNo +
                             " 门号:" + buff[14] + " 记录号:" + recordIndex + " 记录类型:" + tempByte);

                // in_out stays 0 except on controllers whose serial starts with '2'. There, doors
                // 1↔2 and 3↔4 swap, so door 1 gives 2 and door 3 gives 4.
                int in_out = 0;
                //奇数反转
                if (controllerno.ToString()[0] == '2')
                {
                    switch (u.DoorNo)
                    {
                        case 1:
                            in_out = 2;
                            break;
                        case 2:
                            in_out = 1;
                            break;
                        case 3:
                            in_out = 4;
                            break;
                        case 4:
                            in_out = 3;
                            break;
                    }
                }
                //用下面判断字段
                switch (reason)
                {
                    //刷卡记录，按刷卡合法类型处理
                    case 0x01:
                        u.State = 1;
                        DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        break;
                    //线路刷卡有效
                    case 0x05:
                    //远程开门成功
                    case 0x06:
                        // These two card numbers are not treated as cards. They set BrokenState to
                        // 1 or 0 for tamper and recovery instead of logging a card event.
                        if (cardno == "0000000088888888")
                        {
                            u.State = 13;
                            u.BrokenState = 1;
                            Logger.Info(u.ControllerNo + " 撬设备 记录号:" + recordIndex);
                        }
                        else if (cardno == "0000000099999999")
                        {
                            u.State = 29;
                            u.BrokenState = 0;
                            Logger.Info(u.ControllerNo + " 撬设备恢复 记录号:" + recordIndex);
                        }
                        else
                        {
                            u.State = 7;

                            //设置二维码开门
                            if (setQrCodeOpenDoor && isRemoteOpenDoor)
                            {
                                // The open command targets the door number from byte 14.
                                // openDoorErrorCode and validateResult become remoteOpenDoor's
                                // examineAllowUseCount and isIn.
                                remoteOpenDoor(c.Remark, c.Channel, buff[14], examineOrder, openDoorErrorCode, validateResult);
                                Logger.Info(u.ControllerNo + " 远程开门 7 :" + recordIndex);
                                // Remote openings are logged with state 255 instead of the door's
                                // state.
                                DefaultBootstrapper._service.Log(u, 255, cardno, in_out, "", null, originalCardNo);
                            }
                            else
                            {
                                DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "", null, originalCardNo);
                            }
                        }
                        break;
                    //用户卡开门
                    case 0x07:
                        u.State = 183;
                        //设置二维码开门
                        if (setQrCodeOpenDoor && isRemoteOpenDoor)
                        {
                            remoteOpenDoor(c.Remark, c.Channel, buff[14], examineOrder, openDoorErrorCode, validateResult);
                            Logger.Info(u.ControllerNo + " 远程开门 183 :" + recordIndex);
                            DefaultBootstrapper._service.Log(u, 255, cardno, in_out, "", null, originalCardNo);
                        }
                        else
                        {
                            DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "", null, originalCardNo);
                        }
                        break;
                    //合法卡在非线路限定时段刷卡
                    case 0x08:
                    //非线路刷卡开门
                    case 0x09:
                    case 0x0a:
                    case 0x0c:
                    case 0x0e:
                    case 0x10:
                    case 0x11:
                    case 0x12:
                        u.State = 0x0e;
                        DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        break;
                    //线路合法卡刷卡处于联网工作模式
                    case 0x0b:
                        u.State = 167;
                        DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        break;
                    //合法卡在互锁状态刷卡
                    case 0x0d:
                        u.State = 259;
                        DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        break;
                    //合法卡在常开时段刷卡
                    case 0x0F:
                        u.State = 23;
                        DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        break;
                    //远程开门
                    case 0x14:
                        u.State = 0x02;
                        DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        break;
                    //开常开时段有效
                    case 0x17:
                        // Once a door is at state 9, this reason leaves it there. No log entry is
                        // written either way.
                        if (9 != u.State)
                            u.State = 30;
                        break;
                    //关常开时段有效
                    case 0x18:
                        u.State = 0x0e;
                        break;
                    //防反潜回表示
                    case 0x1c:
                        u.State = 135;
                        DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        break;
                    //消防门开
                    //修改成如果门上报消防报警重置报警门状态的标识则进行火警门状态处理
                    //防止有门控制器重置报警状态时上报姿态为0x25数据时将门状态错误设置为火警
                    case 0x25:
                        // While the global fire flag is set, this reason doesn't change the door
                        // state.
                        if (!Bootstrapper.FireAlert)
                        {
                            u.State = 12;
                        }
                        break;
                    //门被非法打开
                    case 0x1E:
                        u.State = 272;
                        DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        break;
                    //门由合法开变为关闭
                    case 0x26:
                        u.State = 9;
                        DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        break;
                    //门非法关闭
                    case 0x27:
                        u.State = 10;
                        DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        break;
                    //重置消防控制器
                    case 0x29:
                        // Only the broken flag is set; state and log are untouched.
                        u.BrokenState = 1;
                        break;
                    //门禁控制器开机,消防重启记录
                    case 0x2a:
                        u.State = 10;
                        DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        break;
                    //线路禁用，进入脱机
                    case 0x2b:
                        u.State = 5;
                        DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        break;
                    //生物识别仪发送人脸数据
                    case 0x2c:
                        u.State = 3;
                        // When SnapFaceOnRemoteOpen is on, the state changes but no log entry is
                        // written here.
                        if (!DefaultBootstrapper.SnapFaceOnRemoteOpen)
                        {
                            DefaultBootstrapper._service.Log(u, u.State, cardno, in_out, "");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 将Long数值的低4字节写入buff中
        /// </summary>
        /// <param name="outBytes"></param>
        /// <param name="startIndex"></param>
        /// <param name="val"></param>
        private void LongToBytes(ref byte[] outBytes,int startIndex, long val)
        {
            // GetBytes follows the host byte order, which is little-endian on the usual platforms.
            // Only the low four bytes are copied, so 300 becomes 2C 01 00 00 and higher bytes are
            // dropped.
            Array.Copy(BitConverter.GetBytes(val), 0, outBytes, startIndex, 4);
        }

        //保存火警标识
        private void SaveFireFlag()
        {
            IAcssControllerService s = new AcssControllerService();
            // Saves the fire flag through the controller service; the in-memory flag is set
            // separately by the caller.
            s.SaveFireFlag(true);
        }

        /// <summary>
        /// 从buff中提取start起len个字节的值
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="start"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private long byteToLong(byte[] buff, int start, int len)
        {
            // Reads at most four bytes, little-endian, so the result is always from 0 to
            // 4294967295. Bytes 01 02 00 00 give 513.
            long result = 0;
            for (int j = 0; j < len && j < 4; ++j)
            {
                long n = buff[j + start];
                // n is a long before shifting, so a byte of 0x80 or more in the top position stays
                // positive.
                result += n << (8 * j);
            }
            return result;
        }

        /// <summary>
        /// 参考深圳的，简单实现下
        /// </summary>
        /// <param name="u"></param>
        /// <param name="c"></param>
        /// <param name="buff"></param>
        /// <returns></returns>
        private bool CheckDoorRight(AcssDoorUnit u, Controller c, byte[] buff)
        {
            // The first digit of the serial selects the layout, and the empty statements mean
            // "match", leaving r true. For '1', door n must equal reader byte 15. For '2', the
            // door equals (byte14−1)×2+byte15, so bytes 2 and 1 give door 3. For any other digit,
            // the door must equal byte 14.
            bool r = true;
            //一读头控制器
            if (c.Remark[0] == '1')
            {
                if (1 == u.DoorNo && 1 == buff[15]) ;
                else if (2 == u.DoorNo && 2 == buff[15]) ;
                else
                    r = false;
            }
            else if (c.Remark[0] == '2')
            {
                if (1 == u.DoorNo && 1 == buff[14] && 1 == buff[15]) ;
                else if (2 == u.DoorNo && 1 == buff[14] && 2 == buff[15]) ;
                else if (3 == u.DoorNo && 2 == buff[14] && 1 == buff[15]) ;
                else if (4 == u.DoorNo && 2 == buff[14] && 2 == buff[15]) ;
                else
                    r = false;
            }
            else
            {
                if (u.DoorNo == buff[14]) ;
                else
                    r = false;
            }
            return r;
        }
        #region 事件处理函数

        /// <summary>
        /// 关闭工作单元
        /// </summary>
        public override void Close()
        {
            // Closing and disposing are the same action.
            this.Dispose();
        }

        /// <summary>
        /// 处置
        /// </summary>
        public void Dispose()
        {
            // Errors while closing are swallowed. If Work never created the listener, nothing is
            // done.
            try
            {
                if (udpserver != null)
                {
                    udpserver.Close();
                    Logger.Info("关闭32位ARM服务连接。");
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        //遥控开门
        private int remoteOpenDoor(string sn, string ip, byte doorNo, MELTERIA.Entity.Pub_ExamineOrder examineOrder, int examineAllowUseCount, bool isIn)
        {
            int result = 0;
            ALROREN.AM.Business.WGPacketShort wgpacket = new ALROREN.AM.Business.WGPacketShort();
            // sn is the controller's Remark, which is a numeric serial.
            wgpacket.iDevSn = Convert.ToInt64(sn);
            wgpacket.IP = ip;
            wgpacket.Reset();
            wgpacket.functionID = 0x40;
            wgpacket.data[0] = doorNo;
            // A run result above zero counts as success, and the method returns 1 or 0 to match.
            // Both callers ignore the return value.
            result = wgpacket.run();
            bool s = result > 0;
            Logger.Error(s ? string.Format("门禁远程开门:{0}成功!", ip) : string.Format("门禁远程开门:{0}失败!", ip));
            wgpacket.close(); 

            //开门成功，保存次数
            if (s && examineOrder != null)
            {
                examineOrder.UseCount++;
                examineOrder.CallBackCDateTime = DateTime.Now;
                MELTERIA.BLL.Pub_ExamineOrder.Instance().Update(examineOrder);
            }
            //如果是门禁出门，并且不允许继续刷卡则退出访客权限
            try
            {
                // The order is logged out only when the opening succeeded, examineAllowUseCount is
                // 1 and isIn is false. Errors here are logged without changing the result.
                if (s && examineOrder != null && examineAllowUseCount == 1 && !isIn)
                {
                    MELTERIA.BLL.Pub_ExamineOrder.Instance().Logout(examineOrder, 0);

                }
            }
            catch (Exception eex)
            {
                Logger.Error("注销访客时出现错误：", eex);
            }

            return s ? 1 : 0;
        }
    }
}
