/*
 * Defines an operator record exchanged through WCF data contracts, plus a condition variant that
 * adds date ranges. OperatorBase holds identity, login and sync values as plain get/set properties
 * with no validation. Its constructor sets Status to -1, while every other field keeps its type
 * default: 0 for ints, null for strings and for HasSend. OperatorConditionModel inherits all of
 * these and adds start and end pairs for operation date and last login time.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Communicator.Packages;
using System.Data.SqlClient;

namespace tordenia.os.Pub
{
    namespace Operator
    {
        #region model OperatorModel

        /// <summary>
        /// Every property in this class is marked DataMember, so the whole record is serialized.
        /// The backing fields for TaxOperNo, LoginMode, LoginCount and LastLoginIP are declared
        /// ahead of their properties but work the same way.
        /// </summary>
        [DataContract]
        public class OperatorBase
        {
            /// <summary>
            /// SyncType and SyncVersion are plain integers defaulting to 0, and nothing here checks
            /// their values.
            /// </summary>
            private int syncType;
            [DataMember]
            public int SyncType
            {
                get { return syncType; }
                set { syncType = value; }
            }
            private int syncVersion;
            [DataMember]
            public int SyncVersion
            {
                get { return syncVersion; }
                set { syncVersion = value; }
            }
            private string userNo;

            /// <summary>
            /// 操作员登录ID
            /// </summary>
            [DataMember]
            public string UserNo
            {
                get { return userNo; }
                set { userNo = value; }
            }
            private int operID;

            /// <summary>
            /// 操作员编码
            /// </summary>
            [DataMember]
            public int OperID
            {
                get { return operID; }
                set { operID = value; }
            }
            private string operNo;

            /// <summary>
            /// 操作员代码
            /// </summary>
            [DataMember]
            public string OperNo
            {
                get { return operNo; }
                set { operNo = value; }
            }
            private string operName;

            /// <summary>
            /// 操作员姓名
            /// </summary>
            [DataMember]
            public string OperName
            {
                get { return operName; }
                set { operName = value; }
            }

            /// <summary>
            /// LoginRoleID and LangID have no description of their own. Both default to 0 on a new
            /// instance.
            /// </summary>
            private int loginRoleID;

            [DataMember]
            public int LoginRoleID
            {
                get { return loginRoleID; }
                set { loginRoleID = value; }
            }
            private int langID;

            [DataMember]
            public int LangID
            {
                get { return langID; }
                set { langID = value; }
            }
            private string cardID;

            /// <summary>
            /// 操作员身份编码(卡片编码,身份证号码等)
            /// </summary>
            [DataMember]
            public string CardID
            {
                get { return cardID; }
                set { cardID = value; }
            }
            /// <summary>
            /// 税控平台使用的操作员代码(涉及到收费票帐操作的平台登录操作员信息，需要通过授权机器与统一收费平台操作员编码进行转换后进行税控平台登录)
            /// </summary>
            private string taxOperNo;
            /// <summary>
            /// 操作员登录模式
            /// </summary>
            private int loginMode;
            /// <summary>
            /// 操作员登录次数
            /// </summary>
            private int loginCount;
            /// <summary>
            /// 最后登录IP地址
            /// </summary>
            private string lastLoginIP;
            [DataMember]
            public string TaxOperNo
            {
                get { return taxOperNo; }
                set { taxOperNo = value; }
            }
            [DataMember]
            public int LoginMode
            {
                get { return loginMode; }
                set { loginMode = value; }
            }
            [DataMember]
            public int LoginCount
            {
                get { return loginCount; }
                set { loginCount = value; }
            }
            [DataMember]
            public string LastLoginIP
            {
                get { return lastLoginIP; }
                set { lastLoginIP = value; }
            }
			/// <summary>
			/// Nullable, so it can carry three states: null when never set, true, and false.
			/// </summary>
			private bool? hasSend;
			[DataMember]
			public bool? HasSend
			{
				get { return hasSend; }
				set { hasSend = value; }
			}

            private int status;   

            /// <summary>
            /// DataContractSerializer creates objects without running constructors. A deserialized
            /// instance whose payload lacks Status therefore gets 0, not -1, and the -1 default
            /// applies only to objects built with new.
            /// </summary>
            public OperatorBase()
            {

                status = -1;
            }
            [DataMember]
            public int Status
            {
                get { return status; }
                set { status = value; }
            }
        }

        #endregion

        #region model OperatorModel

        /// <summary>
        /// Adds no behaviour, only four DateTime fields. Any bound left unset is DateTime.MinValue
        /// and is serialized as that value.
        /// </summary>
        [DataContract]
        public class OperatorConditionModel : OperatorBase
        {

            /// <summary>
            /// OperDateStart and OperDateEnd form one range, and nothing here checks that the start
            /// comes before the end.
            /// </summary>
            private DateTime operDateStart;

            [DataMember]
            public DateTime OperDateStart
            {
                get { return operDateStart; }
                set { operDateStart = value; }
            }

            private DateTime operDateEnd;

            [DataMember]
            public DateTime OperDateEnd
            {
                get { return operDateEnd; }
                set { operDateEnd = value; }
            }

            /// <summary>
            /// Last login time follows the same pattern: separate start and end values with no
            /// ordering check between them.
            /// </summary>
            private DateTime lastLoginTimeStart;
            [DataMember]
            public DateTime LastLoginTimeStart
            {
                get { return lastLoginTimeStart; }
                set { lastLoginTimeStart = value; }
            }

            private DateTime lastLoginTimeEnd;
            [DataMember]
            public DateTime LastLoginTimeEnd
            {
                get { return lastLoginTimeEnd; }
                set { lastLoginTimeEnd = value; }
            }
        }
        #endregion
    }
}
