/*
 * Copies rows from a DataTable or an IDataReader into new instances of T by reflection. GetList
 * maps every row of a table, and GetInfo maps only the reader's current row. Both pass each column
 * name and value to SetPropertyInfo, which does the actual assignment. No state is kept between
 * calls.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
namespace MELTERIA.Entity
{
    /// <summary>
    /// Generic row-to-object mapper: a column fills the public property whose name matches it
    /// exactly, case-sensitive. Unmatched columns are ignored.
    /// </summary>
    public class EntityBase<T> where T : new()
    {
        /// <summary>
        /// An empty table returns an empty list. A null table throws at dt.Rows.
        /// </summary>
        public static IList<T> GetList(DataTable dt)
        {
            IList<T> ens = new List<T>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh instance per row, so properties with no column keep their constructor
                // defaults.
                T tem = new T();
                foreach (DataColumn item in dt.Columns)
                {
                    // Every cell costs its own property lookup, so a 3-row, 4-column table makes
                    // 12 SetPropertyInfo calls.
                    SetPropertyInfo(ref tem, item.ColumnName, dt.Rows[i][item.ColumnName]);
                }
                ens.Add(tem);
            }
            return ens;
        }
        /// <summary>
        /// SetValue does no type conversion. A column whose type differs from the property, or a
        /// DBNull going into a value-type property, throws ArgumentException. That error is
        /// swallowed, leaving the property unchanged, so mismatches fail silently.
        /// </summary>
        public static void SetPropertyInfo(ref T temp, string key, object keyvalue)
        {
            try
            {
                // Only public instance properties are found, so private fields and names differing
                // in case are skipped.
                System.Reflection.PropertyInfo prop = typeof(T).GetProperty(key);
                 // A column with no matching property gives null here and is skipped.
                 if (prop != null)
                     prop.SetValue(temp, keyvalue, null);
            }
            catch
            {
 
            }
        }
        /// <summary>
        /// Maps the reader's current row. The caller must have called Read first.
        /// </summary>
        public static T GetInfo(IDataReader dr)
        {
            T reVal = new T();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // If two columns share a name, the later one is assigned last, so its value wins.
                SetPropertyInfo(ref reVal, dr.GetName(i), dr[i]);
            }
            return reVal;
        }
    }


}
