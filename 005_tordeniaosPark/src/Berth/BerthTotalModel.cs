/*
 * Carries per-area space totals as a serializable result, and every property is a plain get/set
 * over its backing field with no validation. Available is stored exactly as assigned and is not
 * derived from Total, Used or Reserve, so callers must keep these values consistent.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Berth
{
    [DataContract]
    public class BerthTotalModel : ResultData
    {
        private String _areaNo;

        /// <summary>
        /// 区域编号
        /// </summary>
        [DataMember]
        public String AreaNo
        {
            get { return _areaNo; }
            set { _areaNo = value; }
        }

        private int _total;

        /// <summary>
        /// 总车位数
        /// </summary>
        [DataMember]
        public int Total
        {
            get { return _total; }
            set { _total = value; }
        }

        private int _used;

        /// <summary>
        /// 已用车位数
        /// </summary>
        [DataMember]
        public int Used
        {
            get { return _used; }
            set { _used = value; }
        }

        /// <summary>
        /// Independent of _total and _used, and nothing in this class recomputes it.
        /// </summary>
        private int _available;

        /// <summary>
        /// 可用车位数
        /// </summary>
        [DataMember]
        public int Available
        {
            get { return _available; }
            set { _available = value; }
        }

        private int _reserve;
        /// <summary>
        /// 预留车位
        /// </summary>
        [DataMember]
        public int Reserve {
            get { return _reserve; }
            set { _reserve = value; }
        }
    }
}
