/*
 * Checks an email address first locally and then through the SendGrid email validation API over
 * RestSharp, and turns the answer into a score, a suggestion or a user message. Validate returns a
 * zero-score result with no network call for blank or badly formed input, throws
 * InvalidOperationException when the API refuses the key, and otherwise returns the deserialized
 * body. The snake_case classes mirror the JSON response so RestSharp can fill them by name.
 * ValidationExtension reads them, treating a null wrapper or result as a failed check.
 */
using System;
using System.Net;
using RestSharp;

namespace Torbero.Utility.Validation
{
    public class EmailValidator
    {
        /// <summary>
        /// Bearer token sent with every request; the constructor ensures it is not blank.
        /// </summary>
        private readonly string _validationKey;

        public EmailValidator(string sendgridValidationKey)
        {
            if (string.IsNullOrWhiteSpace(sendgridValidationKey))
            {
                throw new ArgumentException("missing sendgridValidationKey", nameof(sendgridValidationKey));
            }
            _validationKey = sendgridValidationKey;
        }

        /// <summary>
        /// A blank source becomes "unknown" so the request body always carries a value. Input such
        /// as "not-an-email" makes MailAddress throw FormatException and returns score 0 with no
        /// verdict, which ToMessage reports as EmailInvalid.
        /// </summary>
        public ValidationResult Validate(string emailAddress, string source = "unknown")
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                source = "unknown";
            }

            if (string.IsNullOrWhiteSpace(emailAddress))
            {
                return new ValidationResult
                {
                    result = new Result
                    {
                        email = emailAddress,
                        score = 0.0d,
                        source = source
                    }
                };
            }

            try
            {
                new System.Net.Mail.MailAddress(emailAddress);
            }
            catch (FormatException)
            {
                return new ValidationResult
                {
                    result = new Result
                    {
                        email = emailAddress,
                        score = 0.0d,
                        source = source
                    }
                };
            }

            var client = new RestClient("https://api.sendgrid.com/v3/validations/email");
            var request = new RestRequest(Method.POST);
            var authorizationHeader = $"Bearer {_validationKey}";
            request.AddHeader("authorization", authorizationHeader);
            // Sent as the raw JSON request body with email and source fields.
            request.AddParameter("application/json", $"{{\"email\":\"{emailAddress}\", \"source\": \"{source}\"}}", ParameterType.RequestBody);
            var response = client.Execute<ValidationResult>(request);
            // Only 401 and 403 throw; any other status returns whatever RestSharp put into Data,
            // and the extension methods below handle a null result.
            if (response.StatusCode == HttpStatusCode.Unauthorized ||
                response.StatusCode == HttpStatusCode.Forbidden)
            {
                throw new InvalidOperationException(
                    $"{response.StatusCode} using {nameof(_validationKey)}");
            }

            return response.Data;
        }
    }


    /// <summary>
    /// Property names are snake_case to match the JSON field names of the response, so
    /// deserialization maps them by name.
    /// </summary>
    public class Domain
    {
        public bool has_valid_address_syntax { get; set; }

        public bool has_mx_or_a_record { get; set; }

        public bool is_suspected_disposable_address { get; set; }
    }

    public class LocalPart
    {
        public bool is_suspected_role_address { get; set; }
    }

    public class Additional
    {
        public bool has_known_bounces { get; set; }

        public bool has_suspected_bounces { get; set; }
    }

    public class Checks
    {
        public Domain domain { get; set; }

        public LocalPart local_part { get; set; }

        public Additional additional { get; set; }
    }

    /// <summary>
    /// Score 0 is also what Validate sets for input it rejects locally; ToMessage compares verdict
    /// against "invalid" ignoring case.
    /// </summary>
    public class Result
    {
        public string email { get; set; }

        public string verdict { get; set; }

        public double score { get; set; }

        public string local { get; set; }

        public string host { get; set; }

        public Checks checks { get; set; }

        public string source { get; set; }

        public string ip_address { get; set; }

        public string suggestion { get; set; }
    }

    public class ValidationResult
    {
        public Result result { get; set; }
    }

    public static class ValidationExtension
    {
        public static double ToScore(this ValidationResult value)
        {
            if (value == null)
            {
                return 0.0d;
            }

            if (value.result == null)
            {
                return 0.0d;
            }

            return value.result.score;
        }

        public static string ToSuggestion(this ValidationResult value)
        {
            if (value == null)
            {
                return null;
            }

            if (value.result == null)
            {
                return null;
            }

            return value.result.suggestion;
        }

        /// <summary>
        /// Checks run in a fixed order: missing result, "invalid" verdict, negative score, zero
        /// score, then the threshold; an empty string means acceptable. With the default minimum of
        /// 0.3, score 0.31 gives empty, while exactly 0.3 is not greater and gives
        /// EmailUndeliverable.
        /// </summary>
        public static string ToMessage(this ValidationResult value, double miniumumScore = 0.3)
        {
            if (value == null)
            {
                return ValidationMessage.EmailUnableToValidate;
            }

            if (value.result == null)
            {
                return ValidationMessage.EmailUnableToValidate;
            }

            if (string.Equals(value.result.verdict, "invalid", StringComparison.OrdinalIgnoreCase))
            {
                if (!string.IsNullOrEmpty(value.result.suggestion))
                {
                    return $"{ValidationMessage.EmailUndeliverable}. Suggestion: {value.result.suggestion}";
                }

                // With no suggestion, known bounces mark the address undeliverable; otherwise an
                // invalid verdict is reported as invalid.
                return value.result.checks?.additional?.has_known_bounces == true
                    ? ValidationMessage.EmailUndeliverable
                    : ValidationMessage.EmailInvalid;
            }

            if (value.result.score < 0)
            {
                return ValidationMessage.EmailUnableToValidate;
            }

            if (value.result.score == 0)
            {
                return ValidationMessage.EmailInvalid;
            }

            return value.result.score > miniumumScore
                ? string.Empty
                : ValidationMessage.EmailUndeliverable;
        }
    }
}
