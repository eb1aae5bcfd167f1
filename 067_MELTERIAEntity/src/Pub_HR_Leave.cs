using System;

using MELTERIA;
using MELTERIA.Unity;

namespace MELTERIA.Entity
{	
	/// <summary>
	/// 业务名：Pub_HR_Leave的业务实体
	/// </summary>
	[Serializable]
	public class Pub_HR_Leave

	{

		/// <summary>
		/// This entity has no row constructors; every property is filled through setters. StartTime
		/// and EndTime default to DateTime.MinValue when unset.
		/// </summary>
		public Pub_HR_Leave(){}
		#region 业务字段
		
		private int _autoid;
	    ///	<summary>
		///	自动编号
        ///	Int 4 
		///	</summary>
		public int AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}
		
		private string _userno;
	    ///	<summary>
		///	用户编号
        ///	WChar 20
		///	</summary>
		public string UserNo
		{
			get { return _userno; }
			set { _userno = value; }
		}
		
		private string _username;
	    ///	<summary>
		///	用户姓名
        ///	WChar 20
		///	</summary>
		public string UserName
		{
			get { return _username; }
			set { _username = value; }
		}
		
		private int _gender;
	    ///	<summary>
		///	性别
        ///	Int 4 
		///	</summary>
		public int Gender
		{
			get { return _gender; }
			set { _gender = value; }
		}
		
		private DateTime _starttime;
	    ///	<summary>
		///	起始日期
        ///	DateTime 8
		///	</summary>
		public DateTime StartTime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}
		
		private DateTime _endtime;
	    ///	<summary>
		///	结束日期
        ///	DateTime 8
		///	</summary>
		public DateTime EndTime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}
		
		private string _remark;
	    ///	<summary>
		///	说明
        ///	WChar 100
		///	</summary>
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}
		
		/// <summary>
		/// The audit fields are nullable to match NULL columns; the creator and modifier stay null
		/// until set.
		/// </summary>
		private int? _coperid;
	    ///	<summary>
		///	生成人
        ///	Int 4 NULL
		///	</summary>
		public int? COperID
		{
			get { return _coperid; }
			set { _coperid = value; }
		}
		
		private DateTime? _cdatetime;
	    ///	<summary>
		///	生成时间
        ///	DateTime 8 NULL
		///	</summary>
		public DateTime? CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime = value; }
		}
		
		private int? _lmoperid;
	    ///	<summary>
		///	最后修改人
        ///	Int 4 NULL
		///	</summary>
		public int? LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}
		
		private DateTime? _lmdatetime;
	    ///	<summary>
		///	最后修改时间
        ///	DateTime 8 NULL
		///	</summary>
		public DateTime? LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}
		
		private bool _hasdone;
	    ///	<summary>
		///	是否生效
        ///	Bit 1
		///	</summary>
		public bool HasDone
		{
			get { return _hasdone; }
			set { _hasdone = value; }
		}
		
		/// <summary>
		/// Three states: null means the column held no value, as distinct from false.
		/// </summary>
		private bool? _enablestudentattendancetotal;
	    ///	<summary>
		///	启用请假统计
        ///	Bit 1 NULL
		///	</summary>
		public bool? EnableStudentAttendanceTotal
		{
			get { return _enablestudentattendancetotal; }
			set { _enablestudentattendancetotal = value; }
		}
		#endregion
	}
}
