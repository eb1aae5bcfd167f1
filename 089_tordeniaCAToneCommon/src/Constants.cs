/*
 * Turns message-type, payment-type, order, notification and SMS codes into the Chinese text shown
 * to users and operators. Each lookup method is a self-contained switch over one enum or integer
 * code, with no shared state and no call order. The methods differ on unknown input. The
 * message-type lookup throws. The payment-status, payment-type and SMS-type lookups return 未定义
 * (undefined). The order-status, notice-result and lock-status lookups return an empty string.
 * Callers that display these values should be ready for all three outcomes.
 */
using System;

namespace tordenia.CATone.Common
{
    /// <summary>
    /// 常量值
    /// </summary>
    public class Constants
    {
        #region 常量值

        /// <summary>
        /// reference: db.param表的 param_code
        /// </summary>
        public const string COMMON_Y = "Y";

        #endregion

        #region 常量

        /// <summary>
        /// URL 参数，旧的 url
        /// </summary>
        public const string URL_PARAM_OLDURL = "old";

        #endregion

        #region 类型和枚举值描述


        /// <summary>
        /// 根据消息类型获取消息类型描述
        /// </summary>
        /// <param name="msgType">消息类型</param>
        /// <returns>返回消息类型描述</returns>
        public static string GetMsgTypeName(WSModel.CatMsgType msgType)
        {
            // Starts empty, but every listed case overwrites it and the default throws, so the
            // empty string is never returned.
            string msgTypeName = "";
            // Any CatMsgType value not listed below reaches the default and throws, including an
            // int cast to the enum that names no member.
            switch (msgType)
            {
                // Tip has no name of its own and is shown as 所有 (all).
                case WSModel.CatMsgType.Tip:
                    msgTypeName = "所有";
                    break;
                case WSModel.CatMsgType.WelcomeMsg:
                    msgTypeName = "欢迎消息";
                    break;
                case WSModel.CatMsgType.ParkResvSuccess:
                    msgTypeName = "停车预约成功通知";
                    break;
                case WSModel.CatMsgType.ParkFeeSuccess:
                    msgTypeName = "停车缴费成功通知";
                    break;
                case WSModel.CatMsgType.MemberCardFeeSuccess:
                    msgTypeName = "会员卡缴费成功通知";
                    break;
                case WSModel.CatMsgType.StoreCardRechargeSuccess:
                    msgTypeName = "储值卡充值成功通知";
                    break;
                case WSModel.CatMsgType.PmFeeSuccess:
                    msgTypeName = "物业缴费成功通知";
                    break;
                case WSModel.CatMsgType.Complaint:
                    msgTypeName = "投诉报修通知";
                    break;
                case WSModel.CatMsgType.MemberCardFeeRemind:
                    msgTypeName = "会员卡缴费提醒";
                    break;
                case WSModel.CatMsgType.PmFeeRemind:
                    msgTypeName = "物业缴费提醒";
                    break;
                case WSModel.CatMsgType.LockParkingNotice:
                    msgTypeName = "锁车提醒";
                    break;
                case WSModel.CatMsgType.UnlockParkingNotice:
                    msgTypeName = "解锁提醒";
                    break;
                case WSModel.CatMsgType.SysNotice:
                    msgTypeName = "通知通告";
                    break;
                case WSModel.CatMsgType.DiscountMsg:
                    msgTypeName = "优惠信息通知";
                    break;
                case WSModel.CatMsgType.InviteMsg:
                    msgTypeName = "邀请消息";
                    break;
                case WSModel.CatMsgType.RequestConfirmInviteMsg:
                    msgTypeName = "请求确认邀请通知";
                    break;
                case WSModel.CatMsgType.AcceptInviteMsg:
                    msgTypeName = "接受邀请通知";
                    break;
                // Members with Chinese in their identifiers are matched like any other member.
                // Their display text is set separately and need not repeat the identifier, as this
                // case shows.
                case WSModel.CatMsgType.ParkResv发起缴费成功:
                    msgTypeName = "停车预约缴费成功通知";
                    break;
                // The visitor-order (访客预约) cases cover the application and both approval outcomes.
                // The guest-order (访客登记) cases below follow the same three-part pattern with their
                // own text.
                case WSModel.CatMsgType.VisitorOrder申请访客邀请单:
                    msgTypeName = "访客预约申请";
                    break;
                case WSModel.CatMsgType.VisitorOrder审批结果通知车主:
                    msgTypeName = "访客预约成功通知";
                    break;
                case WSModel.CatMsgType.VisitorOrder审批拒绝通知车主:
                    msgTypeName = "访客预约拒绝通知";
                    break;
                #region 2018-03-21 微信公众号改造
                // The region directive only groups lines for the editor; the cases inside it are
                // ordinary cases of the same switch.
                case WSModel.CatMsgType.GuestOrder申请访客登记单:
                    msgTypeName = "访客登记申请通知";
                    break;
                case WSModel.CatMsgType.GuestOrder审批结果通知车主:
                    msgTypeName = "访客登记成功通知";
                    break;
                case WSModel.CatMsgType.GuestOrder审批拒绝通知车主:
                    msgTypeName = "访客登记拒绝通知";
                    break;
                #endregion
                // YydZdj returns the same text as DiscountMsg, so the two types cannot be told
                // apart by their display name alone.
                case WSModel.CatMsgType.YydZdj:
                    msgTypeName = "优惠信息通知";
                    break;
                default:
                    // Throws with the parameter name msgType. A caller labelling many messages
                    // stops at the first unmapped type unless it catches the exception.
                    throw new ArgumentOutOfRangeException("msgType");
            }

            return msgTypeName;
        }

