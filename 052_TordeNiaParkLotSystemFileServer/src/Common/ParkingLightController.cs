// The file server's parking-light lookup (written for this build from SetParkingLightStatus, its one caller): where a light sits
// (controller address and light address, from its probe's node and place) and whether it may be switched (none of its spaces taken).
using System.Linq;
using TordeNia.CardSystem.Function;
using TordeNia.ParkLotSystem.Server.Services;

namespace TordeNia.ParkLotSystem.Common
{
    /// <summary>Light states a client sets (0 green/free and 1 red/full as ParkingLight keeps them; 3 off).</summary>
    public enum EnumLightStatus
    {
        Green = 0,
        Red = 1,
        Off = 3,
    }

    /// <summary>Colour codes sent to the controller (0 green, 1 red, 2 yellow; any other code switches the light off).</summary>
    public enum EnumParkingLightColor
    {
        Green = 0,
        Red = 1,
        Yellow = 2,
        Off = 3,
    }

    /// <summary>A parking light's place on its controller.</summary>
    public class PLS_ParkLotLedLightInfo
    {
        public string ParkingLightNo { get; set; }
        /// <summary>The controller's address, as a number in text.</summary>
        public string ControllerNo { get; set; }
        /// <summary>The light's address on the controller (its probe place), as a number in text.</summary>
        public string AddressNo { get; set; }
    }

    public class PLS_ParkingLightController
    {
        /// <summary>The light's controller and address, or null when the light or its probe's node is unknown.</summary>
        public PLS_ParkLotLedLightInfo GetModel(string parkingLightNo)
        {
            var ds = DbHelperMSSQL.Query("select b.NodePlace,c.NodeIP,d.SwitchIP from PLS_ParkingLightInfo a join PLS_ProbeInfo b on a.ProbeNo=b.ProbeNo join PLS_NodeInfo c on b.NodeNo=c.NodeNo left join PLS_SwitchInfo d on c.SwitchNo=d.SwitchNo where a.ParkingLightNo=@No",
                new System.Data.SqlClient.SqlParameter("@No", parkingLightNo ?? ""));
            var row = ds.Tables[0].Rows.Cast<System.Data.DataRow>().FirstOrDefault();
            if (row == null) return null;
            return new PLS_ParkLotLedLightInfo
            {
                ParkingLightNo = parkingLightNo,
                ControllerNo = DataCreateService.GetControllerAddress(row["SwitchIP"] as string, row["NodeIP"] as string).ToString(),
                AddressNo = row["NodePlace"].ToString(),
            };
        }
    }

    public class DataLibrary
    {
        /// <summary>The light, when none of the spaces bound to it is taken (status 1 or 4); null when a car holds one.</summary>
        public static PLS_ParkLotLedLightInfo GetModelIfAlarm(PLS_ParkLotLedLightInfo light)
        {
            object taken = DbHelperMSSQL.GetSingle("select count(1) from PLS_ParkLotLight a join PLS_ParkLotStatus b on a.ParkLotNo=b.ParkLotNo where a.ParkingLightNo=@No and b.Status in (1,4)",
                new System.Data.SqlClient.SqlParameter("@No", light.ParkingLightNo ?? ""));
            return taken != null && System.Convert.ToInt32(taken) > 0 ? null : light;
        }
    }
}
