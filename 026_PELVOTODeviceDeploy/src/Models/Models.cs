/*
 * Declares one interface for a read-only ushort address and another for nullable creator and
 * last-modifier IDs with their timestamps.
 */
using System;

namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// 模块接口
    /// </summary>
    public interface IAddress
    {
        ushort Addr { get; }
    }

    public interface IOper
    {
        short? COperID { get; set; }
        DateTime? CDateTime { get; set; }
        short? LMOperID { get; set; }
        DateTime? LMDateTime { get; set; }
    }
}
