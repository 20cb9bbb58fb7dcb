/*
 * Bit flags for what changed on a listing, combined with bitwise OR: PriceChange | StatusChange is
 * 0x240, and Unknown, 0, means no bits set.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Torbero.Domain.Models.RealEstate
{
    [Flags]
    public enum ListingEvent
    {
        Unknown = 0,
        BrokerChange = 0x1,
        LinkChange = 0x2,
        LocationChange = 0x4,
        OpenHouseChange = 0x8,
        OtherChange = 0x10,
        PhotoChange = 0x20,
        PriceChange = 0x40,
        RemarksChange = 0x80,
        ShortCodeChange = 0x100,
        StatusChange = 0x200,
        TitleChange = 0x400,
        PhotoProcessing = 0x100000,
        /// <summary>
        /// The highest flag an int can hold is 0x40000000; anything above needs a wider underlying
        /// type.
        /// </summary>
        NewListing = 0x10000000
        // NOTE: Increase bitmask type as needed
    }
}
