using System.ServiceModel;
using System.ServiceModel.Web;

namespace tordenia.os.Custom.Teltara
{
    /// <summary>
    /// Contract for heartbeat, entry, exit, lot and handover uploads through a shared request type.
    /// </summary>
    [ServiceContract]
    public interface TeltaraService
    {
        TeltaraResponse UpLoadHeatBeat(TeltaraRequest request);

        TeltaraResponse UpLoadCarIn(TeltaraRequest request);

        TeltaraResponse UpLoadCarOut(TeltaraRequest request);

        TeltaraResponse UpLoadParkLot(TeltaraRequest request);

        TeltaraResponse UploadHandOver(TeltaraRequest request);
    }
}
