/*
 * Plain serializable holder for a UUID, a controller number, a creation time, a modify time and an
 * integer status. It has no conversion helpers, so the caller sets every property.
 */
using System;
namespace MELTERIA.Entity
{
    /// <summary>
    /// 列表下载表
    /// </summary>
    [Serializable]
    public class Pub_FaceAdd
    {
        #region 私有变量
        private string _uuid;
        private string _controllerno;
        private DateTime _cdatetime;
        private DateTime _modifytime;
        /// <summary>
        /// Defaults to 0 until set.
        /// </summary>
        private int _downstatus;
        #endregion

        #region 属性
        public string UUID { get => _uuid; set => _uuid = value; }
        public string ControllerNo { get => _controllerno; set => _controllerno = value; }
        public DateTime CDateTime { get => _cdatetime; set => _cdatetime = value; }
        public DateTime ModifyTime { get => _modifytime; set => _modifytime = value; }
        public int DownStatus { get => _downstatus; set => _downstatus = value; }
        #endregion
    }
}
