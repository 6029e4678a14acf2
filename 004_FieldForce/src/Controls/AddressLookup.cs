using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A postcode entry whose Find button looks the address up as a <see cref="DataQuery"/> does:
    /// the postcode, in capitals with one space before its last three characters, goes as the
    /// "Postcode" parameter (with the element's Parameters) to the sources of Actions, by default
    /// the server's data query "Addresses"; the row found is written under DataSource (its
    /// columns, e.g. "{DataSource}.Line1", "{DataSource}.Town"). The postcode itself is kept as
    /// "{DataSource}.Postcode". When no address is found, the user is told so.
    /// </summary>
    [Expose(typeof(Control))]
    public class AddressLookup : DataQuery
    {
        string _postcode;

        public AddressLookup(Manager manager) : base(manager)
        {
            LookupPostcodeCommand = new DebounceRelayCommand(LookupAsync);
        }

        protected override void Initialise()
        {
            base.Initialise();
            if (!Actions.Any())
                Actions = new[] { "Remote:Addresses" };
            CreateBinding(() => Postcode, PrefixDataSource(string.IsNullOrEmpty(DataSource) ? "Postcode" : DataSource + ".Postcode"));
        }

        public string Postcode
        {
            get => _postcode;
            set => SetProperty(ref _postcode, value);
        }

        public ICommand LookupPostcodeCommand { get; }

        protected override async Task LookupAsync()
        {
            var postcode = Regex.Replace(Postcode ?? string.Empty, @"\s", string.Empty).ToUpperInvariant();
            if (postcode.Length == 0)
                return;
            if (postcode.Length > 3)
                postcode = postcode.Insert(postcode.Length - 3, " ");
            var parameters = new Dictionary<string, string>(Parameters) { ["Postcode"] = postcode };
            if (!await QueryAsync(parameters))
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.PostcodeNotFound", postcode);
        }
    }
}
