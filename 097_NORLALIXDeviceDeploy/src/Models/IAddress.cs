/*
 * Exposes a physical address as one unsigned 16-bit value.
 */
namespace NORLALIX.DeviceDeploy.Models
{
    /// <summary>
    /// 表述一个物理地址
    /// </summary>
    public interface IAddress
    {
        ushort Addr { get; }
    }
}
