/*
 * Builds a paragraph holding only a page break for the given document and exposes it through
 * Source. Source stays null until Create runs.
 */
using Documentation.Wrappers;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;

namespace Documentation.Xamarin.Implementation
{
    public class PageBreak : IPageBreak
    {
        public void Create(IDocument document)
        {
            var paragraph = new WParagraph(document.Source as WordDocument);
            paragraph.AppendBreak(BreakType.PageBreak);
            Source = paragraph;
        }

        public object Source { get; set; }
    }
}
