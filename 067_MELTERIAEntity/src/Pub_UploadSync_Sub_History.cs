using System;
using MELTERIA.Unity;


namespace MELTERIA.Entity
{	
	/// <summary>
	/// 业务名：Pub_UploadSync_Sub_History的业务实体
	/// </summary>
	[Serializable]
	public class Pub_UploadSync_Sub_History : EntityBase<Pub_UploadSync_Sub_History>
	{
		
		#region 业务字段
		
		/// <summary>
		/// Nullable so an unsaved record can carry no id before the database assigns one.
		/// </summary>
		private long? _autoid;
	    ///	<summary>
		///	
        ///	bigint NULL
		///	</summary>
		public long? AutoId
		{
			get { return _autoid; }
			set { _autoid = value; }
		}
		
		private string _customer;
	    ///	<summary>
		///	
        ///	nvarchar(20) NULL
		///	</summary>
		public string Customer
		{
			get { return _customer; }
			set { _customer = value; }
		}
		
		/// <summary>
		/// Not nullable, matching the NOT NULL column; an unset status reads as 0.
		/// </summary>
		private int _uploadstatus;
	    ///	<summary>
		///	
        ///	int NOT NULL
		///	</summary>
		public int UploadStatus
		{
			get { return _uploadstatus; }
			set { _uploadstatus = value; }
		}
		
		private DateTime? _uploaddate;
	    ///	<summary>
		///	
        ///	datetime NULL
		///	</summary>
		public DateTime? UploadDate
		{
			get { return _uploaddate; }
			set { _uploaddate = value; }
		}
		#endregion
	}
}
