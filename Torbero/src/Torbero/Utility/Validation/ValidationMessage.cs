/*
 * Constant user-facing texts for email validation outcomes; ToMessage returns several of them
 * unchanged, so its result can be compared against these constants directly.
 */
namespace Torbero.Utility.Validation
{
    public static class ValidationMessage
    {
        public const string EmailDuplicate = "Duplicate email found";
        public const string EmailUndeliverable = "Email failed deliverability check";
        public const string EmailInvalid = "Email is invalid";
        public const string EmailUnableToValidate = "Unable to validate email";
        public const string EmailSuggestion = "Email failed deliverability check. Suggestion: ";
    }
}
