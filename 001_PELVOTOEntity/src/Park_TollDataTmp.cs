/*
 * Maps one toll transaction row into a serializable object. The constructors and GetList collect
 * the row into a Hashtable keyed by column name and pass it to ConvertEntity. Each field there
 * converts inside its own try/catch, so a bad column keeps its previous value without stopping the
 * others.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
namespace PELVOTO.Entity
{
    /// <summary>
    /// 收费信息
    /// </summary>
    [Serializable]
    public class Park_TollDataTmp
    {
        public Park_TollDataTmp()
        {
        }

        public Park_TollDataTmp(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// The reader must already be on a row; a repeated column name makes Hashtable.Add throw.
        /// </summary>
        public Park_TollDataTmp(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        public static IList<Park_TollDataTmp> GetList(DataTable dt)
        {
            IList<Park_TollDataTmp> list = new List<Park_TollDataTmp>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                // One entity per row, in row order; an empty table gives an empty list.
                list.Add(new Park_TollDataTmp(ht));
            }
            return list;
        }

        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // Unboxing to long needs a boxed Int64. A BigInt column works, but an int column
                // holding 42 throws InvalidCastException, which is swallowed, and TollID stays 0
                // or its earlier value.
                this._tollid = (long)dr["TollID"];
            }
            catch { }
            try
            {
                this._workstationno = (string)dr["WorkStationNo"];
            }
            catch { }
            try
            {
                // WorkStationNo and CardID are cast, not converted. A DBNull cell throws and the
                // field is unchanged, while a missing key sets it to null.
                this._cardid = (string)dr["CardID"];
            }
            catch { }
            try
            {
                // A DBNull cell becomes an empty string, which fails Convert.ToInt32, so
                // DiscountID keeps its value; TollDevID behaves the same way.
                this._discountid = Convert.ToInt32(dr["DiscountID"].ToString());
            }
            catch { }
            try
            {
                // The date is formatted and reparsed with the current culture.
                this._tolldatetime = Convert.ToDateTime(dr["TollDateTime"].ToString());
            }
            catch { }
            try
            {
                this._tolldevid = Convert.ToInt32(dr["TollDevID"].ToString());
            }
            catch { }
        }

        #region Public Properties

        //Private members for public properties

        private long _tollid;
        private string _workstationno;
        private string _cardid;
        private int _discountid;
        private DateTime _tolldatetime;
        private int _tolldevid;

        #region Persistent properties

        /// <summary>
        /// 收费流水号
        /// </summary>
        public virtual long TollID
        {
            get { return _tollid; }
            set { _tollid = value; }
        }

        /// <summary>
        /// 工作站机位标识（外键）（Park_WorkStation）
        /// </summary>
        public virtual string WorkStationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }

        /// <summary>
        /// 卡号（外键）（Acss_CardInfo）
        /// </summary>
        public virtual string CardID
        {
            get { return _cardid; }
            set { _cardid = value; }
        }

        /// <summary>
        /// 交易类别（外键）（Park_BusinessSet）
        /// </summary>
        public virtual int DiscountID
        {
            get { return _discountid; }
            set { _discountid = value; }
        }

        /// <summary>
        /// 交易时间
        /// </summary>
        public virtual DateTime TollDateTime
        {
            get { return _tolldatetime; }
            set { _tolldatetime = value; }
        }

        /// <summary>
        /// 交易部门（外键）（Park_TollDev）
        /// </summary>
        public virtual int TollDevID
        {
            get { return _tolldevid; }
            set { _tolldevid = value; }
        }



        #endregion

        #endregion
    }
}
