namespace tordenia.CATone.WSModel
{
    using System;
    using System.Runtime.Serialization;

    [Serializable()]
    [KnownType(typeof(IntercomSubscribeModel))]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "IntercomRecordModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.IntercomRecord")]
    [System.Diagnostics.DebuggerStepThrough()]
    public class IntercomRecordModel : IntercomRequestModel
    {
        [OptionalField]
        private long RecordIDField;
        [OptionalField]
        private int SearchUserIDField;
        [OptionalField]
        private UserType SearchUserTypeField;

        [DataMember]
        public long RecordID
        {
            get { return RecordIDField; }
            set
            {
                if (!RecordIDField.Equals(value))
                {
                    RecordIDField = value;
                    RaisePropertyChanged("RecordID");
                }
            }
        }

        [DataMember]
        public int SearchUserID
        {
            get { return SearchUserIDField; }
            set
            {
                if (!SearchUserIDField.Equals(value))
                {
                    SearchUserIDField = value;
                    RaisePropertyChanged("SearchUserID");
                }
            }
        }

        [DataMember]
        public UserType SearchUserType
        {
            get { return SearchUserTypeField; }
            set
            {
                if (!SearchUserTypeField.Equals(value))
                {
                    SearchUserTypeField = value;
                    RaisePropertyChanged("SearchUserType");
                }
            }
        }
    }
}
