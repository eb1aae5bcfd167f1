/*
 * Builds window captions from configured labels: the system-name key alone returns the system
 * name, and any other key returns "label - system name".
 */
using System.Windows.Forms;

using TordeNia.Common.Configuration;
namespace TordeNia.ComServer {
    public class FormUtil {
        /// <summary>
        /// 获取form标题
        /// </summary>
        public static string GetFormCaption(string key) {
            if ("lb.system.name".Equals(key)) {
                return Config.Get("lb.system.name");
            } else {
                return string.Format("{0} - {1}", Config.Get(key), Config.Get("lb.system.name"));
            }
        }

    }
}
