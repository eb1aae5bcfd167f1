/*
 * Holds three booleans starting false, a ModuleID list starting empty and a DefaultModule integer
 * starting at 0; nothing here fills them.
 */
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Entity
{
    public class SystemModule
    {
        /// <summary>
        /// 是否拥有本地权限
        /// </summary>
        public bool HasAll = false;

        /// <summary>
        /// 是否停车管理模块
        /// </summary>
        public bool HasPark = false;

        /// <summary>
        /// 是否门禁管理模块
        /// </summary>
        public bool HasAcss = false;

        public List<int> ModuleID = new System.Collections.Generic.List<int>();

        public int DefaultModule=0;
    }
}
