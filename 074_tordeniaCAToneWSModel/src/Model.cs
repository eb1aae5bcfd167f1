using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel {
    /// <summary>
    /// 用户基本类
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "UserBase", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.User")]
    [KnownType(typeof(UserModel))]
    [KnownType(typeof(UserConditionModel))]
    [Serializable]
    public class UserBase : ResultData, IExtensibleDataObject {

        [OptionalField]
        private System.DateTime BirthdayField;

        [OptionalField]
        private string EmailField;

        [OptionalField]
        private int GenderField;

        [OptionalField]
        private string MobileField;

        [OptionalField]
        private int UserIDField;

        [OptionalField]
        private string UserNameField;

        [OptionalField]
        private string UserName2Field;

        [OptionalField]
        private string DeptNameField;

        [OptionalField]
        private UserType UserTypeField;

        /// <summary>
        /// 用户生日
        /// </summary>
        [DataMember]
        public System.DateTime Birthday {
            get {
                return this.BirthdayField;
            }
            set {
                if ((this.BirthdayField.Equals(value) != true)) {
                    this.BirthdayField = value;
                    this.RaisePropertyChanged("Birthday");
                }
            }
        }

        /// <summary>
        /// 给用户的Email赋值
        /// </summary>
        [DataMember]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }

        /// <summary>
        /// 用户性别
        /// </summary>
        [DataMember]
        public int Gender {
            get {
                return this.GenderField;
            }
            set {
                if ((this.GenderField.Equals(value) != true)) {
                    this.GenderField = value;
                    this.RaisePropertyChanged("Gender");
                }
            }
        }

        /// <summary>
        /// 手机号
        /// </summary>
        [DataMember]
        public string Mobile {
            get {
                return this.MobileField;
            }
            set {
                if ((object.ReferenceEquals(this.MobileField, value) != true)) {
                    this.MobileField = value;
                    this.RaisePropertyChanged("Mobile");
                }
            }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        [DataMember]
        public int UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }

        /// <summary>
        /// 用户名称
        /// </summary>
        [DataMember]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }

        [DataMember(IsRequired = false)]
        public string UserName2 {
            get {
                return this.UserName2Field;
            }
            set {
                if ((object.ReferenceEquals(this.UserName2Field, value) != true)) {
                    this.UserName2Field = value;
                    this.RaisePropertyChanged("UserName2");
                }
            }
        }

        [DataMember(IsRequired = false)]
        public string DeptName {
            get {
                return this.DeptNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DeptNameField, value) != true)) {
                    this.DeptNameField = value;
                    this.RaisePropertyChanged("DeptName");
                }
            }
        }

        /// <summary>
        /// 用户类型 物管P，业主O，临时用户T
        /// </summary>
        [DataMember]
        public UserType UserType {
            get {
                return this.UserTypeField;
            }
            set {
                if ((this.UserTypeField.Equals(value) != true)) {
                    this.UserTypeField = value;
                    this.RaisePropertyChanged("UserType");
                }
            }
        }
    }

    /// <summary>
    /// 用户条件类
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "UserConditionModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.User")]
    [Serializable]
    public class UserConditionModel : UserBase {

        [OptionalField]
        private string StatusesField;

        [OptionalField]
        private int ExcludedStatusField;

        [OptionalField]
        private int RequestUserIDField;

        /// <summary>
        /// 用户状态 -1待审核 1审核成功 2审核失败 5停用 3申请删除
        /// </summary>
        [DataMember()]
        public string Statuses {
            get {
                return this.StatusesField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusesField, value) != true)) {
                    this.StatusesField = value;
                    this.RaisePropertyChanged("Statuses");
                }
            }
        }

        /// <summary>
        /// 排除的用户状态 -1待审核 1审核成功 2审核失败 5停用 3申请删除
        /// </summary>
        [DataMember()]
        public int ExcludedStatus {
            get {
                return this.ExcludedStatusField;
            }
            set {
                if ((this.ExcludedStatusField.Equals(value) != true)) {
                    this.ExcludedStatusField = value;
                    this.RaisePropertyChanged("ExcludedStatus");
                }
            }
        }

        /// <summary>
        /// 请求用户ID
        /// </summary>
        [DataMember()]
        public int RequestUserID {
            get {
                return this.RequestUserIDField;
            }
            set {
                if ((this.RequestUserIDField.Equals(value) != true)) {
                    this.RequestUserIDField = value;
                    this.RaisePropertyChanged("RequestUserID");
                }
            }
        }
    }

    /// <summary>
    /// 用户实体类
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "UserModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.User")]
    [Serializable]
    public class UserModel : UserBase {

        [OptionalField]
        private string AliUserIDField;

        [OptionalField]
        private UserConfigModel ConfigField;

        [OptionalField]
        private ShakeModel ShakeField;

        [OptionalField]
        private UserRelationModel[] UserRelationsField;

        [OptionalField]
        private int[] IntercomRightsField;

        [OptionalField]
        private string HeadPicField;

        [OptionalField]
        private System.DateTime CreateDateField;

        [OptionalField]
        private int CreateOperIDField;

        [OptionalField]
        private string HomeAddrField;  //房子地址

        [OptionalField]
        private string PswField;

        [OptionalField]
        private int StatusField;

        [OptionalField]
        private System.DateTime UpdateDateField;

        [OptionalField]
        private int UpdateOperIDField;

        [OptionalField]
        private string WxUserIDField;

        [OptionalField]
        private string WxOpenIDField;

        [OptionalField]
        private string WxMiniOpenIDField;

        [OptionalField]
        private bool WXIsSubscribedField;

        [OptionalField]
        private bool AlipayIsSubscribedField;

        [OptionalField]
        private string BaiduOpenIDField;

        [OptionalField]
        private int LoginFailNumField;

        [OptionalField]
        private System.Nullable<System.DateTime> LastParkInDateField;

        [OptionalField]
        private long TempMsgIDField;

        public string DefaultLicensePlate { get; set; }

        public string DefaultHistoryLP { get; set; }

        public string MonthlyCardID { get; set; }
        /// <summary>
        /// 阿里ID
        /// </summary>
        [DataMember()]
        public string AliUserID {
            get {
                return this.AliUserIDField;
            }
            set {
                if ((object.ReferenceEquals(this.AliUserIDField, value) != true)) {
                    this.AliUserIDField = value;
                    this.RaisePropertyChanged("AliUserID");
                }
            }
        }

        /// <summary>
        /// 设置、配置信息
        /// </summary>
        [DataMember()]
        public UserConfigModel Config {
            get {
                return this.ConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.ConfigField, value) != true)) {
                    this.ConfigField = value;
                    this.RaisePropertyChanged("Config");
                }
            }
        }

        /// <summary>
        /// 抖动信息
        /// </summary>
        [DataMember()]
        public ShakeModel Shake {
            get {
                return this.ShakeField;
            }
            set {
                if ((object.ReferenceEquals(this.ShakeField, value) != true)) {
                    this.ShakeField = value;
                    this.RaisePropertyChanged("Shake");
                }
            }
        }

        /// <summary>
        /// 用户与FID关系 //如果是物管设置了，为物管设置的FID（物业）
        /// </summary>
        [DataMember()]
        public UserRelationModel[] UserRelations {
            get {
                return this.UserRelationsField;
            }
            set {
                if ((object.ReferenceEquals(this.UserRelationsField, value) != true)) {
                    this.UserRelationsField = value;
                    this.RaisePropertyChanged("UserRelations");
                }
            }
        }

        /// <summary>
        /// 对讲权限 IM001呼叫控制室 IM002开闸
        /// </summary>
        [DataMember()]
        public int[] IntercomRights {
            get {
                return this.IntercomRightsField;
            }
            set {
                if ((object.ReferenceEquals(this.IntercomRightsField, value) != true)) {
                    this.IntercomRightsField = value;
                    this.RaisePropertyChanged("IntercomRights");
                }
            }
        }

        /// <summary>
        /// 头像图片地址
        /// </summary>
        [DataMember()]
        public string HeadPic {
            get {
                return this.HeadPicField;
            }
            set {
                if ((object.ReferenceEquals(this.HeadPicField, value) != true)) {
                    this.HeadPicField = value;
                    this.RaisePropertyChanged("HeadPic");
                }
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember()]
        public System.DateTime CreateDate {
            get {
                return this.CreateDateField;
            }
            set {
                if ((this.CreateDateField.Equals(value) != true)) {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }

        /// <summary>
        /// 创建者用户ID
        /// </summary>
        [DataMember()]
        public int CreateOperID {
            get {
                return this.CreateOperIDField;
            }
            set {
                if ((this.CreateOperIDField.Equals(value) != true)) {
                    this.CreateOperIDField = value;
                    this.RaisePropertyChanged("CreateOperID");
                }
            }
        }

        /// <summary>
        /// 房子地址，与业主住址不同
        /// </summary>
        [DataMember()]
        public string HomeAddr {
            get {
                return this.HomeAddrField;
            }
            set {
                if ((object.ReferenceEquals(this.HomeAddrField, value) != true)) {
                    this.HomeAddrField = value;
                    this.RaisePropertyChanged("HomeAddr");
                }
            }
        }

        /// <summary>
        /// 用户密码
        /// </summary>
        [DataMember()]
        public string Psw {
            get {
                return this.PswField;
            }
            set {
                if ((object.ReferenceEquals(this.PswField, value) != true)) {
                    this.PswField = value;
                    this.RaisePropertyChanged("Psw");
                }
            }
        }

        

        /// <summary>
        /// 用户状态 -1待审核 1审核成功 2审核失败 5停用 3已删除
        /// </summary>
        [DataMember()]
        public int Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        [DataMember()]
        public System.DateTime UpdateDate {
            get {
                return this.UpdateDateField;
            }
            set {
                if ((this.UpdateDateField.Equals(value) != true)) {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }

        /// <summary>
        /// 最后更新者用户ID
        /// </summary>
        [DataMember()]
        public int UpdateOperID {
            get {
                return this.UpdateOperIDField;
            }
            set {
                if ((this.UpdateOperIDField.Equals(value) != true)) {
                    this.UpdateOperIDField = value;
                    this.RaisePropertyChanged("UpdateOperID");
                }
            }
        }

        /// <summary>
        /// 微信的userID
        /// </summary>
        [DataMember()]
        public string WxUserID {
            get {
                return this.WxUserIDField;
            }
            set {
                if ((object.ReferenceEquals(this.WxUserIDField, value) != true)) {
                    this.WxUserIDField = value;
                    this.RaisePropertyChanged("WxUserID");
                }
            }
        }

        /// <summary>
        /// 微信的AppOpenID
        /// </summary>
        [DataMember()]
        public string WxOpenID {
            get {
                return this.WxOpenIDField;
            }
            set {
                if ((object.ReferenceEquals(this.WxOpenIDField, value) != true)) {
                    this.WxOpenIDField = value;
                    this.RaisePropertyChanged("WxOpenID");
                }
            }
        }

        /// <summary>
        /// 微信小程序的MiniOpenID
        /// </summary>
        [DataMember()]
        public string WxMiniOpenID {
            get {
                return this.WxMiniOpenIDField;
            }
            set {
                if ((object.ReferenceEquals(this.WxMiniOpenIDField, value) != true)) {
                    WxMiniOpenIDField = value;
                    this.RaisePropertyChanged("WxMiniOpenID");
                }
            }
        }

        /// <summary>
        /// 开启微信通知（1）、关闭（0）
        /// </summary>
        [DataMember()]
        public bool WXIsSubscribed {
            get {
                return this.WXIsSubscribedField;
            }
            set {
                if ((this.WXIsSubscribedField.Equals(value) != true)) {
                    this.WXIsSubscribedField = value;
                    this.RaisePropertyChanged("WXIsSubscribed");
                }
            }
        }

        /// <summary>
        /// 开启支付宝通知（1）、关闭（0）
        /// </summary>
        [DataMember()]
        public bool AlipayIsSubscribed {
            get {
                return this.AlipayIsSubscribedField;
            }
            set {
                if ((this.AlipayIsSubscribedField.Equals(value) != true)) {
                    this.AlipayIsSubscribedField = value;
                    this.RaisePropertyChanged("AlipayIsSubscribed");
                }
            }
        }

        /// <summary>
        /// 百度的OpenID
        /// </summary>
        [DataMember()]
        public string BaiduOpenID {
            get {
                return this.BaiduOpenIDField;
            }
            set {
                if ((object.ReferenceEquals(this.BaiduOpenIDField, value) != true)) {
                    this.BaiduOpenIDField = value;
                    this.RaisePropertyChanged("BaiduOpenID");
                }
            }
        }

        /// <summary>
        /// 当天登录失败次数
        /// </summary>
        [DataMember()]
        public int LoginFailNum {
            get {
                return this.LoginFailNumField;
            }
            set {
                if ((this.LoginFailNumField.Equals(value) != true)) {
                    this.LoginFailNumField = value;
                    this.RaisePropertyChanged("LoginFailNum");
                }
            }
        }

        /// <summary>
        /// 最后个人入库时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public System.Nullable<System.DateTime> LastParkInDate {
            get {
                return this.LastParkInDateField;
            }
            set {
                if ((this.LastParkInDateField.Equals(value) != true)) {
                    this.LastParkInDateField = value;
                    this.RaisePropertyChanged("LastParkInDate");
                }
            }
        }

        [DataMember()]
        public long TempMsgID {
            get {
                return this.TempMsgIDField;
            }
            set {
                if ((this.TempMsgIDField.Equals(value) != true)) {
                    this.TempMsgIDField = value;
                    this.RaisePropertyChanged("TempMsgID");
                }
            }
        }

        public UserModel() {
            LastParkInDate = DateTime.MinValue;
        }
        /// <summary>
        /// 判断当前用户是否为物管
        /// </summary>
        /// <returns></returns>
        public bool IsPropertyManager() {
            bool isPropertyManager = false;
            if (this.UserType == UserType.PropertyManager) {
                isPropertyManager = true;
            } else {
                if (this.UserRelations != null && this.UserRelations.Length > 0) {
                    foreach (UserRelationModel item in UserRelations) {
                        if (item.UserType == UserType.PropertyManager) {
                            isPropertyManager = true;
                            break;
                        }
                    }
                }
            }
            return isPropertyManager;
        }

        [DataMember]
        public string SessionKey { get; set; }
        [DataMember]
        public TokenModel Token { get; set; }
        /// <summary>
        /// 用户业务使用设置信息 未入驻不需要设置的
        /// </summary>
        public BusinessSetModel BusinessSet { get; set; }

        public int? DefaultAreaID { get; set; }
    }

    /// <summary>
    /// 小区建筑结构及上下级关系实体类
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "UptownStructModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Pub.Room")]
    [Serializable]
    [KnownType(typeof(CellModel))]

    public class UptownStructModel : ResultData {

        [OptionalField]
        private int AutoIDField;

        [OptionalField]
        private int CIDField;

        [OptionalField]
        private string CodeField;

        [OptionalField]
        private string FullNameField;

        [OptionalField]
        private decimal LatitudeField;

        [OptionalField]
        private decimal LongitudeField;

        [OptionalField]
        private int ModuleIDField;

        [OptionalField]
        private int ObjectIDField;

        [OptionalField]
        private int PIDField;

        [OptionalField]
        private string PIDSField;

        [OptionalField]
        private string RemarkField;

        [OptionalField]
        private int StructTypeField;

        [OptionalField]
        private int SyncTypeField;

        /// <summary>
        /// 自增ID
        /// </summary>
        [DataMember()]
        public int AutoID {
            get {
                return this.AutoIDField;
            }
            set {
                this.AutoIDField = value;
            }
        }

        /// <summary>
        /// 社区ID
        /// </summary>
        [DataMember()]
        public int CID {
            get {
                return this.CIDField;
            }
            set {
                this.CIDField = value;
            }
        }

        /// <summary>
        /// 编码
        /// </summary>
        [DataMember()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }

        /// <summary>
        /// 物管：小区名-区域名-建筑名
        /// 业主：区域名-建筑名
        /// </summary>
        [DataMember()]
        public string FullName {
            get {
                return this.FullNameField;
            }
            set {
                this.FullNameField = value;
            }
        }

        /// <summary>
        /// 中心点纬度
        /// </summary>
        [DataMember()]
        public decimal Latitude {
            get {
                return this.LatitudeField;
            }
            set {
                this.LatitudeField = value;
            }
        }

        /// <summary>
        /// 中心点经度
        /// </summary>
        [DataMember()]
        public decimal Longitude {
            get {
                return this.LongitudeField;
            }
            set {
                this.LongitudeField = value;
            }
        }

        /// <summary>
        /// 模块ID
        /// </summary>
        [DataMember()]
        public int ModuleID {
            get {
                return this.ModuleIDField;
            }
            set {
                this.ModuleIDField = value;
            }
        }

        /// <summary>
        /// 业务主键
        /// </summary>
        [DataMember()]
        public int ObjectID {
            get {
                return this.ObjectIDField;
            }
            set {
                this.ObjectIDField = value;
            }
        }

        /// <summary>
        /// 父级ID，当前类型的父级
        /// </summary>
        [DataMember()]
        public int PID {
            get {
                return this.PIDField;
            }
            set {
                this.PIDField = value;
            }
        }

        /// <summary>
        /// 以逗号分隔的所有父级ID
        /// </summary>
        [DataMember()]
        public string PIDS {
            get {
                return this.PIDSField;
            }
            set {
                this.PIDSField = value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember()]
        public string Remark {
            get {
                return this.RemarkField;
            }
            set {
                this.RemarkField = value;
            }
        }

        /// <summary>
        /// 结构类型
        /// </summary>
        [DataMember()]
        public int StructType {
            get {
                return this.StructTypeField;
            }
            set {
                this.StructTypeField = value;
            }
        }

        /// <summary>
        /// 同步物管系统状态 1.成功 2.失败
        /// </summary>
        [DataMember()]
        public int SyncType {
            get {
                return this.SyncTypeField;
            }
            set {
                this.SyncTypeField = value;
            }
        }
    }

    /// <summary>
    /// 退款记录Model
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RefundOrderModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Order")]
    [KnownType(typeof(RefundOrderConditionModel))]
    [Serializable]
    public class RefundOrderModel : ResultData, IExtensibleDataObject, INotifyPropertyChanged {

        [OptionalField]
        private int AreaIDField;

        [OptionalField]
        private string CodeField;

        [OptionalField]
        private string MsgField;

        [OptionalField]
        private string OrderNoField;

        [OptionalField]
        private System.DateTime RDateTimeField;

        [OptionalField]
        private double RefundFeeField;

        [OptionalField]
        private string RefundIdField;

        [OptionalField]
        private string RefundNoField;

        [OptionalField]
        private string RemarkField;

        [OptionalField]
        private System.DateTime SDateTimeField;

        [OptionalField]
        private int SUserIDField;

        [OptionalField]
        private OrderStatus StatusField;

        [OptionalField]
        private string SuccessTtimeField;

        /// <summary>
        /// 退款信息
        /// </summary>
        [DataMember()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }

        /// <summary>
        /// 退款信息
        /// </summary>
        [DataMember()]
        public string Msg {
            get {
                return this.MsgField;
            }
            set {
                if ((object.ReferenceEquals(this.MsgField, value) != true)) {
                    this.MsgField = value;
                    this.RaisePropertyChanged("Msg");
                }
            }
        }

        /// <summary>
        /// 请求订单信息
        /// </summary>
        [DataMember()]
        public string OrderNo {
            get {
                return this.OrderNoField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderNoField, value) != true)) {
                    this.OrderNoField = value;
                    this.RaisePropertyChanged("OrderNo");
                }
            }
        }

        /// <summary>
        /// 退款请求时间
        /// </summary>
        [DataMember()]
        public System.DateTime RDateTime {
            get {
                return this.RDateTimeField;
            }
            set {
                if ((this.RDateTimeField.Equals(value) != true)) {
                    this.RDateTimeField = value;
                    this.RaisePropertyChanged("RDateTime");
                }
            }
        }

        /// <summary>
        /// 退款费用
        /// </summary>
        [DataMember()]
        public double RefundFee {
            get {
                return this.RefundFeeField;
            }
            set {
                if ((this.RefundFeeField.Equals(value) != true)) {
                    this.RefundFeeField = value;
                    this.RaisePropertyChanged("RefundFee");
                }
            }
        }

        /// <summary>
        /// 退款唯一标志
        /// </summary>
        [DataMember()]
        public string RefundId {
            get {
                return this.RefundIdField;
            }
            set {
                if ((object.ReferenceEquals(this.RefundIdField, value) != true)) {
                    this.RefundIdField = value;
                    this.RaisePropertyChanged("RefundId");
                }
            }
        }

        /// <summary>
        /// 退款流水号
        /// </summary>
        [DataMember()]
        public string RefundNo {
            get {
                return this.RefundNoField;
            }
            set {
                if ((object.ReferenceEquals(this.RefundNoField, value) != true)) {
                    this.RefundNoField = value;
                    this.RaisePropertyChanged("RefundNo");
                }
            }
        }

        /// <summary>
        /// 退款备注
        /// </summary>
        [DataMember()]
        public string Remark {
            get {
                return this.RemarkField;
            }
            set {
                if ((object.ReferenceEquals(this.RemarkField, value) != true)) {
                    this.RemarkField = value;
                    this.RaisePropertyChanged("Remark");
                }
            }
        }

        /// <summary>
        /// 提交时间
        /// </summary>
        [DataMember()]
        public System.DateTime SDateTime {
            get {
                return this.SDateTimeField;
            }
            set {
                if ((this.SDateTimeField.Equals(value) != true)) {
                    this.SDateTimeField = value;
                    this.RaisePropertyChanged("SDateTime");
                }
            }
        }

        /// <summary>
        /// 操作用户ID
        /// </summary>
        [DataMember()]
        public int SUserID {
            get {
                return this.SUserIDField;
            }
            set {
                if ((this.SUserIDField.Equals(value) != true)) {
                    this.SUserIDField = value;
                    this.RaisePropertyChanged("SUserID");
                }
            }
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        [DataMember()]
        public OrderStatus Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// 退款成功的时间
        /// </summary>
        [DataMember()]
        public string SuccessTtime {
            get {
                return this.SuccessTtimeField;
            }
            set {
                if ((object.ReferenceEquals(this.SuccessTtimeField, value) != true)) {
                    this.SuccessTtimeField = value;
                    this.RaisePropertyChanged("SuccessTtime");
                }
            }
        }

        [DataMember()]
        public int AreaID {
            get {
                return this.AreaIDField;
            }
            set {
                if ((this.AreaIDField.Equals(value) != true)) {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        public RefundOrderModel() {
        }
    }

    [DataContract]
    [Serializable]
    public class CouponBarcode : ResultData {
        [DataMember]
        public string Barcode { get; set; }
        [DataMember]
        public string HeadText { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string FooterText { get; set; }
        [DataMember]
        public string BarcodeUrl { get; set; }

        public CouponBarcode() { }
        public CouponBarcode(string barcode, string headText, string name, string footerText, string url) {
            Barcode = barcode;
            HeadText = headText;
            Name = name;
            FooterText = footerText;
            BarcodeUrl = url;
        }
    }
}
