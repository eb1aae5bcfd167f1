// Written for the build: the intercom page keeps one of these for a recorded file; nothing reads its fields yet.
namespace TordeNia.Touch.WinSound
{
    public class WaveFileHeader
    {
    }
}
