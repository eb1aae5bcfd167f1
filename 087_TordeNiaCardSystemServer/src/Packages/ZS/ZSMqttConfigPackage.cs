/*
 * Defines the message classes the server uses to talk to a device that stores faces, takes
 * snapshots, shows images and opens a door. Most commands get a request class derived from
 * ZSReqPackage and a response class derived from ZSResPackage, plus nested body classes for any
 * payload. Each constructor calls the base constructor and then sets Cmd to the class's CMD_CODE,
 * so the command string is fixed as soon as the object exists; request constructors also set
 * ReqRes to 0. Convenience constructors chain to the parameterless one first, so defaults are in
 * place before the given values are copied into the nested bodies. DataMember names set the wire
 * keys, and these often differ from the C# property names.
 */
using System;

using TordeNia.Common;

/*
 * 零声数据-D9S 通信协议 V2.2.9.pdf
 * 
 */
namespace TordeNia.CardSystem.Server.Packages.ZS
{
    #region MQTT配置

    /// <summary>
    /// Body holding the device's MQTT push settings, with 0/1 ints as flags. Only Session, PushType
    /// and ICImgPushType get non-default starting values; every other member starts at 0 or null,
    /// so Enable, TlsType, Qos, OfflineEnable and the rest read as 0 until set.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSMqttConfigPackageBody
    {
        /// <summary>
        /// Sets the three non-zero defaults. The five-argument constructor chains here, so these
        /// defaults apply to both ways of building the body.
        /// </summary>
        public ZSMqttConfigPackageBody()
        {
            Session = true;
            PushType = 1;
            ICImgPushType = 1;
        }

        /// <summary>
        /// Runs this() first so the defaults are in place before the arguments are copied. Example:
        /// (true, "h", 1883, "u", "p") gives Enable 1, Port 1883, Session true, PushType 1,
        /// ICImgPushType 1, while Qos, TlsType and Uri stay at 0, 0 and null.
        /// </summary>
        public ZSMqttConfigPackageBody(bool enable, string hostname, int port, string user, string pass)
            : this()
        {
            // The wire field is an int, so the bool becomes 1 for true and 0 for false.
            Enable = enable ? 1 : 0;

            HostName = hostname;
            // Copied as given with no range check, so 0 or a negative port passes straight
            // through.
            Port = port;

            User = user;
            Pass = pass;
        }

        /// <summary>
        /// [非必填] 是否使用mqtt (0:不推送;1:推送),默认为不推送
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "enable")]
        public int Enable { get; set; }

        /// <summary>
        /// 【选填】主机地址
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "hostname")]
        public string HostName { get; set; }

        /// <summary>
        /// [非必填] MQTT推送端口 默认是1883
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "port")]
        public int Port { get; set; }

        /// <summary>
        /// [非必填] MQTT用户
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "user")]
        public string User { get; set; }

        /// <summary>
        /// [非必填] MQTT密码
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "pass")]
        public string Pass { get; set; }

        /// <summary>
        /// [非必填] MQTT topic，<=1023字节
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "uri")]
        public string Uri { get; set; }

        /// <summary>
        /// [非必填] MQTT TLS方式 0：不使用TLS方式  1:单向认证模式 2:双向认证模式  默认为0
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "tls_type")]
        public int TlsType { get; set; }

        /// <summary>
        /// [非必填] 是否离线推送，0： 离线数据丢弃 1：离线数据重推
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "offline_enable")]
        public int OfflineEnable { get; set; }

        /// <summary>
        /// [非必填] 是否推送心跳，0：不推 1：推送
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "checkconnect_enable")]
        public int CheckConnectEnable { get; set; }

        /// <summary>
        /// [非必填] 图文服务器url，/image/car_face_img 接口的url 地址
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "picserver_url")]
        public string PicServerUrl { get; set; }

        /// <summary>
        /// [非必填] MQTT是否开启图片推送 0:关闭 1：开启 默认为0
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "url_enable")]
        public int UrlEnable { get; set; }

        /// <summary>
        /// [非必填] 本地缓存数据，是否用于推送 0:不保存 1：保存，默认不保存
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "save_offline")]
        public int SaveOffline { get; set; }

        /// <summary>
        /// [非必填] 推送会话支持，是否保持会话推送，默认为true<br/>
        /// false推送一条数据清一次
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "session")]
        public bool Session { get; set; }

        /// <summary>
        /// [非必填] QOS等级，取值0和1,默认等于0
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "qos")]
        public int Qos { get; set; }

        /// <summary>
        /// [非必填] 推送类型，默认为1
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "push_type")]
        public int PushType { get; set; }

        /// <summary>
        /// Has no doc of its own. Its only starting value, 1, comes from the parameterless
        /// constructor, and it is serialized under "icimg_pushtype".
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "icimg_pushtype")]
        public int ICImgPushType { get; set; }
    }

    /// <summary>
    /// Response for the set_mqtt_by_mqtt command. It adds no members, so it carries only what
    /// ZSResPackage defines.
    /// </summary>
    public class ZSSetMqttByMqttResPackage : ZSResPackage
    {
        public const string CMD_CODE = "set_mqtt_by_mqtt";

        /// <summary>
        /// base() runs before the body, so the Cmd set here replaces any value the base constructor
        /// put there.
        /// </summary>
        public ZSSetMqttByMqttResPackage() : base() { this.Cmd = CMD_CODE; }

        /// <summary>
        /// Returns a fixed label for this command and does not depend on any member value.
        /// </summary>
        public override string GetPackageName()
        {
            return "通过MQTT设置MQTT配置";
        }
    }

    #endregion

    #region 显示用户自定义图片

    /// <summary>
    /// Request that asks the device to draw an image. The payload nests three levels, package to
    /// Body to BmpImg1, and the image fields sit on the innermost object.
    /// </summary>
    public class ZSShowUsrImgReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "show_usrimg";

        public ZSShowUsrImgReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            // Runs after the base constructor, so this 0 replaces any ReqRes value the base set.
            this.ReqRes = 0;
        }

        /// <summary>
        /// Chains to this() so Cmd and ReqRes are set, then builds the whole nested body in one
        /// step. Height is passed before width, matching the image constructor's order, so swapping
        /// the two arguments swaps the image's dimensions.
        /// </summary>
        public ZSShowUsrImgReqPackage(int px, int py, int picHeight, int picWith, string imgData, int showTime)
            : this()
        {
            Body = new ZSShowUsrImgReqPackageBody(px, py, picHeight, picWith, imgData, showTime);
        }

        public override string GetPackageName()
        {
            return "显示用户自定义图片";
        }

        /// <summary>
        /// Serialized as "body". It stays null when the parameterless constructor is used, so a
        /// caller on that path has to assign it before sending.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "body")]
        public ZSShowUsrImgReqPackageBody Body { get; set; }
    }

    /// <summary>
    /// Wrapper whose only job is to place the image under the "bmp_img1" key.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSShowUsrImgReqPackageBody
    {
        public ZSShowUsrImgReqPackageBody()
        {

        }

        /// <summary>
        /// Builds the single image object from the same six values, in the same order, that the
        /// package constructor received.
        /// </summary>
        public ZSShowUsrImgReqPackageBody(int px, int py, int picHeight, int picWith, string imgData, int showTime)
        {
            BmpImg1 = new ZSShowUsrImgReqPackageBodyImg(px, py, picHeight, picWith, imgData, showTime);
        }

        [System.Runtime.Serialization.DataMember(Name = "bmp_img1")]
        public ZSShowUsrImgReqPackageBodyImg BmpImg1 { get; set; }
    }

    /// <summary>
    /// Position, size, flip flags, base64 data and display time of one image. The wire keys are
    /// short ("pich", "picw", "time").
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSShowUsrImgReqPackageBodyImg
    {
        public ZSShowUsrImgReqPackageBodyImg()
        {

        }

        /// <summary>
        /// 图片显示
        /// </summary>
        /// <param name="px">起始X坐标</param>
        /// <param name="py">起始Y坐标</param>
        /// <param name="picHeight">图片高度 原图大小</param>
        /// <param name="picWith">图片宽度 原图大小</param>
        /// <param name="imgData">图片base64</param>
        /// <param name="showTime">显示时间</param>
        public ZSShowUsrImgReqPackageBodyImg(int px, int py, int picHeight, int picWith, string imgData, int showTime)
        {
            // Copies the six arguments unchanged. XAlign and YAlign are not parameters, so they
            // stay 0 unless set afterwards.
            this.PX = px;
            this.PY = py;
            this.PicHeight = picHeight;
            this.PicWith = picWith;
            this.ImgData = imgData;
            this.ShowTime = showTime;
        }

        /// <summary>
        /// 图片左上角显示的X坐标
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "px")]
        public int PX { get; set; }

        /// <summary>
        /// 图片左上角显示的Y坐标
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "py")]
        public int PY { get; set; }

        /// <summary>
        /// 图片高度 原图大小
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "pich")]
        public int PicHeight { get; set; }

        /// <summary>
        /// 图片宽度 原图大小
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "picw")]
        public int PicWith { get; set; }

        /// <summary>
        ///  图片水平翻转
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "xalign")]
        public int XAlign { get; set; }

        /// <summary>
        /// 图片垂直翻转
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "yalign")]
        public int YAlign { get; set; }

        /// <summary>
        /// 图片base64
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "img_data")]
        public string ImgData { get; set; }

        /// <summary>
        /// 显示时间
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "time")]
        public int ShowTime { get; set; }
    }

    #endregion

    #region 删除注册人员

    /// <summary>
    /// Request to remove a registered person. Its two fields sit directly on the package rather
    /// than inside a body object.
    /// </summary>
    public class ZSDeletePersonReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "delete_face";

        public ZSDeletePersonReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        public override string GetPackageName()
        {
            return "删除注册人员";
        }

        /// <summary>
        /// Serialized under the key "type". The allowed values are not defined here, and an unset
        /// value goes out as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "type")]
        public int DelType { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "per_id")]
        public string PerId { get; set; }
    }

    /// <summary>
    /// Response to show_usrimg. It uses the same command string as the request class and adds no
    /// fields.
    /// </summary>
    public class ZSShowUsrImgResPackage : ZSResPackage
    {
        public const string CMD_CODE = "show_usrimg";

        public ZSShowUsrImgResPackage() : base() { this.Cmd = CMD_CODE; }

        public override string GetPackageName()
        {
            return "显示用户自定义图片";
        }
    }

    /// <summary>
    /// Response to delete_face. It shares the request's command string and carries only base
    /// response members.
    /// </summary>
    public class ZSDeletePersonResPackage : ZSResPackage
    {
        public const string CMD_CODE = "delete_face";

        public ZSDeletePersonResPackage() : base() { this.Cmd = CMD_CODE; }

        public override string GetPackageName()
        {
            return "删除注册人员";
        }
    }

    #endregion

    #region 人脸更新

    /// <summary>
    /// Update request that reuses every face field of ZSFaceAddReqPackage and changes only the
    /// command string and label.
    /// </summary>
    public class ZSFaceUpdateReqPackage : ZSFaceAddReqPackage
    {
        /// <summary>
        /// This constant hides the base class constant of the same name.
        /// ZSFaceAddReqPackage.CMD_CODE still gives create_face, so the update code has to be read
        /// through this class.
        /// </summary>
        public const string CMD_CODE = "update_face_ex";

        /// <summary>
        /// base() runs the ZSFaceAddReqPackage constructor, which sets Cmd to create_face. That
        /// constructor has to finish before the update_face_ex string is written; if the order were
        /// reversed, the base would overwrite it.
        /// </summary>
        public ZSFaceUpdateReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        public override string GetPackageName()
        {
            return "修改人脸信息";
        }
    }

    /// <summary>
    /// Response to update_face_ex, with no members beyond the base response.
    /// </summary>
    public class ZSFaceUpdateResPackage : ZSResPackage
    {
        public const string CMD_CODE = "update_face_ex";

        public ZSFaceUpdateResPackage() : base() { this.Cmd = CMD_CODE; }

        public override string GetPackageName()
        {
            return "修改人脸信息";
        }
    }

    #endregion

    #region 人脸库添加

    /// <summary>
    /// Request to register a face. It has no constructor that takes arguments, so callers fill the
    /// properties directly, and all of them are serialized at package level.
    /// </summary>
    public class ZSFaceAddReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "create_face";

        public ZSFaceAddReqPackage()
            : base()
        {
            // Sets Cmd after base(). A subclass that calls this constructor gets create_face here
            // and must overwrite it afterwards, as ZSFaceUpdateReqPackage does.
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        public override string GetPackageName()
        {
            return "人脸创建";
        }

        /// <summary>
        /// 【必填】识别到的人脸ID(必须唯一) ,utf-8 <br/>
        /// 支持中文，如果是英文不能超过31个字符or 中文字符不能超过10个
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "per_id")]
        public string PerId { get; set; }

        /// <summary>
        /// 人脸ID
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "face_id", IsRequired = false)]
        public Int32 FaceId { get; set; }

        /// <summary>
        /// 【必填】识别到的人名  ,utf-8 <br/>
        /// 支持中文，如果是英文不能超过31个字符or 中文字符不能超过10个
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "per_name")]
        public string PerName { get; set; }

        /// <summary>
        /// 【非必填】身份证号,utf-8
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "idcardNum", IsRequired = false)]
        public string IdCardNum { get; set; }

        /// <summary>
        /// 【选填】人脸照片url 可以是http 协议的url
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "img_url")]
        public string ImgUrl { get; set; }

        /// <summary>
        /// 【选填】人脸照片data img_data 与 img_url二选一
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "img_data")]
        public string ImgData { get; set; }

        /// <summary>
        /// 身份证照片数据(base64)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "idcardper", IsRequired = false)]
        public string IDCard { get; set; }

        /// <summary>
        /// 有效开始时间（UTC）
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "s_time")]
        public Int64 Start { get; set; }

        /// <summary>
        /// 有效截止时间（UTC）
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "e_time")]
        public Int64 End { get; set; }

        /// <summary>
        /// 主人员类型 (1:白名单, 2:黑名单 3：路人)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "per_type", IsRequired = false)]
        public int PerType { get; set; }

        /// <summary>
        /// 外来人员类型 (0:本地员工,1:vip，2: 访客) 选填默认为本地员工
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "usr_type", IsRequired = false)]
        public int UsrType { get; set; }

        /// <summary>
        /// 身份验证类型 (1：仅人脸 , 2：身份证比对，3：随机)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "auth_type", IsRequired = false)]
        public int AuthType { get; set; }
    }

    /// <summary>
    /// Response to create_face, carrying only base response members.
    /// </summary>
    public class ZSFaceAddResPackage : ZSResPackage
    {
        public const string CMD_CODE = "create_face";

        public ZSFaceAddResPackage() : base() { this.Cmd = CMD_CODE; }

        public override string GetPackageName()
        {
            return "人脸创建";
        }
    }

    #endregion

    #region 人脸查询数据推送

    /// <summary>
    /// Query request whose criteria are ID, PerId and Name, all at package level. None of them has
    /// EmitDefaultValue = false, so an unset ID is written as 0 and unset strings as null.
    /// </summary>
    public class ZSFaceSearchReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "query_face";

        public ZSFaceSearchReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        public override string GetPackageName()
        {
            return "人脸查询时推送";
        }

        /// <summary>
        /// IsRequired = false only matters when reading. When writing, the value is emitted even at
        /// its default of 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "id", IsRequired = false)]
        public int ID { get; set; }

        /// <summary>
        /// 【选填】人脸ID ,utf-8
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "per_id", IsRequired = false)]
        public string PerId { get; set; }

        /// <summary>
        /// 【选填】人名  ,utf-8
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "name", IsRequired = false)]
        public string Name { get; set; }
    }

    /// <summary>
    /// Response to query_face holding one person's details flat on the package, plus Count for the
    /// size of the result set and ID for the stored face.
    /// </summary>
    public class ZSFaceSearchResPackage : ZSResPackage
    {
        public const string CMD_CODE = "query_face";

        /// <summary>
        /// Shares the command string with ZSFaceSearchReqPackage, so both directions of query_face
        /// carry the same Cmd.
        /// </summary>
        public ZSFaceSearchResPackage() : base() { this.Cmd = CMD_CODE; }

        public override string GetPackageName()
        {
            return "人脸查询时推送";
        }

        /// <summary>
        /// 【选填】识别到的人脸ID(必须唯一) utf-8
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "per_id")]
        public string PerId { get; set; }

        /// <summary>
        /// 【非必填】身份证号,utf-8
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "idcardNum", IsRequired = false)]
        public string IdCardNum { get; set; }

        /// <summary>
        /// 【选填】识别到的人名  ,utf-8 <br/>
        /// 支持中文，如果是英文不能超过31个字符or 中文字符不能超过10个
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "name", IsRequired = false)]
        public string Name { get; set; }

        /// <summary>
        /// 人脸照片数据(base64)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "img_data", IsRequired = false)]
        public string ImgData { get; set; }

        /// <summary>
        /// 身份证照片数据(base64)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "idcardper", IsRequired = false)]
        public string IDCard { get; set; }

        /// <summary>
        /// 有效开始时间（UTC）
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "s_time")]
        public Int64 Start { get; set; }

        /// <summary>
        /// 有效截止时间（UTC）
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "e_time")]
        public Int64 End { get; set; }

        /// <summary>
        /// 主人员类型 (1:白名单, 2:黑名单)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "per_type", IsRequired = false)]
        public int PerType { get; set; }

        /// <summary>
        /// 从人员类型(0:本地员工,1:vip，2: 访客)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "usr_type", IsRequired = false)]
        public int UsrType { get; set; }

        /// <summary>
        /// 身份验证类型 (1：仅人脸 , 2：身份证比对，3：随机)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "auth_type", IsRequired = false)]
        public int AuthType { get; set; }

        /// <summary>
        /// 查询的结果集总数
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "count", IsRequired = false)]
        public int Count { get; set; }

        /// <summary>
        /// 人脸ID
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "id", IsRequired = false)]
        public Int32 ID { get; set; }
    }

    #endregion

    #region 远程开门

    /// <summary>
    /// Request that drives the door output. Its only own field, CtrlType, starts at "on".
    /// </summary>
    public class ZSDoorOpenReqPackage : ZSReqPackage
    {
        /// <summary>
        /// The command string contains a space and is sent exactly as written here.
        /// </summary>
        public const string CMD_CODE = "gpio control";

        public ZSDoorOpenReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
            // CtrlType is virtual, so if a subclass overrides the property, this assignment calls
            // the override during base construction, before the subclass constructor body runs.
            this.CtrlType = "on";
        }

        public override string GetPackageName()
        {
            return "远程开门";
        }

        /// <summary>
        /// Serialized as "ctrl_type". It is virtual, which lets a derived request change how the
        /// value is stored or returned.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ctrl_type")]
        public virtual string CtrlType { get; set; }
    }

    /// <summary>
    /// Response to the door command. It uses the same spaced command string and no extra members.
    /// </summary>
    public class ZSDoorOpenResPackage : ZSResPackage
    {
        public const string CMD_CODE = "gpio control";

        public ZSDoorOpenResPackage() : base() { this.Cmd = CMD_CODE; }

        public override string GetPackageName()
        {
            return "远程开门";
        }
    }

    #endregion

    #region 历史记录/emmc存储清空

    /// <summary>
    /// Request to clear records. It carries no payload beyond Cmd and ReqRes.
    /// </summary>
    public class ZSDeleteRecordReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "delete_record";

        public ZSDeleteRecordReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        public override string GetPackageName()
        {
            return "历史记录/emmc存储清空";
        }
    }

    /// <summary>
    /// Response to delete_record. It is built in the same way as the request and adds nothing to
    /// the base.
    /// </summary>
    public class ZSDeleteRecordResPackage : ZSResPackage
    {
        public const string CMD_CODE = "delete_record";

        public ZSDeleteRecordResPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
        }

        public override string GetPackageName()
        {
            return "历史记录/emmc存储清空";
        }
    }

    #endregion

    #region 获取人脸比对确性分数

    /// <summary>
    /// Request for the face match score. Only the command is sent, with no body.
    /// </summary>
    public class ZSGetFaceComparePercentReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "get_match_score";

        public ZSGetFaceComparePercentReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        public override string GetPackageName()
        {
            return "获取人脸比对确性分数";
        }
    }

    #endregion

    #region 获取抓拍图片

    /// <summary>
    /// Request for a live snapshot. It has no parameters; the image comes back in
    /// ZSGetDevSnapShotResPackage.Body.
    /// </summary>
    public class ZSGetDevSnapShotReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "get_dev_snapshot";

        public ZSGetDevSnapShotReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        public override string GetPackageName()
        {
            return "设备抓拍";
        }
    }

    /// <summary>
    /// Response to get_dev_snapshot. The picture is returned inside Body rather than on the package
    /// itself.
    /// </summary>
    public class ZSGetDevSnapShotResPackage : ZSResPackage
    {
        public const string CMD_CODE = "get_dev_snapshot";

        public ZSGetDevSnapShotResPackage() : base() { this.Cmd = CMD_CODE; }

        public override string GetPackageName()
        {
            return "设备抓拍";
        }

        /// <summary>
        /// Null if the incoming message has no "body" key, so read ImgData only after checking
        /// Body.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "body")]
        public ZSGetDevSnapShotResPackageBody Body { get; set; }
    }

    /// <summary>
    /// Snapshot payload with a single base64 image string under "img_data".
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSGetDevSnapShotResPackageBody
    {
        /// <summary>
        /// 图片的base64
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "img_data")]
        public string ImgData { get; set; }
    }

    #endregion

    #region 根据ID 获取抓拍记录

    /// <summary>
    /// Request for one stored record, picked by its sequence number inside Body.
    /// </summary>
    public class ZSGetSnapRecordByIDReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "get_res_byseqex";

        public ZSGetSnapRecordByIDReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        /// <summary>
        /// Chains to this() for Cmd and ReqRes, then wraps the sequence in a new body. Example: new
        /// ZSGetSnapRecordByIDReqPackage(42) sends body.sequence = 42.
        /// </summary>
        public ZSGetSnapRecordByIDReqPackage(long sequence)
            : this()
        {
            Body = new ZSGetSnapRecordByIDReqPackageBody(sequence);
        }

        public override string GetPackageName()
        {
            return "根据ID获取抓拍记录";
        }

        /// <summary>
        /// Null when the parameterless constructor is used, which would send the request without a
        /// sequence.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "body")]
        public ZSGetSnapRecordByIDReqPackageBody Body { get; set; }
    }

    /// <summary>
    /// Its only constructor needs a sequence, so any code that requires a parameterless constructor
    /// cannot create it. The long argument maps directly to the Int64 property.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSGetSnapRecordByIDReqPackageBody
    {
        public ZSGetSnapRecordByIDReqPackageBody(long sequence)
        {
            Sequence = sequence;
        }

        [System.Runtime.Serialization.DataMember(Name = "sequence")]
        public Int64 Sequence { get; set; }
    }

    #endregion

    #region 获取语音配置

    /// <summary>
    /// Request to read the voice settings. It sends only the command.
    /// </summary>
    public class ZSGetSoundConfigReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "get_voice_cfg";

        public ZSGetSoundConfigReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        public override string GetPackageName()
        {
            return "获取语音配置";
        }
    }

    #endregion

    /// <summary>
    /// Response to get_res_byseqex. Its body reuses ZSFaceResultPackageBody, so a record fetched by
    /// sequence has the same shape as that class.
    /// </summary>
    public class ZSGetSnapRecordByIDResPackage : ZSResPackage
    {
        public const string CMD_CODE = "get_res_byseqex";

        public ZSGetSnapRecordByIDResPackage() : base() { this.Cmd = CMD_CODE; }

        public override string GetPackageName()
        {
            return "根据ID获取抓拍记录";
        }

        /// <summary>
        /// Serialized as "body" and null when the key is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "body")]
        public ZSFaceResultPackageBody Body { get; set; }
    }


    /// <summary>
    /// One face capture or match record. Members marked EmitDefaultValue = false are left out when
    /// their value is 0 or null. For example, Code 0 (capture done) is not written at all, and
    /// reading a message without "code" also gives 0, so the two cases look the same.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSFaceResultPackageBody
    {
        /// <summary>
        /// 【非必填】 是否是实时数据，0：轨迹数据  1：实时数据
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "isRealtimeData", IsRequired = false, EmitDefaultValue = false)]
        public Int32 IsRealtimeData { get; set; }

        /// <summary>
        /// 【选填】抓拍图片编码:<br/>
        /// 0：CMD_CAPTUR_OK, 抓拍完成<br/>
        /// 1：CMD_CMPSRC_OK, 库人员信息比对结果<br/>
        /// 2：CMD_CMPIDC_OK, 身份证件比对结果
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "code", IsRequired = false, EmitDefaultValue = false)]
        public Int32 Code { get; set; }

        /// <summary>
        /// 【选填】设备抓拍大图的base64 编码过后的值
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "img_data", IsRequired = false, EmitDefaultValue = false)]
        public string ImgData { get; set; }

        /// <summary>
        ///【非必填】设备抓拍大图的大小
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "face_imgsize", IsRequired = false, EmitDefaultValue = false)]
        public int FaceImgSize { get; set; }

        /// <summary>
        /// 【非必填】设备抓拍大图的数据
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "face_imgdata", IsRequired = false, EmitDefaultValue = false)]
        public string FaceImgData { get; set; }

        /// <summary>
        /// 【非必填】设备模型图像的大小
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "model_imgsize", IsRequired = false, EmitDefaultValue = false)]
        public int ModelImgSize { get; set; }

        /// <summary>
        /// 【非必填】设备模型图像的数据
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "model_imgdata", IsRequired = false, EmitDefaultValue = false)]
        public string ModelImgData { get; set; }

        /// <summary>
        /// 是否戴帽子
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "hat")]
        public int Hat { get; set; }

        /// <summary>
        /// 【选填】识别到的身份证号,utf-8 编码
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "idcard")]
        public string IDCard { get; set; }

        /// <summary>
        /// Bool under "isurl". Unlike the optional members above it has no EmitDefaultValue =
        /// false, so false is still written.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "isurl")]
        public bool IsUrl { get; set; }

        /// <summary>
        /// 是否戴口罩 0 未知 1 戴口罩
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "mask")]
        public int Mask { get; set; }

        /// <summary>
        /// 比对结果 小于等于0 则说明没有匹对到  大于0则说明匹对到人脸
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "matched")]
        public int Matched { get; set; }

        /// <summary>
        /// 【选填】识别到的人名  ,utf-8 编码 <br/>
        /// 支持中文，如果是英文不能超过31个字符or 中文字符不能超过10个
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// 【选填】识别到的人名  base64编码<br/>
        /// 支持中文，如果是英文不能超过31个字符or 中文字符不能超过10个
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "name_base64")]
        public string NameBase64 { get; set; }

        /// <summary>
        /// 【选填】识别到的人脸ID(必须唯一) ,utf-8 编码
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "per_id")]
        public string PerID { get; set; }

        /// <summary>
        /// 【选填】识别到的人脸ID(必须唯一) base64编码
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "per_id_base64")]
        public string PerIDBase64 { get; set; }

        /// <summary>
        /// 人员类型
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "role")]
        public int Role { get; set; }

        /// <summary>
        /// 【选填】抓拍数据推送序列号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "sequence")]
        public Int64 Sequence { get; set; }

        /// <summary>
        /// 【非必填】设备序列号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "sn", IsRequired = false, EmitDefaultValue = false)]
        public string DeviceSN { get; set; }

        /// <summary>
        /// Int under "tep". It is always written, including 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "tep")]
        public int Tep { get; set; }

        /// <summary>
        /// 【非必填】微秒
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "usec")]
        public Int64 Usec { get; set; }

        /// <summary>
        /// 【选填】事件发生的时间   (秒)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "sec")]
        public Int64 Sec { get; set; }

        /// <summary>
        /// 【非必填】识别到的报警图的URL
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "e_imgurl", IsRequired = false, EmitDefaultValue = false)]
        public string EImgUrl { get; set; }

        /// <summary>
        /// 【选填】识别到的报警图的大小
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "e_imgsize")]
        public int EImgSize { get; set; }
    }

    #region 获取身份证比对确性分数 

    /// <summary>
    /// Request for the ID card match score. It sends only the command.
    /// </summary>
    public class ZSGetIDComparePercentReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "get_idcard_score";

        public ZSGetIDComparePercentReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        public override string GetPackageName()
        {
            return "获取身份证比对确性分数";
        }
    }

    /// <summary>
    /// Response to get_idcard_score. The score data sits under "body" as a
    /// ZSIDComparePercentPackageBody.
    /// </summary>
    public class ZSGetIDComparePercentResPackage : ZSResPackage
    {
        public const string CMD_CODE = "get_idcard_score";

        public ZSGetIDComparePercentResPackage() : base() { this.Cmd = CMD_CODE; }

        public override string GetPackageName()
        {
            return "获取身份证比对确性分数";
        }

        /// <summary>
        /// Null when the incoming message has no "body" key.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "body")]
        public ZSIDComparePercentPackageBody Body { get; set; }
    }

    #endregion

    #region 获取HTTP配置

    /// <summary>
    /// Request to read the HTTP push settings. The reply is ZSGetHttpCfgResPackage, whose body type
    /// is the same one the set request sends.
    /// </summary>
    public class ZSGetHttpCfgReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "get_http_cfg";

        public ZSGetHttpCfgReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        public override string GetPackageName()
        {
            return "获取Http推送配置";
        }
    }

    #endregion
    #region 设置HTTP配置

    /// <summary>
    /// Request to write the HTTP push settings, with the full configuration carried in Body.
    /// </summary>
    public class ZSSetHttpCfgReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "set_http_cfg";

        public ZSSetHttpCfgReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        /// <summary>
        /// Builds a body containing only the server address and the two alarm sections from the six
        /// arguments; the other sections are left empty.
        /// </summary>
        public ZSSetHttpCfgReqPackage(string hostname, int port,
            int enableGioin, string gioinUri,
            int enablePlate, string plateUri)
            : this()
        {
            // Called after this() has already set Cmd and ReqRes, so the body is the only thing
            // this constructor adds.
            Body = new ZSHttpCfgPackageBody(hostname, port,
            enableGioin, gioinUri, enablePlate, plateUri);
        }

        public override string GetPackageName()
        {
            return "设置Http推送配置";
        }

        /// <summary>
        /// Serialized as "body". It stays null if the parameterless constructor is used and nothing
        /// is assigned.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "body")]
        public ZSHttpCfgPackageBody Body { get; set; }
    }

    /// <summary>
    /// HTTP push configuration, used both by the get response and by the set request. It groups
    /// nested sections (server, alarm pushes, registration, serial, IP list, CA) with three plain
    /// int settings.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSHttpCfgPackageBody
    {
        public ZSHttpCfgPackageBody()
        {
        }

        /// <summary>
        /// Only CenterServer, CsAlarmGioin and CsAlarmPlate are created. CsDevReg, CsSerial,
        /// HttpIPExt and SslCa stay null, and OfflineStatus, RepushNums and ServPollStatus stay 0;
        /// none are marked EmitDefaultValue = false, so they are still serialized with those
        /// values.
        /// </summary>
        public ZSHttpCfgPackageBody(string hostname, int port,
            int enableGioin, string gioinUri,
            int enablePlate, string plateUri)
        {
            CenterServer = new ZSHttpCfgPackageBodyCenterServer(hostname, port);

            CsAlarmGioin = new ZSHttpCfgPackageBodyCsAlarmGioin(enableGioin, gioinUri);

            CsAlarmPlate = new ZSHttpCfgPackageBodyCsAlarmPlate(enablePlate, plateUri);
        }

        [System.Runtime.Serialization.DataMember(Name = "centerserver")]
        public ZSHttpCfgPackageBodyCenterServer CenterServer { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "cs_alarm_gioin")]
        public ZSHttpCfgPackageBodyCsAlarmGioin CsAlarmGioin { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "cs_alarm_plate")]
        public ZSHttpCfgPackageBodyCsAlarmPlate CsAlarmPlate { get; set; }

        /// <summary>
        /// Stays null unless assigned, because neither constructor of this body creates it.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "cs_dev_reg")]
        public ZSHttpCfgPackageBodyCsDevReg CsDevReg { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "cs_serial")]
        public ZSHttpCfgPackageBodyCsSerial CsSerial { get; set; }

        /// <summary>
        /// The property type keeps its ZSSetDevPassReqPackage prefix even though it is declared for
        /// this HTTP body.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "http_ip_ext")]
        public ZSSetDevPassReqPackageBodyHttpIPExt HttpIPExt { get; set; }

        /// <summary>
        /// These int settings have no default in code and go out as 0 unless set.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "offline_status")]
        public int OfflineStatus { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "repush_nums")]
        public int RepushNums { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "serv_poll_status")]
        public int ServPollStatus { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ssl_ca")]
        public ZSSetDevPassReqPackageBodySslCa SslCa { get; set; }
    }

    /// <summary>
    /// Address and connection settings for the HTTP server the device pushes to.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSHttpCfgPackageBodyCenterServer
    {
        /// <summary>
        /// Sets HttpTimeout to 60, which lies inside the documented 1~600 range, and SslPort to
        /// 443. EnableSsl and Port are not set here, so they start at 0.
        /// </summary>
        public ZSHttpCfgPackageBodyCenterServer()
        {
            HttpTimeout = 60;
            SslPort = 443;
        }

        public ZSHttpCfgPackageBodyCenterServer(string hostname, int port)
            : this()
        {
            HostName = hostname;
            Port = port;
        }

        /// <summary>
        /// 【选填】是否开启https支持，0：http 1：https
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "enable_ssl")]
        public int EnableSsl { get; set; }

        /// <summary>
        /// 【选填】http 服务器地址
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "hostname")]
        public string HostName { get; set; }

        /// <summary>
        /// 【选填】HTTP连接超时时间，取值1~600  默认60
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "http_timeout")]
        public int HttpTimeout { get; set; }

        /// <summary>
        /// 【选填】http 服务器端口    HTTP默认80
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "port")]
        public int Port { get; set; }

        /// <summary>
        /// 【选填】https 服务器端口   HTTPS默认443
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ssl_port")]
        public int SslPort { get; set; }
    }

    /// <summary>
    /// Push switch plus a relative URI under "cs_alarm_gioin".
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSHttpCfgPackageBodyCsAlarmGioin
    {
        public ZSHttpCfgPackageBodyCsAlarmGioin()
        {
        }

        /// <summary>
        /// Stores both values unchanged. Enable is an int, so values other than 0 and 1 are not
        /// rejected here.
        /// </summary>
        public ZSHttpCfgPackageBodyCsAlarmGioin(int enable, string uri)
        {
            Enable = enable;
            Uri = uri;
        }

        /// <summary>
        /// 【选填】推送开关，0：关 1：开
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "enable")]
        public int Enable { get; set; }

        /// <summary>
        /// 【选填】白名单推送url(相对路径)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "uri")]
        public string Uri { get; set; }
    }

    /// <summary>
    /// Plate push section. Only Enable and Uri can be set by a constructor.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSHttpCfgPackageBodyCsAlarmPlate
    {
        public ZSHttpCfgPackageBodyCsAlarmPlate()
        {

        }

        /// <summary>
        /// BigImg, SmallImg, PlateRltLevel and Retransmission are not parameters and stay 0, which
        /// matches the "off" or lowest values in their docs.
        /// </summary>
        public ZSHttpCfgPackageBodyCsAlarmPlate(int enable, string uri)
        {
            Enable = enable;
            Uri = uri;
        }

        /// <summary>
        /// [非必须]是否传输车牌识别大图，0不传输，1传输，默认为0
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "big_img")]
        public int BigImg { get; set; }

        /// <summary>
        /// [非必须]是否启用推送报警开关，0关闭 1启用
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "enable")]
        public int Enable { get; set; }

        /// <summary>
        /// [非必须]推送的结果的准确度等级[0~5]
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "plate_rlt_level")]
        public int PlateRltLevel { get; set; }

        /// <summary>
        /// [非必须]是否重传   0不重传(默认)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "retransmission")]
        public int Retransmission { get; set; }

        /// <summary>
        /// [非必须]是否传输车牌识别小图，0不传输，1传输，默认为0
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "small_img")]
        public int SmallImg { get; set; }

        /// <summary>
        /// [非必须]推送url(相对路径)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "uri")]
        public string Uri { get; set; }
    }

    /// <summary>
    /// Registration push section with the same enable-and-URI shape as the alarm sections.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSHttpCfgPackageBodyCsDevReg
    {
        public ZSHttpCfgPackageBodyCsDevReg()
        {
        }

        /// <summary>
        /// Copies both arguments unchanged. Nothing in this file calls this constructor.
        /// </summary>
        public ZSHttpCfgPackageBodyCsDevReg(int enable, string uri)
        {
            Enable = enable;
            Uri = uri;
        }

        /// <summary>
        /// [非必填] 推送开关，0：关 1：开
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "enable")]
        public int Enable { get; set; }

        /// <summary>
        /// [非必填]推送url(相对路径)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "uri")]
        public string Uri { get; set; }
    }

    /// <summary>
    /// Serial push section. It declares no constructors, so only the implicit parameterless one
    /// exists and both members start at 0 and null.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSHttpCfgPackageBodyCsSerial
    {
        /// <summary>
        /// [非必填]推送开关，0：关 1：开
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "enable")]
        public int Enable { get; set; }

        /// <summary>
        /// [非必填]推送url(相对路径)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "uri")]
        public string Uri { get; set; }
    }

    /// <summary>
    /// List of extra IP strings under "ip_ext". It is null unless assigned, and no length or format
    /// is enforced.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSSetDevPassReqPackageBodyHttpIPExt
    {
        [System.Runtime.Serialization.DataMember(Name = "ip_ext")]
        public String[] IPExt { get; set; }
    }

    /// <summary>
    /// CA settings for the HTTP body, made of two 0/1 ints.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZSSetDevPassReqPackageBodySslCa
    {
        public ZSSetDevPassReqPackageBodySslCa()
        {
        }

        /// <summary>
        /// Stores the two flags as given, without range checks.
        /// </summary>
        public ZSSetDevPassReqPackageBodySslCa(int caEnable, int caFileExist)
        {
            CaEnable = caEnable;
            CaFileExist = caFileExist;
        }

        /// <summary>
        /// [非必填] 是否启用CA ， 0： 关闭  1：启动
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ca_enable")]
        public int CaEnable { get; set; }

        /// <summary>
        /// [非必填] CA文件上传 0：无  1：有   
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ca_file_exist")]
        public int CaFileExist { get; set; }
    }

    /// <summary>
    /// Response to get_http_cfg. Its body has the same type as the one ZSSetHttpCfgReqPackage
    /// sends.
    /// </summary>
    public class ZSGetHttpCfgResPackage : ZSResPackage
    {
        public const string CMD_CODE = "get_http_cfg";

        public ZSGetHttpCfgResPackage() : base() { this.Cmd = CMD_CODE; }

        public override string GetPackageName()
        {
            return "获取Http推送配置";
        }

        /// <summary>
        /// Null when the incoming message has no "body" key.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "body")]
        public ZSHttpCfgPackageBody Body { get; set; }
    }

    /// <summary>
    /// Response to set_http_cfg, with no members beyond the base response.
    /// </summary>
    public class ZSSetHttpCfgResPackage : ZSResPackage
    {
        public const string CMD_CODE = "set_http_cfg";

        public ZSSetHttpCfgResPackage() : base() { this.Cmd = CMD_CODE; }

        public override string GetPackageName()
        {
            return "设置Http推送配置";
        }
    }

    #endregion

    #region 设置语音配置

    /// <summary>
    /// Request to write the voice settings, with the values carried in Body.
    /// </summary>
    public class ZSSetSoundConfigReqPackage : ZSReqPackage
    {
        public const string CMD_CODE = "set_voice_cfg";

        public ZSSetSoundConfigReqPackage()
            : base()
        {
            this.Cmd = CMD_CODE;
            this.ReqRes = 0;
        }

        /// <summary>
        /// Chains to this() for Cmd and ReqRes, then builds the body from the voice type and volume
        /// in that argument order.
        /// </summary>
        public ZSSetSoundConfigReqPackage(int voiceType, int volume)
            : this()
        {
            Body = new ZSSoundConfigPackageBody(voiceType, volume);
        }

        public override string GetPackageName()
        {
            return "设置语音配置";
        }

        /// <summary>
        /// Serialized as "body". It stays null if only the parameterless constructor is used.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "body")]
        public ZSSoundConfigPackageBody Body { get; set; }
    }

    #endregion
}
