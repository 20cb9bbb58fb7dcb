/*
 * Template data for an email: Guid id plus layout, CSS and body strings.
 */
using System;

namespace Torbero.Domain.Models.Crm
{
    public class EmailTemplate
    {
        public Guid Id { get; set; }

        public string Layout { get; set; }

        public string Css { get; set; }

        public string Body { get; set; }
    }
}
