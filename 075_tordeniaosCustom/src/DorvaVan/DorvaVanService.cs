/*
 * Declares a login returning BaseResponse, plus park info upload and modify, space info and
 * records, which all return DorvaVanResult.
 */
using System.ServiceModel;

namespace tordenia.os.Custom.DorvaVan
{
    [ServiceContract]
    public interface DorvaVanService
    {
        BaseResponse Login(DorvaVanLoginReq loginInfo);

        DorvaVanResult UpLoadParkInfo(DorvaVanParkInfoReq parkInfo);

        DorvaVanResult ModifyParkInfo(DorvaVanParkInfoReq parkInfo);

        DorvaVanResult UpLoadSpaceInfo(DorvaVanSpaceReq spaceInfo);

        DorvaVanResult UpLoadRecord(DorvavanRecordReq record);
    }
}
