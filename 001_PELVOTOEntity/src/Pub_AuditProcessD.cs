/*
 * Maps a database row onto a serializable audit-process detail record. Rows arrive as a DataReader
 * row, a DataTable row or a column-name Hashtable. The first two are copied into a Hashtable, and
 * all three end in ConvertEntity, which sets each field independently and ignores columns that
 * fail to convert.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    [Serializable]
    public class Pub_AuditProcessD
	{
        #region 构造函数
        public Pub_AuditProcessD()
        {
        }

        public Pub_AuditProcessD(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Uses the reader's current row only, so call Read first. A column name that appears twice
        /// makes Hashtable.Add throw.
        /// </summary>
        public Pub_AuditProcessD(IDataReader dr)
        {
            Hashtable hashtable = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hashtable.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hashtable);
        }

        /// <summary>
        /// Builds one entity per row, keeping row order, and zero rows give an empty list.
        /// </summary>
        public static IList<Pub_AuditProcessD> GetList(DataTable dt)
        {
            IList<Pub_AuditProcessD> enList = new List<Pub_AuditProcessD>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                   dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                enList.Add(new Pub_AuditProcessD(dr));
            }
            return enList;
        }

        /// <summary>
        /// The Hashtable matches keys such as AutoId, CheckProcessId, OperId and SystemId
        /// case-sensitively, so a row whose column reads AutoID leaves AutoId at 0. Each conversion
        /// is separate, and a failure keeps that field's existing value.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
			try{_autoid =Convert.ToInt32(dr["AutoId"].ToString());}catch{};
			try{_checkprocessid =Convert.ToInt32(dr["CheckProcessId"].ToString());}catch{};
			// Cast rather than converted: a missing key sets null, while DBNull throws and leaves
			// the field unchanged.
			try{_prjno =(string)dr["PrjNo"];}catch{};
			try{_checkorder =Convert.ToInt32(dr["CheckOrder"].ToString());}catch{};
			try{_operid =Convert.ToInt32(dr["OperId"].ToString());}catch{};
			try{_systemid =Convert.ToInt32(dr["SystemId"].ToString());}catch{};
			try{_remark =(string)dr["Remark"];}catch{};
			try{_coperid =Convert.ToInt32(dr["COperID"].ToString());}catch{};
			try{_cdatetime =Convert.ToDateTime(dr["CDateTime"].ToString());}catch{};
			try{_lmoperid =Convert.ToInt32(dr["LMOperID"].ToString());}catch{};
			try{_lmdatetime =Convert.ToDateTime(dr["LMDateTime"].ToString());}catch{};
			try{_hrmobile =(string)dr["HRMobile"];}catch{};
        }
        #endregion

        private int _autoid;
        public virtual int AutoId
        {
			 get{return  _autoid;}
			 set{_autoid=value;}
		}

        private int _checkprocessid;
        public virtual int CheckProcessId
        {
			 get{return  _checkprocessid;}
			 set{_checkprocessid=value;}
		}

        private string _prjno;
        public virtual string PrjNo
        {
			 get{return  _prjno;}
			 set{_prjno=value;}
		}

        private int _checkorder;
        public virtual int CheckOrder
        {
			 get{return  _checkorder;}
			 set{_checkorder=value;}
		}

        private int _operid;
        public virtual int OperId
        {
			 get{return  _operid;}
			 set{_operid=value;}
		}

        private int _systemid;
        public virtual int SystemId
        {
			 get{return  _systemid;}
			 set{_systemid=value;}
		}

        private string _remark;
        public virtual string Remark
        {
			 get{return  _remark;}
			 set{_remark=value;}
		}

        private int _coperid;
        public virtual int COperID
        {
			 get{return  _coperid;}
			 set{_coperid=value;}
		}

        private DateTime _cdatetime;
        public virtual DateTime CDateTime
        {
			 get{return  _cdatetime;}
			 set{_cdatetime=value;}
		}

        /// <summary>
        /// Unlike LMOperID in the grant entity, this is a plain int, so a DBNull LMOperID reads as
        /// 0 on a new instance. LMDateTime likewise reads as DateTime.MinValue.
        /// </summary>
        private int _lmoperid;
        public virtual int LMOperID
        {
			 get{return  _lmoperid;}
			 set{_lmoperid=value;}
		}

        private DateTime _lmdatetime;
        public virtual DateTime LMDateTime
        {
			 get{return  _lmdatetime;}
			 set{_lmdatetime=value;}
		}

        private string _hrmobile;
        public virtual string HRMobile
        {
			 get{return  _hrmobile;}
			 set{_hrmobile=value;}
		}
    }
}
