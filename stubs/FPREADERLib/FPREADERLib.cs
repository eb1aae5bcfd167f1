// Stand-in for the fingerprint reader's COM type library FPREADERLib (a device SDK that can't be had here):
// the dispatch and event interfaces that 086 AxFPREADERLib calls, nothing more.
using System.Runtime.InteropServices;

namespace FPREADERLib
{
    [ComImport, Guid("0E1B2B3C-2C7A-4F4E-9A1B-6C0D8B1E7A01"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DFpreader
    {
        bool ConnectUsb();
        bool DisConnectUsb();
        bool GetVersion(ref int versionindex, ref string versionchar);
        bool OnoffLED(int onoff);
        bool DetectFinger();
        bool GetTemplet(int step);
        bool GetImage(string lPSZFileName);
        bool GetMergeChar(ref object dwEnrollData);
        bool GetMergeCharWithstring(ref string dwEnrollData);
        bool VerifyFinger(ref object dwEnrollData);
        bool VerifyFingerWithstring(ref string dwEnrollData);
        bool MatchTwoFinger(ref object dwEnrollData1, ref object dwEnrollData2);
        bool MatchTwoFingerWithstring(ref string dwEnrollData1, ref string dwEnrollData2);
        bool GetLastError(ref int dwErrorCode);
        bool DetectCard(ref int cardNum);
        bool SetMonitorMode(int timeout);
        bool GetMergeCharWithCloud(ref string dwEnrollData);
        bool VerifyFingerWithCloud(ref string dwEnrollData);
        bool MatchTwoFingerWithCloud(ref string dwEnrollData1, ref string dwEnrollData2);
        bool PlayVoice(int index);
    }

    [ComImport, Guid("0E1B2B3C-2C7A-4F4E-9A1B-6C0D8B1E7A02"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DFpreaderEvents
    {
    }
}
