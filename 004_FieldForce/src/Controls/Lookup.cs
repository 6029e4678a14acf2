using System;
using System.Linq;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A <see cref="DataQuery"/> with no row on the form: it looks its row up by itself when the
    /// form opens and again whenever its parameters or actions, merged, change (so the fields it
    /// follows are named in braces, e.g. a Lookup parameter "Band=isequal('{Band}')"), keeping
    /// what it found in the job. Finding nothing leaves the job as it is, unseen.
    /// </summary>
    [Expose(typeof(Control))]
    public class Lookup : DataQuery
    {
        string _lastQuery;

        public Lookup(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            base.Initialise();
            AsyncAttachDelay(LookupAsync);
            // The first lookup runs once the form is loaded, without holding it up.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await LookupAsync();
                }
                catch (Exception ex)
                {
                    Manager.Log(ex);
                }
            });
        }

        /// <summary>
        /// Queries only when the parameters and actions, merged, differ from those of the last
        /// query, so the values it writes do not start it again.
        /// </summary>
        protected override async Task LookupAsync()
        {
            var query = string.Join("\n", Parameters.Select(p => p.Key + "=" + (p.Key.EndsWith("*")
                    ? string.Join(",", Imdb.GetKeys(PrefixDataSource(p.Key.TrimEnd('*'))).OrderBy(k => k).Select(k => Imdb[k]))
                    : Imdb.Merge(Prefix, p.Value)))
                .Concat(Actions.Select(a => Imdb.Merge(Prefix, a))));
            if (query == _lastQuery)
                return;
            _lastQuery = query;
            await QueryAsync(Parameters);
        }
    }
}
