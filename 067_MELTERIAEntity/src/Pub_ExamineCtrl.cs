/*
 * Serializable entity that extends DeviceInfo with a Remark string and two nullable ID/timestamp
 * pairs: COperID with CDateTime, and LMOperID with LMDateTime. The accessors only pass values
 * through to private fields.
 */
using System;

namespace MELTERIA.Entity
{
	/// <summary>
	/// Pub_ExamineCtrl:实体类
	/// </summary>
    [Serializable]
	public class Pub_ExamineCtrl : DeviceInfo
	{
        /// <summary>
        /// Leaves every field declared here null until a caller sets it.
        /// </summary>
        public Pub_ExamineCtrl() { }

        #region Model

        private string _remark;
        private int? _coperid;
        private DateTime? _cdatetime;
        private int? _lmoperid;
        private DateTime? _lmdatetime;

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        public int? COperID
        {
            get { return _coperid; }
            set { _coperid = value; }

        }

        public DateTime? CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }

        }

        public int? LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }

        }

        public DateTime? LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }

        }


        #endregion

	}
}
