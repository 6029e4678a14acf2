using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// Reads a driving licence with Anyline's camera: its fields go under DataSource
    /// ("{DataSource}.Surname", ".GivenNames", ".DateOfBirth", ".DateOfIssue", ".DateOfExpiry",
    /// ".LicenceNumber", ".Address") and the element's Script runs.
    /// </summary>
    [Expose(typeof(Control))]
    public class LicenceScanButton : ScanButton
    {
        public LicenceScanButton(Manager manager) : base(manager)
        {
        }

        protected override Task ScanAsync()
        {
            return MessageProcessorViewModel.NavigateAnylineLicenceScanAsync(ScanLabel, HideChrome, OnScannedAsync, null);
        }

        Task OnScannedAsync(LicenceModel licence)
        {
            var prefix = DataSource + ".";
            Imdb[PrefixDataSource(prefix + nameof(licence.Surname))] = licence.Surname;
            Imdb[PrefixDataSource(prefix + nameof(licence.GivenNames))] = licence.GivenNames;
            Imdb[PrefixDataSource(prefix + nameof(licence.DateOfBirth))] = licence.DateOfBirth;
            Imdb[PrefixDataSource(prefix + nameof(licence.DateOfIssue))] = licence.DateOfIssue;
            Imdb[PrefixDataSource(prefix + nameof(licence.DateOfExpiry))] = licence.DateOfExpiry;
            Imdb[PrefixDataSource(prefix + nameof(licence.LicenceNumber))] = licence.LicenceNumber;
            Imdb[PrefixDataSource(prefix + nameof(licence.Address))] = licence.Address;
            return RunScriptAsync("Script", Prefix);
        }
    }
}
