/*
 * Declares a struct that mirrors a native picture record: a 128-character file name, a native
 * pointer, plate info and two fixed-length text blocks.
 */
using System;
using BELRANOR.Packages.CardSystem.Rendania;
using System.Runtime.InteropServices;

namespace BELRANOR.Util.VideoSensors
{
    public struct ICE_VDC_PICTRUE_INFO_S
    {
        /// <summary>
        /// ByValTStr stores the string inline as a fixed character array, so the SizeConst values
        /// and the field order set the native layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string cFileName;
        public IntPtr pstVbrResult;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 232)]
        public string data;
        public ICE_VLPR_OUTPUT_S stPlateInfo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string data2;
    }
}
