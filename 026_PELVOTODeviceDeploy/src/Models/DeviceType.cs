namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// Device type ids of the device tree (Pub_DeviceType.DeviceTypeID) named in code; card readers
    /// are the type 2200 nodes the node repository hangs under their PC's workstation.
    /// </summary>
    public enum DeviceType
    {
        Reader = 2200
    }
}
