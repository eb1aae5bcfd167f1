/*
 * Carries one grant group that spans several controllers: its name, remark, audit fields, a module
 * type, the list of granted controller numbers and a linked elevator grant group ID. It only
 * stores values. The second constructor lets a caller fix ModuleType at creation; everything else
 * is assigned through properties.
 */
using System;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    ///<summary>
    ///权限组(多控制器)
    ///</summary>
    [Serializable]
    public class Pub_VGrantM
    {
        public Pub_VGrantM()
        {
        }

        /// <summary>
        /// Sets only ModuleType; all other members stay at their defaults, including a null
        /// GrantControllerNoList and an ElevGrantID of 0.
        /// </summary>
        public Pub_VGrantM(string moduleType)
        {
            this.ModuleType = moduleType;
        }

        #region Private Members

        //主键
        private Int32 _autoid;
        //授权组名
        private String _grantname;
        //描述
        private String _remark;
        //创建人ID
        private Nullable<Int32> _coperid;
        //创建时间
        private Nullable<DateTime> _cdatetime;
        //修改人ID
        private Nullable<Int32> _lmoperid;
        //修改时间
        private Nullable<DateTime> _lmdatetime;

        private String _moduletype;
        /// <summary>
        /// Neither constructor creates this list; assign one before using GrantControllerNoList.
        /// </summary>
        private List<string> _grantcontrollerno;
        //授权对应的电梯授权组ID
        private int _elevgrantid;
        #endregion

        #region Public Properties

        ///<summary>
        /// 主键
        ///</summary>
        public Int32 AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        ///<summary>
        /// 授权组名
        ///</summary>
        public String GrantName
        {
            get { return _grantname; }
            set { _grantname = value; }
        }

        ///<summary>
        /// 描述
        ///</summary>
        public String Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        ///<summary>
        /// 创建人ID
        ///</summary>
        public Nullable<Int32> COperID
        {
            // The audit fields here are nullable, so null means not recorded rather than 0 or
            // DateTime.MinValue.
            get { return _coperid; }
            set { _coperid = value; }
        }

        ///<summary>
        /// 创建时间
        ///</summary>
        public Nullable<DateTime> CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        ///<summary>
        /// 修改人ID
        ///</summary>
        public Nullable<Int32> LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        ///<summary>
        /// 修改时间
        ///</summary>
        public Nullable<DateTime> LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        public string ModuleType
        {
            get { return _moduletype; }
            set { _moduletype = value; }
        }


        public List<string> GrantControllerNoList
        {
            get { return _grantcontrollerno; }
            set { _grantcontrollerno = value; }
        }

        public int ElevGrantID
        {
            // A plain int, so an unset link reads as 0; nothing here distinguishes that from a
            // real ID of 0.
            get { return _elevgrantid; }
            set { _elevgrantid = value; }
        }
        #endregion
    }
}
