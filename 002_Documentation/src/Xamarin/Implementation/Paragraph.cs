/*
 * Wraps a DocIO paragraph, inheriting child search and editing from CompositeEntityBase, and gives
 * access to the text body that owns it, wrapped anew on each read.
 */
using Documentation.Wrappers;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;

namespace Documentation.Xamarin.Implementation
{
    public class Paragraph : CompositeEntityBase, IParagraph
    {
        public Paragraph(WParagraph baseParagraph)
        {
            BaseParagraph = baseParagraph;
        }

        WParagraph BaseParagraph { get; }

        public override object Source { get { return BaseParagraph; } }

        public ITextBody OwnerTextBody => new TextBody(BaseParagraph.OwnerTextBody);
    }
}
