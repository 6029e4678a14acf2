/*
 * During Initialise, copies the file whose path is stored in the BinaryDataSource entry into the
 * current message's folder, then stores its relative path in the DataSource entry. With
 * OnlyIfEmpty set, an existing DataSource value is kept and nothing is copied. An empty source
 * path also skips the copy.
 */
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class BinaryDataItem : Control
    {
        public BinaryDataItem(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            var dataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            var binaryDataSource = PrefixDataSource(Definition.AttributeValue("BinaryDataSource"));
            var onlyIfEmpty = Definition.AttributeValue("OnlyIfEmpty", false);
            var destLocation = Definition.AttributeValue("DestinationLocation");

            if (onlyIfEmpty && !string.IsNullOrEmpty(Imdb[dataSource]))
            {
                return;
            }

            var routeToBinary = Imdb[binaryDataSource];

            if (!string.IsNullOrEmpty(routeToBinary))
            {
                // For example, path "C:\a\photo.jpg" with DestinationLocation "Images" gives
                // "Images\photo.jpg", copied to Message\<message id>\Images\photo.jpg.
                var fileName = routeToBinary.LastSubstringAfter(@"\");
                var relativeFile = destLocation + @"\" + fileName;
                Manager.CopyFile(routeToBinary, string.Format(@"Message\{0}\{1}", MessageProcessor.MessageProcessorViewModel.Message.Id, relativeFile));
                Imdb[dataSource] = relativeFile;
            }
        }
    }
}
