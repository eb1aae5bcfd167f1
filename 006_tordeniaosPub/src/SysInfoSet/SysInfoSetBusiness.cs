/*
 * Gives callers access to a settings table keyed by module type and item name. Reads, updates and
 * inserts go straight to a data-access object that is created on first use. One method adds a
 * derived value: a numeric scale chosen from the Parking/TariffCur setting.
 */
namespace tordenia.os.Pub.SysInfoSet
{
    public class SysInfoSetBusiness : SysInfoSetService
    {
        /// <summary>
        /// Stays null until the property below first runs; nothing else assigns it.
        /// </summary>
        private SysInfoSetDao _sysInfoSetDao;
        private SysInfoSetDao SysInfoSetDao
        {
            get
            {
                // Created through the object factory on first use, then reused by every later call
                // on this instance.
                if (_sysInfoSetDao == null) {
                    _sysInfoSetDao = Util.ObjectFactory.GetDao<SysInfoSetDao>();
                }
                return _sysInfoSetDao;
            }
        }

        #region 获取指定配置项参数值
        /// <summary>
        /// 获取指定配置项参数值
        /// </summary>
        /// <param name="sysType">模块类型</param>
        /// <param name="itemName">配置项名称</param>
        /// <returns></returns>
        public string GetItemValue(string sysType, string itemName)
        {
            return this.SysInfoSetDao.GetItemValue(sysType, itemName);
        }
        #endregion

        #region 获取货币显示的小数点位数
        /// <summary>
        /// 获取货币显示的小数点位数
        /// </summary>
        /// <returns></returns>
        public int GetUnitPrice()
        {
            // Any value other than "1" or "2" falls to the default branch, including null, "" and
            // "0". For example, "1" gives 100, "2" gives 10 and "0" gives 1.
            string itemValue = this.SysInfoSetDao.GetItemValue("Parking", "TariffCur");
            switch (itemValue)
            {
                case "1":
                    return 100;
                case "2":
                    return 10;
                default:
                    return 1;
            }
        }
        #endregion

        #region 修改配置项
        /// <summary>
        /// 修改配置项
        /// </summary>
        /// <param name="sysType">模块类型</param>
        /// <param name="itemName">配置项名称</param>
        /// <param name="itemValue">配置项参数值</param>
        /// <returns></returns>
        public int UpdateItemValue(string sysType, string itemName, string itemValue)
        {
            // Returns the DAO's int result unchanged; this layer adds no checks.
            return this.SysInfoSetDao.UpdateItemValue(sysType, itemName, itemValue);
        }
        #endregion

        #region 插入一条记录刀配置表
        /// <summary>
        /// 插入一条记录刀配置表
        /// </summary>
        /// <param name="sysType">模块类型</param>
        /// <param name="itemName">配置项名称</param>
        /// <param name="itemValue">配置项参数值</param>
        /// <returns></returns>
        public int InsertItemValue(string sysType, string itemName, string itemValue)
        {
            return this.SysInfoSetDao.InsertItemValue(sysType, itemName, itemValue);
        }
        #endregion
    }
}
