/*
 * The company account, with constants for its default id and alias. Its Type always reads Company,
 * and SetImageUrl returns without touching ImageUrl.
 */
namespace Torbero.Domain.Models.Roster
{
    using System;

    public class Company : SecurityAccount
    {
        public const int DefaultId = 1;

        public const string DefaultAlias = "TORBERO";

        public override AccountType Type => AccountType.Company;

        public override Account SetImageUrl(Uri imageFolder)
        {
            return this;
        }
    }
}
