/*
 * Bundles the criteria for a card record search: room, card number, user name, IO time range,
 * department and open mode. Every member is nullable or a string, and only the default constructor
 * exists, so any criterion not set stays null.
 */
using System;

namespace ALROREN.AM.Entity
{
    public class Pub_CardRecordQuery
    {
        #region Model
        private int? _roomid;
        private string _numno;
        private string _username;
        private DateTime? _iodatetimefrom;
        private DateTime? _iodatetimeto;
        private int? _deptid;
        /// <summary>
        /// Stored as a raw integer code; no set of valid values is defined in this class.
        /// </summary>
        private int? _openmode;
        /// <summary>
        /// 房间ID
        /// </summary>
        public int? RoomId
        {
            set { _roomid = value; }
            get { return _roomid; }
        }

        /// <summary>
        /// 卡号
        /// </summary>
        public string NumNo
        {
            set { _numno = value; }
            get { return _numno; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }
        /// <summary>
        /// 时间段
        /// </summary>
        public DateTime? IODateTimeFrom
        {
            set { _iodatetimefrom = value; }
            get { return _iodatetimefrom; }
        }
        /// <summary>
        /// Upper end of the range begun by IODateTimeFrom. Each end can be null on its own, and no
        /// ordering between them is enforced here.
        /// </summary>
        public DateTime? IODateTimeTo
        {
            set { _iodatetimeto = value; }
            get { return _iodatetimeto; }
        }
        /// <summary>
        /// 部门ID
        /// </summary>
        public int? DeptId
        {
            set { _deptid = value; }
            get { return _deptid; }
        }
        /// <summary>
        /// 开门方式
        /// </summary>
        public int? OpenMode
        {
            set { _openmode = value; }
            get { return _openmode; }
        }
        #endregion Model
    }
}
