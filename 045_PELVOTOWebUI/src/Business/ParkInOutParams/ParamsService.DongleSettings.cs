/*
 * Reads the settings stored on the dongle, copies its blank, user and password values into the
 * system parameters, and saves them. Nothing is written when no dongle info is read.
 */
using System.Web;
using TordeNia.CardSystem.Server.Dog;
using PELVOTO.Parameters;
using PELVOTO.DeviceDeploy;
using PELVOTO.Charge;
using PELVOTO.Charge.Default;
using ALROREN.Center.Comm;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.Entity;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Business.ParkInOutParams
{
    /// <summary>
    /// Summary description for ParamsService
    /// </summary>
    public partial class ParamsService : Base.DefaultService
    {
        //获取狗
        private void SaveKey()
        {
            // A null result means no dongle data was read, so the stored parameters are left as
            // they were.
            DogInfo dogInfo= DogHelper.ReadDogInfo();
            if (dogInfo == null)
            { }
            else
            {
                try
                {
                    // Only these four values are set on a new parameters object before Save. Any
                    // exception thrown from here through Save is caught, so the caller gets no
                    // error.
                    Parameters.SystemParameters sparas = new Parameters.SystemParameters();
                    sparas.AllowBlank = dogInfo.AllowBlank;
                    sparas.AllowUser = dogInfo.AllowUser;
                    sparas.UserPsw = dogInfo.UserPsw;
                    sparas.InitPsw = dogInfo.InitPsw;
                    sparas.Save();
                }
                catch { }
            }
        }
    }
}
