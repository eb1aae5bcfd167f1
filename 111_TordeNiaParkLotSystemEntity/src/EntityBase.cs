/*
 * Creates instances of T from ADO.NET data by reflection: GetList builds one T per DataTable row,
 * and GetInfo builds one T from the record an IDataReader is already positioned on. Both hand
 * every column name and value to SetPropertyInfo.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace TordeNia.ParkLotSystem.Entity
{
    public class EntityBase<T> where T : new()
    {
        #region Public Static Parse Methods

        public static IList<T> GetList(DataTable dt)
        {
            IList<T> ls = new List<T>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                T temp = new T();
                foreach (DataColumn col in dt.Columns)
                {
                    SetPropertyInfo(ref temp, col.ColumnName, dt.Rows[i][col.ColumnName]);
                }
                ls.Add(temp);
            }
            return ls;
        }

        public static void SetPropertyInfo(ref T temp, string key, object keyvalue)
        {
            try
            {
                PropertyInfo pi = typeof(T).GetProperty(key);
                // Only a public property whose name exactly matches the column is set. A DBNull or
                // wrongly typed value makes SetValue throw, and the catch leaves that property at
                // its default.
                if (pi != null) pi.SetValue(temp, keyvalue, null);
            }
            catch { }
        }

        public static T GetInfo(IDataReader dr)
        {
            T temp = new T();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                SetPropertyInfo(ref temp, dr.GetName(i), dr[i]);
            }
            return temp;
        }

        #endregion
    }
}
