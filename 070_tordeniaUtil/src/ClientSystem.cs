namespace tordenia.Util
{
    /// <summary>
    /// Values count up from 0, so WxMini is 4, while Other is fixed at 99.
    /// </summary>
    public enum ClientSystem : int
    {
        CATone=0,
        WX,
        Ali,
        CAToneAdmin,
        WxMini,
        Other=99,
        // names the CATone web pages (089) use: "from" absent or 0 is the car-owner app/web, 3 the admin back office
        Android = CATone,
        App = CATone,
        Wechat = WX,
        Weixin = WX,
        WeiXin = WX,
        WxPay = WX,
        Alipay = Ali,
        AliPay = Ali,
        Admin = CAToneAdmin,
        Desktop = CAToneAdmin,
        Web = CAToneAdmin,
        // the names the site's pages (033) give the car-owner app (native and H5), WeChat, Alipay and the desktop browser
        IPhone = CATone, IPad = CATone, iPad = CATone, Pad = CATone, IOS = CATone, IOS_APP = CATone, AndroidPhone = CATone,
        AppAndroid = CATone, HTML5Android = CATone, HTML5iOS = CATone, Mobile = CATone, MobilePhone = CATone, APP = CATone,
        WeChat = WX,
        ALIPAY = Ali, ALI_PAY = Ali, APLiPay = Ali,
        PC = CAToneAdmin, 电脑 = CAToneAdmin, Browser = CAToneAdmin, WebBrowser = CAToneAdmin, AdminWeb = CAToneAdmin,
        // debugging client: UserUtil.CheckLoginInfo lets it pass without a login
        DEBUG = 100,
        // the site's pages (033) name these too: app builds under other names, the web site, and "unknown" for Other
        ANDROID_APP = CATone, AndorzApp = CATone, Mobile_REST = CATone, Imobile = CATone, WXApp = WX, WEB = CAToneAdmin, WebSite = CAToneAdmin,
        UNKNOWN = Other, owner = CATone,
        // clients the site's pages (033) tell apart that no number stands for anywhere in the tree, so they follow on
        STANDALONE = 101, None, DDZhushou, Touch, NtalkerClient, ECSClient, Jiaxing, Carcard, CATONE_UMS, AppParkHandler, AppHandler,
        YuePiaoTerminal, Winform, Service, Cloud, CaSwingClient, CaExtender, CHINA_POST, C, AlipayNotice,
    }
}
