/*
 * Carries an abnormal gate-opening notice: merchant number, timestamp, park ID and a list of
 * AbNormalOpenGateList entries. The class has no [DataContract] attribute, unlike its siblings, so
 * a serializer takes the member names straight from these lowercase public property names.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.Landedor.Upload
{
    /// <summary>
    /// 异常开闸通知
    /// </summary>
    public class AbnormalOpenGate
    {
        string _mchId;
        long _ts;
        string _parkingId;
        /// <summary>
        /// Null until assigned. Nothing here creates an empty list, so a caller must set it before
        /// adding entries.
        /// </summary>
        List<AbNormalOpenGateList> _list;

        /// <summary>
        /// 平台提供的商户号
        /// </summary>
        public string mchId
        {
            get { return _mchId; }
            set { _mchId = value; }
        }

        /// <summary>
        /// 时间戳(精确到秒)
        /// </summary>
        public long ts
        {
            get { return _ts; }
            set { _ts = value; }
        }

        /// <summary>
        /// 车场ID 
        /// </summary>
        public string parkingId
        {
            get { return _parkingId; }
            set { _parkingId = value; }
        }

        /// <summary>
        /// 异常开闸通知列表数据
        /// </summary>
        public List<AbNormalOpenGateList> list
        {
            get { return _list; }
            set { _list = value; }
        }
    }
}
