// Part of stubs/PublicApi: the data file (data.json, see README.md) and the state kept in memory
// while the replacement runs: consumers with their passwords, tokens, sessions, leads, referrals.
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;

namespace PublicApi;

public sealed class Consumer
{
    public int Id;
    public string Email;
    public string Password;
    public bool Verified;
    public string VerifyCode, ResetCode;
    public JObject Profile;
    public readonly List<JObject> Favorites = new();
    public readonly List<JObject> Searches = new();
    public readonly List<JObject> Notifications = new();
    public readonly List<JObject> Devices = new();
}

public sealed record Referral(string Alias, string Os, string Ip, string UserAgent, DateTime Time)
{
    public bool Claimed { get; set; }
}

public sealed class Store
{
    public readonly JObject Data;
    public readonly List<JObject> Accounts;
    public readonly List<JObject> Listings;
    public readonly List<Consumer> Consumers = new();
    public readonly Dictionary<Guid, JObject> Sessions = new();
    public readonly Dictionary<string, (Consumer Consumer, DateTime Expires)> Tokens = new();
    public readonly List<JObject> Leads = new();
    public readonly List<Referral> Referrals = new();
    public readonly List<JObject> Installations = new();
    public string MinVersionOverride;
    private int _nextId = 7000;

    public Store(string dataFile)
    {
        Data = JObject.Parse(File.ReadAllText(dataFile));
        Accounts = Data["accounts"].Cast<JObject>().ToList();
        foreach (var a in Accounts)
        {
            if ((string)a["type"] == "User") a["name"] = $"{a["firstName"]} {a["lastName"]}";
            a["locationName"] = (string)Account((int?)a["officeId"] ?? -1)?["name"] ?? (string)a["name"];
        }
        Listings = Data["listings"].Cast<JObject>().Select(Expand).ToList();
        foreach (var c in Data["consumers"].Cast<JObject>())
        {
            var consumer = AddConsumer((string)c["email"], (string)c["password"], (int)c["id"]);
            consumer.Verified = (bool)c["verified"];
            consumer.Profile.Merge(c["profile"]);
        }
    }

    public int NextId() => Interlocked.Increment(ref _nextId);

    public JObject Account(int id) => Accounts.FirstOrDefault(a => (int)a["id"] == id);

    public JObject Account(string idOrAlias) => int.TryParse(idOrAlias, out var id)
        ? Account(id)
        : Accounts.FirstOrDefault(a => string.Equals((string)a["alias"], idOrAlias, StringComparison.OrdinalIgnoreCase));

    public JObject Listing(int id) => Listings.FirstOrDefault(l => (int)l["id"] == id);

    public Consumer ByEmail(string email) =>
        Consumers.FirstOrDefault(c => string.Equals(c.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));

    public Consumer AddConsumer(string email, string password, int id = 0)
    {
        var c = new Consumer
        {
            Id = id == 0 ? NextId() : id, Email = email.Trim(), Password = password,
            Profile = new JObject { ["phoneIsSms"] = true, ["rosterAccountId"] = null, ["settings"] = DefaultSettings() }
        };
        Consumers.Add(c);
        return c;
    }

    private static JObject DefaultSettings() => new()
    {
        ["notifyAllEnabled"] = true, ["notifyFavoritesEnabled"] = true, ["notifyFavoritesByEmail"] = true,
        ["notifyFavoritesBySms"] = false, ["notifyFavoritesByPushNotification"] = true
    };

    public string IssueToken(Consumer c)
    {
        var token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        Tokens[token] = (c, DateTime.UtcNow.AddDays(14));
        return token;
    }

    public Consumer ConsumerFor(string token) =>
        token != null && Tokens.TryGetValue(token, out var t) && t.Expires > DateTime.UtcNow ? t.Consumer : null;

