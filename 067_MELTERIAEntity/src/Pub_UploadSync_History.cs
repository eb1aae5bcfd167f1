/*
 * Carries one upload-sync history row: the table name, key name and key value, an action code, an
 * upload flag, two timestamps and a data payload. Each is a plain get/set property over a private
 * field. It has no row constructor or conversion method of its own.
 */
using System;
namespace MELTERIA.Entity
{
	/// <summary>
	/// 实体类Pub_UploadSync_History 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Pub_UploadSync_History:EntityBase<Pub_UploadSync_History>
	{
		public Pub_UploadSync_History()
		{}
		#region Model
		private long? _autoid;
		private string _tablename;
		private string _pk;
		private string _pkv;
		private int _action;
		private int _uploadstatus;
		private DateTime _indate;
		/// <summary>
		/// Nullable, unlike InDate, so the finish time can be absent. It stays null until something
		/// assigns it.
		/// </summary>
		private DateTime? _lmdate;
		private string _data;
		/// <summary>
		/// Nullable, so a new record can exist with no key value until one is assigned.
		/// </summary>
		public long? AutoId
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		/// <summary>
		/// 表名
		/// </summary>
		public string TableName
		{
			set{ _tablename=value;}
			get{return _tablename;}
		}
		/// <summary>
		/// 主键
		/// </summary>
		public string PK
		{
			set{ _pk=value;}
			get{return _pk;}
		}
		/// <summary>
		/// 主键值
		/// </summary>
		public string PKV
		{
			set{ _pkv=value;}
			get{return _pkv;}
		}
		/// <summary>
		/// 动作(1.增加2.修改3.删除)
		/// </summary>
		public int Action
		{
			set{ _action=value;}
			get{return _action;}
		}
		/// <summary>
		/// 上传状态(0.未上传;1已上传)
		/// </summary>
		public int UploadStatus
		{
			set{ _uploadstatus=value;}
			get{return _uploadstatus;}
		}
		/// <summary>
		/// 入库时间
		/// </summary>
		public DateTime InDate
		{
			set{ _indate=value;}
			get{return _indate;}
		}
		/// <summary>
		/// 上传完成时间
		/// </summary>
		public DateTime? LMDate
		{
			set{ _lmdate=value;}
			get{return _lmdate;}
		}
		/// <summary>
		/// 数据
		/// </summary>
		public string Data
		{
			set{ _data=value;}
			get{return _data;}
		}
		#endregion Model

	}
}
