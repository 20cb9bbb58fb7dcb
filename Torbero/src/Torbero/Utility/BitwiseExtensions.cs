/*
 * Tests and edits single bits of an int. A bit index becomes the mask 1 << index, and each test
 * compares the value before and after setting or clearing that bit.
 */
namespace Torbero.Utility {
    public static class BitwiseExtensions {
        public static bool BitIsOn(this int value, int bitIndex) {
            var mask = value.BitOn(bitIndex);
            // If setting the bit changes nothing, it was already on: 5 (binary 101) with index 2
            // stays 5.
            return mask == value;
        }

        public static bool BitIsOff(this int value, int bitIndex) {
            var mask = value.BitOff(bitIndex);
            return mask == value;
        }

        public static int BitOn(this int value, int bitIndex) {
            var mask = BitMask(bitIndex);
            return value | mask;
        }

        public static int BitOff(this int value, int bitIndex) {
            var mask = BitMask(bitIndex);
            return value & ~mask;
        }

        public static int BitFlip(this int value, int bitIndex) {
            var flippedOn = value.BitOn(bitIndex);
            // Setting the bit changed the value, so it was off; otherwise it was on and gets
            // cleared.
            if (flippedOn != value) {
                return flippedOn;
            }
            return value.BitOff(bitIndex);
        }

        public static int BitMask(this int value) {
            // C# uses only the low five bits of the shift count, so index 32 acts as 0 and index
            // 31 gives the sign bit.
            return 1 << value;
        }
    }
}
