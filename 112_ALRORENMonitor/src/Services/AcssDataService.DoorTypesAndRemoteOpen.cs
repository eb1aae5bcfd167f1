/*
 * Handles door-open work for an access-control monitor: it reads access settings and open-mode
 * names from database lookup tables, caching each on first use, and handles QR codes read by face
 * devices. A QR string is cut to 16 characters and optionally pair-reversed, then validated
 * against each door unit bound to the device's serial. A result of 1 calls RemoteOpen, which picks
 * a vendor protocol by the controller's CompanyName. After a successful open, RemoteOpen may snap
 * and store a face picture, and it updates the visitor order, logging the order out on a
 * single-use exit. Results are written through Log, or through AddIODataRecord when the open
 * fails.
 */
using ALROREN.AM.Business;
using System;
using System.Collections.Generic;
using System.Linq;
using ALROREN.AM.BLL;
using ALROREN.AM.Entity;
using ALROREN.AM.Unity.Common;
using ALROREN.Monitor.Models.Acss;
using MELTERIA.Entity;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Server.Packages;
using MELTERIA.BLL;
using TordeNia.CardSystem.Server.Packages.Couns;
using ALROREN.AM.Unity;
using VW_Acss_ControllerAndNode = ALROREN.AM.Entity.VW_Acss_ControllerAndNode;

namespace ALROREN.Monitor.Services
{
    public partial class AcssDataService:DataServiceBase
    {
        #region Member

        /// <summary>
        /// Built on first read from the 'Access' rows of sys_infoset, each ItemName becoming a
        /// dynamic member holding its ItemValue; later reads return the cached _args without
        /// querying again. A repeated ItemName makes the dictionary Add throw.
        /// </summary>
        public dynamic Args
        {
            get
            {
                if (_args == null)
                {
                    var acNames = default(IEnumerable<dynamic>);
                    using (var dao = new TordeNia.Common.Data.DbContext(Conn))
                    {
                        acNames = dao.Query(@"select ItemName Name,ItemValue Value from sys_infoset where systype='Access'");
                    }

                    _args = new System.Dynamic.ExpandoObject();
                    // Casting the ExpandoObject to IDictionary lets members whose names are only
                    // known at run time be added.
                    var d = _args as IDictionary<string, Object>;

                    foreach (var acName in acNames)
                    {
                        d.Add(acName.Name, acName.Value);
                    }

                }
                return _args;
            }
        }
        #endregion

        #region HandleDoorTypes
        /// <summary>
        /// Builds the open-mode code-to-name map from the AcssOpenMode type list for LangID 1; a
        /// repeated ItemID would make Add throw.
        /// </summary>
        private IDictionary<int, string> InnerGetDoorTypes()
        {
            var doorTypes = new Dictionary<int, string>();
            var strSql = @"SELECT ItemID,ItemName FROM Sys_TypeList WHERE SysType='AcssOpenMode' AND LangID=1";
            var records = default(IEnumerable<dynamic>);
            using (var context = new TordeNia.Common.Data.DbContext(Conn))
            {
                // ToList runs the query fully while the context is still open, since the records
                // are iterated after it is disposed.
                records = context.Query(strSql).ToList();
            }
            foreach (var record in records)
            {
                doorTypes.Add((int)record.ItemID, (string)record.ItemName);
            }
            return doorTypes;
        }

        /// <summary>
        /// Loaded once per service instance through InnerGetDoorTypes, then served from _doorTypes.
        /// </summary>
        IDictionary<int, string> DoorOpenTypes
        {
            get
            {
                if (_doorTypes == null)
                {
                    _doorTypes = this.InnerGetDoorTypes();
                }

                return this._doorTypes;
            }
        }

        /// <summary>
        /// On an unknown code TryGetValue writes default into outVal, so the result is null rather
        /// than the empty string it starts with.
        /// </summary>
        public string ParseOpenMode(int type)
        {
            string outVal = string.Empty;
            this.DoorOpenTypes.TryGetValue(type, out outVal);

            return outVal;
        }
        #endregion

        #region IP认证开门

        public static ushort GetDestAddr(ushort desAddr,string channel)
        {
            ushort destAddr = desAddr;
            if(_enable16CtrlCrossWeb == "true"&&!string.IsNullOrEmpty(channel))
            {
                var address = channel.Split('.');
                if (address.Count() < 4) return destAddr;
                destAddr = (ushort)(256 * Int32.Parse(address[2]) + Int32.Parse(address[3]));
            }
            return destAddr;
        }

        #endregion

