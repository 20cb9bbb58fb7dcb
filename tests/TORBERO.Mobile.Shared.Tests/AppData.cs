using System.Runtime.CompilerServices;
using Xunit;

// The library keeps preferences, secure storage and its notification databases in one app data
// folder, shared by every test: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORBERO.Mobile.Shared.Tests;

internal static class AppData
{
    /// <summary>
    /// Points FileSystem.AppDataDirectory (the Essentials stand-in) at a fresh temp folder before
    /// any test runs.
    /// </summary>
    [ModuleInitializer]
    internal static void UseTempFolder()
    {
        var dir = Path.Combine(Path.GetTempPath(), "torbero-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("TORBERO_APP_DATA", dir);
    }
}
