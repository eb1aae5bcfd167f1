/*
 * Fills objects by reflection. GetList and both GetInfo overloads pass each column name and value
 * to SetPropertyInfo, which assigns the value to the public property of the same name if one
 * exists. The value is set as is, with no conversion. A value whose type differs from its
 * property, such as a DBNull for a typed property, is therefore skipped without error.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Data;

using ALROREN.AM.Entity;

namespace ALROREN.AM.Entity
{
    public class EntityBase<T> where T : new()
    {
        public static IList<T> GetList( DataTable dt )
        {
            IList<T> infolist = new List<T>();
            for ( var i = 0; i < dt.Rows.Count; i++ )
            {
                var temp = new T();
                foreach ( DataColumn dr in dt.Columns )
                {
                    SetPropertyInfo( ref temp, dr.ColumnName, dt.Rows[ i ][ dr.ColumnName ] );
                }
                infolist.Add( temp );
            }
            return infolist;
        }
        public static void SetPropertyInfo( ref T temp, string key, object keyvalue )
        {
            try
            {
                PropertyInfo pi = typeof (T).GetProperty( key );
                if ( pi != null )pi.SetValue( temp, keyvalue, null );
            }
            catch
            {
            }
        }

        public static T GetInfo( IDataReader dr )
        {
            T temp = new T();
            int i;
            for ( i = 0; i < dr.FieldCount; i++ )
            {
                SetPropertyInfo( ref temp, dr.GetName( i ), dr[ i ] );
            }
            return temp;
        }
        /// <summary>
        /// Every key must be a string. A key of another type makes the foreach cast throw, and that
        /// exception is not caught.
        /// </summary>
        public static T GetInfo( Hashtable ht )
        {
            T temp = new T();
            foreach ( string key in ht.Keys )
            {
                SetPropertyInfo( ref temp, key, ht[ key ] );
            }
            return temp;
        }
    }
}
