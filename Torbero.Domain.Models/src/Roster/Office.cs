/*
 * An office account whose Type always reads Office. Each instance starts with its own OfficeType,
 * Id 1 named Sales, and a DirectoryLocation equal to the test directory path, which
 * DefaultDirectoryLocation also points to. The members marked Private are Dba, DbaTitle,
 * DirectoryLocation and WorkmanEnabled, which starts true. MlsMembership starts as an empty list.
 */
namespace Torbero.Domain.Models.Roster
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Authorization;
    using Meta;
    using Attributes;

    public class Office : SecurityAccount
    {
        public const string TestDirectoryLocation = "LDAP://OU=Test,OU=Users,OU=Brokerage,DC=Corp,DC=directory,DC=example";

        public const string DefaultDirectoryLocation = TestDirectoryLocation;

        public override AccountType Type => AccountType.Office;

        public bool IsAffiliate { get; set; }

        public OfficeType OfficeType { get; set; } = new OfficeType { Id = 1, Name = "Sales" };

        [Private]
        public string Dba { get; set; } = string.Empty;

        [Private]
        public string DbaTitle { get; set; } = string.Empty;

        [Private]
        [DefaultValue(DefaultDirectoryLocation)]
        public string DirectoryLocation { get; set; } = DefaultDirectoryLocation;

        [Private]
        public bool WorkmanEnabled { get; set; } = true;

        /// <summary>
        /// Office name will track the LocationName
        /// </summary>
        public override string LocationName
        {
            get
            {
                return this.Name;
            }

            // Assignments are discarded, so LocationName always reads back the current Name.
            set
            {
            }
        }

        public List<OfficeMlsMember> MlsMembership { get; set; } = new List<OfficeMlsMember>();
    }
}
