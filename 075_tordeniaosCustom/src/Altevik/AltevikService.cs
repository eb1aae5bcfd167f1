/*
 * Declares the Altevik upload calls: each of the seven takes one model, and only the picture info
 * and picture data uploads return their own file-specific result types.
 */
using System.ServiceModel;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Altevik
{
    public interface AltevikService
    {
        AltevikResult UploadParkingInfo(ParkingInfo model);

        AltevikResult UploadPassagesInfo(PassagesInfo model);

        AltevikResult UploadCarInOutInfo(CarInOutInfo model);

        AltevikFileInfoResult UploadPicInfo(PicInfo model);

        AltevikFileDataResult UploadPicData(PicData model);

        AltevikResult UploadParkingLot(ParkingLot model);

        AltevikResult UploadParkingHeart(ParkingHeart model);
    }
}