    /// <summary>Turns a data-file listing into the listing the client reads, dates counted from now.</summary>
    private JObject Expand(JObject d)
    {
        var today = DateTime.UtcNow.Date;
        var status = (string)d["status"];
        var listed = (int)d["listedDaysAgo"];
        var statusAgo = (int?)d["statusDaysAgo"];
        var listDate = today.AddDays(-listed - (statusAgo ?? 0));
        var statusDate = statusAgo == null ? listDate : today.AddDays(-statusAgo.Value);
        var id = (int)d["id"];
        var price = (int)d["price"];
        var agent = Account((string)d["agent"]);
        var photos = Enumerable.Range(1, (int)d["photos"]).Select(n => $"{Data["photoBase"]}{id}-{n}.jpg").ToList();
        var gallery = new JArray(photos.Select((p, i) => new JObject
        {
            ["index"] = i, ["type"] = "Photo", ["photo"] = p, ["thumbnail"] = p.Replace(".jpg", "-t.jpg")
        }));
        if (d["tour"] != null)
            gallery.Add(new JObject { ["index"] = gallery.Count, ["type"] = "Matterport", ["matterport"] = d["tour"], ["title"] = "3D tour" });
        var typeName = (string)d["type"];
        var beds = (int)d["beds"];
        var city = (string)d["city"];
        var l = new JObject
        {
            ["id"] = id, ["shortCode"] = d["shortCode"], ["mlsListingId"] = d["mls"], ["price"] = price, ["listPrice"] = price,
            ["beds"] = beds, ["baths"] = d["baths"], ["sqft"] = (int)d["sqft"] == 0 ? null : d["sqft"], ["acreage"] = d["acres"],
            ["status"] = status, ["statusName"] = status == "OffMarket" ? "Off Market" : status,
            ["propertyType"] = typeName, ["yearBuilt"] = (int)d["year"] == 0 ? null : d["year"],
            ["listDate"] = listDate, ["updateDate"] = listDate, ["statusDate"] = statusDate,
            ["dom"] = status == "Active" ? 0 : (statusDate - listDate).Days, ["cDom"] = status == "Active" ? 0 : (statusDate - listDate).Days,
            ["location"] = new JObject { ["latitude"] = d["lat"], ["longitude"] = d["lng"] },
            ["address"] = new JObject { ["street"] = d["street"], ["city"] = city, ["state"] = "WA", ["zip"] = d["zip"], ["county"] = d["county"] },
            ["zip"] = d["zip"], ["showAddress"] = d["showAddress"] ?? 1, ["showMap"] = 1,
            ["garage"] = d["garage"] != null, ["garageSpaces"] = d["garage"] ?? 0, ["parkingSpaces"] = 0,
            ["bankOwned"] = d["bankOwned"] ?? false, ["hasView"] = d["view"] ?? false, ["waterfront"] = d["waterfront"] ?? false,
            ["hoaInfo"] = d["hoa"] == null ? null : new JObject { ["dues"] = d["hoa"] },
            ["communityId"] = d["communityId"],
            ["title"] = $"{(beds > 0 ? beds + " bed " : "")}{Words(typeName)} in {city}",
            ["publicRemarks"] = $"{Words(typeName)} in {city}, {d["sqft"]} sq ft on {d["acres"]} acres." + (d["view"] != null ? " Territorial and lake views." : "") + (d["waterfront"] != null ? " Private waterfront." : ""),
            ["courtesyOf"] = agent?["locationName"],
            ["mls"] = new JObject { ["name"] = Data["mls"]["name"], ["disclaimer"] = Data["mls"]["disclaimer"], ["icon"] = new JObject { ["target"] = Data["mls"]["icon"] } },
            ["schoolDistrict"] = new JObject { ["name"] = d["district"] },
            ["listingActivity"] = new JArray(new JObject { ["date"] = listDate, ["price"] = price, ["status"] = "Active", ["statusName"] = "Listed" }),
            ["features"] = new JObject
            {
                ["featureCategories"] = new JArray(new JObject
                {
                    ["name"] = "Interior",
                    ["featureGroups"] = new JArray(new JObject
                    {
                        ["name"] = "Rooms",
                        ["features"] = new JArray(new JObject { ["name"] = $"{beds} bedrooms" }, new JObject { ["name"] = $"{d["baths"]} bathrooms" })
                    })
                })
            },
            ["mainPhoto"] = new JObject { ["target"] = photos[0], ["thumbnail"] = photos[0].Replace(".jpg", "-t.jpg") },
            ["gallery"] = gallery, ["mediaCount"] = gallery.Count,
            ["torberoAccounts"] = agent == null ? new JArray() : new JArray(agent),
            ["favorite"] = null
        };
        if (d["openHouseInDays"] != null)
            l["showings"] = new JArray(new JObject
            {
                ["listingId"] = id, ["date"] = new DateTimeOffset(today.AddDays((int)d["openHouseInDays"]).AddHours(20), TimeSpan.Zero),
                ["duration"] = "02:00:00", ["description"] = "Open house"
            });
        return l;
    }

    private static string Words(string name) =>
        string.Concat(name.Select((ch, i) => i > 0 && char.IsUpper(ch) ? " " + char.ToLower(ch) : ch.ToString()));
}
