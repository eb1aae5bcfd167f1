/*
 * Plain serializable holder for a named group, with creator and last-modifier IDs and times plus a
 * list of controller number strings. It has no row conversion, so callers set every property
 * themselves.
 */
using System;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 控制器组表
    /// </summary>
    [Serializable]
    public class Pub_FCtrlGroup
    {
        #region 私有变量
        private int _autoid;
        private string _groupname;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        /// <summary>
        /// Null until assigned; nothing here creates the list, so read CtrlNos only after setting
        /// it.
        /// </summary>
        private List<String> _ctrlnos;
        #endregion

        #region 属性
        public int AutoID { get => _autoid; set => _autoid = value; }
        public string GroupName { get => _groupname; set => _groupname = value; }
        public int COperID { get => _coperid; set => _coperid = value; }
        public DateTime CDateTime { get => _cdatetime; set => _cdatetime = value; }
        public int LMOperID { get => _lmoperid; set => _lmoperid = value; }
        public DateTime LMDateTime { get => _lmdatetime; set => _lmdatetime = value; }
        public List<String> CtrlNos { get => _ctrlnos; set => _ctrlnos = value; }
        #endregion
    }
}
