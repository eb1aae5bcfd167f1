/*
 * Member contract: a string lookup for one car licence under a merchant, and a list upload of
 * free-time records.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Custom.CyveLia.User
{
	/// <summary>
	/// 会员服务接口
	/// </summary>
	[ServiceContract]
	public interface UserService
	{
		[OperationContract] string GetMember(string merchantId, string carLicense);

        [OperationContract] WSResult AddVipMember(List<CarFreeTimeInfo> infos);
    }

}
