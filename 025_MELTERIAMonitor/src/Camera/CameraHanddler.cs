/*
 * Keeps a shared list of cameras and drives the native SDK through an asynchronous chain for each
 * camera. Connect creates a device handle and requests a login, the login callback requests a
 * connection, the connect callback requests the video port, and the video-port callback creates a
 * player and starts preview. Pending requests sit in two hashtables keyed by request id, one
 * giving the camera's position in CameraInfoList and one the operation, so each callback finds its
 * camera by list index. The player start and stop callbacks registered by InitSdk update
 * PlayingStatus, and Snap saves a picture only while a camera is both playing and connected.
 */
using MELTERIA.Unity.Common;

namespace MELTERIA.Monitor.Camera
{
    using MELTERIA.Entity;
    using MELTERIA.Unity;
    using System.Collections.Generic;
    using System.Collections;
    using System.Data;
    using System.Linq;
    using MELTERIA.BLL;
    using System;
    using System.Runtime.InteropServices;
    using TordeNia.CardSystem.Server;
    using System.Web;

    /// <summary>
    /// 类名：CameraHanddler
    /// 描述：摄像机操作类
    /// </summary>
    public class CameraHanddler
    {
        public Queue<CameraInfo> UnOpenedDevices = new Queue<CameraInfo>();

        /// <summary>
        /// Holds the player start and stop callbacks that InitSdk sets; every player created in
        /// CreatePlayer is given this context.
        /// </summary>
        private TPOpenSDK.SDKPlayerCallbackContext callBcakCtx;
        /// <summary>
        /// Maps an SDK request id to the requested operation; an entry is added after each request
        /// call and removed by handleReqCallback, except DownloadProgress entries.
        /// </summary>
        private Hashtable reqOpHashTable = new Hashtable();
        /// <summary>
        /// Maps an SDK request id to the camera's index in CameraInfoList, so a stored index stays
        /// meaningful only while the list is not reordered or shrunk between request and reply.
        /// </summary>
        private Hashtable reqControllerHashTable = new Hashtable();
        /// <summary>
        /// Created once and held in a field so the delegate handed to native code stays reachable
        /// for as long as the SDK may call it.
        /// </summary>
        private TPOpenSDK.SDKReqCallback reqCallback;
        /// <summary>
        /// Same pattern as reqCallback, for connect replies, which go to handleConnectReqCallback.
        /// </summary>
        private TPOpenSDK.SDKReqCallback connectReqCallback;
        protected bool _isInit = false;
        /// <summary>
        /// CameraInfoList is static, so this shared instance and any other instance all work on the
        /// same list.
        /// </summary>
        public static readonly CameraHanddler Instance = new CameraHanddler();

        /// <summary>
        /// 是否开启人脸摄像头
        /// </summary>
        private static bool? enableFaceCamera = null;

        /// <summary>
        /// 摄像机列表信息
        /// 主要是用来保存现有注册的摄像机信息
        /// 便于查询操作
        /// </summary>
        public static IList<CameraInfo> CameraInfoList { get; set; }

        /// <summary>
        /// 是否开启人脸摄像机
        /// </summary>
        /// <returns></returns>
        public static bool EnableFaceCamera
        {
            get
            {
                // Reads the setting from the Access system record on every get; the static field
                // only keeps the latest answer, and a missing record gives false.
                var systemModel = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByAcss("Access");
                enableFaceCamera = systemModel != null && systemModel.EnableFaceCamera;

                return enableFaceCamera.Value;
            }
        }

        /// <summary>
        /// 增加摄像头信息
        /// </summary>
        /// <param name="objCamera"></param>
        public void AddDevice(CameraInfo objCamera)
        {
            // The list is created on first add and stays null until then; GetIndex treats null as
            // empty.
            if (CameraInfoList == null)
            {
                CameraInfoList = new List<CameraInfo>();
            }
            // Duplicates are not checked; because lookups match by IPAddress, a second entry with
            // the same address is never found by GetIndex.
            CameraInfoList.Add(objCamera);
        }

        /// <summary>
        /// 删除摄像头信息
        /// </summary>
        /// <param name="objCamera"></param>
        public void DeleteDevice(CameraInfo objCamera)
        {
            if (CameraInfoList != null && CameraInfoList.Count > 0)
            {
                // Entries after the removed one shift down, which changes the indices already
                // stored in reqControllerHashTable.
                CameraInfoList.Remove(objCamera);
            }
        }