        /// <summary>
        /// 根据支付方式获取支付方式的描述
        /// </summary>
        /// <param name="payType">支付方式</param>
        /// @date      2016-07-06    增加万集ETC支付方式
        /// @date      2017-01-16    新增了很多支付渠道
        /// <returns>支付方式</returns>
        public static string GetPayTypeName(WSModel.PayType payType)
        {
            // Defaults to 未定义, the same text returned for PayType.UnDefined, so an unknown value
            // and an explicit UnDefined look identical to the caller.
            string name = "未定义";
            // Unlisted values fall to the default and keep the initial text, including ints cast
            // to PayType that name no member. Unlike the message-type lookup, nothing is thrown
            // here.
            switch (payType)
            {
                case WSModel.PayType.手机APP:
                    name = "手机APP";
                    break;
                case WSModel.PayType.UnDefined:
                    name = "未定义";
                    break;
                case WSModel.PayType.脱机时收费:
                    name = "脱机时收费";
                    break;
                case WSModel.PayType.现金支付:
                    name = "现金支付";
                    break;
                case WSModel.PayType.储值卡支付:
                    name = "储值卡支付";
                    break;
                case WSModel.PayType.银行卡支付:
                    name = "银行卡支付";
                    break;
                case WSModel.PayType.支付宝支付:
                    name = "支付宝支付";
                    break;
                case WSModel.PayType.羊城通支付:
                    name = "羊城通支付";
                    break;
                case WSModel.PayType.微信支付:
                    name = "微信支付";
                    break;
                case WSModel.PayType.预约支付:
                    name = "预约支付";
                    break;
                case WSModel.PayType.沪市通支付:
                    name = "沪市通支付";
                    break;
                case WSModel.PayType.第三方支付:
                    name = "第三方支付";
                    break;
                case WSModel.PayType.支付宝免密支付:
                    name = "支付宝免密支付";
                    break;
                case WSModel.PayType.先行后付:
                    name = "先行后付";
                    break;
                case WSModel.PayType.微信支付P:
                    name = "微信支付P";
                    break;
                case WSModel.PayType.支付宝支付P:
                    name = "支付宝支付P";
                    break;
                case WSModel.PayType.建设银行无感支付:
                    name = "建设银行无感支付";
                    break;
                case WSModel.PayType.建设银行龙支付:
                    name = "建设银行龙支付";
                    break;
                case WSModel.PayType.建设银行微信支付:
                    name = "建设银行微信支付";
                    break;
                case WSModel.PayType.建设银行支付宝支付:
                    name = "建设银行支付宝支付";
                    break;
                case WSModel.PayType.建设银行银联支付:
                    name = "建设银行银联支付";
                    break;
                case WSModel.PayType.银联无感支付:
                    name = "银联无感支付";
                    break;
                case WSModel.PayType.万集ETC支付:
                    name = "万集ETC支付";
                    break;
                case WSModel.PayType.威富通支付:
                    name = "威富通支付";
                    break;
                case WSModel.PayType.农业银行无感支付:
                    name = "农业银行无感支付";
                    break;
                case WSModel.PayType.农业银行主扫支付:
                    name = "农业银行主扫支付";
                    break;
                case WSModel.PayType.微信无感支付:
                    name = "微信无感支付";
                break;
                case WSModel.PayType.主扫支付P:
                    name = "主扫支付P";
                    break;
                case WSModel.PayType.杭州银行主扫支付:
                    name = "杭州银行主扫支付";
                    break;
                case WSModel.PayType.交通银行扫码支付:
                    name = "交通银行扫码支付";
                    break;
                // C# matches a switch by value, not by position, so this default still runs only
                // when none of the cases above or below it matches.
                default:
                    break;
                #region 特殊处理
                // Cases after the default are reachable like any others; the region only groups
                // them for the editor.
                case WSModel.PayType.中国银行支付:
                    name = "中国银行支付";
                    break;
                // Returns 招商银行支付 for this member; the displayed text comes only from this string,
                // not from the member name.
                case WSModel.PayType.平安付ECNY程序对接:
                    name = "招商银行支付";
                    break;
                    #endregion
                case WSModel.PayType.银联在线支付:
                    name = "银联在线支付";
                    break;
                case WSModel.PayType.银联全民付:
                    name = "银联全民付";
                    break;
                case WSModel.PayType.通联支付统一支付:
                    name = "通联支付统一支付";
                    break;
                case WSModel.PayType.招商银行聚合支付:
                    name = "招商银行聚合支付";
                    break;
                case WSModel.PayType.工商银行聚合支付:
                    name = "工商银行聚合支付";
                    break;
            }

            // Never null: either a matched name or the initial 未定义.
            return name;
        }

