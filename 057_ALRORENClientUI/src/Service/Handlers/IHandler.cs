// Written for the build: what the gateway controllers hand a request packet to; each answers with the reply packet
// of its gateway (ResJsonPacket, NorretecResJsonPacket, ZaltavoResBaseJsonPacket ...).
using ALROREN.Center.Comm.Packets;

namespace ALROREN.Service.Handlers
{
    public interface IHandler
    {
        JsonPacket Handle(JsonPacket packet);
    }
}
