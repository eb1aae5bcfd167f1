/*
 * Gives names to integer error codes, so a numeric errcode can be cast to a member or compared
 * with one. Every value is set explicitly, so the order of declaration and the gaps between
 * numbers carry no meaning; SystemError (61450) is listed after 61457 and keeps its own value.
 * Each member has a distinct value, so ToString on a listed code gives a single name, and an
 * unlisted integer cast to this type keeps its number but has no name.
 */
namespace tordenia.WXServices
{
    /// <summary>
    /// Success is 0, the value the access token manager checks ErrCode against; Busy at -1 is the
    /// only negative member.
    /// </summary>
    public enum WXGlobalErrCode
    {
        // 系统繁忙
        Busy = -1,
        // 请求成功
        Success = 0,

        /// <summary>
        /// Has no description here and its name is used as it stands; it opens the 400xx codes.
        /// </summary>
        GetAccessTokenErr = 40001,

        // 不合法的凭证类型
        InvalidTokenType = 40002,
        // 不合法的OpenID
        InvalidOpenID = 40003,
        // 不合法的媒体文件类型
        InvalidMediaFileType = 40004,
        // 不合法的文件类型
        InvalidFileType = 40005,
        // 不合法的文件大小
        InvalidFileSize = 40006,
        // 不合法的媒体文件id
        InvalidMediaFileID = 40007,
        // 不合法的消息类型
        InvalidMsgType = 40008,
        // 不合法的图片文件大小
        InvalidPicFileSize = 40009,
        // 不合法的语音文件大小
        InvalidVoiceFileSize = 40010,
        // 不合法的视频文件大小
        InvalidVideoFileSize = 40011,
        // 不合法的缩略图文件大小
        InvalidThumbnailFileSize = 40012,
        // 不合法的APPID
        InvalidAppID = 40013,
        // 不合法的 access_token 此错误代码已废弃；不存在 invalid access_token 返回码
        InvalidAccessToken = 40014,
        // 不合法的菜单类型
        InvalidMenuType = 40015,
        // 不合法的按钮个数
        InvalidButtonNum = 40016,
        // 不合法的按钮个数
        InvalidButtonNum2 = 40017,
        // 不合法的按钮名字长度
        InvalidButtonNameLength = 40018,
        // 不合法的按钮KEY长度
        InvalidButtonKeyLength = 40019,
        // 不合法的按钮URL长度
        InvalidButtonUrlLength = 40020,
        // 不合法的菜单版本号
        InvalidMenuVersion = 40021,
        // 不合法的子菜单级数
        InvalidSubMenuLevelNum = 40022,
        // 不合法的子菜单按钮个数
        InvalidSubMenuButtonNum = 40023,
        // 不合法的子菜单按钮类型
        InvalidSubMenuButtonType = 40024,
        // 不合法的子菜单按钮名字长度
        InvalidSubMenuButtonNameLength = 40025,
        // 不合法的子菜单按钮KEY长度
        InvalidSubMenuButtonKeyLength = 40026,
        // 不合法的子菜单按钮URL长度
        InvalidSubMenuButtonUrlLength = 40027,
        // 不合法的自定义菜单使用用户
        InvalidUserForMenu = 40028,
        // 不合法的oauth_code
        InvalidOauthCode = 40029,
        // 不合法的refresh_token
        InvalidRefreshToken = 40030,
        // 不合法的openid列表
        InvalidOpenIDList = 40031,
        // 不合法的openid列表长度
        InvalidOpenIDListLength = 40032,
        // 不合法的请求字符，不能包含\\uxxxx格式的字符
        InvalidRequestChars = 40033,
        // 不合法的参数
        InvalidParameters = 40035,
        // 不合法的请求格式
        InvalidRequestFormat = 40038,
        // 不合法的URL长度
        InvalidUrlLength = 40039,
        // 不合法的分组id
        InvalidGroupID = 40050,
        // 分组名字不合法
        InvalidGroupName = 40051,
        // 分组名字不合法
        InvalidGroupName2 = 40117,
        // media_id大小不合法
        InvalidMediaIDSize = 40118,
        // button类型错误
        ButtonTypeErr = 40119,
        // button类型错误
        ButtonTypeErr2 = 40120,
        // 不合法的media_id类型
        InvalidMediaIDType = 40121,
        // 缺少access_token参数
        NoParamAccessToken = 41001,
        // 缺少appid参数
        NoParamAppID = 41002,
        // 缺少refresh_token参数
        NoParamRefreshToken = 41003,
        // 缺少secret参数
        NoParamSecret = 41004,
        // 缺少多媒体文件数据
        NoMediaData = 41005,
        // 缺少media_id参数
        NoParamMediaID = 41006,
        // 缺少子菜单数据
        NoSubMenuData = 41007,
        // 缺少oauth code
        NoOauthCode = 41008,
        // 缺少openid
        NoOpenID = 41009,
        // access_token超时
        TimeoutForAccessToken = 42001,
        // refresh_token超时
        TimeoutForRefreshToken = 42002,
        // oauth_code超时
        TimeoutOauthCode = 42003,
        // 需要GET请求
        NeedGetRequest = 43001,
        // 需要POST请求
        NeedPostRequest = 43002,
        // 需要HTTPS请求
        NeedHttpsRequest = 43003,
        // 需要接收者关注
        NeedReceiverSubscribe = 43004,
        // 需要好友关系
        NeedFriendRelation = 43005,
        // 多媒体文件为空
        IsNullMediaFile = 44001,
        // POST的数据包为空
        IsNullPostData = 44002,
        // 图文消息为空
        IsNullImageMsg = 44003,
        // 文本消息为空
        IsNullTextMsg = 44004,
        // 多媒体文件大小超过限制
        MoreMediaFileSize = 45001,
        // 消息内容超过限制
        MoreMsgContent = 45002,
        // 标题字段超过限制
        MoreSubjectContent = 45003,
        // 描述字段超过限制
        MoreDescContent = 45004,
        // 链接字段超过限制
        MoreLinkContent = 45005,
        // 图片链接字段超过限制
        MoreImageLinkContent = 45006,
        // 语音播放时间超过限制
        MoreTimeForVoicePlay = 45007,
        // 图文消息条数超过限制
        MoreImageMsgContent = 45008,
        // 接口调用超过限制
        MoreInterfaceInvoke = 45009,
        // 创建菜单个数超过限制
        MoreMenuNum = 45010,
        // 回复时间超过限制
        TimeoutForResponse = 45015,
        // 系统分组，不允许修改
        NoAllowEditSystemGroup = 45016,
        // 分组名字过长
        MoreGroupNameLength = 45017,
        // 分组数量超过上限
        MoreGroupNumber = 45018,
        // 不存在媒体数据
        NoExistMediaNum = 46001,
        // 不存在的菜单版本
        NoExistMenuVersion = 46002,
        // 不存在的菜单数据
        NoExistMenuData = 46003,
        // 不存在的用户
        NoExistUser = 46004,
        // 解析JSON/XML内容错误
        ParseErrForJsonORXml = 47001,
        // api功能未授权
        NoAuthForApiFunction = 48001,
        // 用户未授权该api
        NoAuthForApiInterface = 50001,
        // 参数错误
        InvalidParameter = 61451,
        // 无效客服账号
        InvalidKFAccount = 61452,
        // 客服账号已存在
        ExsitedKFAccount = 61453,
        // 客服账号名长度超过限制 
        InvalidKFAccountLength = 61454,
        // 客服账号名包含非法字符
        IllegalCharacterInInvalidKFAccount = 61455,
        // 客服账号个数超过限制
        MoreKFAccountCount = 61456,
        //  无效头像文件类型
        InvalidPicType = 61457,
        // 系统错误
        SystemError = 61450,
        //日志时间错误，开始时间不能小于今天
        InvalidDateFormat = 61500,
        //日志时间错误，时间区间大于7天（或大于30天）
        InvalidDateRange = 61501,

