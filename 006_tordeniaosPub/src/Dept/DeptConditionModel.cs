/*
 * Holds the filters for a department (Pub_Dept) query. It takes the common department fields from
 * DeptBase and adds a third-party ID to match and a three-state flag for whether that ID is
 * present. Both are data-contract members.
 */
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Dept
{
	/// <summary>
	/// <para>Description  : 部门信息(Pub_Dept)查询条件</para>
	/// </summary>
	[DataContract]
	public class DeptConditionModel : DeptBase
    {
        private string _thirdpartyId;

        [DataMember]
        public string ThirdpartyId
        {
            get { return _thirdpartyId; }
            set { _thirdpartyId = value; }
        }

        /// <summary>
        /// The nullable bool gives three states, so null means the presence of a third-party ID is
        /// not filtered at all.
        /// </summary>
        private bool? _thirdpartyIdIsNotNull;

        /// <summary>
        /// 外部单位ID不为空=true，为空=false，任意值=null
        /// </summary>
        [DataMember]
        public bool? ThirdpartyIdIsNotNull
        {
            get { return _thirdpartyIdIsNotNull; }
            set { _thirdpartyIdIsNotNull = value; }
        }
    }
}
