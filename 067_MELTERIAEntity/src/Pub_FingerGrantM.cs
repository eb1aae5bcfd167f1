/*
 * Holds a fingerprint grant header: ID, name, remark, creator and last-modifier audit values, a
 * module type and a list of controller numbers. Nothing loads it from data rows. Callers set the
 * properties, optionally passing the module type to the constructor.
 */
using System;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 指纹授权明细
    /// </summary>
    [Serializable]
    public class Pub_FingerGrantM
    {
        private int _autoid;

        private string _grantname;

        private string _remark;

        /// <summary>
        /// The nullable audit fields stay null until set, which separates "never recorded" from an
        /// operator ID of 0.
        /// </summary>
        private Int32? _coperid;

        private DateTime? _cdatetime;

        private Int32? _lmoperid;

        private DateTime? _lmdatetime;

        private string _moduletype;

        /// <summary>
        /// Neither constructor creates this list, so GrantControllerNoList is null until a caller
        /// assigns one. Callers must check it or assign it before adding items.
        /// </summary>
        private List<string> _grantControllerNoList;

        public Int32 AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        public string GrantName
        {
            get { return _grantname; }
            set { _grantname = value; }
        }

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        public Int32? COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        public DateTime? CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        public Int32? LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        public DateTime? LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        /// <summary>
        /// 获取或设置 模块类型
        /// </summary>
        public String ModuleType
        {
            get { return this._moduletype; }
            set { this._moduletype = value; }
        }

        /// <summary>
        /// 获取或设置 指纹授权控制器列表
        /// </summary>
        public List<String> GrantControllerNoList
        {
            get { return this._grantControllerNoList; }
            set { this._grantControllerNoList = value; }
        }

        public Pub_FingerGrantM() { }

        public Pub_FingerGrantM(String moduleType)
        {
            // Goes through the property setter, which stores the value as given. A null or empty
            // module type is accepted.
            this.ModuleType = moduleType;
        }
    }
}
