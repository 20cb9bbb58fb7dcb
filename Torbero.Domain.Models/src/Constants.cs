/*
 * Shared constants: two app ids and search price bounds of 0 and 2,100,000,000, which fits below
 * int.MaxValue (2,147,483,647).
 */
namespace Torbero.Domain.Models
{
    public static class Constants
    {
        public const int IPadAppId = 467003288;
        public const int IPhoneAppId = 466970465;

        public struct SearchCriteria
        {
            public static int MinPrice { get; } = 0;
            public static int MaxPrice { get; } = 2100000000;
        }
    }
}
