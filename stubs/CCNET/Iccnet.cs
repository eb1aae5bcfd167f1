// Stand-in for the CCNET bill-acceptor library as the kiosk (115/118) calls it: no acceptor is attached, so every
// command is answered "NOT CONNECTED" with empty data, and no bill is ever stacked.
using System;

namespace CCNET
{
    public enum Device { APEX12 }

    public enum CCNETCommand { RESET, POLL, Poll, ENABLE_BILL_TYPES, EnableBillTypes, SETCONFIGURATION, Stop, Cash_Inhibit, HOST_REQ_STATUS, HOST_REQ_INHIBIT }

    public enum CCNET_Sub_Command { NONE, Query, SETUP_REQUEST, B2 }

    public class Answer
    {
        public string Message { get; set; }
        public byte[] Data { get; set; }
    }

    public class Iccnet : IDisposable
    {
        public string PortName { get; private set; }
        public Device Device { get; private set; }

        public Iccnet(string portName, Device device)
        {
            PortName = portName;
            Device = device;
        }

        public Answer RunCommand(CCNETCommand command)
        {
            return RunCommand(command, new byte[0]);
        }

        public Answer RunCommand(CCNETCommand command, CCNET_Sub_Command sub)
        {
            return RunCommand(command, new byte[0]);
        }

        public Answer RunCommand(CCNETCommand command, byte[] data)
        {
            return new Answer { Message = "NOT CONNECTED", Data = new byte[2] };
        }

        public void Dispose() { }
    }
}
