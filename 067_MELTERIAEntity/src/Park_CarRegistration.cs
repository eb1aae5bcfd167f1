/*
 * Maps one row of vehicle registration data onto a serializable object with plain get/set
 * properties. Both loading paths go through ConvertEntity. GetList copies each DataTable row into
 * a Hashtable keyed by column name, and the IDataReader constructor does the same for the reader's
 * current row. A column that is absent or holds DBNull leaves its property at its prior value, so
 * a fresh instance keeps 0, null or false. ModuleType is not part of the row data.
 */
using MELTERIA.Unity;
using System;
using System.Data;
using System.Collections; 
using System.Xml.Serialization ;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
	/// <summary>
	/// 车辆登记簿
	/// </summary>
	
       [Serializable]
	public class Park_CarRegistration  
	{
		public Park_CarRegistration()
		{
		}

		/// <summary>
        /// 基于哈希集合的构造方法
        /// </summary>
        /// <param name="ht">哈希集合实例</param>
        public Park_CarRegistration( Hashtable ht )
        {
            ConvertEntity( ht );
        }

        /// <summary>
        /// 构造方法，构建本表结构的实例并初始化本表在系统中的模块类型ModuleType
        /// </summary>
        /// <param name="moduleType">模块类型（详细见：BaseTableModule类）</param>
        public Park_CarRegistration( string moduleType )
        {
            this.ModuleType = moduleType;
        }

		/// <summary>
        /// 将DataTable转为实体实例
        /// </summary>
        /// <param name="dt">DataTable实例</param>
        /// <returns>实体实例</returns>
        public static IList<Park_CarRegistration> GetList(DataTable dt)
        {
            // The result keeps the table's row order. A table with no rows gives an empty list,
            // never null.
            IList<Park_CarRegistration> list = new List<Park_CarRegistration>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                // Each row gets its own Hashtable. DataTable column names are unique, so Add
                // cannot hit a duplicate key here. DBNull cells are copied as they are, and
                // ConvertEntity filters them.
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                Park_CarRegistration obj = new Park_CarRegistration(ht);
                list.Add(obj);
            }
            return list;
        }

        /// <summary>
        /// 基于IDataReader的构造方法
        /// </summary>
        /// <param name="dr">IDataReader</param>
		public Park_CarRegistration(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            // This copies only the reader's current row, so Read must already have returned true.
            // Two result columns with the same name make Hashtable.Add throw ArgumentException.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// 将数据行转化为实体实例
        /// </summary>
        /// <param name="dr">数据行</param>
        public void ConvertEntity( Hashtable dr )
        {
            // A Hashtable returns null for a missing key, so the null test skips columns absent
            // from the source and the DBNull test skips SQL NULLs. Keys match case-sensitively, so
            // a column spelled AUTOID is skipped as well.
            if (dr["AutoId"] != null && dr["AutoId"] != DBNull.Value)
            {
                // Convert.ToInt32 accepts any boxed number or numeric string. A value outside
                // Int32 range, such as 3000000000, throws OverflowException, and nothing here
                // catches it, so the whole conversion stops.
                AutoId = Convert.ToInt32( dr["AutoId"] );
            }

            if ( dr["Plate"] != null && dr["Plate"] != DBNull.Value )
            {
                Plate = dr["Plate"].ToString();
            }

            if ( dr["Color"] != null && dr["Color"] != DBNull.Value )
            {
                Color = dr["Color"].ToString();
            }

            if ( dr["Name"] != null && dr["Name"] != DBNull.Value )
            {
                Name = dr["Name"].ToString();
            }

            if ( dr["Mobile"] != null && dr["Mobile"] != DBNull.Value )
            {
                Mobile = dr["Mobile"].ToString();
            }

            if ( dr["IdNum"] != null && dr["IdNum"] != DBNull.Value )
            {
                IdNum = dr["IdNum"].ToString();
            }

            if ( dr["RoomNo"] != null && dr["RoomNo"] != DBNull.Value )
            {
                RoomNo = dr["RoomNo"].ToString();
            }

            if ( dr["Comment"] != null && dr["Comment"] != DBNull.Value )
            {
                Comment = dr["Comment"].ToString();
            }

            if ( dr["UploadStatus"] != null && dr["UploadStatus"] != DBNull.Value )
            {
                // The value goes through ToString first, so a bool from a bit column becomes True
                // or False and parses back. A numeric flag such as 1 becomes "1", which
                // Convert.ToBoolean(string) rejects with a FormatException that escapes this
                // method.
                UploadStatus = Convert.ToBoolean( dr["UploadStatus"].ToString() );
            }
        }

        private int autoId;
        public int AutoId
        {
            get { return autoId; }
            set { autoId = value; }
        }
        private string plate;
        public string Plate
        {
            get { return plate; }
            set { plate = value; }
        }

        private string the_color;
        public string Color
        {
            get { return the_color; }
            set { the_color = value; }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string mobile;
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        private string idnum;
        public string IdNum
        {
            get { return idnum; }
            set { idnum = value; }
        }

        private string roomNo;
        public string RoomNo
        {
            get { return roomNo; }
            set { roomNo = value; }
        }

        private string comment;
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        private bool uploadStatus;
        public bool UploadStatus
        {
            get { return uploadStatus; }
            set { uploadStatus = value; }
        }

        /// <summary>
        /// ConvertEntity never reads this field. Only the string constructor or the setter gives it
        /// a value, so objects loaded from rows leave it null.
        /// </summary>
        private string moduleType;
        public string ModuleType
        {
            get { return moduleType; }
            set { moduleType = value; }
        }


   
	}
}
