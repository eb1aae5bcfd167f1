/*
 * Maps a row describing an abnormal event into a serializable entity. Rows come from an
 * IDataReader, a DataTable or a Hashtable, and the first two are copied into a Hashtable keyed by
 * column name before all paths reach ConvertEntity. Every text column is read through ToString, so
 * a DBNull turns into an empty string while a missing column leaves null. Each column sits in its
 * own try block, so one bad value never stops the rest.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.Entity
{
    /// <summary>
    /// VW_Park_AbnormalData Entity.

    /// </summary>
    [Serializable]
    public class VW_Park_AbnormalData
    {
        #region Fileds Definition
                    
    	/// <summary>
        ///AbnormalTypeName
        /// </summary>
        private string _abnormaltypename;
    	/// <summary>
        ///AutoID
        /// </summary>
        private long _autoid;
    	/// <summary>
        ///WorkStationNo
        /// </summary>
        private string _workstationno;
    	/// <summary>
        ///ControlAddr
        /// </summary>
        private int _controladdr;
    	/// <summary>
        ///OccurDateTime
        /// </summary>
        private DateTime _occurdatetime;
    	/// <summary>
        ///AbnormalType
        /// </summary>
        private int _abnormaltype;
    	/// <summary>
        ///OperID
        /// </summary>
        private int _operid;
    	/// <summary>
        ///Photo
        /// </summary>
        private string _photo;
    	/// <summary>
        ///Remark
        /// </summary>
        private string _remark;
    	/// <summary>
        ///ControllerNo
        /// </summary>
        private string _controllerno;
    	/// <summary>
        ///OperName
        /// </summary>
        private string _opername;
		#endregion
		
		#region Private Methods
		
		#endregion
		
		#region Public Methods
        /// <summary>
        /// Creates an empty instance in which OccurDateTime holds DateTime.MinValue, since that
        /// field is not nullable.
        /// </summary>
        public VW_Park_AbnormalData() { }

        public VW_Park_AbnormalData(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the current row, so the reader must already be on a row. Two result columns
        /// with the same name make Hashtable.Add throw.
        /// </summary>
        public VW_Park_AbnormalData(IDataReader dr)
        {
            Hashtable htb = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                htb.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(htb);
        }

        /// <summary>
        /// Returns a new list with one entity per row in table order, and an empty table gives an
        /// empty list.
        /// </summary>
        public static IList<VW_Park_AbnormalData> GetList(DataTable dt)
        {
            IList<VW_Park_AbnormalData> objects = new List<VW_Park_AbnormalData>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable htb = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    htb.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }

                objects.Add(new VW_Park_AbnormalData(htb));
            }
            return objects;
        }

        /// <summary>
        /// Lookups use the exact spellings below and are case-sensitive. A failed read keeps the
        /// field's prior value, so calling this on a filled instance can leave old values behind.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {

            //AbnormalTypeName
            try
            {
                // ToString on DBNull returns "", so a null AbnormalTypeName becomes an empty
                // string. Only a missing key throws here, which leaves the field null.
                _abnormaltypename = dr["AbnormalTypeName"].ToString();
            }
            catch { }


            //AutoID
            try
            {
                // AutoID is parsed as a 64-bit value, so ids above int.MaxValue, such as
                // 3000000000, still map. A "" from a DBNull fails and leaves 0.
                _autoid = Convert.ToInt64(dr["AutoID"].ToString());
            }
            catch { }
            //WorkStationNo
            try
            {
                _workstationno = dr["WorkStationNo"].ToString();
            }
            catch { }


            //ControlAddr
            try
            {
                _controladdr = Convert.ToInt32(dr["ControlAddr"].ToString());
            }
            catch { }


            //OccurDateTime
            try
            {
                // OccurDateTime is not nullable, so a missing or unparseable value leaves
                // DateTime.MinValue on a new object. The round trip through text uses the current
                // culture and normally drops fractions of a second.
                _occurdatetime = Convert.ToDateTime(dr["OccurDateTime"].ToString());
            }
            catch { }


            //AbnormalType
            try
            {
                _abnormaltype = Convert.ToInt32(dr["AbnormalType"].ToString());
            }
            catch { }


            //OperID
            try
            {
                _operid = Convert.ToInt32(dr["OperID"].ToString());
            }
            catch { }

            //Photo
            try
            {
                // Photo is held as a string here, whatever text the column value's ToString
                // produces.
                _photo = dr["Photo"].ToString();
            }
            catch { }

            //Remark
            try
            {
                _remark = dr["Remark"].ToString();
            }
            catch { }


            //ControllerNo
            try
            {
                _controllerno = dr["ControllerNo"].ToString();
            }
            catch { }


            //OperName
            try
            {
                _opername = dr["OperName"].ToString();
            }
            catch { }

        }
		#endregion
		
		#region Model
        /// <summary>
        ///AbnormalTypeName
        /// </summary>
        public virtual string AbnormalTypeName
        {
              get{ return this._abnormaltypename; }
              set{ this._abnormaltypename=value; }
        }		
        /// <summary>
        ///AutoID
        /// </summary>
        public virtual long AutoID
        {
              get{ return this._autoid; }
              set{ this._autoid=value; }
        }		
        /// <summary>
        ///WorkStationNo
        /// </summary>
        public virtual string WorkStationNo
        {
              get{ return this._workstationno; }
              set{ this._workstationno=value; }
        }		
        /// <summary>
        ///ControlAddr
        /// </summary>
        public virtual int ControlAddr
        {
              get{ return this._controladdr; }
              set{ this._controladdr=value; }
        }		
        /// <summary>
        ///OccurDateTime
        /// </summary>
        public virtual DateTime OccurDateTime
        {
              // To detect a missing or unparseable occurrence time, compare against
              // DateTime.MinValue, not null.
              get{ return this._occurdatetime; }
              set{ this._occurdatetime=value; }
        }		
        /// <summary>
        ///AbnormalType
        /// </summary>
        public virtual int AbnormalType
        {
              get{ return this._abnormaltype; }
              set{ this._abnormaltype=value; }
        }		
        /// <summary>
        ///OperID
        /// </summary>
        public virtual int OperID
        {
              get{ return this._operid; }
              set{ this._operid=value; }
        }		
        /// <summary>
        ///Photo
        /// </summary>
        public virtual string Photo
        {
              get{ return this._photo; }
              set{ this._photo=value; }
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
        ///ControllerNo
        /// </summary>
        public virtual string ControllerNo
        {
              get{ return this._controllerno; }
              set{ this._controllerno=value; }
        }		
        /// <summary>
        ///OperName
        /// </summary>
        public virtual string OperName
        {
              get{ return this._opername; }
              set{ this._opername=value; }
        }		
		#endregion
		
    }  
}
