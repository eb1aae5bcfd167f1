namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "WorkStationBase", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.WorkStation")]
    [System.Runtime.Serialization.KnownType(typeof(WorkStationModel))]
    public class WorkStationBase : ResultData { [System.Runtime.Serialization.OptionalField] private int DeviceIDField; [System.Runtime.Serialization.OptionalField] private string FullNameField; [System.Runtime.Serialization.OptionalField] private string IPField; [System.Runtime.Serialization.OptionalField] private string KioskNoField; [System.Runtime.Serialization.OptionalField] private string PCNoField; [System.Runtime.Serialization.OptionalField] private int PayTermField; [System.Runtime.Serialization.OptionalField] private System.Nullable<bool> RecogniseSeverField; [System.Runtime.Serialization.OptionalField] private int StatusField; [System.Runtime.Serialization.OptionalField] private int WSWorkModeField; [System.Runtime.Serialization.OptionalField] private string WorkStationNoField; [System.Runtime.Serialization.OptionalField] private int WorkStationTypeField; [System.Runtime.Serialization.DataMemberAttribute()]
        public int DeviceID {
            get { return this.DeviceIDField; }
            set { if ((this.DeviceIDField.Equals(value) != true)) { this.DeviceIDField = value; this.RaisePropertyChanged("DeviceID"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FullName {
            get { return this.FullNameField; }
            set { if ((object.ReferenceEquals(this.FullNameField, value) != true)) { this.FullNameField = value; this.RaisePropertyChanged("FullName"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IP {
            get { return this.IPField; }
            set { if ((object.ReferenceEquals(this.IPField, value) != true)) { this.IPField = value; this.RaisePropertyChanged("IP"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KioskNo {
            get { return this.KioskNoField; }
            set { if ((object.ReferenceEquals(this.KioskNoField, value) != true)) { this.KioskNoField = value; this.RaisePropertyChanged("KioskNo"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PCNo {
            get { return this.PCNoField; }
            set { if ((object.ReferenceEquals(this.PCNoField, value) != true)) { this.PCNoField = value; this.RaisePropertyChanged("PCNo"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PayTerm {
            get { return this.PayTermField; }
            set { if ((this.PayTermField.Equals(value) != true)) { this.PayTermField = value; this.RaisePropertyChanged("PayTerm"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> RecogniseSever {
            get { return this.RecogniseSeverField; }
            set { if ((this.RecogniseSeverField.Equals(value) != true)) { this.RecogniseSeverField = value; this.RaisePropertyChanged("RecogniseSever"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status {
            get { return this.StatusField; }
            set { if ((this.StatusField.Equals(value) != true)) { this.StatusField = value; this.RaisePropertyChanged("Status"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WSWorkMode {
            get { return this.WSWorkModeField; }
            set { if ((this.WSWorkModeField.Equals(value) != true)) { this.WSWorkModeField = value; this.RaisePropertyChanged("WSWorkMode"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkStationNo {
            get { return this.WorkStationNoField; }
            set { if ((object.ReferenceEquals(this.WorkStationNoField, value) != true)) { this.WorkStationNoField = value; this.RaisePropertyChanged("WorkStationNo"); } }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WorkStationType {
            get { return this.WorkStationTypeField; }
            set { if ((this.WorkStationTypeField.Equals(value) != true)) { this.WorkStationTypeField = value; this.RaisePropertyChanged("WorkStationType"); } }
        }
    }
}
namespace tordenia.CATone.WSModel {
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;



    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ParkChargeInfo", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Order")]
    public class ParkChargeInfo : ResultData, System.ComponentModel.INotifyPropertyChanged {

        [System.Runtime.Serialization.OptionalField]
        private int AreaIDField;

        [System.Runtime.Serialization.OptionalField]
        private Calc_ParkingCharge InfoField;

        [System.Runtime.Serialization.OptionalField]
        private Park_ScoreCard ScoreCardField;

        [System.Runtime.Serialization.OptionalField]
        private SoftVer VerField;

        private bool IsWxPayEnabledField;

        private bool IsAlipayEnabledField;

        private bool IsUmsOnlinePayEnabledField;

        private bool IsPosC2BPayEnabledField;

        private bool IsUmsMopC2BPayEnabledField;

        private bool IsCcbPayEnabledField;

        private bool IsOtherPayEnabledField;

        private bool IsEInvoiceEnabledField;

        private string RedirectUrlField;

        private bool IsAbcPayEnabledField;

        private bool IsAbcC2BPayEnabledField;

        private bool IsHzBankC2BPayEnabledField;

        private bool IsBcmBankC2BPayEnabledField;

        private bool IsBocPayEnabledField;

        private bool IsCmbPayEnabledField;

        private bool IsSwiftpassPayEnabledField;

        private bool IsSandPayEnabledField;

        private bool IsCmbMchordersPayEnabledField;

        private bool IsAllinPayUnitorderPayEnabledField;

        private bool IsICBCPayEnabledField;

        private int Countdown4PayField;

        [System.Runtime.Serialization.OptionalField]
        private BillOrderModel[] BillDiscountsField;

        [System.Runtime.Serialization.OptionalField]
        private ShoppingBillOrderModel[] ShoppingBillsField;

        [System.Runtime.Serialization.OptionalField]
        private AdModel[] AdInfoListField;

        private bool DisablePayOnZeroField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID {
            get {
                return this.AreaIDField;
            }
            set {
                if ((object.ReferenceEquals(this.AreaIDField, value) != true)) {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public Calc_ParkingCharge Info {
            get {
                return this.InfoField;
            }
            set {
                if ((object.ReferenceEquals(this.InfoField, value) != true)) {
                    this.InfoField = value;
                    this.RaisePropertyChanged("Info");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public Park_ScoreCard ScoreCard {
            get {
                return this.ScoreCardField;
            }
            set {
                if ((object.ReferenceEquals(this.ScoreCardField, value) != true)) {
                    this.ScoreCardField = value;
                    this.RaisePropertyChanged("ScoreCard");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public SoftVer Ver {
            get {
                return this.VerField;
            }
            set {
                if ((object.ReferenceEquals(this.VerField, value) != true)) {
                    this.VerField = value;
                    this.RaisePropertyChanged("Ver");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsWxPayEnabled {
            get {
                return this.IsWxPayEnabledField;
            }
            set {
                this.IsWxPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAlipayEnabled {
            get {
                return this.IsAlipayEnabledField;
            }
            set {
                this.IsAlipayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUmsOnlinePayEnabled {
            get {
                return this.IsUmsOnlinePayEnabledField;
            }
            set {
                this.IsUmsOnlinePayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPosC2BPayEnabled {
            get {
                return this.IsPosC2BPayEnabledField;
            }
            set {
                this.IsPosC2BPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUmsMopC2BPayEnabled {
            get {
                return this.IsUmsMopC2BPayEnabledField;
            }
            set {
                this.IsUmsMopC2BPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCcbPayEnabled {
            get {
                return this.IsCcbPayEnabledField;
            }
            set {
                this.IsCcbPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOtherPayEnabled {
            get {
                return this.IsOtherPayEnabledField;
            }
            set {
                this.IsOtherPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEInvoiceEnabled {
            get {
                return this.IsEInvoiceEnabledField;
            }
            set {
                this.IsEInvoiceEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RedirectUrl {
            get {
                return this.RedirectUrlField;
            }
            set {
                this.RedirectUrlField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAbcPayEnabled {
            get {
                return this.IsAbcPayEnabledField;
            }
            set {
                this.IsAbcPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAbcC2BPayEnabled {
            get {
                return this.IsAbcC2BPayEnabledField;
            }
            set {
                this.IsAbcC2BPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsHzBankC2BPayEnabled {
            get {
                return this.IsHzBankC2BPayEnabledField;
            }
            set {
                this.IsHzBankC2BPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsBcmBankC2BPayEnabled {
            get {
                return this.IsBcmBankC2BPayEnabledField;
            }
            set {
                this.IsBcmBankC2BPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsBocPayEnabled {
            get {
                return this.IsBocPayEnabledField;
            }
            set {
                this.IsBocPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCmbPayEnabled {
            get {
                return this.IsCmbPayEnabledField;
            }
            set {
                this.IsCmbPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSwiftpassPayEnabled {
            get {
                return this.IsSwiftpassPayEnabledField;
            }
            set {
                this.IsSwiftpassPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSandPayEnabled {
            get {
                return this.IsSandPayEnabledField;
            }
            set {
                this.IsSandPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCmbMchordersPayEnabled {
            get {
                return this.IsCmbMchordersPayEnabledField;
            }
            set {
                this.IsCmbMchordersPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAllinPayUnitorderPayEnabled {
            get {
                return this.IsAllinPayUnitorderPayEnabledField;
            }
            set {
                this.IsAllinPayUnitorderPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsICBCPayEnabled {
            get {
                return this.IsICBCPayEnabledField;
            }
            set {
                this.IsICBCPayEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Countdown4Pay {
            get {
                return this.Countdown4PayField;
            }
            set {
                this.Countdown4PayField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public BillOrderModel[] BillDiscounts {
            get {
                return this.BillDiscountsField;
            }
            set {
                if ((object.ReferenceEquals(this.BillDiscountsField, value) != true)) {
                    this.BillDiscountsField = value;
                    this.RaisePropertyChanged("BillDiscounts");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ShoppingBillOrderModel[] ShoppingBills {
            get {
                return this.ShoppingBillsField;
            }
            set {
                if ((object.ReferenceEquals(this.ShoppingBillsField, value) != true)) {
                    this.ShoppingBillsField = value;
                    this.RaisePropertyChanged("ShoppingBills");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AdModel[] AdInfoList {
            get {
                return this.AdInfoListField;
            }
            set {
                if ((object.ReferenceEquals(this.AdInfoListField, value) != true)) {
                    this.AdInfoListField = value;
                    this.RaisePropertyChanged("AdInfoList");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DisablePayOnZero {
            get {
                return this.DisablePayOnZeroField;
            }
            set {
                this.DisablePayOnZeroField = value;
            }
        }

        

        public static ParkChargeInfo From(OrderModel order)
        {
            if (order == null) return null;
            var model = new ParkChargeInfo();
            var info = new Calc_ParkingCharge();
            model.Info = info;
            var score = new Park_ScoreCard();
            model.ScoreCard = score;
            var ver = new SoftVer();
            model.Ver = ver;
            model.AreaID = order.AreaID;
            info.OrderNo = order.OrderNo;
            info.CalcID = order.CalcID;
            info.VoucherType = order.VoucherType;
            info.CardInId = (int) order.CardInId;
            info.Aeceivable = Convert.ToDouble(order.Receivable);
            info.ShoppingMoney = System.Convert.ToDouble(order.ShoppingMoney);
            info.DiscountMoney = System.Convert.ToDouble(order.DiscountMoney);
            info.ScoreMoney = System.Convert.ToDouble(order.ScoreMoney);
            info.Amount = System.Convert.ToDouble(order.Amount);
            info.InTime = order.InDate;
            info.CalcStartTime = order.ChargeStartTime;
            info.CalcEndTime = order.OutDate;
            info.ChargeSeqNo = order.ChargeSeqNo;
            info.LicensePlate = order.LicensePlate;
            info.CardId = order.CardID;
            info.CardNo = order.CardNo;
            if (info.VoucherType != 1)
                info.NumNo = order.BarCode;
            info.GiveParkTime =
                (int) Math.Ceiling((info.CalcEndTime - info.CalcStartTime).TotalSeconds/60)
                ;
            model.BillDiscounts = order.BillDiscounts;
            model.ShoppingBills = order.ShoppingBills;
            info.ShoppingBillPolicy = order.ShoppingBillPolicy;
            return model;
        }
    }
}
namespace tordenia.CATone.WSModel
{
    using System;
    using System.Runtime.Serialization;

    [Serializable, DataContract(Name = "TokenModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Token")]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class TokenModel : ResultData
    {
        [OptionalField]
        private long AutoIDField;
        [OptionalField]
        private System.DateTime CreateDateTimeField;
        [OptionalField]
        private System.DateTime ExpireDateTimeField;
        [OptionalField]
        private System.DateTime RefreshDateTimeField;
        [OptionalField]
        private string RemarkField;
        [OptionalField]
        private string TokenField;
        [OptionalField]
        private string TokenOwnerField;
        [OptionalField]
        private int TokenTypeField;
        [DataMember]
        public long AutoID
        {
            get
            {
                return this.AutoIDField;
            }
            set
            {
                this.AutoIDField = value;
            }
        }

        [DataMember]
        public System.DateTime CreateDateTime
        {
            get
            {
                return this.CreateDateTimeField;
            }
            set
            {
                this.CreateDateTimeField = value;
            }
        }

        [DataMember]
        public System.DateTime ExpireDateTime
        {
            get
            {
                return this.ExpireDateTimeField;
            }
            set
            {
                this.ExpireDateTimeField = value;
            }
        }

        [DataMember]
        public System.DateTime RefreshDateTime
        {
            get
            {
                return this.RefreshDateTimeField;
            }
            set
            {
                this.RefreshDateTimeField = value;
            }
        }

        [DataMember]
        public string Remark
        {
            get
            {
                return this.RemarkField;
            }
            set
            {
                this.RemarkField = value;
            }
        }

        [DataMember]
        public string Token
        {
            get
            {
                return this.TokenField;
            }
            set
            {
                this.TokenField = value;
            }
        }

        [DataMember]
        public string TokenOwner
        {
            get
            {
                return this.TokenOwnerField;
            }
            set
            {
                this.TokenOwnerField = value;
            }
        }

        [DataMember]
        public int TokenType
        {
            get
            {
                return this.TokenTypeField;
            }
            set
            {
                this.TokenTypeField = value;
            }
        }
    }
}
namespace tordenia.CATone.WSModel {
    using System;
    using System.Runtime.Serialization;
    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "TcpProxyDataModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Server")]
    public class TcpProxyDataModel : ResultData {
        [System.Runtime.Serialization.OptionalField] private int AreaIDField; [System.Runtime.Serialization.OptionalField] private string ProxyDataField; [System.Runtime.Serialization.OptionalField] private string ProxyUrlField; [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID {
            get { return this.AreaIDField; }
            set { this.AreaIDField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProxyData {
            get { return this.ProxyDataField; }
            set { this.ProxyDataField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProxyUrl {
            get { return this.ProxyUrlField; }
            set { this.ProxyUrlField = value; }
        }
    }
}
namespace tordenia.CATone.WSModel
{
    using System;
    using System.Runtime.Serialization;
    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ParkOutEventModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Car")]
    public class ParkOutEventModel : ParkInEventModel
    {
    }
}
namespace tordenia.CATone.WSModel
{
    using System;
    using System.Runtime.Serialization;

    [Serializable, DataContract(Name = "CommentModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Comments")]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class CommentModel : ResultData
    {
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private string AreaNameField;
        [OptionalField]
        private long AutoIDField;
        [OptionalField]
        private System.Nullable<System.DateTime> CDateTimeField;
        [OptionalField]
        private int CUserIDField;
        [OptionalField]
        private int CommentTypeField;
        [OptionalField]
        private string ContentField;
        [OptionalField]
        private string ImgPathField;
        [OptionalField]
        private System.Nullable<System.DateTime> LMDateTimeField;
        [OptionalField]
        private int LMUserIDField;
        [OptionalField]
        private int StatusField;
        [OptionalField]
        private string TitleField;
        [OptionalField]
        private string UserNameField;
        [OptionalField]
        private int AreaAdminIdField;
        [OptionalField]
        private CommentReplyModel[] ListCommentReplyField;
        [OptionalField]
        private string HeadPicField;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HeadPic
        {
            get { return this.HeadPicField; }
            set { this.HeadPicField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public CommentReplyModel[] ListCommentReply
        {
            get { return this.ListCommentReplyField; }
            set { this.ListCommentReplyField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaAdminId
        {
            get { return this.AreaAdminIdField; }
            set { this.AreaAdminIdField = value; }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                this.AreaIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AreaName
        {
            get
            {
                return this.AreaNameField;
            }
            set
            {
                this.AreaNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AutoID
        {
            get
            {
                return this.AutoIDField;
            }
            set
            {
                this.AutoIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CDateTime
        {
            get
            {
                return this.CDateTimeField;
            }
            set
            {
                this.CDateTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CUserID
        {
            get
            {
                return this.CUserIDField;
            }
            set
            {
                this.CUserIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CommentType
        {
            get
            {
                return this.CommentTypeField;
            }
            set
            {
                this.CommentTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Content
        {
            get
            {
                return this.ContentField;
            }
            set
            {
                this.ContentField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImgPath
        {
            get
            {
                return this.ImgPathField;
            }
            set
            {
                this.ImgPathField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LMDateTime
        {
            get
            {
                return this.LMDateTimeField;
            }
            set
            {
                this.LMDateTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LMUserID
        {
            get
            {
                return this.LMUserIDField;
            }
            set
            {
                this.LMUserIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title
        {
            get
            {
                return this.TitleField;
            }
            set
            {
                this.TitleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                this.UserNameField = value;
            }
        }
    }
}
namespace tordenia.CATone.WSModel
{
    using System;
    using System.Runtime.Serialization;

    [Serializable, DataContract(Name = "IntercomAdminRightModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.IntercomAdminRight")]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class IntercomAdminRightModel : ResultData
    {
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private string AreaNameField;
        [OptionalField]
        private System.Nullable<System.DateTime> LMDateTimeField;
        [OptionalField]
        private int LMUserIDField;
        [OptionalField]
        private int UserIDField;
        [DataMember]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                this.AreaIDField = value;
            }
        }

        [DataMember]
        public string AreaName
        {
            get
            {
                return this.AreaNameField;
            }
            set
            {
                this.AreaNameField = value;
            }
        }

        [DataMember]
        public System.Nullable<System.DateTime> LMDateTime
        {
            get
            {
                return this.LMDateTimeField;
            }
            set
            {
                this.LMDateTimeField = value;
            }
        }

        [DataMember]
        public int LMUserID
        {
            get
            {
                return this.LMUserIDField;
            }
            set
            {
                this.LMUserIDField = value;
            }
        }

        [DataMember]
        public int UserID
        {
            get
            {
                return this.UserIDField;
            }
            set
            {
                this.UserIDField = value;
            }
        }
    }
}
