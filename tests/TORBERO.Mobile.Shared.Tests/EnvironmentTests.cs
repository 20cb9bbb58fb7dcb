/*
 * Checks how DataManager and StartupSetupController choose and change the API address. The tests
 * cover the default environment, the Other environment's custom address, proxy settings, and a
 * handshake that can move the client to a new address. Other reads its address from the CustomAPI
 * preference, so Other() writes that preference before building the manager. The local addresses
 * point at free ports with nothing listening, except in the handshake test, which serves replies
 * from an HttpListener.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using TORBERO.Mobile.Shared.Controllers;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Resources;
using Xunit;

namespace TORBERO.Mobile.Shared.Tests;

/// <summary>
/// How the library picks its server: environment, address, custom address, proxy, handshake.
/// </summary>
public class EnvironmentTests
{
    private const string ProdUrl = "https://public-api.prod.example";

    /// <summary>
    /// A DataManager for the Other environment, whose address is the CustomAPI preference.
    /// </summary>
    private static DataManager Other(string customApiUrl)
    {
        // The preference must be set first, because the new DataManager reads it.
        new PreferenceHandler().CustomApiUrl = customApiUrl;
        return new DataManager(EnvironmentType.Other);
    }

    private static string LocalUrl(int port) => $"http://127.0.0.1:{port}/";

    /// <summary>
    /// The port is released at once. The addresses built from it only need to be well formed, and
    /// nothing answers there.
    /// </summary>
    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    [Fact]
    public void Default_environment_reuses_the_last_one_asked_for()
    {
        var factory = ControllerFactory.Instance;
        // Asking for Test once makes it the environment used by the no-argument call and by
        // EnvironmentType.Default.
        Assert.Equal(EnvironmentType.Test, factory.CreateStartupSetupController(EnvironmentType.Test).EnvironmentSelected);
        Assert.Equal(EnvironmentType.Test, factory.CreateStartupSetupController().EnvironmentSelected);
        Assert.Equal(EnvironmentType.Test, factory.CreateStartupSetupController(EnvironmentType.Default).EnvironmentSelected);
    }

    [Fact]
    public void Address_choice_follows_the_environment_and_the_custom_address()
    {
        // Empty address (Test, or Other with an empty custom address): the in-process TestServiceClient,
        // which has no address.
        Assert.Null(new DataManager(EnvironmentType.Test).ApiHandler.ApiUrl);
        Assert.Null(Other("").ApiHandler.ApiUrl);
        // Other takes the custom address; one that is not absolute http(s) falls back to production.
        var local = LocalUrl(FreePort()) + "api/";
        Assert.Equal(local, Other(local).ApiHandler.ApiUrl);
        Assert.Equal(ProdUrl, Other("ftp://files.example/").ApiHandler.ApiUrl);
        Assert.Equal(ProdUrl, Other("not an address").ApiHandler.ApiUrl);
    }

    [Fact]
    public void Custom_address_is_saved_always_but_moves_the_live_client_only_under_Other()
    {
        // Under Other, setting CustomApiUrl also moves the live client, so CurrentApiUrl equals
        // the new address.
        var other = new StartupSetupController(Other(LocalUrl(FreePort())));
        var moved = LocalUrl(FreePort()) + "v2/";
        other.CustomApiUrl = moved;
        Assert.Equal(moved, other.CurrentApiUrl);

        // Under Test the address is only saved to preferences. The live client keeps its null
        // address.
        var test = new StartupSetupController(new DataManager(EnvironmentType.Test));
        var waiting = LocalUrl(FreePort());
        test.CustomApiUrl = waiting;
        Assert.Null(test.CurrentApiUrl);
        Assert.Equal(waiting, new PreferenceHandler().CustomApiUrl);

        // No validation: a bad address is saved, then the live client refuses it.
        Assert.Throws<UriFormatException>(() => other.CustomApiUrl = "not an address");
        // The bad value is stored even though the client threw, and the live address is still the
        // last good one.
        Assert.Equal("not an address", other.CustomApiUrl);
        Assert.Equal(moved, other.CurrentApiUrl);
    }

    [Fact]
    public void ApplyProxy_saves_host_and_port_then_sets_the_live_proxy()
    {
        var manager = Other(LocalUrl(FreePort()));
        var setup = new StartupSetupController(manager);

        // An empty host leaves no live proxy at all.
        setup.ApplyProxy("", "3128");
        Assert.Null(manager.ApiHandler.Proxy);

        setup.ApplyProxy("proxy.local", "3128");
        var proxy = Assert.IsType<WebProxy>(manager.ApiHandler.Proxy);
        Assert.Equal(new Uri("http://proxy.local:3128/"), proxy.Address);
        Assert.Equal(("proxy.local", "3128"), (setup.ProxyHost, setup.ProxyPort));

        // The host is saved before the port is parsed; the live proxy stays.
        Assert.Throws<FormatException>(() => setup.ApplyProxy("other.local", "abc"));
        // The new host was saved but the old port kept, because parsing "abc" threw.
        Assert.Equal(("other.local", "3128"), (setup.ProxyHost, setup.ProxyPort));
        Assert.Same(proxy, manager.ApiHandler.Proxy);

        // RemoveProxy clears only the live proxy.
        setup.RemoveProxy();
        Assert.Null(manager.ApiHandler.Proxy);
        Assert.Equal("other.local", setup.ProxyHost);
    }

    [Fact]
    public async Task Handshake_reply_sets_the_launch_message_and_moves_the_client_to_its_address()
    {
        var baseUrl = LocalUrl(FreePort());
        var moved = baseUrl + "moved/";
        using var listener = new HttpListener();
        listener.Prefixes.Add(baseUrl);
        listener.Start();
        // A background loop answers /handshake with JSON naming the moved address and a message,
        // and every other path with 404.
        _ = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                var handshake = context.Request.Url!.AbsolutePath.EndsWith("/handshake");
                var body = Encoding.UTF8.GetBytes(handshake
                    ? $"{{\"url\":\"{moved}\",\"message\":\"Welcome back\"}}"
                    : "");
                context.Response.StatusCode = handshake ? 200 : 404;
                context.Response.ContentType = "application/json";
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            }
        });

        var manager = Other(baseUrl);
        // Awaiting Initialization waits for the handshake to finish before its effects are
        // checked.
        await manager.Initialization;

        // The handshake's message becomes the launch message, and its url replaces the client's
        // address.
        Assert.Equal("Welcome back", new MainController(manager).LaunchMessage);
        Assert.Equal(moved, manager.ApiHandler.ApiUrl);
    }
}
