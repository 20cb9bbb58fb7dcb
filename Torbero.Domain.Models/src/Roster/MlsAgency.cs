/*
 * An MLS membership that also carries the MLS name. Its ToString appends that name after the MlsId
 * and UserCode lines from MlsMembership.
 */
namespace Torbero.Domain.Models.Roster
{
    using System.Text;

    public class MlsAgency : MlsMembership
    {
        public string MlsName { get; set; }

        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine($"MlsName: {MlsName}");
            return s.ToString();
        }
    }
}
