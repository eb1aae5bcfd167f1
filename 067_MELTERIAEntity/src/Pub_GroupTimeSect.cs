/*
 * Holds one time-section group row: an id, a short group number, a name, a module type and a
 * remark, one short value per weekday plus one for holidays, creator and last-modifier ids and
 * times, and an attached Pub_GroupTimeConvertorDto. Instances only store values. The one piece of
 * shared state is the static cap on the number of time groups, which starts at 8 and can be
 * changed for every instance at once through SetMaxAllowTimeGroupCount.
 */
using System;
 

namespace MELTERIA.Entity
{
	 
	///<summary>
	///Table:Pub_GroupTimeSect ModelClass
	///<summary>
	public class Pub_GroupTimeSect
	{
		private int autoid;
		/// <summary>
		/// 自动編號
		/// <summary>
		public int AutoID 
		{
			get{ return autoid;}
			set{ autoid = value;}
		}		
		private short groupid;
		/// <summary>
		/// 時段組號
		/// <summary>
		public short GroupID 
		{
			get{ return groupid;}
			set{ groupid = value;}
		}		
		private string groupname;
		/// <summary>
		/// 時段組名稱
		/// <summary>
		public string GroupName 
		{
			get{ return groupname;}
			set{ groupname = value;}
		}		
		private string moduletype;
		/// <summary>
		/// 模块类型
		/// <summary>
		public string ModuleType 
		{
			get{ return moduletype;}
			set{ moduletype = value;}
		}		
		private string remark;
		/// <summary>
		/// 備註
		/// <summary>
		public string Remark 
		{
			get{ return remark;}
			set{ remark = value;}
		}		
		/// <summary>
		/// Each weekday field and Holiday is a short that is 0 until set, and the class puts no
		/// range on these values.
		/// </summary>
		private short monday;
		/// <summary>
		/// 星期一
		/// <summary>
		public short Monday 
		{
			get{ return monday;}
			set{ monday = value;}
		}		
		private short tuesday;
		/// <summary>
		/// 星期二
		/// <summary>
		public short Tuesday 
		{
			get{ return tuesday;}
			set{ tuesday = value;}
		}		
		private short wednesday;
		/// <summary>
		/// 星期三
		/// <summary>
		public short Wednesday 
		{
			get{ return wednesday;}
			set{ wednesday = value;}
		}		
		private short thursday;
		/// <summary>
		/// 星期四
		/// <summary>
		public short Thursday 
		{
			get{ return thursday;}
			set{ thursday = value;}
		}		
		private short friday;
		/// <summary>
		/// 星期五
		/// <summary>
		public short Friday 
		{
			get{ return friday;}
			set{ friday = value;}
		}		
		private short saturday;
		/// <summary>
		/// 星期六
		/// <summary>
		public short Saturday 
		{
			get{ return saturday;}
			set{ saturday = value;}
		}		
		private short sunday;
		/// <summary>
		/// 星期日
		/// <summary>
		public short Sunday 
		{
			get{ return sunday;}
			set{ sunday = value;}
		}		
		private short holiday;
		/// <summary>
		/// 假日
		/// <summary>
		public short Holiday 
		{
			get{ return holiday;}
			set{ holiday = value;}
		}		
		private int coperid;
		public int COperID 
		{
			get{ return coperid;}
			set{ coperid = value;}
		}		
		private DateTime cdatetime;
		public DateTime CDateTime 
		{
			get{ return cdatetime;}
			set{ cdatetime = value;}
		}		
		private int lmoperid;
		public int LMOperID 
		{
			get{ return lmoperid;}
			set{ lmoperid = value;}
		}		
		private DateTime lmdatetime;
		public DateTime LMDateTime 
		{
			get{ return lmdatetime;}
			set{ lmdatetime = value;}
		}		
		/// <summary>
		/// Stays null until a caller assigns it, because the class never creates it, so callers
		/// must check it before reading through it.
		/// </summary>
		private Pub_GroupTimeConvertorDto acssGroupTimeConvertorDto;
		/// <summary>
		/// 附属实体数据传输类
		/// <summary>
		public Pub_GroupTimeConvertorDto AcssGroupTimeConvertorDto
		{
			get { return acssGroupTimeConvertorDto; }
			set { acssGroupTimeConvertorDto = value; }
		}
		/// <summary>
		/// 时间组最大数量
		/// </summary>
		public static short MaxAllowTimeGroupCount
		{
		    get { return _MaxAllowTimeGroupCount; }
		}
		/// <summary>
		/// 设置时间组最大数量
		/// </summary>
		/// <param name="count">数量</param>
        public static void SetMaxAllowTimeGroupCount(short count)
        {
		    _MaxAllowTimeGroupCount = count;
		}
		/// <summary>
		/// Static, so one value is shared by all Pub_GroupTimeSect objects, and it stays 8 until
		/// SetMaxAllowTimeGroupCount is called.
		/// </summary>
		private static short _MaxAllowTimeGroupCount = 8;
	}
}
