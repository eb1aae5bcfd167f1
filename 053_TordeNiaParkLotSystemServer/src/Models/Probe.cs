/*
 * Empty base class; it holds no data and its constructor does nothing.
 */
namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// 探测端实体基类
    /// </summary>
    public class Probe
    {
        public Probe()
        { 
        
        }
    }
}
