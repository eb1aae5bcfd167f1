/*
 * Declares the storage operations for a car park's booking configuration: fetch and delete by area
 * id, and add and update by model.
 */
using tordenia.os.Park.Booking;

namespace tordenia.os.CATone.Area
{
    public interface ParkBookingConfigDao
    {

        BookingConfigModel GetParkBookingConfig(int areaId);

        int AddParkBookingConfig(BookingConfigModel bookingConfig);

        int UpdateParkBookingConfig(BookingConfigModel bookingConfig);

        int DeleteParkBookingConfig(int areaId);
    }
}
