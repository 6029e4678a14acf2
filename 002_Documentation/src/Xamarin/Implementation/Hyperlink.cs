/*
 * Wraps a DocIO hyperlink so callers can read or replace the address it points to. Writes go
 * straight to the DocIO hyperlink.
 */
using Documentation.Wrappers;
using Syncfusion.DocIO.DLS;

namespace Documentation.Xamarin.Implementation
{
	public class Hyperlink : IHyperlink
	{
		public Hyperlink(Syncfusion.DocIO.DLS.Hyperlink baseHyperlink)
		{
			BaseHyperlink = baseHyperlink;
		}

		Syncfusion.DocIO.DLS.Hyperlink BaseHyperlink { get; }

		public object Source { get { return BaseHyperlink; } }

		public string LinkUri 
		{
			get { return BaseHyperlink.Uri; }
			set { BaseHyperlink.Uri = value; }
		}
	}
}
