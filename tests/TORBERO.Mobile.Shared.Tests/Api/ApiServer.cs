/*
 * Hosts the PublicApi stub in this process for a test collection. The constructor picks a free
 * loopback port, builds and starts the app, takes its Store from dependency injection, reads the
 * CA file the app was told to use, and routes all WebRequest traffic through the stub as a proxy.
 * Certificates that chain to that CA are accepted. Tests create consumers under a lock on the
 * Store, which the running server shares. Dispose puts back the global proxy and validation
 * callback and stops the app.
 */
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using PublicApi;
using TORBERO.Mobile.Shared.Interfaces;
using Xunit;

namespace TORBERO.Mobile.Shared.Tests.Api;

/// <summary>
/// Tests in the "PublicApi" collection share one ApiServer instance and run against the same Store.
/// </summary>
[CollectionDefinition("PublicApi")]
public class PublicApiCollection : ICollectionFixture<ApiServer>
{
}

/// <summary>
/// Starts stubs/PublicApi in this process on a free loopback port and points the unchanged clients
/// at it as the app's run does: through its HTTPS proxy entry, trusting its certificate authority.
/// </summary>
public sealed class ApiServer : IDisposable
{
    /// <summary>
    /// Every consumer made here shares this password. Buyer is the address of a seeded account.
    /// </summary>
    public const string Buyer = "buyer@mail.example", Password = "Welcome1";

    private readonly WebApplication _app;
    /// <summary>
    /// The process-wide proxy is saved at construction so Dispose can restore it.
    /// </summary>
    private readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;

    public Store Store { get; }
    public string Url { get; }

    public ApiServer()
    {
        // Port 0 makes the OS pick a free port. The listener is stopped only to release it for the
        // app.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // The path is named after the port, and the app receives it as --ca-file.
        var caFile = Path.Combine(Path.GetTempPath(), $"torbero-ca-{port}.pem");
        _app = PublicApi.Program.Build(new[] { "--urls", $"http://127.0.0.1:{port}", "--ca-file", caFile });
        _app.Start();
        Store = _app.Services.GetRequiredService<Store>();
        Url = $"http://127.0.0.1:{port}";

        // The CA is read only after Start, from the file given to the app.
        var ca = X509Certificate2.CreateFromPem(File.ReadAllText(caFile));
        // The second argument is bypassOnLocal. Every client request then goes to the stub as its
        // proxy.
        WebRequest.DefaultWebProxy = new WebProxy(Url, true);
        ServicePointManager.ServerCertificateValidationCallback = (_, cert, _, errors) =>
        {
            // Certificates that already validate are accepted. Otherwise only chain errors are
            // tolerated, and only if the chain builds to the stub's CA. Name mismatches are
            // rejected.
            if (errors == SslPolicyErrors.None) return true;
            using var chain = new X509Chain();
            chain.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
            chain.ChainPolicy.CustomTrustStore.Add(ca);
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            return errors == SslPolicyErrors.RemoteCertificateChainErrors && chain.Build(new X509Certificate2(cert));
        };
    }

    /// <summary>A new verified consumer on the server (optionally with an agent of their own).</summary>
    public string NewConsumer(int agentId = 0)
    {
        // The GUID gives each consumer a distinct email, so tests cannot collide on an account.
        var email = $"u{Guid.NewGuid():N}@mail.example";
        lock (Store)
        {
            var consumer = Store.AddConsumer(email, Password);
            consumer.Verified = true;
            // An agentId of 0 means the consumer has no agent of their own.
            if (agentId != 0) consumer.Profile["rosterAccountId"] = agentId;
        }
        return email;
    }

    /// <summary>A verified consumer made on the server, signed in through the library.</summary>
    public async Task<Consumer> SignInNew(IPropertyTrackerController tracker, int agentId = 2001)
    {
        Consumer consumer;
        lock (Store)
        {
            consumer = Store.AddConsumer($"u{Guid.NewGuid():N}@mail.example", Password);
            consumer.Verified = true;
            consumer.Profile["firstName"] = "Robin";
            // By default the consumer's agent is roster account 2001.
            consumer.Profile["rosterAccountId"] = agentId;
        }
        Assert.True((await tracker.Login(consumer.Email, Password)).Succeeded);
        return consumer;
    }

    /// <summary>The newest session the server opened.</summary>
    public Newtonsoft.Json.Linq.JObject LastSession()
    {
        // This picks the session with the latest "created" time.
        lock (Store) return Store.Sessions.Values.OrderBy(s => (DateTime)s["created"]).Last();
    }

    public static async Task Until(Func<bool> done)
    {
        // Up to 100 polls 50 ms apart, about five seconds in total, then the final check fails the
        // test if the condition is still false.
        for (var i = 0; i < 100 && !done(); i++) await Task.Delay(50);
        Assert.True(done());
    }

    public void Dispose()
    {
        // The proxy and validation callback are process-wide, so they are reset before the app
        // stops.
        WebRequest.DefaultWebProxy = _oldProxy;
        ServicePointManager.ServerCertificateValidationCallback = null;
        _app.StopAsync().GetAwaiter().GetResult();
    }
}
