/*
 * Holds one finger-grant detail row as a plain settable object with no mapping code of its own, so
 * whatever fills it must assign every property. The creator and last-modifier ids and times are
 * nullable, so an unset audit value stays null instead of becoming 0 or DateTime.MinValue. AutoID,
 * GrantID and TimeGroupID fall back to 0.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类Pub_FingerGrantD 。
    /// </summary>	
    [Serializable]
    public class Pub_FingerGrantD
    {
        public Pub_FingerGrantD()
        { }
        #region Model
        private int _autoid;
        private int _grantid;
        private string grantName;
        private string _controllerno;
        private string controllerName;
        private int timeGroupID;
        private int? _coperid;
        private DateTime? _cdatetime;
        private int? _lmoperid;
        private DateTime? _lmdatetime;
        public int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public int GrantID
        {
            set { _grantid = value; }
            get { return _grantid; }
        }

        public string GrantName
        {
            set { grantName = value; }
            get { return grantName; }
        }

        public string ControllerNo
        {
            set { _controllerno = value; }
            get { return _controllerno; }
        }

        public string ControllerName
        {
            set { controllerName = value; }
            get { return controllerName; }
        }
        /// <summary>
        /// Not nullable, unlike the audit fields, so an unassigned time group reads as 0.
        /// </summary>
        public int TimeGroupID
        {
            set { timeGroupID = value; }
            get { return timeGroupID; }
        }
        /// <summary>
        /// Null and 0 are distinct states here, so callers must check HasValue rather than compare
        /// with 0.
        /// </summary>
        public int? COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        public DateTime? CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        public int? LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        public DateTime? LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }


        #endregion Model

    }
}
