/*
 * Data-access contract for an area's e-invoice account: read, upsert, and delete by area ID, plus
 * a decrement of RemainNumber that returns an int.
 */
namespace tordenia.os.Park.Area
{
	public interface EInvoiceAccountDao
	{
		//从数据库获取eInvoiceAccount实体
		EInvoiceAccountModel GetEInvoiceAccount(int areaId);

		//插入或者更新eInvoiceAccount
		bool UpdateEInvoiceAccount(EInvoiceAccountModel eInvoiceAccount);

		//删除eInvoiceAccount
		bool DeleteEInvoiceAccount(int areaId);
		
		//对RemainNumber进行减一
		int ReduceRemainNumber(int areaId);
	}
}
