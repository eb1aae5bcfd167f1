using ELVENIX.Entity;
using ELVENIX.Factory;
using ELVENIX.Interface;
namespace ELVENIX.BLL
{
	/// <summary>
	/// 消费机终端任务表_业务逻辑类OCSXF_TerminalTask 的摘要说明。
	/// </summary>
	internal class OCSXF_TerminalTask
	{
	}
}
