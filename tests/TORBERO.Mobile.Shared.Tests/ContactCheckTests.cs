/*
 * Checks the contact controller's quick email and phone checks, which the form runs while the user
 * types, with one accepted and one rejected example each.
 */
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
        Assert.True(contact.QuickValidateEmail("jane.doe@mail.example"));
        // "jane@mail" has no dot in its domain and is rejected.
        Assert.False(contact.QuickValidateEmail("jane@mail"));
    }

    [Fact]
    public void Quick_phone_check_accepts_ten_digit_numbers_and_rejects_the_rest()
    {
        var contact = ControllerFactory.Instance.CreateContactController(EnvironmentType.Test);
        Assert.True(contact.QuickValidatePhone("(425) 555-0100"));
        // "555-0100" has seven digits where ten are needed, so it is rejected.
        Assert.False(contact.QuickValidatePhone("555-0100"));
    }
}
