/*
 * Maps a row of card-to-floor binding data into an object by way of a column-name Hashtable, so
 * reader rows, DataTable rows and prebuilt tables all pass through ConvertEntity. GetList repeats
 * this for each DataTable row and returns one object per row in row order.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    ///楼层绑定的卡
    /// </summary>
    [Serializable]
    public class Pub_ExamineFloorBindCard
	{

        private long _autoid;
        private String _cardno;
        private int _floorid;
        private String _cardID;

		public Pub_ExamineFloorBindCard()
        {
        }

        public Pub_ExamineFloorBindCard(Hashtable dr)
        {
			ConvertEntity(dr);
        }

		/// <summary>
		/// Reads the row the reader is already on. If the result set has two columns with the same
		/// name, Hashtable.Add throws before any conversion.
		/// </summary>
		public Pub_ExamineFloorBindCard(IDataReader dr)
		{
			Hashtable _ht = new Hashtable();
			for (int i= 0;i<dr.FieldCount;i++)
            {
				_ht.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(_ht);
		}

		public static IList<Pub_ExamineFloorBindCard> GetList(DataTable dt) 
		{
			IList<Pub_ExamineFloorBindCard> list = new List<Pub_ExamineFloorBindCard>();
			for (int k = 0; k <  dt.Rows.Count ; k++ )
			{
			    Hashtable _ht = new Hashtable();
				foreach (DataColumn _dc in dt.Columns)
                {
				    _ht.Add(_dc.ColumnName,dt.Rows[k][_dc.ColumnName]);
				}
				list.Add(new Pub_ExamineFloorBindCard(_ht));
			}
			return list;
		}

        /// <summary>
        /// Each value goes through ToString and is then parsed, and each field has its own try
        /// block. A missing key or an unparsable value therefore leaves that field as it was.
        /// AutoID is parsed as Int32 and then widened, so a stored value above 2147483647 also
        /// leaves it unchanged.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                _cardno = dr["CardNo"].ToString();
            }
            catch { }
            try
            {
                _floorid = Convert.ToInt32(dr["FloorID"].ToString());
            }
            catch { }
            try
            {
                _cardID = dr["CardID"].ToString();
            }
            catch { }
        }

        public long AutoID
        {
            get { return _autoid; }
			set { _autoid = value; } 
		}

        public String CardNo
        {
            get { return _cardno; }
			set { _cardno = value; } 
		}

        public int FloorID
        {
            get { return _floorid; }
			set { _floorid = value; } 
		}

        public String CardID
        {
            get { return _cardID; }
			set { _cardID = value; } 
		}
 
	}

}
