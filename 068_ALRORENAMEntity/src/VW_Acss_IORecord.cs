/*
 * Represents one row of a card in/out record view. Instances are built from an IDataReader, a
 * Hashtable or every row of a DataTable, and all three paths end in ConvertEntity. DBNull is
 * passed through as is here. ConvertEntity wraps each column in its own try/catch, so a missing,
 * DBNull or unconvertible value leaves that one field unchanged instead of failing the whole row.
 * Several properties are never set here and are left for callers to fill: the display strings, the
 * image and the picture sizes.
 */
namespace ALROREN.AM.Entity
{
    using System;
    using System.Collections;
    using System.Data;

    /// <summary>
    /// 视图
    /// </summary>
    [Serializable]
    public class VW_Acss_IORecord
    {
        #region Model
        private long _autoid;
        private string _controllerno;
        private int? _doorno;
        private string _cardid;
        private int? _cardmaterial;
        private DateTime? _iodatetime;
        private int? _openmode;
        private DateTime? _collectdatetime;
        private int? _operid;
        private string _photo;
        private string _fullname;
        private int? _cardstatus;
        private string _userno;
        private String _username;
        /// <summary>
        /// Raw photo bytes. Set only when the column actually holds a byte array.
        /// </summary>
        private byte[] _userphoto;
        private int? _deptid;
        private int? _ioflag;
        /// <summary>
        /// IOFlagShow and InTimeShow start as empty strings. Every other reference field starts as
        /// null.
        /// </summary>
        private string _IOFlagShow = "";
        private string _InTimeShow = "";
        /// <summary>
        /// RoomName, OperName, FullName and the display fields below are never set by
        /// ConvertEntity. They stay at their defaults unless a caller assigns them.
        /// </summary>
        private string _roomname;
        private string _opername;
        private string _openmodename;
        private System.Drawing.Image _UserImage;
        private string _DeptShow;
        private int _PicWidth;
        private int _PicHeight;
        #endregion Model

        #region Model


        public long AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }

        public string ControllerNo
        {
            set { _controllerno = value; }
            get { return _controllerno; }
        }

        public int? DoorNo
        {
            set { _doorno = value; }
            get { return _doorno; }
        }

        public string CardID
        {
            set { _cardid = value; }
            get { return _cardid; }
        }

        public int? CardMaterial
        {
            set { _cardmaterial = value; }
            get { return _cardmaterial; }
        }

        public DateTime? IODateTime
        {
            set { _iodatetime = value; }
            get { return _iodatetime; }
        }

        public int? OpenMode
        {
            set { _openmode = value; }
            get { return _openmode; }
        }

        public DateTime? CollectDateTime
        {
            set { _collectdatetime = value; }
            get { return _collectdatetime; }
        }

        public int? OperID
        {
            set { _operid = value; }
            get { return _operid; }
        }

        public string Photo
        {
            set { _photo = value; }
            get { return _photo; }
        }


        public string FullName
        {
            set { _fullname = value; }
            get { return _fullname; }
        }

        public int? CardStatus
        {
            set { _cardstatus = value; }
            get { return _cardstatus; }
        }

