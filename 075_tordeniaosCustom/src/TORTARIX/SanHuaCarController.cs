/*
 * Plain property-bag models for a parking-fee exchange. They cover two response models, one for
 * uploading payment records on re-signing and one for cancelling sign-on, plus a request model for
 * uploading a vehicle exit record with its image file names. Every value, including flags,
 * amounts, times and counts, is a string, so callers format and parse it themselves. Each property
 * reads and writes a private backing field with no validation or defaults, so an unset member
 * stays null.
 */
using System.Web;
using System.Collections.Generic;
using System.Data.Common;

using Newtonsoft.Json;
using tordenia.os.Util;
using System.Security.Cryptography;

namespace tordenia.os.Custom.TORTARIX
{
    #region ===重新上班上传缴费记录返回模型==

    /// <summary>
    /// 重新上班上传缴费记录返回模型
    /// </summary>
    public class UploadRePayInfoResModel
    {
        /// <summary>
        /// 车设id
        /// </summary>
        public string CSID { get { return _CSID; } set { _CSID = value; } }
        private string _CSID;

        /// <summary>
        /// 交易类型
        /// </summary>
        public string JYLX { get { return _JYLX; } set { _JYLX = value; } }
        private string _JYLX;

        /// <summary>
        /// 厂商平台流水
        /// </summary>
        public string CSPTLS { get { return _CSPTLS; } set { _CSPTLS = value; } }
        private string _CSPTLS;

        /// <summary>
        /// 处理结果：0处理成功  -1：终端车场ID错误  -2:终端车场存在待处理流水未推送  -9999:处理失败
        /// </summary>
        public string CLJG { get { return _CLJG; } set { _CLJG = value; } }
        /// <summary>
        /// The result code is text, so callers compare it against strings such as "0" for success
        /// rather than against numbers.
        /// </summary>
        private string _CLJG;

        /// <summary>
        /// 处理结果描述
        /// </summary>
        public string CLJGMS { get { return _CLJGMS; } set { _CLJGMS = value; } }
        private string _CLJGMS;
    }
    #endregion

    #region ===车辆出场记录数据上传请求model===

    /// <summary>
    /// 车辆出场记录数据上传请求model
    /// </summary>
    public class UploadParkOutDataReqModel
    {
        /// <summary>
        /// 车设ID
        /// </summary>
        public string CSID { get { return _CSID; } set { _CSID = value; } }
        private string _CSID;

        /// <summary>
        /// 消息版本
        /// </summary>
        public string MSGVER { get { return _MSGVER; } set { _MSGVER = value; } }
        /// <summary>
        /// MSGVER is free text; no version is set or checked in this model.
        /// </summary>
        private string _MSGVER;

        /// <summary>
        /// 厂商平台流水(流水号建议格式：车场编号+日期+递增数字)
        /// </summary>
        public string CSPTLS { get { return _CSPTLS; } set { _CSPTLS = value; } }
        private string _CSPTLS;

        /// <summary>
        /// 交易类型 默认2
        /// </summary>
        public string JYLX { get { return _JYLX; } set { _JYLX = value; } }
        /// <summary>
        /// The summary gives 2 as the default, but nothing here sets it; a new instance leaves JYLX
        /// null until the caller assigns it.
        /// </summary>
        private string _JYLX;

        /// <summary>
        /// 启用时间
        /// </summary>
        public string QQSJ { get { return _QQSJ; } set { _QQSJ = value; } }
        private string _QQSJ;

        /// <summary>
        /// 停车场编号
        /// </summary>
        public string TCCID { get { return _TCCID; } set { _TCCID = value; } }
        /// <summary>
        /// TCCID is the parking lot number and JCKBH is the channel ID filed earlier. Both differ
        /// from TCCCKID, the gate's own local number.
        /// </summary>
        private string _TCCID;

        /// <summary>
        /// 停车场名称
        /// </summary>
        public string TCCMC { get { return _TCCMC; } set { _TCCMC = value; } }
        private string _TCCMC;

        /// <summary>
        /// 通道编号
        /// </summary>
        public string TCCCKID { get { return _TCCCKID; } set { _TCCCKID = value; } }
        private string _TCCCKID; //| 车场道闸给车场端的编号
        

        /// <summary>
        /// 通道设备编号(备案上传的通道ID)
        /// </summary>
        public string JCKBH { get { return _JCKBH; } set { _JCKBH = value; } }
        private string _JCKBH;

        /// <summary>
        /// 出口名称
        /// </summary>
        public string JCKMC { get { return _JCKMC; } set { _JCKMC = value; } }
        private string _JCKMC;

        /// <summary>
        /// 车牌号码
        /// </summary>
        public string CPHM { get { return _CPHM; } set { _CPHM = value; } }
        private string _CPHM;

        /// <summary>
        /// 车牌类型
        /// </summary>
        public string CPLX { get { return _CPLX; } set { _CPLX = value; } }
        private string _CPLX;

        /// <summary>
        /// 停车时间
        /// </summary>
        public string TGSJ { get { return _TGSJ; } set { _TGSJ = value; } }
        private string _TGSJ;

        /// <summary>
        /// 支付方式
        /// </summary>
        public string ZXD { get { return _ZXD; } set { _ZXD = value; } }
        private string _ZXD;

