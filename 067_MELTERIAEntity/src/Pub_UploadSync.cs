/*
 * Holds one upload-sync record: a table name, a key name and value, an action code, an upload
 * status, timestamps and a data string. The class derives from EntityBase of its own type. It has
 * no row-conversion code of its own, only a parameterless constructor and plain get/set
 * properties.
 */
using System;
namespace MELTERIA.Entity
{
    /// <summary>
    /// Pub_UploadSync:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Pub_UploadSync:EntityBase<Pub_UploadSync>
	{
		public Pub_UploadSync()
		{}
		#region Model
		private long _autoid;
		private string _tablename;
		private string _pk;
		private string _pkv;
		private int _action;
		private int _uploadstatus;
		private DateTime _indate;
		/// <summary>
		/// Nullable, so a record with no last-change date holds null rather than DateTime.MinValue.
		/// </summary>
		private DateTime? _lmdate;
		private string _data;
		public long AutoId
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		public string TableName
		{
			set{ _tablename=value;}
			get{return _tablename;}
		}
		public string PK
		{
			set{ _pk=value;}
			get{return _pk;}
		}
		public string PKV
		{
			set{ _pkv=value;}
			get{return _pkv;}
		}
		/// <summary>
		/// A plain integer code with no checks; any int can be stored.
		/// </summary>
		public int Action
		{
			set{ _action=value;}
			get{return _action;}
		}
		public int UploadStatus
		{
			set{ _uploadstatus=value;}
			get{return _uploadstatus;}
		}
		public DateTime InDate
		{
			set{ _indate=value;}
			get{return _indate;}
		}
		public DateTime? LMDate
		{
			set{ _lmdate=value;}
			get{return _lmdate;}
		}
		public string Data
		{
			set{ _data=value;}
			get{return _data;}
		}
		#endregion Model
	}
}
