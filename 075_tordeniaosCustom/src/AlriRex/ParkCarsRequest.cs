using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.AlriRex {
    /// <summary>
    /// Vehicle entry or exit record; the DataMember names must match the remote field names
    /// exactly, including their lower-case first letter.
    /// </summary>
    [DataContract]
    public class ParkCarsRequest {
        /// <summary>
        /// The trailing notes on these fields give the remote side's required constants and
        /// formats; the constructor does not set Uid, so callers must.
        /// </summary>
        private string _uid; // UID    恒定值，上传必须传270001305
        private string _areaCode; // areaCode    恒定值，上传必须传2122
        private string _parkType; // parkType    恒定值，上传必须传80
        private string _parkName; // parkName    停车场名,需url编码gb2312（反编码版本14404 及以上使用此字段上传）
        private string _carNo; // carNo    车牌号 （京A0001 蓝， 京A0001 白， 京A0001 黑， 京A0001 黄， 京A0001 渐变绿， 京A0001 黄绿）
        private string _entryTime; // entryTime    入场时间(registTime) yyyy-MM-dd HH:mm:ss
        private string _leaveTime; // leaveTime    离场时间(leaveTime)yyyy-MM-dd HH:mm:ss
        private string _type; // type    上传类型
        //入场信息type
        //入场信息,带图片(注意：如无图片，类型会改成 InRaw)
        //InWithOutPic（无图片，反编码版本14402 及以上使用此字段上传）
        //出场信息type
        //InFromRegist
        //InFromOut（进出记录存在，反编码版本14402 及以上使用此字段上传）
        //出场信息,带图片
        //OutWithOutPic（无图片，反编码版本14402 及以上使用此字段上传）
        private string _releaseType; // releaseType    放行方式
        //入场信息出入口Type（废弃，请使用entryDevice、leaveDevice）
        //LM_JC_AUTO，系统自动放行
        //LM_JC_OBSTRUCT_AUTO,道闸自动放行 （测试需要必须传
        //LM_JC_OBSTRUCT_MANUAL,道闸手动放行
        //LM_JC_OBSTRUCT_REMOTE，道闸远程放行
        //LM_JC_OBSTRUCT_FORCE，道闸强制放行
        //LM_JC_MANUAL,人工放行
        //LM_JC_MANUAL_RATIONALITY,人工放行（正常免费）
        //LM_JC_MANUAL_CASHPAY,人工放行（现金支付）
        //LM_JC_MANUAL_ELECTRONPAY,人工放行（电子支付）
        //LM_JC_MANUAL_MONTHLY,人工放行（月卡支付）
        //LM_JC_CLOUD，校验通过
        //出场信息Type（废弃，请使用entryDevice、leaveDevice）
        //LM_JC_AUTO，系统自动放行
        //LM_JC_OBSTRUCT_AUTO,道闸自动放行 （测试需要必须传
        //LM_JC_OBSTRUCT_MANUAL,道闸手动放行
        //LM_JC_OBSTRUCT_REMOTE，道闸远程放行
        //LM_JC_OBSTRUCT_FORCE，道闸强制放行
        //LM_JC_OBSTRUCT_OVTIME,道闸开闸操作
        //LM_JC_MANUAL,人工放行
        //LM_JC_MANUAL_RATIONALITY,人工放行（正常免费）
        //LM_JC_MANUAL_CASHPAY,人工放行（现金支付）
        //LM_JC_MANUAL_ELECTRONPAY,人工放行（电子支付）
        //LM_JC_MANUAL_MONTHLY,人工放行（月卡支付）
        //LM_JC_CLOUD,校验通过
        private string _entryDevice; // entryDevice    进场出入口设备编码(注意：在组合Url时使用HttpUtil.UrlEncode编码再传入entryDevice值，后台使用时请解码)   D                                                                              1（非定制版本，不需要必须传）
        /// <summary>
        /// Both device codes are expected to be URL-encoded when placed in a URL, and the receiving
        /// side decodes them.
        /// </summary>
        private string _leaveDevice; // leaveDevice    出场出入口设备编码(注意：在组合Url时使用HttpUtil.UrlEncode编码再传入leaveDevice值，后台使用时请解码)    D                                                                           1（非定制版本，不需要必须传）
        /// <summary>
        /// Produced once in the constructor; changing other fields afterwards does not recompute
        /// it.
        /// </summary>
        private string _sign; // sign    签名
        /// <summary>
        /// Presets the fields that are the same for every upload so callers only set the plate,
        /// times, type and devices.
        /// </summary>
        public ParkCarsRequest() {
            // Set to empty although the field note asks for a fixed value; callers that need it
            // must overwrite ParkType.
            ParkType = "";
            // AreaCode comes from AlriRexConfig rather than from the constant written in the
            // field note.
            AreaCode = Custom.AlriRex.AlriRexConfig.AreaCode;
            // The park name is URL-encoded with GB2312 here, so assigning ParkName later must pass
            // an already encoded value or the remote side receives raw text.
            ParkName = Util.HttpHelper.UrlEncode(Custom.AlriRex.AlriRexConfig.ParkName,
                System.Text.Encoding.GetEncoding("GB2312"));
            // The signature is taken from AlriRexUtil without any of this record's values, so it
            // does not vary with the plate or times.
            Sign = AlriRexUtil.GetSign();
        }

        #region Public Properties

        /// <summary>
        /// UID
        /// string
        /// 恒定值，上传必须传270001305
        /// </summary>
        [DataMember(Name = "UID")]
        public string Uid {
            get => _uid;
            set => _uid = value;
        }

        /// <summary>
        /// areaCode
        /// string
        /// 恒定值，上传必须传2122
        /// </summary>
        [DataMember(Name = "areaCode")]
        public string AreaCode {
            get => _areaCode;
            set => _areaCode = value;
        }

        /// <summary>
        /// parkType
        /// string
        /// 恒定值，上传必须传80
        /// </summary>
        [DataMember(Name = "parkType")]
        public string ParkType {
            get => _parkType;
            set => _parkType = value;
        }

        /// <summary>
        ///     停车场名
        /// string
        /// 停车场名,需url编码gb2312
        /// （反编码版本14404
        /// 及以上使用此字段上传）
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName {
            get => _parkName;
            set => _parkName = value;
        }

        /// <summary>
        ///     车牌号
        /// string
        /// 车牌号 （京A0001
        /// 蓝， 京A0001 白，
        /// 京A0001 黑， 京A0001
        /// 黄， 京A0001 渐变绿，
        /// 京A0001 黄绿）
        /// </summary>
        [DataMember(Name = "carNo")]
        public string CarNo {
            get => _carNo;
            set => _carNo = value;
        }

        /// <summary>
        ///     入场时间
        /// string
        /// 入场时间(registTime)
        /// yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "entryTime")]
        public string EntryTime {
            get => _entryTime;
            set => _entryTime = value;
        }

        /// <summary>
        ///     离场时间
        /// string
        /// 离场时间(leaveTime)
        /// yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "leaveTime")]
        public string LeaveTime {
            get => _leaveTime;
            set => _leaveTime = value;
        }

        /// <summary>
        ///     上传类型
        /// string
        /// 入场信息type
        /// 入场信息,带图片(注
        /// 意：如无图片，类型会改成 InRaw)
        /// InWithOutPic（无图
        /// 片，反编码版本14402
        /// 及以上使用此字段上传）
        /// 出场信息type
        /// InFromRegist
        /// InFromOut（进出记录
        /// 存在，反编码版本14402
        /// 及以上使用此字段上传）
        /// 出场信息,带图片
        /// OutWithOutPic（无图
        /// 片，反编码版本14402
        /// 及以上使用此字段上传）
        /// </summary>
        [DataMember(Name = "type")]
        public string Type {
            get => _type;
            set => _type = value;
        }

        /// <summary>
        ///     放行方式
        /// string
        /// 入场信息出入口
        /// Type（废弃，请使用
        /// entryDevice、
        /// leaveDevice）
        /// LM_JC_AUTO，系统自动放行
        /// LM_JC_OBSTRUCT_AUTO,道闸
        /// 自动放行
        /// （测试需要必须传）
        /// LM_JC_OBSTRUCT_MANUAL,道
        /// 闸手动放行
        /// LM_JC_OBSTRUCT_REMOTE，道
        /// 闸远程放行
        /// LM_JC_OBSTRUCT_FORCE，道
        /// 闸强制放行
        /// LM_JC_MANUAL,人工放行
        /// LM_JC_MANUAL_RATIONALIT
        /// Y,人工放行（正常免费）
        /// LM_JC_MANUAL_CASHPAY,人
        /// 工放行（现金支付）
        /// LM_JC_MANUAL_ELECTRONPAY
        /// ,人工放行（电子支付）
        /// LM_JC_MANUAL_MONTHLY,人工
        /// 放行（月卡支付）
        /// LM_JC_CLOUD，校验通过
        /// 出场信息Type（废弃，请使
        /// 用entryDevice、
        /// leaveDevice）
        /// LM_JC_AUTO，系统自动放行
        /// LM_JC_OBSTRUCT_AUTO,道闸
        /// 自动放行
        /// （测试需要必须传）
        /// LM_JC_OBSTRUCT_MANUAL,道
        /// 闸手动放行
        /// LM_JC_OBSTRUCT_REMOTE，道
        /// 闸远程放行
        /// LM_JC_OBSTRUCT_FORCE，道
        /// 闸强制放行
        /// LM_JC_OBSTRUCT_OVTIME,道
        /// 闸开闸操作
        /// LM_JC_MANUAL,人工放行
        /// LM_JC_MANUAL_RATIONALIT
        /// Y,人工放行（正常免费）
        /// LM_JC_MANUAL_CASHPAY,人
        /// 工放行（现金支付）
        /// LM_JC_MANUAL_ELECTRONPAY
        /// ,人工放行（电子支付）
        /// LM_JC_MANUAL_MONTHLY,人工
        /// 放行（月卡支付）
        /// LM_JC_CLOUD,校验通过
        /// </summary>
        [DataMember(Name = "releaseType")]
        public string ReleaseType {
            get => _releaseType;
            set => _releaseType = value;
        }

        /// <summary>
        ///     进场出入口设备编码
        /// string
        /// 进场出入口设备编码
        /// (注意：在组合Url时使用
        /// HttpUtil.UrlEncode编码
        /// 再传入entryDevice值，
        /// 后台使用时请解码)
        /// </summary>
        [DataMember(Name = "entryDevice")]
        public string EntryDevice {
            get => _entryDevice;
            set => _entryDevice = value;
        }

        /// <summary>
        ///     出场出入口设备编码
        /// string
        /// 出场出入口设备编码
        /// (注意：在组合Url时使用
        /// HttpUtil.UrlEncode编码
        /// 再传入leaveDevice值，
        /// 后台使用时请解码)
        /// </summary>
        [DataMember(Name = "leaveDevice")]
        public string LeaveDevice {
            get => _leaveDevice;
            set => _leaveDevice = value;
        }

        /// <summary>
        ///     签名
        /// string
        /// 签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign {
            get => _sign;
            set => _sign = value;
        }

        #endregion
    }
}
