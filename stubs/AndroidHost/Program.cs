// stubs/AndroidHost: the start. Runs the app on the stand-in platform, prints each screen as text
// and reads the user's commands from standard input (see AppHost.Usage); the end of input quits.
using System.Collections.Concurrent;
using Android.App;

namespace AndroidHost;

public static class Program
{
    private static TextWriter _screen;

    public static int Main(string[] args)
    {
        // Standard output shows the screens; the app's own console logging goes to standard error.
        _screen = Console.Out;
        Console.SetOut(Console.Error);
        AppHost.Configure();
        _screen.WriteLine("[AndroidHost] resources: " + HostRuntime.ResourcesPath);
        _screen.WriteLine("[AndroidHost] commands: " + AppHost.Usage);

        // Input arrives on its own thread; the main thread keeps running the app's queue meanwhile.
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        AppHost.Launch();
        var last = Print(null);
        while (!HostRuntime.Exited)
        {
            if (lines.TryTake(out var command, 50))
            {
                _screen.WriteLine("> " + command);
                try
                {
                    if (!AppHost.Execute(command)) break;
                }
                catch (Exception e) when (e is ArgumentException or InvalidOperationException or InvalidCastException or FormatException)
                {
                    _screen.WriteLine("! " + e.Message);
                }
                catch (Exception e)
                {
                    // The app's own handler threw: on a device the app would crash here.
                    _screen.WriteLine("! the app failed: " + e);
                }
                AppHost.Settle();
                last = Print(command.Trim() == "show" ? null : last);
            }
            else if (lines.IsCompleted) break;
            else if (HostRuntime.RunOne(0))
            {
                // Work that arrived later (a load finishing): show the screen again once it settles.
                AppHost.Settle();
                last = Print(last);
            }
        }
        if (HostRuntime.Exited) _screen.WriteLine("(the app has closed)");
        return 0;
    }

    /// <summary>Prints the screen unless it is the same as the last one printed.</summary>
    private static string Print(string last)
    {
        var screen = AppHost.Render();
        if (screen != last) { _screen.Write(screen); _screen.Flush(); }
        return screen;
    }
}
