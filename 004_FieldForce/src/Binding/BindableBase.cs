using System;
using System.Text.RegularExpressions;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.Binding
{
    /// <summary>
    /// Base of the objects whose properties follow an Imdb: they read their keys under Prefix and
    /// update again when the Imdb changes.
    /// </summary>
    public abstract class BindableBase : NotifyBase, IDisposable
    {
        public Imdb Imdb { get; protected set; }

        public string Prefix { get; protected set; }

        /// <summary>
        /// Runs update on the main thread after the Imdb changes; changes made together run it once.
        /// Nothing is attached without an Imdb.
        /// </summary>
        protected void AttachDelay(Action update)
        {
            var pending = false;
            Imdb?.Attach(this, () =>
            {
                if (pending)
                    return;
                pending = true;
                Device.BeginInvokeOnMainThread(() =>
                {
                    pending = false;
                    update();
                });
            });
        }

        /// <summary>
        /// Stops the updates attached by this object.
        /// </summary>
        public virtual void Dispose()
        {
            Imdb?.Detach(this);
        }

        /// <summary>
        /// The Imdb key of dataSource under prefix. A data source starting with "/" ignores the
        /// prefix; each leading "../" climbs one item level: prefix "Order.Lines.3." with
        /// "../Total" gives "Order.Total".
        /// </summary>
        public static string PrefixDataSource(string prefix, string dataSource)
        {
            prefix = prefix ?? string.Empty;
            dataSource = dataSource ?? string.Empty;
            if (dataSource.StartsWith("/"))
            {
                dataSource = dataSource.TrimStart('/');
                prefix = string.Empty;
            }

            while (dataSource.StartsWith("../"))
            {
                dataSource = dataSource.Substring(3);
                prefix = Regex.Replace(prefix, @"^(?<Prefix>.*\.)(?<Suffix>[^\.]*\.[^\.]*\.)$", "${Prefix}");
            }

            return prefix + dataSource;
        }
    }
}
