namespace ALROREN.Center.WSModel
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// 诱导屏信息
    /// </summary>
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "PLS_LedInfo", Namespace = "http://schemas.datacontract.org/2004/07/TordeNia.ParkLotSystem.Entity")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class PLS_LedInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AngleField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ArrowActionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArrowActionShowField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ArrowAspectField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArrowAspectShowField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ArrowColorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArrowColorShowField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ArrowToLeftField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AutoIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ConnectDevTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstRowFixShowField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstShow1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstShow2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstShow3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FirstSpaceSelect1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FirstSpaceSelect2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstSpaceTag1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstSpaceTag2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGroupLedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LedAlarmField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LedComField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LedComAddrField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LedCommAddr2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LedIPField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LedNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LedNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LedReserveField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LedTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LedXField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LedYField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LeftShowField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MoveSpeedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NodeNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NodePlaceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PWField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PortField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RemainCarNumField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RightShowField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecondRowFixShowField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecondShow1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecondShow2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecondShow3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SecondSpaceSelect1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SecondSpaceSelect2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecondSpaceTag1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecondSpaceTag2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SetLedTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShowInfoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ShowTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StopSenondsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Angle
        {
            get
            {
                return this.AngleField;
            }
            set
            {
                if ((this.AngleField.Equals(value) != true))
                {
                    this.AngleField = value;
                    this.RaisePropertyChanged("Angle");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ArrowAction
        {
            get
            {
                return this.ArrowActionField;
            }
            set
            {
                if ((this.ArrowActionField.Equals(value) != true))
                {
                    this.ArrowActionField = value;
                    this.RaisePropertyChanged("ArrowAction");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ArrowActionShow
        {
            get
            {
                return this.ArrowActionShowField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ArrowActionShowField, value) != true))
                {
                    this.ArrowActionShowField = value;
                    this.RaisePropertyChanged("ArrowActionShow");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ArrowAspect
        {
            get
            {
                return this.ArrowAspectField;
            }
            set
            {
                if ((this.ArrowAspectField.Equals(value) != true))
                {
                    this.ArrowAspectField = value;
                    this.RaisePropertyChanged("ArrowAspect");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ArrowAspectShow
        {
            get
            {
                return this.ArrowAspectShowField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ArrowAspectShowField, value) != true))
                {
                    this.ArrowAspectShowField = value;
                    this.RaisePropertyChanged("ArrowAspectShow");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ArrowColor
        {
            get
            {
                return this.ArrowColorField;
            }
            set
            {
                if ((this.ArrowColorField.Equals(value) != true))
                {
                    this.ArrowColorField = value;
                    this.RaisePropertyChanged("ArrowColor");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ArrowColorShow
        {
            get
            {
                return this.ArrowColorShowField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ArrowColorShowField, value) != true))
                {
                    this.ArrowColorShowField = value;
                    this.RaisePropertyChanged("ArrowColorShow");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ArrowToLeft
        {
            get
            {
                return this.ArrowToLeftField;
            }
            set
            {
                if ((this.ArrowToLeftField.Equals(value) != true))
                {
                    this.ArrowToLeftField = value;
                    this.RaisePropertyChanged("ArrowToLeft");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int AutoID
        {
            get
            {
                return this.AutoIDField;
            }
            set
            {
                if ((this.AutoIDField.Equals(value) != true))
                {
                    this.AutoIDField = value;
                    this.RaisePropertyChanged("AutoID");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ConnectDevType
        {
            get
            {
                return this.ConnectDevTypeField;
            }
            set
            {
                if ((this.ConnectDevTypeField.Equals(value) != true))
                {
                    this.ConnectDevTypeField = value;
                    this.RaisePropertyChanged("ConnectDevType");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstRowFixShow
        {
            get
            {
                return this.FirstRowFixShowField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FirstRowFixShowField, value) != true))
                {
                    this.FirstRowFixShowField = value;
                    this.RaisePropertyChanged("FirstRowFixShow");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstShow1
        {
            get
            {
                return this.FirstShow1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.FirstShow1Field, value) != true))
                {
                    this.FirstShow1Field = value;
                    this.RaisePropertyChanged("FirstShow1");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstShow2
        {
            get
            {
                return this.FirstShow2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.FirstShow2Field, value) != true))
                {
                    this.FirstShow2Field = value;
                    this.RaisePropertyChanged("FirstShow2");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstShow3
        {
            get
            {
                return this.FirstShow3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.FirstShow3Field, value) != true))
                {
                    this.FirstShow3Field = value;
                    this.RaisePropertyChanged("FirstShow3");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FirstSpaceSelect1
        {
            get
            {
                return this.FirstSpaceSelect1Field;
            }
            set
            {
                if ((this.FirstSpaceSelect1Field.Equals(value) != true))
                {
                    this.FirstSpaceSelect1Field = value;
                    this.RaisePropertyChanged("FirstSpaceSelect1");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FirstSpaceSelect2
        {
            get
            {
                return this.FirstSpaceSelect2Field;
            }
            set
            {
                if ((this.FirstSpaceSelect2Field.Equals(value) != true))
                {
                    this.FirstSpaceSelect2Field = value;
                    this.RaisePropertyChanged("FirstSpaceSelect2");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstSpaceTag1
        {
            get
            {
                return this.FirstSpaceTag1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.FirstSpaceTag1Field, value) != true))
                {
                    this.FirstSpaceTag1Field = value;
                    this.RaisePropertyChanged("FirstSpaceTag1");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstSpaceTag2
        {
            get
            {
                return this.FirstSpaceTag2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.FirstSpaceTag2Field, value) != true))
                {
                    this.FirstSpaceTag2Field = value;
                    this.RaisePropertyChanged("FirstSpaceTag2");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGroupLed
        {
            get
            {
                return this.IsGroupLedField;
            }
            set
            {
                if ((this.IsGroupLedField.Equals(value) != true))
                {
                    this.IsGroupLedField = value;
                    this.RaisePropertyChanged("IsGroupLed");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int LedAlarm
        {
            get
            {
                return this.LedAlarmField;
            }
            set
            {
                if ((this.LedAlarmField.Equals(value) != true))
                {
                    this.LedAlarmField = value;
                    this.RaisePropertyChanged("LedAlarm");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int LedCom
        {
            get
            {
                return this.LedComField;
            }
            set
            {
                if ((this.LedComField.Equals(value) != true))
                {
                    this.LedComField = value;
                    this.RaisePropertyChanged("LedCom");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int LedComAddr
        {
            get
            {
                return this.LedComAddrField;
            }
            set
            {
                if ((this.LedComAddrField.Equals(value) != true))
                {
                    this.LedComAddrField = value;
                    this.RaisePropertyChanged("LedComAddr");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int LedCommAddr2
        {
            get
            {
                return this.LedCommAddr2Field;
            }
            set
            {
                if ((this.LedCommAddr2Field.Equals(value) != true))
                {
                    this.LedCommAddr2Field = value;
                    this.RaisePropertyChanged("LedCommAddr2");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LedIP
        {
            get
            {
                return this.LedIPField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LedIPField, value) != true))
                {
                    this.LedIPField = value;
                    this.RaisePropertyChanged("LedIP");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LedName
        {
            get
            {
                return this.LedNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LedNameField, value) != true))
                {
                    this.LedNameField = value;
                    this.RaisePropertyChanged("LedName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LedNo
        {
            get
            {
                return this.LedNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LedNoField, value) != true))
                {
                    this.LedNoField = value;
                    this.RaisePropertyChanged("LedNo");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int LedReserve
        {
            get
            {
                return this.LedReserveField;
            }
            set
            {
                if ((this.LedReserveField.Equals(value) != true))
                {
                    this.LedReserveField = value;
                    this.RaisePropertyChanged("LedReserve");
                }
            }
        }
        [DataMember]
        public int LedType
        {
            get
            {
                return this.LedTypeField;
            }
            set
            {
                if ((this.LedTypeField.Equals(value) != true))
                {
                    this.LedTypeField = value;
                    this.RaisePropertyChanged("LedType");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int LedX
        {
            get
            {
                return this.LedXField;
            }
            set
            {
                if ((this.LedXField.Equals(value) != true))
                {
                    this.LedXField = value;
                    this.RaisePropertyChanged("LedX");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int LedY
        {
            get
            {
                return this.LedYField;
            }
            set
            {
                if ((this.LedYField.Equals(value) != true))
                {
                    this.LedYField = value;
                    this.RaisePropertyChanged("LedY");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LeftShow
        {
            get
            {
                return this.LeftShowField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LeftShowField, value) != true))
                {
                    this.LeftShowField = value;
                    this.RaisePropertyChanged("LeftShow");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MoveSpeed
        {
            get
            {
                return this.MoveSpeedField;
            }
            set
            {
                if ((this.MoveSpeedField.Equals(value) != true))
                {
                    this.MoveSpeedField = value;
                    this.RaisePropertyChanged("MoveSpeed");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NodeNo
        {
            get
            {
                return this.NodeNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NodeNoField, value) != true))
                {
                    this.NodeNoField = value;
                    this.RaisePropertyChanged("NodeNo");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NodePlace
        {
            get
            {
                return this.NodePlaceField;
            }
            set
            {
                if ((this.NodePlaceField.Equals(value) != true))
                {
                    this.NodePlaceField = value;
                    this.RaisePropertyChanged("NodePlace");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PID
        {
            get
            {
                return this.PIDField;
            }
            set
            {
                if ((this.PIDField.Equals(value) != true))
                {
                    this.PIDField = value;
                    this.RaisePropertyChanged("PID");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PW
        {
            get
            {
                return this.PWField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PWField, value) != true))
                {
                    this.PWField = value;
                    this.RaisePropertyChanged("PW");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Port
        {
            get
            {
                return this.PortField;
            }
            set
            {
                if ((this.PortField.Equals(value) != true))
                {
                    this.PortField = value;
                    this.RaisePropertyChanged("Port");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RemainCarNum
        {
            get
            {
                return this.RemainCarNumField;
            }
            set
            {
                if ((this.RemainCarNumField.Equals(value) != true))
                {
                    this.RemainCarNumField = value;
                    this.RaisePropertyChanged("RemainCarNum");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RightShow
        {
            get
            {
                return this.RightShowField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RightShowField, value) != true))
                {
                    this.RightShowField = value;
                    this.RaisePropertyChanged("RightShow");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondRowFixShow
        {
            get
            {
                return this.SecondRowFixShowField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SecondRowFixShowField, value) != true))
                {
                    this.SecondRowFixShowField = value;
                    this.RaisePropertyChanged("SecondRowFixShow");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondShow1
        {
            get
            {
                return this.SecondShow1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.SecondShow1Field, value) != true))
                {
                    this.SecondShow1Field = value;
                    this.RaisePropertyChanged("SecondShow1");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondShow2
        {
            get
            {
                return this.SecondShow2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.SecondShow2Field, value) != true))
                {
                    this.SecondShow2Field = value;
                    this.RaisePropertyChanged("SecondShow2");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondShow3
        {
            get
            {
                return this.SecondShow3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.SecondShow3Field, value) != true))
                {
                    this.SecondShow3Field = value;
                    this.RaisePropertyChanged("SecondShow3");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SecondSpaceSelect1
        {
            get
            {
                return this.SecondSpaceSelect1Field;
            }
            set
            {
                if ((this.SecondSpaceSelect1Field.Equals(value) != true))
                {
                    this.SecondSpaceSelect1Field = value;
                    this.RaisePropertyChanged("SecondSpaceSelect1");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SecondSpaceSelect2
        {
            get
            {
                return this.SecondSpaceSelect2Field;
            }
            set
            {
                if ((this.SecondSpaceSelect2Field.Equals(value) != true))
                {
                    this.SecondSpaceSelect2Field = value;
                    this.RaisePropertyChanged("SecondSpaceSelect2");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondSpaceTag1
        {
            get
            {
                return this.SecondSpaceTag1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.SecondSpaceTag1Field, value) != true))
                {
                    this.SecondSpaceTag1Field = value;
                    this.RaisePropertyChanged("SecondSpaceTag1");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondSpaceTag2
        {
            get
            {
                return this.SecondSpaceTag2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.SecondSpaceTag2Field, value) != true))
                {
                    this.SecondSpaceTag2Field = value;
                    this.RaisePropertyChanged("SecondSpaceTag2");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SetLedType
        {
            get
            {
                return this.SetLedTypeField;
            }
            set
            {
                if ((this.SetLedTypeField.Equals(value) != true))
                {
                    this.SetLedTypeField = value;
                    this.RaisePropertyChanged("SetLedType");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ShowInfo
        {
            get
            {
                return this.ShowInfoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ShowInfoField, value) != true))
                {
                    this.ShowInfoField = value;
                    this.RaisePropertyChanged("ShowInfo");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ShowType
        {
            get
            {
                return this.ShowTypeField;
            }
            set
            {
                if ((this.ShowTypeField.Equals(value) != true))
                {
                    this.ShowTypeField = value;
                    this.RaisePropertyChanged("ShowType");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int StopSenonds
        {
            get
            {
                return this.StopSenondsField;
            }
            set
            {
                if ((this.StopSenondsField.Equals(value) != true))
                {
                    this.StopSenondsField = value;
                    this.RaisePropertyChanged("StopSenonds");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserNameField, value) != true))
                {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }


        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
