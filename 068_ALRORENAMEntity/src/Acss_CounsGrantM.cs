// Entity written for the build: the data-access class Acss_CounsGrantM and its business layer use it; its columns are the ones they read and write.
namespace ALROREN.AM.Entity
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Record of one counsellor grant header: a named grant with its controller serial.
	/// </summary>
	[Serializable]
	public class Acss_CounsGrantM
	{
		/// <summary>
		/// Leaves every property at its type default (0, null, false, DateTime.MinValue), unlike
		/// ConvertEntity, which fills null strings with empty text and null dates with the current
		/// time.
		/// </summary>
		public Acss_CounsGrantM(){}

		public Acss_CounsGrantM(Hashtable dr){
			ConvertEntity(dr);
		}

		/// <summary>
		/// Copies only the reader's current row, so the caller must already have called Read. Each
		/// DBNull becomes null before ConvertEntity sees it, and a result with two columns of the
		/// same name makes Hashtable.Add throw.
		/// </summary>
		public Acss_CounsGrantM(IDataReader dr){
			Hashtable drNew = new Hashtable();
			for(int i=0;i<dr.FieldCount;i++){
				drNew.Add(dr.GetName(i),dr[i] == DBNull.Value?null:dr[i]);
			}
			ConvertEntity(drNew);
		}

		/// <summary>
		/// Builds one entity per row through the Hashtable constructor, in row order; a table with
		/// no rows gives an empty list, not null.
		/// </summary>
		public static IList<Acss_CounsGrantM> GetList(DataTable dt){
			IList<Acss_CounsGrantM> list = new List<Acss_CounsGrantM>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName] == DBNull.Value ? null : dt.Rows[i][dc.ColumnName]);
				}
				list.Add(new Acss_CounsGrantM(dr));
			}
			return list;
		}

		public void ConvertEntity(Hashtable dr){
			// A key absent from the Hashtable reads as null, so a missing column gets the same
			// default as a database null. Convert.ToInt32 throws on text that is not a number or
			// on a value beyond int range.
			this.AutoID = dr["AutoID"] == null ? 0 : Convert.ToInt32(dr["AutoID"]);
			this.GrantName = dr["GrantName"] == null ? string.Empty : dr["GrantName"].ToString();
			this.CtrlSerial = dr["CtrlSerial"] == null ? 0 : Convert.ToInt32(dr["CtrlSerial"]);
			this.IsDeleted = dr["IsDeleted"] == null ? false : Convert.ToBoolean(dr["IsDeleted"]);
			this.Remark = dr["Remark"] == null ? string.Empty : dr["Remark"].ToString();
			this.COperID = dr["COperID"] == null ? 0 : Convert.ToInt32(dr["COperID"]);
			// A null time becomes DateTime.Now at conversion, so two entities built from the same
			// row at different moments hold different times.
			this.CDateTime = dr["CDateTime"] == null ? DateTime.Now : Convert.ToDateTime(dr["CDateTime"]);
			this.LMOperID = dr["LMOperID"] == null ? 0 : Convert.ToInt32(dr["LMOperID"]);
			this.LMDateTime = dr["LMDateTime"] == null ? DateTime.Now : Convert.ToDateTime(dr["LMDateTime"]);
		}

		[Output]
		public virtual int AutoID { get; set; }
		public virtual string GrantName { get; set; }
		public virtual int CtrlSerial { get; set; }
		public virtual bool IsDeleted { get; set; }
		public virtual string Remark { get; set; }
		public virtual int COperID { get; set; }
		public virtual DateTime CDateTime { get; set; }
		public virtual int LMOperID { get; set; }
		public virtual DateTime LMDateTime { get; set; }
	}
}
