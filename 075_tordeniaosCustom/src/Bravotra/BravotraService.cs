/*
 * Declares the Bravotra upload contract. The Upload operations share one shape: a name string plus
 * a list of request records of one kind, such as park, lane, device, car-lot, owner, passage,
 * charge or payment data. The final group takes a single request object, for car, visitor and lock
 * audits, blacklist handling, cost queries, cost payment and car entry. Every operation returns a
 * BravotraResult.
 */
using tordenia.os.Util;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Custom.Bravotra
{
    public interface BravotraService
    {
        /// <summary>
        /// The first batch upload; each batch call sends a whole list, so many rows of one kind
        /// travel in a single request.
        /// </summary>
        BravotraResult UploadParkInfo(string name, List<BravotraParkInfoReq> req);
        BravotraResult UploadLaneInfo(string name, List<BravotraLaneInfoReq> req);
        BravotraResult UploadDeviceInfo(string name, List<BravotraDeviceInfoReq> req);
        BravotraResult UploadDeviceStatus(string name, List<BravotraDeviceStatusReq> req);
        BravotraResult UploadCarLotList(string name, List<BravotraCarLotReq> req);
        BravotraResult UploadCarLotCount(string name, List<BravotraCarLotCountReq> req);
        BravotraResult UploadCarOwers(string name, List<BravotraCarOwerReq> req);
        BravotraResult UploadCertificatesReg(string name, List<BravotraCertificateRegReq> req);
        BravotraResult UploadLockCarList(string name, List<BravotraLockCarReq> req);
        BravotraResult UploadShiftChangeList(string name, List<BravotraShiftChangeReq> req);
        BravotraResult UploadCarInList(string name, List<BravotraCarInReq> req);
        BravotraResult UploadCarOutList(string name, List<BravotraCarOutReq> req);
        BravotraResult UploadChargeList(string name, List<BravotraChargeReq> req);
        BravotraResult UploadCertificatesPub(string name, List<BravotraCertificatePubReq> req);
        BravotraResult UploadGateOpenStatistics(string name, List<BravotraGateOpenReq> req);
        BravotraResult UploadGroundSenseList(string name, List<BravotraGroundSenseReq> req);
        BravotraResult UploadFactoryRela(string name, List<BravotraFactoryReq> req);
        BravotraResult UploadCardPaymentList(string name, List<BravotraPaymentReq> req);
        /// <summary>
        /// From here on, each operation takes one request object and no name argument.
        /// </summary>
        BravotraResult SetCarAud(BravotraCardAudReq req);
        BravotraResult SetVisitorAud(BravotraVisitorAudReq req);
        BravotraResult BravotraBlacklistManagement(BravotraBlackListReq bravotraBlack);
        BravotraResult SetLockAud(BravotraLockAudReq req);
        BravotraResult SetCostInfo(BravotraCostInfoReq req);
        BravotraResult SetCostPay(BravotraCostPayReq req);
        BravotraResult SetCarIn(BravotraInCarReq req);
    }

}
