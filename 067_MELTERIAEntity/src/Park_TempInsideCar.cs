/*
 * Maps a five-column row (car id, plate, name, mobile, comment) onto a serializable object with
 * plain properties. GetList and the IDataReader constructor both build a Hashtable keyed by column
 * name for each row and pass it to ConvertEntity. ConvertEntity skips any column that is missing
 * or DBNull, so those properties keep their prior values. ModuleType stays outside this flow: only
 * the string constructor sets it.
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
	/// Panel:Park_TempInsideCar - 滞留车辆
	/// </summary>
	
       [Serializable]
	public class Park_TempInsideCar  
	{
		public Park_TempInsideCar()
		{
		}

		/// <summary>
        /// 基于哈希集合的构造方法
        /// </summary>
        /// <param name="ht">哈希集合实例</param>
        public Park_TempInsideCar( Hashtable ht )
        {
            ConvertEntity( ht );
        }

        /// <summary>
        /// 构造方法，构建本表结构的实例并初始化本表在系统中的模块类型ModuleType
        /// </summary>
        /// <param name="moduleType">模块类型（详细见：BaseTableModule类）</param>
        public Park_TempInsideCar( string moduleType )
        {
            this.ModuleType = moduleType;
        }

		/// <summary>
        /// 将DataTable转为实体实例
        /// </summary>
        /// <param name="dt">DataTable实例</param>
        /// <returns>实体实例</returns>
        public static IList<Park_TempInsideCar> GetList(DataTable dt)
        {
            // Builds one object per row, in row order. A table with no rows returns an empty list.
            IList<Park_TempInsideCar> list = new List<Park_TempInsideCar>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                Park_TempInsideCar obj = new Park_TempInsideCar(ht);
                list.Add(obj);
            }
            return list;
        }

        /// <summary>
        /// 基于IDataReader的构造方法
        /// </summary>
        /// <param name="dr">IDataReader</param>
		public Park_TempInsideCar(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            // Copies only the current row, so Read must already have returned true. Duplicate
            // column names in the result make Add throw ArgumentException.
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
            // A missing key reads back from a Hashtable as null, and a SQL NULL reads back as
            // DBNull. Both leave CarId at its prior value, which is 0 on a fresh instance. A value
            // outside Int32 range throws OverflowException out of this method.
            if (dr["CarId"] != null && dr["CarId"] != DBNull.Value)
            {
                CarId = Convert.ToInt32( dr["CarId"] );
            }

            // String columns are copied with ToString, so a non-string value such as a number is
            // stored as its text.
            if ( dr["Plate"] != null && dr["Plate"] != DBNull.Value )
            {
                Plate = dr["Plate"].ToString();
            }

            if ( dr["Name"] != null && dr["Name"] != DBNull.Value )
            {
                Name = dr["Name"].ToString();
            }

            if ( dr["Mobile"] != null && dr["Mobile"] != DBNull.Value )
            {
                Mobile = dr["Mobile"].ToString();
            }

            if ( dr["Comment"] != null && dr["Comment"] != DBNull.Value )
            {
                Comment = dr["Comment"].ToString();
            }
        }

        private int carId;
        public int CarId
        {
            get { return carId; }
            set { carId = value; }
        }

        private string plate;
        public string Plate
        {
            get { return plate; }
            set { plate = value; }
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

        private string comment;
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>
        /// Never filled from a row. A caller has to supply it through the string constructor or the
        /// setter.
        /// </summary>
        private string moduleType;
        public string ModuleType
        {
            get { return moduleType; }
            set { moduleType = value; }
        }
   
	}
}
