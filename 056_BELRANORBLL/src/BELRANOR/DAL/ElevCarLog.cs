using System.Collections.Generic;
using BELRANOR.Entity;

namespace BELRANOR.BLL
{
    /// <summary>
    /// 轿厢呼梯操作日志
    /// </summary>
    public class ElevCarLog
    {
        /// <summary>
        /// Calls are forwarded to the _log instance, the DAL's ElevCarLog.
        /// </summary>
        private static BELRANOR.DAL.ElevCarLog _log = new BELRANOR.DAL.ElevCarLog();
        private static readonly ElevCarLog CarCallsBll = new ElevCarLog();

        /// <summary>
        /// 根据工作站编号查询日志信息
        /// </summary>
        /// <param name="workstationNo"></param>
        /// <returns></returns>
        public List<ElevCar_Log> GetLogs(string workstationNo)
        {
            return _log.GetLogs(workstationNo);
        }

        public void Add(ElevCar_Log model)
        {
            _log.Add(model);
        }


    }
}
