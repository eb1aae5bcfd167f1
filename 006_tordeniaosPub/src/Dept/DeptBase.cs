/*
 * Holds one department record as a data contract, so each of its eight properties, all marked
 * DataMember, is written by DataContractSerializer alongside whatever the ResultData base
 * declares. The only logic is the constructor, which sets Status to -1; every other property is a
 * plain field wrapper with its type's default.
 */
#region using...
using System.Web;
using tordenia.os.Pub.Operator;
using System.Runtime.Serialization;

#endregion

namespace tordenia.os.Pub.Dept
{
    [DataContractAttribute]
    public class DeptBase:tordenia.os.Util.ResultData
    {
        #region 构造函数
        /// <summary>
        /// DeptBase
        /// </summary>
        public DeptBase()
        {
            // Without this line a new instance would report Status 0; constructed instances report
            // -1 until assigned. DataContractSerializer does not run constructors, so a
            // deserialized instance holds -1 only if the payload carries it.
            Status = -1;
        }
        #endregion

        #region Model

        private int _syncType;
        [DataMemberAttribute]
        public int SyncType
        {
            get { return _syncType; }
            set { _syncType = value; }
        }
        private int _syncVersion;
        [DataMemberAttribute]
        public int SyncVersion
        {
            get { return _syncVersion; }
            set { _syncVersion = value; }
        }

        /// <summary>
        /// DeptID and PDeptID are plain ints, so 0 is both the unset value and a storable id.
        /// </summary>
        private int _deptid;
        [DataMemberAttribute]
        public int DeptID
        {
            get { return _deptid; }
            set { _deptid = value; }
        }
        private string _deptname;
        [DataMemberAttribute]
        public string DeptName
        {
            get { return _deptname; }
            set { _deptname = value; }
        }
        private int _pdeptid;
        [DataMemberAttribute]
        public int PDeptID
        {
            get { return _pdeptid; }
            set { _pdeptid = value; }
        }
        private string _pycode;
        [DataMemberAttribute]
        public string PYCode
        {
            get { return _pycode; }
            set { _pycode = value; }
        }
        private string _wbcode;
        [DataMemberAttribute]
        public string WBCode
        {
            get { return _wbcode; }
            set { _wbcode = value; }
        }

        private int _status;
        [DataMemberAttribute]
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        #endregion 

    }
  
}
