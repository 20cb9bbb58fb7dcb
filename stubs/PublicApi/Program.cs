// stubs/PublicApi: a small working replacement of the outside services the client library calls
// (the public API, the polygon service and SendGrid's e-mail validation), which these machines
// cannot reach. It serves them on plain HTTP at --urls and, on the same port, answers CONNECT
// host:443 for the hosts the code names, so an unchanged client reaches it through HTTPS_PROXY
// with SSL_CERT_FILE set to the certificate authority written to --ca-file. See README.md.
using System.Text.RegularExpressions;

namespace PublicApi;

public static class Program
{
    public static void Main(string[] args) => Build(args).Run();

    /// <summary>Options: --urls (default http://127.0.0.1:5080), --ca-file (default torbero-ca.pem
    /// beside the binary), --data (default data.json beside the binary), --min-app-version
    /// (overrides the data file's minimum app version for every OS).</summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.AddFilter("Microsoft", LogLevel.Warning);
        if (string.IsNullOrEmpty(builder.Configuration["urls"])) builder.WebHost.UseUrls("http://127.0.0.1:5080");

        var ca = new CertAuthority();
        var caFile = builder.Configuration["ca-file"] ?? Path.Combine(AppContext.BaseDirectory, "torbero-ca.pem");
        File.WriteAllText(caFile, ca.Pem);
        builder.WebHost.ConfigureKestrel(k => k.ConfigureEndpointDefaults(listen => listen.Use(next => c => Tunnel.Run(c, next, ca))));

        var store = new Store(builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data.json"))
        {
            MinVersionOverride = builder.Configuration["min-app-version"]
        };
        builder.Services.AddSingleton(store);
        builder.Services.AddSingleton(ca);

        var app = builder.Build();
        // The client writes some paths with a double slash (validation//email).
        app.Use((c, next) =>
        {
            if (c.Request.Path.Value?.Contains("//") == true) c.Request.Path = Regex.Replace(c.Request.Path.Value, "/{2,}", "/");
            return next();
        });
        app.UseRouting();
        Api.Map(app, store);
        app.Lifetime.ApplicationStarted.Register(() =>
            Console.WriteLine($"[PublicApi] listening on {string.Join(", ", app.Urls)}; CA certificate in {caFile}"));
        return app;
    }
}
