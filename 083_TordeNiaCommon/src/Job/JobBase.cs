/*
 * Base for configured jobs. The constructor parses a JSON argument string and copies the entries
 * into an ExpandoObject, which subclasses read either as the dynamic Args or through the Dic view
 * of the same object. Subclasses supply Name, Run, Stop and GetStatus. Log creates a file logger
 * on first use, in a log folder under the current working directory, and swallows any failure so
 * that logging cannot stop a job.
 */
using TordeNia.Common.Log;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Web.Script.Serialization;
using System.IO;

namespace TordeNia.Common.Job
{
    /// <summary>
    /// 任务的基类
    /// </summary>
    public abstract class JobBase:IJob
    {
        #region 属性 比如Name,Args
        protected abstract string Name { get; }
        private ExpandoObject _args;
        private IDictionary<string, object> _dic;
        private ILog _log;
        /// <summary>
        /// Args and Dic expose the same object, so a key added through Dic is visible as a member
        /// of Args.
        /// </summary>
        protected dynamic Args { get { return this._args; } }
        protected IDictionary<string, object> Dic { get { return this._dic; } }
        #endregion

        #region 构造函数
        public JobBase(string args)
        {
            this._args = new ExpandoObject();
            this._dic = this._args;

            // ParseArgs is virtual and runs here, before any derived constructor body, so an
            // override cannot rely on fields that body sets.
            IDictionary<string, object> dic = this.ParseArgs(args);
            foreach (var item in dic)
            {
                this._dic.Add(item);
            }
        }
        #endregion

        #region 保护方法 -可以调用
        /// <summary>
        /// 解析任务的参数
        /// </summary>
        /// <param name="args">任务的参数(json字符串)</param>
        protected virtual IDictionary<string, object> ParseArgs(string args)
        {
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            // For a JSON object DeserializeObject returns a dictionary; other JSON, such as an
            // array, makes the as-cast give null.
            IDictionary<string, object> dic = jsSerializer.DeserializeObject(args) as IDictionary<string, object>;
            return dic;
        }

        private static readonly object _lock = new object();
        /// <summary>
        /// 写入文件日志
        /// </summary>
        /// <param name="msg"></param>
        protected virtual void Log(string msg)
        {
            try
            {
                // The outer test skips the lock once a logger exists, and the inner test keeps two
                // threads from both creating one.
                if (_log==null)
                {
                    lock (_lock)
                    {
                        if (_log == null)
                        {
                            // The path depends on the working directory at first use, not on the
                            // assembly's location.
                            string dir = Directory.GetCurrentDirectory();
                            string path = Path.Combine(dir, "log");
                            this._log = new Log.FileLog(path);
                        }
                            
                    }
                }
                this._log.Write(msg);
            }
            catch (Exception)
            {  
            }

        }
        #endregion

        #region 抽象方法 -必须实现
        /// <summary>
        /// 运行Job
        /// </summary>
        public abstract void Run();

        /// <summary>
        /// 停止Job
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// 获取当前任务的状态
        /// </summary>
        /// <returns></returns>
        public abstract string GetStatus();
        #endregion

    }
}
