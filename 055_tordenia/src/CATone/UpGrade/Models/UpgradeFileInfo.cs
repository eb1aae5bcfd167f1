/*
 * Plain data holder that pairs an existing program's name and path with the name it should take
 * after a successful upgrade; all three strings can be set again after construction.
 */
namespace tordenia.CATone.UpGrade.Models
{
    /// <summary>
    /// 用于lv的item
    /// </summary>
    internal class UpgradeFileInfo
    {
        /// <summary>
        /// 程序名称（不带后缀）
        /// </summary>
        public string OldFullName { get; set; }
        /// <summary>
        /// 程序路径（不带后缀）
        /// </summary>
        public string OldFullPath { get; set; }

        /// <summary>
        /// 升级成功后，需要修改的程序名称
        /// </summary>
        public string NewFullName { get; set; }

        /// <summary>
        /// Stores the arguments exactly as given, with no null or format checks.
        /// </summary>
        public UpgradeFileInfo(string oldFullName, string oldFullPath, string newFullName)
        {
            OldFullName = oldFullName;
            OldFullPath = oldFullPath;
            NewFullName = newFullName;
        }
    }
}
