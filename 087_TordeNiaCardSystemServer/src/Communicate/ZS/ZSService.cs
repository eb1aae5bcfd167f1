/*
 * Wraps a set of commands for ZS face-recognition devices and runs local face-image checks. One
 * raw command goes over HTTP POST; every other command goes through the MQTT broker. Each MQTT
 * command has a short overload that fills the broker host, port, user, password and client id from
 * CommunicateFactory. The full overload rejects an empty serial number, builds a request package,
 * stamps it with the client id and serial number, and calls SyncSend for a typed response. The
 * response is then turned into a status number, a returned body or a PackageException. The
 * face-image checks load the native FaceSDK library through P/Invoke, with a fresh SDK instance
 * for each check.
 */
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ZS;
using TordeNia.Common;
using TordeNia.Common.Log;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace TordeNia.CardSystem.Server.Communicate.ZS
{
    /// <summary>
    /// ZS设备通讯服务类。
    /// </summary>
    public class ZSService : IZSService
    {
        /// <summary>
        /// Sends an already built request body straight to a device over HTTP rather than MQTT, and
        /// returns the raw response text without parsing it. Validation failures and a missing
        /// response surface as PackageException, so callers get no status number from this path.
        /// </summary>
        public virtual string SendCmd(string ip, string request)
        {
            // Both checks run before any network or logging work, so an empty ip or request never
            // produces a half-built URL or an empty POST.
            if (string.IsNullOrEmpty(ip))
            {
                throw new PackageException(PackageStatus.EmptyIP, "IP为空");
            }
            if (string.IsNullOrEmpty(request))
            {
                throw new PackageException(PackageStatus.EmptyRequest, "请求数据为空");
            }

            // The ip is placed verbatim after the scheme, so a value of the form host:port also
            // selects the port. No path is appended, so the request goes to the device's root URL.
            string url = string.Format("http://{0}", ip);
            Logger.Info(string.Format("正在向设备发送请求命令:{0}\r\n{1}", url, request));
            // 10 * 1000, which is 10000, is passed as the timeout argument of the helper, and the
            // three trailing nulls leave its remaining optional parameters unset.
            var response = HttpHelper.CreatePostHttpResponseJson(url, request, 10 * 1000, null, null, null);
            // This code treats a null response as "no answer" and turns it into a NoResponse
            // exception rather than returning an empty string.
            if (response == null)
            {
                throw new PackageException(PackageStatus.NoResponse, "服务器未应答");
            }

            return HttpHelper.GetResponseString(response);
        }

        /// <summary>
        /// Short overload used throughout this class: it takes broker settings from the static
        /// CommunicateFactory values, so it behaves only as well as those values are set up before
        /// the first call.
        /// </summary>
        public virtual int ControlDevice(string sn)
        {
            return ControlDevice(sn,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Fixes the control type to "on" and forwards to the overload that takes an explicit
        /// ctrlType.
        /// </summary>
        public virtual int ControlDevice(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            return ControlDevice(sn, "on", mqttHostName, mqttPort, mqttUserName, mqttPassword, mqttClientId);
        }

        /// <summary>
        /// Sends the door-control request and maps the outcome to a status: 0 when the device
        /// answers with Code 0, 1 when it answers with any other code, and 2 when SyncSend returns
        /// null. The ctrlType string is passed through unchecked. Most setter methods below use the
        /// same 0/1/2 scheme.
        /// </summary>
        public virtual int ControlDevice(string sn, string ctrlType, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            // A fresh request package is built per call, so no state is shared between calls on
            // the same service instance.
            var req = new ZSDoorOpenReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            req.CtrlType = ctrlType;
            // The port is handed to SyncSend as text, and the same client id is used both inside
            // the package and as the MQTT client id for the connection.
            ZSDoorOpenResPackage res = req.SyncSend<ZSDoorOpenResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            // A null result is logged as "no answer" and is kept apart from a device-reported
            // failure, so callers can tell a network problem (2) from a rejection (1).
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备远程开门失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备远程开门成功。", sn));
            }
            else
            {
                result = 1;
                // Both the numeric Code and the Reply text from the device are logged so a
                // rejection can be diagnosed from the log alone.
                Logger.Error(string.Format("[{0}]设备远程开门失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;

        }

        /// <summary>
        /// Short overload for adding a face; the caller builds the request package and this method
        /// only adds the broker settings.
        /// </summary>
        public virtual int FaceAdd(string sn, ZSFaceAddReqPackage req)
        {
            return FaceAdd(sn, req,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Registers a face or card record on the device using a caller-supplied package, and
        /// returns 0 for success, 1 for a device error code or 2 for no answer.
        /// </summary>
        public virtual int FaceAdd(string sn, ZSFaceAddReqPackage req, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            // At least one of card number or image data must be present; a record with neither is
            // refused before sending. Because req is dereferenced here, a null req raises
            // NullReferenceException rather than a PackageException.
            if (string.IsNullOrEmpty(req.IdCardNum) && string.IsNullOrEmpty(req.ImgData))
            {
                throw new PackageException(PackageStatus.EmptyFaceAndCard, "人脸和卡号都为空");
            }

            int result = 0;
            // ClientId and DeviceSN are written onto the caller's own package object, so the
            // caller sees these values changed after the call and reusing the object for another
            // device overwrites them again.
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSFaceAddResPackage res = req.SyncSend<ZSFaceAddResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备人脸创建失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备人脸创建成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备人脸创建失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;

        }

        /// <summary>
        /// Short overload for looking up one face record by its numeric id.
        /// </summary>
        public virtual ZSFaceSearchResPackage FaceSearch(string sn, int id)
        {
            return FaceSearch(sn, id,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Unlike the other methods, this one does no result interpretation: whatever SyncSend
        /// returns is handed back as is.
        /// </summary>
        public virtual ZSFaceSearchResPackage FaceSearch(string sn, int id, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            var req = new ZSFaceSearchReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            req.ID = id;
            ZSFaceSearchResPackage res = req.SyncSend<ZSFaceSearchResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            // May be null when there is no answer, and may carry a nonzero Code; callers must
            // check both, because nothing is logged or thrown here.
            return res;
        }

        /// <summary>
        /// Forwards delType 4 with a null person id. That passes the check below, which demands a
        /// person id only when delType is 0.
        /// </summary>
        public virtual int DeleteAllPerson(string sn)
        {
            return DeletePerson(sn, 4, null);
        }

        /// <summary>
        /// Short overload for deleting registered persons, filling broker settings from
        /// CommunicateFactory.
        /// </summary>
        public virtual int DeletePerson(string sn, int delType, string perId)
        {
            return DeletePerson(sn, delType, perId,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Sends a delete-person request with the given delete type and person id and returns 0, 1
        /// or 2 like the other setters.
        /// </summary>
        public virtual int DeletePerson(string sn, int delType, string perId, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            // Only delType 0 requires a person id; for every other value perId is sent as given,
            // null included.
            if (delType == 0 && string.IsNullOrEmpty(perId))
            {
                throw new PackageException(PackageStatus.EmptyPerID, "人员ID为空");
            }

            int result = 0;
            var req = new ZSDeletePersonReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            req.DelType = delType;
            req.PerId = perId;
            ZSDeletePersonResPackage res = req.SyncSend<ZSDeletePersonResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备删除注册人员失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备删除注册人员成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备删除注册人员失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;

        }

        /// <summary>
        /// Short overload for updating a face record with a caller-built package.
        /// </summary>
        public virtual int FaceUpdate(string sn, ZSFaceUpdateReqPackage req)
        {
            return FaceUpdate(sn, req,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Same flow and checks as FaceAdd, but with the update package: card number or image data
        /// is required, and the caller's package is modified in place with ClientId and DeviceSN.
        /// </summary>
        public virtual int FaceUpdate(string sn, ZSFaceUpdateReqPackage req, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            if (string.IsNullOrEmpty(req.IdCardNum) && string.IsNullOrEmpty(req.ImgData))
            {
                throw new PackageException(PackageStatus.EmptyFaceAndCard, "人脸和卡号都为空");
            }

            int result = 0;
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSFaceUpdateResPackage res = req.SyncSend<ZSFaceUpdateResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备修改人脸信息失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备修改人脸信息成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备修改人脸信息失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for setting the device clock.
        /// </summary>
        public virtual int SetTime(string sn, DateTime time)
        {
            return SetTime(sn, time,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Sets the device clock to the given DateTime. The value goes into the package
        /// constructor, which decides how it is formatted; this method only maps the reply to 0, 1
        /// or 2.
        /// </summary>
        public virtual int SetTime(string sn, DateTime time, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            ZSSetTimeReqPackage req = new ZSSetTimeReqPackage(time);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSSetTimeResPackage res = req.SyncSend<ZSSetTimeResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备设置时间失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置时间成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置时间失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for reading the device clock.
        /// </summary>
        public virtual DateTime GetTime(string sn)
        {
            return GetTime(sn,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Reads the device clock. Unlike the setters, it reports failure by throwing: NoResponse
        /// when there is no answer and Failed for a nonzero Code, so a DateTime is returned only
        /// after a Code 0 reply.
        /// </summary>
        public virtual DateTime GetTime(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }


            ZSGetTimeReqPackage req = new ZSGetTimeReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSGetTimeResPackage res = req.SyncSend<ZSGetTimeResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                throw new PackageException(PackageStatus.NoResponse, string.Format("服务器无应答，[{0}]设备获取时间失败。", sn));
            }
            else if (res.Code == 0)
            {
                Logger.Info(string.Format("[{0}]设备获取时间成功。", sn));
            }
            else
            {
                throw new PackageException(PackageStatus.Failed, string.Format("[{0}]设备获取时间失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }


            // The body text must match "yyyy-MM-dd HH:mm:ss" exactly; ParseExact with the
            // invariant culture throws FormatException for any other shape, such as a missing
            // seconds field or a T separator. The result has no time zone attached, so it is the
            // device's local clock value as sent.
            return DateTime.ParseExact(res.Body.Datetime, "yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Short overload for changing the device IP, netmask and gateway.
        /// </summary>
        public virtual int SetNetwork(string sn, string ip, string netmask, string gateway)
        {
            return SetNetwork(sn, ip, netmask, gateway,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Changes the device network settings and returns 0, 1 or 2. A missing reply is not taken
        /// as failure straight away: the method then polls the device's current settings to find
        /// out whether the change was applied.
        /// </summary>
        public virtual int SetNetwork(string sn, string ip, string netmask, string gateway, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            ZSSetNetworkReqPackage req = new ZSSetNetworkReqPackage(ip, netmask, gateway);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSSetNetworkResPackage res = req.SyncSend<ZSSetNetworkResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            // With no reply, the outcome is checked by reading the network settings back instead
            // of trusting the missing response.
            if (res == null)
            {
                // Up to 10 read-back attempts; result -1 marks "not yet decided" and is distinct
                // from every final status.
                int retryCount = 10;
                result = -1;
                while (retryCount > 0)
                {
                    // Waits 1000 ms before each attempt, so ten failed attempts take at least
                    // about ten seconds plus the time of each GetNetwork call.
                    Thread.Sleep(1000);
                    try
                    {
                        // Calls the full GetNetwork overload with the same broker settings, so the
                        // read-back goes through the same broker and client id as the original
                        // request.
                        ZSNetworkPackageBody network = GetNetwork(sn, mqttHostName, mqttPort, mqttUserName, mqttPassword, mqttClientId);
                        // Only the IP is compared; a change that applied the IP but not the
                        // netmask or gateway still counts as success here. For example, a
                        // requested ip equal to the reported IP gives 0, and any other reported IP
                        // gives 1 with both values logged.
                        if (network.IP == ip)
                        {
                            result = 0;
                            Logger.Info(string.Format("[{0}]设备设置网络成功。", sn));

                        }
                        else
                        {
                            result = 1;
                            Logger.Error(string.Format("[{0}]设备设置网络失败：现IP={1}, 新IP={2}", sn, network.IP, ip));
                        }

                        // Any successful read-back, match or not, ends the loop at once, because
                        // setting the counter to 0 fails the while condition.
                        retryCount = 0;
                    }
                    catch
                    {
                        // GetNetwork throws on no answer or a nonzero code; every such exception
                        // is swallowed and only uses up one attempt.
                        retryCount--;
                    }
                }

                // Still -1 means all ten read-backs threw, so the outcome is reported as no answer
                // (2), the same status the other setters use.
                if (result == -1)
                {
                    result = 2;
                    Logger.Error(string.Format("服务器无应答，[{0}]设备设置网络失败。", sn));
                }
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置网络成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置网络失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for reading the device's current network settings.
        /// </summary>
        public virtual ZSNetworkPackageBody GetNetwork(string sn)
        {
            return GetNetwork(sn,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Reads the network settings and returns the response body. It throws NoResponse or Failed
        /// instead of returning a status, and SetNetwork relies on that exception to count a failed
        /// read-back.
        /// </summary>
        public virtual ZSNetworkPackageBody GetNetwork(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }


            ZSGetNetworkReqPackage req = new ZSGetNetworkReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSGetNetworkResPackage res = req.SyncSend<ZSGetNetworkResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                throw new PackageException(PackageStatus.NoResponse, string.Format("服务器无应答，[{0}]设备获取网络失败。", sn));
            }
            else if (res.Code == 0)
            {
                Logger.Info(string.Format("[{0}]设备获取网络成功。", sn));
            }
            else
            {
                throw new PackageException(PackageStatus.Failed, string.Format("[{0}]设备获取网络失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            // Returned only after a Code 0 reply; the body object comes straight from the
            // deserialized response.
            return res.Body;
        }

        /// <summary>
        /// Short overload for setting the face comparison score threshold.
        /// </summary>
        public virtual int SetFaceComparePercent(string sn, int score)
        {
            return SetFaceComparePercent(sn, score,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Sends the score to the device unchanged. Any range check is left to the package or the
        /// device, and the reply is mapped to 0, 1 or 2.
        /// </summary>
        public virtual int SetFaceComparePercent(string sn, int score, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }


            int result = 0;
            ZSSetFaceComparePercentReqPackage req = new ZSSetFaceComparePercentReqPackage(score);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSSetFaceComparePercentResPackage res = req.SyncSend<ZSSetFaceComparePercentResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备设置人脸比对确性分数失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置人脸比对确性分数成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置人脸比对确性分数失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for reading the face comparison score.
        /// </summary>
        public virtual int GetFaceComparePercent(string sn)
        {
            return GetFaceComparePercent(sn,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Returns the score itself on success and negative sentinels otherwise: -2 for no answer
        /// and -1 for a nonzero Code. Callers have to test the result for these values before
        /// treating it as a score.
        /// </summary>
        public virtual int GetFaceComparePercent(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }


            int result = 0;
            ZSGetFaceComparePercentReqPackage req = new ZSGetFaceComparePercentReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSGetFaceComparePercentResPackage res = req.SyncSend<ZSGetFaceComparePercentResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = -2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备获取人脸比对确性分数失败。", sn));
            }
            else if (res.Code == 0)
            {
                // The score is taken from the body only on Code 0, so the body is not touched on
                // the error paths.
                result = res.Body.Score;
                Logger.Info(string.Format("[{0}]设备获取人脸比对确性分数成功。", sn));
            }
            else
            {
                result = -1;
                Logger.Error(string.Format("[{0}]设备获取人脸比对确性分数失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for setting the WG protocol type.
        /// </summary>
        public virtual int SetWGProtocol(string sn, int wgType)
        {
            return SetWGProtocol(sn, wgType,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Sends the wgType number unchanged inside the package and maps the reply to 0, 1 or 2.
        /// </summary>
        public virtual int SetWGProtocol(string sn, int wgType, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            ZSSetWGProtocolReqPackage req = new ZSSetWGProtocolReqPackage(wgType);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSSetWGProtocolResPackage res = req.SyncSend<ZSSetWGProtocolResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备设置韦根协议类型失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置韦根协议类型成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置韦根协议类型失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for reading the WG protocol type.
        /// </summary>
        public virtual int GetWGProtocol(string sn)
        {
            return GetWGProtocol(sn,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Returns the device's WGType on success, -2 for no answer and -1 for a nonzero Code, the
        /// same sentinel scheme as GetFaceComparePercent.
        /// </summary>
        public virtual int GetWGProtocol(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            ZSGetWGProtocolReqPackage req = new ZSGetWGProtocolReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSGetWGProtocolResPackage res = req.SyncSend<ZSGetWGProtocolResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = -2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备获取韦根协议类型失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = res.Body.WGType;
                Logger.Info(string.Format("[{0}]设备获取韦根协议类型成功。", sn));
            }
            else
            {
                result = -1;
                Logger.Error(string.Format("[{0}]设备获取韦根协议类型失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for reading the sound configuration.
        /// </summary>
        public virtual ZSSoundConfigPackageBody GetSoundConfig(string sn)
        {
            return GetSoundConfig(sn,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Reads the sound configuration and returns the body object. Failure is reported by
        /// throwing NoResponse or Failed, never by returning null.
        /// </summary>
        public virtual ZSSoundConfigPackageBody GetSoundConfig(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            ZSGetSoundConfigReqPackage req = new ZSGetSoundConfigReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSGetSoundConfigResPackage res = req.SyncSend<ZSGetSoundConfigResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                throw new PackageException(PackageStatus.NoResponse, string.Format("服务器无应答，[{0}]设备获取语音配置失败。", sn));
            }
            else if (res.Code == 0)
            {
                Logger.Info(string.Format("[{0}]设备获取语音配置成功。", sn));
            }
            else
            {
                throw new PackageException(PackageStatus.Failed, string.Format("[{0}]设备获取语音配置失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return res.Body;
        }

        /// <summary>
        /// Short overload for setting voice type and volume.
        /// </summary>
        public virtual int SetSoundConfig(string sn, int voiceType, int volume)
        {
            return SetSoundConfig(sn, voiceType, volume,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Passes voiceType and volume unchanged to the package constructor and maps the reply to
        /// 0, 1 or 2.
        /// </summary>
        public virtual int SetSoundConfig(string sn, int voiceType, int volume, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            ZSSetSoundConfigReqPackage req = new ZSSetSoundConfigReqPackage(voiceType, volume);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSSetSoundConfigResPackage res = req.SyncSend<ZSSetSoundConfigResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备设置语音配置失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置语音配置成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置语音配置失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for fetching one snap record by its sequence number.
        /// </summary>
        public virtual ZSFaceResultPackageBody GetSnapRecordByID(string sn, long sequence)
        {
            return GetSnapRecordByID(sn, sequence,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Fetches a single snap record by sequence number. GetSnapRecordByTime and GetSnapRecords
        /// both call this once per sequence, so any exception thrown here stops their whole loop
        /// and discards the records gathered so far.
        /// </summary>
        public virtual ZSFaceResultPackageBody GetSnapRecordByID(string sn, long sequence, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            ZSGetSnapRecordByIDReqPackage req = new ZSGetSnapRecordByIDReqPackage(sequence);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSGetSnapRecordByIDResPackage res = req.SyncSend<ZSGetSnapRecordByIDResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                throw new PackageException(PackageStatus.NoResponse, string.Format("服务器无应答，[{0}]设备根据ID获取抓拍记录失败。", sn));
            }
            else if (res.Code == 0 || res.Code == 400)
            {
                // Reached for Code 0 and also for Code 400; both are logged as success and the
                // body is returned as it came in the reply.
                Logger.Info(string.Format("[{0}]设备根据ID获取抓拍记录成功。", sn));
            }
            else
            {
                // Every other code throws Failed; the message carries the Code and Reply text.
                throw new PackageException(PackageStatus.Failed, string.Format("[{0}]设备根据ID获取抓拍记录失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return res.Body;
        }

        /// <summary>
        /// Short overload for fetching all snap records in a time window.
        /// </summary>
        public virtual List<ZSFaceResultPackageBody> GetSnapRecordByTime(string sn, DateTime startTime, DateTime endTime)
        {
            return GetSnapRecordByTime(sn, startTime, endTime,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// First asks the device which sequence numbers fall inside the window, then fetches each
        /// record one by one. This means one extra MQTT round trip per record, so wide windows can
        /// be slow.
        /// </summary>
        public virtual List<ZSFaceResultPackageBody> GetSnapRecordByTime(string sn, DateTime startTime, DateTime endTime, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            // Stays null unless the device answers with Code 0, so the Code 420 path returns null
            // rather than an empty list.
            List<ZSFaceResultPackageBody> result = null;
            var req = new ZSGetSnapRecordByTimeReqPackage(startTime, endTime);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSGetSnapRecordByTimeResPackage res = req.SyncSend<ZSGetSnapRecordByTimeResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                throw new PackageException(PackageStatus.NoResponse, string.Format("服务器无应答，[{0}]设备根据时间段获取抓拍记录失败。", sn));
            }
            else if (res.Code == 0)
            {
                Logger.Info(string.Format("[{0}]设备根据时间段获取抓拍记录成功：{1}~{2}", sn, res.Body.StartSeq, res.Body.EndSeq));
                result = new List<ZSFaceResultPackageBody>();
                // Bounds are inclusive: for StartSeq 5 and EndSeq 7 the loop asks for sequences 5,
                // 6 and 7, which is three requests. When EndSeq is below StartSeq, the loop body
                // never runs and an empty list is returned.
                for (long i = res.Body.StartSeq; i <= res.Body.EndSeq; i++)
                {
                    ZSFaceResultPackageBody rec = GetSnapRecordByID(sn, i, mqttHostName, mqttPort, mqttUserName, mqttPassword, mqttClientId);
                    // Records that come back null are skipped, so the list can hold fewer entries
                    // than EndSeq - StartSeq + 1.
                    if (rec != null)
                    {
                        result.Add(rec);
                    }
                }
            }
            else if (res.Code == 420)
            {
                // Code 420 is logged as "no records" and leaves result null; it is not treated as
                // an error.
                Logger.Info(string.Format("[{0}]设备根据时间段获取抓拍记录成功：没有记录", sn));
            }
            else
            {
                throw new PackageException(PackageStatus.Failed, string.Format("[{0}]设备根据时间段获取抓拍记录失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }


            return result;
        }

        /// <summary>
        /// Short overload for paged retrieval of snap records; total is passed by reference so the
        /// record count can be written back.
        /// </summary>
        public virtual List<ZSFaceResultPackageBody> GetSnapRecords(string sn, int pageIndex, int pageSize, ref int total)
        {
            return GetSnapRecords(sn, pageIndex, pageSize, ref total,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Pages through every stored snap record. One time-range query finds the sequence span,
        /// total is set from it, and then the records of the requested zero-based page are fetched
        /// one at a time through GetSnapRecordByID.
        /// </summary>
        public virtual List<ZSFaceResultPackageBody> GetSnapRecords(string sn, int pageIndex, int pageSize, ref int total, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            // A zero or negative pageSize means "no page limit": it becomes int.MaxValue, so with
            // pageIndex 0 every record from StartSeq to EndSeq is read.
            if (pageSize <= 0)
            {
                pageSize = int.MaxValue;
            }

            List<ZSFaceResultPackageBody> result = null;
            // Uses a fixed early start date and ZSPackageUtility.MAX_DATE as the query window, the
            // widest span this method asks the device for.
            var req = new ZSGetSnapRecordByTimeReqPackage(new DateTime(2000, 1, 1), ZSPackageUtility.MAX_DATE);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSGetSnapRecordByTimeResPackage res = req.SyncSend<ZSGetSnapRecordByTimeResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                throw new PackageException(PackageStatus.NoResponse, string.Format("服务器无应答，[{0}]设备获取指定范围的抓拍记录失败。", sn));
            }
            else if (res.Code == 0)
            {
                Logger.Info(string.Format("[{0}]设备获取指定范围的抓拍记录成功：{1}~{2}", sn, res.Body.StartSeq, res.Body.EndSeq));
                // Counts sequence numbers, not fetched records, and is inclusive: for StartSeq 100
                // and EndSeq 149, total is 50. On the 420 and error paths total keeps whatever
                // value the caller passed in.
                total = (int)(res.Body.EndSeq - res.Body.StartSeq + 1);
                result = new List<ZSFaceResultPackageBody>();
                // The page starts at StartSeq + pageIndex * pageSize; for StartSeq 100, pageIndex
                // 2 and pageSize 10 it starts at 120 and normally ends at 129. Only non-null
                // records count toward pageSize, so when some sequences return null the loop
                // continues past 129 until it has ten records or reaches EndSeq.
                for (long i = res.Body.StartSeq + pageIndex * pageSize; i <= res.Body.EndSeq && result.Count < pageSize; i++)
                {
                    // Each record is one more MQTT request with the same broker settings; a thrown
                    // PackageException stops paging and the partial page is lost.
                    ZSFaceResultPackageBody rec = GetSnapRecordByID(sn, i, mqttHostName, mqttPort, mqttUserName, mqttPassword, mqttClientId);
                    if (rec != null)
                    {
                        result.Add(rec);
                    }
                }
            }
            else if (res.Code == 420)
            {
                // As in GetSnapRecordByTime, Code 420 means no records: result stays null and
                // total is not changed.
                Logger.Info(string.Format("[{0}]设备获取指定范围的抓拍记录成功：没有记录", sn));
            }
            else
            {
                throw new PackageException(PackageStatus.Failed, string.Format("[{0}]设备获取指定范围的抓拍记录失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for reading the authentication mode.
        /// </summary>
        public virtual int GetAuthMode(string sn)
        {
            return GetAuthMode(sn,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Returns the device's Mode value on Code 0, -2 when there is no answer and -1 for any
        /// other code; both the success and failure paths are logged.
        /// </summary>
        public virtual int GetAuthMode(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            ZSGetAuthModeReqPackage req = new ZSGetAuthModeReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSGetAuthModeResPackage res = req.SyncSend<ZSGetAuthModeResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = -2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备获取验证模式失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = res.Body.Mode;
                Logger.Info(string.Format("[{0}]设备获取验证模式成功：{1}", sn, res.Body.Mode));
            }
            else
            {
                result = -1;
                Logger.Error(string.Format("[{0}]设备获取验证模式失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for setting the authentication mode.
        /// </summary>
        public virtual int SetAuthMode(string sn, int mode)
        {
            return SetAuthMode(sn, mode,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Sends the mode number unchanged and maps the reply to 0, 1 or 2 like the other setters.
        /// </summary>
        public virtual int SetAuthMode(string sn, int mode, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            ZSSetAuthModeReqPackage req = new ZSSetAuthModeReqPackage(mode);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSSetAuthModeResPackage res = req.SyncSend<ZSSetAuthModeResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备设置验证模式失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置验证模式成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置验证模式失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for setting the ID-card comparison score.
        /// </summary>
        public virtual int SetIDComparePercent(string sn, int score)
        {
            return SetIDComparePercent(sn, score,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Sends the score unchanged and maps the reply to 0, 1 or 2.
        /// </summary>
        public virtual int SetIDComparePercent(string sn, int score, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            ZSSetIDComparePercentReqPackage req = new ZSSetIDComparePercentReqPackage(score);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSSetIDComparePercentResPackage res = req.SyncSend<ZSSetIDComparePercentResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备设置身份证比对确性分数失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置身份证比对确性分数成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置身份证比对确性分数失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for reading the ID-card comparison score.
        /// </summary>
        public virtual int GetIDComparePercent(string sn)
        {
            return GetIDComparePercent(sn,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Returns the score on Code 0, -2 when there is no answer and -1 for any other code,
        /// following the same sentinel scheme as the other int getters.
        /// </summary>
        public virtual int GetIDComparePercent(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            var req = new ZSGetIDComparePercentReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSGetIDComparePercentResPackage res = req.SyncSend<ZSGetIDComparePercentResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = -2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备获取身份证比对确性分数失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = res.Body.Score;
                Logger.Info(string.Format("[{0}]设备获取身份证比对确性分数成功：{1}", sn, res.Body.Score));
            }
            else
            {
                result = -1;
                Logger.Error(string.Format("[{0}]设备获取身份证比对确性分数失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for changing the device password.
        /// </summary>
        public virtual int SetDevPass(string sn, bool enableEncrypt, string oldPass, string newPass)
        {
            return SetDevPass(sn, enableEncrypt, oldPass, newPass,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Changes the device password. Both the old and the new password must be non-empty, and
        /// each is checked separately so the exception status tells which one was missing.
        /// </summary>
        public virtual int SetDevPass(string sn, bool enableEncrypt, string oldPass, string newPass, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            if (string.IsNullOrEmpty(oldPass))
            {
                throw new PackageException(PackageStatus.EmptyOldPsw, "旧密码为空");
            }

            if (string.IsNullOrEmpty(newPass))
            {
                throw new PackageException(PackageStatus.EmptyNewPsw, "新密码为空");
            }

            int result = 0;
            // The bool is sent to the device as 1 for true and 0 for false. The passwords go into
            // the package exactly as given.
            ZSSetDevPassReqPackage req = new ZSSetDevPassReqPackage(enableEncrypt ? 1 : 0, oldPass, newPass);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSSetDevPassResPackage res = req.SyncSend<ZSSetDevPassResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备设置设备加密密码失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置设备加密密码成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置设备加密密码失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for setting the device's HTTP push configuration.
        /// </summary>
        public virtual int SetHttpCfg(string sn, string hostname, int port, int enableGioin, string gioinUri, int enablePlate, string plateUri)
        {
            return SetHttpCfg(sn, hostname, port, enableGioin, gioinUri, enablePlate, plateUri,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Passes hostname, port, the two enable flags and the two URIs unchanged to the package
        /// constructor; none of them is validated here, and the reply is mapped to 0, 1 or 2.
        /// </summary>
        public virtual int SetHttpCfg(string sn, string hostname, int port, int enableGioin, string gioinUri, int enablePlate, string plateUri, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            var req = new ZSSetHttpCfgReqPackage(hostname, port, enableGioin, gioinUri, enablePlate, plateUri);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSSetHttpCfgResPackage res = req.SyncSend<ZSSetHttpCfgResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备设置Http推送配置失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置Http推送配置成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置Http推送配置失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for reading the HTTP push configuration.
        /// </summary>
        public virtual ZSHttpCfgPackageBody GetHttpCfg(string sn)
        {
            return GetHttpCfg(sn,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Reads the HTTP push configuration and returns the body object, throwing NoResponse or
        /// Failed instead of returning a status.
        /// </summary>
        public virtual ZSHttpCfgPackageBody GetHttpCfg(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            var req = new ZSGetHttpCfgReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSGetHttpCfgResPackage res = req.SyncSend<ZSGetHttpCfgResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                throw new PackageException(PackageStatus.NoResponse, string.Format("服务器无应答，[{0}]设备获取Http推送配置失败。", sn));
            }
            else if (res.Code == 0)
            {
                Logger.Info(string.Format("[{0}]设备获取Http推送配置成功。", sn));
            }
            else
            {
                throw new PackageException(PackageStatus.Failed, string.Format("[{0}]设备获取Http推送配置失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return res.Body;
        }

        /// <summary>
        /// Short overload for taking a live snapshot from the device.
        /// </summary>
        public virtual string GetDevSnapShot(string sn)
        {
            return GetDevSnapShot(sn,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Asks the device for a snapshot and returns only the image string from the body. Failure
        /// to get a Code 0 reply is reported by throwing.
        /// </summary>
        public virtual string GetDevSnapShot(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            var req = new ZSGetDevSnapShotReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSGetDevSnapShotResPackage res = req.SyncSend<ZSGetDevSnapShotResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                throw new PackageException(PackageStatus.NoResponse, string.Format("服务器无应答，[{0}]设备设备抓拍失败。", sn));
            }
            else if (res.Code == 0)
            {
                Logger.Info(string.Format("[{0}]设备设备抓拍成功。", sn));
            }
            else
            {
                throw new PackageException(PackageStatus.Failed, string.Format("[{0}]设备设备抓拍失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            // Only ImgData is handed back; any other fields of the body are dropped.
            return res.Body.ImgData;
        }

        /// <summary>
        /// Short overload for clearing the device's stored history.
        /// </summary>
        public virtual int DeleteRecord(string sn)
        {
            return DeleteRecord(sn,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Sends a request that carries only ClientId and DeviceSN and maps the reply to 0, 1 or 2.
        /// </summary>
        public virtual int DeleteRecord(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            var req = new ZSDeleteRecordReqPackage();
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSDeleteRecordResPackage res = req.SyncSend<ZSDeleteRecordResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备历史记录/emmc存储清空失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备历史记录/emmc存储清空成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备历史记录/emmc存储清空失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for showing a custom image on the device screen.
        /// </summary>
        public virtual int ShowUsrImg(string sn, int px, int py, int picHeight, int picWith, string imgData, int showTime)
        {
            return ShowUsrImg(sn, px, py, picHeight, picWith, imgData, showTime,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Passes position, size, image data and display time unchanged to the package constructor,
        /// keeping the parameter name picWith as given, and maps the reply to 0, 1 or 2.
        /// </summary>
        public virtual int ShowUsrImg(string sn, int px, int py, int picHeight, int picWith, string imgData, int showTime, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            var req = new ZSShowUsrImgReqPackage(px, py, picHeight, picWith, imgData, showTime);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSShowUsrImgResPackage res = req.SyncSend<ZSShowUsrImgResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备显示用户自定义图片失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备显示用户自定义图片成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备显示用户自定义图片失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Short overload for sending a new MQTT configuration to the device.
        /// </summary>
        public virtual int SetMqttByMqtt(string sn, bool enable, string hostname, int port, string user, string pass)
        {
            return SetMqttByMqtt(sn, enable, hostname, port, user, pass,
                CommunicateFactory.ServerIP,
                CommunicateFactory.MqttPort,
                CommunicateFactory.MqttUserName,
                CommunicateFactory.MqttPassword,
                CommunicateFactory.ZSMqttClientID);
        }

        /// <summary>
        /// Sends the new broker settings (enable flag, host, port, user, password) through the
        /// broker described by the mqtt* parameters. The two sets of settings are separate, so the
        /// current connection is used to send the new values.
        /// </summary>
        public virtual int SetMqttByMqtt(string sn, bool enable, string hostname, int port, string user, string pass, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                throw new PackageException(PackageStatus.EmptySerialNo, "设备的序列号为空");
            }

            int result = 0;
            var req = new ZSSetMqttByMqttReqPackage(enable, hostname, port, user, pass);
            req.ClientId = mqttClientId;
            req.DeviceSN = sn;
            ZSSetMqttByMqttResPackage res = req.SyncSend<ZSSetMqttByMqttResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (res == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备通过MQTT设置MQTT配置失败。", sn));
            }
            else if (res.Code == 0)
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备通过MQTT设置MQTT配置成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备通过MQTT设置MQTT配置失败：code={1}, reply={2}", sn, res.Code, res.Reply));
            }

            return result;
        }

        /// <summary>
        /// Loads image bytes from a file path and runs the native face check on them. It uses the
        /// same result codes as CheckPic and returns 2 when the file cannot be read.
        /// </summary>
        public virtual int CheckPicByFileName(string imagePath)
        {
            byte[] bytes = null;
            try
            {
                // Any exception from the image helper is caught, so a missing or unreadable file
                // never propagates to the caller.
                bytes = ImageHelper.GetImgBytes(imagePath);
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("无法读取人脸图片：{0}", imagePath), ex);
                // Returned directly without calling the SDK, so a read failure gives the same 2
                // that CheckPic returns for empty input.
                return 2;
            }

            return CheckPic(bytes);
        }

        /// <summary>
        /// Decodes Base64 image data and runs the native face check, returning 2 when decoding
        /// fails.
        /// </summary>
        public virtual int CheckPicByBase64(string imageData)
        {
            byte[] bytes = null;
            try
            {
                // Convert.FromBase64String throws ArgumentNullException for null and
                // FormatException for malformed input; the catch below handles both.
                bytes = Convert.FromBase64String(imageData);
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("无效的人脸图片：{0}", imageData), ex);
                // Returned without touching the SDK; an empty string decodes to zero bytes, which
                // CheckPic also maps to 2.
                return 2;
            }

            return CheckPic(bytes);
        }

        /// <summary>
        /// Runs the native face detector on raw image bytes. The result is 0 when the SDK returns
        /// 1, and 1 when the SDK cannot be loaded, returns 0 or an exception occurs. It is 2 for
        /// null or empty input or any other SDK result. Each call creates and releases its own SDK
        /// instance, so no native state is shared between calls.
        /// </summary>
        public virtual int CheckPic(byte[] imgData)
        {
            // Checked before loading the SDK, so empty input costs no native initialization.
            if (imgData == null || imgData.Length == 0)
            {
                return 2;
            }
            else
            {
                int ret = 0;

                // Starts at 0 so the finally block can tell whether Init ever produced a handle to
                // release.
                Int64 instance = 0;
                try
                {
                    // The model folder "win_model" is resolved under the application base
                    // directory, not under the current working directory, so it has to be deployed
                    // next to the executable.
                    string newJsonPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "win_model");
                    // Init runs on every call; checking many images pays the model-loading cost
                    // each time.
                    instance = FaceSDK.FaceSDK_Init(newJsonPath);
                    // A zero handle is treated as load failure, so the method returns 1 here. The
                    // finally block still runs but skips release because instance is 0.
                    if (instance == 0)
                    {
                        Logger.Error("SDK加载失败，无法检测人脸图片");
                        return 1;
                    }

                    // The output buffer is 1024 * 1024 = 1048576 bytes. Its length is wrapped in a
                    // one-element array so the native function receives a pointer to that length.
                    int[] len = new int[] { 1024 * 1024 };
                    byte[] out_buff = new byte[len[0]];
                    // The out_buff contents are not read after this call; only the integer return
                    // value decides the result.
                    int res = FaceSDK.FaceSDK_Process_Buff(instance, imgData, imgData.Length, out_buff, len);
                    // SDK result 1 becomes 0 and SDK 0 becomes 1; any other SDK value becomes 2.
                    // So 0 is the only value from this method that stands for the SDK's result 1.
                    if (res == 1)
                    {
                        ret = 0;
                    }
                    else if (res == 0)
                    {
                        ret = 1;
                    }
                    else
                    {
                        ret = 2;
                    }

                }
                catch (Exception ex)
                {
                    // Any managed exception, including DllNotFoundException or
                    // EntryPointNotFoundException from P/Invoke, becomes 1, the same code as a
                    // failed SDK load.
                    ret = 1;
                    Logger.Error("检测人脸图片失败", ex);

                }
                finally
                {
                    //释放SDK实例对象
                    if (instance > 0)
                    {
                        // Runs only for a positive handle; the release result is stored but not
                        // checked, so a failed release does not change the returned value.
                        int releaseResult = FaceSDK.FaceSDK_Release(instance);
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// P/Invoke bindings to FaceLibdecv6.dll using the Cdecl calling convention. The native
        /// handle is an Int64 passed back into Release and Process_Buff, so the DLL must be
        /// loadable from the process's search path.
        /// </summary>
        public class FaceSDK
        {
            /// <summary>
            /// Loads the model from the given folder path and returns a handle; CheckPic treats 0
            /// as failure.
            /// </summary>
            [DllImport("FaceLibdecv6.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern Int64 FaceSDK_Init(string model_path);

			/// <summary>
			/// Frees the instance created by FaceSDK_Init; CheckPic calls it once per successful
			/// Init, in its finally block.
			/// </summary>
			[DllImport("FaceLibdecv6.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern int FaceSDK_Release(Int64 instance);

            /// <summary>
            /// Takes the image bytes with their length plus an output buffer and a one-element
            /// length array. The int return value is what CheckPic maps to its 0, 1 or 2 result.
            /// </summary>
            [DllImport("FaceLibdecv6.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern int FaceSDK_Process_Buff(Int64 instance,
                                                    byte[] pic_buff,
                                                    int buff_size,
                                                    byte[] out_buff,
                                                    int[] out_len);
        }
    }
}
