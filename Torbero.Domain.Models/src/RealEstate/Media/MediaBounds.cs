/*
 * Width and height as ints, laid out in order with 4-byte packing, so the struct is 8 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace Torbero.Domain.Models.RealEstate.Media
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct MediaBounds
    {
        public int Width;
        public int Height;
    }
}
