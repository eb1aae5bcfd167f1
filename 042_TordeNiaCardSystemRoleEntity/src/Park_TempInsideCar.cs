/*
 * Turns database rows into Park_TempInsideCar objects. GetList or the IDataReader constructor
 * copies each row into a Hashtable keyed by column name. ConvertEntity then fills CarId, Plate,
 * Name, Mobile and Comment from keys that are present and not DBNull. ModuleType comes only from
 * the string constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.CardSystem.Role.Entity
{    
    
    [Serializable]
    public class Park_TempInsideCar
    {
        public Park_TempInsideCar()
        { }

        public Park_TempInsideCar(Hashtable ht)
        {
            this.ConvertEntity(ht);
        }

        public Park_TempInsideCar(string moduleType)
        {
            this.ModuleType = moduleType;
        }


        public static IList<Park_TempInsideCar> GetList(DataTable dt)
        {
            IList<Park_TempInsideCar> lit = new List<Park_TempInsideCar>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lit.Add(new Park_TempInsideCar(ht));
            }
            return lit;
        }

        /// <summary>
        /// Reads the reader's current row. Two result columns with the same name make Hashtable.Add
        /// throw ArgumentException.
        /// </summary>
        public Park_TempInsideCar(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        /// <summary>
        /// Keys are matched case-sensitively, and each present, non-DBNull value is converted in
        /// turn. A CarId that isn't numeric throws FormatException before Plate and the rest are
        /// read.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            if ((dr["CarId"] != null) && (dr["CarId"] != DBNull.Value))
            {
                this.CarId = Convert.ToInt32(dr["CarId"]);
            }
            if ((dr["Plate"] != null) && (dr["Plate"] != DBNull.Value))
            {
                this.Plate = dr["Plate"].ToString();
            }
            if ((dr["Name"] != null) && (dr["Name"] != DBNull.Value))
            {
                this.Name = dr["Name"].ToString();
            }
            if ((dr["Mobile"] != null) && (dr["Mobile"] != DBNull.Value))
            {
                this.Mobile = dr["Mobile"].ToString();
            }
            if ((dr["Comment"] != null) && (dr["Comment"] != DBNull.Value))
            {
                this.Comment = dr["Comment"].ToString();
            }
        }

        #region Model


        /// <summary>
        /// ID
        /// </summary>		
        public int CarId { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>		
        public string Plate { get; set; }
        /// <summary>
        /// Filled from the Name column as text; stays null on a new object when that column is
        /// absent or DBNull.
        /// </summary>
        public string Name { get; set; }
        public string Mobile { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// 数据来源
        /// </summary>		
        public string ModuleType { get; set; }
        #endregion Model
    }

}
