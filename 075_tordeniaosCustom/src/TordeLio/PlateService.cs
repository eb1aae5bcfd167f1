/*
 * One WCF operation looks up data for a plate number and returns it as a string, so callers parse
 * whatever format the implementation writes.
 */
using System.Security.Cryptography;
using System.Web;
using System.ServiceModel;

using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using tordenia.os.Pub.Device;

using tordenia.os.Util;
using MySql.Data.MySqlClient;

namespace tordenia.os.Custom.TordeLio
{
    [ServiceContract]
    public interface PlateService
    {
        /// <summary>
        /// 获取车牌号码数据
        /// </summary>
        /// <param name="plateNo"></param>
        /// <returns></returns>
        [OperationContract]
        string GetDetailByplateNo(string plateNo);
    }
}
