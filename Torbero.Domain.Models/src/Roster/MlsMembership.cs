/*
 * Pairs an MLS id with a user code. ToString emits the type name, then both values, and MlsAgency
 * extends this output.
 */
namespace Torbero.Domain.Models.Roster
{
    using System.Text;

    public class MlsMembership
    {
        public int MlsId { get; set; }

        public string UserCode { get; set; }

        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine($"{nameof(MlsId)}: {MlsId}");
            s.AppendLine("UserCode: " + UserCode);
            return s.ToString();
        }
    }
}
