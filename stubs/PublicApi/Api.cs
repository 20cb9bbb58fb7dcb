// Part of stubs/PublicApi: the routes the client library calls, doing the work on
// the data file and the state in Store.
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace PublicApi;

public static class Api
{
    private static readonly JsonSerializerSettings Settings = new()
    {
        ContractResolver = new CamelCasePropertyNamesContractResolver(), DateTimeZoneHandling = DateTimeZoneHandling.Utc
    };

    private static readonly string[] ListingTypes =
        { "SingleFamilyHome", "CondoOrTownhouse", "Land", "Commercial", "MultiFamily", "Manufactured", "BusinessOpportunity", "FarmAndRanch", "Other" };

    public static void Map(WebApplication app, Store s)
    {
        // --- app start: handshake, store branding, installation ---
        app.MapGet("mobile/OS/{os}/AppVersion/{**rest}", (HttpContext c, string os, string rest) =>
        {
            var parts = rest.Trim('/').Split('/');
            var version = parts.Length > 1 ? parts[0] : "";
            lock (s)
                return parts[^1].ToLowerInvariant() switch
                {
                    "handshake" => Handshake(s, os, version),
                    "appbranding" => StoreBranding(s, c, os, version),
                    _ => Results.NotFound()
                };
        });
        app.MapPost("mobile/OS/{os}/InstallId/{installId}", (string os, Guid installId, string userName) =>
        {
            lock (s)
            {
                var install = s.Installations.FirstOrDefault(i => (Guid)i["installId"] == installId);
                if (install == null) s.Installations.Add(install = new JObject { ["installId"] = installId, ["os"] = os });
                install["consumerId"] = s.ByEmail(userName)?.Id ?? 0;
                install["lastActive"] = DateTime.UtcNow;
                return Json(install);
            }
        });
        // A referral link a customer opens before installing; AppBranding later claims it.
        app.MapGet("referral/{alias}", (HttpContext c, string alias, string os) =>
        {
            lock (s)
            {
                if (s.Account(alias) == null) return Results.NotFound();
                s.Referrals.Add(new Referral(alias, os ?? "Android", Ip(c), c.Request.Headers.UserAgent, DateTime.UtcNow));
                return Results.Text($"Referral to {alias} recorded; install the app to continue.");
            }
        });

        // --- sessions and accounts ---
        app.MapPost("tracking/session", async (HttpContext c) =>
        {
            var form = await Form(c);
            lock (s)
            {
                if (!Guid.TryParse(form["ApiKeyId"], out var key) || s.Data["apiKeys"]?[key.ToString()] == null)
                    return Results.Unauthorized();
                var owner = (string)form["SiteOwner"];
                if (!string.IsNullOrEmpty(owner) && s.Account(owner) == null) owner = null;
                var session = new JObject
                {
                    ["id"] = Guid.NewGuid(), ["apiKeyId"] = key, ["created"] = DateTime.UtcNow, ["ip"] = Ip(c),
                    ["siteHost"] = (string)form["SiteHost"], ["siteOwner"] = owner, ["userAgent"] = (string)form["UserAgent"],
                    ["softBrandingId"] = owner == null ? (string)form["SoftBrandingId"] ?? "1" : null,
                    ["consumerId"] = Me(c, s)?.Id
                };
                s.Sessions[(Guid)session["id"]] = session;
                return Json(session);
            }
        });
        app.MapPost("Token", async (HttpContext c) =>
        {
            var form = await Form(c);
            lock (s)
            {
                if (form["grant_type"] != "password") return Json(new { error = "unsupported_grant_type" }, 400);
                var consumer = s.ByEmail(form["username"]);
                if (consumer == null || consumer.Password != form["password"])
                    return Json(new JObject { ["error"] = "invalid_grant", ["error_description"] = "The user name or password is incorrect." }, 400);
                if (!consumer.Verified) return Json(new { error = "not_valid" }, 400);
                var token = s.IssueToken(consumer);
                var now = DateTime.UtcNow;
                return Json(new JObject
                {
                    ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = (int)TimeSpan.FromDays(14).TotalSeconds,
                    ["userName"] = consumer.Email, [".issued"] = now.ToString("R"), [".expires"] = now.AddDays(14).ToString("R")
                });
            }
        });
        app.MapPost("account", async (HttpContext c) =>
        {
            var form = await Form(c);
            string email = form["Email"], password = form["Password"];
            lock (s)
            {
                var errors = new JObject();
                if (Email.Score(email).Syntax == false)
                    errors["request.Email"] = new JArray("The Email field is not a valid e-mail address.");
                var rules = new List<string>();
                if ((password ?? "").Length < 6) rules.Add("Passwords must be at least 6 characters.");
                if (!(password ?? "").Any(char.IsDigit)) rules.Add("Passwords must have at least one digit ('0'-'9').");
                if (!(password ?? "").Any(char.IsLetter)) rules.Add("Passwords must have at least one letter.");
                if (rules.Count > 0) errors["request.Password"] = new JArray(rules);
                if (errors.Count == 0 && s.ByEmail(email) != null) errors["0"] = new JArray($"Email '{email}' is already taken.");
                if (errors.Count > 0) return Json(new JObject { ["message"] = "The request is invalid.", ["modelState"] = errors }, 400);
                var consumer = s.AddConsumer(email, password);
                consumer.VerifyCode = Guid.NewGuid().ToString("N");
                Console.WriteLine($"[PublicApi] verification link for {email}: {Base(c)}/account/verify?code={consumer.VerifyCode}");
                return Json(new { succeeded = true });
            }
        });
        app.MapGet("account/verify", (string code) =>
        {
            lock (s)
            {
                var consumer = s.Consumers.FirstOrDefault(x => code != null && x.VerifyCode == code);
                if (consumer == null) return Results.NotFound();
                consumer.Verified = true;
                consumer.VerifyCode = null;
                return Results.Text($"{consumer.Email} is verified; sign in from the app.");
            }
        });
        app.MapPost("account/reset-password", async (HttpContext c) =>
        {
            var body = await Body(c);
            var email = body?.Type == JTokenType.String ? (string)body : (string)Get(body as JObject, "email");
            lock (s)
            {
                var consumer = s.ByEmail(email);
                if (consumer == null) return Results.NotFound();
                consumer.ResetCode = Guid.NewGuid().ToString("N");
                Console.WriteLine($"[PublicApi] password reset requested for {consumer.Email}");
                return Json("Ok");
            }
        });
        app.MapGet("account/profile", (HttpContext c) =>
        {
            lock (s) return Me(c, s) is { } me ? Json(me.Profile) : Results.Unauthorized();
        });
        app.MapPut("account/profile", async (HttpContext c) =>
        {
            var body = await Body(c) as JObject;
            lock (s)
            {
                var me = Me(c, s);
                if (me == null) return Results.Unauthorized();
                if (body == null) return Results.BadRequest();
                var agentId = (int?)Get(body, "rosterAccountId");
                if (agentId != null && s.Account(agentId.Value) == null) return Json(new { message = "Unknown roster account" }, 400);
                me.Profile = body;
                return Json(me.Profile);
            }
        });
        app.MapGet("roster/{idOrAlias}", (string idOrAlias) =>
        {
            lock (s) return s.Account(idOrAlias) is { } a ? Json(a) : Results.NotFound();
        });
        app.MapGet("brokers/{alias}", (string alias) =>
        {
            lock (s)
            {
                var a = s.Account(alias);
                if (a == null || (string)a["type"] != "User") return Results.NotFound();
                var office = s.Account((int?)a["officeId"] ?? -1);
                var profile = (JObject)a.DeepClone();
                if (office != null)
                    profile["officeMembers"] = new JArray(new JObject { ["isPrimaryOffice"] = true, ["office"] = office });
                return Json(new JObject { ["office"] = office, ["profile"] = profile });
            }
        });

        // --- listings and map search ---
        app.MapGet("listings/detail/{id:int}", (HttpContext c, int id) =>
        {
            lock (s) return s.Listing(id) is { } l ? Json(WithFavorite(l, Me(c, s))) : Results.NotFound();
        });
        app.MapPost("listing-search/search", async (HttpContext c) =>
        {
            if (await Body(c) is not JObject criteria) return Json(new { Message = "The request is invalid." }, 400);
            lock (s)
            {
                var me = Me(c, s);
                var found = s.Listings.Where(l => Matches(s, criteria, l, me)).ToList();
                var max = (int?)Get(criteria, "MaxResults") ?? 500;
                if (max > 0 && found.Count > max)
                    return Json(new JObject
                    {
                        ["Message"] = JsonConvert.SerializeObject(new { Description = "Too many listings", Status = "TooManyResults", Count = found.Count })
                    }, 400);
                return Json(new JArray(found.Select(l => WithFavorite(l, me))));
            }
        });
        app.MapGet("offices", (HttpContext c) =>
        {
            var q = c.Request.Query;
            double? N(string k) => double.TryParse(q[k].ToString().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : null;
            var from = new Pt(N("lat") ?? 0, N("lng") ?? 0);
            double? south = N("bounds.southLatitude"), north = N("bounds.northLatitude"), west = N("bounds.westLongitude"), east = N("bounds.eastLongitude");
            lock (s)
                return Json(new JArray(s.Accounts.Where(a => (string)a["type"] == "Office")
                    .Select(a => (Office: a, At: new Pt((double)a["location"]["latitude"], (double)a["location"]["longitude"])))
                    .Where(o => south == null || (o.At.Lat >= south && o.At.Lat <= north && o.At.Lng >= west && o.At.Lng <= east))
                    .Select(o => (o.Office, Miles: Math.Round(Geo.Miles(from, o.At), 2)))
                    .OrderBy(o => o.Miles)
                    .Select(o => new JObject { ["distanceInMiles"] = o.Miles, ["office"] = o.Office })));
        });
        app.MapGet("search/autocomplete", (HttpContext c) =>
        {
            lock (s) return Json(Autocomplete(s, c.Request.Query));
        });
        app.MapGet("geography/schools/{id:int}", (int id) =>
        {
            lock (s)
            {
                var school = s.Data["schools"].FirstOrDefault(x => (int)x["id"] == id);
                if (school == null) return Results.NotFound();
                return Json(new JObject
                {
                    ["id"] = id, ["greatSchoolsId"] = school["greatSchoolsId"], ["name"] = school["name"], ["type"] = school["type"],
                    ["geoLocation"] = new JObject { ["latitude"] = school["lat"], ["longitude"] = school["lng"] },
                    ["greatSchoolsRating"] = school["rating"], ["districtName"] = school["districtName"],
                    ["greatSchoolsUrl"] = $"https://schools.realty.example/{school["greatSchoolsId"]}",
                    ["attendanceAreaGeom"] = Geography((JArray)school["ring"])
                });
            }
        });
        app.MapGet("geography/{placeId}", (string placeId) =>
        {
            lock (s) return Place(s, placeId) is { } p ? Json(Geography((JArray)p["ring"])) : Results.NotFound();
        });
        app.MapGet("community/{id:int}", (int id) =>
        {
            lock (s)
            {
                var community = s.Data["communities"].FirstOrDefault(x => (int)x["id"] == id);
                if (community == null) return Results.NotFound();
                return Json(new JObject
                {
                    ["id"] = id, ["name"] = community["name"], ["savedSearchId"] = 0, ["vimeoUrl"] = community["vimeoUrl"],
                    ["polygon"] = new JArray(Geo.Format(Ring((JArray)community["ring"])))
                });
            }
        });

        // --- favorites and saved searches (per consumer) ---
        app.MapPost("favorites", async (HttpContext c) =>
        {
            var body = await Body(c) as JObject;
            lock (s)
            {
                var me = Me(c, s);
                if (me == null) return Results.Unauthorized();
                var listingId = (int?)Get(body, "ListingId") ?? 0;
                if (s.Listing(listingId) == null) return Results.NotFound();
                var favorite = me.Favorites.FirstOrDefault(f => (int)f["listingId"] == listingId);
                if (favorite == null)
                    me.Favorites.Add(favorite = new JObject
                    {
                        ["id"] = s.NextId(), ["created"] = DateTime.UtcNow, ["listingId"] = listingId, ["consumerId"] = me.Id,
                        ["notes"] = (string)Get(body, "Notes") ?? "", ["rating"] = Get(body, "Rating")
                    });
                return Json(favorite);
            }
        });
        app.MapDelete("favorites/{listingId:int}", (HttpContext c, int listingId) =>
        {
            lock (s)
            {
                var me = Me(c, s);
                if (me == null) return Results.Unauthorized();
                return Json(me.Favorites.RemoveAll(f => (int)f["listingId"] == listingId) > 0);
            }
        });
        app.MapGet("favorites", (HttpContext c) =>
        {
            lock (s) return Me(c, s) is { } me ? Json(new JArray(me.Favorites)) : Results.Unauthorized();
        });
        app.MapGet("listings/favorites", (HttpContext c) =>
        {
            lock (s)
            {
                var me = Me(c, s);
                if (me == null) return Results.Unauthorized();
                return Json(new JArray(me.Favorites.Select(f => s.Listing((int)f["listingId"])).Where(l => l != null).Select(l => WithFavorite(l, me))));
            }
        });
        app.MapPost("searches", async (HttpContext c) =>
        {
            var body = await Body(c) as JObject;
            lock (s)
            {
                var me = Me(c, s);
                if (me == null) return Results.Unauthorized();
                if (body == null || string.IsNullOrWhiteSpace((string)Get(body, "Name"))) return Json(new { message = "A saved search needs a name." }, 400);
                var id = (int?)Get(body, "Id") ?? 0;
                var search = Normal(body);
                if (id == 0)
                {
                    search["id"] = s.NextId();
                    search["guid"] = Guid.NewGuid();
                    search["created"] = DateTime.UtcNow;
                }
                else
                {
                    var old = me.Searches.FirstOrDefault(x => (int)x["id"] == id);
                    if (old == null) return Results.NotFound();
                    search["guid"] = old["guid"];
                    search["created"] = old["created"];
                    me.Searches.Remove(old);
                }
                search["consumerId"] = me.Id;
                me.Searches.Add(search);
                return Json(search);
            }
        });
        app.MapGet("searches", (HttpContext c) =>
        {
            lock (s) return Me(c, s) is { } me ? Json(new JArray(me.Searches)) : Results.Unauthorized();
        });
        app.MapGet("searches/{id:int}", (HttpContext c, int id) =>
        {
            lock (s)
            {
                var me = Me(c, s);
                if (me == null) return Results.Unauthorized();
                return me.Searches.FirstOrDefault(x => (int)x["id"] == id) is { } found ? Json(found) : Results.NotFound();
            }
        });
        app.MapDelete("searches/{id:int}", (HttpContext c, int id) =>
        {
            lock (s)
            {
                var me = Me(c, s);
                if (me == null) return Results.Unauthorized();
                return Json(me.Searches.RemoveAll(x => (int)x["id"] == id) > 0);
            }
        });

        // --- push notifications ---
        app.MapPut("mobile/notification-registration", async (HttpContext c) =>
        {
            var body = await Body(c) as JObject;
            lock (s)
            {
                var me = Me(c, s);
                string deviceId = (string)Get(body, "DeviceId"), deviceToken = (string)Get(body, "DeviceToken");
                if (string.IsNullOrEmpty(deviceToken)) return Results.BadRequest();
                foreach (var other in s.Consumers) other.Devices.RemoveAll(d => (string)d["deviceId"] == deviceId || (string)d["deviceToken"] == deviceToken);
                var registration = new JObject
                {
                    ["id"] = s.NextId(), ["deviceId"] = deviceId, ["deviceToken"] = deviceToken, ["rosterUserId"] = me?.Id ?? 0,
                    ["endpointArn"] = $"arn:stand-in:push:{deviceId}"
                };
                me?.Devices.Add(registration);
                return Json(registration);
            }
        });
        app.MapPost("mobile/send-push-notification-request", async (HttpContext c) =>
        {
            var body = await Body(c) as JObject;
            lock (s)
            {
                var me = Me(c, s);
                if (me == null) return Results.Unauthorized();
                return PushRequest(s, me, body);
            }
        });
        app.MapGet("mobilenotifications/get-notifications", (HttpContext c) =>
        {
            lock (s)
            {
                var me = Me(c, s);
                if (me == null) return Results.Unauthorized();
                var since = DateTime.MinValue;
                var text = c.Request.Query["lastSyncDate"].ToString();
                // The client sends its local time in the invariant culture; this replacement runs beside it.
                if (text.Length > 0 && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out since))
                    since = since.ToUniversalTime();
                return Json(new JArray(me.Notifications.Where(n => (DateTime)n["createdUtc"] > since)));
            }
        });

        // --- contact requests (leads) and e-mail checks ---
        app.MapPost("message/information-request", async (HttpContext c) =>
        {
            var body = await Body(c) as JObject;
            lock (s)
            {
                var owner = (string)Session(c, s)?["siteOwner"];
                return Lead(s, body, s.Account(owner ?? "") ?? s.Account(300001053), null);
            }
        });
        app.MapPost("message/listing-information-request", async (HttpContext c) =>
        {
            var body = await Body(c) as JObject;
            lock (s)
            {
                var listing = s.Listing((int?)Get(body, "listingId") ?? 0);
                if (listing == null) return Results.NotFound();
                return Lead(s, body, (JObject)listing["torberoAccounts"].FirstOrDefault() ?? s.Account(300001053), listing);
            }
        });
        app.MapGet("validation/email", (string value) => Json(Email.Message(Email.Score(value)) ?? ""));
        // SendGrid's e-mail validation, as the utilities' EmailValidator calls it.
        app.MapPost("v3/validations/email", async (HttpContext c) =>
        {
            var auth = c.Request.Headers.Authorization.ToString();
            // Any non-empty Bearer value passes this check, so no key is ever tested; SendGrid
            // itself answers 401 unless the header carries a valid API key.
            if (!auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) || auth.Length <= 7) return Results.Unauthorized();
            var body = await Body(c) as JObject;
            if (body?["email"] == null) return Json(new { errors = new[] { new { field = "email", message = "email is required" } } }, 400);
            return Json(new JObject { ["result"] = Email.Result(Email.Score((string)body["email"]), (string)body["source"], Ip(c)) });
        });

