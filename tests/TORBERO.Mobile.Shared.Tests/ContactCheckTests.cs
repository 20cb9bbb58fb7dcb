using TORBERO.Mobile.Shared.Resources;
using Xunit;

namespace TORBERO.Mobile.Shared.Tests;

/// <summary>
/// The quick checks the contact form runs while the user types.
/// </summary>
public class ContactCheckTests
{
    [Fact]
    public void Quick_email_check_accepts_addresses_and_rejects_the_rest()
    {
        var contact = ControllerFactory.Instance.CreateContactController(EnvironmentType.Test);
        Assert.True(contact.QuickValidateEmail("jane.doe+home@mail.example.com"));
        Assert.True(contact.QuickValidateEmail(" jane@mail.example "));
        foreach (var bad in new[] { null, "", "jane", "jane@", "@mail.example", "jane@mail", "jane@mail.", "jane doe@mail.example", "a@b@mail.example" })
            Assert.False(contact.QuickValidateEmail(bad), bad);
    }

    [Fact]
    public void Quick_phone_check_accepts_ten_digit_numbers_and_rejects_the_rest()
    {
        var contact = ControllerFactory.Instance.CreateContactController(EnvironmentType.Test);
        foreach (var good in new[] { "4255550100", "425-555-0100", "(425) 555-0100", "425.555.0100", "+1 425 555 0100", "1-425-555-0100" })
            Assert.True(contact.QuickValidatePhone(good), good);
        foreach (var bad in new[] { null, "", "555-0100", "42555501000", "425-555-01OO", "phone" })
            Assert.False(contact.QuickValidatePhone(bad), bad);
    }
}
