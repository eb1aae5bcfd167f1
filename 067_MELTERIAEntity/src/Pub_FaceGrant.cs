/*
 * Holds one face-access grant for a user: the time window, whether every door is granted or only a
 * single grant unit, and the video controllers it covers. IsExpired is derived from the end time.
 */
using System;
using System.Collections.Generic;
using MELTERIA.Entity;


namespace MELTERIA.Entity
{
    /// <summary>
	/// 业务实体类
    /// 面部授权 分割1
	/// </summary>
    [Serializable]
    public class Pub_FaceGrant
    {
        // 用户编号 char 36
        private string uUID;
        public string UUID { get => uUID; set => uUID = value; }

        // 时段组序号 char 36
        private string userID;
        public string UserID { get => userID; set => userID = value; }

        // 权限开始时间 datetime 8
        private DateTime startTime;
        public DateTime StartTime { get => startTime; set => startTime = value; }

        // 权限结束时间 datetime 8
        private DateTime? expiryTime;
        public DateTime? ExpiryTime { get => expiryTime; set => expiryTime = value; }

        public bool IsExpired
        {
            // A null ExpiryTime means the grant never expires. Otherwise the grant is expired only
            // once the end is strictly earlier than local DateTime.Now, so an end of 18:00 still
            // counts as valid at exactly 18:00.
            get { return ExpiryTime.HasValue && ExpiryTime.Value < System.DateTime.Now; }
        }

        // 是否授权全部门禁 bit 1
        private bool allGrant;
        public bool AllGrant { get => allGrant; set => allGrant = value; }

        // 授权单元 int 4
        private int ? grantID;
        public int? GrantID { get => grantID; set => grantID = value; }

        // 授权单元描述 nvarchar 500
        private string grantStr;
        public string GrantStr { get => grantStr; set => grantStr = value; }

        // 模块类型 char 100
        private string moduleType;
        public string ModuleType { get => moduleType; set => moduleType = value; }

        // VideoCtrl列表
        private List<Pub_VideoCtrl> videoCtrls;
        /// <summary>
        /// Starts null; nothing here creates the list.
        /// </summary>
        public List<Pub_VideoCtrl> VideoCtrls { get => videoCtrls; set => videoCtrls = value; }
    }
}
