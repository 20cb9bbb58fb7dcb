/*
 * Send instruction for one message: sender, recipient address and contact id, template variables
 * and the Email being sent.
 */
using System;
using System.Collections.Generic;

namespace Torbero.Domain.Models.Crm
{
    public class EmailSend
    {
        public string FromEmail { get; set; }

        public string FromDisplayName { get; set; }

        public string ToEmail { get; set; }

        public Guid ToContactId { get; set; }

        /// <summary>
        /// No default, so this stays null unless a caller assigns it.
        /// </summary>
        public Dictionary<string, object> TemplateVariables { get; set; }

        public Email Email { get; set; }
    }
}
