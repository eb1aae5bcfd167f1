namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// CommentReplyModel
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CommentReplyModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Co" +
        "mments")]
    [System.SerializableAttribute()]
    public partial class CommentReplyModel : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long AutoIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> CDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CUserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long CommentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ImgPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReplyToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HeadPicField;
        
        /// <summary>
        /// HeadPic
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HeadPic {
            get {
                return this.HeadPicField;
            }
            set {
                this.HeadPicField = value;
            }
        }
        
        /// <summary>
        /// AutoID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AutoID {
            get {
                return this.AutoIDField;
            }
            set {
                this.AutoIDField = value;
            }
        }
        
        /// <summary>
        /// CDateTime
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CDateTime {
            get {
                return this.CDateTimeField;
            }
            set {
                this.CDateTimeField = value;
            }
        }
        
        /// <summary>
        /// CUserID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CUserID {
            get {
                return this.CUserIDField;
            }
            set {
                this.CUserIDField = value;
            }
        }
        
        /// <summary>
        /// CommentId
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CommentId {
            get {
                return this.CommentIdField;
            }
            set {
                this.CommentIdField = value;
            }
        }
        
        /// <summary>
        /// ImgPath
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImgPath {
            get {
                return this.ImgPathField;
            }
            set {
                this.ImgPathField = value;
            }
        }
        
        /// <summary>
        /// ReplyTo
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReplyTo {
            get {
                return this.ReplyToField;
            }
            set {
                this.ReplyToField = value;
            }
        }

        /// <summary>
        /// UserName
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
}
