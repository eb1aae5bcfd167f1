/*
 * Declares the remote-call contract for WZHY devices: every member takes the device IP first and
 * returns a WZHYResult, and most also take the device password. Warning 1591 (missing XML doc
 * comments) is switched off here and restored after the interface, so the undocumented members
 * build without warnings.
 */
#pragma warning disable 1591

namespace TordeNia.CardSystem.Server.Communicate.WZHY
{
    /// <summary>
    /// WZHY设备远程调用
    /// </summary>
    public interface IWZHYService
    {
        WZHYResult DeviceLogin(string ip, string pwd);

        WZHYResult GetDeviceParameter(string ip, string pwd);

        WZHYResult SetDeviceParameter(string ip, string pwd, WZHYDeviceParameter deviceParameter);

        WZHYResult SetDeviceReboot(string ip, string pwd, WZHYDeviceReboot deviceReboot);

        WZHYResult SetDeviceRemoteOpen(string ip, string pwd);

        WZHYResult GetDeviceSnapPicture(string ip, string pwd);

        WZHYResult GetDeviceSnapFace(string ip, string pwd);

        WZHYResult SetDeviceNetwork(string ip, string pwd, WZHYDeviceNetwork network);

        WZHYResult GetDeviceTime(string ip, string pwd);
        
        WZHYResult SetDeviceTime(string ip, string pwd, WZHYTime time);
        
        WZHYResult GetDeviceIcidNumber(string ip, string pwd);
        
        WZHYResult RestoreDeviceDefaultParameter(string ip, string pwd);
        
        /// <summary>
        /// Unlike most members, this takes no password. The same holds for SetIdentifyCallBck and
        /// both SetDeviceTimeAccessGroups overloads.
        /// </summary>
        WZHYResult AddDeviceWhiteList(string ip, WZHYDeviceWhiteList whiteList);
        
        WZHYResult DeleteDeviceWhiteList(string ip, string pwd, WZHYDelete deleteDeviceWhiteList);
        
        WZHYResult DeleteDeviceAllWhiteList(string ip, string pwd);
        
        WZHYResult GetAllDeviceIdWhiteList(string ip, string pwd);
        
        WZHYResult CheckFacePicture(string ip, string pwd, WZHYCheckFacePicture picture);
        
        WZHYResult GetDeviceWhiteListDetailByIdNum(string ip, string pwd, WZHYDeviceWhiteListDetailByIdNumData whiteListDetailByIdNumData);
        
        WZHYResult GetDeviceLog(string ip, string pwd, WZHYDeviceLog deviceLog);
        
        WZHYResult SetIdentifyCallBck(string ip, WZHYSetIdentifyCallBck callBck);

        WZHYResult SetDeviceTimeAccessGroups(string ip, WZHYDeviceTimeAccessGroups timeAccessGroups);
        /// <summary>
        /// Overloads the previous member and is chosen by argument type: pass a
        /// WZHYDeviceAccessSpecialTimeGroup here, or a WZHYDeviceTimeAccessGroups above.
        /// </summary>
        WZHYResult SetDeviceTimeAccessGroups(string ip, WZHYDeviceAccessSpecialTimeGroup specialTimeGroup);

    }
}

#pragma warning restore 1591