        /// <summary>
        /// Opens a separate block in the 9001xxx range, far above the 400xx to 615xx codes, so its
        /// values never collide with them. These members have no descriptions, so their names are
        /// the only guide.
        /// </summary>
        InvalidPostParameters = 9001001,
        UnavailableRemoteServices = 9001002,
        InvalidTicket = 9001003,
        GetYUserFailed = 9001004,
        GetBusinessManFailed = 9001005,
        GetOpenIDFailed = 9001006,
        NoUploadFile = 9001007,
        /// <summary>
        /// Distinct from InvalidMediaFileType (40004) and InvalidFileSize (40006) in spite of the
        /// similar names; a switch on one value does not match the other.
        /// </summary>
        InvalidUploadMediaFileType = 9001008,
        InvalidUploadMediaFileSize = 9001009,
        UploadFailed = 9001010,
        /// <summary>
        /// Numbering jumps from 9001010 to 9001020, so 9001011 to 9001019 have no member.
        /// </summary>
        InvalidAccount = 9001020,
        TooLittleActivedDevices = 9001021,
        InvalidDeviceAppNum = 9001022,
        DeviceAuditing = 9001023,
        MoreSearchedDeciceNum = 9001024,
        InvalidDeviceID = 9001025,
        InvalidPageID = 9001026,
        InvalidPageParameter = 9001027,
        MoreDeletedPageIDNum = 9001028,
        AppliedPage = 9001029,
        MoreSearchedPageIDNum = 9001030,
        InvalidTimeRange = 9001031,
        ErrSaveBindingRelationBetweenDeviceAndPage = 9001032,
        InvalidShopID = 9001033,
        MoreDeviceRemarkLength = 9001034,
        InvalidDeviceAppParameter = 9001035,
        /// <summary>
        /// The highest value in the enum, well within the default int underlying type.
        /// </summary>
        InvalidSearchBeginValue = 9001036
    }
}
