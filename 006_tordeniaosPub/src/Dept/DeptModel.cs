/*
 * Defines the department (Pub_Dept) entity. It extends DeptBase with audit fields, third-party
 * identifiers, leader fields, an org type and an attendance value, plus an in-memory tree built
 * from Parent and Children. FullPath is not stored: each read walks the Parent chain, so its value
 * depends on which parents are attached when it is read or serialized. From builds a minimal
 * instance from a JSON token and fills only the ID and the name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Dept
{
	/// <summary>
	/// <para>Description  : 部门信息(Pub_Dept)数据实体</para>
	/// </summary>
	[DataContract]
	public class DeptModel : DeptBase
	{
        [DataMember]
        public string FullPath
        {
            get
            {
                // A department with no Parent gets "/". Otherwise the path is the parent's path
                // plus the parent's name, and the department's own name is left out. For example,
                // root A gives "/", its child B gives "/A/", and B's child C gives "/A/B/". The
                // recursion ends only at a department whose Parent is null.
                return Parent == null ? "/" :
                    Parent.FullPath + Parent.DeptName + "/";
            }
            // The setter drops any value it is given, so a path supplied from outside is never
            // kept and reads always recompute it from Parent.
            set
            {
            }
        }
        #region "Property"
        private string _remark;
		[DataMember]
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}

		private int _createOperId;
		[DataMember]
		public int CreateOperID
		{
			get { return _createOperId; }
			set { _createOperId = value; }
		}

		private DateTime _createDate;
		[DataMember]
		public DateTime CreateDate
		{
			get { return _createDate; }
			set { _createDate = value; }
		}

		private int _updateOperId;
		[DataMember]
		public int UpdateOperID
		{
			get { return _updateOperId; }
			set { _updateOperId = value; }
		}

		private DateTime _updateDate;
		[DataMember]
		public DateTime UpdateDate
		{
			get { return _updateDate; }
			set { _updateDate = value; }
		}
		#endregion
        /// <summary>
        /// 父对象
        /// </summary>
        private DeptModel _parent;
        /// <summary>
        /// 父对象
        /// </summary>
        public DeptModel Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Parent and Children carry no DataMember attribute, so the tree links are not part of the
        /// data contract. Nothing in this class fills Children, so it stays null until a caller
        /// assigns it.
        /// </summary>
        private List<DeptModel> _children;
        /// <summary>
        /// 子对象集
        /// </summary>
        public List<DeptModel> Children
        {
            get { return _children; }
            set { _children = value;}
        }

        private string _thirdpartyId;

        [DataMember]
        public string ThirdpartyId
        {
            get { return _thirdpartyId; }
            set { _thirdpartyId = value; }
        }

        private string _thirdpartyDataId;

        [DataMember]
        public string ThirdpartyDataId
        {
            get { return _thirdpartyDataId; }
            set { _thirdpartyDataId = value; }
        }

        private string _thirdpartyPID;
        [DataMember]
        public string ThirdpartyPID
        {
            get { return _thirdpartyPID; }
            set { _thirdpartyPID = value; }
        }

        private string _thisLeader;

        [DataMember]
        public string ThisLeader
        {
            get { return _thisLeader; }
            set { _thisLeader = value; }
        }

        private string _superLeader;

        [DataMember]
        public string SuperLeader
        {
            get { return _superLeader; }
            set { _superLeader = value; }
        }

        private int _orgType;

        [DataMember]
        public int OrgType
        {
            get { return _orgType; }
            set { _orgType = value; }
        }

        /// <summary>
        /// 考勤数据
        /// </summary>
        private int _checkAttendance;
        /// <summary>
        /// Stores the attendance value as a plain int with no range check.
        /// </summary>
        [DataMember]
        public int CheckAttendance { get { return _checkAttendance; } set { _checkAttendance = value; } }
        /// <summary>
        /// 由JSON对象创建部门信息
        /// </summary>
        public static DeptModel From(JToken jToken)
        {
            DeptModel model = new DeptModel();
            // DeptID is required. A missing key makes the indexer return null and ToString throw,
            // and a non-numeric value makes ToInt32 throw.
            model.DeptID = Convert.ToInt32(jToken["DeptID"].ToString());
            // A missing or empty DeptName leaves the name at whatever DeptBase gives by default.
            if (jToken["DeptName"] != null && jToken["DeptName"].ToString() != "")
                model.DeptName = jToken["DeptName"].ToString();
            return model;
        }
	}
}
