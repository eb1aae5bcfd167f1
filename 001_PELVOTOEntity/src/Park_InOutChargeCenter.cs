/*
 * Extends the charge record without adding fields. Its constructors run the base conversion, and
 * its GetList returns each row as this derived type.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Park_InOutChargeCenter
    /// </summary>
    [Serializable]
    public class Park_InOutChargeCenter : Park_InChargeCenter
    {
        #region Model
        public Park_InOutChargeCenter()
        {
        }

        /// <summary>
        /// base(dr) already runs ConvertEntity, so nothing is left for this body to set.
        /// </summary>
        public Park_InOutChargeCenter(System.Collections.Hashtable dr):base(dr)
        {
        }
        public Park_InOutChargeCenter(System.Data.IDataReader dr):base(dr)
        {
            // base(dr) has already converted the reader's current row. This builds a second
            // Hashtable from that same row and converts again; the reader is not advanced, so both
            // passes see identical values.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// 将DataTable转成IList
        /// </summary>
        public new static IList<Park_InOutChargeCenter> GetList(DataTable dt)
        {
            // Declared new, this hides the base GetList: calling Park_InChargeCenter.GetList still
            // yields base instances.
            IList<Park_InOutChargeCenter> li = new List<Park_InOutChargeCenter>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                li.Add(new Park_InOutChargeCenter(ht));
            }
            return li;
        }

        #endregion Model

    }
}
