/*
 * Wraps a DocIO section and exposes its tables as wrappers. The Tables sequence is lazy, so new
 * Table wrappers are made each time it is enumerated.
 */
using System.Linq;
using Documentation.Wrappers;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;

namespace Documentation.Xamarin.Implementation
{
    public class Section : CompositeEntityBase, ISection
    {
        public Section(WSection baseSection)
        {
            BaseSection = baseSection;
        }

        WSection BaseSection { get; }

        public override object Source { get { return BaseSection; } }

        public System.Collections.Generic.IEnumerable<ITable> Tables => BaseSection.Tables.OfType<WTable>().Select(wt => new Table(wt));
    }
}
