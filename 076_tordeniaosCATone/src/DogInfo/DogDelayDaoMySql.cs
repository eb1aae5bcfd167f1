/*
 * DogDelay DAO for MySQL; it adds nothing and takes all behaviour from DogDelayDaoSqlServer
 * through the parameterless base constructor.
 */
using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.Common;
using tordenia.os.Park.Area;

namespace tordenia.os.CATone.DogInfo
{
    public class DogDelayDaoMySql : DogDelayDaoSqlServer
    {
        #region 构造函数
        public DogDelayDaoMySql()
            : base()
        {
        }
        #endregion
    }
}
