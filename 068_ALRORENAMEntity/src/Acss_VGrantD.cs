/*
 * Plain data holder for one grant-detail row that links a grant ID to a controller number. It has
 * no loading code of its own, so callers set every property directly. The audit fields are
 * nullable, so an unset creator or modifier reads as null rather than 0 or DateTime.MinValue.
 * Unlike the sibling entities, its properties are not virtual.
 */
using System;
namespace ALROREN.AM.Entity
{
	/// <summary>
	/// Acss_VGrantD:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Acss_VGrantD
	{
		public Acss_VGrantD()
		{}
		#region Model
		private int _autoid;
		private int _grantid;
		private string _controllerno;
		private int? _coperid;
		private DateTime? _cdatetime;
		private int? _lmoperid;
		private DateTime? _lmdatetime;
		/// <summary>
		/// 实体标识
		/// </summary>
		public int AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		/// <summary>
		/// 授权标识
		/// </summary>
		public int GrantID
		{
			set{ _grantid=value;}
			get{return _grantid;}
		}
		/// <summary>
		/// 门禁机编号
		/// </summary>
		public string ControllerNo
		{
			set{ _controllerno=value;}
			get{return _controllerno;}
		}
		/// <summary>
		/// 创建操作员ID
		/// </summary>
		public int? COperID
		{
			set{ _coperid=value;}
			get{return _coperid;}
		}
		/// <summary>
		/// 创建日期时间
		/// </summary>
		public DateTime? CDateTime
		{
			set{ _cdatetime=value;}
			get{return _cdatetime;}
		}
		/// <summary>
		/// 修改操作员ID
		/// </summary>
		public int? LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}
		/// <summary>
		/// 修改日期时间
		/// </summary>
		public DateTime? LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}
		#endregion Model

	}
}
