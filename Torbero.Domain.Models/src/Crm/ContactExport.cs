/*
 * Result of an export: a success flag and the CSV content as one string.
 */
namespace Torbero.Domain.Models.Crm
{
    public class ContactExport
    {
        public bool Success { get; set; }
        public string CsvContent { get; set; }
    }
}
