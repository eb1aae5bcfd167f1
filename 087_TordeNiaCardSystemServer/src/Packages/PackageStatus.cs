namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 包状态
    /// </summary>
    public enum PackageStatus
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 1,

        /// <summary>
        /// 失败
        /// </summary>
        Failed = 0,

        /// <summary>
        /// 头部错误
        /// </summary>
        HeadError = 11,

        /// <summary>
        /// 正文数据长度错误
        /// </summary>
        LengthError = 12,

        /// <summary>
        /// 正文数据错误
        /// </summary>
        BodyFieldError = 13,

        /// <summary>
        /// 接受扩展信息错误
        /// </summary>
        ReceiveExtInfoError = 14,

        /// <summary>
        /// 公钥不存在
        /// </summary>
        PublicKeyNotExist = 15,

        /// <summary>
        /// 正文解析失败
        /// </summary>
        BodyParseError = 16,

        /// <summary>
        /// 泊位编号不存在
        /// </summary>
        ParkIDNotExist = 17,

        /// <summary>
        /// 密码错误
        /// </summary>
        InvalidPassword = 18,

        /// <summary>
        /// 未登陆
        /// </summary>
        NoLogin = 19,

        /// <summary>
        /// 尾部错误
        /// </summary>
        FooterError = 20,

        /// <summary>
        /// 无效的XOR
        /// </summary>
        InvalidXOR = 21,

        /// <summary>
        /// 无效的SUM
        /// </summary>
        InvalidSUM = 22,

        /// <summary>
        /// 不支持的命令
        /// </summary>
        NotSupportCmd = 23,


        /// <summary>
        /// 空的SN编号
        /// </summary>
        EmptySerialNo = 24,


        /// <summary>
        /// 空的blob
        /// </summary>
        EmptyFaceAndCard = 25,


        /// <summary>
        /// 空的PerID
        /// </summary>
        EmptyPerID = 26,

        /// <summary>
        /// 空的IP
        /// </summary>
        EmptyIP=27,


        /// <summary>
        /// 空的旧密码
        /// </summary>
        EmptyOldPsw = 28,

        /// <summary>
        /// 空的新密码
        /// </summary>
        EmptyNewPsw = 29,


        /// <summary>
        /// 空的请求
        /// </summary>
        EmptyRequest = 30,

        /// <summary>
        /// 没有响应
        /// </summary>
        NoResponse=31,


        /// <summary>
        /// 空的密码
        /// </summary>
        EmptyPsw=32,

        /// <summary>
        /// 空的人员信息
        /// </summary>
        EmptyPerson=33,

        /// <summary>
        /// 时间范围规则ID不存在
        /// </summary>
        EmptyTimezoneRuleID = 40,

        /// <summary>
        /// 远程图片下载失败
        /// </summary>
        ImgDownloadFailed = 50,

        /// <summary>
        /// 快照抓拍失败
        /// </summary>
        ImgSnapFailed = 51,

        /// <summary>
        /// 获取序列号失败
        /// </summary>
        SerialNoGetFailed=60
    }
}
