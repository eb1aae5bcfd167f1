// Written for the build: the park's berth state as the client's getstates controller asks for it.
namespace ALROREN.Park.States
{
    public interface IStateProvider
    {
        State GetState();
    }

    public class State
    {
        public int Total { get; set; }
        /// <summary>Berths free now.</summary>
        public int Remain { get; set; }
    }
}
