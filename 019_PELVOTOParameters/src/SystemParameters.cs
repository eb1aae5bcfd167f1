using PELVOTO.Parameters;

namespace PELVOTO.Parameters {
	/// <summary>
	/// 系统参数对象
	/// </summary>
	public class SystemParameters {
		/// <summary>
		/// 对应"System"分区的参数
		/// </summary>
		protected dynamic Params {get; private set;}

		/// <summary>
		/// 构造函数，装载参数
		/// </summary>
		public SystemParameters() {
			// Every property reads and writes this one dynamic object, so member names are bound
			// at run time and a misspelt key only fails when it is used.
			Params = new SysParameters("System");
		}

		/// <summary>
		/// 保存参数到文件
		/// </summary>
		public bool Save() {
			return Params.Save ();
		}

		/// <summary>
		/// 根据ICAs时是否ID查询，只适应于北美菜单，1,是ID查询，0是卡号查询
		/// </summary>
		public bool ICAsID {
			// Only the exact string "1" reads as true; any other stored text reads as false.
			get { return Params .ICAsID  == "1";}
			set { Params .ICAsID = value? "1":"0";}
		}
		/// <summary>
		/// P扇区号，员工卡信息扇区，如08
		/// </summary>
		public int PSector1 {
			// int.Parse throws if the stored text is missing or not a number; a value like "08"
			// reads back as 8.
			get { return int.Parse (Params.PSector1);}
			set { Params.PSector1 = value.ToString ();}
		}
		/// <summary>
		/// 是否允许空管理员密码登录
		/// </summary>
		public string AllowBlank {
			get { return Params.AllowBlank; }
			set { Params.AllowBlank = value; }
		}

		/// <summary>
		/// 是否允许使用员工工卡登录
		/// </summary>
		public string AllowUser {
			get { return Params.AllowUser; }
			set { Params.AllowUser = value; }
		}

		/// <summary>
		/// 初始化管理员密码
		/// </summary>
		public string InitPsw {
			get { return Params.InitPsw; }
			set { Params.InitPsw = value; }
		}
		/// <summary>
		/// 用于员工用工卡登录的密码
		/// </summary>
		public string UserPsw {
			get { return Params.UserPsw; }
			set { Params.UserPsw = value; }
		}

		/// <summary>
		/// 序列机模式
		/// true为序列机
		/// false为脱机
		/// </summary>
		public bool IsBus {
			get { return Params .IsBus  == "1";}
			set { Params.IsBus = value? "1":"0";}
		}
		/// <summary>
		/// 液晶屏语言种类
		/// </summary>
		public byte ControllerLanguage {
			// byte.Parse throws for text outside 0 to 255.
			get { return byte.Parse (Params.ControllerLanguage );}
			set { Params .ControllerLanguage = value.ToString();}
		}
	}
}
