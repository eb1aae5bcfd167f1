// Stand-in for the LvDeng ("green light" parking) partner connector, which stands nowhere in the tree and whose
// partner server can't be had: Start and Stop only record that the connector is running.
namespace ALROREN.Service.Handlers.Customs
{
    public class LvDengConnecter
    {
        public bool Running { get; private set; }

        public void Start()
        {
            Running = true;
        }

        public void Stop()
        {
            Running = false;
        }
    }
}
