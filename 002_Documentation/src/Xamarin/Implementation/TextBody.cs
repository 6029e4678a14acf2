/*
 * Wraps a DocIO text body so paragraphs and tables can reach their container and edit its
 * children.
 */
using Documentation.Wrappers;
using Syncfusion.DocIO.DLS;

namespace Documentation.Xamarin.Implementation
{
	public class TextBody : CompositeEntityBase, ITextBody
	{
		public TextBody(WTextBody baseTextBody)
		{
			BaseTextBody = baseTextBody;
		}

		WTextBody BaseTextBody { get; }

		public override object Source { get { return BaseTextBody; } }
	}
}
