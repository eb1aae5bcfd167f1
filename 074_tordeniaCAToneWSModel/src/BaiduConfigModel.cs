/*
 * Holds one area's map-related settings as a data contract: an area key, two guest-facing
 * switches, a guest address, four credential strings, and which operator created or last changed
 * the record and when. Each public property wraps a private backing field. Its setter writes the
 * field and calls the inherited RaisePropertyChanged only when the new value differs from the
 * stored one, so bound listeners hear only real changes. The fields carry OptionalField for
 * runtime [Serializable] formatting, while the DataMember properties drive data-contract
 * serialization, so the two paths reach the same state through different members.
 */
namespace tordenia.CATone.WSModel
{
    /// <summary>
    /// 百度配置表
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="BaiduConfigModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Area")]
    [global::System.SerializableAttribute()]
    public class BaiduConfigModel : ResultData
    {
        /// <summary>
        /// The contract namespace ends in "tordenia.os.Park.Area", a different tree from the CATone
        /// booking and card contracts, and it must match the service exactly. The properties are
        /// declared in a different order from the fields. This has no effect on the wire because,
        /// without Order, members go out alphabetically after the base class members.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private int AreaIDField;

        /// <summary>
        /// Both bool switches start as false, and data-contract deserialization runs no
        /// constructor, so a message that omits either one leaves that switch false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private bool EnableBaiduMapPark4GuestField;

        [global::System.Runtime.Serialization.OptionalField()]
        private bool ShowBaiduMapBtn4GuestField;

        /// <summary>
        /// The string fields start as null. Their data members keep EmitDefaultValue at its default
        /// of true, so a null string is still written, as an element marked nil, rather than being
        /// dropped.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private string BaiduMapAddress4GuestField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string BaiduAppKeyField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string BaiduAppSecretField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string BaiduPartnerIDField;

        [global::System.Runtime.Serialization.OptionalField()]
        private string BaiduPartnerSecretField;

        /// <summary>
        /// The operator IDs and timestamps are plain non-nullable values. A value that was never
        /// set therefore appears as zero for an ID and DateTime.MinValue for a date, not as a
        /// missing element.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private int CreateOperIDField;

        [global::System.Runtime.Serialization.OptionalField()]
        private System.DateTime CreateDateField;

        [global::System.Runtime.Serialization.OptionalField()]
        private System.DateTime UpdateDateField;

        [global::System.Runtime.Serialization.OptionalField()]
        private int UpdateOperIDField;

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                // Int Equals compares by value, so assigning the current AreaID again changes
                // nothing and raises nothing. For example, setting 7 over 7 is a no-op, while
                // setting 8 over 7 stores 8 and raises "AreaID".
                if ((this.AreaIDField.Equals(value) != true))
                {
                    this.AreaIDField = value;
                    // Listeners match on this literal, so it must equal the property name exactly.
                    // Renaming the property without changing the string would leave listeners of
                    // the new name unnotified.
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableBaiduMapPark4Guest
        {
            get
            {
                return this.EnableBaiduMapPark4GuestField;
            }
            set
            {
                if ((this.EnableBaiduMapPark4GuestField.Equals(value) != true))
                {
                    this.EnableBaiduMapPark4GuestField = value;
                    this.RaisePropertyChanged("EnableBaiduMapPark4Guest");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowBaiduMapBtn4Guest
        {
            get
            {
                return this.ShowBaiduMapBtn4GuestField;
            }
            set
            {
                if ((this.ShowBaiduMapBtn4GuestField.Equals(value) != true))
                {
                    this.ShowBaiduMapBtn4GuestField = value;
                    this.RaisePropertyChanged("ShowBaiduMapBtn4Guest");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BaiduMapAddress4Guest
        {
            get
            {
                return this.BaiduMapAddress4GuestField;
            }
            set
            {
                // String setters test reference identity, not content. A different instance with
                // the same characters still replaces the field and raises the event. The very same
                // instance, or null over null, is skipped.
                if ((object.ReferenceEquals(this.BaiduMapAddress4GuestField, value) != true))
                {
                    this.BaiduMapAddress4GuestField = value;
                    this.RaisePropertyChanged("BaiduMapAddress4Guest");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BaiduPartnerID
        {
            get
            {
                return this.BaiduPartnerIDField;
            }
            set
            {
                // Null over any string, or any string over null, counts as a change under the
                // reference check and raises "BaiduPartnerID".
                if ((object.ReferenceEquals(this.BaiduPartnerIDField, value) != true))
                {
                    this.BaiduPartnerIDField = value;
                    this.RaisePropertyChanged("BaiduPartnerID");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BaiduPartnerSecret
        {
            get
            {
                return this.BaiduPartnerSecretField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BaiduPartnerSecretField, value) != true))
                {
                    this.BaiduPartnerSecretField = value;
                    this.RaisePropertyChanged("BaiduPartnerSecret");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BaiduAppKey
        {
            get
            {
                return this.BaiduAppKeyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BaiduAppKeyField, value) != true))
                {
                    this.BaiduAppKeyField = value;
                    this.RaisePropertyChanged("BaiduAppKey");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BaiduAppSecret
        {
            get
            {
                return this.BaiduAppSecretField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BaiduAppSecretField, value) != true))
                {
                    this.BaiduAppSecretField = value;
                    this.RaisePropertyChanged("BaiduAppSecret");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CreateOperID
        {
            get
            {
                return this.CreateOperIDField;
            }
            set
            {
                if ((this.CreateOperIDField.Equals(value) != true))
                {
                    this.CreateOperIDField = value;
                    this.RaisePropertyChanged("CreateOperID");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateDate
        {
            get
            {
                return this.CreateDateField;
            }
            set
            {
                // DateTime.Equals compares ticks only. A value with the same ticks but a different
                // Kind is treated as unchanged, and the stored Kind is kept.
                if ((this.CreateDateField.Equals(value) != true))
                {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UpdateDate
        {
            get
            {
                return this.UpdateDateField;
            }
            set
            {
                if ((this.UpdateDateField.Equals(value) != true))
                {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UpdateOperID
        {
            get
            {
                return this.UpdateOperIDField;
            }
            set
            {
                // As with CreateOperID, zero is a storable value here, and on the wire it cannot
                // be told apart from an ID that was never assigned.
                if ((this.UpdateOperIDField.Equals(value) != true))
                {
                    this.UpdateOperIDField = value;
                    this.RaisePropertyChanged("UpdateOperID");
                }
            }
        }
    }
}
