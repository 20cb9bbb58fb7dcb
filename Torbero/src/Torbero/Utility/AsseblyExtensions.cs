/*
 * Reads an assembly's embedded manifest resource into a list of bytes. A null assembly, a blank
 * name or an unknown resource each yield an empty sequence.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Torbero.Utility {
    public static class AsseblyExtensions {
        public static IEnumerable<byte> LoadResourceAsBytes(this Assembly value, string resourceName) {
            if (value == null) {
                return new byte[0];
            }

            if (string.IsNullOrWhiteSpace(resourceName)) {
                return new byte[0];
            }

            var byteList = new List<byte>();

            using (var stream = value.GetManifestResourceStream(resourceName)) {
                // GetManifestResourceStream returns null when no resource has that name.
                if (stream == null) return byteList;

                // Reads one byte per call until ReadByte signals end of stream with -1.
                while (stream.CanRead) {
                    var nextByte = stream.ReadByte();
                    if (nextByte == -1) break;

                    byteList.Add(System.Convert.ToByte(nextByte));
                }
            }

            return byteList;
        }
    }
}
