using System;
using System.Runtime.InteropServices;

namespace Capture.Interface
{
    /// <summary>
    /// Represents the header that is provided on each call to save the screen in our chosen format to memory
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ImageDataHeader
    {
        /// <summary>
        /// The width of the native screen capture image
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Width;
        /// <summary>
        /// The height of the native screen capture image
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Height;
        /// <summary>
        /// The pixel format of the native screen capture image
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 PixelFormat;
        /// <summary>
        /// The pitch of the native screen capture image
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Pitch;
        /// <summary>
        /// Whether colours in the native screen capture image are to be replaced
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool ReplaceColors;
    }
}
