/*
 * Serializable model for a per-plate greeting record holding an id, plate text, welcome and
 * farewell messages and a comment. Every construction path from data funnels into ConvertEntity
 * through a Hashtable keyed by column name: GetList builds one per DataTable row, and the
 * IDataReader constructor builds one from the reader's current record. Columns absent from the
 * source or holding DBNull leave the matching property at its default.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
namespace MELTERIA.Entity
{
    /// <summary>
    /// 个性化问候语 模型类
    /// </summary>
    [Serializable]
    public class Park_PersonalizedGreetings
    {
        #region Constructors
        public Park_PersonalizedGreetings()
        {
        }
        /// <summary>
        /// Caller-built tables must use the exact, case-sensitive key names read in ConvertEntity,
        /// such as AutoId rather than AutoID, because a default Hashtable compares keys by exact
        /// case.
        /// </summary>
        public Park_PersonalizedGreetings(Hashtable ht)
        {
            this.ConvertEntity(ht);
        }
        public static IList<Park_PersonalizedGreetings> GetList(DataTable dt)
        {
            IList<Park_PersonalizedGreetings> ens = new List<Park_PersonalizedGreetings>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                for(int j =0;j<dt.Columns.Count;j++)
                {
                    ht.Add(dt.Columns[j].ColumnName,dt.Rows[i][dt.Columns[j].ColumnName]);
                }
                ens.Add(new Park_PersonalizedGreetings(ht));
            }
            return ens;
        }
        /// <summary>
        /// Reads only the record the reader is currently on, so Read must already have returned
        /// true; two result columns with the same name make Hashtable.Add throw before any property
        /// is set.
        /// </summary>
        public Park_PersonalizedGreetings(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }
        public void ConvertEntity(Hashtable dr)
        {
            // A missing key returns null from the Hashtable indexer and DBNull marks a database
            // null; both skip the assignment, so AutoId stays 0 and the strings stay null. A value
            // such as the text "42" converts to 42, while non-numeric text throws FormatException
            // out of the constructor.
            if (dr["AutoId"] != null && dr["AutoId"] != DBNull.Value)
            {
                this.AutoId = Convert.ToInt32(dr["AutoId"]);
            }
            if (dr["Plate"] != null && dr["Plate"] != DBNull.Value)
            {
                this.Plate = dr["Plate"].ToString();
            }
            if (dr["Welcome"] != null && dr["Welcome"] != DBNull.Value)
            {
                this.Welcome = dr["Welcome"].ToString();
            }
            if (dr["Farewell"] != null && dr["Farewell"] != DBNull.Value)
            {
                this.Farewell = dr["Farewell"].ToString();
            }
            if (dr["Comment"] != null && dr["Comment"] != DBNull.Value)
            {
                this.Comment = dr["Comment"].ToString();
            }
        }
        #endregion

        #region Properties
        private int _AutoId;

        public int AutoId
        {
            get { return _AutoId; }
            set { _AutoId = value; }
        }

        private string _Plate;

        public string Plate
        {
            get { return _Plate; }
            set { _Plate = value; }
        }

        private string _Welcome;

        public string Welcome
        {
            get { return _Welcome; }
            set { _Welcome = value; }
        }

        private string _Farewell;

        public string Farewell
        {
            get { return _Farewell; }
            set { _Farewell = value; }
        }

        private string _Comment;
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }

        #endregion
    }
}
