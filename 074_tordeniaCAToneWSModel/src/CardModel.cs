namespace tordenia.CATone.WSModel
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CardBase", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Card")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CardModel))]
    [System.SerializableAttribute()]
    public class CardBase : ResultData
    {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> AllGrantField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime BasementExpiryField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ExpiryDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int GroupIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> HasBasementField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> HasPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IfOweField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsMasterCardField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime IssueDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MonthTariffIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkingAreaField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ReservedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StoredLtdCarTypeIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime SuspendDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SyncTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SyncVersionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TimeLtdCarTypeIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNoField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> AllGrant
        {
            get
            {
                return this.AllGrantField;
            }
            set
            {
                if ((this.AllGrantField.Equals(value) != true))
                {
                    this.AllGrantField = value;
                    this.RaisePropertyChanged("AllGrant");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public System.DateTime BasementExpiry
        {
            get
            {
                return this.BasementExpiryField;
            }
            set
            {
                if ((this.BasementExpiryField.Equals(value) != true))
                {
                    this.BasementExpiryField = value;
                    this.RaisePropertyChanged("BasementExpiry");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string CardCode
        {
            get
            {
                return this.CardCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CardCodeField, value) != true))
                {
                    this.CardCodeField = value;
                    this.RaisePropertyChanged("CardCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardID
        {
            get
            {
                return this.CardIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CardIDField, value) != true))
                {
                    this.CardIDField = value;
                    this.RaisePropertyChanged("CardID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string CardNo
        {
            get
            {
                return this.CardNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CardNoField, value) != true))
                {
                    this.CardNoField = value;
                    this.RaisePropertyChanged("CardNo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public System.DateTime ExpiryDate
        {
            get
            {
                return this.ExpiryDateField;
            }
            set
            {
                if ((this.ExpiryDateField.Equals(value) != true))
                {
                    this.ExpiryDateField = value;
                    this.RaisePropertyChanged("ExpiryDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public int GroupID
        {
            get
            {
                return this.GroupIDField;
            }
            set
            {
                if ((this.GroupIDField.Equals(value) != true))
                {
                    this.GroupIDField = value;
                    this.RaisePropertyChanged("GroupID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public System.Nullable<bool> HasBasement
        {
            get
            {
                return this.HasBasementField;
            }
            set
            {
                if ((this.HasBasementField.Equals(value) != true))
                {
                    this.HasBasementField = value;
                    this.RaisePropertyChanged("HasBasement");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public System.Nullable<bool> HasPassword
        {
            get
            {
                return this.HasPasswordField;
            }
            set
            {
                if ((this.HasPasswordField.Equals(value) != true))
                {
                    this.HasPasswordField = value;
                    this.RaisePropertyChanged("HasPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public System.Nullable<bool> IfOwe
        {
            get
            {
                return this.IfOweField;
            }
            set
            {
                if ((this.IfOweField.Equals(value) != true))
                {
                    this.IfOweField = value;
                    this.RaisePropertyChanged("IfOwe");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public System.Nullable<bool> IsMasterCard
        {
            get
            {
                return this.IsMasterCardField;
            }
            set
            {
                if ((this.IsMasterCardField.Equals(value) != true))
                {
                    this.IsMasterCardField = value;
                    this.RaisePropertyChanged("IsMasterCard");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public System.DateTime IssueDate
        {
            get
            {
                return this.IssueDateField;
            }
            set
            {
                if ((this.IssueDateField.Equals(value) != true))
                {
                    this.IssueDateField = value;
                    this.RaisePropertyChanged("IssueDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public int MonthTariffID
        {
            get
            {
                return this.MonthTariffIDField;
            }
            set
            {
                if ((this.MonthTariffIDField.Equals(value) != true))
                {
                    this.MonthTariffIDField = value;
                    this.RaisePropertyChanged("MonthTariffID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string ParkingArea
        {
            get
            {
                return this.ParkingAreaField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ParkingAreaField, value) != true))
                {
                    this.ParkingAreaField = value;
                    this.RaisePropertyChanged("ParkingArea");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public System.Nullable<bool> Reserved
        {
            get
            {
                return this.ReservedField;
            }
            set
            {
                if ((this.ReservedField.Equals(value) != true))
                {
                    this.ReservedField = value;
                    this.RaisePropertyChanged("Reserved");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public System.DateTime StartDate
        {
            get
            {
                return this.StartDateField;
            }
            set
            {
                if ((this.StartDateField.Equals(value) != true))
                {
                    this.StartDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public int StoredLtdCarTypeID
        {
            get
            {
                return this.StoredLtdCarTypeIDField;
            }
            set
            {
                if ((this.StoredLtdCarTypeIDField.Equals(value) != true))
                {
                    this.StoredLtdCarTypeIDField = value;
                    this.RaisePropertyChanged("StoredLtdCarTypeID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public System.DateTime SuspendDate
        {
            get
            {
                return this.SuspendDateField;
            }
            set
            {
                if ((this.SuspendDateField.Equals(value) != true))
                {
                    this.SuspendDateField = value;
                    this.RaisePropertyChanged("SuspendDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public int SyncType
        {
            get
            {
                return this.SyncTypeField;
            }
            set
            {
                if ((this.SyncTypeField.Equals(value) != true))
                {
                    this.SyncTypeField = value;
                    this.RaisePropertyChanged("SyncType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public int SyncVersion
        {
            get
            {
                return this.SyncVersionField;
            }
            set
            {
                if ((this.SyncVersionField.Equals(value) != true))
                {
                    this.SyncVersionField = value;
                    this.RaisePropertyChanged("SyncVersion");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public int TimeLtdCarTypeID
        {
            get
            {
                return this.TimeLtdCarTypeIDField;
            }
            set
            {
                if ((this.TimeLtdCarTypeIDField.Equals(value) != true))
                {
                    this.TimeLtdCarTypeIDField = value;
                    this.RaisePropertyChanged("TimeLtdCarTypeID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string UserNo
        {
            get
            {
                return this.UserNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserNoField, value) != true))
                {
                    this.UserNoField = value;
                    this.RaisePropertyChanged("UserNo");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CardModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Card")]
    [System.SerializableAttribute()]
    public class CardModel : CardBase
    {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CarModel CarInfoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardGroupTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CardGroupTypeIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardMaterialField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CardMaterialIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ClearDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CurFreeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EffectiveTimesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int GrantIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IssueOperIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IssueOperNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MonthTariffField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal OpenAmountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParkCardTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParkCardTypeIDField;


        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime PreSuspendDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RelateCardIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RelateCardNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemarkField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceUserNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SumFreeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeGroupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BerthNumField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UsedBerthNumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ParkUserModel UserInfoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QrcodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QrcodeValidTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime QrcodeExpiryDateField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaTime
        {
            get
            {
                return this.AreaTimeField;
            }
            set
            {
                if ((this.AreaTimeField.Equals(value) != true))
                {
                    this.AreaTimeField = value;
                    this.RaisePropertyChanged("AreaTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public CarModel CarInfo
        {
            get
            {
                return this.CarInfoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CarInfoField, value) != true))
                {
                    this.CarInfoField = value;
                    this.RaisePropertyChanged("CarInfo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardGroupType
        {
            get
            {
                return this.CardGroupTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CardGroupTypeField, value) != true))
                {
                    this.CardGroupTypeField = value;
                    this.RaisePropertyChanged("CardGroupType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CardGroupTypeID
        {
            get
            {
                return this.CardGroupTypeIDField;
            }
            set
            {
                if ((this.CardGroupTypeIDField.Equals(value) != true))
                {
                    this.CardGroupTypeIDField = value;
                    this.RaisePropertyChanged("CardGroupTypeID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardMaterial
        {
            get
            {
                return this.CardMaterialField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CardMaterialField, value) != true))
                {
                    this.CardMaterialField = value;
                    this.RaisePropertyChanged("CardMaterial");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CardMaterialID
        {
            get
            {
                return this.CardMaterialIDField;
            }
            set
            {
                if ((this.CardMaterialIDField.Equals(value) != true))
                {
                    this.CardMaterialIDField = value;
                    this.RaisePropertyChanged("CardMaterialID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ClearDate
        {
            get
            {
                return this.ClearDateField;
            }
            set
            {
                if ((this.ClearDateField.Equals(value) != true))
                {
                    this.ClearDateField = value;
                    this.RaisePropertyChanged("ClearDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CurFree
        {
            get
            {
                return this.CurFreeField;
            }
            set
            {
                if ((this.CurFreeField.Equals(value) != true))
                {
                    this.CurFreeField = value;
                    this.RaisePropertyChanged("CurFree");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EffectiveTimes
        {
            get
            {
                return this.EffectiveTimesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EffectiveTimesField, value) != true))
                {
                    this.EffectiveTimesField = value;
                    this.RaisePropertyChanged("EffectiveTimes");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GrantID
        {
            get
            {
                return this.GrantIDField;
            }
            set
            {
                if ((this.GrantIDField.Equals(value) != true))
                {
                    this.GrantIDField = value;
                    this.RaisePropertyChanged("GrantID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string GroupName
        {
            get
            {
                return this.GroupNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.GroupNameField, value) != true))
                {
                    this.GroupNameField = value;
                    this.RaisePropertyChanged("GroupName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public int IssueOperID
        {
            get
            {
                return this.IssueOperIDField;
            }
            set
            {
                if ((this.IssueOperIDField.Equals(value) != true))
                {
                    this.IssueOperIDField = value;
                    this.RaisePropertyChanged("IssueOperID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string IssueOperName
        {
            get
            {
                return this.IssueOperNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IssueOperNameField, value) != true))
                {
                    this.IssueOperNameField = value;
                    this.RaisePropertyChanged("IssueOperName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string MonthTariff
        {
            get
            {
                return this.MonthTariffField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MonthTariffField, value) != true))
                {
                    this.MonthTariffField = value;
                    this.RaisePropertyChanged("MonthTariff");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public decimal OpenAmount
        {
            get
            {
                return this.OpenAmountField;
            }
            set
            {
                if ((this.OpenAmountField.Equals(value) != true))
                {
                    this.OpenAmountField = value;
                    this.RaisePropertyChanged("OpenAmount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string ParkCardType
        {
            get
            {
                return this.ParkCardTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ParkCardTypeField, value) != true))
                {
                    this.ParkCardTypeField = value;
                    this.RaisePropertyChanged("ParkCardType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public int ParkCardTypeID
        {
            get
            {
                return this.ParkCardTypeIDField;
            }
            set
            {
                if ((this.ParkCardTypeIDField.Equals(value) != true))
                {
                    this.ParkCardTypeIDField = value;
                    this.RaisePropertyChanged("ParkCardTypeID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public System.DateTime PreSuspendDate
        {
            get
            {
                return this.PreSuspendDateField;
            }
            set
            {
                if ((this.PreSuspendDateField.Equals(value) != true))
                {
                    this.PreSuspendDateField = value;
                    this.RaisePropertyChanged("PreSuspendDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string RelateCardID
        {
            get
            {
                return this.RelateCardIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RelateCardIDField, value) != true))
                {
                    this.RelateCardIDField = value;
                    this.RaisePropertyChanged("RelateCardID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string RelateCardNo
        {
            get
            {
                return this.RelateCardNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RelateCardNoField, value) != true))
                {
                    this.RelateCardNoField = value;
                    this.RaisePropertyChanged("RelateCardNo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string Remark
        {
            get
            {
                return this.RemarkField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RemarkField, value) != true))
                {
                    this.RemarkField = value;
                    this.RaisePropertyChanged("Remark");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string SourceUserNo
        {
            get
            {
                return this.SourceUserNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SourceUserNoField, value) != true))
                {
                    this.SourceUserNoField = value;
                    this.RaisePropertyChanged("SourceUserNo");
                }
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
                if ((this.StatusField.Equals(value) != true))
                {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public int SumFree
        {
            get
            {
                return this.SumFreeField;
            }
            set
            {
                if ((this.SumFreeField.Equals(value) != true))
                {
                    this.SumFreeField = value;
                    this.RaisePropertyChanged("SumFree");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string TimeGroup
        {
            get
            {
                return this.TimeGroupField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TimeGroupField, value) != true))
                {
                    this.TimeGroupField = value;
                    this.RaisePropertyChanged("TimeGroup");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public int BerthNum
        {
            get
            {
                return this.BerthNumField;
            }
            set
            {
                if ((this.BerthNumField.Equals(value) != true))
                {
                    this.BerthNumField = value;
                    this.RaisePropertyChanged("BerthNum");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UsedBerthNum
        {
            get
            {
                return this.UsedBerthNumField;
            }
            set
            {
                if ((this.UsedBerthNumField.Equals(value) != true))
                {
                    this.UsedBerthNumField = value;
                    this.RaisePropertyChanged("UsedBerthNum");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ParkUserModel UserInfo
        {
            get
            {
                return this.UserInfoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserInfoField, value) != true))
                {
                    this.UserInfoField = value;
                    this.RaisePropertyChanged("UserInfo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Qrcode
        {
            get
            {
                return this.QrcodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.QrcodeField, value) != true))
                {
                    this.QrcodeField = value;
                    this.RaisePropertyChanged("Qrcode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int QrcodeValidTime
        {
            get
            {
                return this.QrcodeValidTimeField;
            }
            set
            {
                if ((this.QrcodeValidTimeField.Equals(value) != true))
                {
                    this.QrcodeValidTimeField = value;
                    this.RaisePropertyChanged("QrcodeValidTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime QrcodeExpiryDate
        {
            get
            {
                return this.QrcodeExpiryDateField;
            }
            set
            {
                if ((this.QrcodeExpiryDateField.Equals(value) != true))
                {
                    this.QrcodeExpiryDateField = value;
                    this.RaisePropertyChanged("QrcodeExpiryDate");
                }
            }
        }

        private int areaID;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID
        {
            get => this.areaID;
            set => this.areaID = value;
        }

        private string areaName;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AreaName
        {
            get => this.areaName;
            set => this.areaName = value;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusName
        {
            get
            {
                string name = null;

                switch (this.Status)
                {
                    case 0:
                        {
                            name = "空白";
                            break;
                        }
                    case 1:
                        {
                            name = "停用";
                            break;
                        }
                    case 2:
                        {
                            name = "黑名单";
                            break;
                        }
                    case 3:
                        {
                            name = "正常";
                            break;
                        }
                    case 4:
                        {
                            name = "挂失";
                            break;
                        }
                    case 5:
                        {
                            name = "延期";
                            break;
                        }
                    case 6:
                        {
                            name = "注销";
                            break;
                        }
                    case 7:
                        {
                            name = "启用";
                            break;
                        }
                    case 8:
                        {
                            name = "解挂";
                            break;
                        }
                    case 9:
                        {
                            name = "删除";
                            break;
                        }
                    default:
                        break;
                }

                return name;
            }
            set
            {
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mobile
        {
            get
            {
                return this.UserInfo == null ? null : this.UserInfo.Mobile;
            }
            set
            {
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return this.UserInfo == null ? null : this.UserInfo.FstName;
            }
            set
            {
            }
        }
    }
}
