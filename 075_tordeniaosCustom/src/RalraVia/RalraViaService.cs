/*
 * Declares a JSON-RPC-style WCF contract covering address and police-station lookups, villages,
 * persons, cards, vehicles, and entrance, parking, snap and alarm devices. Every method returns
 * JsonRpcResponse wrapping a per-call result type. Six methods lack [OperationContract] and so are
 * not published to WCF clients. Device-specific calls carry suffixes such as _Entrance or _Parking
 * because WCF needs a unique name for each operation.
 */
using System.ServiceModel;

namespace tordenia.os.Custom.RalraVia
{
    [ServiceContract]
    public interface RalraViaService
    {
        /// <summary>
        /// GetProvinceCode takes no argument; the city, district, street, police-station code and
        /// police-station info lookups each take a long code instead.
        /// </summary>
        [OperationContract]
        JsonRpcResponse<GetProvinceCodeResult> GetProvinceCode();

        [OperationContract]
        JsonRpcResponse<GetCityCodeResult> GetCityCode(long code);

        [OperationContract]
        JsonRpcResponse<GetDistrictCodeResult> GetDistrictCode(long code);

        [OperationContract]
        JsonRpcResponse<GetStreetCodeResult> GetStreetCode(long code);

        /// <summary>
        /// The only address lookup keyed by text: a name and its pinyin rather than a numeric code.
        /// </summary>
        [OperationContract]
        JsonRpcResponse<GetRoadCodeResult> GetRoadCode(string name, string pinyin);

        [OperationContract]
        JsonRpcResponse<GetPoliceStationCodeResult> GetPoliceStationCode(long code);

        [OperationContract]
        JsonRpcResponse<GetPoliceStationInfoResult> GetPoliceStationInfo(long code);

        [OperationContract]
        JsonRpcResponse<GetGisTypeResult> GetGisType();

        [OperationContract]
        JsonRpcResponse<GetSourceCodeResult> GetSourceCode();

        [OperationContract]
        JsonRpcResponse<Village.GetVillageListResult> GetVillageList();

        /// <summary>
        /// Takes pageSize and page like GetVillageHouse; the two differ only in their parent code
        /// and their last string argument.
        /// </summary>
        [OperationContract]
        JsonRpcResponse<Village.GetVillageBuildingResult> GetVillageBuilding(string villageCode, int pageSize, int page, string buildingNo);

        [OperationContract]
        JsonRpcResponse<Village.GetVillageHouseResult> GetVillageHouse(string buildingCode, int pageSize, int page, string floor);

        [OperationContract]
        JsonRpcResponse<Person.PersonCredentialTypeCodeResult> GetCredentialTypeCode();

        [OperationContract]
        JsonRpcResponse<Person.PersonValidateCredentialResult> ValidateCredential(string credentialNo);

        [OperationContract]
        JsonRpcResponse<Person.PersonEducationCodeResult> GetEducationCode();

        [OperationContract]
        JsonRpcResponse<Person.PersonMaritalStatusResult> GetMaritalStatus();

        [OperationContract]
        JsonRpcResponse<Person.PersonNationCodeResult> GetNationCode();

        [OperationContract]
        JsonRpcResponse<Person.PeopleTypeCodeResult> GetPeopleTypeCode();

        /// <summary>
        /// Not marked [OperationContract], so this lookup is callable only through the interface
        /// in-process.
        /// </summary>
        JsonRpcResponse<Person.PersonHouseGetResult> GetPersonHouse(Person.PersonHouseGetData data);

        [OperationContract]
        JsonRpcResponse<Person.PersonUpdateResult> UpdatePerson(string id, Person.PersonData persomInfo);

        [OperationContract]
        JsonRpcResponse<string> BindingHouse(BindingHouseData val);

        /// <summary>
        /// The object type argument leaves the shape of the returned person data untyped in the
        /// contract.
        /// </summary>
        [OperationContract]
        JsonRpcResponse<Person.PersonGetInfoResult<object>> PersonGetInfo(Person.PersonGetInfoParam parameter);

