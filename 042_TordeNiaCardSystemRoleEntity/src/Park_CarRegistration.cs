/*
 * Turns database rows into Park_CarRegistration objects. GetList walks a DataTable and the
 * IDataReader constructor reads the reader's current row. Both copy each row into a Hashtable
 * keyed by column name and hand it to ConvertEntity, which callers can also reach through the
 * Hashtable constructor. ConvertEntity sets only the properties whose column is present and not
 * DBNull, so absent columns leave defaults. ModuleType is never filled from a row; only the string
 * constructor sets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.CardSystem.Role.Entity
{
  
    [Serializable]
    public class Park_CarRegistration
    {
        public Park_CarRegistration()
        { }

        public Park_CarRegistration(Hashtable ht)
        {
            this.ConvertEntity(ht);
        }

        /// <summary>
        /// Sets ModuleType alone; every row-backed property keeps its default until assigned or
        /// loaded through ConvertEntity.
        /// </summary>
        public Park_CarRegistration(string moduleType)
        {
            this.ModuleType = moduleType;
        }


        /// <summary>
        /// Makes one object per row, in row order; an empty table gives an empty list.
        /// </summary>
        public static IList<Park_CarRegistration> GetList(DataTable dt)
        {
            IList<Park_CarRegistration> lit = new List<Park_CarRegistration>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lit.Add(new Park_CarRegistration(ht));
            }
            return lit;
        }

        /// <summary>
        /// Reads only the row the reader is on, so Read must have returned true first.
        /// Hashtable.Add throws ArgumentException when two result columns share a name, as a join
        /// returning two Name columns would.
        /// </summary>
        public Park_CarRegistration(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        /// <summary>
        /// Hashtable lookups use the default case-sensitive comparison, so a column named plate is
        /// not matched. A missing key reads back as null and is skipped like DBNull, which keeps
        /// that property's prior value.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {

            if ((dr["AutoId"] != null) && (dr["AutoId"] != DBNull.Value))
            {
                // Convert.ToInt32 takes a boxed number or digit text. Text such as "12a" throws
                // FormatException, which leaves this method and skips every later property.
                this.AutoId = Convert.ToInt32(dr["AutoId"]);
            }
            if ((dr["Plate"] != null) && (dr["Plate"] != DBNull.Value))
            {
                this.Plate = dr["Plate"].ToString();
            }
            if ((dr["Color"] != null) && (dr["Color"] != DBNull.Value))
            {
                this.Color = dr["Color"].ToString();
            }
            if ((dr["Name"] != null) && (dr["Name"] != DBNull.Value))
            {
                this.Name = dr["Name"].ToString();
            }
            if ((dr["Mobile"] != null) && (dr["Mobile"] != DBNull.Value))
            {
                this.Mobile = dr["Mobile"].ToString();
            }
            if ((dr["IdNum"] != null) && (dr["IdNum"] != DBNull.Value))
            {
                this.IdNum = dr["IdNum"].ToString();
            }
            if ((dr["RoomNo"] != null) && (dr["RoomNo"] != DBNull.Value))
            {
                this.RoomNo = dr["RoomNo"].ToString();
            }
            if ((dr["Comment"] != null) && (dr["Comment"] != DBNull.Value))
            {
                this.Comment = dr["Comment"].ToString();
            }
            if ((dr["UploadStatus"] != null) && (dr["UploadStatus"] != DBNull.Value))
            {
                // Goes through the text form. A bool column yields "True" or "False", which parse,
                // but a numeric 1 yields "1", which Convert.ToBoolean rejects with
                // FormatException.
                this.UploadStatus = Convert.ToBoolean(dr["UploadStatus"].ToString());
            }
        }

        #region Model


        /// <summary>
        /// ID
        /// </summary>		
        public int AutoId { get; set; }
        /// <summary>
        /// 车牌号码
        /// </summary>		
        public string Plate { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>		
        public string Color { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>		
        public string Name { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>		
        public string Mobile { get; set; }
        /// <summary>
        /// 身份证号码
        /// </summary>		
        public string IdNum { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>		
        public string RoomNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>		
        public string Comment { get; set; }
        /// <summary>
        /// 是否上传
        /// </summary>		
        public bool UploadStatus { get; set; }

        /// <summary>
        /// 数据来源
        /// </summary>		
        public string ModuleType { get; set; }
        #endregion Model
    }

}