        public string UserNo
        {
            set { _userno = value; }
            get { return _userno; }
        }

        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }

        public byte[] UserPhoto
        {
            set { _userphoto = value; }
            get { return _userphoto; }
        }


        public int? DeptID
        {
            set { _deptid = value; }
            get { return _deptid; }
        }


        public int? IOFlag
        {
            set { _ioflag = value; }
            get { return _ioflag; }
        }

        public string RoomName
        {
            set { _roomname = value; }
            get { return _roomname; }
        }

        public string OperName
        {
            set { _opername = value; }
            get { return _opername; }
        }

        public string OpenModeName
        {
            set { _openmodename = value; }
            get { return _openmodename; }
        }

        public string IOFlagShow
        {
            set { _IOFlagShow = value; }
            get { return _IOFlagShow; }
        }

        public string InTimeShow
        {
            set { _InTimeShow = value; }
            get { return _InTimeShow; }
        }

        public System.Drawing.Image UserImage
        {
            set { _UserImage = value; }
            get { return _UserImage; }
        }

        public string DeptShow
        {
            set { _DeptShow = value; }
            get { return _DeptShow; }
        }
        /// <summary>
        /// 图片列宽
        /// </summary>
        public int PicWidth
        {
            set { _PicWidth = value; }
            get { return _PicWidth; }
        }
        /// <summary>
        /// 图片行高
        /// </summary>
        public int PicHeight
        {
            set { _PicHeight = value; }
            get { return _PicHeight; }
        }

        #endregion Model

        #region 构造函数
        public VW_Acss_IORecord()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">Hashtable</param>
        public VW_Acss_IORecord(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">DataReader</param>
        public VW_Acss_IORecord(System.Data.IDataReader dr)
        {
            // DBNull values are stored as they are, not turned into null. ConvertEntity's
            // per-column try/catch absorbs the failures they cause.
            Hashtable dr1 = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dr1.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dr1);
        }
        #endregion

        #region ConvertEntity
        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="dr">Hashtable</param>
        public void ConvertEntity(Hashtable dr)
        {

            try
            {
                // A missing key makes dr["AutoID"] null, so ToString throws and the empty catch
                // leaves the field at its old value (0 on a new object). DBNull.ToString() gives
                // "", which fails to parse, so DBNull also leaves the field unchanged.
                _autoid = Convert.ToInt64(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                // String columns read DBNull as an empty string, because DBNull.ToString() returns
                // string.Empty. Only a missing key leaves a string field null.
                _controllerno = dr["ControllerNo"].ToString();
            }
            catch { }
            try
            {
                _doorno = Convert.ToInt32(dr["DoorNo"].ToString());
            }
            catch { }
            try
            {
                _cardid = dr["CardID"].ToString();
            }
            catch { }
            try
            {
                _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString());
            }
            catch { }
            try
            {
                // Dates pass through their default string form and are parsed back using the
                // current culture, which keeps whole seconds only. For example, 08:30:15.250 comes
                // back as 08:30:15.
                _iodatetime = Convert.ToDateTime(dr["IODateTime"].ToString());
            }
            catch { }
            try
            {
                _openmode = Convert.ToInt32(dr["OpenMode"].ToString());
            }
            catch { }
            try
            {
                _collectdatetime = Convert.ToDateTime(dr["CollectDateTime"].ToString());
            }
            catch { }
            try
            {
                _operid = Convert.ToInt32(dr["OperID"].ToString());
            }
            catch { }
            try
            {
                _photo = dr["Photo"].ToString();
            }
            catch { }

            try
            {
                // This is a direct cast, so a byte array is kept by reference. DBNull or any other
                // type throws InvalidCastException and leaves the field null.
                _userphoto = ((byte[])dr["UserPhoto"]);
            }
            catch { }

            try
            {
                _deptid = Convert.ToInt32(dr["DeptID"].ToString());
            }
            catch { }

            try
            {
                _ioflag = Convert.ToInt32(dr["IOFlag"].ToString());
            }
            catch { }

            try
            {
                _userno = dr["UserNo"].ToString();
            }
            catch { }

            try
            {
                _username = dr["UserName"].ToString();
            }
            catch { }


            try
            {
                _openmodename = dr["OpenModeName"].ToString();
            }
            catch { }



        }
        #endregion

        #region 转换
        /// <summary>
        /// 用DataTable转换为自定义对象集合
        /// </summary>
        /// <returns>返回泛型集合</returns>
        public static System.Collections.Generic.IList<VW_Acss_IORecord> GetList(DataTable dt)
        {
            // Builds one object per row, in row order, and an empty table gives an empty list.
            // ConvertEntity swallows conversion errors, so a bad value never aborts the list; it
            // only leaves that field at its default.
            System.Collections.Generic.IList<VW_Acss_IORecord> lstT = new System.Collections.Generic.List<VW_Acss_IORecord>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Values are copied without any DBNull mapping, matching the reader
                    // constructor.
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lstT.Add(new VW_Acss_IORecord(dr));
            }
            return lstT;
        }
        #endregion

    }

}
