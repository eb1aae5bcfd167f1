/*
 * Maps a row describing a table, with a name, a remark and a type code, onto an entity. Input is a
 * Hashtable, the current row of an IDataReader, or each row of a DataTable, and the last two are
 * copied into a Hashtable by column name first. ConvertEntity casts each value straight to string
 * inside its own try block.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;

#endregion

namespace MELTERIA.Entity
{
    [Serializable]
    public class Pub_SysTableStruct
    {
        #region Constructor

        public Pub_SysTableStruct() { }

        public Pub_SysTableStruct(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// The reader must be positioned on a row. Repeated column names make Add throw.
        /// </summary>
        public Pub_SysTableStruct(IDataReader dr)
        {
            var dictionary = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dictionary.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dictionary);
        }


        /// <summary>
        /// An empty table yields an empty list.
        /// </summary>
        public static IList<Pub_SysTableStruct> GetList(DataTable dt)
        {
            IList<Pub_SysTableStruct> list = new List<Pub_SysTableStruct>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var dictionary = new System.Collections.Hashtable();
                foreach (DataColumn colum in dt.Columns) 
                {
                    dictionary.Add(colum.ColumnName, dt.Rows[i][colum.ColumnName]);
                }
                list.Add(new Pub_SysTableStruct(dictionary));
            }
            return list;
        }

        public void ConvertEntity(System.Collections.Hashtable dr)
        {

            // A direct cast, not ToString: a missing key casts null and stores null, while a
            // DBNull value throws InvalidCastException and leaves the field as it was. A
            // non-string column type also fails the cast.
            try { _name = (System.String)dr["Name"]; }
            catch { }

            try { _remark = (System.String)dr["Remark"]; }
            catch { }

            try { _xtype = (System.String)dr["XType"]; }
            catch { }

        }

        #endregion 构造函数

        #region Private variables and properties

        /// <summary>
        /// All three fields stay null until a conversion succeeds.
        /// </summary>
        private System.String _name;
        private System.String _remark;
        private System.String _xtype;
        public virtual System.String Name { get { return _name; } set { _name = value; } }
        public virtual System.String Remark { get { return _remark; } set { _remark = value; } }
        public virtual System.String XType { get { return _xtype; } set { _xtype = value; } }
        #endregion 私有变量和属性

    }
}