        // --- polygon service ---
        app.MapPost("is_google_polygon_valid", async (HttpContext c) =>
        {
            var rings = (await Body(c) as JObject)?["Polygon"]?.Select(r => Geo.ParseRing((string)r)).ToList();
            if (rings == null || rings.Count == 0) return Json(new JObject { ["Valid"] = false, ["Debug"] = "No polygon given" });
            var problems = rings.Select((r, i) => Geo.Problem(r) is { } p ? $"ring {i}: {p}" : null).Where(p => p != null).ToList();
            return Json(new JObject
            {
                ["Valid"] = problems.Count == 0,
                ["Debug"] = problems.Count == 0 ? $"{rings.Sum(r => Geo.Open(r).Count)} points, no crossings" : string.Join("; ", problems)
            });
        });
        app.MapPost("optimize_google_polygon", async (HttpContext c) =>
        {
            var rings = (await Body(c) as JObject)?["Polygon"]?.Select(r => Geo.ParseRing((string)r)).ToList();
            if (rings == null || rings.Count == 0 || rings.Any(r => r == null)) return Results.BadRequest();
            var optimized = rings.Select(r => Geo.Optimize(r)).Where(r => r.Count >= 3).ToList();
            if (optimized.Count == 0) return Results.BadRequest();
            return Json(new JObject { ["Polygon"] = new JArray(optimized.Select(r => Geo.Format(r.Append(r[0])))) });
        });
    }

    private static IResult Handshake(Store s, string os, string version)
    {
        var policy = s.Data["appPolicy"]?[os] ?? s.Data["appPolicy"]?["Unknown"];
        var min = s.MinVersionOverride ?? (string)policy?["minVersion"] ?? "0";
        var force = Version.TryParse(version.Contains('.') ? version : version + ".0", out var sent) && sent < Version.Parse(min.Contains('.') ? min : min + ".0");
        var message = force ? $"Version {version} of the app is no longer supported. Please update to {min} or later." : (string)policy?["message"];
        return Json(new { url = (string)null, message, forceAppUpdate = force });
    }

    private static IResult StoreBranding(Store s, HttpContext c, string os, string version)
    {
        var ip = Ip(c);
        var ua = c.Request.Headers.UserAgent.ToString();
        var referral = s.Referrals.Where(r => !r.Claimed && string.Equals(r.Os, os, StringComparison.OrdinalIgnoreCase)
                                                && (r.Ip == ip || r.UserAgent == ua) && r.Time > DateTime.UtcNow.AddDays(-7))
            .OrderByDescending(r => r.Time).FirstOrDefault();
        if (referral == null) return Results.NotFound();
        referral.Claimed = true;
        return Json(new
        {
            brandingId = (string)s.Account(referral.Alias)["id"], brokerAlias = referral.Alias, osType = os == "iOS" ? 1 : os == "Android" ? 2 : 0,
            osVersion = version, userAgent = referral.UserAgent
        });
    }

    private static bool Matches(Store s, JObject q, JObject l, Consumer me)
    {
        bool Flag(string k) => (bool?)Get(q, k) ?? false;
        decimal Num(string k) => (decimal?)Get(q, k) ?? 0;
        decimal Val(string k) => (decimal?)l[k] ?? 0;
        var today = DateTime.UtcNow.Date;
        var status = (string)l["status"];
        var statusOk = status switch
        {
            "Active" => (bool?)Get(q, "Active") ?? true,
            "Pending" => Flag("Pending"),
            "Sold" => Flag("Sold") && (Num("SoldDays") <= 0 || (DateTime)l["statusDate"] >= today.AddDays(-(double)Num("SoldDays"))),
            _ => Flag("OffMarket")
        };
        if (!statusOk) return false;
        if (Num("ListingId") > 0 && Val("id") != Num("ListingId")) return false;
        var price = Val("price");
        if (price < Num("PriceFrom") || (Num("PriceTo") > 0 && Num("PriceTo") < 2100000000 && price > Num("PriceTo"))) return false;
        if (Val("beds") < Num("BedsFrom") || (Num("BedsTo") > 0 && Val("beds") > Num("BedsTo"))) return false;
        if (Val("baths") < Num("Baths")) return false;
        if (Val("sqft") < Num("SqftFrom") || (Num("SqftTo") > 0 && Val("sqft") > Num("SqftTo"))) return false;
        if (Val("acreage") < Num("AcresFrom") || (Num("AcresTo") > 0 && Val("acreage") > Num("AcresTo"))) return false;
        if (Val("garageSpaces") + Val("parkingSpaces") < Num("GarageOrParkingSpaces") || (Flag("Garage") && !(bool)l["garage"])) return false;
        if (Num("YearBuilt") > 0 && Val("yearBuilt") < Num("YearBuilt")) return false;
        var dom = status == "Active" ? (today - (DateTime)l["listDate"]).Days : (int)l["dom"];
        if (Num("DaysOnMarket") > 0 && dom > Num("DaysOnMarket")) return false;
        if (Get(q, "DbAddTimeFrom") is { Type: JTokenType.Date } addFrom && (DateTime)l["listDate"] < (DateTime)addFrom) return false;
        if (Get(q, "DbAddTimeTo") is { Type: JTokenType.Date } addTo && (DateTime)l["listDate"] > (DateTime)addTo) return false;

        var types = (Get(q, "PropTypes") as JArray)?.Select(t => (string)t).Where(ListingTypes.Contains).ToList();
        if (types is { Count: > 0 } && !types.Contains((string)l["propertyType"])) return false;
        foreach (var option in (Get(q, "Options") as JArray)?.Select(o => (string)o) ?? Enumerable.Empty<string>())
        {
            var ok = option switch
            {
                "Listing:Favorites" => me != null && me.Favorites.Any(f => (int)f["listingId"] == (int)l["id"]),
                "Listing:OpenHouse" => l["showings"] != null,
                "Listing:View" => (bool)l["hasView"],
                "Listing:Waterfront" => (bool)l["waterfront"],
                "Listing:BankedOwned" => (bool)l["bankOwned"],
                _ => true
            };
            if (!ok) return false;
        }

        var at = new Pt((double)l["location"]["latitude"], (double)l["location"]["longitude"]);
        if (!Flag("IgnoreBounds") && Num("NorthLatitude") != 0 && Num("SouthLatitude") != 0
            && ((double)Num("SouthLatitude") > at.Lat || at.Lat > (double)Num("NorthLatitude")
                || (double)Num("WestLongitude") > at.Lng || at.Lng > (double)Num("EastLongitude"))) return false;
        // The client's own rectangle of the first viewport (cached in its criteria) is not a
        // drawn shape: the bounds above already apply, so panning keeps working.
        var rings = (Get(q, "Polygon") as JArray)?.Select(r => Geo.ParseRing((string)r)).Where(r => r != null && !Geo.IsBoundsRectangle(r)).ToList();
        if (((bool?)Get(q, "RestrictToPolygon") ?? true) && rings is { Count: > 0 } && !rings.Any(r => Geo.Inside(r, at))) return false;
        if (Get(q, "PlaceId") is { Type: JTokenType.String } placeId && Place(s, (string)placeId) is { } place && !Geo.Inside(Ring((JArray)place["ring"]), at)) return false;
        if (Get(q, "GreatSchoolsId") is { Type: JTokenType.String } gsId
            && s.Data["schools"].FirstOrDefault(x => (string)x["greatSchoolsId"] == (string)gsId) is { } school && !Geo.Inside(Ring((JArray)school["ring"]), at)) return false;
        return true;
    }

    private static JArray Autocomplete(Store s, IQueryCollection q)
    {
        var input = q["input"].ToString().Trim();
        bool On(string k) => string.Equals(q[k], "true", StringComparison.OrdinalIgnoreCase);
        bool Hit(params string[] texts) => input.Length > 0 && texts.Any(t => t?.Contains(input, StringComparison.OrdinalIgnoreCase) == true);
        var result = new JArray();
        void Add(IEnumerable<JObject> items, int max = 5) { foreach (var i in items.Take(max)) result.Add(i); }
        JObject Item(string value, JObject data) => new() { ["value"] = value, ["data"] = data };

        if (On("places"))
            Add(s.Data["places"].Where(p => Hit((string)p["name"])).Select(p => Item((string)p["name"], new JObject { ["group"] = "Places", ["googlePlaceId"] = p["googlePlaceId"] })));
        if (On("listings"))
            Add(s.Listings.Where(l => Hit((string)l["address"]["street"], (string)l["address"]["city"], (string)l["address"]["zip"], (string)l["mlsListingId"], (string)l["shortCode"]))
                .Select(l => Item($"{l["address"]["street"]}, {l["address"]["city"]}, {l["address"]["state"]} {l["address"]["zip"]}", new JObject
                {
                    ["group"] = "Listings", ["id"] = l["id"], ["image"] = l["mainPhoto"]["target"],
                    ["address"] = $"{l["address"]["street"]}, {l["address"]["city"]}",
                    ["listing"] = new JObject
                    {
                        ["id"] = l["id"], ["latitude"] = l["location"]["latitude"], ["longitude"] = l["location"]["longitude"],
                        ["mlsListingId"] = l["mlsListingId"], ["shortCode"] = l["shortCode"]
                    }
                })));
        if (On("schools"))
            Add(s.Data["schools"].Where(x => Hit((string)x["name"])).Select(x => Item((string)x["name"], new JObject { ["group"] = "Schools", ["id"] = x["id"] })));
        // With no text, the agents and teams are listed to pick from (first-run agent choice).
        foreach (var (flag, type, group) in new[] { ("brokers", "User", "Brokers"), ("teams", "Team", "Teams"), ("offices", "Office", "Offices") })
            if (On(flag))
                Add(s.Accounts.Where(a => (string)a["type"] == type && (Hit((string)a["name"], (string)a["alias"]) || (input.Length == 0 && type != "Office")))
                    .Select(a => Item((string)a["name"], new JObject { ["group"] = group, ["id"] = a["id"], ["owner"] = a["alias"], ["image"] = a["imageUrl"] })),
                    input.Length == 0 ? 50 : 5);
        return result;
    }

    private static IResult PushRequest(Store s, Consumer me, JObject body)
    {
        var listingId = (int?)Get(body, "ListingId") ?? 0;
        var searchId = (int?)Get(body, "SavedSearchId") ?? 0;
        var events = (int?)Get(body, "ListingEvent") ?? 0;
        var listing = listingId > 0 ? s.Listing(listingId) : null;
        var search = searchId > 0 ? me.Searches.FirstOrDefault(x => (int)x["id"] == searchId) : null;
        if ((listingId > 0 && listing == null) || (searchId > 0 && search == null) || (listing == null && search == null))
            return Json(false, 404);
        var what = (events & 0x10000000) != 0 ? "New listing" : (events & 0x40) != 0 ? "Price change" : (events & 0x200) != 0 ? "Status change"
            : (events & 0x8) != 0 ? "Open house" : (events & 0x20) != 0 ? "New photos" : "Listing update";
        var data = new JObject();
        string title, text;
        if (listing != null)
        {
            var address = $"{listing["address"]["street"]}, {listing["address"]["city"]}";
            title = search == null ? what : $"{what}: {Get(search, "Name")}";
            text = $"{address} is {listing["statusName"]} at {((int)listing["price"]).ToString("C0", new CultureInfo("en-US"))}";
            data["listingId"] = listingId.ToString();
            data["thumbnailUrl"] = (string)listing["mainPhoto"]["target"];
        }
        else
        {
            var found = s.Listings.Where(l => Matches(s, (JObject)Get(search, "Criteria") ?? new JObject(), l, me)).Select(l => (int)l["id"]).Take(20).ToList();
            title = $"New results for {Get(search, "Name")}";
            text = $"{found.Count} listings match your saved search";
            data["listingIds"] = JsonConvert.SerializeObject(found);
        }
        if (search != null) data["savedSearchId"] = searchId.ToString();
        data["title"] = title;
        data["body"] = text;
        var notification = new JObject
        {
            ["id"] = s.NextId(), ["consumerId"] = me.Id, ["listingId"] = listingId, ["savedSearchId"] = searchId,
            ["deviceToken"] = (string)me.Devices.LastOrDefault()?["deviceToken"], ["createdUtc"] = DateTime.UtcNow,
            ["androidNotificationMessage"] = JsonConvert.SerializeObject(new JObject { ["data"] = data, ["notification"] = new JObject { ["title"] = title, ["body"] = text } }),
            ["iosNotificationMessager"] = JsonConvert.SerializeObject(new JObject { ["aps"] = new JObject { ["alert"] = text }, ["data"] = data })
        };
        me.Notifications.Add(notification);
        foreach (var device in me.Devices) Console.WriteLine($"[PublicApi] push to {device["deviceToken"]}: {title} - {text}");
        return Json(true);
    }

    private static IResult Lead(Store s, JObject body, JToken agent, JObject listing)
    {
        var email = (string)Get(body, "email");
        if (string.IsNullOrWhiteSpace((string)Get(body, "name")) || Email.Score(email).Syntax != true) return Json(false, 400);
        var lead = new JObject
        {
            ["id"] = s.NextId(), ["received"] = DateTime.UtcNow, ["agent"] = agent?["alias"], ["listingId"] = listing?["id"],
            ["name"] = Get(body, "name"), ["email"] = email, ["phone"] = Get(body, "phone"), ["sendSms"] = Get(body, "sendSms"),
            ["message"] = Get(body, "msg"), ["leadSource"] = Get(body, "leadSource"), ["scheduleTourDate"] = Get(body, "scheduleTourDate")
        };
        s.Leads.Add(lead);
        Console.WriteLine($"[PublicApi] lead {lead["id"]} for {lead["agent"]}: {lead["name"]} <{email}>");
        return Json(true);
    }

    private static JObject Place(Store s, string id) =>
        (JObject)s.Data["places"].FirstOrDefault(p => string.Equals((string)p["googlePlaceId"], id, StringComparison.OrdinalIgnoreCase));

    private static List<Pt> Ring(JArray lngLat) => lngLat.Select(p => new Pt((double)p[1], (double)p[0])).ToList();

    private static JObject Geography(JArray lngLat)
    {
        var ring = Ring(lngLat);
        JObject Pos(double lat, double lng) => new() { ["latitude"] = lat, ["longitude"] = lng };
        double n = ring.Max(p => p.Lat), so = ring.Min(p => p.Lat), e = ring.Max(p => p.Lng), w = ring.Min(p => p.Lng);
        return new JObject
        {
            ["center"] = Pos(Math.Round((n + so) / 2, 6), Math.Round((e + w) / 2, 6)),
            ["area"] = new JObject { ["type"] = "Feature", ["geometry"] = new JObject { ["type"] = "Polygon", ["coordinates"] = new JArray { lngLat.DeepClone() } } },
            ["bounds"] = new JObject { ["northEast"] = Pos(n, e), ["southWest"] = Pos(so, w) }
        };
    }

    private static JObject WithFavorite(JObject listing, Consumer me)
    {
        var copy = (JObject)listing.DeepClone();
        copy["favorite"] = me?.Favorites.FirstOrDefault(f => (int)f["listingId"] == (int)listing["id"]);
        return copy;
    }

    /// <summary>camelCase top-level names, so stored and sent objects read alike.</summary>
    private static JObject Normal(JObject o) =>
        new(o.Properties().Select(p => new JProperty(char.ToLowerInvariant(p.Name[0]) + p.Name[1..], p.Value)));

    private static JToken Get(JObject o, string name) => o?.GetValue(name, StringComparison.OrdinalIgnoreCase);

    private static Consumer Me(HttpContext c, Store s)
    {
        var auth = c.Request.Headers.Authorization.ToString();
        return auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? s.ConsumerFor(auth[7..].Trim()) : null;
    }

    /// <summary>The caller's session: the x-apisession header, or the Id parameter the client
    /// sends on other calls.</summary>
    private static JObject Session(HttpContext c, Store s)
    {
        var id = c.Request.Headers["x-apisession"].FirstOrDefault() ?? c.Request.Query["Id"].FirstOrDefault();
        return Guid.TryParse(id, out var g) && s.Sessions.TryGetValue(g, out var session) ? session : null;
    }

    private static string Ip(HttpContext c) => c.Connection.RemoteIpAddress?.ToString() ?? "";

    private static string Base(HttpContext c) =>
        (c.Features.Get<Microsoft.AspNetCore.Connections.Features.IConnectionItemsFeature>()?.Items.ContainsKey("tunnel-host") == true ? "https://" : "http://") + c.Request.Host;

    private static async Task<IFormCollection> Form(HttpContext c) =>
        c.Request.HasFormContentType ? await c.Request.ReadFormAsync() : new FormCollection(new());

    private static async Task<JToken> Body(HttpContext c)
    {
        var text = await new StreamReader(c.Request.Body).ReadToEndAsync();
        try { return string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text); }
        catch (JsonException) { return null; }
    }

    private static IResult Json(object value, int status = 200) =>
        Results.Content(JsonConvert.SerializeObject(value, Settings), "application/json; charset=utf-8", null, status);
}
