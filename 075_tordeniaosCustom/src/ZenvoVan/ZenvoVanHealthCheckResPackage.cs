/*
 * Heartbeat response package that adds a WSResult to the inherited HealthCheckResPackage; the
 * two-argument constructor stores that result together with the raw reply bytes in Data.
 */
using tordenia.os.Communicator.HealthCheck;

namespace tordenia.os.Custom.ZenvoVan
{
    public class ZenvoVanHealthCheckResPackage : HealthCheckResPackage
    {
		private WSResult _result;

		public virtual WSResult Result {
			get { return _result; }
			set { _result = value; }
		}

        public ZenvoVanHealthCheckResPackage()
        { }


        public ZenvoVanHealthCheckResPackage(WSResult result, byte[] data)
        {
            Result = result;
            Data = data;
        }

        public override string GetPackageName()
        {
            return "心跳检查应答";
        }
    }
}
