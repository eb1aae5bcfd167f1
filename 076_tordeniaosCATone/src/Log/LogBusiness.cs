/*
 * Log business service deriving from LogService that reaches the operation-log and upgrade-log
 * stores through data-access objects. Each access object is created lazily on first use and cached
 * in its field. When a connection string was given, the object is built with ObjectFactory.GetDao2
 * from that string and the provider type. Otherwise it comes from ObjectFactory.GetDao.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.Pub;
using Newtonsoft.Json.Linq;
using tordenia.os.Util.CaCenter;
using tordenia.os.Park;
using tordenia.os.Park.Area;
using tordenia.os.Park.Log;
using tordenia.os.Park.WorkStation;

namespace tordenia.os.CATone.Log
{
    #region 日志信息管理

    /// <summary>
    /// 日志业务管理类
    /// </summary>
    public partial class LogBusiness : LogService
    {
        /// <summary>
        /// 系统操作日志数据访问类
        /// </summary>
        private OperLogDao _operLogDao;
        /// <summary>
        /// 系统操作日志数据访问类
        /// </summary>
        private OperLogDao OperLogDao
        {
            // The first read creates the access object and later reads return the cached one.
            get
            {
                if (_operLogDao == null)
                {
                    // An empty string counts as absent, so the provider type is then ignored.
                    if (!string.IsNullOrEmpty(_connectString))
                    {
                        _operLogDao = ObjectFactory.GetDao2<OperLogDao>(_dbType, _connectString);
                    }
                    else
                    {
                        _operLogDao = ObjectFactory.GetDao<OperLogDao>();
                    }
                }
                return _operLogDao;
            }
        }

        /// <summary>
        /// Backing cache for UpgradeLogDao; it is filled by the same rule as the operation-log
        /// object.
        /// </summary>
        private UpgradeLogDao _upgradeLogDao;
        /// <summary>
        /// 系统升级日志数据访问类
        /// </summary>
        private UpgradeLogDao UpgradeLogDao
        {
            get
            {
                if (_upgradeLogDao == null)
                {
                    if (!string.IsNullOrEmpty(_connectString))
                    {
                        _upgradeLogDao = ObjectFactory.GetDao2<UpgradeLogDao>(_dbType, _connectString);
                    }
                    else
                    {
                        _upgradeLogDao = ObjectFactory.GetDao<UpgradeLogDao>();
                    }

                }
                return _upgradeLogDao;
            }
        }

        /// <summary>
        /// 数据访问类型
        /// </summary>
        private DataProvider _dbType = DataProvider.SqlServer;

        /// <summary>
        /// 要连接的字符串
        /// </summary>
        private string _connectString = null;

        /// <summary>
        /// Leaves _connectString null, so both access objects come from ObjectFactory.GetDao.
        /// </summary>
        public LogBusiness()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbType">数据访问类型</param>
        /// <param name="connectString">要连接的字符串</param>
        public LogBusiness(DataProvider dbType, string connectString)
        {
            // The provider type matters only with a non-empty string. For example, new
            // LogBusiness(DataProvider.SqlServer, "") behaves like the parameterless constructor.
            _dbType = dbType;
            _connectString = connectString;
        }

#region 工作站日志操作
#endregion
#region 系统操作日志操作
#endregion
#region 系统升级日志操作
        #endregion
    }

    #endregion
}