        /// <summary>
        /// 管控机IP
        /// </summary>
        public string GKJIP { get { return _GKJIP; } set { _GKJIP = value; } }
        /// <summary>
        /// GKJIP and MAC identify the control machine by IP and network-card address; both are
        /// plain strings with no format check.
        /// </summary>
        private string _GKJIP;

        /// <summary>
        /// 要上传的图片id列表
        /// </summary>
        public List<ParkOutImageList> TPIDS { get { return _TPIDS; } set { _TPIDS = value; } }
        /// <summary>
        /// _TPIDS starts null rather than empty, so a caller must create the list before adding
        /// image names.
        /// </summary>
        private List<ParkOutImageList> _TPIDS;
        
        /// <summary>
        /// 图片拍摄次数
        /// </summary>
        public string TPCSCC { get { return _TPCSCC; } set { _TPCSCC = value; } }
        private string _TPCSCC;

        /// <summary>
        /// 车标编号
        /// </summary>
        public string CB { get { return _CB; } set { _CB = value; } }
        private string _CB;

        /// <summary>
        /// 车身颜色
        /// </summary>
        public string CSYS { get { return _CSYS; } set { _CSYS = value; } }
        private string _CSYS;

        /// <summary>
        /// 是否完成 1表示完成 0表示未完成
        /// </summary>
        public string SFWC { get { return _SFWC; } set { _SFWC = value; } }
        /// <summary>
        /// Only "1" and "0" are described for this flag, and nothing here rejects other values.
        /// </summary>
        private string _SFWC;
        
        /// <summary>
        /// 补传标志
        /// </summary>
        public string BCBZ { get { return _BCBZ; } set { _BCBZ = value; } }
        /// <summary>
        /// The accepted values of the resend flag are not defined in this model.
        /// </summary>
        private string _BCBZ;
        
        /// <summary>
        /// 停车场此次必须支付费用
        /// </summary>
        public string TCCCWS { get { return _TCCCWS; } set { _TCCCWS = value; } }
        /// <summary>
        /// The amount due and the space count are strings as well, so numeric formatting and
        /// parsing are left to the caller.
        /// </summary>
        private string _TCCCWS;

        /// <summary>
        /// 周转车类型
        /// </summary>
        public string ZCCLS { get { return _ZCCLS; } set { _ZCCLS = value; } }
        private string _ZCCLS;

        /// <summary>
        /// 实有车位数
        /// </summary>
        public string SYCWS { get { return _SYCWS; } set { _SYCWS = value; } }
        private string _SYCWS;

        /// <summary>
        /// 入场时间
        /// </summary>
        public string RCSJ { get { return _RCSJ; } set { _RCSJ = value; } }
        /// <summary>
        /// Entry time and duration are stored separately as strings, so nothing keeps TCSC
        /// consistent with RCSJ; the caller computes both.
        /// </summary>
        private string _RCSJ;

        /// <summary>
        /// 停车时长
        /// </summary>
        public string TCSC { get { return _TCSC; } set { _TCSC = value; } }
        private string _TCSC;

        /// <summary>
        /// 0常规放行 1 异常放行
        /// </summary>
        public string YKBZ { get { return _YKBZ; } set { _YKBZ = value; } }
        private string _YKBZ;

        /// <summary>
        /// 管控机网卡物理地址
        /// </summary>
        public string MAC { get { return _MAC; } set { _MAC = value; } }
        private string _MAC;
    }

    /// <summary>
    /// 停车场出场待确认记录model,图片文件名集合
    /// </summary>
    public class ParkOutImageList
    {
        /// <summary>
        /// 图片文件名
        /// </summary>
        public string ImageName { get { return _ImageName; } set { _ImageName = value; } }
        /// <summary>
        /// Each list entry is an object holding one file name, not a bare string.
        /// </summary>
        private string _ImageName;
    }

    #endregion

    #region ===注销上班上传缴费记录返回模型==

    /// <summary>
    /// 注销上班上传缴费记录返回模型
    /// </summary>
    public class CancelSignParkInfoResModel
    {
        /// <summary>
        /// 车设id
        /// </summary>
        public string CSID { get { return _CSID; } set { _CSID = value; } }
        /// <summary>
        /// This type has the same five members as UploadRePayInfoResModel, including the CLJG
        /// result codes. It is a separate type, so a change to one is not shared with the other.
        /// </summary>
        private string _CSID;

        /// <summary>
        /// 交易类型
        /// </summary>
        public string JYLX { get { return _JYLX; } set { _JYLX = value; } }
        private string _JYLX;

        /// <summary>
        /// 厂商平台流水
        /// </summary>
        public string CSPTLS { get { return _CSPTLS; } set { _CSPTLS = value; } }
        private string _CSPTLS;

        /// <summary>
        /// 处理结果：0处理成功  -1：终端车场ID错误  -2:终端车场存在待处理流水未推送  -9999:处理失败
        /// </summary>
        public string CLJG { get { return _CLJG; } set { _CLJG = value; } }
        private string _CLJG;

        /// <summary>
        /// 处理结果描述
        /// </summary>
        public string CLJGMS { get { return _CLJGMS; } set { _CLJGMS = value; } }
        private string _CLJGMS;
    }
    #endregion

}
