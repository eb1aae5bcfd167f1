/*
 * Represents one row of a car-information view: plates, car type, brand, colour, card fields,
 * group, an optional photo and audit data. It also holds display names for type, brand, colour and
 * group beside their IDs. As in the other entities, the constructors and GetList turn each row
 * into a column-name Hashtable, and ConvertEntity copies it into the fields one try block at a
 * time. String and byte-array fields are taken by direct cast, so a DBNull leaves them null on a
 * new instance, while numbers and dates are parsed from the value's text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 数据库表对应实体类
    /// </summary>
    [Serializable]
    public class VW_Park_CarInfo
    {
        #region       
        private int _carid;

        /// <summary>
        /// 车辆信息ID
        /// </summary>
        public virtual int CarID
        {
            get { return _carid; }
            set { _carid = value; }
        }

        private string _licenseplateno;

        /// <summary>
        /// 车牌
        /// </summary>
        public virtual string LicensePlateNo
        {
            get { return _licenseplateno; }
            set { _licenseplateno = value; }
        }

        /// <summary>
        /// Set by direct cast, so it is null on a new instance whenever the row has no value for
        /// the second plate.
        /// </summary>
        private string _licenseplateno2;

        /// <summary>
        /// 车牌2
        /// </summary>
        public virtual string LicensePlateNo2
        {
            get { return _licenseplateno2; }
            set { _licenseplateno2 = value; }
        }

        private int _cartype;

        /// <summary>
        /// 车辆类型
        /// </summary>
        public virtual int CarType
        {
            get { return _cartype; }
            set { _cartype = value; }
        }

        private int _brandid;

        /// <summary>
        /// 品牌ID
        /// </summary>
        public virtual int BrandID
        {
            get { return _brandid; }
            set { _brandid = value; }
        }

        private int _colorid;

        /// <summary>
        /// 颜色ID
        /// </summary>
        public virtual int ColorID
        {
            get { return _colorid; }
            set { _colorid = value; }
        }

        private string _cardno;

        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string CardNo
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        private int _groupid;

        /// <summary>
        /// 小区ID
        /// </summary>
        public virtual int GroupID
        {
            get { return _groupid; }
            set { _groupid = value; }
        }

        private string _description;

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// The cast in ConvertEntity keeps the array object taken from the row's Hashtable rather
        /// than copying it, so changes to its bytes are seen by anything else holding that array.
        /// </summary>
        private byte[] _photo;
        /// <summary>
        /// 车牌图片
        /// </summary>
        public virtual byte[] Photo
        {
            get { return _photo; }
            set { _photo = value; }
        }

        private int _coperid;

        /// <summary>
        /// 登记人ID
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        private DateTime _cdatetime;

        /// <summary>
        /// 登记时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        private int _lmoperid;

        /// <summary>
        /// 修改人ID
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        private DateTime _lmdatetime;

        /// <summary>
        /// 修改时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        private string _cardot;

        /// <summary>
        /// 卡点
        /// </summary>
        public virtual string CarDot
        {
            get { return _cardot; }
            set { _cardot = value; }
        }


        private string _cartypename;

        /// <summary>
        /// 车辆类型名
        /// </summary>
        public virtual string CarTypeName
        {
            get { return _cartypename; }
            set { _cartypename = value; }
        }

        private string _brandname;

        /// <summary>
        /// 品牌名
        /// </summary>
        public virtual string BrandName
        {
            get { return _brandname; }
            set { _brandname = value; }
        }


        private string _colorname;

        /// <summary>
        /// 颜色名
        /// </summary>
        public virtual string ColorName
        {
            get { return _colorname; }
            set { _colorname = value; }
        }

        private string _groupname;

        /// <summary>
        /// 小区名
        /// </summary>
        public virtual string GroupName
        {
            get { return _groupname; }
            set { _groupname = value; }
        }

        private string _numno;

        /// <summary>
        /// 数字卡号
        /// </summary>
        public virtual string NumNo
        {
            get { return _numno; }
            set { _numno = value; }
        }

        /// <summary>
        /// A string, unlike the integer IDs, and set by direct cast, so a value that is not already
        /// a string leaves it unchanged. The same holds for CardNo and NumNo.
        /// </summary>
        private string _cardid;

        /// <summary>
        /// 卡ID
        /// </summary>
        public virtual string CardID
        {
            get { return _cardid; }
            set { _cardid = value; }
        }
        #endregion

        public VW_Park_CarInfo()
        {
        }

        /// <summary>
        /// Expects keys spelled exactly as the column names ConvertEntity uses, because the default
        /// Hashtable comparison is case-sensitive.
        /// </summary>
        public VW_Park_CarInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies every column of the current row, including the photo bytes if the query selects
        /// them. Read() must already have returned true, and a duplicate column name makes
        /// Hashtable.Add throw, which is not caught.
        /// </summary>
        public VW_Park_CarInfo(IDataReader dr)
        {
            Hashtable dict = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dict.Add(dr.GetName(i), ((IDataRecord)dr)[i]);
            }
            ConvertEntity(dict);
        }

        /// <summary>
        /// Makes one entity per DataRow in table order; an empty table gives an empty list.
        /// </summary>
        public static IList<VW_Park_CarInfo> GetList(DataTable dt)
        {

            IList<VW_Park_CarInfo> list = new List<VW_Park_CarInfo>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dict = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    dict.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                list.Add(new VW_Park_CarInfo(dict));
            }
            return list;
        }

        /// <summary>
        /// Applies the row to this instance. Each assignment is wrapped on its own, so a failure is
        /// swallowed for that field only and the other fields still load.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try { _carid = Convert.ToInt32(dr["CarID"].ToString()); }
            catch { }
            // A missing key gives null, and null is assigned. DBNull fails the cast with
            // InvalidCastException, which is swallowed, leaving the field unchanged.
            try { _licenseplateno = (string)dr["LicensePlateNo"]; }
            catch { }
            try { _licenseplateno2 = (string)dr["LicensePlateNo2"]; }
            catch { }
            // Parsed from the value's text, so a DBNull leaves 0 on a new instance, the same
            // result a stored type code of 0 would give.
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
            // Loads only a byte array; DBNull or any other type fails the cast, so a car without a
            // photo keeps Photo null on a new instance.
            try { _photo = (byte[])dr["Photo"]; }
            catch { }
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            // Goes to text and back using the current culture, so fractions of a second are lost;
            // the same holds for LMDateTime.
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
            try { _cardid = (string)dr["CardID"]; }
            catch { }
        }
    }

}
