/*
 * Holds one upload-sync setting row: a customer value, an int upload switch and the last upload
 * time, as plain properties over private fields with no conversion logic of its own.
 */
using System;
namespace MELTERIA.Entity
{
	/// <summary>
	/// 实体类Pub_UploadSync_Sub 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Pub_UploadSync_Sub:EntityBase<Pub_UploadSync_Sub>
	{
		public Pub_UploadSync_Sub()
		{}
		#region Model
		private long? _autoid;
		private string _customer;
		private int _uploadstatus;
		/// <summary>
		/// Stays null until assigned, so "no previous upload" is distinct from any real time.
		/// </summary>
		private DateTime? _uploaddate;
		public long? AutoId
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		/// <summary>
		/// 指定客户端
		/// </summary>
		public string Customer
		{
			set{ _customer=value;}
			get{return _customer;}
		}
		/// <summary>
		/// 是否开启上传
		/// </summary>
		public int UploadStatus
		{
			set{ _uploadstatus=value;}
			get{return _uploadstatus;}
		}
		/// <summary>
		/// 上次上传时间
		/// </summary>
		public DateTime? UploadDate
		{
			set{ _uploaddate=value;}
			get{return _uploaddate;}
		}
		#endregion Model

	}
}
