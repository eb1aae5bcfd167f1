using ELVENIX.Entity;
using ELVENIX.Factory;
using ELVENIX.Interface;
namespace ELVENIX.BLL
{
	/// <summary>
	/// 消费机终端黑名单表_业务逻辑类OCSXF_Blacklist 的摘要说明。
	/// </summary>
	internal class OCSXF_Blacklist
	{
	}
}
