/*
 * Abstract log contract whose shared instance is always an FSLog, so every caller of Instance
 * reaches the file-based log.
 */
namespace TordeNia.CardSystem.Role.WebUI.Log
{
    /// <summary>
    /// 记录日志
    /// </summary>
    public abstract class ILog
    {
        /// <summary>
        /// Created once when ILog is first used; FSLog.Delete also calls back through it to record
        /// deletions.
        /// </summary>
        private static ILog iLog = new FSLog();

        public static ILog Instance()
        {
            return iLog;
        }

        /// <summary>
        /// 选取所有记录文件
        /// </summary>
        /// <returns>日志文件名</returns>
        public abstract string[] SelectAll();

        /// <summary>
        /// 根据文件名删除，一次删除一个
        /// </summary>
        /// <param name="fileName">日志文件名</param>
        public abstract void Delete(string fileName);

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="message">log信息</param>
        public abstract void Insert(string message);

        /// <summary>
        /// 根据文件名获取对应的文件地址
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public abstract string SelectByFileName(string fileName);

        /// <summary>
        /// 根据文件名删除，一次删除多个
        /// </summary>
        /// <param name="fileNameArray">文件名数组</param>
        public void Delete(string[] fileNameArray)
        {
            foreach (string fileName in fileNameArray)
            {
                // Names that are empty or only whitespace are skipped; each other name goes
                // through the per-file Delete, which logs every removal.
                if (string.IsNullOrEmpty(fileName.Trim()))
                {
                    continue;
                }
                Delete(fileName);
            }
        }
    }
}