        /// <summary>
        /// 初始化SDK
        /// </summary>
        public void InitSdk()
        {
            if (_isInit)
            {
                Logger.Debug("摄像机：设备SDK已初始化");
                return;
            }
            try
            {
                Logger.Debug("摄像机：正在对设备SDK进行初始化。。。");
                // A result of 0 counts as success, and only then are the start and stop callbacks
                // wired into callBcakCtx; any other result returns without logging.
                int result = TPOpenSDK.SDKAppReqStart(null, IntPtr.Zero, 1);
                if (result == 0)
                {
                    Logger.Error(
                                 string.Format(
                                     "摄像机：SDK初始化成功！ \n"));
                    callBcakCtx.PlayStartCallback = new TPOpenSDK.SDKPlayerPlayStartCallback(playerPlayStartCallback);
                    callBcakCtx.PlayStopCallback = new TPOpenSDK.SDKPlayerPlayStopCallback(playerPlayStopCallback);
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged here and not rethrown to the caller.
                Logger.Error("摄像机：对设备SDK进行初始化时出现错误：", ex);
            }
        }

        /// <summary>
        /// 关闭SKD
        /// </summary>
        public void CloseSdk()
        {
            Logger.Error("摄像机：关闭SKD");
            // Stops the SDK as a whole; device and player handles held in CameraInfoList are not
            // released here.
            TPOpenSDK.SDKAppReqStop(null, IntPtr.Zero, 1);
        }

        /// <summary>
        /// 连接操作
        /// </summary>
        /// <param name="objCamera"></param>
        public void Connect(CameraInfo objCamera)
        {
            // Works on the list entry with the same IPAddress, not on the object passed in, so
            // every status change lands on the shared entry.
            int camIndex = GetIndex(objCamera);

            if (camIndex == -1)
            {
                Logger.Error("设备列表为空,停止连接设备。。。");
                return;
            }
            CameraInfo camInfo = CameraInfoList[camIndex];
            // Marked disconnected up front; it becomes true again only when the later connect and
            // video-port steps succeed.
            camInfo.ConnectStatus = false;
            Logger.Info(string.Format("摄像机：登录账号:{0}", camInfo.LoginUserNo));
            // Any earlier device handle is deleted first, so reconnecting does not leave an old
            // native device behind.
            if (camInfo.DevHandle != System.IntPtr.Zero)
            {
                TPOpenSDK.SDKDeleteDevice(camInfo.DevHandle);
                camInfo.DevHandle = System.IntPtr.Zero;
            }
            // A zero handle means the SDK could not create a device; the reason is left in Message
            // and no login is sent.
            camInfo.DevHandle = TPOpenSDK.SDKCreateDevice();
            if (camInfo.DevHandle == System.IntPtr.Zero)
            {
                Logger.Error("摄像机：设备初始化失败！");
                camInfo.Message = "摄像机：设备初始化失败！";
                return;
            }
            TPOpenSDK.SDKInitDevice(camInfo.DevHandle, camInfo.IPAddress, camInfo.PortNo);
            Logger.Info(
                        string.Format(
                            "摄像机：设备初始化成功！"));
            camInfo.Message = string.Format("设备 [{0}] 初始化成功！", camInfo.IPAddress);
            if (camInfo.DevHandle == System.IntPtr.Zero)
            {
                Logger.Error("摄像机：请先初始化设备！");
                camInfo.Message = string.Format("请先初始化设备 [ {0}]！", camInfo.IPAddress);
                return;
            }
            // The login reply arrives later through handleReqCallback, and the two table entries
            // added below are how that callback finds this camera and knows the reply is a login.
            if (reqCallback == null)
                reqCallback = new TPOpenSDK.SDKReqCallback(this.handleReqCallback);
            int reqId = TPOpenSDK.SDKReqLogin(camInfo.DevHandle, reqCallback,
                                              System.IntPtr.Zero, camInfo.LoginUserNo, camInfo.LoginPassword);
            // Hashtable.Add throws if the same request id is still present from an earlier
            // request.
            reqControllerHashTable.Add(reqId, camIndex);
            reqOpHashTable.Add(reqId, SDKReqOperation.DevLogin);
            Logger.Info(string.Format("摄像机：[ {0} ] 连接中......\n", camInfo.IPAddress));
            camInfo.Message = string.Format("摄像机设备 [{0} ] 连接中......\n", camInfo.IPAddress);
        }

        /// <summary>
        /// 是否已经连接
        /// </summary>
        /// <param name="objCamera"></param>
        /// <returns></returns>
        public bool IsConnected(CameraInfo objCamera)
        {
            // Matches by IPAddress; an unknown camera, or one with no address, counts as not
            // connected.
            CameraInfo cameraInfo = GetCameraInfo(objCamera);

            if (cameraInfo != null)
            {
                if (string.IsNullOrEmpty(cameraInfo.IPAddress))
                {
                    return false;
                }

                return cameraInfo.ConnectStatus;
            }

            return false;
        }

        /// <summary>
        /// 获取视频端口
        /// </summary>
        /// <param name="objCamera"></param>
        public bool GetVideoPort(CameraInfo objCamera)
        {
            int camIndex = GetIndex(objCamera);
            if (reqCallback == null)
                reqCallback = new TPOpenSDK.SDKReqCallback(this.handleReqCallback);
            int reqId = TPOpenSDK.SDKReqGetVideoPort(CameraInfoList[camIndex].DevHandle,
                                                     reqCallback,
                                                     System.IntPtr.Zero);
            // A negative request id means the SDK refused the request. A non-negative id sets
            // ConnectStatus true before the port reply arrives, and CreatePlayer runs when that
            // reply comes through handleReqCallback.
            if (reqId < 0)
            {
                Logger.Error(string.Format("摄像机：[ {0} ] 获取视频端口失败！\n", CameraInfoList[camIndex].IPAddress));
                CameraInfoList[camIndex].ConnectStatus = false;
                return false;
            }
            Logger.Error(string.Format("摄像机：[ {0} ] 获取视频端口成功！\n", CameraInfoList[camIndex].IPAddress));
            CameraInfoList[camIndex].ConnectStatus = true;
            reqControllerHashTable.Add(reqId, camIndex);
            reqOpHashTable.Add(reqId, SDKReqOperation.GetVideoPort);

            return true;
        }

        /// <summary>
        /// 获取设备型号
        /// </summary>
        /// <param name="objCamera"></param>
        public bool GetSDKDevGetModel(CameraInfo objCamera)
        {
            int camIndex = GetIndex(objCamera);

            // An unknown camera just returns false; a known camera with no device handle, or one
            // that is not connected, is also marked disconnected.
            if (camIndex < 0 || CameraInfoList[camIndex].DevHandle == System.IntPtr.Zero ||
                !CameraInfoList[camIndex].ConnectStatus)
            {
                if (camIndex >= 0)
                    CameraInfoList[camIndex].ConnectStatus = false;
                return false;
            }
            // The model string is only checked for being non-empty, so a device that reports any
            // model counts as reachable.
            string model = getUtf8StringFromInptr(TPOpenSDK.SDKDevGetModel(CameraInfoList[camIndex].DevHandle));
            if (string.IsNullOrEmpty(model))
                return false;
            return true;
        }

        /// <summary>
        /// 处理登录和连接回调函数
        /// </summary>
        /// <param name="pContext"></param>
        /// <param name="resp"></param>
        /// <param name="iDataNum"></param>
        /// <param name="pData"></param>
        private void handleReqCallback(System.IntPtr pContext, TPOpenSDK.SDKIPCReqResponse resp, int iDataNum,
                                       System.IntPtr pData)
        {
            // The Contains check runs before the cast, so an unknown request id is dropped.
            if (!reqControllerHashTable.Contains(resp.iReqID) || !reqOpHashTable.Contains(resp.iReqID))
            {
                reqControllerHashTable.Remove(resp.iReqID);
                reqOpHashTable.Remove(resp.iReqID);
                return;
            }
            // The reply's request id gives back the camera index and operation recorded when the
            // request was made.
            int camIndex = (int)reqControllerHashTable[resp.iReqID];
            SDKReqOperation op = (SDKReqOperation)reqOpHashTable[resp.iReqID];
            // DownloadProgress entries are kept for further callbacks on the same id; every other
            // operation's entries are removed on its first reply.
            if (op != SDKReqOperation.DownloadProgress)
            {
                reqControllerHashTable.Remove(resp.iReqID);
                reqOpHashTable.Remove(resp.iReqID);
            }
            switch (op)
            {
                case SDKReqOperation.DevLogin:

                    // A negative iError means the login failed, and iRval carries the device's own
                    // error code.
                    if (resp.iError < 0)
                    {
                        Logger.Error(
                                     string.Format(
                                         "摄像机：设备 [{2}] 登录失败，错误：{0}，设备返回错误码：{1}\n",
                                         resp.iError, resp.iRval, CameraInfoList[camIndex].IPAddress));
                        CameraInfoList[camIndex].ConnectStatus = false;
                        return;
                    }

                    Logger.Info(
                                string.Format(
                                    "摄像机：设备 [{0}] 登录成功！\n", CameraInfoList[camIndex].IPAddress));
                    // A successful login chains the next step: a connect request whose reply goes
                    // to handleConnectReqCallback, registered in both tables under the new id.
                    if (connectReqCallback == null)
                        connectReqCallback = new TPOpenSDK.SDKReqCallback(this.handleConnectReqCallback);
                    int reqId = TPOpenSDK.SDKReqConnectDev(CameraInfoList[camIndex].DevHandle,
                                                           connectReqCallback,
                                                           System.IntPtr.Zero);
                    // If the connect call is refused, the camera keeps the false ConnectStatus set
                    // in Connect until Connect is called again.
                    if (reqId < 0)
                    {
                        Logger.Error(
                                     string.Format("摄像机设：备连 [{0}] 接调用失败！\n", CameraInfoList[camIndex].IPAddress));
                        return;
                    }
                    reqOpHashTable.Add(reqId, SDKReqOperation.DevConnect);
                    reqControllerHashTable.Add(reqId, camIndex);
                    break;
                case SDKReqOperation.GetVideoPort:
                    // The video port is known now, so a player can be created and preview started.
                    CreatePlayer(CameraInfoList[camIndex]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 连接视频端口
        /// </summary>
        /// <param name="pContext"></param>
        /// <param name="pResp"></param>
        /// <param name="iDataNum"></param>
        /// <param name="pData"></param>
        private void handleConnectReqCallback(System.IntPtr pContext, TPOpenSDK.SDKIPCReqResponse pResp, int iDataNum,
                                              System.IntPtr pData)
        {
            // Reads the camera index without removing the table entry, unlike handleReqCallback.
            int camIndex = (int)reqControllerHashTable[pResp.iReqID];
            Logger.Info(
                        string.Format(
                            "摄像机：[ {0} ]设备连接成功！\n", CameraInfoList[camIndex].IPAddress));
            Logger.Info(
                        string.Format(
                            "摄像机：设备别名： {0}; 设备型号： {1} \n", getUtf8StringFromInptr(TPOpenSDK.SDKDevGetAlias(CameraInfoList[camIndex].DevHandle)), getUtf8StringFromInptr(TPOpenSDK.SDKDevGetModel(CameraInfoList[camIndex].DevHandle))));
            CameraInfoList[camIndex].ConnectStatus = true;
            // Requests the video port, whose reply leads to CreatePlayer through
            // handleReqCallback.
            GetVideoPort(CameraInfoList[camIndex]);
            CameraInfoList[camIndex].CameraName =
                getUtf8StringFromInptr(TPOpenSDK.SDKDevGetAlias(CameraInfoList[camIndex].DevHandle));
            // Channel is set to the camera's list index, and CreatePlayer later passes it to
            // SDKPlayerStartPreview as the preview channel.
            CameraInfoList[camIndex].Channel = camIndex;
            int camCount = TPOpenSDK.SDKDevGetChannelCount(CameraInfoList[camIndex].DevHandle);
            // The array is filled with fresh entries before SDKDevGetChannelList writes into it.
            // Channels with bIsActived 0 are skipped, and the rest only log whether they are
            // online.
            TPOpenSDK.SDKIPCChannelInfo[] channelInfoList = new TPOpenSDK.SDKIPCChannelInfo[camCount];
            for (int i = 0; i < camCount; i++)
            {
                channelInfoList[i] = new TPOpenSDK.SDKIPCChannelInfo();
            }
            TPOpenSDK.SDKDevGetChannelList(CameraInfoList[camIndex].DevHandle, channelInfoList);
            for (int i = 0; i < channelInfoList.Length; i++)
            {
                if (channelInfoList[i].bIsActived == 0)
                {
                    continue;
                }
                Logger.Info(string.Format("摄像机：通道别名：{0}", getUtf8StringFromInptr(channelInfoList[i].strAlias)));
                if (channelInfoList[i].bIsOnline != 0)
                {
                    Logger.Info(string.Format("摄像机：[{0}] 在线", CameraInfoList[camIndex].IPAddress));
                }
                else
                {
                    Logger.Error(string.Format("摄像机： [{0}] 不在线", CameraInfoList[camIndex].IPAddress));
                }
            }
        }

        // 字符串转utf8类型
        public static string getUtf8StringFromInptr(System.IntPtr pStr)
        {
            // Counts bytes up to the first zero byte, copies them and decodes them as UTF-8. For
            // bytes 41 42 00 the count stops at 2 and the result is AB; a pointer to a zero byte
            // gives an empty string.
            int count = 0;
            while (Marshal.ReadByte(pStr, count) != 0)
                count++;

            byte[] buffer = new byte[count];
            System.Runtime.InteropServices.Marshal.Copy(pStr, buffer, 0, buffer.Length);

            return System.Text.Encoding.UTF8.GetString(buffer);
        }

        /// <summary>
        /// 创建播放器
        /// </summary>
        /// <param name="objCamera"></param>
        private void CreatePlayer(CameraInfo objCamera)
        {
            // Without a device handle there is nothing to play on, so the camera is marked
            // disconnected.
            if (objCamera.DevHandle == System.IntPtr.Zero)
            {
                Logger.Error(string.Format("摄像机：请先连接设备！\n"));
                objCamera.ConnectStatus = false;
                return;
            }
            // Acts as a toggle: when the camera is not playing it starts a preview, and when it is
            // playing it stops it. PlayingStatus itself is changed only by the player start and
            // stop callbacks.
            if (objCamera.PlayingStatus == false)
            {
                // A negative port means the video-port step has not completed.
                if (TPOpenSDK.SDKDevGetVideoPort(objCamera.DevHandle) < 0)
                {
                    Logger.Error(string.Format("摄像机：请先获取视频端口！\n"));
                    objCamera.ConnectStatus = false;
                    return;
                }
                // An earlier player is deleted before a new one is created with the shared
                // callback context.
                if (objCamera.PlayerHandle != System.IntPtr.Zero)
                {
                    TPOpenSDK.SDKDeletePlayer(objCamera.PlayerHandle);
                }
                objCamera.PlayerHandle = TPOpenSDK.SDKCreatePlayer(callBcakCtx);
                TPOpenSDK.SDKPlayerStartPreview(objCamera.PlayerHandle, objCamera.DevHandle, objCamera.Channel, 0, System.IntPtr.Zero);

                objCamera.ConnectStatus = true;
                Logger.Error(string.Format("摄像机：打开播放！\n"));
            }
            else
            {
                if (objCamera.PlayerHandle != System.IntPtr.Zero)
                {
                    objCamera.ConnectStatus = false;
                    TPOpenSDK.SDKPlayerStopPreview(objCamera.PlayerHandle);
                }
            }
        }



        /// <summary>
        /// 拍照
        /// </summary>
        /// <param name="CameraPhotoPath"></param>
        /// <param name="objCamera"></param>
        public string Snap(string CameraPhotoPath, CameraInfo objCamera)
        {
            // Waits 200 ms before every snapshot, so each call blocks its thread for at least that
            // long.
            System.Threading.Thread.Sleep(200);
            int camIndex = GetIndex(objCamera);
            if (camIndex < 0)
                return "";
            Logger.Error(string.Format("摄像机：调用拍照！"));
            // Snap needs a player, PlayingStatus and ConnectStatus; if any is missing, the camera
            // is marked disconnected and an empty string is returned.
            if (CameraInfoList[camIndex].PlayerHandle == System.IntPtr.Zero)
            {
                CameraInfoList[camIndex].ConnectStatus = false;
                return "";
            }
            // The file name holds the date and the time to the second on a 12-hour clock (hh), and
            // its leading backslash joins it to CameraPhotoPath.
            string photoPath = string.Format(@"\SnapPhoto_{0}.jpg", DateTime.Now.ToString("yyyy-MM-dd-hhmmss"));

            if (!CameraInfoList[camIndex].PlayingStatus || !CameraInfoList[camIndex].ConnectStatus)
            {
                CameraInfoList[camIndex].ConnectStatus = false;
                return "";
            }
            // The same combined path is returned without checking the snapshot call's result.
            TPOpenSDK.SDKPlayerSnapshot(CameraInfoList[camIndex].PlayerHandle, CameraPhotoPath + photoPath);
            Logger.Error(string.Format("拍照文件路径{0}", CameraPhotoPath + photoPath));
            var path = CameraPhotoPath + photoPath;
            return path;
        }

        /// <summary>
        /// 播放开启回调
        /// </summary>
        /// <param name="pPlayer"></param>
        private void playerPlayStartCallback(System.IntPtr pPlayer)
        {
            // Finds the camera by its player handle and marks it playing, which Snap requires.
            int camIndex = findControllerIndexWithPlayer(pPlayer);
            CameraInfoList[camIndex].PlayingStatus = true;
        }

        /// <summary>
        /// 播放停止回调
        /// </summary>
        /// <param name="pPlayer"></param>
        /// <param name="iErrorCode"></param>
        private void playerPlayStopCallback(System.IntPtr pPlayer, int iErrorCode)
        {
            // A stop marks the camera both not playing and disconnected; a nonzero code is logged
            // as a playback error.
            int camIndex = findControllerIndexWithPlayer(pPlayer);

            CameraInfoList[camIndex].PlayingStatus = false;
            CameraInfoList[camIndex].ConnectStatus = false;
            if (iErrorCode != 0)
            {
                Logger.Error(string.Format("摄像机" + CameraInfoList[camIndex].IPAddress + "：播放错误，返回码：{0}\n", iErrorCode));
            }
        }

        /// <summary>
        /// 查找播放器位置
        /// </summary>
        /// <param name="pPlayer"></param>
        /// <returns></returns>
        private int findControllerIndexWithPlayer(System.IntPtr pPlayer)
        {
            // Starts at 0, so a player handle that matches no camera resolves to the first camera.
            int ret = 0;
            for (int i = 0; i < CameraInfoList.Count; i++)
            {
                if (CameraInfoList[i].PlayerHandle == pPlayer)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        private static int GetIndex(CameraInfo cameraList)
        {
            // Returns -1 for a missing or empty list; otherwise returns the first position whose
            // IPAddress equals the argument's by string comparison.
            if (CameraInfoList == null || CameraInfoList.Count == 0)
            {
                return -1;
            }
            for (int i = 0; i < CameraInfoList.Count; i++)
            {
                if (CameraInfoList[i].IPAddress == cameraList.IPAddress)
                    return i;
            }
            return -1;
        }

        private static CameraInfo GetCameraInfo(CameraInfo cameraList)
        {
            int index = GetIndex(cameraList);

            // Null when the address is not in the list.
            return index == -1 ? null : CameraInfoList[index];
        }

        /// <summary>
        /// 获取当前HTTP的IP地址
        /// </summary>
        public static string ClientIP
        {
            get
            {
                string userIP;
                // Reads the current HTTP request's server variables and falls back to
                // UserHostAddress when the chosen value is null or empty.
                HttpRequest Request = HttpContext.Current.Request;
                if (Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != "")
                    userIP = Request.ServerVariables["REMOTE_ADDR"];
                else
                    userIP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                if (string.IsNullOrEmpty(userIP))
                    userIP = Request.UserHostAddress;
                return userIP;
            }
        }


        /// <summary>
        /// 获取当前进行监控的摄像机IP地址(通过HTTP IP地址查找)
        /// </summary>
        /// <returns></returns>
        public string GetRemoteUseCamera()
        {
            var clientIP = ClientIP;
            if (string.IsNullOrEmpty(clientIP)) return "";
            // Single quotes are doubled so the address can sit inside the SQL string literal.
            string strWhere = " where " +
                              string.Format("  IPAddress = '{0}' ", clientIP.Replace("'", "''"));
            int totalCount = 0;
            var list = MELTERIA.BLL.Pub_PCSet.Instance().GetList(100, 0, strWhere, "IPAddress", ref totalCount).ToList();


            if (list.Count > 0)
            {
                // Returns the first matching PC record with a non-empty CameraIPAddress, or an
                // empty string when there is none.
                foreach (var x in list)
                {
                    if (!string.IsNullOrEmpty(x.CameraIPAddress))
                    {
                        return x.CameraIPAddress;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 通过IP地址查找摄像机
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public CameraInfo GetCurrentCamera(string ip)
        {
            // Linear search by IPAddress; returns null for an empty address, a missing list or no
            // match.
            if (!string.IsNullOrEmpty(ip) && CameraInfoList != null)
            {
                foreach (var camera in CameraInfoList)
                {
                    if (camera.IPAddress == ip) return camera;
                }
            }

            return null;
        }
    }

}
