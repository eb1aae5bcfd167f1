using ELVENIX.Entity;
using ELVENIX.Factory;
using ELVENIX.Interface;
namespace ELVENIX.BLL
{
	/// <summary>
	/// 预订金额流水表_业务逻辑类Toll_BookMoney 的摘要说明。
	/// </summary>
	internal class Toll_BookMoney
	{
	}
}
