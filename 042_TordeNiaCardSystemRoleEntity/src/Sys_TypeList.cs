/*
 * Holds one entry of a type list, with display name, value, alternative input codes, ordering and
 * an enabled flag, and fills it by column name from a data reader's current row or from a DataRow.
 * Every column is read in its own try block with an empty catch, so one bad or absent column only
 * leaves its field at the default. The two constructors differ in one respect: only the DataRow
 * one reads OtherItemID. An entity built from a reader therefore keeps that property null until
 * someone sets it.
 */
#region
using System;

using System.Data;
#endregion


namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class Sys_TypeList
    {
        #region Fields
        private int _langid;
        private string _systype;
        private int _itemid;
        private string _itemname;
        private string _itemvalue;
        /// <summary>
        /// Declared long, so the AutoID column must arrive boxed as Int64; an int column fails the
        /// (long) unboxing and the field stays 0.
        /// </summary>
        private long _autoid;
        private int _categoryid;
        private string _pingying;
        private string _wubi;
        private string _inputcode;
        private string _remark;
        private int _ordernum;
        /// <summary>
        /// Filled by a direct bool cast, which succeeds only when the value is boxed as Boolean,
        /// such as from a bit column; a null or numeric value leaves false.
        /// </summary>
        private bool _isenable;
        private DateTime _createtime;
        private int _operid;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves all fields at their defaults, including IsEnable false and CreateTime
        /// DateTime.MinValue.
        /// </summary>
        public Sys_TypeList() {}

        /// <summary>
        /// Expects the reader already positioned on a row; reads the fifteen backing fields but
        /// never OtherItemID.
        /// </summary>
        public Sys_TypeList(IDataReader dr)
        {
            try
            {
                _langid = (int)dr["LangID"];
            }
            catch {}
            try
            {
                _systype = (string)dr["SysType"];
            }
            catch {}
            try
            {
                _itemid = (int)dr["ItemID"];
            }
            catch {}
            try
            {
                _itemname = (string)dr["ItemName"];
            }
            catch {}
            try
            {
                _itemvalue = (string)dr["ItemValue"];
            }
            catch {}
            try
            {
                _autoid = (long)dr["AutoID"];
            }
            catch {}
            try
            {
                _categoryid = (int)dr["CategoryID"];
            }
            catch {}
            try
            {
                _pingying = (string)dr["PingYing"];
            }
            catch {}
            try
            {
                _wubi = (string)dr["WuBi"];
            }
            catch {}
            try
            {
                _inputcode = (string)dr["InputCode"];
            }
            catch {}
            try
            {
                _remark = (string)dr["Remark"];
            }
            catch {}
            try
            {
                _ordernum = (int)dr["OrderNum"];
            }
            catch {}
            try
            {
                _isenable = (bool)dr["IsEnable"];
            }
            catch {}
            try
            {
                // CreateTime needs a value boxed as DateTime; DBNull fails the cast and leaves
                // DateTime.MinValue.
                _createtime = (DateTime)dr["CreateTime"];
            }
            catch {}
            try
            {
                _operid = (int)dr["OperID"];
            }
            catch {}
        }

        /// <summary>
        /// Reads the same fifteen columns as the reader constructor plus OtherItemID. A name the
        /// table lacks makes the DataRow indexer throw, and the empty catch turns that into a field
        /// left at its default.
        /// </summary>
        public Sys_TypeList(DataRow dr)
        {
            try
            {
                _langid = (int)dr["LangID"];
            }
            catch {}
            try
            {
                _systype = (string)dr["SysType"];
            }
            catch {}
            try
            {
                _itemid = (int)dr["ItemID"];
            }
            catch {}
            // Assigns through the auto-property because OtherItemID has no declared backing field;
            // a DBNull value fails the string cast and leaves it null.
            try
            {
                OtherItemID = (string)dr["OtherItemID"];
            }
            catch { }
            try
            {
                _itemname = (string)dr["ItemName"];
            }
            catch {}
            try
            {
                _itemvalue = (string)dr["ItemValue"];
            }
            catch {}
            try
            {
                _autoid = (long)dr["AutoID"];
            }
            catch {}
            try
            {
                _categoryid = (int)dr["CategoryID"];
            }
            catch {}
            try
            {
                _pingying = (string)dr["PingYing"];
            }
            catch {}
            try
            {
                _wubi = (string)dr["WuBi"];
            }
            catch {}
            try
            {
                _inputcode = (string)dr["InputCode"];
            }
            catch {}
            try
            {
                _remark = (string)dr["Remark"];
            }
            catch {}
            try
            {
                _ordernum = (int)dr["OrderNum"];
            }
            catch {}
            try
            {
                _isenable = (bool)dr["IsEnable"];
            }
            catch {}
            try
            {
                _createtime = (DateTime)dr["CreateTime"];
            }
            catch {}
            try
            {
                _operid = (int)dr["OperID"];
            }
            catch {}
        }
        #endregion

        #region Public Properties

        public virtual int LangID
        {
            get {return _langid;}
            set {_langid=value;}
        }

        public virtual string SysType
        {
            get {return _systype;}
            set {_systype=value;}
        }

        public virtual int ItemID
        {
            get {return _itemid;}
            set {_itemid=value;}
        }

        /// <summary>
        /// Auto-implemented, and set during construction only by the DataRow overload.
        /// </summary>
        public virtual string OtherItemID
        { get; set; }
        public virtual string ItemName
        {
            get {return _itemname;}
            set {_itemname=value;}
        }

        public virtual string ItemValue
        {
            get {return _itemvalue;}
            set {_itemvalue=value;}
        }

        public virtual long AutoID
        {
            get {return _autoid;}
            set {_autoid=value;}
        }

        public virtual int CategoryID
        {
            get {return _categoryid;}
            set {_categoryid=value;}
        }

        public virtual string PingYing
        {
            get {return _pingying;}
            set {_pingying=value;}
        }

        public virtual string WuBi
        {
            get {return _wubi;}
            set {_wubi=value;}
        }

        public virtual string InputCode
        {
            get {return _inputcode;}
            set {_inputcode=value;}
        }

        public virtual string Remark
        {
            get {return _remark;}
            set {_remark=value;}
        }

        public virtual int OrderNum
        {
            get {return _ordernum;}
            set {_ordernum=value;}
        }

        /// <summary>
        /// Plain flag with no validation; it reads false both when the row said so and when the
        /// column could not be read.
        /// </summary>
        public virtual bool IsEnable
        {
            get {return _isenable;}
            set {_isenable=value;}
        }

        public virtual DateTime CreateTime
        {
            get {return _createtime;}
            set {_createtime=value;}
        }

        public virtual int OperID
        {
            get {return _operid;}
            set {_operid=value;}
        }
        #endregion
    }
}
