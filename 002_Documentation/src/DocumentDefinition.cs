/*
 * Reads a report definition from XML: one Master element and any number of Client elements, each
 * with a Template attribute and Snippet children. A lookup by id falls back to the Master
 * configuration when no client matches.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Documentation.Extensions;

namespace Documentation
{
	public class ReportDefinition
	{
		public ReportDefinition(XElement definition)
		{
			Master = new ReportConfiguration(definition.Element("Master"));
			// Each Client element becomes a configuration whose Template and Snippets are read by
			// the base constructor before its Id is read.
			Clients = definition.Elements("Client").Select(c => new ClientReportConfiguration(c)).ToArray();
		}

		public ReportConfiguration GetConfigurationById(string id)
		{
			// Ids are compared ignoring case under the current culture, so "ACME" finds a client
			// with Id "acme". An id that matches no client, or an empty Clients array, returns
			// Master.
			return Clients.FirstOrDefault(c => string.Equals(id, c.Id, StringComparison.CurrentCultureIgnoreCase)) ?? Master;
		}

		public ReportConfiguration Master { get; set; }
		public ClientReportConfiguration[] Clients { get; set; }
	}

	public class ReportConfiguration
	{
		public ReportConfiguration(XElement definition)
		{
			Template = definition.AttributeValue("Template");
			Snippets = definition.Elements("Snippet").Select(s => new Snippet(s)).ToArray();
		}

		public string Template { get; set; }
		public Snippet[] Snippets { get; set; }
	}

	public class ClientReportConfiguration : ReportConfiguration
	{
		public ClientReportConfiguration(XElement definition) : base(definition)
		{
			Id = definition.AttributeValue("Id");
		}

		public string Id { get; set; }
	}

	public class Snippet
	{
		public Snippet(XElement definition)
		{
			Template = definition.AttributeValue("Template");
		}

		public string Template { get; set; }
	}
}