        #region 二维码
        /// <summary>
        /// 记录二维码
        /// </summary>
        /// <param name="serialNo">人脸识别仪序列号</param>
        /// <param name="originalCardNo">二维码原始数据</param>
        public void LogFaceQrcode(string serialNo, string originalCardNo)
        {
            // state holds the code passed to Log, derived per door from the validation result.
            var state = 0;        
            var console = 0;
            var examineOrder = default(MELTERIA.Entity.Pub_ExamineOrder);
            var isIn = true;

            // Every door unit with a matching FaceSerialNo is checked in turn, so one scan can
            // open several doors.
            var us = _us.Where(p => p.FaceSerialNo == serialNo);
            if (!us.Any())
            {
                Logger.Warn(string.Format("人脸设备(序列号={0}) - 未部署门点，不处理。", serialNo));
                return;
            }

            //二维码字符串长度不能小于16（比如只有卡号1839352）
            if (string.IsNullOrEmpty(originalCardNo) || originalCardNo.Length < 16)
            {
                Logger.Warn(string.Format("人脸设备(序列号={0}) - 二维码长度不足16，不处理。", serialNo));
                return;
            }

            // Strings of 20 or more characters keep characters 4 to 19; strings of 16 to 19 keep
            // their last 16, e.g. an 18-character string keeps from index 2.
            if (originalCardNo.Length >= 20)
            {
                originalCardNo = originalCardNo.Substring(4, 16);
            }
            else
            {
                originalCardNo = originalCardNo.Substring(originalCardNo.Length - 16, 16);
            }

            // Keeps the last eight characters as four pairs in reverse pair order behind eight
            // zeros, e.g. a tail "12345678" becomes "0000000078563412".
            if (DefaultBootstrapper.AccessCardReverse)
            {
                originalCardNo = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}", originalCardNo[14], originalCardNo[15],
                    originalCardNo[12], originalCardNo[13], originalCardNo[10], originalCardNo[11], originalCardNo[8],
                    originalCardNo[9]);
            }

            // cardNo goes by ref into validation and may change; the success and failed-open
            // records use cardNo while the denied path logs originalCardNo.
            var cardNo = originalCardNo;

