/*
 * WCF contract over BusinessSetDao. Its ChangePassword takes old and new passwords where the DAO
 * takes one. AddDiscountAmount and AddDiscountTime have no OperationContract, so WCF does not
 * publish them.
 */
using System;
using System.ServiceModel;

namespace tordenia.os.Park.BusinessSet
{
	[ServiceContract]
	public interface BusinessSetService
	{

		//修改密码   新旧密码
		[OperationContract]
		int ChangePassword(int businessID, String oldPassword, String newPassword);

        //修改商铺设置
	    [OperationContract]
	    int UpdateBusinessSet(BusinessSetModel businessSet);

        //增加优惠金额
	    int AddDiscountAmount(int businessID, int discountAmount);

        //增加优惠小时数
	    int AddDiscountTime(int businessID, int discountTime);

        //获得商铺配置信息
	    [OperationContract]
	    BusinessSetModel GetBusinessSet(int businessID);
	}
}
