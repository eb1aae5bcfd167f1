using System;

namespace TordeNia.CardSystem.Function.Log
{
    /// <summary>
    /// 操作日志
    /// </summary>
    public abstract class ILog
    {
        /// <summary>
        /// A single FSLog instance is shared by all callers for the process lifetime.
        /// </summary>
        private static ILog iLog = new FSLog();

        /// <summary>
        /// 日志接口实例
        /// </summary>
        /// <returns></returns>
        public static ILog Instance()
        {
            return iLog;
        }

        /// <summary>
        /// 取日志文件列表
        /// </summary>
        /// <returns>返回日志文件列表</returns>
        public abstract string[] SelectAll();

        /// <summary>
        /// 删除指定文件名的文件
        /// </summary>
        /// <param name="fileName"></param>
        public abstract void Delete(string fileName);

        /// <summary>
        /// 保存日志
        /// </summary>
        /// <param name="message">日志信息</param>
        public abstract void Insert(string message, string logOperator);

        /// <summary>
        /// 取出日志文件的相对路径
        /// </summary>
        /// <param name="fileName">日志文件名</param>
        /// <returns>返回日志文件的相对路径</returns>
        public abstract string SelectByFileName(string fileName);

        /// <summary>
        /// 删除指定文件名的文件
        /// </summary>
        /// <param name="fileName"></param>
        public void Delete(String[] fileNameArray)
        {
            foreach (var fileName in fileNameArray)
            {
                // Blank or whitespace-only names are skipped; a null entry throws, because Trim is
                // called on it.
                if (String.IsNullOrEmpty(fileName.Trim()))
                {
                    continue;
                }
                Delete(fileName);
            }
        }  
    }
}
