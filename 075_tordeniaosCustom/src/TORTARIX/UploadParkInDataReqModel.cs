using System.Collections.Generic;
using System.Xml.Serialization;

namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// 进场数据上传实体
    /// </summary>
    public class UploadParkInDataReqModel
    {
        /// <summary>
        /// 采集设备ID
        /// 必填
        /// 道闸/别墅设备Id（ID 定长 40 位，内容为出口/入口设备ID MD5%16方式加密后。示例：
        /// 粤海街道停车场出口ID：YHJDTCCCKJS
        /// </summary>
        public string CSID { get; set; }
        /// <summary>
        /// 信息版本
        /// 版本号
        /// </summary>
        public string MSGVER { get; set; }

        /// <summary>
        /// 采集设备流水号
        /// 必填
        /// 采集设备交易流水号
        /// (每天形成傕零开始编号)
        /// </summary>
        public string CSPTLS { get; set; }

        /// <summary>
        /// 交易类型
        /// 必填
        /// 04-进场数据上传
        /// </summary>
        public string JYLX { get; set; }

        /// <summary>
        /// 数据请求时间
        /// 必填
        /// YYYAMMDDHHMISS
        /// </summary>
        public string QQSJ { get; set; }

        /// <summary>
        /// 停车场ID
        /// 必填
        /// 由 SZ8 统一管理， 为 8 位数字
        /// 具体见 SZ8 的 《SZ8_停车场ID和道闸ID .xlsx 》文件
        /// </summary>
        public string TCCID { get; set; }

        /// <summary>
        /// 停车场名称
        /// 必填
        /// </summary>
        public string TCCMC { get; set; }

        /// <summary>
        /// 停车场接口ID
        /// 必填
        /// </summary>
        public string TCCJKID { get; set; }

        /// <summary>
        /// 进出口编号
        /// 必填
        /// </summary>
        public string JCKBH { get; set; }

        /// <summary>
        /// 进出口名称
        /// 必填
        /// </summary>
        public string JCKMC { get; set; }

        /// <summary>
        /// 车辆号牌
        /// 必填
        /// </summary>
        public string CPHM { get; set; }

        /// <summary>
        /// 号牌类型
        /// 必填
        /// 车辆号牌类型
        /// 02–黄牌
        /// 0 大型汽车号牌
        /// 01 小型汽车号牌
        /// </summary>
        public string CPLX { get; set; }

        /// <summary>
        /// 通过时间
        /// 必填
        /// YYYYMMDDHH24MMSS
        /// </summary>
        public string TGSJ { get; set; }

        /// <summary>
        /// 终端编号或者入口项目 ID
        /// 终端编号及入口机项目IＤ两者二选一必填
        /// </summary>
        public string ZXD { get; set; }

        /// <summary>
        /// 入口机IP
        /// 必填
        /// </summary>
        public string GKJIP { get; set; }

        /// <summary>
        /// 图片ＩＤ(集合)（见下方 TP 项）
        /// </summary>
        public  List<ParkInImageList> TPIDS { get; set; }

        /// <summary>
        /// 图片传输次数
        /// </summary>
        public string TPCSCC { get; set; }
        /// <summary>
        /// 车道
        /// </summary>
        public string CB { get; set; }
        /// <summary>
        /// 抄收印戳
        /// </summary>
        public string CSYS { get; set; }
        /// <summary>
        /// 是否完成
        /// Y
        /// 是否完成传输事件及图片
        /// </summary>
        public string SFWC { get; set; }
        /// <summary>
        /// 备份标志
        /// Y
        /// 是否为备份上传
        /// </summary>
        public string BCBZ { get; set; }
        /// <summary>
        /// 停车场 车位数
        /// Y
        /// </summary>
        public string TCCCWS { get; set; }
        /// <summary>
        /// 在场车辆数
        /// Y
        /// </summary>
        public string ZCCLS { get; set; }
        /// <summary>
        /// 剩余车位数
        /// Y
        /// </summary>
        public string SYCWS { get; set; }
        /// <summary>
        /// 入场时间
        /// Y
        /// 车辆进停车场时间
        /// </summary>
        public string RCSJ { get; set; }
        /// <summary>
        /// 停车时长
        /// Y
        /// 车辆在停车场停车总时长
        /// </summary>
        public string TCSC { get; set; }
        /// <summary>
        /// 远开避障
        /// Y
        ///  1-出口远开避障 2-入口远开
        /// </summary>
        public string YKBZ { get; set; }
        /// <summary>
        /// 手机号
        /// Y
        /// </summary>
        public string SJH { get; set; }
        /// <summary>
        /// 预留字段
        /// Y
        /// </summary>
        public string DKPT { get; set; }
        /// <summary>
        /// http 回调地址
        /// Y
        /// </summary>
        public string HTTPHDDZ { get; set; }
        /// <summary>
        /// 设备标识码
        /// Y
        /// </summary>
        public string MAC { get; set; }
    }
    /// <summary>
    /// 进场图片保存列表序列化
    /// </summary>
    public class ParkInImageList
    {
        /// <summary>
        /// One picture entry in TPIDS. There are no serialization attributes here, so XML output
        /// uses the element name ImageName, and JSON output uses the key ImageName. A rename
        /// therefore changes the wire format. A null TPIDS list and an empty list are serialized
        /// differently, so set one or the other on purpose.
        /// </summary>
        public string ImageName { get; set; }
    }

}
