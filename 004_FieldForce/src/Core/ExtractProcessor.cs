using System.Collections.ObjectModel;
using FieldForce.Model.Transfers;

namespace FieldForce.Core
{
    /// <summary>
    /// The downloads whose archives Manager is unpacking into their folders.
    /// </summary>
    public class ExtractProcessor : ObservableCollection<Download>
    {
    }
}
