/*
 * Parses a form definition into one Master configuration and any number of client-specific
 * configurations, each carrying a template name. A lookup by client id returns the matching
 * client's configuration, or the Master one when none matches.
 */
using FieldForce.Core;
using System;
using System.Linq;
using System.Xml.Linq;

namespace FieldForce.Model
{
    public class FormDefinition
    {
        /// <summary>
        /// Each call parses the whole definition again, so callers doing repeated lookups can build
        /// one FormDefinition and reuse it.
        /// </summary>
        public static FormConfiguration GetConfigurationById(XElement definition, string clientId)
        {
            var f = new FormDefinition(definition);
            return f.GetConfigurationById(clientId);
        }

        public FormDefinition(XElement definition)
        {
            Master = new FormConfiguration(definition.Element("Master"));
            Clients = definition.Elements("Client").Select(c => new ClientFormConfiguration(c)).ToArray();
        }
        public FormConfiguration GetConfigurationById(string clientId)
        {
            // Matching ignores case, so "ACME" finds a Client with Id="acme". With duplicate ids
            // the first in document order wins, and an unmatched id gets Master.
            return Clients.FirstOrDefault(c => string.Equals(clientId, c.Id, StringComparison.OrdinalIgnoreCase)) ?? Master;
        }

        public FormConfiguration Master { get; set; }
        public ClientFormConfiguration[] Clients { get; set; }
    }
    public class FormConfiguration
    {
        public FormConfiguration(XElement definition)
        {
            Template = definition.AttributeValue("Template");
        }
        public string Template { get; set; }
    }
    /// <summary>
    /// Adds the Id attribute used to select this client's configuration over Master.
    /// </summary>
    public class ClientFormConfiguration : FormConfiguration
    {
        public ClientFormConfiguration(XElement definition) : base(definition)
        {
            Id = definition.AttributeValue("Id");
        }
        public string Id { get; set; }
    }
}
