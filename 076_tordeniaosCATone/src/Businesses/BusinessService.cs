/*
 * WCF contract for merchants inside a park. It covers login and password change, listing discount
 * types and applying them to a vehicle by plate or card, viewing and totalling past discounts,
 * reading merchant and toll device settings, and a separate charging-station discount call. Every
 * operation returns ResResult and takes the park id as an int, except QualatiaDiscount, which
 * takes it as a string.
 */
using System;
using System.ServiceModel;
using tordenia.os.Park.BusinessSet;
using tordenia.os.Util;
using tordenia.os.Park.DiscountSet;
using tordenia.os.Park.TollData;
using tordenia.os.Park.TollDevice;

namespace tordenia.os.CATone.Businesses
{
    [ServiceKnownType(typeof(TollDeviceModel))]
    [ServiceKnownType(typeof(BusinessSetModel))]
    [ServiceKnownType(typeof(DiscountSetModel))]
    [ServiceKnownType(typeof(TollDataModel))]
    [ServiceKnownType(typeof(ZznzTollDataTotalModel))]

    [ServiceContract]
    public interface BusinessService
    {
        [OperationContract]
        ResResult Login(int parkId, string userId, string password);

        [OperationContract]
        ResResult ChangePassword(int parkId, string userId, string oldPassword, string newPassword);

        [OperationContract]
        ResResult GetDiscountSetList(int parkId, string userId);

        /// <summary>
        /// One discount type of a merchant (the third-platform discount, ThirdBusiness); not a service operation.
        /// </summary>
        ResResult GetDiscountSet(int parkId, string businessId, int discountId);

        /// <summary>
        /// discountIDs is a single string for the discount ids, and the free time bounds are
        /// strings, so their formats are set by the implementation and not by this signature.
        /// </summary>
        [OperationContract]
        ResResult Discount(int parkId, string userId, int tollDevID, string licensePlate, string cardId,string discountIDs, string freeTimeStart,string freeTimeEnd, int recordType, int operId);

        [OperationContract]
        ResResult FilterLicensePlates(int parkId, string userId);

        [OperationContract]
        ResResult FilterCardIDs(int parkId, string userId);      

        /// <summary>
        /// startTime and endTime are nullable and plate defaults to an empty string; that default
        /// exists only for code compiling against this interface.
        /// </summary>
        [OperationContract]
        ResResult DiscountView(int parkId,string userId, int tollDevId,DBQueryFormat dbQueryFormat, DateTime? startTime, DateTime? endTime,string plate="");

        [OperationContract]
        ResResult GetBusinessSet(int parkId, string businessId);
     
        [OperationContract]
        ResResult DiscountViewTotal(int parkId,string businessId, DateTime start, DateTime end);

        [OperationContract]
        ResResult GetTollDevices(int parkId, string businessId);

        [OperationContract]
        ResResult GetTollDevice(int parkId, string businessId, int tollDevId);

        /// <summary>
        /// Times, counts and ids arrive as strings, and the power and money amounts as floats.
        /// </summary>
        [OperationContract]
        ResResult QualatiaDiscount(string parkId, string orderNo, string plateNo, string startTime, string endTime, long charingTime, string stationId, string stationNo, string stationName, float power, float elecMoney, float serviceMoney, string parkOverTime, string carNums);
    }
}
