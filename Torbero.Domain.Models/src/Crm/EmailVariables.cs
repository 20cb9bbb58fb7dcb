/*
 * Two static read-only strings for template variable names.
 */
namespace Torbero.Domain.Models.Crm
{
    public class EmailVariables
    {
        /// <summary>
        /// static readonly, not const, so their values are read at run time rather than copied into
        /// calling code.
        /// </summary>
        public static readonly string ToName = "FirstName";
        public static readonly string FromName = "Email";
    }
}
