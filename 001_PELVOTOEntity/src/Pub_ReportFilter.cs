/*
 * Maps a database row onto a serializable report filter record with AutoID and OperID integers and
 * three strings. Reader and table rows become a column-name Hashtable, which ConvertEntity reads
 * field by field.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    [Serializable]
    public class Pub_ReportFilter
	{
        #region 构造函数
        public Pub_ReportFilter()
        {
        }

        public Pub_ReportFilter(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Uses the reader's current row, so Read must already have been called.
        /// </summary>
        public Pub_ReportFilter(IDataReader dr)
        {
            Hashtable hashtable = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hashtable.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hashtable);
        }

        /// <summary>
        /// Creates one entity per row, in order, and an empty table gives an empty list.
        /// </summary>
        public static IList<Pub_ReportFilter> GetList(DataTable dt)
        {
            IList<Pub_ReportFilter> enList = new List<Pub_ReportFilter>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                   dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                enList.Add(new Pub_ReportFilter(dr));
            }
            return enList;
        }

        /// <summary>
        /// The integers parse from text and stay 0 on a new instance when the column is DBNull or
        /// missing. The three strings are cast, so a missing column sets null and DBNull keeps the
        /// old value.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
			try{_autoid =Convert.ToInt32(dr["AutoID"].ToString());}catch{};
			try{_operid =Convert.ToInt32(dr["OperID"].ToString());}catch{};
			try{_reportname =(string)dr["ReportName"];}catch{};
			try{_filtername =(string)dr["FilterName"];}catch{};
			try{_filter =(string)dr["Filter"];}catch{};
        }
        #endregion

        private int _autoid;
        public virtual int AutoID
        {
			 get{return  _autoid;}
			 set{_autoid=value;}
		}

        private int _operid;
        public virtual int OperID
        {
			 get{return  _operid;}
			 set{_operid=value;}
		}

        private string _reportname;
        public virtual string ReportName
        {
			 get{return  _reportname;}
			 set{_reportname=value;}
		}

        private string _filtername;
        public virtual string FilterName
        {
			 get{return  _filtername;}
			 set{_filtername=value;}
		}

        /// <summary>
        /// Holds text only, and nothing here parses or checks it.
        /// </summary>
        private string _filter;
        public virtual string Filter
        {
			 get{return  _filter;}
			 set{_filter=value;}
		}
    }
}
