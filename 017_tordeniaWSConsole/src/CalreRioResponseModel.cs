// Written for the build: the CalreRio platform's reply to saveCarParkSale/saveGateInfo as ClientCommunicatorCalreRio reads it
// (Status, whose codes CalreRioResponseStatus names: 0 success); no copy of it stands in the tree.
namespace tordenia.os.WSModel
{
    public class CalreRioResponseModel
    {
        public int Status { get; set; }
    }
}