        /// <summary>
        /// 获取支付状态
        /// </summary>
        /// <param name="payStatus">支付状态</param>
        /// <returns>返回支付状态</returns>
        public static string GetPayStatusName(int payStatus)
        {
            // Codes other than -1, 0 and 1 keep this default; for example, GetPayStatusName(2)
            // returns 未定义.
            string payStatusName = "未定义";
            switch (payStatus)
            {
                // -1 means closed and no longer pursued (关闭,不再追缴). It is kept distinct from 0,
                // which is merely unpaid.
                case -1:
                    payStatusName = "关闭,不再追缴";
                    break;
                case 0:
                    payStatusName = "未支付";
                    break;
                case 1:
                    payStatusName = "已支付";
                    break;
                default:
                    break;
            }

            // Never null or empty: every path leaves either a named status or 未定义.
            return payStatusName;
        }

        /// <summary>
        /// 获取缴费订单状态
        /// </summary>
        /// <param name="orderStatus">订单状态</param>
        /// <returns>返回订单状态</returns>
        public static string GetOrderStatusName(WSModel.OrderStatus orderStatus)
        {
            // Starts empty and has no default branch, so any OrderStatus value not listed returns
            // an empty string rather than a placeholder or an exception.
            string orderStatusName = string.Empty;

            switch (orderStatus)
            {
                case WSModel.OrderStatus.等待缴费:
                    orderStatusName = "等待缴费";
                    break;
                case WSModel.OrderStatus.缴费成功:
                    orderStatusName = "缴费成功";
                    break;
                case WSModel.OrderStatus.取消缴费:
                    orderStatusName = "取消缴费";
                    break;
                case WSModel.OrderStatus.退款中:
                    orderStatusName = "退款中";
                    break;
                case WSModel.OrderStatus.退款成功:
                    orderStatusName = "退款成功";
                    break;
                case WSModel.OrderStatus.退款失败:
                    orderStatusName = "退款失败";
                    break;
            }

            // Unlisted states give an empty string, not null, so callers can concatenate the
            // result without a null check.
            return orderStatusName;
        }

