// Written for the build: the "pager" object WelvavelResJsonPacket carries; nothing reads or fills its fields.
namespace ALROREN.Center.Comm.Packets
{
    public class Pager
    {
    }
}
