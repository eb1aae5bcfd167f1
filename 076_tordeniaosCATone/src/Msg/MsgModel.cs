/*
 * Builds and carries one user-facing notification for the parking and visitor system: a header
 * line, up to ten label/value pairs, a footer remark, sender and receiver user IDs, and the ID and
 * status of the record that triggered it. The static GetFrom and GetFrom2 overloads each turn one
 * kind of record into a ready message: bookings, car entry, unpaid fees, registration, car locks,
 * payments, visitor and guest requests, announcements, comments, parking-space occupancy and
 * e-invoices. Each factory creates a fresh instance and fills only the slots it needs, so unused
 * slots stay null and ToString skips them from slot 3 on. Every factory stamps CreateDate with
 * DateTime.Now, copies it into UpdateDate and sets Status to Primary. The DataContract and
 * DataMember attributes let the whole object be serialized as a data contract.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.CATone.TollInfo;
using tordenia.os.Park.Invoice;
using tordenia.os.Park.Area;
using tordenia.os.CATone;
using tordenia.os.CATone.Car;
using tordenia.os.CATone.VisitorOrder;
using tordenia.os.CATone.Guest;
using tordenia.os.CATone.User;
using tordenia.os.Pub.SysType;
using tordenia.os.CATone.Comments;
using tordenia.os.CATone.DodgingToll;
using tordenia.os.Park.Order;
using tordenia.os.CATone.Booking;

namespace tordenia.os.CATone.Msg {
    /// <summary>
    /// 消息
    /// </summary>
    [DataContract]
    public class MsgModel : ResultData {
        /// <summary>
        /// 64-bit message ID. No factory here assigns it, so new messages keep 0 until the caller
        /// sets a value.
        /// </summary>
        private Int64 msgID;
        /// <summary>
        /// 消息编号
        /// </summary>
        [DataMember]
        public Int64 MsgID {
            get { return msgID; }
            set { msgID = value; }
        }

        /// <summary>
        /// Sender user ID. System notices (booking result, entry, welcome, lock, payment,
        /// e-invoice) use 0; the others copy the ID of the acting user or the area.
        /// </summary>
        private int from;
        /// <summary>
        /// 发送人
        /// </summary>
        [DataMember]
        public int From {
            get { return from; }
            set { from = value; }
        }

        /// <summary>
        /// Receiver user ID. Where it is parsed from text and parsing fails, factories leave it at
        /// 0 or fall back to 0.
        /// </summary>
        private int to;
        /// <summary>
        /// 接收人
        /// </summary>
        [DataMember]
        public int To {
            get { return to; }
            set { to = value; }
        }

        /// <summary>
        /// Neither this nor ToUserName is filled by any factory in this class, so both stay at
        /// their defaults unless the caller sets them.
        /// </summary>
        private int toUserType;
        /// <summary>
        /// 目标用户类型
        /// </summary>
        [DataMember]
        public int ToUserType {
            get { return toUserType; }
            set { toUserType = value; }
        }

        private string toUserName;
        /// <summary>
        /// 目标用户姓名
        /// </summary>
        [DataMember]
        public string ToUserName {
            get { return toUserName; }
            set { toUserName = value; }
        }
        /// <summary>
        /// Tells the receiving side which kind of notice this is. Each factory picks the value from
        /// the record's state, for example Approved, Approve or NoPass for bookings.
        /// </summary>
        private CatMsgType msgType;
        /// <summary>
        /// 消息类型
        /// </summary>
        [DataMember]
        public CatMsgType MsgType {
            get { return msgType; }
            set { msgType = value; }
        }

        /// <summary>
        /// Heading line. ToString prints it first, followed by a full-width colon.
        /// </summary>
        private string header;
        /// <summary>
        /// 头标题
        /// </summary>
        [DataMember]
        public string Header {
            get { return header; }
            set { header = value; }
        }

        /// <summary>
        /// Ten parallel name/value slots follow. A name holds the label text, ending in a
        /// full-width colon, and the matching value holds the data. Factories may leave gaps, such
        /// as slot 1 empty while slots 2 and 3 are set.
        /// </summary>
        private string fieldName1;
        /// <summary>
        /// 字段1名称：即标签，如 `车牌号：`
        /// </summary>
        [DataMember]
        public string FieldName1 {
            get { return fieldName1; }
            set { fieldName1 = value; }
        }

        private string fieldValue1;
        /// <summary>
        /// 字段1值
        /// </summary>
        [DataMember]
        public string FieldValue1 {
            get { return fieldValue1; }
            set { fieldValue1 = value; }
        }

        private string fieldName2;
        /// <summary>
        /// 字段2名称
        /// </summary>
        [DataMember]
        public string FieldName2 {
            get { return fieldName2; }
            set { fieldName2 = value; }
        }

        private string fieldValue2;
        /// <summary>
        /// 字段2值
        /// </summary>
        [DataMember]
        public string FieldValue2 {
            get { return fieldValue2; }
            set { fieldValue2 = value; }
        }

        private string fieldName3;
        /// <summary>
        /// 字段3名称
        /// </summary>
        [DataMember]
        public string FieldName3 {
            get { return fieldName3; }
            set { fieldName3 = value; }
        }

        private string fieldValue3;
        /// <summary>
        /// 字段3值
        /// </summary>
        [DataMember]
        public string FieldValue3 {
            get { return fieldValue3; }
            set { fieldValue3 = value; }
        }

        private string fieldName4;
        /// <summary>
        /// 字段4名称
        /// </summary>
        [DataMember]
        public string FieldName4 {
            get { return fieldName4; }
            set { fieldName4 = value; }
        }

        private string fieldValue4;
        /// <summary>
        /// 字段4值
        /// </summary>
        [DataMember]
        public string FieldValue4 {
            get { return fieldValue4; }
            set { fieldValue4 = value; }
        }

        private string fieldName5;
        /// <summary>
        /// 字段5名称
        /// </summary>
        [DataMember]
        public string FieldName5 {
            get { return fieldName5; }
            set { fieldName5 = value; }
        }

        private string fieldValue5;
        /// <summary>
        /// 字段5值
        /// </summary>
        [DataMember]
        public string FieldValue5 {
            get { return fieldValue5; }
            set { fieldValue5 = value; }
        }

        private string fieldName6;
        /// <summary>
        /// 字段6名称
        /// </summary>
        [DataMember]
        public string FieldName6 {
            get { return fieldName6; }
            set { fieldName6 = value; }
        }

        private string fieldValue6;
        /// <summary>
        /// 字段6值
        /// </summary>
        [DataMember]
        public string FieldValue6 {
            get { return fieldValue6; }
            set { fieldValue6 = value; }
        }

        private string fieldName7;
        /// <summary>
        /// 字段7名称
        /// </summary>
        [DataMember]
        public string FieldName7 {
            get { return fieldName7; }
            set { fieldName7 = value; }
        }

        private string fieldValue7;
        /// <summary>
        /// 字段7值
        /// </summary>
        [DataMember]
        public string FieldValue7 {
            get { return fieldValue7; }
            set { fieldValue7 = value; }
        }

        private string fieldName8;
        /// <summary>
        /// 字段8名称
        /// </summary>
        [DataMember]
        public string FieldName8 {
            get { return fieldName8; }
            set { fieldName8 = value; }
        }

        private string fieldValue8;
        /// <summary>
        /// 字段8值
        /// </summary>
        [DataMember]
        public string FieldValue8 {
            get { return fieldValue8; }
            set { fieldValue8 = value; }
        }

        private string fieldName9;
        /// <summary>
        /// 字段9名称
        /// </summary>
        [DataMember]
        public string FieldName9 {
            get { return fieldName9; }
            set { fieldName9 = value; }
        }

        private string fieldValue9;
        /// <summary>
        /// 字段9值
        /// </summary>
        [DataMember]
        public string FieldValue9 {
            get { return fieldValue9; }
            set { fieldValue9 = value; }
        }

        private string fieldName10;
        /// <summary>
        /// 字段10名称
        /// </summary>
        [DataMember]
        public string FieldName10 {
            get { return fieldName10; }
            set { fieldName10 = value; }
        }

        private string fieldValue10;
        /// <summary>
        /// 字段10值
        /// </summary>
        [DataMember]
        public string FieldValue10 {
            get { return fieldValue10; }
            set { fieldValue10 = value; }
        }

        /// <summary>
        /// Closing line, printed under the fields. Factories use it for an instruction such as
        /// "click to pay" or for free text like an announcement's content.
        /// </summary>
        private string remark;
        /// <summary>
        /// 尾标题
        /// </summary>
        [DataMember]
        public string Remark {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// Key of the record behind the message. Depending on the factory it holds an order number,
        /// a license plate, a pay order, or an AutoID or invoice ID converted to text.
        /// </summary>
        private string sourceKey;
        /// <summary>
        /// 消息来源的标识
        /// </summary>
        [DataMember]
        public string SourceKey {
            get { return sourceKey; }
            set { sourceKey = value; }
        }

        /// <summary>
        /// State of the source record as seen when the message was built. The visitor and guest
        /// result factories derive it from OrderStatus.
        /// </summary>
        private CatMsgSourceStatus sourceStatus;
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public CatMsgSourceStatus SourceStatus {
            get { return sourceStatus; }
            set { sourceStatus = value; }
        }

        /// <summary>
        /// Area the message belongs to. It is 0 for the welcome message and left at the default by
        /// the announcement and comment factories.
        /// </summary>
        private int areaID;
        [DataMember]
        public int AreaID {
            get { return areaID; }
            set { areaID = value; }
        }

        /// <summary>
        /// Not written by any factory here. It is only carried through serialization.
        /// </summary>
        private int areaAuditor;
        [DataMember]
        public int AreaAuditor {
            get { return areaAuditor; }
            set { areaAuditor = value; }
        }

        /// <summary>
        /// Message status. Every factory in this class sets it to CatMsgStatus.Primary.
        /// </summary>
        private CatMsgStatus status;
        [DataMember]
        public CatMsgStatus Status {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Local time from DateTime.Now, not UTC. UpdateDate is set to the same instant at
        /// creation.
        /// </summary>
        private DateTime createDate;
        /// <summary>
        /// 添加时间
        /// </summary>
        [DataMember]
        public DateTime CreateDate {
            get { return createDate; }
            set { createDate = value; }
        }

        private DateTime updateDate;
        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMember]
        public DateTime UpdateDate {
            get { return updateDate; }
            set { updateDate = value; }
        }

        /// <summary>
        /// ChargeTimeStart, ChargeTimeEnd and AreaIDs are not set by the factories below. Callers
        /// fill them when they merge messages.
        /// </summary>
        private DateTime chargeTimeStart;
        /// <summary>
        /// 消息合并时使用
        /// </summary>
        [DataMember]
        public DateTime ChargeTimeStart {
            get { return chargeTimeStart; }
            set { chargeTimeStart = value; }
        }

        private DateTime chargeTimeEnd;
        /// <summary>
        /// 消息合并时使用
        /// </summary>
        [DataMember]
        public DateTime ChargeTimeEnd {
            get { return chargeTimeEnd; }
            set { chargeTimeEnd = value; }
        }

        private string areaIDs;
        /// <summary>
        /// 消息合并时使用
        /// </summary>
        [DataMember]
        public string AreaIDs {
            get { return areaIDs; }
            set { areaIDs = value; }
        }

        /// <summary>
        /// Declared as optional in the data contract, so a serialized payload may leave it out and
        /// deserialization still succeeds.
        /// </summary>
        private string msgTypes;
        /// <summary>
        /// 过滤类型逗号分割
        /// </summary>
        [DataMember(IsRequired = false)]
        public string MsgTypes {
            get { return msgTypes; }
            set { msgTypes = value; }
        }

        /// <summary>
        /// 停车预约结果通知
        /// </summary>
        public static MsgModel GetFrom(AreaParamsModel areaParams, BookingOrderModel bookingOrder) {
            // Booking result for the person who made the booking. Slots 1 to 3 are always filled,
            // while slots 4 to 7 appear only for non-empty fields, so a booking without a name
            // shows slots 5 to 7 after slot 3.
            MsgModel msg = new MsgModel();
            msg.AreaID = areaParams.AreaID;
            msg.CreateDate = DateTime.Now;
            msg.FieldName1 = "地点：";
            msg.FieldValue1 = areaParams.AreaNo;
            msg.FieldName2 = "预约车牌：";
            msg.FieldValue2 = bookingOrder.Credential;
            msg.FieldName3 = "预约时间：";
            // Both ends use the pattern year-month-day hour:minute, joined by "~" without spaces.
            msg.FieldValue3 = bookingOrder.StartTime.ToString("yyyy-MM-dd HH:mm") + "~" + bookingOrder.EndTime.ToString("yyyy-MM-dd HH:mm");
            if (!string.IsNullOrEmpty(bookingOrder.BookingPerson)) {
                msg.FieldName4 = "姓名：";
                msg.FieldValue4 = bookingOrder.BookingPerson;
            }
            if (!string.IsNullOrEmpty(bookingOrder.CertificateNo)) {
                msg.FieldName5 = "证件号：";
                msg.FieldValue5 = bookingOrder.CertificateNo;
            }
            if (!string.IsNullOrEmpty(bookingOrder.InControllerNames)) {
                msg.FieldName6 = "入口：";
                msg.FieldValue6 = bookingOrder.InControllerNames;
            }
            if (!string.IsNullOrEmpty(bookingOrder.OutControllerNames)) {
                msg.FieldName7 = "出口：";
                msg.FieldValue7 = bookingOrder.OutControllerNames;
            }
            // Sender 0 marks a system-generated notice.
            msg.From = 0;
            // Only Valid and Approve have their own texts. Every other booking status, whatever it
            // is, produces the failure header and MsgType NoPass.
            if (bookingOrder.Status == BookingOrderStatus.Valid) {
                msg.Header = "停车预约成功";
                msg.MsgType = CatMsgType.Approved;
                msg.Remark = "请点击本通知，扫描其中的二维码入场";
            } else if (bookingOrder.Status == BookingOrderStatus.Approve) {
                msg.Header = "停车预约审批通知";
                msg.MsgType = CatMsgType.Approve;
                msg.Remark = "请等待审批，点击本通知查看停车预约记录";
            } else {
                msg.Header = "停车预约失败";
                msg.MsgType = CatMsgType.NoPass;
                msg.Remark = "点击可查看停车预约信息";
            }
            msg.SourceKey = bookingOrder.OrderNo;
            // Set to Approved in all three branches, including the failure branch. The branch
            // shows only in MsgType and Header.
            msg.SourceStatus = CatMsgSourceStatus.Approved;
            msg.Status = CatMsgStatus.Primary;
            // The booking's creator receives the result.
            msg.To = bookingOrder.CreateOperID;
            msg.UpdateDate = msg.CreateDate;
            return msg;
        }
        /// <summary>
        /// 创建预约审核通知
        /// </summary>
        public static MsgModel GetFrom2(AreaParamsModel areaParams, BookingOrderModel bookingOrder) {
            // Approval request going the other way: From is the booking creator, To is the area's
            // booking administrator. Slot 1 carries the booking's creation date, so the area,
            // plate and time move down to slots 2 to 4.
            MsgModel msg = new MsgModel();
            msg.AreaID = areaParams.AreaID;
            msg.CreateDate = DateTime.Now;
            msg.FieldName1 = "日期：";
            msg.FieldValue1 = DateUtil.Format(bookingOrder.CreateDate);
            msg.FieldName2 = "地点：";
            msg.FieldValue2 = areaParams.AreaNo;
            msg.FieldName3 = "预约车牌：";
            msg.FieldValue3 = bookingOrder.Credential;
            msg.FieldName4 = "预约时间：";
            msg.FieldValue4 = bookingOrder.StartTime.ToString("yyyy-MM-dd HH:mm") + "~" + bookingOrder.EndTime.ToString("yyyy-MM-dd HH:mm");
            if (!string.IsNullOrEmpty(bookingOrder.BookingPerson)) {
                msg.FieldName5 = "姓名：";
                msg.FieldValue5 = bookingOrder.BookingPerson;
            }
            if (!string.IsNullOrEmpty(bookingOrder.CertificateNo)) {
                msg.FieldName6 = "证件号：";
                msg.FieldValue6 = bookingOrder.CertificateNo;
            }
            msg.Header = "停车预约审批";
            msg.From = bookingOrder.CreateOperID;
            msg.MsgType = CatMsgType.Approve;
            msg.Remark = "请点击本通知，对停车预约进行审核";
            msg.SourceKey = bookingOrder.OrderNo;
            msg.SourceStatus = CatMsgSourceStatus.Approved;
            msg.Status = CatMsgStatus.Primary;
            // Any exception thrown while reading the administrator number or converting it lands
            // here, such as non-numeric text. The message is then still built with To 0 instead of
            // failing.
            try {
                msg.To = Convert.ToInt32(areaParams.BookingConfig.AdminCatoneNo);
            } catch {
                msg.To = 0;
            }
            msg.UpdateDate = msg.CreateDate;
            return msg;
        }

        /// <summary>
        /// 停车信息消息
        /// </summary>
        public static MsgModel GetFrom(AreaParamsModel areaParams, CarInOutModel carIn) {
            // Entry notice for a car that has just come in, addressed to carIn.UserID.
            MsgModel msg = new MsgModel();
            msg.AreaID = areaParams.AreaID;
            msg.CreateDate = DateTime.Now;
            msg.FieldName1 = "车牌：";
            msg.FieldValue1 = carIn.LicensePlate;
            msg.FieldName2 = "车场：";
            msg.FieldValue2 = areaParams.AreaNo;
            msg.FieldName3 = "入场时间：";
            msg.FieldValue3 = DateUtil.Format(carIn.InDate);
            msg.From = 0;
            // The configured text is a format string where {0} becomes AreaNo. For example,
            // "Welcome to {0}" with AreaNo "A1" gives "Welcome to A1". A null or empty setting
            // falls back to the built-in template. A configured template that uses {1} or higher
            // makes string.Format throw FormatException.
            var header = Config.Get("parkIn.template.first");
            msg.Header = string.Format(string.IsNullOrEmpty(header) ? "欢迎进入【{0}】" : header, areaParams.AreaNo);
            msg.MsgType = CatMsgType.ParkIn;
            msg.Remark = "点击可直接缴费。无牌车请使用本车牌号进行缴费、扫码出场。";
            // The plate doubles as source key, since the entry record's own ID is not used here.
            msg.SourceKey = carIn.LicensePlate;
            msg.SourceStatus = CatMsgSourceStatus.Approved;
            msg.Status = CatMsgStatus.Primary;
            msg.To = carIn.UserID;
            msg.UpdateDate = msg.CreateDate;
            return msg;
        }

        /// <summary>
        /// 停车费用补缴通知
        /// </summary>
        public static MsgModel GetFrom(AreaParamsModel areaParams, DodgingTollModel dogTollModel, string openId) {
            // Notice for an unpaid fee from an earlier stay, with entry, exit and amount in slots
            // 3 to 5.
            MsgModel msg = new MsgModel();
            msg.AreaID = areaParams.AreaID;
            msg.CreateDate = DateTime.Now;
            msg.FieldName1 = "车牌：";
            msg.FieldValue1 = dogTollModel.LicensePlate;
            msg.FieldName2 = "车场：";
            msg.FieldValue2 = areaParams.AreaNo;
            msg.FieldName3 = "入场时间：";
            msg.FieldValue3 = DateUtil.Format(dogTollModel.InDateTime);
            msg.FieldName4 = "出场时间：";
            msg.FieldValue4 = DateUtil.Format(dogTollModel.OutDateTime);
            msg.FieldName5 = "费用：";
            // Convert.ToString formats the amount with the current culture and adds no currency
            // suffix, unlike the "N2"+"元" form used for payments.
            msg.FieldValue5 = Convert.ToString(dogTollModel.DodgingTollAmount);
            // Sender here is the area ID, not a user ID.
            msg.From = areaParams.AreaID;
            msg.Header = "停车费用通知";
            msg.MsgType = CatMsgType.DodgingToll;
            msg.Remark = "请点击本通知，对停车费用进行补缴。";
            msg.SourceKey = dogTollModel.PayOrder;
            msg.Status = CatMsgStatus.Primary;
            // openId must be numeric text: Convert.ToInt32 throws FormatException for other text,
            // OverflowException beyond the int range, and returns 0 for null.
            msg.To = Convert.ToInt32(openId);
            msg.UpdateDate = msg.CreateDate;
            return msg;
        }

        /// <summary>
        /// 新用户注册后的欢迎语
        /// </summary>
        public static MsgModel GetFrom(UserModel user) {
            // Welcome guide for a newly registered user. It fills no field slots and belongs to no
            // area, so ToString yields just the header, a colon and a comma.
            MsgModel msg = new MsgModel();
            msg.AreaID = 0;
            msg.CreateDate = DateTime.Now;
            msg.From = 0;
            msg.Header = "使用指南";
            msg.MsgType = CatMsgType.Welcome;
            // The footer comes entirely from configuration under this key.
            msg.Remark = Config.Get("msg.welcome.remark");
            msg.Status = CatMsgStatus.Primary;
            msg.To = user.UserID;
            msg.UpdateDate = msg.CreateDate;
            return msg;
        }

        /// <summary>
        /// 车主锁车警告
        /// </summary>
        public static MsgModel GetFrom(AreaParamsModel areaParams, LockCarModel lockCar, LockCarStatus lockCarStatus) {
            // Asks the car owner to confirm locking or unlocking. Only LockCarStatus.Lock picks
            // the lock texts; any other value picks the unlock texts.
            MsgModel msg = new MsgModel();
            msg.AreaID = areaParams.AreaID;
            msg.CreateDate = DateTime.Now;
            msg.FieldName1 = "日期：";
            msg.FieldValue1 = DateUtil.Format(lockCar.LockDate);
            msg.FieldName2 = "物业：";
            msg.FieldValue2 = areaParams.AreaNo;
            msg.FieldName3 = "车牌：";
            msg.FieldValue3 = lockCar.LicensePlate;
            msg.From = 0;
            if (lockCarStatus == LockCarStatus.Lock) {
                msg.Header = "请确认锁定车辆";
                msg.MsgType = CatMsgType.ConfirmLock;
                msg.Remark = "车辆锁定之后，需要您确认解锁才能出场。感谢您的支持~";
            } else {
                msg.Header = "请确认车辆解锁";
                msg.MsgType = CatMsgType.ConfirmUnLock;
                msg.Remark = "由于车辆已经锁定，需要您确认解锁才能出场。感谢您的支持~";
            }
            // The lock record's AutoID becomes the source key, as text.
            msg.SourceKey = lockCar.AutoID.ToString();
            // A plain enum cast copies the underlying number, so this only means something if the
            // two enums use the same numbering.
            msg.SourceStatus = (CatMsgSourceStatus)lockCar.Status;
            msg.Status = CatMsgStatus.Primary;
            msg.To = lockCar.UserID;
            msg.UpdateDate = msg.CreateDate;
            return msg;
        }

        /// <summary>
        /// 订单缴费提醒
        /// </summary>
        public static MsgModel GetFrom(AreaParamsModel areaParams, OrderModel order) {
            // Payment notice dispatch: only ChargeType.Park gets the parking-payment text. Every
            // other charge type is treated as a membership-card renewal.
            return order.ChargeType == ChargeType.Park ? CreateParkPayMsg(areaParams, order) : CreateMonthCardPayMsg(areaParams, order);
        }
        /// <summary>
        /// AreaID comes from the order, not from areaParams. areaParams may be null here and then
        /// only empties the area slot.
        /// </summary>
        private static MsgModel CreateParkPayMsg(AreaParamsModel areaParams, OrderModel order) {
            MsgModel msg = new MsgModel();
            msg.AreaID = order.AreaID;
            msg.CreateDate = DateTime.Now;
            msg.FieldName1 = "时间：";
            msg.FieldValue1 = DateUtil.Format(order.TradeTime);
            msg.FieldName2 = "车场：";
            msg.FieldValue2 = areaParams == null ? string.Empty : areaParams.AreaNo;
            msg.FieldName3 = "单号：";
            msg.FieldValue3 = order.OrderNo;
            msg.FieldName4 = "金额：";
            // "N2" gives two decimals with culture-dependent group separators. For example 12.5
            // becomes "12.50元", and 1234.5 becomes "1,234.50元" under a culture that groups with
            // commas.
            msg.FieldValue4 = order.Amount.ToString("N2") + "元";
            msg.From = 0;
            msg.Header = "停车缴费成功";
            msg.MsgType = CatMsgType.PayApproved;
            msg.Remark = "请您于15分钟内离场,超时将重新计费。";
            msg.SourceKey = order.OrderNo;
            msg.SourceStatus = CatMsgSourceStatus.Approved;
            msg.Status = CatMsgStatus.Primary;
            msg.UpdateDate = msg.CreateDate;
            {
                int toUserID = 0;
                // For example "1024" becomes To 1024. Non-numeric, empty or null text fails
                // TryParse and leaves To at its default 0.
                if (int.TryParse(order.WorkStationNo, out toUserID)) {
                    msg.To = toUserID;
                }
            }
            return msg;
        }
        private static MsgModel CreateMonthCardPayMsg(AreaParamsModel areaParams, OrderModel order) {
            // VoucherType 1 shows the license plate. Any other voucher type shows the bar code
            // instead, masked to its last five characters when longer than five.
            string licensePlate = order.LicensePlate;
            if (order.VoucherType != 1) {
                // For example BarCode "ABC1234567" (10 characters) becomes "*34567", while "12345"
                // stays "12345". BarCode must not be null on this path.
                if (order.BarCode.Length > 5) {
                    licensePlate = "*" + order.BarCode.Substring(order.BarCode.Length - 5);
                } else {
                    licensePlate = order.BarCode;
                }
            }
            MsgModel msg = new MsgModel();
            msg.AreaID = order.AreaID;
            msg.CreateDate = DateTime.Now;
            msg.FieldName1 = "时间：";
            msg.FieldValue1 = DateUtil.Format(order.TradeTime);
            msg.FieldName2 = "车场：";
            msg.FieldValue2 = areaParams == null ? string.Empty : areaParams.AreaNo;
            msg.FieldName3 = "单号：";
            msg.FieldValue3 = order.OrderNo;
            msg.FieldName4 = "金额：";
            msg.FieldValue4 = order.Amount.ToString("N2") + "元";
            msg.From = 0;
            // The card label chosen above goes inside full-width brackets in the heading.
            msg.Header = string.Format("会员卡【{0}】续费成功", licensePlate);
            msg.MsgType = CatMsgType.MonthCardPayApproved;
            // InDate and OutDate of the order are shown as the old and new expiry dates, each as
            // year-month-day.
            msg.Remark = string.Format("您的会员卡有效期从{0}变为{1}。", order.InDate.ToString("yyyy-MM-dd"), order.OutDate.ToString("yyyy-MM-dd"));
            msg.SourceKey = order.OrderNo;
            msg.SourceStatus = CatMsgSourceStatus.Approved;
            msg.Status = CatMsgStatus.Primary;
            msg.UpdateDate = msg.CreateDate;
            {
                int toUserID = 0;
                if (int.TryParse(order.WorkStationNo, out toUserID)) {
                    msg.To = toUserID;
                }
            }
            return msg;
        }

        /// <summary>
        /// 访客预约申请消息
        /// </summary>
        public static MsgModel GetFrom(AreaParamsModel areaParams, VisitorOrderModel visitorOrder) {
            // Visitor request to the person being visited. The SysTypeDao is obtained up front,
            // but it is only queried when the detailed layout meets a non-zero identity type.
            SysTypeDao typeDao = ObjectFactory.GetDao<SysTypeDao>();
            MsgModel msg = new MsgModel();
            msg.AreaID = areaParams.AreaID;
            msg.CreateDate = DateTime.Now;
            // The simple layout fills only slots 2 and 3 and leaves slot 1 and Header null, so
            // ToString prints a bare colon and comma before slot 2.
            if (areaParams.EnableSimpleVisitorMsgTemplate) {
                msg.FieldName2 = "地址：";
                msg.FieldValue2 = areaParams.AreaNo;
                msg.FieldName3 = "预约时间：";
                msg.FieldValue3 = visitorOrder.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + visitorOrder.ExpireDate.ToString("yyyy-MM-dd HH:mm");
            }
            else {
                int visitorIdentityType = visitorOrder.VisitorIdentityType;
                msg.FieldName1 = "证件号：";
                // Type 0 keeps the generic "ID number" label. Any other type looks up its display
                // name in the "IdentityType" group and uses it as the label, followed by a colon.
                if (visitorIdentityType != 0) {
                    SysTypeModel type = typeDao.GetSysTypeByItemID("IdentityType", visitorIdentityType);
                    msg.FieldName1 = type.ItemName + "：";
                }
                msg.FieldValue1 = visitorOrder.VisitorIdentityNo;
                msg.FieldName2 = "地址：";
                msg.FieldValue2 = areaParams.AreaNo;
                msg.FieldName3 = "预约时间：";
                msg.FieldValue3 = visitorOrder.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + visitorOrder.ExpireDate.ToString("yyyy-MM-dd HH:mm");
                msg.FieldName4 = "来访目的：";
                msg.FieldValue4 = visitorOrder.Aim;
                msg.FieldName5 = "来访人姓名：";
                msg.FieldValue5 = visitorOrder.VisitorName;
                msg.FieldName6 = "受访人姓名：";
                msg.FieldValue6 = visitorOrder.VisitedName;
                if (!string.IsNullOrEmpty(visitorOrder.DeptName)) {
                    msg.FieldName7 = "受访人部门：";
                    msg.FieldValue7 = visitorOrder.DeptName;
                }
                if (!string.IsNullOrEmpty(visitorOrder.VisitedCompanyName)) {
                    msg.FieldName8 = "受访公司：";
                    msg.FieldValue8 = visitorOrder.VisitedCompanyName;
                }
                if (!string.IsNullOrEmpty(visitorOrder.VisitedCellName)) {
                    msg.FieldName9 = "受访单元：";
                    msg.FieldValue9 = visitorOrder.VisitedCellName;
                }
                // The plate is shown only when the visit is by car, however LicensePlate is
                // filled.
                if (visitorOrder.VisitByCar) {
                    msg.FieldName10 = "驾驶车辆：";
                    msg.FieldValue10 = visitorOrder.LicensePlate;
                }

                // The visitor's name is placed inside the request sentence.
                msg.Header = "访客" + visitorOrder.VisitorName + "向您提出预约来访申请";
            }
            // Direction: the visitor who created the order (CUserID) sends, and the visited user
            // receives.
            msg.From = visitorOrder.CUserID;
            msg.MsgType = CatMsgType.VisitorToVisited_Approve;
            msg.Remark = "请点击本通知，对访客申请进行审核";
            msg.SourceKey = visitorOrder.AutoID.ToString();
            msg.SourceStatus = CatMsgSourceStatus.UnApproved;
            msg.Status = CatMsgStatus.Primary;
            msg.To = visitorOrder.VisitedUserID;
            msg.UpdateDate = msg.CreateDate;
            return msg;
        }
        /// <summary>
        /// 访客审核通知消息
        /// </summary>
        public static MsgModel GetFrom2(AreaParamsModel areaParams, VisitorOrderModel visitorOrder) {
            // Result of a visitor request, sent back to the visitor. It mirrors GetFrom with
            // sender and receiver swapped.
            SysTypeDao typeDao = ObjectFactory.GetDao<SysTypeDao>();
            // OrderStatus 1 maps to Approved and 2 to NoPass. Any other value, including 0, keeps
            // UnApproved.
            CatMsgSourceStatus state = CatMsgSourceStatus.UnApproved;
            if (visitorOrder.OrderStatus == 1) {
                state = CatMsgSourceStatus.Approved;
            } else if (visitorOrder.OrderStatus == 2) {
                state = CatMsgSourceStatus.NoPass;
            }
            MsgModel msg = new MsgModel();
            msg.AreaID = areaParams.AreaID;
            msg.CreateDate = DateTime.Now;
            if (areaParams.EnableSimpleVisitorMsgTemplate) {
                msg.FieldName2 = "地址：";
                msg.FieldValue2 = areaParams.AreaNo;
                msg.FieldName3 = "预约时间：";
                msg.FieldValue3 = visitorOrder.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + visitorOrder.ExpireDate.ToString("yyyy-MM-dd HH:mm");
            }
            else {
                int visitorIdentityType = visitorOrder.VisitorIdentityType;
                msg.FieldName1 = "证件号：";
                if (visitorIdentityType != 0) {
                    SysTypeModel type = typeDao.GetSysTypeByItemID("IdentityType", visitorIdentityType);
                    msg.FieldName1 = type.ItemName + "：";
                }
                msg.FieldValue1 = visitorOrder.VisitorIdentityNo;
                msg.FieldName2 = "地址：";
                msg.FieldValue2 = areaParams.AreaNo;
                msg.FieldName3 = "预约时间：";
                msg.FieldValue3 = visitorOrder.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + visitorOrder.ExpireDate.ToString("yyyy-MM-dd HH:mm");
                msg.FieldName4 = "来访目的：";
                msg.FieldValue4 = visitorOrder.Aim;
                // Set only in the detailed layout. With the simple template, From stays 0 and
                // Header stays null.
                msg.From = visitorOrder.VisitedUserID;
                // Only OrderStatus 1 gives the "agreed" heading. Every other value, including a
                // still-pending 0, gets the "refused" text.
                if (visitorOrder.OrderStatus == 1) {
                    msg.Header = "受访者" + visitorOrder.VisitedName + "已同意您的预约来访申请";
                }
                else {
                    msg.Header = visitorOrder.VisitedName + "已拒绝您的预约来访申请";
                }
            }
            // Slot 6 is filled in both layouts while slot 5 stays empty. ToString skips the empty
            // name and prints slot 6 after slot 4 (detailed) or slot 3 (simple).
            msg.FieldName6 = "受访人姓名：";
            msg.FieldValue6 = visitorOrder.VisitedName;
            // Same split as the heading: 1 means approved, anything else UnApprove, independent of
            // the three-way SourceStatus above.
            if (visitorOrder.OrderStatus == 1) {
                msg.MsgType = CatMsgType.VisitorToVisited_Approved;
            }
            else {
                msg.MsgType = CatMsgType.VisitorToVisited_UnApprove;
            }
            msg.Remark = "请点击本通知，查看详细信息";
            msg.SourceKey = visitorOrder.AutoID.ToString();
            msg.SourceStatus = state;
            msg.Status = CatMsgStatus.Primary;
            // Reply goes to the visitor who created the order.
            msg.To = visitorOrder.CUserID;
            msg.UpdateDate = msg.CreateDate;
            return msg;
        }

        /// <summary>
        /// 访客登记审核通知消息
        /// </summary>
        public static MsgModel GetFrom(AreaParamsModel areaParams, GuestOrderModel guest) {
            // Guest registration request sent to the area's user (areaParams.UserID). The detailed
            // layout and the name slots below read GuestList[0], so the list needs at least one
            // entry or the indexer throws.
            SysTypeDao typeDao = ObjectFactory.GetDao<SysTypeDao>();
            MsgModel msg = new MsgModel();
            msg.AreaID = areaParams.AreaID;
            msg.CreateDate = DateTime.Now;
            // Unlike the visitor template, the simple guest layout uses slots 3 and 4 and leaves
            // slots 1, 2 and Header empty.
            if (areaParams.EnableSimpleVisitorMsgTemplate) {
                msg.FieldName3 = "地址：";
                msg.FieldValue3 = areaParams.AreaNo;
                msg.FieldName4 = "预约时间：";
                msg.FieldValue4 = guest.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + guest.InvaliDate.ToString("yyyy-MM-dd HH:mm");
            }
            else {
                int visitorIdentityType = guest.GuestList[0].IdentityType;
                msg.FieldName1 = "证件号：";
                if (visitorIdentityType != 0) {
                    SysTypeModel type = typeDao.GetSysTypeByItemID("IdentityType", visitorIdentityType);
                    msg.FieldName1 = type.ItemName + "：";
                }
                msg.FieldValue1 = guest.GuestList[0].IdentityNo;
                msg.FieldName2 = "手机号：";
                msg.FieldValue2 = guest.GuestList[0].Mobile;
                msg.FieldName3 = "地址：";
                msg.FieldValue3 = areaParams.AreaNo;
                msg.FieldName4 = "预约时间：";
                msg.FieldValue4 = guest.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + guest.InvaliDate.ToString("yyyy-MM-dd HH:mm");
                if (!string.IsNullOrEmpty(guest.DeptName)) {
                    msg.FieldName5 = "受访人部门：";
                    msg.FieldValue5 = guest.DeptName;
                }
                if (!string.IsNullOrEmpty(guest.GuestedCompanyName)) {
                    msg.FieldName6 = "受访公司：";
                    msg.FieldValue6 = guest.GuestedCompanyName;
                }
                if (!string.IsNullOrEmpty(guest.VisitedCellName)) {
                    msg.FieldName7 = "受访单元：";
                    msg.FieldValue7 = guest.VisitedCellName;
                }
                if (guest.VisitByCar) {
                    msg.FieldName8 = "驾驶车辆：";
                    msg.FieldValue8 = guest.LicensePlate;
                }
                // Heading reads: the registering person's name, then the first guest's name, then
                // the request phrase.
                msg.Header = guest.CreateOperName + "给" + guest.GuestList[0].UserName + "提出访客登记申请";
            }
            // Slots 9 and 10 are written in both layouts. ToString prints slot 9 but stops there,
            // so slot 10 appears only to consumers reading the fields directly.
            msg.FieldName9 = "受访人姓名：";
            msg.FieldValue9 = guest.CreateOperName;
            msg.FieldName10 = "来访人姓名：";
            msg.FieldValue10 = guest.GuestList[0].UserName;
            // Sender is GuestedUserID. CreateOperName is shown separately as the name of the
            // person visited.
            msg.From = guest.GuestedUserID;
            msg.MsgType = CatMsgType.GuestApprove;
            msg.Remark = "请点击本通知，对来访申请进行审核";
            msg.SourceKey = guest.AutoID.ToString();
            msg.SourceStatus = CatMsgSourceStatus.UnApproved;
            msg.Status = CatMsgStatus.Primary;
            msg.To = areaParams.UserID;
            msg.UpdateDate = msg.CreateDate;

            return msg;
        }
        /// <summary>
        /// 访客登记审核结果通知消息
        /// </summary>
        public static MsgModel GetFrom2(AreaParamsModel areaParams, GuestOrderModel guest) {
            // Result of a guest registration, sent from the area's user back to GuestedUserID. It
            // uses the same 1/2/other status mapping as the visitor result.
            SysTypeDao typeDao = ObjectFactory.GetDao<SysTypeDao>();
            CatMsgSourceStatus state = CatMsgSourceStatus.UnApproved;
            if (guest.OrderStatus == 1) {
                state = CatMsgSourceStatus.Approved;
            } else if (guest.OrderStatus == 2) {
                state = CatMsgSourceStatus.NoPass;
            }
            MsgModel msg = new MsgModel();
            msg.AreaID = areaParams.AreaID;
            msg.CreateDate = DateTime.Now;
            if (areaParams.EnableSimpleVisitorMsgTemplate) {
                msg.FieldName3 = "地址：";
                msg.FieldValue3 = areaParams.AreaNo;
                msg.FieldName4 = "预约时间：";
                msg.FieldValue4 = guest.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + guest.InvaliDate.ToString("yyyy-MM-dd HH:mm");
            } else {
                int visitorIdentityType = guest.GuestList[0].IdentityType;
                msg.FieldName1 = "证件号：";
                if (visitorIdentityType != 0) {
                    SysTypeModel type = typeDao.GetSysTypeByItemID("IdentityType", visitorIdentityType);
                    msg.FieldName1 = type.ItemName + "：";
                }
                msg.FieldValue1 = guest.GuestList[0].IdentityNo;
                msg.FieldName2 = "手机号：";
                msg.FieldValue2 = guest.GuestList[0].Mobile;
                msg.FieldName3 = "地址：";
                msg.FieldValue3 = areaParams.AreaNo;
                msg.FieldName4 = "预约时间：";
                msg.FieldValue4 = guest.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + guest.InvaliDate.ToString("yyyy-MM-dd HH:mm");
                // OrderStatus 1 gives the "approved" heading. Any other value, including 0, gives
                // the "rejected" heading.
                if (guest.OrderStatus == 1) {
                    msg.Header = "车场管理员已同意您给" + guest.GuestList[0].UserName + "的访客登记申请";
                } else {
                    msg.Header = "车场管理员已拒绝您给" + guest.GuestList[0].UserName + "的访客登记申请";
                }
            }
            // Only slot 10 is added after the layout branch, and it reads GuestList[0] in both
            // layouts.
            msg.FieldName10 = "来访人姓名：";
            msg.FieldValue10 = guest.GuestList[0].UserName;
            if (guest.OrderStatus == 1) {
                msg.MsgType = CatMsgType.GuestApproved;
            } else {
                msg.MsgType = CatMsgType.GuestUnApprove;
            }
            msg.Remark = "请点击本通知，查看详细信息";
            msg.SourceKey = guest.AutoID.ToString();
            msg.SourceStatus = state;
            msg.Status = CatMsgStatus.Primary;
            // Roles are reversed compared with the request built by GetFrom.
            msg.From = areaParams.UserID;
            msg.To = guest.GuestedUserID;
            msg.UpdateDate = msg.CreateDate;
            return msg;
        }

        /// <summary>
        /// 通告消息
        /// </summary>
        public static MsgModel GetFrom(TollInfoModel tollInfo, Int32 userId) {
            // Announcement for one user. No AreaID is set, so it stays 0. Callers build one
            // message per receiving user.
            MsgModel msg = new MsgModel();
            msg.CreateDate = DateTime.Now;
            msg.FieldName1 = "url：";
            msg.FieldValue1 = tollInfo.PicPath;
            msg.FieldName2 = "有效期：";
            // Validity range uses dates only, without time.
            msg.FieldValue2 = tollInfo.StartTime.ToString("yyyy-MM-dd") + "~" + tollInfo.EndTime.ToString("yyyy-MM-dd");
            msg.From = tollInfo.CreateUser;
            msg.Header = tollInfo.Title;
            msg.MsgType = CatMsgType.TollInfo;
            msg.Remark = tollInfo.Content;
            msg.SourceKey = tollInfo.AutoID.ToString();
            // Announcements carry UnApproved as their source status.
            msg.SourceStatus = CatMsgSourceStatus.UnApproved;
            msg.Status = CatMsgStatus.Primary;
            msg.To = userId;
            msg.UpdateDate = msg.CreateDate;
            return msg;
        }

        /// <summary>
        /// 留言消息
        /// </summary>
        public static MsgModel GetFrom(Int32 toUserId, CommentModel comm) {
            // Comment notice for a given receiver. AreaID is left at 0.
            MsgModel msg = new MsgModel();
            msg.CreateDate = DateTime.Now;
            msg.FieldName1 = "标题：";
            msg.FieldValue1 = comm.Title;
            msg.FieldName2 = "日期：";
            // The date shown is when the message was built, taken from CreateDate, not a date
            // stored on the comment.
            msg.FieldValue2 = msg.CreateDate.ToString("yyyy年MM月dd日");
            // Types 1, 2 and 3 have labels. Any other type leaves the label empty, so the heading
            // starts directly with the bracketed time.
            String commType = "";
            if (comm.CommentType == 1) {
                commType = "投诉";
            } else if (comm.CommentType == 2) {
                commType = "保修";
            } else if (comm.CommentType == 3) {
                commType = "建议";
            }
            msg.From = comm.CUserID;
            // For example, type 3 built at 14:05 gives "建议【14时05分】".
            msg.Header = commType + "【" + msg.CreateDate.ToString("HH时mm分") + "】";
            msg.MsgType = CatMsgType.CommNotice;
            msg.Remark = comm.Content;
            msg.SourceKey = comm.AutoID.ToString();
            msg.SourceStatus = CatMsgSourceStatus.Approved;
            msg.Status = CatMsgStatus.Primary;
            msg.To = toUserId;
            msg.UpdateDate = msg.CreateDate;
            return msg;
        }

        /// <summary>
        /// 停入车位成功消息
        /// </summary>
        public static MsgModel GetFrom(AreaParamsModel areaParams, ParkLocationModel parkLocation) {
            // Parking-space notice. The sender is the area's user, and the receiver comes from the
            // location record.
            MsgModel msg = new MsgModel();
            msg.AreaID = areaParams.AreaID;
            msg.CreateDate = DateTime.Now;
            msg.FieldName1 = "车牌：";
            msg.FieldValue1 = parkLocation.LicensePlate;
            msg.FieldName2 = "车场：";
            msg.FieldValue2 = areaParams.AreaNo;
            msg.FieldName3 = "车位号：";
            msg.FieldValue3 = parkLocation.ParkLotName;
            msg.FieldName4 = "时间：";
            // Convert.ToDateTime turns InDate into a DateTime before formatting to minutes.
            msg.FieldValue4 = Convert.ToDateTime(parkLocation.InDate).ToString("yyyy-MM-dd HH:mm");
            msg.From = areaParams.UserID;
            msg.Header = "您好，您已成功停入车位";
            msg.MsgType = CatMsgType.ParkSuccess;
            msg.Remark = "可点击本通知进行缴费";
            msg.SourceKey = parkLocation.AutoId.ToString();
            msg.SourceStatus = CatMsgSourceStatus.UnApproved;
            msg.Status = CatMsgStatus.Primary;
            // Convert.ToInt32 throws for non-numeric text, so the location's UserID must hold a
            // number.
            msg.To = Convert.ToInt32(parkLocation.UserID);
            msg.UpdateDate = msg.CreateDate;
            return msg;

        }

        /// <summary>
        /// 电子发票开具提示消息
        /// </summary>
        public static MsgModel GetFrom(AreaParamsModel areaParams, EInvoiceModel einvoice) {
            // E-invoice issued notice listing code, number, seller, buyer and total in slots 1 to
            // 6.
            MsgModel msg = new MsgModel();
            msg.AreaID = areaParams.AreaID;
            msg.CreateDate = DateTime.Now;
            msg.FieldName1 = "开票日期：";
            msg.FieldValue1 = Convert.ToDateTime(einvoice.UpdateTime).ToString("yyyy-MM-dd HH:mm");
            msg.FieldName2 = "发票代码：";
            msg.FieldValue2 = einvoice.EInvoiceCode;
            msg.FieldName3 = "发票号码：";
            msg.FieldValue3 = einvoice.EInvoiceNumber;
            msg.FieldName4 = "销售方名称：";
            msg.FieldValue4 = einvoice.Xfmc;
            msg.FieldName5 = "购买方名称：";
            msg.FieldValue5 = einvoice.Gfmc;
            msg.FieldName6 = "价税合计：";
            msg.FieldValue6 = einvoice.Amount.ToString("N2") + "元";
            string goodsNames = null;
            foreach (var item in einvoice.GoodsList) {
                if (!string.IsNullOrEmpty(goodsNames)) {
                    goodsNames += ",";
                }
                goodsNames += item.Model;
            }
            msg.From = 0;
            // Header and Remark are not built here. They come from configuration under the
            // einvoiceOpen.template keys.
            msg.Header = Config.Get("einvoiceOpen.template.first");
            msg.MsgType = CatMsgType.EInvoiceOpend;
            msg.Remark = Config.Get("einvoiceOpen.template.remark");
            // The invoice ID, as text, is the source key, and the invoice's user is the receiver.
            msg.SourceKey = einvoice.EInvoiceID.ToString();
            msg.SourceStatus = CatMsgSourceStatus.Approved;
            msg.Status = CatMsgStatus.Primary;
            msg.To = einvoice.UserID;
            msg.UpdateDate = msg.CreateDate;
            return msg;
        }

        /// <summary>
        /// 输出字符串
        /// </summary>
        public override string ToString() {
            // Flattens the message to one line: heading, colon, then comma-separated "label+value"
            // pairs.
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append(Header).Append("：");
            // Slots 1 and 2 are always written. StringBuilder.Append with a null string adds
            // nothing, so a message without them, like the welcome notice, still yields "Header：,"
            // with a trailing comma.
            str.Append(FieldName1).Append(FieldValue1);
            str.Append(",").Append(FieldName2).Append(FieldValue2);
            // From slot 3 on, a pair is written only when its name is non-empty. A value whose
            // name is empty is dropped even if it has text.
            if (!string.IsNullOrEmpty(FieldName3)) {
                str.Append(",").Append(FieldName3).Append(FieldValue3);
            }
            if (!string.IsNullOrEmpty(FieldName4)) {
                str.Append(",").Append(FieldName4).Append(FieldValue4);
            }
            if (!string.IsNullOrEmpty(FieldName5)) {
                str.Append(",").Append(FieldName5).Append(FieldValue5);
            }
            if (!string.IsNullOrEmpty(FieldName6)) {
                str.Append(",").Append(FieldName6).Append(FieldValue6);
            }
            if (!string.IsNullOrEmpty(FieldName7)) {
                str.Append(",").Append(FieldName7).Append(FieldValue7);
            }
            if (!string.IsNullOrEmpty(FieldName8)) {
                str.Append(",").Append(FieldName8).Append(FieldValue8);
            }
            if (!string.IsNullOrEmpty(FieldName9)) {
                str.Append(",").Append(FieldName9).Append(FieldValue9);
            }
            // Slot 10, Remark and the IDs are not part of this text.
            return str.ToString();
        }
    }
}
