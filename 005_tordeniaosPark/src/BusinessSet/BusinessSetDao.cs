/*
 * Data-access contract for shop settings, each call keyed by business ID: password change,
 * settings update, discount amount or hours added, and settings read.
 */
using System;

namespace tordenia.os.Park.BusinessSet
{
	public interface BusinessSetDao
	{

		//修改密码
		int ChangePassword(int businessID, String password);

        //修改商铺设置
	    int UpdateBusinessSet(BusinessSetModel businessSet);

        //增加优惠金额
	    int AddDiscountAmount(int businessID, int discountAmount);

        //增加优惠小时数
	    int AddDiscountTime(int businessID, int discountTime);

        //获得商铺配置信息
	    BusinessSetModel GetBusinessSet(int businessID);
	}
}
