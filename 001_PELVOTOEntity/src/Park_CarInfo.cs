/*
 * Maps one database row into a car record and exposes each column as a virtual property. Callers
 * pass an IDataReader already on a row, a DataTable, or a prebuilt Hashtable. The reader and table
 * are first copied into a Hashtable keyed by column name, and every path ends in ConvertEntity,
 * which fills the backing fields one column at a time. Each column is read inside its own try
 * block, so a missing, null or badly typed column leaves only that field unset and does not stop
 * the rest of the row.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Park_CarInfo Entity.

    /// </summary>
    [Serializable]
    public class Park_CarInfo
    {
        #region Fileds Definition
                    
    	/// <summary>
        ///CarID
        /// </summary>
        private int _carid;
    	/// <summary>
        ///LicensePlateNo
        /// </summary>
        private string _licenseplateno;
    	/// <summary>
        ///LicensePlateNo2
        /// </summary>
        private string _licenseplateno2;
    	/// <summary>
        ///CarType
        /// </summary>
        private int _cartype;
    	/// <summary>
        ///BrandID
        /// </summary>
        private int _brandid;
    	/// <summary>
        ///ColorID
        /// </summary>
        private int _colorid;
    	/// <summary>
        ///CardNo
        /// </summary>
        private string _cardno;
    	/// <summary>
        ///GroupID
        /// </summary>
        private int _groupid;
    	/// <summary>
        ///Description
        /// </summary>
        private string _description;
    	/// <summary>
        ///Photo
        /// </summary>
        private byte[] _photo;
    	/// <summary>
        ///COperID
        /// </summary>
        private int _coperid;
    	/// <summary>
        ///CDateTime
        /// </summary>
        private DateTime? _cdatetime;
    	/// <summary>
        ///LMOperID
        /// </summary>
        private int _lmoperid;
    	/// <summary>
        ///LMDateTime
        /// </summary>
        private DateTime? _lmdatetime;
    	/// <summary>
        ///CarDot
        /// </summary>
        private string _cardot;
        #endregion
		
		#region Private Methods
		
		#endregion
		
		#region Public Methods
        /// <summary>
        /// Leaves every field at its type default (0 or null) for callers that fill the properties
        /// by hand.
        /// </summary>
        public Park_CarInfo() { }

        public Park_CarInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the reader's current row, so the reader must already be positioned by Read.
        /// Two result columns with the same name make Hashtable.Add throw here, before any field is
        /// mapped.
        /// </summary>
        public Park_CarInfo(IDataReader dr)
        {
            Hashtable htb = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                htb.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(htb);
        }

        /// <summary>
        /// Builds one entity per row, in row order, and a table with no rows yields an empty list
        /// rather than null. Each row gets a fresh Hashtable, so values never carry over between
        /// rows.
        /// </summary>
        public static IList<Park_CarInfo> GetList(DataTable dt)
        {
            IList<Park_CarInfo> objects = new List<Park_CarInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable htb = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    htb.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }

                objects.Add(new Park_CarInfo(htb));
            }
            return objects;
        }

        /// <summary>
        /// Hashtable keys compare case-sensitively, so a column named "carid" does not match
        /// "CarID" and that field is left as it was. For the fields before VillageId, a failed read
        /// keeps the prior value, which is 0 or null on a new instance. Calling this again on a
        /// filled instance can therefore mix old and new values.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {

            //CarID
            try
            {
                // Integers go through ToString and then Convert.ToInt32, and three failures are
                // swallowed. A missing key gives null, so ToString throws; a DBNull gives "", so
                // the parse throws; and a value beyond the int range overflows. Example: a boxed 7
                // becomes "7" and then 7.
                _carid = Convert.ToInt32(dr["CarID"].ToString());
            }
            catch { }

            //LicensePlateNo
            try
            {
                // A direct cast: a missing key yields null, while a DBNull fails the cast, is
                // caught, and leaves the field unchanged.
                _licenseplateno = (string)dr["LicensePlateNo"];
            }
            catch { }

            //LicensePlateNo2
            try
            {
                _licenseplateno2 = (string)dr["LicensePlateNo2"];
            }
            catch { }
            //CarType
            try
            {
                _cartype = Convert.ToInt32(dr["CarType"].ToString());
            }
            catch { }
            //BrandID
            try
            {
                _brandid = Convert.ToInt32(dr["BrandID"].ToString());
            }
            catch { }
            //ColorID
            try
            {
                _colorid = Convert.ToInt32(dr["ColorID"].ToString());
            }
            catch { }

            //CardNo
            try
            {
                _cardno = (string)dr["CardNo"];
            }
            catch { }

            //GroupID
            try
            {
                _groupid = Convert.ToInt32(dr["GroupID"].ToString());
            }
            catch { }

            //Description
            try
            {
                _description = (string)dr["Description"];
            }
            catch { }

            //Photo
            try
            {
                // A binary column arrives as byte[] and the field holds that same array reference.
                // A DBNull fails the cast and leaves the field untouched.
                _photo = (byte[])dr["Photo"];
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
                // The date is written to text and parsed back using the current culture, so
                // fractions of a second are normally dropped. A DBNull becomes "" and fails to
                // parse, which leaves this nullable field null on a new instance.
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
            catch (Exception ex)
            {
                // The exception text is only held in this local, and as with the other columns,
                // LMDateTime keeps its prior value.
                string eMsg = ex.Message;
            }

            //CarDot
            try
            {
                _cardot = (string)dr["CarDot"];
            }
            catch { }

            // VillageId, BuildId, FloorId, ElevId
            try
            {
                // 默认为 VillageID 兼容原来查询
                string VillageID = dr.ContainsKey("VillageID") ? "VillageID" : "VillageId";
                // If neither "VillageID" nor "VillageId" exists, the lookup returns null, which is
                // not DBNull. ToString then throws, and the catch sets 0. A DBNull maps to 0
                // without an exception, and a value such as "5" becomes 5.
                VillageId = dr[VillageID] is DBNull ? 0 : Convert.ToInt32(dr[VillageID].ToString());
            }
            catch
            {
                // Unlike the fields above, these four location ids are reset to 0 on any failure
                // instead of keeping an earlier value.
                VillageId = 0;
            }

            try
            {
                // 默认为 BuildID 兼容原来查询
                string BuildID = dr.ContainsKey("BuildID") ? "BuildID" : "BuildId";
                // Follows the same lookup rule as VillageId, trying "BuildID" before "BuildId".
                BuildId = dr[BuildID] is DBNull ? 0 : Convert.ToInt32(dr[BuildID].ToString());
            }
            catch
            {
                BuildId = 0;
            }

            try
            {
                // 默认为 FloorID 兼容原来查询
                string FloorID = dr.ContainsKey("FloorID") ? "FloorID" : "FloorId";
                FloorId = dr[FloorID] is DBNull ? 0 : Convert.ToInt32(dr[FloorID].ToString());
            }
            catch
            {
                FloorId = 0;
            }

            try
            {
                // 默认为 ElevID 兼容原来查询
                string ElevID = dr.ContainsKey("ElevID") ? "ElevID" : "ElevId";
                ElevId = dr[ElevID] is DBNull ? 0 : Convert.ToInt32(dr[ElevID].ToString());
            }
            catch
            {
                ElevId = 0;
            }

        }
		#endregion
		
		#region Model
        /// <summary>
        ///CarID
        /// </summary>
        public virtual int CarID
        {
            get { return this._carid; }
            set { this._carid = value; }
        }
        /// <summary>
        ///LicensePlateNo
        /// </summary>
        public virtual string LicensePlateNo
        {
            get { return this._licenseplateno; }
            set { this._licenseplateno = value; }
        }
        /// <summary>
        ///LicensePlateNo2
        /// </summary>
        public virtual string LicensePlateNo2
        {
              get{ return this._licenseplateno2; }
              set{ this._licenseplateno2=value; }
        }		
        /// <summary>
        ///CarType
        /// </summary>
        public virtual int CarType
        {
              get{ return this._cartype; }
              set{ this._cartype=value; }
        }		
        /// <summary>
        ///BrandID
        /// </summary>
        public virtual int BrandID
        {
              get{ return this._brandid; }
              set{ this._brandid=value; }
        }		
        /// <summary>
        ///ColorID
        /// </summary>
        public virtual int ColorID
        {
              get{ return this._colorid; }
              set{ this._colorid=value; }
        }		
        /// <summary>
        ///CardNo
        /// </summary>
        public virtual string CardNo
        {
              get{ return this._cardno; }
              set{ this._cardno=value; }
        }		
        /// <summary>
        ///GroupID
        /// </summary>
        public virtual int GroupID
        {
              get{ return this._groupid; }
              set{ this._groupid=value; }
        }		
        /// <summary>
        ///Description
        /// </summary>
        public virtual string Description
        {
              get{ return this._description; }
              set{ this._description=value; }
        }		
        /// <summary>
        ///Photo
        /// </summary>
        public virtual byte[] Photo
        {
              get{ return this._photo; }
              set{ this._photo=value; }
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
        public virtual DateTime? CDateTime
        {
              // Stays null when the column is absent or cannot be parsed as a date, so it can be
              // told apart from a real time. The int fields cannot be told apart this way, because
              // 0 covers both cases.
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
        public virtual DateTime? LMDateTime
        {
              get{ return this._lmdatetime; }
              set{ this._lmdatetime=value; }
        }		
        /// <summary>
        ///CarDot
        /// </summary>
        public virtual string CarDot
        {
              get{ return this._cardot; }
              set{ this._cardot=value; }
        }

        /// <summary>
        /// These four have no backing fields and are written only by the end of ConvertEntity or by
        /// callers. A value of 0 can mean the column was missing, was null, or really held 0.
        /// </summary>
        public virtual int VillageId { get; set; }
        public virtual int BuildId { get; set; }
        public virtual int FloorId { get; set; }
        public virtual int ElevId { get; set; }
		#endregion
    }  
}
