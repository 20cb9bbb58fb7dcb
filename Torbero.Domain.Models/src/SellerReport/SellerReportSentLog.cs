/*
 * Extends SellerReportSubscriber with a Sent timestamp and implements ISellerReportSentLog;
 * ToString appends Sent as a line after the subscriber's text.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.SellerReport
{
	public class SellerReportSentLog : SellerReportSubscriber, ISellerReportSentLog
	{
		public DateTimeOffset Sent { get; set; }

		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.AppendLine(base.ToString());
			builder.AppendLine(string.Format("{0}: {1}", "Sent", Sent));
			return builder.ToString();
		}
	}
}
