/*
 * Business-layer entry for call history: Add hands a record to a static ElevCar_CallsHistoryDal,
 * shared by every instance, and the singleton is reached through Instance.
 */
using BELRANOR.DAL;
using BELRANOR.Entity;

namespace BELRANOR.BLL
{
    /// <summary>
    /// 呼梯记录的历史数据。
    /// </summary>
    public class ElevCarCallsHistory
    {
        private static BELRANOR.DAL.ElevCar_CallsHistoryDal _callsDal = new BELRANOR.DAL.ElevCar_CallsHistoryDal();

        private static readonly ElevCarCallsHistory CarCallsBll = new ElevCarCallsHistory();

        public static ElevCarCallsHistory Instance()
        {
            return CarCallsBll;
        }

        public void Add(ElevCar_CallsHistory model)
        {
            _callsDal.Add(model);
        }
    }
}