        /// <summary>
        /// 获取通知停车场结果描述
        /// </summary>
        /// <param name="noticeParkResult">通知停车场结果状态</param>
        /// <returns>返回通知停车场结果描述</returns>
        public static string GetNoticeParkResultDesc(int noticeParkResult)
        {
            // Codes 0 to 5 are named; codes 3 to 5 describe automatic refunds rather than the
            // notice itself. Any other code, for example 6 or -1, returns an empty string.
            string noticeParkResultName = string.Empty;

            // The parameter is a plain int, so nothing at compile time restricts callers to the
            // named codes.
            switch (noticeParkResult)
            {
                case 0:
                    noticeParkResultName = "未通知";
                    break;
                case 1:
                    noticeParkResultName = "通知成功";
                    break;
                case 2:
                    noticeParkResultName = "通知失败";
                    break;
                case 3:
                    noticeParkResultName = "自动退款中";
                    break;
                case 4:
                    noticeParkResultName = "自动退款成功";
                    break;
                case 5:
                    noticeParkResultName = "自动退款失败";
                    break;
            }

            return noticeParkResultName;
        }

        /// <summary>
        /// 获取短信锁定状态
        /// </summary>
        /// <param name="smsObserveStatus">短信锁定状态</param>
        /// <returns>锁定状态</returns>
        /// @date    2015-08-17 删除了警告方面的处理状态
        public static string GetSmsObserveStatusName(int smsObserveStatus)
        {
            // Only 0, 1 and 2 are named; any other status, for example 3, returns an empty string.
            string smsObserveStatusName = string.Empty;

            // 2 (取消锁定, lock cancelled) and 0 (未锁定, not locked) are separate codes and get
            // different text.
            switch (smsObserveStatus)
            {
                case 0:
                    smsObserveStatusName = "未锁定";
                    break;
                case 1:
                    smsObserveStatusName = "锁定";
                    break;
                case 2:
                    smsObserveStatusName = "取消锁定";
                    break;
            }

            return smsObserveStatusName;
        }

        /// <summary>
        /// 短信类型：0-用户注册或更改手机号 1-摇一摇注册 2-摇一摇取回 3-重置密码 4-通知车辆入场 5-访客登记成功 6-退款短信通知 7-锁定短信IP的短信通知 8-暂停短信服务的短信通知 9-基础数据服务正在重启 10-基础数据服务重启成功 11-卡绑定
        /// </summary>
        /// <param name="smsType">短信类型</param>
        /// <returns>返回短信类型的描述文字</returns>
        public static string GetSmsTypeName(WSModel.SmsType smsType)
        {
            // Each listed member maps to text identical to its identifier. The default supplies
            // 未定义 for anything else, so this initial empty string is never returned.
            string stateName = string.Empty;
            // SmsType is an enum, so null cannot arrive here; an int cast to it that names no
            // member reaches the default.
            switch (smsType)
            {
                case WSModel.SmsType.用户注册或更改手机号:
                    stateName = "用户注册或更改手机号";
                    break;
                case WSModel.SmsType.摇一摇注册:
                    stateName = "摇一摇注册";
                    break;
                case WSModel.SmsType.摇一摇取回:
                    stateName = "摇一摇取回";
                    break;
                case WSModel.SmsType.重置密码:
                    stateName = "重置密码";
                    break;
                case WSModel.SmsType.通知车辆入场:
                    stateName = "通知车辆入场";
                    break;
                case WSModel.SmsType.访客登记成功:
                    stateName = "访客登记成功";
                    break;
                case WSModel.SmsType.退款短信通知:
                    stateName = "退款短信通知";
                    break;
                case WSModel.SmsType.锁定短信IP的短信通知:
                    stateName = "锁定短信IP的短信通知";
                    break;

                case WSModel.SmsType.暂停短信服务的短信通知:
                    stateName = "暂停短信服务的短信通知";
                    break;
                case WSModel.SmsType.基础数据服务正在重启:
                    stateName = "基础数据服务正在重启";
                    break;
                case WSModel.SmsType.基础数据服务重启成功:
                    stateName = "基础数据服务重启成功";
                    break;
                case WSModel.SmsType.卡绑定:
                    stateName = "卡绑定";
                    break;
                // Unlike the order-status lookup, unlisted SMS types get 未定义 rather than an empty
                // string.
                default:
                    stateName = "未定义";
                    break;
            }

            return stateName;
        }
        #endregion

    }
}
