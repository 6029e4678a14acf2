using System.Collections.ObjectModel;
using FieldForce.Model.Transfers;

namespace FieldForce.Core
{
    /// <summary>
    /// The queued uploads, first the one being sent; Manager sends them in turn and takes each off once it is sent.
    /// </summary>
    public class UploadProcessor : ObservableCollection<Upload>
    {
    }
}
