/*
 * Defines the request sent when uploading a parking facility's basic information. One
 * UploadParkInfoReqModel holds the facility's scalar fields and a list of JCKInfoList entries, one
 * per exit. Every scalar field, including coordinates, counts and times, is a string behind a
 * plain property, so formatting and units are left to whoever fills the object. Nothing is
 * validated, trimmed or defaulted, and the exit list stays null until assigned.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// 停车场基础信息上传
    /// </summary>
    public class UploadParkInfoReqModel
    {
        /// <summary>
        /// 停车场ID
        /// </summary>
        private string _CSID;
        public string CSID
        {
            get { return _CSID; }
            set { _CSID = value; }
        }

        /// <summary>
        /// 报文版本
        /// </summary>
        private string _MSGVER;
        public string MSGVER
        {
            get { return _MSGVER; }
            set { _MSGVER = value; }
        }

        /// <summary>
        /// 停车场平台类型
        /// </summary>
        private string _CSPTLS;
        public string CSPTLS
        {
            get { return _CSPTLS; }
            set { _CSPTLS = value; }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        private string _JYLX;
        public string JYLX
        {
            get { return _JYLX; }
            set { _JYLX = value; }
        }

        /// <summary>
        /// 上传时间
        /// </summary>
        private string _QQSJ;
        /// <summary>
        /// Times are stored as text in the caller's format; no relation between this and GXSJ is
        /// enforced.
        /// </summary>
        public string QQSJ
        {
            get { return _QQSJ; }
            set { _QQSJ = value; }
        }

        /// <summary>
        /// 停车场编号唯一ID（ 深圳停车场15位编码 ）
        /// </summary>
        private string _TCCID;
        public string TCCID
        {
            get { return _TCCID; }
            set { _TCCID = value; }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        private string _TCCMC;
        public string TCCMC
        {
            get { return _TCCMC; }
            set { _TCCMC = value; }
        }

        /// <summary>
        /// 是否完成经纬度编纂标志
        /// </summary>
        private string _JWDBZ;
        public string JWDBZ
        {
            get { return _JWDBZ; }
            set { _JWDBZ = value; }
        }

        /// <summary>
        /// 停车场停车场经度
        /// </summary>
        private string _TCCJD;
        /// <summary>
        /// Coordinates held as strings keep whatever precision the caller writes; nothing checks
        /// their range or that they are set together with JWDBZ.
        /// </summary>
        public string TCCJD
        {
            get { return _TCCJD; }
            set { _TCCJD = value; }
        }

        /// <summary>
        /// 停车场停车场纬度
        /// </summary>
        private string _TCCWD;
        public string TCCWD
        {
            get { return _TCCWD; }
            set { _TCCWD = value; }
        }

        /// <summary>
        /// 停车场停车场车位数( 单位： 个)
        /// </summary>
        private string _TCCCWS;
        /// <summary>
        /// Counts are text too, so nothing ensures KRNCWS is a number or is no larger than this
        /// total.
        /// </summary>
        public string TCCCWS
        {
            get { return _TCCCWS; }
            set { _TCCCWS = value; }
        }

        /// <summary>
        /// 停车场中可提供的对电动汽车进行充电业务的车位数( 单位： 个)
        /// </summary>
        private string _KRNCWS;
        public string KRNCWS
        {
            get { return _KRNCWS; }
            set { _KRNCWS = value; }
        }

        /// <summary>
        /// 停车场更新时间
        /// </summary>
        private string _GXSJ;
        public string GXSJ
        {
            get { return _GXSJ; }
            set { _GXSJ = value; }
        }

        /// <summary>
        /// 停车场信息地址( 停车场实际地址)
        /// </summary>
        private string _XXDZ;
        public string XXDZ
        {
            get { return _XXDZ; }
            set { _XXDZ = value; }
        }

        /// <summary>
        /// 停车场交易许可证号
        /// </summary>
        private string _XKZH;
        public string XKZH
        {
            get { return _XKZH; }
            set { _XKZH = value; }
        }

        /// <summary>
        /// 停车场图片ID集合
        /// </summary>
        private string _TPIDS;
        /// <summary>
        /// This is a single string, not a list; how several ids would be combined is left to the
        /// caller.
        /// </summary>
        public string TPIDS
        {
            get { return _TPIDS; }
            set { _TPIDS = value; }
        }

        /// <summary>
        /// 停车场图片上传次数
        /// </summary>
        private string _TPCSCC;
        public string TPCSCC
        {
            get { return _TPCSCC; }
            set { _TPCSCC = value; }
        }

        /// <summary>
        /// 停车场出口集合
        /// </summary>
        private List<JCKInfoList> _JCKXX;
        /// <summary>
        /// Not initialised, so reading it before assignment returns null rather than an empty list;
        /// a caller adding exits must create the list first.
        /// </summary>
        public List<JCKInfoList> JCKXX
        {
            get { return _JCKXX; }
            set { _JCKXX = value; }
        }

        /// <summary>
        /// Carries no description; like the rest, it is a plain string the caller fills.
        /// </summary>
        private string _MAC;
        public string MAC
        {
            get { return _MAC; }
            set { _MAC = value; }
        }
    }

    /// <summary>
    /// 停车场出口集合
    /// </summary>
    public class JCKInfoList
    {
        /// <summary>
        /// 停车场出口编号
        /// </summary>
        private string _JCKBH;
        /// <summary>
        /// Each exit has its own number, name, flag and coordinates as strings, mirroring the
        /// facility-level fields; only its place in JCKXX ties an entry to its facility.
        /// </summary>
        public string JCKBH
        {
            get { return _JCKBH; }
            set { _JCKBH = value; }
        }

        /// <summary>
        /// 停车场出口名称
        /// </summary>
        private string _JCKMC;
        public string JCKMC
        {
            get { return _JCKMC; }
            set { _JCKMC = value; }
        }

        /// <summary>
        /// 出口是否完成经纬度编纂标志
        /// </summary>
        private string _JCKJWDBZ;
        /// <summary>
        /// The flag is stored as text; no allowed values are defined, and nothing links it to
        /// whether JCKJD and JCKWD are filled.
        /// </summary>
        public string JCKJWDBZ
        {
            get { return _JCKJWDBZ; }
            set { _JCKJWDBZ = value; }
        }

        /// <summary>
        /// 出口经度
        /// </summary>
        private string _JCKJD;
        public string JCKJD
        {
            get { return _JCKJD; }
            set { _JCKJD = value; }
        }

        /// <summary>
        /// 出口纬度
        /// </summary>
        private string _JCKWD;
        public string JCKWD
        {
            get { return _JCKWD; }
            set { _JCKWD = value; }
        }
    }
}
