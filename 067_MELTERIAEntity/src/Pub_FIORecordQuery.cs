using System; 

namespace MELTERIA.Entity
{
	///<summary>
	///通行记录查询分页对象
	///</summary>	
	public class Pub_FIORecordQuery
	{
		/// <summary>
		/// 用户姓名
		/// </summary>
		public string UserName {get;set;}

		/// <summary>
		/// 进出类型
		/// </summary>
		public int? Mode{get;set;}

		/// <summary>
		/// 开始日期
		/// </summary>
		public DateTime? BeginIODateTime{get;set;}

		/// <summary>
		/// 结束日期
		/// </summary>
		public DateTime? EndIODateTime{get;set;}

		/// <summary>
		/// 控制器编号
		/// </summary>
		public string ControllerNo{get;set;}
		/// <summary>
		/// 模块类型
		/// </summary>
		public string ModuleType {get;set;}
		/// <summary>
		/// 控制器名称
		/// </summary>
		public string ControllerName {get; set;}
	}
}
