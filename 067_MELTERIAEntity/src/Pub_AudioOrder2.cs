// MELTERIA's second audit order: the same entity as PELVOTO.Entity.Pub_AudioOrder2 (001), under the name the MELTERIA DAL and BLL use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    [Serializable]
    public class Pub_AudioOrder2 : PELVOTO.Entity.Pub_AudioOrder2
    {
        public Pub_AudioOrder2() { }
        public Pub_AudioOrder2(Hashtable dr) : base(dr) { }
        public Pub_AudioOrder2(IDataReader dr) : base(dr) { }

        public static new IList<Pub_AudioOrder2> GetList(DataTable dt)
        {
            IList<Pub_AudioOrder2> list = new List<Pub_AudioOrder2>();
            foreach (DataRow row in dt.Rows)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn c in dt.Columns) ht.Add(c.ColumnName, row[c]);
                list.Add(new Pub_AudioOrder2(ht));
            }
            return list;
        }
    }
}
