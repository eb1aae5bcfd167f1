/*
 * Declares a token request and uploads of park, passage, licence plate and vehicle record data,
 * all four uploads returning IxvofenResponse.
 */
using System.ServiceModel;

namespace tordenia.os.Custom.Ixvofen
{
    [ServiceContract]
    public interface IxvofenService
    {
        IxvofenToken GetToken(IxvofenTokenRequest tokenRequest);

        IxvofenResponse UpLoadParkInfo(IxvofenParkingLotInfoRequest request);

        IxvofenResponse UploadPassageInfo(IxvofenParkingPassageInfoRequest passageInfo);

        IxvofenResponse UpLoadLicensePlateInfo(IxvofenLicenseplateInfoRequest licenseplateInfo);

        IxvofenResponse UpLoadRecord(IxvofenVehicleRecordRequest vehicleRecord);
    }
}
