/*
 * Maps one row of area and site columns into a serializable entity with one virtual property per
 * column. Rows arrive from an IDataReader, a DataTable or a Hashtable, and the first two are
 * copied into a Hashtable keyed by column name before every path reaches ConvertEntity. That
 * method reads each column in its own try block with a type-specific conversion: direct casts for
 * text and bytes, and string parsing for integers, booleans and dates. A column that is missing,
 * null or of an unexpected type leaves only that field at its previous value.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.Entity
{
    /// <summary>
    /// VW_Park_AreaParams Entity.

    /// </summary>
    [Serializable]
    public class VW_Park_AreaParams
    {
        #region Fileds Definition
                    
        /// <summary>
        ///PAreaNO
        /// </summary>
        private string _pareano;
    	/// <summary>
        ///AreaNo
        /// </summary>
        private string _areano;
    	/// <summary>
        ///SiteID
        /// </summary>
        private int _siteid;
    	/// <summary>
        ///AreaType
        /// </summary>
        private int _areatype;
    	/// <summary>
        ///Total
        /// </summary>
        private int _total;
    	/// <summary>
        ///Used
        /// </summary>
        private int _used;
    	/// <summary>
        ///Available
        /// </summary>
        private int _available;
    	/// <summary>
        ///Reserve
        /// </summary>
        private int _reserve;
    	/// <summary>
        ///PaymentType
        /// </summary>
        private int _paymenttype;
    	/// <summary>
        ///TariffID
        /// </summary>
        private int _tariffid;
    	/// <summary>
        ///Remark
        /// </summary>
        private string _remark;
    	/// <summary>
        ///COperID
        /// </summary>
        private int _coperid;
    	/// <summary>
        ///CDateTime
        /// </summary>
        private DateTime _cdatetime;
    	/// <summary>
        ///LMOperID
        /// </summary>
        private int _lmoperid;
    	/// <summary>
        ///LMDateTime
        /// </summary>
        private DateTime _lmdatetime;
    	/// <summary>
        ///AreaID
        /// </summary>
        private int _areaid;
    	/// <summary>
        ///AreaTime
        /// </summary>
        private int _areatime;
    	/// <summary>
        ///IsBasement
        /// </summary>
        private bool _isbasement;
    	/// <summary>
        ///ChargeSeparate
        /// </summary>
        private bool _chargeseparate;
    	/// <summary>
        ///ReviseNumber
        /// </summary>
        private int _revisenumber;
    	/// <summary>
        ///FreeAllCharge
        /// </summary>
        private bool _freeallcharge;
    	/// <summary>
        ///FreeArea
        /// </summary>
        private bool _freearea;
    	/// <summary>
        ///CustomerCode
        /// </summary>
        private string _customercode;
    	/// <summary>
        ///Park_InData
        /// </summary>
        private string _park_indata;
    	/// <summary>
        ///Park_InOutData
        /// </summary>
        private string _park_inoutdata;
    	/// <summary>
        ///SiteName
        /// </summary>
        private string _sitename;
    	/// <summary>
        ///SiteTypeID
        /// </summary>
        private int _sitetypeid;
    	/// <summary>
        ///Background
        /// </summary>
        private byte[] _background;
    	/// <summary>
        ///PSiteID
        /// </summary>
        private int _psiteid;
    	/// <summary>
        ///Address
        /// </summary>
        private string _address;
    	/// <summary>
        ///ItemName
        /// </summary>
        private string _itemname;
		#endregion
		
		#region Private Methods
		
		#endregion
		
		#region Public Methods
        /// <summary>
        /// Leaves every field at its default: 0, false or null, and DateTime.MinValue for the two
        /// date fields.
        /// </summary>
        public VW_Park_AreaParams() { }

        public VW_Park_AreaParams(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Takes only the reader's current row, so the reader must already be positioned with Read.
        /// Duplicate column names in the result make Hashtable.Add throw before any field is set.
        /// </summary>
        public VW_Park_AreaParams(IDataReader dr)
        {
            Hashtable htb = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                htb.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(htb);
        }

        /// <summary>
        /// Builds one entity per DataRow, keeping row order, with a separate Hashtable for each
        /// row. An empty table gives an empty list.
        /// </summary>
        public static IList<VW_Park_AreaParams> GetList(DataTable dt)
        {
            IList<VW_Park_AreaParams> objects = new List<VW_Park_AreaParams>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable htb = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    htb.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }

                objects.Add(new VW_Park_AreaParams(htb));
            }
            return objects;
        }

        /// <summary>
        /// Keys are matched case-sensitively with the exact spellings below, e.g. "PAreaNO" with a
        /// capital O. Each assignment is independent, so a partial row still fills whatever columns
        /// it has. Calling this again on a filled instance keeps the old value of any column that
        /// fails.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {

            //PAreaNO
            try
            {
                // A direct cast: a missing key yields null, while a DBNull fails the cast and the
                // field keeps its prior value, which is null on a new object.
                _pareano = (string)dr["PAreaNO"];
            }
            catch { }

            //AreaNo
            try
            {
                _areano = (string)dr["AreaNo"];
            }
            catch { }

            //SiteID
            try
            {
                // Integers are parsed from their text, so a boxed 12 becomes "12" and then 12. A
                // DBNull becomes "" and throws, as does a value outside the int range, and the
                // exception is swallowed.
                _siteid = Convert.ToInt32(dr["SiteID"].ToString());
            }
            catch { }
            //AreaType
            try
            {
                // AreaType and PaymentType are plain ints; the class attaches no meaning to their
                // values and accepts any number.
                _areatype = Convert.ToInt32(dr["AreaType"].ToString());
            }
            catch { }
            //Total
            try
            {
                // Total, Used, Available and Reserve are read independently, and nothing here
                // checks that they add up or stay non-negative.
                _total = Convert.ToInt32(dr["Total"].ToString());
            }
            catch { }
            //Used
            try
            {
                _used = Convert.ToInt32(dr["Used"].ToString());
            }
            catch { }
            //Available
            try
            {
                _available = Convert.ToInt32(dr["Available"].ToString());
            }
            catch { }
            //Reserve
            try
            {
                _reserve = Convert.ToInt32(dr["Reserve"].ToString());
            }
            catch { }
            //PaymentType
            try
            {
                _paymenttype = Convert.ToInt32(dr["PaymentType"].ToString());
            }
            catch { }
            //TariffID
            try
            {
                // TariffID is stored only as a number, and nothing in this class loads the tariff
                // it refers to.
                _tariffid = Convert.ToInt32(dr["TariffID"].ToString());
            }
            catch { }

            //Remark
            try
            {
                // Remark uses the cast rule too, so a DBNull leaves it null on a new object rather
                // than empty.
                _remark = (string)dr["Remark"];
            }
            catch { }

            //COperID
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            //CDateTime
            try
            {
                // CDateTime is not nullable, so a failed read leaves DateTime.MinValue on a new
                // object. The text round trip uses the current culture and normally drops
                // fractions of a second.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            //LMOperID
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            //LMDateTime
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
            //AreaID
            try
            {
                // Although AreaID is read after the audit columns, this order has no effect
                // because each column is handled independently.
                _areaid = Convert.ToInt32(dr["AreaID"].ToString());
            }
            catch { }
            //AreaTime
            try
            {
                _areatime = Convert.ToInt32(dr["AreaTime"].ToString());
            }
            catch { }

            //IsBasement
            try
            {
                // Convert.ToBoolean on a string accepts only "True" or "False" in any case, so a
                // bool column round-trips. A numeric flag such as 1 becomes "1", fails to parse,
                // and leaves the field false.
                _isbasement = Convert.ToBoolean(dr["IsBasement"].ToString());
            }
            catch { }


            //ChargeSeparate
            try
            {
                _chargeseparate = Convert.ToBoolean(dr["ChargeSeparate"].ToString());
            }
            catch { }


            //ReviseNumber
            try
            {
                // ReviseNumber uses the same int parsing, so a fractional value such as 1.5 fails
                // and leaves 0 on a new object.
                _revisenumber = Convert.ToInt32(dr["ReviseNumber"].ToString());
            }
            catch { }


            //FreeAllCharge
            try
            {
                // FreeAllCharge and FreeArea follow the same text rule, and a failed parse cannot
                // be told apart from a stored false.
                _freeallcharge = Convert.ToBoolean(dr["FreeAllCharge"].ToString());
            }
            catch { }


            //FreeArea
            try
            {
                _freearea = Convert.ToBoolean(dr["FreeArea"].ToString());
            }
            catch { }

            //CustomerCode
            try
            {
                // CustomerCode, Park_InData and Park_InOutData are cast as strings, so each column
                // must hold text; any other type leaves the field unchanged.
                _customercode = (string)dr["CustomerCode"];
            }
            catch { }

            //Park_InData
            try
            {
                _park_indata = (string)dr["Park_InData"];
            }
            catch { }

            //Park_InOutData
            try
            {
                _park_inoutdata = (string)dr["Park_InOutData"];
            }
            catch { }

            //SiteName
            try
            {
                // SiteName, Address and ItemName also use the cast rule, so a DBNull never becomes
                // an empty string here.
                _sitename = (string)dr["SiteName"];
            }
            catch { }
            //SiteTypeID
            try
            {
                // SiteTypeID and PSiteID follow the int rule, and a failed parse keeps 0 on a new
                // object.
                _sitetypeid = Convert.ToInt32(dr["SiteTypeID"].ToString());
            }
            catch { }
            //Background
            try
            {
                // Background keeps the byte[] reference it was given, without copying. A DBNull
                // fails the cast and keeps the field as it was.
                _background = (byte[])dr["Background"];
            }
            catch { }
            //PSiteID
            try
            {
                // A PSiteID of 0 can mean the column was absent, was null or really held 0, and
                // the entity keeps no flag to tell these apart.
                _psiteid = Convert.ToInt32(dr["PSiteID"].ToString());
            }
            catch { }

            //Address
            try
            {
                _address = (string)dr["Address"];
            }
            catch { }

            //ItemName
            try
            {
                // ItemName is the last column read. A new column is mapped only if it gets a
                // field, a try block here and a property below.
                _itemname = (string)dr["ItemName"];
            }
            catch { }

        }
		#endregion
		
		#region Model
        /// <summary>
        ///PAreaNO
        /// </summary>
        public virtual string PAreaNO
        {
              // Null when PAreaNO was missing. After a DBNull it is also null on a new object,
              // because the failed cast leaves the default.
              get{ return this._pareano; }
              set{ this._pareano=value; }
        }		
        /// <summary>
        ///AreaNo
        /// </summary>
        public virtual string AreaNo
        {
              get{ return this._areano; }
              set{ this._areano=value; }
        }		
        /// <summary>
        ///SiteID
        /// </summary>
        public virtual int SiteID
        {
              get{ return this._siteid; }
              set{ this._siteid=value; }
        }		
        /// <summary>
        ///AreaType
        /// </summary>
        public virtual int AreaType
        {
              get{ return this._areatype; }
              set{ this._areatype=value; }
        }		
        /// <summary>
        ///Total
        /// </summary>
        public virtual int Total
        {
              get{ return this._total; }
              set{ this._total=value; }
        }		
        /// <summary>
        ///Used
        /// </summary>
        public virtual int Used
        {
              get{ return this._used; }
              set{ this._used=value; }
        }		
        /// <summary>
        ///Available
        /// </summary>
        public virtual int Available
        {
              // Set only from the Available column or by callers, and never computed from Total
              // and Used.
              get{ return this._available; }
              set{ this._available=value; }
        }		
        /// <summary>
        ///Reserve
        /// </summary>
        public virtual int Reserve
        {
              get{ return this._reserve; }
              set{ this._reserve=value; }
        }		
        /// <summary>
        ///PaymentType
        /// </summary>
        public virtual int PaymentType
        {
              get{ return this._paymenttype; }
              set{ this._paymenttype=value; }
        }		
        /// <summary>
        ///TariffID
        /// </summary>
        public virtual int TariffID
        {
              get{ return this._tariffid; }
              set{ this._tariffid=value; }
        }		
        /// <summary>
        ///Remark
        /// </summary>
        public virtual string Remark
        {
              get{ return this._remark; }
              set{ this._remark=value; }
        }		
        /// <summary>
        ///COperID
        /// </summary>
        public virtual int COperID
        {
              get{ return this._coperid; }
              set{ this._coperid=value; }
        }		
        /// <summary>
        ///CDateTime
        /// </summary>
        public virtual DateTime CDateTime
        {
              // Reads DateTime.MinValue when the column was absent or could not be parsed.
              get{ return this._cdatetime; }
              set{ this._cdatetime=value; }
        }		
        /// <summary>
        ///LMOperID
        /// </summary>
        public virtual int LMOperID
        {
              get{ return this._lmoperid; }
              set{ this._lmoperid=value; }
        }		
        /// <summary>
        ///LMDateTime
        /// </summary>
        public virtual DateTime LMDateTime
        {
              get{ return this._lmdatetime; }
              set{ this._lmdatetime=value; }
        }		
        /// <summary>
        ///AreaID
        /// </summary>
        public virtual int AreaID
        {
              get{ return this._areaid; }
              set{ this._areaid=value; }
        }		
        /// <summary>
        ///AreaTime
        /// </summary>
        public virtual int AreaTime
        {
              get{ return this._areatime; }
              set{ this._areatime=value; }
        }		
        /// <summary>
        ///IsBasement
        /// </summary>
        public virtual bool IsBasement
        {
              // Reads false both when the column held false and when it was missing or held a flag
              // that does not parse as text.
              get{ return this._isbasement; }
              set{ this._isbasement=value; }
        }		
        /// <summary>
        ///ChargeSeparate
        /// </summary>
        public virtual bool ChargeSeparate
        {
              get{ return this._chargeseparate; }
              set{ this._chargeseparate=value; }
        }		
        /// <summary>
        ///ReviseNumber
        /// </summary>
        public virtual int ReviseNumber
        {
              get{ return this._revisenumber; }
              set{ this._revisenumber=value; }
        }		
        /// <summary>
        ///FreeAllCharge
        /// </summary>
        public virtual bool FreeAllCharge
        {
              get{ return this._freeallcharge; }
              set{ this._freeallcharge=value; }
        }		
        /// <summary>
        ///FreeArea
        /// </summary>
        public virtual bool FreeArea
        {
              get{ return this._freearea; }
              set{ this._freearea=value; }
        }		
        /// <summary>
        ///CustomerCode
        /// </summary>
        public virtual string CustomerCode
        {
              get{ return this._customercode; }
              set{ this._customercode=value; }
        }		
        /// <summary>
        ///Park_InData
        /// </summary>
        public virtual string Park_InData
        {
              get{ return this._park_indata; }
              set{ this._park_indata=value; }
        }		
        /// <summary>
        ///Park_InOutData
        /// </summary>
        public virtual string Park_InOutData
        {
              get{ return this._park_inoutdata; }
              set{ this._park_inoutdata=value; }
        }		
        /// <summary>
        ///SiteName
        /// </summary>
        public virtual string SiteName
        {
              get{ return this._sitename; }
              set{ this._sitename=value; }
        }		
        /// <summary>
        ///SiteTypeID
        /// </summary>
        public virtual int SiteTypeID
        {
              get{ return this._sitetypeid; }
              set{ this._sitetypeid=value; }
        }		
        /// <summary>
        ///Background
        /// </summary>
        public virtual byte[] Background
        {
              // Returns the same array instance the entity holds, so a caller's changes to it show
              // through this entity.
              get{ return this._background; }
              set{ this._background=value; }
        }		
        /// <summary>
        ///PSiteID
        /// </summary>
        public virtual int PSiteID
        {
              get{ return this._psiteid; }
              set{ this._psiteid=value; }
        }		
        /// <summary>
        ///Address
        /// </summary>
        public virtual string Address
        {
              get{ return this._address; }
              set{ this._address=value; }
        }		
        /// <summary>
        ///ItemName
        /// </summary>
        public virtual string ItemName
        {
              get{ return this._itemname; }
              set{ this._itemname=value; }
        }		
		#endregion		
    }  
}
