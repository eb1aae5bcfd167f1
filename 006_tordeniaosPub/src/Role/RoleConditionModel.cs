/*
 * Holds four role query values, AutoID, FullName, a nullable IsEnable and OperID, as a data
 * contract with no logic and no base class.
 */
#region using...
using System.Web;
using System.Runtime.Serialization;
using tordenia.os.Pub.Operator;
#endregion
namespace tordenia.os.Pub.Role
{
    [DataContractAttribute]
    public class RoleConditionModel
    {

        #region property
        private int _AutoID;
        [DataMemberAttribute]
        public int AutoID
        {
            get { return _AutoID; }
            set { _AutoID = value; }
        }

        private string _FullName;
        [DataMemberAttribute]
        public string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }

        /// <summary>
        /// IsEnable is nullable, so unset (null) stays distinct from 0, unlike AutoID and OperID,
        /// where 0 is the only unset value.
        /// </summary>
        private int? _IsEnable;
        [DataMemberAttribute]
        public int? IsEnable
        {
            get { return _IsEnable; }
            set { _IsEnable = value; }
        }

        private int _OperID;
        [DataMemberAttribute]
        public int OperID
        {
            get { return _OperID; }
            set { _OperID = value; }
        }

        #endregion


    }
}
