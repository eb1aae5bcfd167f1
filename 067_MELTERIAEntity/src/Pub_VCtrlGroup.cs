/*
 * Holds a named group of controller numbers together with who created and last changed it and
 * when; it is a plain serializable data holder with no behavior of its own.
 */
using System;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    ///<summary>
    ///控制器组
    ///</summary>
    [Serializable]
    public class Pub_VCtrlGroup
    {
        /// <summary>
        /// Leaves every field at its default: numbers are 0, dates are DateTime.MinValue, and
        /// GroupName and CtrlNos are null.
        /// </summary>
        public Pub_VCtrlGroup()
        {
        }
        #region Private Members

        //自动编号
        private Int32 _autoid;
        //组名
        private String _groupname;
        //创建人ID
        private Int32 _coperid;
        //创建时间
        private DateTime _cdatetime;
        //修改人ID
        private Int32 _lmoperid;
        //修改时间
        private DateTime _lmdatetime;

        /// <summary>
        /// List of controller numbers in the group; the constructor does not create it, so callers
        /// must assign a list before adding to CtrlNos or iterating it.
        /// </summary>
        private List<string> _ctrlnos;
       #endregion

        #region Public Properties

        ///<summary>
        /// 自动编号
        ///</summary>
        public Int32 AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        ///<summary>
        /// 组名
        ///</summary>
        public String GroupName
        {
            get { return _groupname; }
            set { _groupname = value; }
        }

        ///<summary>
        /// 创建人ID
        ///</summary>
        public Int32 COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        ///<summary>
        /// 创建时间
        ///</summary>
        public DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        ///<summary>
        /// 修改人ID
        ///</summary>
        public Int32 LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        ///<summary>
        /// 修改时间
        ///</summary>
        public DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        public List<string> CtrlNos
        {
            // The getter hands out the stored list itself, so changes made through it alter this
            // group.
            get { return _ctrlnos; }
            set { _ctrlnos = value; }
        }
        #endregion
    }
}
