namespace tordenia.CATone.WSModel
{
    using System;
    using System.Runtime.Serialization;

    [Serializable()]
    [DataContract(Name = "ManageUserModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.User")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class ManageUserModel : ResultData
    {
        [OptionalField]
        private int UserIDField;
        [OptionalField]
        private int AreaIDField;

        [DataMember]
        public int UserID
        {
            get { return UserIDField; }
            set
            {
                if (!UserIDField.Equals(value))
                {
                    UserIDField = value;
                    RaisePropertyChanged("UserID");
                }
            }
        }

        [DataMember]
        public int AreaID
        {
            get { return AreaIDField; }
            set
            {
                if (!AreaIDField.Equals(value))
                {
                    AreaIDField = value;
                    RaisePropertyChanged("AreaID");
                }
            }
        }
    }
}
