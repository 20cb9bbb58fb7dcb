// Part of stubs/PublicApi: scores an e-mail address the way SendGrid's validation answers, without
// the network: syntax, mail-less reserved domains, disposable domains, role addresses and typos of
// common mail domains (one edit or swap away).
using System.Net.Mail;
using Newtonsoft.Json.Linq;

namespace PublicApi;

/// <summary>
/// Scores an address locally from its syntax and fixed lists of domains, role names and common mail
/// hosts; it makes no network lookups.
/// </summary>
public sealed record EmailScore(string Address, bool? Syntax, bool HasMx, bool Disposable, bool Role, string Suggestion, double Score)
{
    public string Verdict => Score >= 0.7 ? "Valid" : Score >= 0.3 ? "Risky" : "Invalid";
}

public static class Email
{
    private static readonly string[] NoMailTlds = { "invalid", "test", "localhost", "local" };
    private static readonly string[] Disposable = { "mailinator.com", "10minutemail.com", "guerrillamail.com", "yopmail.com", "trashmail.com", "tempmail.dev" };
    private static readonly string[] Roles = { "admin", "info", "sales", "support", "noreply", "no-reply", "postmaster", "webmaster", "contact", "office" };
    private static readonly string[] Common = { "gmail.com", "yahoo.com", "hotmail.com", "outlook.com", "icloud.com", "aol.com" };

    public static EmailScore Score(string address)
    {
        address = address?.Trim();
        var at = address?.LastIndexOf('@') ?? -1;
        var syntax = at > 0 && !address.Contains(' ') && MailAddress.TryCreate(address, out var parsed) && parsed.Address == address;
        var host = syntax ? address[(at + 1)..].ToLowerInvariant() : "";
        var tld = host.Contains('.') ? host[(host.LastIndexOf('.') + 1)..] : "";
        syntax = syntax && tld.Length >= 2 && tld.All(char.IsLetter);
        if (!syntax) return new EmailScore(address, false, false, false, false, null, 0);
        var local = address[..at].ToLowerInvariant();
        // Unlike SendGrid, which checks the domain's DNS records, this stub sets HasMx only from
        // the top-level domain list, so any other well-formed domain counts as having mail.
        var hasMx = !NoMailTlds.Contains(tld);
        var disposable = Disposable.Contains(host);
        var role = Roles.Contains(local);
        var near = Common.FirstOrDefault(d => d != host && Edits(d, host) == 1);
        var suggestion = near == null ? null : address[..at] + "@" + near;
        var score = !hasMx ? 0.02 : disposable ? 0.1 : suggestion != null ? 0.2 : role ? 0.45 : 0.92;
        return new EmailScore(address, true, hasMx, disposable, role, suggestion, score);
    }

    /// <summary>SendGrid's "result" object.</summary>
    public static JObject Result(EmailScore e, string source, string ip)
    {
        var at = e.Address?.LastIndexOf('@') ?? -1;
        return new JObject
        {
            ["email"] = e.Address, ["verdict"] = e.Verdict, ["score"] = e.Score,
            ["local"] = at > 0 ? e.Address[..at] : e.Address, ["host"] = at > 0 ? e.Address[(at + 1)..] : "",
            ["suggestion"] = e.Suggestion, ["source"] = source ?? "unknown", ["ip_address"] = ip,
            ["checks"] = new JObject
            {
                ["domain"] = new JObject
                {
                    ["has_valid_address_syntax"] = e.Syntax == true, ["has_mx_or_a_record"] = e.HasMx, ["is_suspected_disposable_address"] = e.Disposable
                },
                ["local_part"] = new JObject { ["is_suspected_role_address"] = e.Role },
                ["additional"] = new JObject { ["has_known_bounces"] = false, ["has_suspected_bounces"] = !e.HasMx }
            }
        };
    }

    /// <summary>The public API's check: null when the address may be used, else the reason.</summary>
    public static string Message(EmailScore e) =>
        e.Syntax != true ? "Email is invalid"
        : e.Suggestion != null ? "Email failed deliverability check. Suggestion: " + e.Suggestion
        : e.Score < 0.3 ? "Email failed deliverability check"
        : null;

    private static int Edits(string a, string b)
    {
        var d = new int[a.Length + 1, b.Length + 1];
        for (var i = 0; i <= a.Length; i++) d[i, 0] = i;
        for (var j = 0; j <= b.Length; j++) d[0, j] = j;
        for (var i = 1; i <= a.Length; i++)
        for (var j = 1; j <= b.Length; j++)
        {
            d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
            if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1]) d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + 1);
        }
        return d[a.Length, b.Length];
    }
}
