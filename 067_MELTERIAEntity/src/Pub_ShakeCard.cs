/*
 * Holds one card record with its phone, status, entry data, last-change data and two bound values.
 * It is built from a Hashtable, from the current IDataReader row, or from each DataTable row
 * through GetList. All three paths end in ConvertEntity, which looks up each column by its exact,
 * case-sensitive key. The seven original columns are converted inside try blocks that swallow
 * failures, while the two bind columns are read only when the key is present and its value is not
 * null.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace MELTERIA.Entity
{
	/// 这个类是用来描述表在程序中的映射
	/// <summary>
    /// 备注：卡号摇振
	/// </summary>
	[Serializable]
	public   class Pub_ShakeCard
	{
		#region Model
		private long _autoid;
		private string _cardid;
		private string _moblile;
		private int _cardstaus;
		private DateTime _indata;
		private int _lmoperid;
		/// <summary>
		/// Nullable, so a record with no last-change time stays null instead of showing
		/// DateTime.MinValue. ConvertEntity assigns it only when parsing succeeds.
		/// </summary>
		private DateTime? _lmdatetime;
		private string _bindcardid;
		private string _bindplateno;

        /// <summary>
        /// These two properties are backed by the fields above, and ConvertEntity sets them through
        /// the properties rather than writing the fields directly.
        /// </summary>
        public string BindCardID { get => _bindcardid; set => _bindcardid = value; }
        public string BindPlateNo { get => _bindplateno; set => _bindplateno = value; }

		public Pub_ShakeCard()
		{}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">树</param>
		public Pub_ShakeCard(Hashtable dr)
		{
		    ConvertEntity(dr);
		}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
		public Pub_ShakeCard(IDataReader dr)
		{
		    // Copies only the reader's current row. A column name that repeats in the result makes
		    // Add throw before any field is set.
		    Hashtable hr = new Hashtable();
		    for(int i =0; i < dr.FieldCount;i++)
		    {
		        hr.Add(dr.GetName(i), dr[i]);
		    }
            ConvertEntity(hr);
		}
        /// <summary>
        /// 通过DataTable的数据集生成类的列表
        /// </summary>
        /// <param name="dt"></param>
        public static IList<Pub_ShakeCard> GetList(DataTable dt)
	    {
	        IList<Pub_ShakeCard> theDataList = new List<Pub_ShakeCard>();
		    // Builds one entity per row, in row order. A table with no rows returns an empty list,
		    // never null.
		    for(int i = 0;i < dt.Rows.Count; i++)
		    {
                Hashtable dr = new Hashtable();
		        foreach(DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName,dt.Rows[i][dc.ColumnName]);
                }
		        theDataList.Add(new Pub_ShakeCard(dr));
		    }
	        return theDataList;
	    }
        /// <summary>
        /// 实体转换
        /// </summary>
        /// <param name="dr">树</param>
	    public void ConvertEntity(Hashtable dr)
	    {
	        try
	        {
                // Any failure here is swallowed, whether the key is missing or the text is not a
                // number, and AutoID keeps its earlier value.
                this._autoid=Convert.ToInt32(dr["AutoID"].ToString());
	        }
	        catch{}
            try
            {
                this._cardid=dr["CardID"].ToString();
            }
            catch{}
            try
            {
                this._moblile=dr["Moblile"].ToString();
            }
            catch{}
	        try
	        {
                this._cardstaus=Convert.ToInt32(dr["CardStaus"].ToString());
	        }
	        catch{}
	        try
	        {
                this._indata=Convert.ToDateTime(dr["Indata"].ToString());
	        }
	        catch{}
	        try
	        {
                this._lmoperid=Convert.ToInt32(dr["LMOperID"].ToString());
	        }
	        catch{}
	        try
	        {
                // On a new object, a missing or NULL column leaves this field null, which callers
                // can tell apart from a real time.
                this._lmdatetime=Convert.ToDateTime(dr["LMDateTime"].ToString());
	        }
	        catch{}

            // ContainsKey covers queries that do not return this column. The null test catches
            // only a real null, so a DBNull cell passes and is stored as its empty text.
            if (dr.ContainsKey("BindCardID") && dr["BindCardID"] != null)
                this.BindCardID = dr["BindCardID"].ToString();

            // Uses the same guard as BindCardID. If either check fails, the property keeps
            // whatever it held before the call.
            if (dr.ContainsKey("BindPlateNo") && dr["BindPlateNo"] != null)
                this.BindPlateNo = dr["BindPlateNo"].ToString();
        }
        #endregion Model
		#region PublicEntity
        /// <summary>
        /// 自动编号
        /// </summary>
        public long AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID
        {
            set { _cardid = value; }
            get { return _cardid; }
        }
        /// <summary>
        /// 手机
        /// </summary>
        public string Moblile
        {
            set { _moblile = value; }
            get { return _moblile; }
        }
        /// <summary>
        /// 卡片状态（0.有效，1.无效）
        /// </summary>
        public int CardStaus
        {
            set { _cardstaus = value; }
            get { return _cardstaus; }
        }
        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime Indata
        {
            set { _indata = value; }
            get { return _indata; }
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }


        #endregion PublicEntity
	}
}
