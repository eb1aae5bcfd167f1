/*
 * Loads one of six feature DLLs at runtime, looking first in the application's base directory and
 * then in its bin subfolder. Each public Load method pairs a display-name constant with a
 * file-name constant and passes both to LoadAssembly. LoadAssembly resolves the path, logs through
 * the root logger and throws a plain Exception if the file is missing or cannot be loaded. The
 * display name only labels log and error text; the file name is what is searched for on disk.
 */
using System;
using System.IO;
using System.Reflection;

namespace tordenia.os.Util
{
    /// <summary>
    /// 程序集加载工具类
    /// </summary>
    public class AssemblyUtil
    {
        #region 程序集文件名称

        /// <summary>
        /// 门禁程序集文件
        /// </summary>
        public const string ASSEMBLY_FILE_ACSS = "tordenia.os.Acss.dll";

        /// <summary>
        /// 通道程序集文件
        /// </summary>
        public const string ASSEMBLY_FILE_GATE = "tordenia.os.Gate.dll";

        /// <summary>
        /// 停车场程序集文件
        /// </summary>
        public const string ASSEMBLY_FILE_PARK = "tordenia.os.Park.dll";

        /// <summary>
        /// 公共程序集文件
        /// </summary>
        public const string ASSEMBLY_FILE_PUB = "tordenia.os.Pub.dll";

        /// <summary>
        /// 定制程序集文件
        /// </summary>
        public const string ASSEMBLY_FILE_CUSTOM = "tordenia.os.Custom.dll";

        /// <summary>
        /// 车安通程序集文件
        /// </summary>
        public const string ASSEMBLY_FILE_CATONE = "tordenia.os.CATone.dll";
        #endregion

        #region 程序集名称

        /// <summary>
        /// 门禁程序集名称
        /// </summary>
        public const string ASSEMBLY_NAME_ACSS = "门禁服务";

        /// <summary>
        /// 通道程序集名称
        /// </summary>
        public const string ASSEMBLY_NAME_GATE = "通道服务";

        /// <summary>
        /// 停车场程序集名称
        /// </summary>
        public const string ASSEMBLY_NAME_PARK = "停车场服务";

        /// <summary>
        /// 公共程序集名称
        /// </summary>
        public const string ASSEMBLY_NAME_PUB = "公共服务";

        /// <summary>
        /// 定制程序集名称
        /// </summary>
        public const string ASSEMBLY_NAME_CUSTOM = "定制服务";

        /// <summary>
        /// 飞凡网程序集名称
        /// </summary>
        public const string ASSEMBLY_NAME_CYVELIA = "飞凡网";

        /// <summary>
        /// 车安通程序集名称
        /// </summary>
        public const string ASSEMBLY_NAME_CATONE = "车安通";
        #endregion

        /// <summary>
        /// 动态加载门禁程序集
        /// </summary>
        public static Assembly LoadAcssWebService()
        {
            // Every loader below follows this pattern. A new module needs only a name constant, a
            // file constant and one more method like this.
            return LoadAssembly(ASSEMBLY_NAME_ACSS, ASSEMBLY_FILE_ACSS);
        }

        /// <summary>
        /// 动态加载通道程序集
        /// </summary>
        public static Assembly LoadGateWebService()
        {
            return LoadAssembly(ASSEMBLY_NAME_GATE, ASSEMBLY_FILE_GATE);
        }

        /// <summary>
        /// 动态加载停车场程序集
        /// </summary>
        public static Assembly LoadParkWebService()
        {
            return LoadAssembly(ASSEMBLY_NAME_PARK, ASSEMBLY_FILE_PARK);
        }

        /// <summary>
        /// 动态加载公共程序集
        /// </summary>
        public static Assembly LoadPubWebService()
        {
            return LoadAssembly(ASSEMBLY_NAME_PUB, ASSEMBLY_FILE_PUB);
        }

        /// <summary>
        /// 动态加载定制程序集
        /// </summary>
        public static Assembly LoadCustomWebService()
        {
            return LoadAssembly(ASSEMBLY_NAME_CUSTOM, ASSEMBLY_FILE_CUSTOM);
        }

        /// <summary>
        /// 动态加载车安通程序集
        /// </summary>
        public static Assembly LoadCAToneWebService()
        {
            return LoadAssembly(ASSEMBLY_NAME_CATONE, ASSEMBLY_FILE_CATONE);
        }

        /// <summary>
        /// 动态加载程序集
        /// </summary>
        /// <param name="assemblyName">动态链接库名称</param>
        /// <param name="fileName">文件名称</param>
        /// <returns></returns>
        private static Assembly LoadAssembly(string assemblyName, string fileName)
        {
            // The first candidate is BaseDirectory joined with the file name, for example
            // BaseDirectory\tordenia.os.Acss.dll.
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            if (!File.Exists(filePath))
            {
                // The fallback is the bin subfolder. In an ASP.NET site, BaseDirectory is the site
                // root and the compiled DLLs sit under bin.
                filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin", fileName);
                if (!File.Exists(filePath))
                {
                    // This path is reached only when neither location has the file. The log says
                    // the file does not exist, but the thrown message uses the same "load failed"
                    // wording as a broken file. The path reported is the bin path, the last one
                    // tried.
                    Logger.GetRoot().Error(string.Format("{0}动态链接库{1}不存在。", assemblyName, filePath));
                    throw new Exception(string.Format("{0}动态链接库{1}加载失败。", assemblyName, filePath));
                }
            }

            try
            {

                // Any error while loading by path, such as a bad image or a missing dependency, is
                // caught below.
                return Assembly.LoadFrom(filePath);
            }
            catch (Exception ex)
            {
                // The original exception goes only to the log. The exception thrown to the caller
                // carries no inner exception, so the root cause is visible only in the log.
                Logger.GetRoot().Error(string.Format("{0}动态链接库{1}加载失败。", assemblyName, filePath), ex);
                throw new Exception(string.Format("{0}动态链接库{1}加载失败。", assemblyName, filePath));
            }


        }
    }
}
