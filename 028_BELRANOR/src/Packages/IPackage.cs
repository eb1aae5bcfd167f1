using System;
using System.Collections.Generic;

namespace BELRANOR.Packages
{
    /// <summary>
    /// Contract for a terminal frame: building it, escaping it, validating it, and parsing it back
    /// from wire bytes.
    /// </summary>
    public interface IPackage
    {
        /// <summary>
        /// 包始标记 
        /// </summary>
        Byte BeginByte { get; set; }

        /// <summary>
        /// 校验
        /// </summary>
        UInt16 ChecksumValue { get;  }

        UInt16 PackageLength { get; }

        /// <summary>
        /// 源地址
        /// </summary>
        UInt16 SrcAddr { get; set; }

        /// <summary>
        /// 目的地址
        /// </summary>
        UInt16 DestAddr { get; set; }

        UInt16 FlowNo { get; set; }

        /// <summary>
        /// 命令号
        /// </summary>
        UInt16 Command { get; set; }

        /// <summary>
        /// 请求回应
        /// </summary>
        Byte ReqRes { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        Byte Status { get; set; }

        /// <summary>
        /// 叠加报文数据结果
        /// </summary>
        Byte[] Data { get; }

        /// <summary>
        /// Implementations choose how otherFields is laid out ahead of extensionData and return the
        /// resulting data length.
        /// </summary>
        int SetData(List<Byte> extensionData, params Object[] otherFields);

        /// <summary>
        /// 获取报文信息包
        /// </summary>
        /// <returns></returns>
        Byte[] ToBytes();

        /// <summary>
        /// 通过转换后的报文数据 ，解析出 
        /// 报文信息包
        /// </summary>
        /// <param name="packageData"></param>
        /// <returns></returns>
        IPackage ParsePackageFrom(Byte[] packageData);

        /// <summary>
        /// Checks the start byte and checksum of an escaped frame.
        /// </summary>
        bool IsValid(Byte[] packageData);
    }
}
