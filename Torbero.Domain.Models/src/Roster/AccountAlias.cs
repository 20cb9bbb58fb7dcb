/*
 * A light account reference holding id, alias, name and type. Its ToString starts with the full
 * type name from object.ToString, followed by one line per field.
 */
namespace Torbero.Domain.Models.Roster
{
    using System.Text;

    public class AccountAlias : Contracts.IAccountAlias
    {
        public int AccountId { get; set; }

        public string Alias { get; set; }

        public string Name { get; set; }

        public AccountType Type { get; set; }

        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine($"{nameof(AccountId)}: {AccountId}");
            s.AppendLine("Alias: " + Alias);
            s.AppendLine("Name " + Name);
            s.AppendLine($"{nameof(Type)}: {Type}");
            return s.ToString();
        }
    }
}
