/*
 * Carries one face-access grant between layers as a serializable plain object with no logic: a
 * start time, an optional expiry time, an AllGrant flag, an optional grant id, offline grant data
 * as a string and a module type.
 */
using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 人事主权限传输类
    /// </summary>
    [Serializable()]
    public class Pub_FaceGrantViewDto
    {
        private DateTime starttime;
        /// <summary>
        /// 生效时间
        /// <summary>
        public DateTime StartTime
        {
            get { return starttime; }
            set { starttime = value; }
        }
        /// <summary>
        /// Nullable, so a grant can have no expiry time, while StartTime is a plain DateTime that
        /// is DateTime.MinValue until it is set.
        /// </summary>
        private DateTime? expirytime;
        /// <summary>
        /// 失效时间
        /// <summary>
        public DateTime? ExpiryTime
        {
            get { return expirytime; }
            set { expirytime = value; }
        }
        private bool allgrant;
        /// <summary>
        /// 是否废止全部权限
        /// <summary>
        public bool AllGrant
        {
            get { return allgrant; }
            set { allgrant = value; }
        }
        private int? grantid;
        /// <summary>
        /// 权限ID  -1-禁止通行
        /// <summary>
        public int? GrantID
        {
            get { return grantid; }
            set { grantid = value; }
        }
        private string grantstr;
        /// <summary>
        ///离线权限数据
        /// <summary>
        public string GrantStr
        {
            get { return grantstr; }
            set { grantstr = value; }
        }
        private string moduletype ;
        /// <summary>
        /// 模块类型
        /// <summary>
        public string ModuleType
        {
            get { return moduletype; }
            set { moduletype = value; }
        }
    }
}
