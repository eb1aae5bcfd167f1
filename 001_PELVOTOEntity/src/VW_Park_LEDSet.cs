/*
 * Maps one row of LED settings onto a serializable object. Every load path funnels into
 * ConvertEntity: the IDataReader constructor and GetList first copy a row into a Hashtable keyed
 * by column name, and the Hashtable constructor passes its table straight through. ConvertEntity
 * then reads each expected key on its own and swallows any error, so a partial or oddly typed row
 * yields a partly filled object instead of an exception. The properties are plain virtual get/set
 * pairs over the fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace PELVOTO.Entity
{

	[Serializable]
	public class VW_Park_LEDSet
	{

        #region Model
        /// <summary>
        /// Backing fields, written directly by ConvertEntity and exposed through the virtual
        /// properties below; the three ...Str fields hold text columns read alongside the numeric
        /// CommType, ConnectType and LEDUsage.
        /// </summary>
        private string _ledno;
        private int _deviceid;
        private string _ledname;
        private int _ledmode;
        private int _ledtype;
        private int _commtype;
        private string _channel;
        private string _address;
        private int _connecttype;
        private string _workstationno;
        private int _controladdr;
        private int _ledusage;
        private int _baudrate;
        private string _fixedinfo;
        private int _ledlen;
        private string _fstfrontstatic;
        private string _fstfrontdynamic;
        private string _fstbackstatic;
        private string _fstbackdynamic;
        private string _lstfrontstatic;
        private string _lstfrontdynamic;
        private string _lstbackstatic;
        private string _lstbackdynamic;
        private int _displaytype;
        private int _delaysecond;
        private int _shiftrate;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private string _areanolist;
        private int _address2;
        private string _fstfrontareano;
        private int _fstfrontcontent;
        private string _fstbackareano;
        private int _fstbackcontent;
        private string _lstfrontareano;
        private int _lstfrontcontent;
        private string _lstbackareano;
        private int _lstbackcontent;
        private int _address22;
        private string _fixedinfo2;
        private bool _showtime;
        private int _arrowpos;
        private int _arroworient;
        private int _numcolor;
        private string _commtypestr;
        private string _connecttypestr;
        private string _ledusagestr;

	    #endregion

		/// <summary>
		/// Leaves all fields at default (null strings, zero ints, false, DateTime.MinValue) for
		/// callers that fill properties by hand.
		/// </summary>
		public VW_Park_LEDSet()
		{}

		/// <summary>
		/// Passes the table to ConvertEntity unchanged; the caller's Hashtable is only read, never
		/// stored.
		/// </summary>
		public VW_Park_LEDSet(Hashtable dr)
		{
			ConvertEntity(dr);
		}
        /// <summary>
        /// 数据行转为实体
        /// </summary>		
        public VW_Park_LEDSet(System.Data.IDataReader dr)
        {
            // Copies only the reader's current row, so the caller must have advanced it with Read.
            // Hashtable.Add throws ArgumentException if two result columns share a name, which
            // aborts construction before ConvertEntity runs.
            Hashtable dataItem = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dataItem.Add(dr.GetName(i), dr[i]);
            }
            // ConvertEntity runs only after the whole row is copied, so it sees every column the
            // reader returned.
            ConvertEntity(dataItem);
        }
        /// <summary>
        /// Builds one entity per DataTable row, in row order; an empty table gives an empty list,
        /// not null. Each row gets a fresh Hashtable, so no value from one row can reach the next.
        /// </summary>
        public static IList<VW_Park_LEDSet> GetList(System.Data.DataTable dt)
        {
            IList<VW_Park_LEDSet> list = new List<VW_Park_LEDSet>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dataItem = new Hashtable();
                foreach (System.Data.DataColumn item in dt.Columns)
                {
                    // Keys use ColumnName exactly, and Hashtable lookups are case-sensitive by
                    // default, so a column named WorkstationNo would not match the WorkStationNo
                    // key ConvertEntity asks for.
                    dataItem.Add(item.ColumnName, dt.Rows[i][item.ColumnName]);
                }
                list.Add(new VW_Park_LEDSet(dataItem));

            }
            // Rows are converted eagerly, and the returned List can be modified by the caller.
            return list;
        }

		/// <summary>
        /// 根据HashTable内容设置该实体对象的各属性值
		/// </summary>
		public void ConvertEntity(Hashtable dr)
		{

			// Each assignment sits in its own try with an empty catch, so one failure never stops
			// the rest, and a failed field keeps whatever it held before (its default on a new
			// object). For string keys, a missing key yields null, while a DBNull or non-string
			// value makes the cast throw and leaves the field unchanged.
			try{this._ledno=(string)dr["LEDNo"];}catch{}
			// Integers go through ToString first: a value of 12 or "12" gives 12. A missing key
			// throws NullReferenceException, DBNull gives "" and "12.5" fails parsing; each of
			// these leaves the field at its prior value.
			try{this._deviceid=System.Convert.ToInt32(dr["DeviceID"].ToString());}catch{}
			try{this._ledname=(string)dr["LEDName"];}catch{}
			try{this._ledmode=System.Convert.ToInt32(dr["LEDMode"].ToString());}catch{}
			try{this._ledtype=System.Convert.ToInt32(dr["LEDType"].ToString());}catch{}
			try{this._commtype=System.Convert.ToInt32(dr["CommType"].ToString());}catch{}
			try{this._channel=(string)dr["Channel"];}catch{}
			try{this._address=(string)dr["Address"];}catch{}
			try{this._connecttype=System.Convert.ToInt32(dr["ConnectType"].ToString());}catch{}
			// Key spelled WorkStationNo with a capital S; the property below uses the same
			// spelling.
			try{this._workstationno=(string)dr["WorkStationNo"];}catch{}
			try{this._controladdr=System.Convert.ToInt32(dr["ControlAddr"].ToString());}catch{}
			try{this._ledusage=System.Convert.ToInt32(dr["LEDUsage"].ToString());}catch{}
			try{this._baudrate=System.Convert.ToInt32(dr["Baudrate"].ToString());}catch{}
			try{this._fixedinfo=(string)dr["FixedInfo"];}catch{}
			try{this._ledlen=System.Convert.ToInt32(dr["LEDLen"].ToString());}catch{}
			try{this._fstfrontstatic=(string)dr["FstFrontStatic"];}catch{}
			try{this._fstfrontdynamic=(string)dr["FstFrontDynamic"];}catch{}
			try{this._fstbackstatic=(string)dr["FstBackStatic"];}catch{}
			try{this._fstbackdynamic=(string)dr["FstBackDynamic"];}catch{}
			try{this._lstfrontstatic=(string)dr["LstFrontStatic"];}catch{}
			try{this._lstfrontdynamic=(string)dr["LstFrontDynamic"];}catch{}
			try{this._lstbackstatic=(string)dr["LstBackStatic"];}catch{}
			try{this._lstbackdynamic=(string)dr["LstBackDynamic"];}catch{}
			try{this._displaytype=System.Convert.ToInt32(dr["DisplayType"].ToString());}catch{}
			try{this._delaysecond=System.Convert.ToInt32(dr["DelaySecond"].ToString());}catch{}
			try{this._shiftrate=System.Convert.ToInt32(dr["ShiftRate"].ToString());}catch{}
			try{this._remark=(string)dr["Remark"];}catch{}
			try{this._coperid=System.Convert.ToInt32(dr["COperID"].ToString());}catch{}
			// Dates go through ToString and are parsed with the current culture, so date text
			// stored in another culture's format may fail to parse and keep the prior value.
			try{this._cdatetime=System.Convert.ToDateTime(dr["CDateTime"].ToString());}catch{}
			try{this._lmoperid=System.Convert.ToInt32(dr["LMOperID"].ToString());}catch{}
			try{this._lmdatetime=System.Convert.ToDateTime(dr["LMDateTime"].ToString());}catch{}
			try{this._areanolist=(string)dr["AreaNoList"];}catch{}
			try{this._address2=System.Convert.ToInt32(dr["Address2"].ToString());}catch{}
			try{this._fstfrontareano=(string)dr["FstFrontAreaNo"];}catch{}
			try{this._fstfrontcontent=System.Convert.ToInt32(dr["FstFrontContent"].ToString());}catch{}
			try{this._fstbackareano=(string)dr["FstBackAreaNo"];}catch{}
			try{this._fstbackcontent=System.Convert.ToInt32(dr["FstBackContent"].ToString());}catch{}
			try{this._lstfrontareano=(string)dr["LstFrontAreaNo"];}catch{}
			try{this._lstfrontcontent=System.Convert.ToInt32(dr["LstFrontContent"].ToString());}catch{}
			try{this._lstbackareano=(string)dr["LstBackAreaNo"];}catch{}
			try{this._lstbackcontent=System.Convert.ToInt32(dr["LstBackContent"].ToString());}catch{}
			try{this._address22=System.Convert.ToInt32(dr["Address22"].ToString());}catch{}
			try{this._fixedinfo2=(string)dr["FixedInfo2"];}catch{}
			// Convert.ToBoolean on text accepts only True or False, ignoring case. A bool column
			// gives "True" and sets true, but a numeric 1 gives "1", which throws and leaves
			// false.
			try{this._showtime=System.Convert.ToBoolean(dr["ShowTime"].ToString());}catch{}
			try{this._arrowpos=System.Convert.ToInt32(dr["ArrowPos"].ToString());}catch{}
			try{this._arroworient=System.Convert.ToInt32(dr["ArrowOrient"].ToString());}catch{}
			try{this._numcolor=System.Convert.ToInt32(dr["NumColor"].ToString());}catch{}
			// The three ...Str keys are cast straight to string, so a numeric column under one of
			// these names would fail the cast and leave null.
			try{this._commtypestr=(string)dr["CommTypeStr"];}catch{}
			try{this._connecttypestr=(string)dr["ConnectTypeStr"];}catch{}
			try{this._ledusagestr=(string)dr["LEDUsageStr"];}catch{}
		}
	#region Model
		/// <summary>
		/// Setters and getters only touch the fields. ConvertEntity writes the fields directly, so
		/// an override of these virtual setters in a subclass is not called during loading.
		/// </summary>
		public virtual string LEDNo
		{
			set{ this._ledno=value;}
			get{return this._ledno;}
		}
		public virtual int DeviceID
		{
			set{ this._deviceid=value;}
			get{return this._deviceid;}
		}
		public virtual string LEDName
		{
			set{ this._ledname=value;}
			get{return this._ledname;}
		}
		public virtual int LEDMode
		{
			set{ this._ledmode=value;}
			get{return this._ledmode;}
		}
		public virtual int LEDType
		{
			set{ this._ledtype=value;}
			get{return this._ledtype;}
		}
		public virtual int CommType
		{
			set{ this._commtype=value;}
			get{return this._commtype;}
		}
		public virtual string Channel
		{
			set{ this._channel=value;}
			get{return this._channel;}
		}
		public virtual string Address
		{
			set{ this._address=value;}
			get{return this._address;}
		}
		public virtual int ConnectType
		{
			set{ this._connecttype=value;}
			get{return this._connecttype;}
		}
		public virtual string WorkStationNo
		{
			set{ this._workstationno=value;}
			get{return this._workstationno;}
		}
		public virtual int ControlAddr
		{
			set{ this._controladdr=value;}
			get{return this._controladdr;}
		}
		public virtual int LEDUsage
		{
			set{ this._ledusage=value;}
			get{return this._ledusage;}
		}
		public virtual int Baudrate
		{
			set{ this._baudrate=value;}
			get{return this._baudrate;}
		}
		public virtual string FixedInfo
		{
			set{ this._fixedinfo=value;}
			get{return this._fixedinfo;}
		}
		public virtual int LEDLen
		{
			set{ this._ledlen=value;}
			get{return this._ledlen;}
		}
		public virtual string FstFrontStatic
		{
			set{ this._fstfrontstatic=value;}
			get{return this._fstfrontstatic;}
		}
		public virtual string FstFrontDynamic
		{
			set{ this._fstfrontdynamic=value;}
			get{return this._fstfrontdynamic;}
		}
		public virtual string FstBackStatic
		{
			set{ this._fstbackstatic=value;}
			get{return this._fstbackstatic;}
		}
		public virtual string FstBackDynamic
		{
			set{ this._fstbackdynamic=value;}
			get{return this._fstbackdynamic;}
		}
		public virtual string LstFrontStatic
		{
			set{ this._lstfrontstatic=value;}
			get{return this._lstfrontstatic;}
		}
		public virtual string LstFrontDynamic
		{
			set{ this._lstfrontdynamic=value;}
			get{return this._lstfrontdynamic;}
		}
		public virtual string LstBackStatic
		{
			set{ this._lstbackstatic=value;}
			get{return this._lstbackstatic;}
		}
		public virtual string LstBackDynamic
		{
			set{ this._lstbackdynamic=value;}
			get{return this._lstbackdynamic;}
		}
		public virtual int DisplayType
		{
			set{ this._displaytype=value;}
			get{return this._displaytype;}
		}
		public virtual int DelaySecond
		{
			set{ this._delaysecond=value;}
			get{return this._delaysecond;}
		}
		public virtual int ShiftRate
		{
			set{ this._shiftrate=value;}
			get{return this._shiftrate;}
		}
		public virtual string Remark
		{
			set{ this._remark=value;}
			get{return this._remark;}
		}
		public virtual int COperID
		{
			set{ this._coperid=value;}
			get{return this._coperid;}
		}
		/// <summary>
		/// CDateTime and LMDateTime stay DateTime.MinValue when loading could not find or parse
		/// them.
		/// </summary>
		public virtual DateTime CDateTime
		{
			set{ this._cdatetime=value;}
			get{return this._cdatetime;}
		}
		public virtual int LMOperID
		{
			set{ this._lmoperid=value;}
			get{return this._lmoperid;}
		}
		public virtual DateTime LMDateTime
		{
			set{ this._lmdatetime=value;}
			get{return this._lmdatetime;}
		}
		public virtual string AreaNoList
		{
			set{ this._areanolist=value;}
			get{return this._areanolist;}
		}
		public virtual int Address2
		{
			set{ this._address2=value;}
			get{return this._address2;}
		}
		public virtual string FstFrontAreaNo
		{
			set{ this._fstfrontareano=value;}
			get{return this._fstfrontareano;}
		}
		public virtual int FstFrontContent
		{
			set{ this._fstfrontcontent=value;}
			get{return this._fstfrontcontent;}
		}
		public virtual string FstBackAreaNo
		{
			set{ this._fstbackareano=value;}
			get{return this._fstbackareano;}
		}
		public virtual int FstBackContent
		{
			set{ this._fstbackcontent=value;}
			get{return this._fstbackcontent;}
		}
		public virtual string LstFrontAreaNo
		{
			set{ this._lstfrontareano=value;}
			get{return this._lstfrontareano;}
		}
		public virtual int LstFrontContent
		{
			set{ this._lstfrontcontent=value;}
			get{return this._lstfrontcontent;}
		}
		public virtual string LstBackAreaNo
		{
			set{ this._lstbackareano=value;}
			get{return this._lstbackareano;}
		}
		public virtual int LstBackContent
		{
			set{ this._lstbackcontent=value;}
			get{return this._lstbackcontent;}
		}
		public virtual int Address22
		{
			set{ this._address22=value;}
			get{return this._address22;}
		}
		public virtual string FixedInfo2
		{
			set{ this._fixedinfo2=value;}
			get{return this._fixedinfo2;}
		}
		public virtual bool ShowTime
		{
			set{ this._showtime=value;}
			get{return this._showtime;}
		}
		public virtual int ArrowPos
		{
			set{ this._arrowpos=value;}
			get{return this._arrowpos;}
		}
		public virtual int ArrowOrient
		{
			set{ this._arroworient=value;}
			get{return this._arroworient;}
		}
		public virtual int NumColor
		{
			set{ this._numcolor=value;}
			get{return this._numcolor;}
		}
		public virtual string CommTypeStr
		{
			set{ this._commtypestr=value;}
			get{return this._commtypestr;}
		}
		public virtual string ConnectTypeStr
		{
			set{ this._connecttypestr=value;}
			get{return this._connecttypestr;}
		}
		public virtual string LEDUsageStr
		{
			set{ this._ledusagestr=value;}
			get{return this._ledusagestr;}
		}
	#endregion
}
}