            //读取权限
            foreach (var doorInfo in us)
            {
                // examineOrder, console and isIn are overwritten for each door and feed RemoteOpen
                // below.
                var result = ValidateQRCardId(ref cardNo, doorInfo.ControllerNo, doorInfo.DoorNo, out examineOrder,
                    out console, out isIn
                    , 3);
                // Maps results to logged states: 1, the case that leads to RemoteOpen, becomes
                // 255, 99 becomes 39, and any other value passes through.
                if (result == 1)
                    state = 255;
                else if (result == 99)
                    state = 39;
                else
                    state = result;

                var entity = ALROREN.AM.BLL.Acss_Controller.Instance().GetControllerAndNode(doorInfo.ControllerNo);
                if(entity == null)
                {
                    Logger.Error(string.Format("人脸设备(序列号={0}) - 门禁控制器不存在，编号={1}，无法刷二维码开门：{2}", serialNo, doorInfo.ControllerNo, originalCardNo));
                    continue;
                }
                // Stays 0 except for WG controllers whose Remark starts with '2', where doors 1
                // and 2 give 2 and 1, and doors 3 and 4 give 4 and 3.
                var console2 = 0;

                if ("WG" == entity.CompanyName && entity.Remark.ToString()[0] == '2')
                {

                    switch (doorInfo.DoorNo)
                    {
                        case 1: console2 = 2;
                            break;
                        case 2: console2 = 1;
                            break;
                        case 3: console2 = 4;
                            break;
                        case 4: console2 = 3;
                            break;
                    }
                }

                switch (result)
                {
                    case 1:
                        var faceImg = default(string);
                        // faceImg is filled only when RemoteOpen takes a snapshot.
                        if (RemoteOpen(entity, doorInfo, examineOrder, console, isIn, ref faceImg))
                        {
                            Logger.Info(string.Format("人脸设备(序列号={0}) - 远程开门成功，二维码卡号={1}，门禁控制器={2}，门号={3}", serialNo, originalCardNo, doorInfo.ControllerNo, doorInfo.DoorNo));
                            doorInfo.State = state;
                            Log(doorInfo, state, cardNo, console2, "", null,null, faceImg);
                        }
                        else
                        {
                            // A failed open is recorded through AddIODataRecord with code 7
                            // instead of Log.
                            AddIODataRecord(doorInfo.ControllerNo, cardNo, 7,
                                doorInfo.DoorNo, state, "", "");
                            Logger.Error(string.Format("人脸设备(序列号={0}) - 远程开门失败，二维码卡号={1}，门禁控制器={2}，门号={3}", serialNo, originalCardNo, doorInfo.ControllerNo, doorInfo.DoorNo));
                        }                           
                        break;
                    // Result 100 ends this door's handling with no open and no log.
                    case 100:
                       
                        break;
                    default:                       
                        Log(doorInfo, state, originalCardNo, console2, "", null, null, null);
                        Logger.Error(string.Format("人脸设备(序列号={0}) - 二维码无权限开门：{1}，二维码卡号={2},门禁控制器={3},门号={4}", serialNo, state, originalCardNo, doorInfo.ControllerNo, doorInfo.DoorNo));
                        break;
                }
            }
        }

        /// <summary>
        /// Picks the open protocol by exact CompanyName, then on success optionally snaps a face
        /// and updates the visitor order. The returned value is the open result alone; the later
        /// steps do not change it.
        /// </summary>
        bool RemoteOpen(VW_Acss_ControllerAndNode entity, AcssDoorUnit doorInfo, MELTERIA.Entity.Pub_ExamineOrder examineOrder, int examineAllowUseCount, bool isIn,  ref string faceImg)
        {
            bool retVal = false;

            // Brand is chosen by exact CompanyName. Any unrecognised name falls through to the
            // ALROREN protocol.
            if ("WG" == entity.CompanyName) //是物光控制
            {
                retVal = WGRemoteOpen(entity.Remark, entity.Channel, doorInfo.DoorNo);
            }
            else if ("Couns" == entity.CompanyName)
            {
                retVal = CounsRemoteOpen(entity.Channel, entity.Psw);
            }
            else if ("XSJ" == entity.CompanyName)
            {
                retVal = SKRemoteOpen(entity.MainCtrlNo);
            }
            else
            {
                // The ALROREN protocol takes a zero-based door index, so door 1 is sent as 0.
                retVal = CARemoteOpen(entity, doorInfo.DoorNo - 1, 1);
            }

            // Snapping happens only after a successful open and when SnapFaceOnRemoteOpen is on.
            if (retVal && MELTERIA.BLL.Sys_InfoSet.SnapFaceOnRemoteOpen)
            {
                faceImg = SnapFace(doorInfo);

                try
                {
                    if (!string.IsNullOrEmpty(faceImg))
                    {
                        // faceImg is replaced with what SaveCapturedPicture returns; if it throws,
                        // the error is logged and faceImg keeps the snapped data.
                        faceImg = MELTERIA.BLL.Pub_VIORecord.SaveCapturedPicture(doorInfo.FaceControllerNo, "",faceImg,DateTime.Now, "_Snap.jpg"); 
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("保存抓拍人脸图片时出现错误：", ex);
                }
            }
          
            // Each successful open counts one use on the order and stamps its callback time.
            if (retVal && examineOrder != null)
            {
                examineOrder.UseCount += 1;
                examineOrder.CallBackCDateTime = DateTime.Now;
                MELTERIA.BLL.Pub_ExamineOrder.Instance().Update(examineOrder);
            }


            try
            {
                // With an allowed use count of 1 and a leaving scan (isIn false), the order is
                // logged out; errors here are only logged, so the open still reports success.
                if (retVal && examineOrder != null && examineAllowUseCount == 1 && !isIn)
                {
                    //如果是单次的，且离开则将状态设置为失效
                    MELTERIA.BLL.Pub_ExamineOrder.Instance().Logout(examineOrder, 0);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("注销访客时出现错误：", ex);

            }



            return retVal;
        }

        /// <summary>
        /// Sends an X74 request to the device address with the password as its code; any reply
        /// counts as success.
        /// </summary>
        bool CounsRemoteOpen(string deviceIP, string password)
        {
            var packet = new X74ReqPackage();
            packet.DestAddr2 = deviceIP;
            packet.Code = password;
            var result = packet.SyncSend<X74ResPackage>();
            return result != null;
        }

        /// <summary>
        /// The SK service signals success with a result of 0.
        /// </summary>
        bool SKRemoteOpen(string sn)
        {
            var service = new TordeNia.CardSystem.Server.Communicate.SK.SKService();
            var result = service.RemoteOpen(sn);
            return result == 0;
        }

        /// <summary>
        /// The serial is parsed as Int64, so a non-numeric Remark throws. Its first digit chooses
        /// data[0]: '1' sends 1 for doors 1 and 2, '2' sends 1 for doors 1-2 and 2 for doors 3-4,
        /// '4' sends the door number; other cases leave data[0] as Reset left it.
        /// </summary>
        bool WGRemoteOpen(string sn, string ip, int doorno)
        {
            bool retVal = false;
            int ret = 0;

            WGPacketShort packet = new WGPacketShort();
            packet.iDevSn = System.Convert.ToInt64(sn);
            packet.IP = ip;
            packet.Reset();
            packet.functionID = 64;
            if (sn[0] == '1')
            {
                if (1 == doorno || 2 == doorno)
                {
                    packet.data[0] = 1;
                }
            }
            else if (sn[0] == '2')
            {
                if (1 == doorno || 2 == doorno)
                {
                    packet.data[0] = 1;
                }
                else if (3 == doorno || 4 == doorno)
                {
                    packet.data[0] = 2;
                }
            }
            else if (sn[0] == '4')
            {
                packet.data[0] = (byte)doorno;
            }
            // Success needs a positive run result and reply byte 8 equal to 1; close follows in
            // both cases.
            ret = packet.run();
            if (ret > 0)
            {
                if (packet.recv[8] == 1)
                {
                    retVal = true;
                }
            }
            packet.close();
            return retVal;
        }

        /// <summary>
        /// Builds an X55AA or an X2200 request, chosen by ConfigHelper.EnableSafeCmd, with the same
        /// fields; any reply counts as success.
        /// </summary>
        bool CARemoteOpen(VW_Acss_ControllerAndNode entity, int channelNo, byte doorState = 1)
        {
            Package response = null;
            if (ConfigHelper.EnableSafeCmd)
            {
                var packet = new X55AAReqPackage();
                packet.DestAddr = packet.SetAddr(entity.NodeAddress, entity.Address);
                // The address from SetAddr is replaced by the channel-derived one when
                // GetDestAddr's cross-web setting applies.
                packet.DestAddr = GetDestAddr(packet.DestAddr, entity.Channel);
                packet.DoorNo = (byte)channelNo;
                packet.DoorState = doorState;
                response = packet.SyncSend();
            }
            else
            {
                var packet = new X2200ReqPackage();
                packet.DestAddr = packet.SetAddr(entity.NodeAddress, entity.Address);
                packet.DestAddr = GetDestAddr(packet.DestAddr, entity.Channel);
                packet.DoorNo = (byte)channelNo;
                packet.DoorState = doorState;
                response = packet.SyncSend();
            }

            return response != null;
        }

        /// <summary>
        /// Returns the picture from the face device bound to the door, or null when none is bound,
        /// the device is not found, the snap code is non-zero or an exception occurs.
        /// </summary>
        string SnapFace(AcssDoorUnit doorSet)
        {
            var img = default(string);

            var faceControl = default(MELTERIA.Entity.Pub_VideoCtrl);

            try
            {
                if (string.IsNullOrEmpty(doorSet.FaceControllerNo))
                {
                    Logger.Error(string.Format("[{0},{1}]门点未绑定人脸设备，无法抓拍人脸图片", doorSet.ControllerNo, doorSet.DoorNo));
                    return null;
                }
                var bll = new MELTERIA.BLL.Pub_VideoCtrl();
                faceControl = bll.GetModel(doorSet.FaceControllerNo);
                if (faceControl == null)
                {
                    Logger.Error(string.Format("[{0},{1}]门点绑定的人脸设备[{2}]不存在，无法抓拍人脸图片", doorSet.ControllerNo, doorSet.DoorNo, doorSet.FaceControllerNo));
                    return null;
                }
                Logger.Info(string.Format("[{0}]正在抓拍人脸图片...", faceControl.Address));

                var service = MELTERIA.BLL.SDK.SDKFactory.GetFaceService(faceControl.Vendor);
                var request = new MELTERIA.BLL.SDK.FaceSnapRequest();
                request.DeviceID = faceControl.DeviceID;
                request.IP = faceControl.Address;
                request.Port = faceControl.PortNo;
                request.Password = faceControl.Password;
                request.Overall = ConfigHelper.SnapFaceOverall;

                var resp = service.Snap(request);              
                if (resp.Code == 0)
                {
                    img = resp.FacePic;
                }
            }
            catch (Exception ex)
            {
                // faceControl still null means the failure came during the device lookup rather
                // than the snap.
                if (faceControl == null)
                {
                    Logger.Error(string.Format("获取[{0},{1}]门点绑定的人脸设备时出现错误：",doorSet.ControllerNo,doorSet.DoorNo),ex);
                }
                else
                {
                    Logger.Error(string.Format("[{0}]抓拍人脸图片时出现错误：",faceControl.Address),ex);
                }
            }

            return img;
        }
        #endregion
    }
}
