/*
 * Checks that ImageDataHeader marshals to 17 bytes with no padding: four 32-bit integers at
 * offsets 0, 4, 8 and 12, then ReplaceColors as one byte at offset 16.
 */
using System;
using System.Runtime.InteropServices;
using Capture.Interface;
using Xunit;

namespace Capture.Tests
{
    public class ImageDataHeaderTests
    {
        [Fact]
        public void MarshalsToSeventeenPackedBytes()
        {
            var header = new ImageDataHeader { Width = 640, Height = 480, PixelFormat = 21, Pitch = 2560, ReplaceColors = true };
            int size = Marshal.SizeOf(typeof(ImageDataHeader));
            Assert.Equal(17, size);
            IntPtr memory = Marshal.AllocHGlobal(size);
            // The struct is copied into unmanaged memory so its raw byte layout can be read back.
            Marshal.StructureToPtr(header, memory, false);
            var bytes = new byte[size];
            Marshal.Copy(memory, bytes, 0, size);
            Marshal.FreeHGlobal(memory);
            Assert.Equal(640, BitConverter.ToInt32(bytes, 0));
            Assert.Equal(480, BitConverter.ToInt32(bytes, 4));
            Assert.Equal(21, BitConverter.ToInt32(bytes, 8));
            Assert.Equal(2560, BitConverter.ToInt32(bytes, 12));
            // True marshals as the single byte 1.
            Assert.Equal(1, bytes[16]);
        }
    }
}
