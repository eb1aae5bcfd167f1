// Entity written for the build: the data-access class Acss_Password and its business layer use it; its columns are the ones they read and write.
namespace ALROREN.AM.Entity
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Record of one door password of a controller under a grant, with its validity number.
	/// </summary>
	[Serializable]
	public class Acss_Password
	{
		/// <summary>
		/// Properties keep their type defaults here, so Pswd stays null rather than the empty text
		/// ConvertEntity would give it.
		/// </summary>
		public Acss_Password(){}

		public Acss_Password(Hashtable dr){
			ConvertEntity(dr);
		}

		/// <summary>
		/// Reads the current row only, so Read must come first. Each DBNull is turned into null,
		/// and a repeated column name makes Hashtable.Add throw.
		/// </summary>
		public Acss_Password(IDataReader dr){
			Hashtable drNew = new Hashtable();
			for(int i=0;i<dr.FieldCount;i++){
				drNew.Add(dr.GetName(i),dr[i] == DBNull.Value?null:dr[i]);
			}
			ConvertEntity(drNew);
		}

		/// <summary>
		/// Each DataRow is copied column by column into a Hashtable and handed to the Hashtable
		/// constructor; zero rows yield an empty list.
		/// </summary>
		public static IList<Acss_Password> GetList(DataTable dt){
			IList<Acss_Password> list = new List<Acss_Password>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName] == DBNull.Value ? null : dt.Rows[i][dc.ColumnName]);
				}
				list.Add(new Acss_Password(dr));
			}
			return list;
		}

		public void ConvertEntity(Hashtable dr){
			// Missing keys and nulls map the same way: 0 for the ids and ValidNo, empty text for
			// Pswd and false for IsDeleted. Convert.ToBoolean takes a bool, treats a nonzero
			// number as true, and throws on text other than True or False.
			this.AutoID = dr["AutoID"] == null ? 0 : Convert.ToInt32(dr["AutoID"]);
			this.GrantID = dr["GrantID"] == null ? 0 : Convert.ToInt32(dr["GrantID"]);
			this.ControlID = dr["ControlID"] == null ? 0 : Convert.ToInt32(dr["ControlID"]);
			this.Pswd = dr["Pswd"] == null ? string.Empty : dr["Pswd"].ToString();
			this.ValidNo = dr["ValidNo"] == null ? 0 : Convert.ToInt32(dr["ValidNo"]);
			this.IsDeleted = dr["IsDeleted"] == null ? false : Convert.ToBoolean(dr["IsDeleted"]);
			this.COperID = dr["COperID"] == null ? 0 : Convert.ToInt32(dr["COperID"]);
			// Null timestamps take the local time of the conversion instead of a stored value.
			this.CDateTime = dr["CDateTime"] == null ? DateTime.Now : Convert.ToDateTime(dr["CDateTime"]);
			this.LMOperID = dr["LMOperID"] == null ? 0 : Convert.ToInt32(dr["LMOperID"]);
			this.LMDateTime = dr["LMDateTime"] == null ? DateTime.Now : Convert.ToDateTime(dr["LMDateTime"]);
		}

		[Output]
		public virtual int AutoID { get; set; }
		public virtual int GrantID { get; set; }
		public virtual int ControlID { get; set; }
		public virtual string Pswd { get; set; }
		public virtual int ValidNo { get; set; }
		public virtual bool IsDeleted { get; set; }
		public virtual int COperID { get; set; }
		public virtual DateTime CDateTime { get; set; }
		public virtual int LMOperID { get; set; }
		public virtual DateTime LMDateTime { get; set; }
	}
}
