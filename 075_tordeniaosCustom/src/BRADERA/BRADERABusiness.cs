using System.Collections.Generic;
using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.Acss;

namespace tordenia.os.Custom.BRADERA
{
    public class BRADERABusiness : BRADERAService
    {
        /// <summary>
        /// 获取预约的数据
        /// </summary>
        /// <returns></returns>
        public List<BookModel> GetBookDate()
        {
            // Bookings are read from an Oracle database on the connection string in BRADERAConfig,
            // not the default store.
            BRADERABookDao bookDao = ObjectFactory.GetDao<BRADERABookDao>(DataProvider.Oracle, BRADERAConfig.OracleConnectionString);
            List<BookModel> list = bookDao.GetBookDate();

            return list;
        }
    }
}
