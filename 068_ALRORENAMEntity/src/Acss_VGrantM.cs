// Entity written for the build: the data-access class Acss_VGrantM and its business layer use it; its columns are the ones they read and write.
namespace ALROREN.AM.Entity
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Record of one video grant header; GrantControllerNoList carries the controllers the business layer grants with it.
	/// </summary>
	[Serializable]
	public class Acss_VGrantM
	{
		public Acss_VGrantM(){}

		public Acss_VGrantM(Hashtable dr){
			ConvertEntity(dr);
		}

		public Acss_VGrantM(IDataReader dr){
			Hashtable drNew = new Hashtable();
			for(int i=0;i<dr.FieldCount;i++){
				drNew.Add(dr.GetName(i),dr[i] == DBNull.Value?null:dr[i]);
			}
			ConvertEntity(drNew);
		}

		public static IList<Acss_VGrantM> GetList(DataTable dt){
			IList<Acss_VGrantM> list = new List<Acss_VGrantM>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName] == DBNull.Value ? null : dt.Rows[i][dc.ColumnName]);
				}
				list.Add(new Acss_VGrantM(dr));
			}
			return list;
		}

		public void ConvertEntity(Hashtable dr){
			this.AutoID = dr["AutoID"] == null ? 0 : Convert.ToInt32(dr["AutoID"]);
			this.GrantName = dr["GrantName"] == null ? string.Empty : dr["GrantName"].ToString();
			this.Remark = dr["Remark"] == null ? string.Empty : dr["Remark"].ToString();
			this.COperID = dr["COperID"] == null ? (int?)null : Convert.ToInt32(dr["COperID"]);
			this.CDateTime = dr["CDateTime"] == null ? (DateTime?)null : Convert.ToDateTime(dr["CDateTime"]);
			this.LMOperID = dr["LMOperID"] == null ? (int?)null : Convert.ToInt32(dr["LMOperID"]);
			this.LMDateTime = dr["LMDateTime"] == null ? (DateTime?)null : Convert.ToDateTime(dr["LMDateTime"]);
		}

		[Output]
		public virtual int AutoID { get; set; }
		public virtual string GrantName { get; set; }
		public virtual string Remark { get; set; }
		public virtual int? COperID { get; set; }
		public virtual DateTime? CDateTime { get; set; }
		public virtual int? LMOperID { get; set; }
		public virtual DateTime? LMDateTime { get; set; }
		/// <summary>Controllers to grant; filled by callers, not read from the table.</summary>
		public List<string> GrantControllerNoList { get; set; }
	}
}
