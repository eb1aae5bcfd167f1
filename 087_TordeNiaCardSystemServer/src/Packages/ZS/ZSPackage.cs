/*
 * Defines the JSON messages exchanged with a device and the codec that converts between them and
 * bytes. Request classes set their command code in the constructor and may wrap a body object.
 * ZSLocalPack.Pack gives a package a command id when it has none and writes it as UTF-8 JSON.
 * UnPack parses one UTF-8 JSON message, reads cmd or, failing that, type, and picks the response
 * or push class to deserialize into. ZSPackage is the common base whose CmdID doubles as the
 * package key, and ZSPackageUtility turns device codes into names and into local codes.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

using TordeNia.CardSystem.Server.Communicate;
using TordeNia.Common.Log;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    /// <summary>
    /// 语音配置消息体（序列化对象）
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSSoundConfigPackageBody
    {
        /// <summary>
        /// Stores the values as given; GetVoiceTypeName can name VoiceType codes 0 to 2 and returns
        /// null for anything else.
        /// </summary>
        public ZSSoundConfigPackageBody(int voiceType, int volume)
        {
            this.VoiceType = voiceType;
            this.Volume = volume;
        }

        /// <summary>
        /// 语音类型 0 :自定义语音。 1:固定语音1。 2:固定语音2
        /// </summary>
        [DataMember(Name = "type")]
        public int VoiceType { get; set; }

        /// <summary>
        /// 语音音量
        /// </summary>
        [DataMember(Name = "volume")]
        public int Volume { get; set; }
    }

    /// <summary>
    /// 获取韦根协议类型请求包 by Mqtt
    /// </summary>
    public class ZSGetWGProtocolReqPackage : ZSReqPackage
    {
        /// <summary>
        /// The response uses the same string as its CMD_CODE, so UnPack deserializes the reply to
        /// this request as ZSGetWGProtocolResPackage.
        /// </summary>
        public const string CMD_CODE = "get_wg_type";

        public ZSGetWGProtocolReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }


        #region 继承方法
        public override string GetPackageName()
        {
            return "获取韦根协议类型";
        }

        #endregion
    }

    /// <summary>
    /// 获取语音配置响应包 by Mqtt
    /// </summary>
    public class ZSGetSoundConfigResPackage : ZSResPackage
    {
        /// <summary>
        /// UnPack maps incoming get_voice_cfg messages to this type and fills Body from the
        /// message's body member.
        /// </summary>
        public const string CMD_CODE = "get_voice_cfg";

        public ZSGetSoundConfigResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "获取语音配置";
        }
        #endregion

        [DataMember(Name = "body")]
        public ZSSoundConfigPackageBody Body { get; set; }
    }

    /// <summary>
    /// 设置语音配置响应包 by Mqtt
    /// </summary>
    public class ZSSetSoundConfigResPackage : ZSResPackage
    {
        /// <summary>
        /// Carries no body; a caller reads the outcome from the inherited Code and Reply fields.
        /// </summary>
        public const string CMD_CODE = "set_voice_cfg";

        public ZSSetSoundConfigResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }


        #region 继承方法
        public override string GetPackageName()
        {
            return "设置语音配置";
        }

        #endregion
    }
    /// <summary>
    /// 根据时间段获取抓拍记录请求包
    /// </summary>
    public class ZSGetSnapRecordByTimeReqPackage : ZSReqPackage
    {
        /// <summary>
        /// Request and response share this string, and UnPack's switch can hold it only once, so an
        /// incoming message with it always becomes ZSGetSnapRecordByTimeResPackage.
        /// </summary>
        public const string CMD_CODE = "get_res_bytime";

        public ZSGetSnapRecordByTimeReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        public ZSGetSnapRecordByTimeReqPackage(DateTime startTime, DateTime endTime)
            : this()
        {
            this.Body = new ZSGetSnapRecordByTimeReqPackageBody(startTime, endTime);
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "根据时间段获取抓拍记录";
        }
        #endregion

        [DataMember(Name = "body")]
        public ZSGetSnapRecordByTimeReqPackageBody Body { get; set; }
    }

    /// <summary>
    /// 根据时间段获取抓拍记录请求消息体（序列化对象）
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSGetSnapRecordByTimeReqPackageBody
    {
        /// <summary>
        /// The parameterless constructor leaves both bounds null.
        /// </summary>
        public ZSGetSnapRecordByTimeReqPackageBody()
        {
        }

        /// <summary>
        /// Both bounds become text with a 24-hour clock and whole seconds. Fractional seconds and
        /// the DateTime Kind are dropped, so no time-zone information reaches the device.
        /// </summary>
        public ZSGetSnapRecordByTimeReqPackageBody(DateTime startTime, DateTime endTime)
        {
            this.StartTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
            this.EndTime = endTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        [DataMember(Name = "s_time")]
        public string StartTime { get; set; }

        [DataMember(Name = "e_time")]
        public string EndTime { get; set; }
    }

    /// <summary>
    /// 根据时间段获取抓拍记录响应包
    /// </summary>
    public class ZSGetSnapRecordByTimeResPackage : ZSResPackage
    {
        public const string CMD_CODE = "get_res_bytime";

        public ZSGetSnapRecordByTimeResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "根据时间段获取抓拍记录";
        }

        #endregion

        [DataMember(Name = "body")]
        public ZSGetSnapRecordByTimeResPackageBody Body { get; set; }
    }

    /// <summary>
    /// 根据时间段获取抓拍记录响应消息体（序列化对象）
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSGetSnapRecordByTimeResPackageBody
    {
        [DataMember(Name = "s_seq")]
        public long StartSeq { get; set; }

        [DataMember(Name = "e_seq")]
        public long EndSeq { get; set; }

        public ZSGetSnapRecordByTimeResPackageBody()
        {
        }
    }

    /// <summary>
    /// 获取验证模式请求包
    /// </summary>
    public class ZSGetAuthModeReqPackage : ZSReqPackage
    {
        /// <summary>
        /// The reply carries the same code, so UnPack turns the answer into
        /// ZSGetAuthModeResPackage, whose Body holds the mode.
        /// </summary>
        public const string CMD_CODE = "get_reco_mode";

        public ZSGetAuthModeReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "获取验证模式";
        }
        #endregion
    }

    /// <summary>
    /// 获取验证模式响应包
    /// </summary>
    public class ZSGetAuthModeResPackage : ZSResPackage
    {
        public const string CMD_CODE = "get_reco_mode";

        public ZSGetAuthModeResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "获取验证模式";
        }

        #endregion

        [DataMember(Name = "body")]
        public ZSAuthModePackageBody Body { get; set; }
    }

    /// <summary>
    /// 设置验证模式请求包
    /// </summary>
    public class ZSSetAuthModeReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "set_reco_mode";

        public ZSSetAuthModeReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        /// <summary>
        /// The mode is sent unchecked; GetAuthModeName names codes 0 to 9, and
        /// ConvertToLocalAuthMode maps 0 to 6 to local codes.
        /// </summary>
        public ZSSetAuthModeReqPackage(int mode)
            : this()
        {
            this.Body = new ZSAuthModePackageBody(mode);
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "设置验证模式";
        }
        #endregion

        [DataMember(Name = "body")]
        public ZSAuthModePackageBody Body { get; set; }
    }

    /// <summary>
    /// 识别方式消息体（序列化对象）
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSAuthModePackageBody
    {
        public ZSAuthModePackageBody()
        { }

        public ZSAuthModePackageBody(int mode)
        {
            this.Mode = mode;
        }

        [DataMember(Name = "mode")]
        public int Mode { get; set; }
    }

    /// <summary>
    /// 设置验证模式响应包
    /// </summary>
    public class ZSSetAuthModeResPackage : ZSResPackage
    {
        public const string CMD_CODE = "set_reco_mode";

        public ZSSetAuthModeResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "设置验证模式";
        }

        #endregion
    }
    /// <summary>
    /// 设置身份证比对确性分数请求包
    /// </summary>
    public class ZSSetIDComparePercentReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "set_idcard_score";

        public ZSSetIDComparePercentReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        /// <summary>
        /// The score goes into the body as given; no range check happens here.
        /// </summary>
        public ZSSetIDComparePercentReqPackage(int score)
            : this()
        {
            this.Body = new ZSIDComparePercentPackageBody(score);
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "设置身份证比对确性分数";
        }
        #endregion

        [DataMember(Name = "body")]
        public ZSIDComparePercentPackageBody Body { get; set; }
    }

    /// <summary>
    /// 身份证对比分数消息体（序列化对象）
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSIDComparePercentPackageBody
    {
        public ZSIDComparePercentPackageBody()
        { }

        public ZSIDComparePercentPackageBody(int score)
        {
            this.Score = score;
        }

        [DataMember(Name = "score")]
        public int Score { get; set; }
    }

    /// <summary>
    /// 设置身份证比对确性分数响应包
    /// </summary>
    public class ZSSetIDComparePercentResPackage : ZSResPackage
    {
        public const string CMD_CODE = "set_idcard_score";

        public ZSSetIDComparePercentResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "设置身份证比对确性分数";
        }

        #endregion
    }
    /// <summary>
    /// 设置设备加密密码请求包
    /// </summary>
    public class ZSSetDevPassReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "set_dev_pass";

        public ZSSetDevPassReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        /// <summary>
        /// Status, old password and new password are copied into the body as given and leave the
        /// process as plain JSON text inside the message.
        /// </summary>
        public ZSSetDevPassReqPackage(int status, string oldPass, string newPass)
            : this()
        {
            this.Body = new ZSSetDevPassReqPackageBody(status, oldPass, newPass);
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "设置设备加密密码";
        }
        #endregion

        [DataMember(Name = "body")]
        public ZSSetDevPassReqPackageBody Body { get; set; }
    }

    /// <summary>
    /// 设置设备加密密码请求消息体（序列化对象）
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSSetDevPassReqPackageBody
    {
        public ZSSetDevPassReqPackageBody()
        { }

        public ZSSetDevPassReqPackageBody(int status, string oldPass, string newPass)
        {
            this.Status = status;
            this.OldPass = oldPass;
            this.NewPass = newPass;
        }

        [DataMember(Name = "status")]
        public int Status { get; set; }

        [DataMember(Name = "old_pass")]
        public string OldPass { get; set; }

        [DataMember(Name = "new_pass")]
        public string NewPass { get; set; }
    }

    /// <summary>
    /// 设置设备加密密码响应包
    /// </summary>
    public class ZSSetDevPassResPackage : ZSResPackage
    {
        public const string CMD_CODE = "set_dev_pass";

        public ZSSetDevPassResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "设置设备加密密码";
        }

        #endregion
    }

    /// <summary>
    /// 设置韦根协议类型请求包
    /// </summary>
    public class ZSSetWGProtocolReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "set_wg_type";

        public ZSSetWGProtocolReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        /// <summary>
        /// wgType is one of the codes 0 to 3 listed on WGType; GetWGProtocolName turns a received
        /// code back into its name.
        /// </summary>
        public ZSSetWGProtocolReqPackage(int wgType)
            : this()
        {
            this.Body = new ZSWGProtocolPackageBody(wgType);
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "设置韦根协议类型";
        }
        #endregion

        [DataMember(Name = "body")]
        public ZSWGProtocolPackageBody Body { get; set; }
    }

    /// <summary>
    /// 韦根协议消息体（序列化对象）
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSWGProtocolPackageBody
    {
        public ZSWGProtocolPackageBody(int wgType)
        {
            this.WGType = wgType;
        }
        
        /// <summary>
        /// 0 WG26,1 WG34,2 WG36,3 WG44
        /// </summary>
        [DataMember(Name = "type")]
        public int WGType { get; set; }
    }


    /// <summary>
    /// 获取韦根协议类型响应包 by Mqtt
    /// </summary>
    public class ZSGetWGProtocolResPackage : ZSResPackage
    {
        public const string CMD_CODE = "get_wg_type";

        public ZSGetWGProtocolResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }


        #region 继承方法
        public override string GetPackageName()
        {
            return "获取韦根协议类型";
        }
        #endregion

        [DataMember(Name = "body")]
        public ZSWGProtocolPackageBody Body { get; set; }
    }

    /// <summary>
    /// 设置韦根协议类型响应包 by Mqtt
    /// </summary>
    public class ZSSetWGProtocolResPackage : ZSResPackage
    {
        public const string CMD_CODE = "set_wg_type";

        public ZSSetWGProtocolResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }


        #region 继承方法
        public override string GetPackageName()
        {
            return "设置韦根协议类型";
        }
        #endregion
    }

    /// <summary>
    /// 设置人脸比对确性分数请求包
    /// </summary>
    public class ZSSetFaceComparePercentReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "set_match_score";

        public ZSSetFaceComparePercentReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        /// <summary>
        /// As with the ID-card score, the value goes into the body without a range check; the reply
        /// shares the code and so is read as ZSSetFaceComparePercentResPackage.
        /// </summary>
        public ZSSetFaceComparePercentReqPackage(int score)
            : this()
        {
            this.Body = new ZSFaceComparePercentPackageBody(score);
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "设置人脸比对确性分数";
        }

        #endregion

        [DataMember(Name = "body")]
        public ZSFaceComparePercentPackageBody Body { get; set; }
    }

    /// <summary>
    /// 人脸对比分数消息体（序列化对象）
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSFaceComparePercentPackageBody
    {
        public ZSFaceComparePercentPackageBody(int score)
        {
            this.Score = score;
        }

        [DataMember(Name = "score")]
        public int Score { get; set; }
    }

    /// <summary>
    /// 获取人脸比对确性分数响应包
    /// </summary>
    public class ZSGetFaceComparePercentResPackage : ZSResPackage
    {
        public const string CMD_CODE = "get_match_score";

        public ZSGetFaceComparePercentResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "获取人脸比对确性分数";
        }

        #endregion

        [DataMember(Name = "body")]
        public ZSFaceComparePercentPackageBody Body { get; set; }
    }

    /// <summary>
    /// 设置人脸比对确性分数响应包
    /// </summary>
    public class ZSSetFaceComparePercentResPackage : ZSResPackage
    {
        public const string CMD_CODE = "set_match_score";

        public ZSSetFaceComparePercentResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "设置人脸比对确性分数";
        }

        #endregion
    }

    /// <summary>
    /// 心跳请求包
    /// </summary>
    public class ZSHeartReqPackage : ZSReqPackage
    {
        /// <summary>
        /// UnPack recognises an incoming heartbeat by the absence of both cmd and type, not by this
        /// code, and returns this type; CMD_CODE only matters when one is built locally.
        /// </summary>
        public const string CMD_CODE = "heart";

        public ZSHeartReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            // This type's DeviceSN override is a plain auto-property bound to sn, so setting it
            // does not run the base setter and leaves Topic unchanged.
            this.ReqRes = 0;
        }

        #region 属性
        /// <summary>
        /// Unix时间戳
        /// </summary>
        [DataMember(Name = "time")]
        public long Time { get; set; }

        /// <summary>
        /// mac地址
        /// </summary>
        [DataMember(Name = "mac")]
        public string Mac { get; set; }

        /// <summary>
        /// 设备SN
        /// </summary>
        [DataMember(Name = "sn")]
        public override String DeviceSN { get; set; }
        #endregion

        #region 继承方法
        public override string GetPackageName()
        {
            return "心跳";
        }
        #endregion
    }

    /// <summary>
    /// 心跳回应包
    /// </summary>
    public class ZSHeartResPackage : ZSResPackage
    {
        /// <summary>
        /// No UnPack case uses this code; an incoming message without cmd and type is read as
        /// ZSHeartReqPackage instead.
        /// </summary>
        public const string CMD_CODE = "";

        public ZSHeartResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }

        #region 继承方法
        public override string GetPackageName()
        {
            return "心跳";
        }
        #endregion
    }

    /// <summary>
    /// 本地通讯协议族
    /// </summary>
    public class ZSLocalPack : PackBase
    {
        /// <summary>
        /// Keeps no state, so a fresh instance per call, as GetPackageBytes creates, behaves like a
        /// shared one.
        /// </summary>
        public ZSLocalPack() { }

        /// <summary>
        /// 打包,将Package打成byte[]
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override byte[] Pack(Package data)
        {
            // A null package throws ArgumentNullException before anything is touched. After that,
            // Pack changes its argument: when CmdID is null, a new sequence number is stored, and
            // through the CmdID setter it also becomes PackageKeyValue. An empty CmdID is kept as
            // it is.
            if (data == null) throw new ArgumentNullException();

            // CMDID为空则生成CMDID
            if ((data as ZSPackage).CmdID == null)
            {
                (data as ZSPackage).CmdID = PackageUtility.NewSeqNo64ByConfigRange().ToString();
            }

            // The whole object becomes one UTF-8 JSON document with no length prefix or delimiter,
            // which is why UnPack treats each buffer as exactly one message.
            string jsonString = JsonUtil.JsonSerializeWithFormat(data);
            return Encoding.UTF8.GetBytes(jsonString);
        }

        /// <summary>
        /// 解包 将byte[]拆成完整的一个或多个Package
        /// </summary>
        /// <param name="package">要解包的对象</param>
        /// <returns>解包后得到的Package对象列表</returns>
        public override Package UnPack(byte[] package)
        {
            // Convenience overload: pos starts at 0 and its final value is discarded.
            int pos = 0;
            return UnPack(package, ref pos);
        }

        public override Package UnPack(byte[] package, ref int pos)
        {
            // Null or empty input yields null and leaves pos untouched, so callers must check for
            // null rather than for an advanced position.
            if (package == null || package.Length == 0)
            {
                return null;
            }

            string json = Encoding.UTF8.GetString(package);

            // JObject.Parse throws JsonReaderException on malformed text or on a top-level value
            // that is not an object, and nothing here catches it.
            JObject jobj = JObject.Parse(json);
            JToken jtoken = jobj["cmd"];
            string cmd = null;
            if (jtoken == null)
            {
                // A message with neither cmd nor type is taken as a heartbeat. It consumes the
                // whole buffer and returns before the debug log, so heartbeats are never logged
                // here.
                if (jobj["type"] == null)
                {
                    // 心跳
                    pos = package.Length;
                    return JsonUtil.JsonDeserializeWithFormat<ZSHeartReqPackage>(json);
                }
            }
            else
            {
                cmd = jtoken.ToString();
            }

            // Every other message is logged in full before dispatch, including ones that turn out
            // to be unsupported.
            Logger.Debug("获取报文：" + json);

            Package p = null;
            // When cmd is absent or empty, the type member names the message; for example,
            // {"type":"face_result",...} reaches the face_result case.
            if (string.IsNullOrEmpty(cmd))
            {
                cmd = jobj["type"].ToString();
            }
            // Only response and device-push classes appear as targets. A message whose code equals
            // a request class's CMD_CODE is still read as the response class with that code.
            switch (cmd)
            {
                #region 门禁打开
                case "gpio control":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSDoorOpenResPackage>(json);
                    break;
                #endregion

                #region 人脸注册
                case "create_face":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSFaceAddResPackage>(json);
                    break;
                #endregion

                #region 人脸识别
                case "query_face":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSFaceSearchResPackage>(json);
                    break;
                #endregion

                #region 人员删除
                case "delete_face":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSDeletePersonResPackage>(json);
                    break;
                #endregion

                #region 人员更新
                case "update_face_ex":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSFaceUpdateResPackage>(json);
                    break;
                #endregion

                #region 设置时间
                case "ss_set_timing":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSSetTimeResPackage>(json);
                    break;
                #endregion

                #region 获取时间
                case "ss_get_timing":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSGetTimeResPackage>(json);
                    break;
                #endregion

                #region 设置网络
                case "ss_set_rj45_net":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSSetNetworkResPackage>(json);
                    break;
                #endregion

                #region 获取网络
                case "ss_get_rj45_net":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSGetNetworkResPackage>(json);
                    break;
                #endregion

                #region 设置人脸比对确性分数
                // Cases built from CMD_CODE constants must stay distinct from every literal case
                // here, or the switch stops compiling; a request and a response that share a code
                // therefore need only one entry.
                case ZSSetFaceComparePercentResPackage.CMD_CODE:
                    p = JsonUtil.JsonDeserializeWithFormat<ZSSetFaceComparePercentResPackage>(json);
                    break;
                #endregion

                #region 获取人脸比对确性分数
                case ZSGetFaceComparePercentResPackage.CMD_CODE:
                    p = JsonUtil.JsonDeserializeWithFormat<ZSGetFaceComparePercentResPackage>(json);
                    break;
                #endregion

                #region 设置韦根协议类型
                case ZSSetWGProtocolResPackage.CMD_CODE:
                    p = JsonUtil.JsonDeserializeWithFormat<ZSSetWGProtocolResPackage>(json);
                    break;
                #endregion

                #region 获取韦根协议类型
                case ZSGetWGProtocolResPackage.CMD_CODE:
                    p = JsonUtil.JsonDeserializeWithFormat<ZSGetWGProtocolResPackage>(json);
                    break;
                #endregion

                #region 获取语音配置
                case ZSGetSoundConfigResPackage.CMD_CODE:
                    p = JsonUtil.JsonDeserializeWithFormat<ZSGetSoundConfigResPackage>(json);
                    break;
                #endregion

                #region 设置语音配置
                case ZSSetSoundConfigResPackage.CMD_CODE:
                    p = JsonUtil.JsonDeserializeWithFormat<ZSSetSoundConfigResPackage>(json);
                    break;
                #endregion

                #region 远程获取抓拍图片
                case "get_res_byseqex":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSGetSnapRecordByIDResPackage>(json);
                    break;
                #endregion

                #region 根据时间段获取抓拍记录
                case ZSGetSnapRecordByTimeResPackage.CMD_CODE:
                    p = JsonUtil.JsonDeserializeWithFormat<ZSGetSnapRecordByTimeResPackage>(json);
                    break;
                #endregion

                #region 获取验证模式
                case ZSGetAuthModeResPackage.CMD_CODE:
                    p = JsonUtil.JsonDeserializeWithFormat<ZSGetAuthModeResPackage>(json);
                    break;
                #endregion

                #region 设置验证模式
                case ZSSetAuthModeResPackage.CMD_CODE:
                    p = JsonUtil.JsonDeserializeWithFormat<ZSSetAuthModeResPackage>(json);
                    break;
                #endregion

                #region 设置身份证比对确性分数
                case ZSSetIDComparePercentResPackage.CMD_CODE:
                    p = JsonUtil.JsonDeserializeWithFormat<ZSSetIDComparePercentResPackage>(json);
                    break;
                #endregion

                #region 获取身份证比对确性分数
                case "get_idcard_score":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSGetIDComparePercentResPackage>(json);
                    break;
                #endregion

                #region 设置设备加密密码
                case ZSSetDevPassResPackage.CMD_CODE:
                    p = JsonUtil.JsonDeserializeWithFormat<ZSSetDevPassResPackage>(json);
                    break;
                #endregion

                #region 设置http推送相机监控配置
                case "set_http_cfg":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSSetHttpCfgResPackage>(json);
                    break;
                #endregion

                #region 获取http推送相机监控配置
                case "get_http_cfg":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSGetHttpCfgResPackage>(json);
                    break;
                #endregion

                #region 获取相机抓拍图片
                case "get_dev_snapshot":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSGetDevSnapShotResPackage>(json);
                    break;
                #endregion

                #region 删除验证记录
                case "delete_record":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSDeleteRecordResPackage>(json);
                    break;
                #endregion

                #region 屏幕现实用户注册图片
                case "show_usrimg":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSShowUsrImgResPackage>(json);
                    break;
                #endregion

                #region 设置共享网络监控 by Mqtt
                case "set_mqtt_by_mqtt":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSSetMqttByMqttResPackage>(json);
                    break;
                #endregion

                #region 推送人脸结果
                // These four cases are messages the device sends on its own, so the results are
                // request-type classes rather than responses.
                case "face_result":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSPushFaceResultReqPackage>(json);
                    break;
                #endregion

                #region 推送刷身份证结果
                case "idcard_read":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSPushIDCardResultReqPackage>(json);
                    break;
                #endregion

                #region 推送刷IC或ID卡结果
                case "wgin_read":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSPushICCardResultReqPackage>(json);
                    break;
                #endregion

                #region 推送二维码结果
                case "send_qr_msg":
                    p = JsonUtil.JsonDeserializeWithFormat<ZSPushQRResultReqPackage>(json);
                    break;
                #endregion

                // An unknown code raises PackageException with NotSupportCmd after the message has
                // already been logged, and pos is not advanced.
                default:
                    throw new PackageException(PackageStatus.NotSupportCmd, string.Format("不支持的命令：{0}", cmd));
            }

            // A successful dispatch consumes the whole buffer, since one buffer carries one JSON
            // message.
            pos = package.Length;
            return p;
        }

    }

    /// <summary>
    /// Base of ZSReqPackage and ZSResPackage. It holds the command code and command id, starts with
    /// an empty Data array, and turns itself into JSON for ToString, copying and sending.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZSPackage :  Package
    {
        /// <summary>
        /// 命令代码
        /// </summary>
        [DataMember(Name = "cmd", EmitDefaultValue = false)]
        public virtual string Cmd { get; set; }

        /// <summary>
        /// 指令ID,用于标识指令的唯一序列号
        /// </summary>
        [DataMember(Name = "cmd_id", EmitDefaultValue = false)]
        public virtual string CmdID
        {
            get { return this._cmdId; }
            set
            {
                this._cmdId = value;
                // PackageKeyValue is kept equal to the command id, and Pack assigns a missing
                // CmdID through this setter, so a generated id updates the key too.
                this.PackageKeyValue = value;
            }
        }
        /// <summary>
        /// Starts null, which is what Pack checks to decide whether to generate an id.
        /// </summary>
        private string _cmdId = null;

        public ZSPackage()
            : base()
        {
            // Data starts as a zero-length array, so a freshly constructed package never holds
            // null there.
            this.Data = new byte[0];
        }

        #region 继承方法

        /// <summary>
        /// 创建对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override T Create<T>()
        {
            // Copies by serializing this object and deserializing the text as T. Only members that
            // survive the JSON round trip reach the new object, and T need not be the same class
            // as this one.
            string json = JsonUtil.JsonSerializeWithFormat(this);
            return JsonUtil.JsonDeserializeWithFormat<T>(json);
        }
        #endregion

        #region 方法
        public override string ToString()
        {
            // ToString, and ToDesc through it, return the full JSON text with the body included.
            return JsonUtil.JsonSerializeWithFormat(this);
        }

        public virtual string ToDesc()
        {
            return this.ToString();
        }
        #endregion

        public override byte[] GetPackageBytes()
        {
            // Packing goes through a new ZSLocalPack, so calling this on a package whose CmdID is
            // null assigns one as a side effect.
            ZSLocalPack pack = new ZSLocalPack();
            byte[] buffer = pack.Pack(this);
            return buffer;
        }
    }

    /// <summary>
    /// 数据包工具类
    /// </summary>
    public class ZSPackageUtility
    {
        /// <summary>
        /// 日期时间最大值(2037-12-31 23:59:59)
        /// </summary>
        public readonly static DateTime MAX_DATE = new DateTime(2037, 12, 31, 23, 59, 59);

        /// <summary>
        /// 将韦根类型码转换为可阅读名称
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetWGProtocolName(int code)
        {
            string name = null;

            // Codes 0 to 3 map to the names listed on ZSWGProtocolPackageBody.WGType; any other
            // code returns null, so callers must handle a missing name.
            switch (code)
            {
                case 0:
                    name = "WG26";
                    break;
                case 1:
                    name = "WG34";
                    break;
                case 2:
                    name = "WG36";
                    break;
                case 3:
                    name = "WG44";
                    break;
            }

            return name;
        }

        /// <summary>
        /// 将语音类型码转换为可阅读名称
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetVoiceTypeName(int code)
        {
            string name = null;

            // Codes 0 to 2 have names; any other value, negatives included, returns null.
            switch (code)
            {
                case 0:
                    name = "自定义语音";
                    break;
                case 1:
                    name = "固定语音1";
                    break;
                case 2:
                    name = "固定语音2";
                    break;
            }

            return name;
        }

        /// <summary>
        /// 获取身份验证方式主类型码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static int GetMainCode(int code)
        {
            // Takes the first decimal digit: 21 becomes "21", its first character "2" is parsed to
            // 2, and 7 stays 7. For a negative code the first character is the minus sign, so
            // int.Parse throws FormatException.
            return int.Parse(code.ToString().Substring(0, 1));
        }

        /// <summary>
        /// 将中控主类型码转换为本地比较类型码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static short ConvertMainCodeToLocalCompareType(int code)
        {
            short compareType = 0;
            // Main codes 1, 2 and 5 keep their value, while 3 and 4 swap (3 gives 4, 4 gives 3).
            // Codes 6, 7 and 8 and every unlisted code give 0, so a 0 result cannot tell those
            // cases apart.
            switch (code)
            {
                case 1:
                    compareType = 1;
                    break;
                case 2:
                    compareType = 2;
                    break;
                case 3:
                    compareType = 4;
                    break;
                case 4:
                    compareType = 3;
                    break;
                case 5:
                    compareType = 5;
                    break;
                case 6:
                    compareType = 0;
                    break;
                case 7:
                    compareType = 0;
                    break;
                case 8:
                    compareType = 0;
                    break;
            }
            return compareType;
        }

        /// <summary>
        /// 获取验证方式名称
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetAuthModeName(int code)
        {
            string name = null;
            // Names exist for codes 0 to 9; anything else returns null.
            switch (code)
            {
                case 0:
                    name = "刷脸";
                    break;
                case 1:
                    name = "刷卡";
                    break;
                case 2:
                    name = "刷身份证";
                    break;
                case 3:
                    name = "刷脸+刷卡";
                    break;
                case 4:
                    name = "刷脸+刷身份证";
                    break;
                case 5:
                    name = "刷脸或刷卡";
                    break;
                case 6:
                    name = "刷脸或刷身份证";
                    break;
                case 7:
                    name = "过人开闸";
                    break;
                case 8:
                    name = "人证模式（只校验身份证是否在底库中）";
                    break;
                case 9:
                    name = "刷身份证通行（不用比较在库）";
                    break;
            }
            return name;
        }

        /// <summary>
        /// 将中控验证方式转换为本地验证方式
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static int ConvertToLocalAuthMode(int code)
        {
            int mode = 0;
            // Maps device codes 0 to 6 onto local codes: 0 gives 1, 1 gives 21, 2 gives 2, 3 gives
            // 22, 4 gives 3, 5 gives 23 and 6 gives 4. Codes 7 to 9 and any other value fall back
            // to 0.
            switch (code)
            {
                case 0:
                    mode = 1;
                    break;
                case 1:
                    mode = 21;
                    break;
                case 2:
                    mode = 2;
                    break;
                case 3:
                    mode = 22;
                    break;
                case 4:
                    mode = 3;
                    break;
                case 5:
                    mode = 23;
                    break;
                case 6:
                    mode = 4;
                    break;
            }
            return mode;
        }

        /// <summary>
        /// 将本地验证方式转换为中控验证方式转
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static int ConvertFromLocalAuthMode(int code)
        {
            int mode = 0;
            // Reverses ConvertToLocalAuthMode for the seven mapped codes, so device code 3 goes to
            // 22 and back to 3. An unmapped local code returns 0, which is also the result for
            // local code 1.
            switch (code)
            {
                case 1:
                    mode = 0;
                    break;
                case 21:
                    mode = 1;
                    break;
                case 2:
                    mode = 2;
                    break;
                case 22:
                    mode = 3;
                    break;
                case 3:
                    mode = 4;
                    break;
                case 23:
                    mode = 5;
                    break;
                case 4:
                    mode = 6;
                    break;
            }
            return mode;
        }

        /// <summary>
        /// 反转IC卡ID，用于转换IC卡的韦根码
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public static long ReverseCardNo(long cardNo)
        {
            // Works on binary text rather than with bit operators: the card number is written in
            // base 2, padded to an even number of digits, has each digit inverted, and is parsed
            // back.
            string str = Convert.ToString(cardNo, 2);
            StringBuilder newStr = new StringBuilder();
            // For odd lengths a leading 0 is added, which becomes a 1 after inversion. For 5,
            // "101" becomes "0101", inverts to "1010" and returns 10; for 0, "0" becomes "00",
            // then "11", and returns 3.
            if (str.Length % 2 == 1)
            {
                str = "0" + str;
            }
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '1')
                {
                    newStr.Append("0");
                }
                else
                {
                    newStr.Append("1");
                }
            }
            // The inverted text is parsed as an unsigned 32-bit number, so inverted values that
            // need more than 32 bits make Convert.ToUInt32 throw OverflowException; the uint is
            // then widened back to long.
            return Convert.ToUInt32(newStr.ToString(), 2);
        }
    }
}
