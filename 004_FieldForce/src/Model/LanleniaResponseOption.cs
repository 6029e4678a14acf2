using System.Linq;
using System.Xml.Linq;
using FieldForce.Core;

namespace FieldForce.Model
{
    /// <summary>
    /// One answer of a Lanlenia response library (a child of a Response element of a
    /// ResponseLibrary.xml), numbered by Id within its file SourceFile:
    /// &lt;Option Snippet=".."&gt;&lt;Text&gt;Rust at #Location#&lt;/Text&gt;&lt;Text DataSource="Severity"
    /// Values="High"&gt;Replace now.&lt;/Text&gt;&lt;FieldConfiguration&gt;(controls)&lt;/FieldConfiguration&gt;&lt;/Option&gt;.
    /// Its Text lines make the observation; FieldConfiguration holds the controls that fill its
    /// #fields#.
    /// </summary>
    public class LanleniaResponseOption
    {
        public LanleniaResponseOption(XElement definition, int id, string sourceFile)
        {
            Definition = definition;
            Id = id;
            SourceFile = sourceFile;
            Snippet = definition.AttributeValue("Snippet");
            Text = definition.Elements("Text").Select(t => new LanleniaResponseText
            {
                Text = t.Value,
                DataSource = t.AttributeValue("DataSource"),
                Values = t.AttributeValue("Values").CsvSplit()
            }).ToArray();
            FieldConfiguration = definition.Element("FieldConfiguration") ?? new XElement("FieldConfiguration");
        }

        /// <summary>
        /// An option as <see cref="Serialise"/> wrote it.
        /// </summary>
        public LanleniaResponseOption(XElement serialised)
            : this(serialised.Elements().First(), serialised.AttributeValue("Id", 0), serialised.AttributeValue("SourceFile"))
        {
        }

        public XElement Definition { get; }

        public int Id { get; }

        /// <summary>
        /// The library folder the option comes from.
        /// </summary>
        public string SourceFile { get; }

        public string Snippet { get; }

        public LanleniaResponseText[] Text { get; }

        public XElement FieldConfiguration { get; }

        /// <summary>
        /// The option as one line of XML, kept with the job so the answer stays as it was chosen
        /// when the library changes.
        /// </summary>
        public string Serialise()
        {
            return new XElement("ResponseOption", new XAttribute("SourceFile", SourceFile ?? string.Empty), new XAttribute("Id", Id), Definition).ToString(SaveOptions.DisableFormatting);
        }
    }

    /// <summary>
    /// A line of an observation: Text (with #field# placeholders), used when DataSource is not
    /// given or its value is one of Values.
    /// </summary>
    public class LanleniaResponseText
    {
        public string Text { get; set; }

        public string DataSource { get; set; }

        public string[] Values { get; set; }
    }
}
