// Stand-in for the video detection camera SDK's result structures (a device SDK that can't be had here):
// the structures 061 marshals, with no member that the code reads.
using System.Runtime.InteropServices;

namespace BELRANOR.Packages.CardSystem.Rendania
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ICE_VLPR_OUTPUT_S
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ICE_VBR_RESULT_S
    {
    }
}