        [OperationContract]
        JsonRpcResponse<Card.CardTypeCodeResult> GetCardTypeCode();

        [OperationContract]
        JsonRpcResponse<string> UpdateCard(string id, Card.CardUpdateData val);

        [OperationContract]
        JsonRpcResponse<Person.PersonCertifiedTypeCodeResult> GetCertifiedTypeCode();

        [OperationContract]
        JsonRpcResponse<Entrance.EntranceEventCodeResult> GetEventCode_Entrance();

        [OperationContract]
        JsonRpcResponse<Entrance.EntrancePersonTypeCodeResult> GetPersonTypeCode();

        [OperationContract]
        JsonRpcResponse<string> UpdateHeart_Entrance(Entrance.EntranceUpdateHeartData val);

        /// <summary>
        /// The event picture travels as a separate string next to the event data; AddEvent_Snap
        /// uses the same shape and result type.
        /// </summary>
        [OperationContract]
        JsonRpcResponse<BaseAddEventResult> AddEvent_Entrance(Entrance.EntranceAddEventData eventData, string eventPicData);

        /// <summary>
        /// Not a WCF operation; it returns the same Card.CardTypeCodeResult type as
        /// GetCardTypeCode.
        /// </summary>
        JsonRpcResponse<Card.CardTypeCodeResult> GetCarTypeCode();

        /// <summary>
        /// This and GetPlateColorCode are in-process only, since neither carries
        /// [OperationContract].
        /// </summary>
        JsonRpcResponse<Car.CarPlateTypeCodeResult> GetPlateTypeCode();

        JsonRpcResponse<Car.CarPlateColorCodeResult> GetPlateColorCode();

        [OperationContract]
        JsonRpcResponse<string> UpdatePlate(Car.CarUpdatePlateData val);

        JsonRpcResponse<Parking.ParkingEventCodeResult> GetEventCode_Parking();

        [OperationContract]
        JsonRpcResponse<string> UpdateHeart_Parking(Parking.ParkingUpdateHeartData val);

        /// <summary>
        /// Unlike the entrance and snap events, parking events take no picture string and return a
        /// plain string.
        /// </summary>
        [OperationContract]
        JsonRpcResponse<string> AddEvent_Parking(Parking.ParkingAddEventData eventData);

        /// <summary>
        /// Also in-process only; it has no [OperationContract].
        /// </summary>
        JsonRpcResponse<Snap.SnapTypeCodeResult> GetSnapTypeCode();

        [OperationContract]
        JsonRpcResponse<BaseAddEventResult> AddEvent_Snap(Snap.SnapAddEventData param, string eventPicData);

        [OperationContract]
        JsonRpcResponse<string> UpdateHeart_Snap(Snap.SnapUpdateHeartData val);

        [OperationContract]
        JsonRpcResponse<Snap.SnapGetEventResult> GetEvent_Snap(long eventId);

        [OperationContract]
        JsonRpcResponse<Snap.SnapGetDeviceListResult> GetDeviceList_Snap();

        [OperationContract]
        JsonRpcResponse<Alarm.AlarmSystemCodeResult> GetSystemCode_Alarm();

        [OperationContract]
        JsonRpcResponse<Alarm.AlarmEventCodeResult> GetEventCode_Alarm();

        [OperationContract]
        JsonRpcResponse<string> UpdateHeart_Alarm(Alarm.AlarmUpdateHeartData val);

        /// <summary>
        /// AddEvent_Alarm2 and AddEvent_Alarm take the same argument and differ only in return
        /// type; C# cannot overload on return type alone, so the two need separate names.
        /// </summary>
        [OperationContract]
        JsonRpcResponse<Alarm.AlarmAddEventDataResult> AddEvent_Alarm2(Alarm.AlarmAddEventData val);

        [OperationContract]
        JsonRpcResponse<string> AddEvent_Alarm(Alarm.AlarmAddEventData val);
    }
}
