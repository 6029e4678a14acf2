/*
 * Definition for a symbol header. It reads the Symbol attribute and an integer FontSize,
 * defaulting to 20, on top of the base layout attributes.
 */
using FieldForce.Core;
using System.Xml.Linq;

namespace FieldForce.Model.Header
{
    public class HeaderSymbolDefinition : HeaderDefinition
    {
        public HeaderSymbolDefinition(XElement configuration)
            : base(configuration)
        {
            Symbol = configuration.AttributeValue("Symbol");
            FontSize = configuration.AttributeValue("FontSize", 20);
        }

        public string Symbol { get; set; }

        public int FontSize { get; set; }
    }
}
