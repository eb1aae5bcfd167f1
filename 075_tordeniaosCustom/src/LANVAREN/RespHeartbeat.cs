/*
 * Holds the current-time string returned in a heartbeat response.
 */
namespace tordenia.os.Custom.LANVAREN
{
    public class RespHeartbeat
    {
        private string _CurrentTime;
        public string CurrentTime { get => _CurrentTime; set => _CurrentTime = value; }
    }
}
