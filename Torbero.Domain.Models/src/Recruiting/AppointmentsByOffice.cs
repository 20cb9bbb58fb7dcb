/*
 * Holds recruiting appointment counts for one office and reporting user, split into experienced
 * and new sources that share one set of counters in an abstract base. Each ToString calls its base
 * first, so the output starts with the runtime type name. Nested sources print their own
 * multi-line text inline.
 */
using System.Text;

namespace Torbero.Domain.Models.Recruiting;

public class AppointmentsByOffice : Identifiable<int>
{
  public int OfficeId { get; set; }

  public int ReportingUserId { get; set; }

  public int Contacts { get; set; }

  public int SignedOn { get; set; }

  /// <summary>
  /// Both sources start as empty instances, so their counters can be read without a null check, and
  /// every count starts at zero.
  /// </summary>
  public AppointmentSourceExperienced SourceExperienced { get; set; } = new AppointmentSourceExperienced();

  public AppointmentSourceNew SourceNew { get; set; } = new AppointmentSourceNew();

  /// <summary>
  /// base.ToString already ends with a newline and AppendLine adds another, which leaves an empty
  /// line after the base block; the same happens after each interpolated nested source.
  /// </summary>
  public override string ToString()
  {
    var str = new StringBuilder();
    str.AppendLine(base.ToString());
    str.AppendLine($"{nameof(this.Id)}: {this.Id}");
    str.AppendLine($"{nameof(this.OfficeId)}: {this.OfficeId}");
    str.AppendLine($"{nameof(this.ReportingUserId)}: {this.ReportingUserId}");
    str.AppendLine($"{nameof(this.Contacts)}: {this.Contacts}");
    str.AppendLine($"{nameof(this.SignedOn)}: {this.SignedOn}");
    str.AppendLine($"{nameof(SourceExperienced)}: {this.SourceExperienced}");
    str.AppendLine($"{nameof(SourceNew)}: {this.SourceNew}");

    return str.ToString();
  }
}

/// <summary>
/// Counters for new recruits, adding two categories to the shared base counters.
/// </summary>
public class AppointmentSourceNew : AppointmentSourceBase
{
  public int BrokerClass { get; set; }

  public int CareerNight { get; set; }

  public override string ToString()
  {
    var str = new StringBuilder();
    str.AppendLine(base.ToString());
    str.AppendLine($"{nameof(this.BrokerClass)}: {this.BrokerClass}");
    str.AppendLine($"{nameof(this.CareerNight)}: {this.CareerNight}");

    return str.ToString();
  }
}

/// <summary>
/// Counters for experienced recruits; its ToString lists Affiliate and Returning after the base
/// counters.
/// </summary>
public class AppointmentSourceExperienced : AppointmentSourceBase
{
  public int Affiliate { get; set; }

  public int Returning { get; set; }

  public int TwentyFive { get; set; }

  public override string ToString()
  {
    var str = new StringBuilder();
    str.AppendLine(base.ToString());
    str.AppendLine($"{nameof(this.Affiliate)}: {this.Affiliate}");
    str.AppendLine($"{nameof(this.Returning)}: {this.Returning}");

    return str.ToString();
  }
}

/// <summary>
/// Abstract, so only the new and experienced variants can be created; Total is stored as set and is
/// not computed from the other counters.
/// </summary>
public abstract class AppointmentSourceBase
{
  public int Craigslist { get; set; }

  public int TorberoWebsite { get; set; }

  public int OfficeLeader { get; set; }

  public int Referral { get; set; }

  public int Reputation { get; set; }

  public int Tidemark { get; set; }

  public int Total { get; set; }

  public int WalkIn { get; set; }

  public override string ToString()
  {
    var str = new StringBuilder();
    // In this base class base.ToString is object's, so it yields the full type name of the
    // concrete subclass.
    str.AppendLine(base.ToString());
    str.AppendLine($"{nameof(this.Craigslist)}: {this.Craigslist}");
    str.AppendLine($"{nameof(this.TorberoWebsite)}: {this.TorberoWebsite}");
    str.AppendLine($"{nameof(this.OfficeLeader)}: {this.OfficeLeader}");
    str.AppendLine($"{nameof(this.Referral)}: {this.Referral}");
    str.AppendLine($"{nameof(this.Reputation)}: {this.Reputation}");
    str.AppendLine($"{nameof(this.Tidemark)}: {this.Tidemark}");
    str.AppendLine($"{nameof(this.Total)}: {this.Total}");
    str.AppendLine($"{nameof(this.WalkIn)}: {this.WalkIn}");

    return str.ToString();
  }
}
