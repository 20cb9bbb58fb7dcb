// Stand-in for Microsoft.Maui.Devices (DeviceInfo, DevicePlatform): the device's part.
// The served Microsoft.Maui.Essentials throws NotImplementedInReferenceAssemblyException for these
// on plain net10.0, so they are written here with only the members the client library calls.
// The stand-in device is an Android phone.
namespace Microsoft.Maui.Devices
{
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string _name;

        private DevicePlatform(string name) => _name = name;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => string.Equals(_name, other._name, StringComparison.Ordinal);

        public override string ToString() => _name ?? string.Empty;
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static string Manufacturer => "Generic";

        public static string Model => "Android stand-in";

        public static string VersionString => "14";
    }
}
