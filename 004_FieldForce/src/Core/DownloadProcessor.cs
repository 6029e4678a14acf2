using System.Collections.ObjectModel;
using FieldForce.Model.Transfers;

namespace FieldForce.Core
{
    /// <summary>
    /// The queued downloads; Manager fetches their files and takes each off once they are in.
    /// </summary>
    public class DownloadProcessor : ObservableCollection<Download>
    {
    }
}
