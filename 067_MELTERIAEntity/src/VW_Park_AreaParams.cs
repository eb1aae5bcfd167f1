                /*
                 * Carries one row of a parking-area view joined with its site. It holds capacity
                 * counts, tariff and payment settings, free-charge flags, voice-data strings,
                 * creator and modifier columns, and site details such as name, type, parent site,
                 * address and background image. A Hashtable, an IDataReader row or each row of a
                 * DataTable ends up in ConvertEntity, which fills the private fields column by
                 * column and handles each column's failure on its own. The object has no behaviour
                 * beyond holding these values.
                 */
                using System;
using System.Data;
using System.Collections;

using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 表Park_Area的视图{VW_Park_Area},实体类.
    /// </summary>
    [Serializable]
    public class VW_Park_AreaParams
    {
        #region public construtor
        /// <summary>
        /// Every field starts at its default: counts and IDs 0, flags false, both dates
        /// DateTime.MinValue, and strings and Background null.
        /// </summary>
        public VW_Park_AreaParams()
        {
        }
        public VW_Park_AreaParams(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies only the current reader row into a Hashtable. A repeated column name makes Add
        /// throw, so the constructor fails before any field is set.
        /// </summary>
        public VW_Park_AreaParams(IDataReader dr)
        {
            Hashtable hdr = new Hashtable();
            for (int i =0 ; i < dr.FieldCount; i++)
            {
                hdr.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hdr);
        }

        /// <summary>
        /// 通过DataTable得到实体集Collection
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns>实体集Collection</returns>
        public static IList<VW_Park_AreaParams> GetList(DataTable dt)
        {
            // Returns one entity per row, in the table's order. No rows gives an empty list, and a
            // null table throws.
            IList<VW_Park_AreaParams> list = new List<VW_Park_AreaParams>();
            for (int i = 0 ; i < dt.Rows.Count ; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Looks the cell up by column name on each pass. That name is also the
                    // Hashtable key ConvertEntity searches for, and the default Hashtable is
                    // case-sensitive, so a column named PAreaNo would not match the PAreaNO key
                    // and would be skipped.
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new VW_Park_AreaParams(dr));
            }
            return list;
        }

        /// <summary>
        /// 通过HasTable创建表Park_Area的视图{VW_Park_Area}实体类
        /// </summary>
	    /// <param name="dr">HashTable</param>
        public void ConvertEntity(Hashtable dr)
        {
            // String columns are cast. A missing key gives null, while a DBNull throws and leaves
            // the field as it was.
            try { _pareano = (string)dr["PAreaNO"]; } catch { }
            try { _areano = (string)dr["AreaNo"]; } catch { }
            try { _siteid = Convert.ToInt32(dr["SiteID"].ToString()); } catch { }
            try { _areatype = Convert.ToInt32(dr["AreaType"].ToString()); } catch { }
            // Total, Used, Available and Reserve are read as four independent columns, and the
            // class never derives one from the others. Available is whatever the row held, even
            // when it differs from Total minus Used, for example 100, 60 and 45.
            try { _total = Convert.ToInt32(dr["Total"].ToString()); } catch { }
            try { _used = Convert.ToInt32(dr["Used"].ToString()); } catch { }
            try { _available = Convert.ToInt32(dr["Available"].ToString()); } catch { }
            try { _reserve = Convert.ToInt32(dr["Reserve"].ToString()); } catch { }
            // Integer columns go through text: a PaymentType of 2 becomes "2" and then 2.
            // Non-integer text or a decimal throws, and the field keeps its value.
            try { _paymenttype = Convert.ToInt32(dr["PaymentType"].ToString()); } catch { }
            try { _tariffid = Convert.ToInt32(dr["TariffID"].ToString()); } catch { }
            try { _remark = (string)dr["Remark"]; } catch { }
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); } catch { }
            // Dates are parsed back from their string form in the current culture, so milliseconds
            // are lost: 08:00:05.900 comes back as 08:00:05.
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); } catch { }
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); } catch { }
            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); } catch { }
            try { _areaid = Convert.ToInt32(dr["AreaID"].ToString()); } catch { }
            // AreaTime is held as an int, so a stored value above Int32.MaxValue overflows in
            // Convert.ToInt32 and is skipped.
            try { _areatime = Convert.ToInt32(dr["AreaTime"].ToString()); } catch { }
            // Each flag parses only True or False text. A bit column read as a bool works, but a
            // value stored as the integer 1 throws and the flag keeps its prior value.
            try { _isbasement = Convert.ToBoolean(dr["IsBasement"].ToString()); } catch { }
            try { _chargeseparate = Convert.ToBoolean(dr["ChargeSeparate"].ToString()); } catch { }
            // ReviseNumber is only loaded here; nothing in this class compares or increments it.
            try { _revisenumber = Convert.ToInt32(dr["ReviseNumber"].ToString()); } catch { }
            try { _freeallcharge = Convert.ToBoolean(dr["FreeAllCharge"].ToString()); } catch { }
            try { _freearea = Convert.ToBoolean(dr["FreeArea"].ToString()); } catch { }
            try { _customercode = (string)dr["CustomerCode"]; } catch { }
            // The voice-data columns are kept as raw strings; nothing here splits them or checks
            // them against the indices listed on Park_InData.
            try { _park_indata = (string)dr["Park_InData"]; } catch { }
            try { _park_inoutdata = (string)dr["Park_InOutData"]; } catch { }
            try { _sitename = (string)dr["SiteName"]; } catch { }
            // A missing or non-numeric SiteTypeID leaves 0 on a new object, which is none of the
            // documented types 1 to 3.
            try { _sitetypeid = Convert.ToInt32(dr["SiteTypeID"].ToString()); } catch { }
            // Background is taken by cast only, so a DBNull image leaves the field null on a fresh
            // object.
            try { _background = (byte[])dr["Background"]; } catch { }
            try { _psiteid = Convert.ToInt32(dr["PSiteID"].ToString()); } catch { }
            // Here Address is text read by cast, unlike the integer Address of the device view.
            try { _address = (string)dr["Address"]; } catch { }
            try { _itemname = (string)dr["ItemName"]; } catch { }
        }
        #endregion


        #region public property

        /// <summary>
        /// 本停车场级别编号
        /// (key)
        /// </summary>
        public virtual string PAreaNO
        {
            get {return _pareano;}
            set {_pareano=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual string AreaNo
        {
            get {return _areano;}
            set {_areano=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int SiteID
        {
            get {return _siteid;}
            set {_siteid=value;}
        }
        /// <summary>
        /// 停车场类型:0:储备值;1:临停场
        /// </summary>
        public virtual int AreaType
        {
            get {return _areatype;}
            set {_areatype=value;}
        }
        /// <summary>
        /// 总停车位数
        /// </summary>
        public virtual int Total
        {
            get {return _total;}
            set {_total=value;}
        }
        /// <summary>
        /// 已泊车位数
        /// </summary>
        public virtual int Used
        {
            get {return _used;}
            set {_used=value;}
        }
        /// <summary>
        /// 可泊空余车位数
        /// </summary>
        public virtual int Available
        {
            get {return _available;}
            set {_available=value;}
        }
        /// <summary>
        /// 预留 车位数
        /// </summary>
        public virtual int Reserve
        {
            get {return _reserve;}
            set {_reserve=value;}
        }
        /// <summary>
        /// 付款类型(0:自动判断，预留， 1:入口付费,2:出口付费)
        /// </summary>
        public virtual int PaymentType
        {
            get {return _paymenttype;}
            set {_paymenttype=value;}
        }
        /// <summary>
        /// 所用计费方式序号
        /// </summary>
        public virtual int TariffID
        {
            get {return _tariffid;}
            set {_tariffid=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual string Remark
        {
            get {return _remark;}
            set {_remark=value;}
        }
        /// <summary>
        /// 新建人
        /// </summary>
        public virtual int COperID
        {
            get {return _coperid;}
            set {_coperid=value;}
        }
        /// <summary>
        /// 新建时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            get {return _cdatetime;}
            set {_cdatetime=value;}
        }
        /// <summary>
        /// 最后修改人
        /// </summary>
        public virtual int LMOperID
        {
            get {return _lmoperid;}
            set {_lmoperid=value;}
        }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get {return _lmdatetime;}
            set {_lmdatetime=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual int AreaID
        {
            get {return _areaid;}
            set {_areaid=value;}
        }
        /// <summary>
        /// 最长停放时间(单位1分钟)
        /// </summary>
        public virtual int AreaTime
        {
            get {return _areatime;}
            set {_areatime=value;}
        }
        /// <summary>
        /// 是否地下车场
        /// </summary>
        public virtual bool IsBasement
        {
            get {return _isbasement;}
            set {_isbasement=value;}
        }
        /// <summary>
        /// 是否分区分费用计算（有些停车场需要按各分区停车时间分别计费）
        /// </summary>
        public virtual bool ChargeSeparate
        {
            get {return _chargeseparate;}
            set {_chargeseparate=value;}
        }
        /// <summary>
        /// 修订序列号（用于服务器对停车场修改判断）
        /// </summary>
        public virtual int ReviseNumber
        {
            get {return _revisenumber;}
            set {_revisenumber=value;}
        }
        /// <summary>
        /// 停车场所有收费项目免费
        /// </summary>
        public virtual bool FreeAllCharge
        {
            get {return _freeallcharge;}
            set {_freeallcharge=value;}
        }
        /// <summary>
        /// 停车场区域免费（泊车区域不标识为免费，而总停车场为免费）
        /// </summary>
        public virtual bool FreeArea
        {
            get {return _freearea;}
            set {_freearea=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual string CustomerCode
        {
            get {return _customercode;}
            set {_customercode=value;}
        }
        /// <summary>
        /// 车场入场语音数据( 0:变量;1:确认;2:拒绝;3:广播;4:呼梯;5:提示语后)
        /// </summary>
        public virtual string Park_InData
        {
            get {return _park_indata;}
            set {_park_indata=value;}
        }
        /// <summary>
        /// 无描述
        /// </summary>
        public virtual string Park_InOutData
        {
            get {return _park_inoutdata;}
            set {_park_inoutdata=value;}
        }
        /// <summary>
        /// 站点名称
        /// </summary>
        public virtual string SiteName
        {
            get {return _sitename;}
            set {_sitename=value;}
        }
        /// <summary>
        /// 站点类型(1:站;2.区域;3:点)
        /// </summary>
        public virtual int SiteTypeID
        {
            get {return _sitetypeid;}
            set {_sitetypeid=value;}
        }
        /// <summary>
        /// 底制图片
        /// </summary>
        public virtual byte[] Background
        {
            get {return _background;}
            set {_background=value;}
        }
        /// <summary>
        /// 上级站点序号
        /// </summary>
        public virtual int PSiteID
        {
            get {return _psiteid;}
            set {_psiteid=value;}
        }
        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address
        {
            get {return _address;}
            set {_address=value;}
        }
        /// <summary>
        /// 停车场名称
        /// </summary>
        public virtual string ItemName
        {
            get {return _itemname;}
            set {_itemname=value;}
        }

        #endregion

        #region private
        /// <summary>
        /// Backing fields written directly by ConvertEntity, so any override of the virtual setters
        /// is bypassed when loading from a row.
        /// </summary>
        private string _pareano;
        private string _areano;
        private int _siteid;
        private int _areatype;
        private int _total;
        private int _used;
        private int _available;
        private int _reserve;
        private int _paymenttype;
        private int _tariffid;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private int _areaid;
        private int _areatime;
        private bool _isbasement;
        private bool _chargeseparate;
        private int _revisenumber;
        private bool _freeallcharge;
        private bool _freearea;
        private string _customercode;
        private string _park_indata;
        private string _park_inoutdata;
        private string _sitename;
        private int _sitetypeid;
        private byte[] _background;
        private int _psiteid;
        private string _address;
        private string _itemname;
        #endregion


    }
}
