/*
 * Pairs a numeric account id with its alias; ToString lists both under the type name that
 * object.ToString supplies.
 */
namespace Torbero.Domain.Models.Roster
{
    using System.Text;
    using Utility;

    public class AccountId
    {
        public int Id { get; set; }

        public string Alias { get; set; }

        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine($"{nameof(Id)}: {Id}");
            s.AppendLine("Alias: " + Alias);
            return s.ToString();
        }
    }
}
