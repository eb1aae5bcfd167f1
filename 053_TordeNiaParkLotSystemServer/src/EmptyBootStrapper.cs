/*
 * Bootstrapper whose Run override does nothing, so starting it launches no services.
 */
namespace TordeNia.ParkLotSystem.Server
{
    public class EmptyBootStrapper : Bootstrapper
    {
        /// <summary>
        /// 启动服务
        /// </summary>
        public override void Run()
        {

        }
    }
}
