/*
 * Maps one row of vehicle columns, including looked-up type, brand, colour and group names plus an
 * optional photo, into typed fields. Rows come from a Hashtable, from the current IDataReader row,
 * or from each DataTable row via GetList, and every path ends in ConvertEntity. ConvertEntity uses
 * two patterns. Numbers and dates go through ToString and Convert, so a missing or DBNull value
 * keeps the old field. Text and the photo are cast directly, so DBNull keeps the old field but a
 * missing key sets it to null. Each read sits in its own try/catch, so one bad column never blocks
 * the others.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace MELTERIA.Entity
{
    [Serializable()]
    public class VW_Park_CarInfo
    {
        #region Model

        private int _carid;

        private string _licenseplateno;

        private string _licenseplateno2;

        private int _cartype;

        private int _brandid;

        private int _colorid;

        private string _cardno;

        private int _groupid;

        private string _description;

        /// <summary>
        /// Holds the raw image bytes exactly as read from the row; this class does not check their
        /// format or length.
        /// </summary>
        private byte[] _photo;

        private int _coperid;

        /// <summary>
        /// Left at DateTime.MinValue on a new instance when the row has no parsable creation time.
        /// </summary>
        private DateTime _cdatetime;

        private int _lmoperid;

        private DateTime _lmdatetime;

        private string _cardot;

        private string _cartypename;

        private string _brandname;

        private string _colorname;

        private string _groupname;

        private string _numno;
        /// <summary>
        /// A text field even though its name suggests a number; it is read by a direct string cast
        /// like the other text columns.
        /// </summary>
        private string _cardid;
        #endregion Model

        public VW_Park_CarInfo()
        { }

        public VW_Park_CarInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies only the reader's current row, so Read must come first. Repeated column names
        /// make Hashtable.Add throw ArgumentException.
        /// </summary>
        public VW_Park_CarInfo(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// One entity per row, in table order. An empty table returns an empty list.
        /// </summary>
        public static IList<VW_Park_CarInfo> GetList(DataTable dt)
        {
            IList<VW_Park_CarInfo> entityList = new List<VW_Park_CarInfo>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                entityList.Add(new VW_Park_CarInfo(ht));
            }
            return entityList;
        }

        /// <summary>
        /// 将哈希表转换成实体类
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // A missing key (null) makes ToString throw, and DBNull becomes "", which
            // Convert.ToInt32 rejects. Either way the catch keeps CarID as it was.
            try { _carid = Convert.ToInt32(dr["CarID"].ToString()); }
            catch { }
            // The direct cast turns a missing key into null, so LicensePlateNo is overwritten with
            // null. A DBNull or non-string value fails the cast with InvalidCastException and
            // keeps the old text.
            try { _licenseplateno = (string)dr["LicensePlateNo"]; }
            catch { }
            try { _licenseplateno2 = (string)dr["LicensePlateNo2"]; }
            catch { }
            try { _cartype = Convert.ToInt32(dr["CarType"].ToString()); }
            catch { }
            try { _brandid = Convert.ToInt32(dr["BrandID"].ToString()); }
            catch { }
            try { _colorid = Convert.ToInt32(dr["ColorID"].ToString()); }
            catch { }
            try { _cardno = (string)dr["CardNo"]; }
            catch { }
            try { _groupid = Convert.ToInt32(dr["GroupID"].ToString()); }
            catch { }
            try { _description = (string)dr["Description"]; }
            catch { }
            // The cast keeps the same array object that the row value holds; no copy is made here.
            // DBNull fails the cast and leaves Photo unchanged.
            try { _photo = (byte[])dr["Photo"]; }
            catch { }
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            // Round-trips through ToString, so parsing uses the current culture, and the default
            // format drops fractional seconds. For example, 08:15:30.750 comes back as 08:15:30.
            // DBNull gives "", which throws and is swallowed.
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
            try { _cardot = (string)dr["CarDot"]; }
            catch { }
            try { _cartypename = (string)dr["CarTypeName"]; }
            catch { }
            try { _brandname = (string)dr["BrandName"]; }
            catch { }
            try { _colorname = (string)dr["ColorName"]; }
            catch { }
            try { _groupname = (string)dr["GroupName"]; }
            catch { }
            try { _numno = (string)dr["NumNo"]; }
            catch { }
            // CardNo, NumNo and CardID are three separate columns, each cast on its own. Nothing
            // here keeps them consistent with one another.
            try { _cardid = (string)dr["CardID"]; }
            catch { }
        }

        #region Model
        /// <summary>
        /// --自增编号：
        /// </summary>
        public virtual int CarID
        {
            set { _carid = value; }
            get { return _carid; }
        }
        /// <summary>
        /// --车牌号码：
        /// </summary>
        public virtual string LicensePlateNo
        {
            set { _licenseplateno = value; }
            get { return _licenseplateno; }
        }
        /// <summary>
        /// --辅助车牌号码：
        /// </summary>
        public virtual string LicensePlateNo2
        {
            set { _licenseplateno2 = value; }
            get { return _licenseplateno2; }
        }
        /// <summary>
        /// --车辆类型：
        /// </summary>
        public virtual int CarType
        {
            set { _cartype = value; }
            get { return _cartype; }
        }
        /// <summary>
        /// --品牌：
        /// </summary>
        public virtual int BrandID
        {
            set { _brandid = value; }
            get { return _brandid; }
        }
        /// <summary>
        /// --颜色ID：
        /// </summary>
        public virtual int ColorID
        {
            set { _colorid = value; }
            get { return _colorid; }
        }
        /// <summary>
        /// --进出卡号：
        /// </summary>
        public virtual string CardNo
        {
            set { _cardno = value; }
            get { return _cardno; }
        }
        /// <summary>
        /// --所在组：
        /// </summary>
        public virtual int GroupID
        {
            set { _groupid = value; }
            get { return _groupid; }
        }
        /// <summary>
        /// --备注：
        /// </summary>
        public virtual string Description
        {
            set { _description = value; }
            get { return _description; }
        }
        /// <summary>
        /// --照片：
        /// </summary>
        public virtual byte[] Photo
        {
            // Get and set expose the stored array directly, so changes made through the returned
            // array alter this entity's data.
            set { _photo = value; }
            get { return _photo; }
        }
        /// <summary>
        /// --登录操作员ID：
        /// </summary>
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        /// <summary>
        /// --登录操作时间：
        /// </summary>
        public virtual DateTime CDateTime
        {
            // Holds DateTime.MinValue when ConvertEntity could not parse a creation time.
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        /// <summary>
        /// --最后修改的操作员ID：
        /// </summary>
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        /// <summary>
        /// --最后修改的操作员时间：
        /// </summary>
        public virtual DateTime LMDateTime
        {
            // Same string round-trip as CDateTime, so any fractional seconds in the source are
            // lost when loaded from a row.
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
        /// <summary>
        /// --车辆编号：
        /// </summary>
        public virtual string CarDot
        {
            set { _cardot = value; }
            get { return _cardot; }
        }
        /// <summary>
        /// 车辆类型
        /// </summary>
        public virtual string CarTypeName
        {
            set { _cartypename = value; }
            get { return _cartypename; }
        }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public virtual string BrandName
        {
            set { _brandname = value; }
            get { return _brandname; }
        }
        /// <summary>
        /// 颜色
        /// </summary>
        public virtual string ColorName
        {
            set { _colorname = value; }
            get { return _colorname; }
        }
        /// <summary>
        /// 所属组
        /// </summary>
        public virtual string GroupName
        {
            set { _groupname = value; }
            get { return _groupname; }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string NumNo
        {
            set { _numno = value; }
            get { return _numno; }
        }
        /// <summary>
        /// 卡片ID
        /// </summary>
        public virtual string CardID
        {
            // Stored as text; an empty string and null are both possible depending on the source
            // row.
            set { _cardid = value; }
            get { return _cardid; }
        }
        #endregion Model

    }
}
