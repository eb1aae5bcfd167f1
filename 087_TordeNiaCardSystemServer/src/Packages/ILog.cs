namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 记录操作日志的抽象接口
    /// </summary>
    public abstract class ILog
    {
        /// <summary>
        /// 查询所有日志记录
        /// </summary>
        /// <returns></returns>
        public abstract string[] SelectAll();

        /// <summary>
        /// 删除某个日志记录
        /// </summary>
        /// <param name="fileName">指定的日志名称</param>
        public abstract void Delete(string fileName);

        /// <summary>
        /// 写入一行日志记录
        /// </summary>
        /// <param name="message">log内容</param>
        /// <param name="logOperator">操作者</param>
        public abstract void Insert(string message, string logOperator);

        /// <summary>
        /// 读取日志记录
        /// </summary>
        /// <param name="fileName">日志名称 如：20050101.txt</param>
        /// <returns></returns>
        public abstract string SelectByFileName(string fileName);

        /// <summary>
        /// Every caller shares one FSLog created at type initialisation.
        /// </summary>
        public static ILog Instance()
        {
            return ILog.iLog;
        }

        /// <summary>
        /// 删除批量日志文件
        /// </summary>
        /// <param name="fileNameArray">日志文件数组</param>
        public void Delete(string[] fileNameArray)
        {
            foreach (string item in fileNameArray)
            {
                if (string.IsNullOrEmpty(item.Trim()))
                {
                    continue;
                }
                this.Delete(item);
            }
        }
        /// <summary>
        /// Created at type initialisation, so FSLog's static constructor runs and the log folder is
        /// created then.
        /// </summary>
        private static ILog iLog = new FSLog();
    }
}
