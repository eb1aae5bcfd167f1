// MELTERIA's elevator card: the elevator card entity of ALROREN.AC.Entity (096) plus the RoomId column the MELTERIA DAL writes with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    [Serializable]
    public class Elev_CardInfo : ALROREN.AC.Entity.Elev_CardInfo
    {
        public Elev_CardInfo() { }
        public Elev_CardInfo(Hashtable dr) : base(dr)
        {
            // For a missing key the Hashtable indexer yields null, which casts to a null string. A
            // DBNull value makes the cast throw, and the empty catch then leaves RoomId unset.
            try { RoomId = (string)dr["RoomId"]; } catch { }
        }
        public Elev_CardInfo(IDataReader dr) : this(ToHashtable(dr)) { }

        public virtual string RoomId { get; set; }

        private static Hashtable ToHashtable(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            // Hashtable.Add throws on a repeated key, so a result set with two same-named columns
            // fails here.
            for (int i = 0; i < dr.FieldCount; i++) ht.Add(dr.GetName(i), dr[i]);
            return ht;
        }

        /// <summary>
        /// new hides the base static GetList rather than overriding it, so a call written against
        /// the base class name still builds base entities without RoomId.
        /// </summary>
        public static new IList<Elev_CardInfo> GetList(DataTable dt)
        {
            IList<Elev_CardInfo> list = new List<Elev_CardInfo>();
            foreach (DataRow row in dt.Rows)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn c in dt.Columns) ht.Add(c.ColumnName, row[c]);
                list.Add(new Elev_CardInfo(ht));
            }
            return list;
        }
    }
}
