/*
 * Base class for header items that hold a parsed definition, an Imdb store, a prefix and a
 * localisation source. Subclasses call CreateLocalisationBinding to tie one of their string
 * properties to a localisation id. Each call adds one LocalisationHub to a private list. Dispose
 * releases every hub, then calls Imdb.Detach with this header, then runs the base dispose.
 */
using FieldForce.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Xamarin.Forms;

namespace FieldForce.Model.Header
{
    public abstract class Header<THeaderDefinition> : Binding.BindableBase
        where THeaderDefinition : HeaderDefinition
    {
        protected Header(INotifyPropertyChanged localisationContainer, Expression<Func<INotifyPropertyChanged, Localisation>> localisationProperty, Imdb imdb, string prefix, THeaderDefinition definition)
        {
            LocalisationContainer = localisationContainer;
            LocalisationProperty = localisationProperty;
            Imdb = imdb;
            Prefix = prefix;
            Definition = definition;

            LocalisationHubs = new List<LocalisationHub<INotifyPropertyChanged, Header<THeaderDefinition>>>();
        }

        /// <summary>
        /// Each call adds a new hub, so binding the same property twice creates two hubs. Both are
        /// released in Dispose.
        /// </summary>
        protected void CreateLocalisationBinding(Expression<Func<string>> targetProperty, string localisationId, string defaultValue)
        {
            LocalisationHubs.Add(new LocalisationHub<INotifyPropertyChanged, Header<THeaderDefinition>>(LocalisationContainer, LocalisationProperty, this, targetProperty, Imdb, Prefix, localisationId, defaultValue));
        }

        public override void Dispose()
        {
            // Loops over a ToArray copy, so the loop never enumerates the live list while hubs are
            // being disposed.
            foreach (LocalisationHub<INotifyPropertyChanged, Header<THeaderDefinition>> hub in LocalisationHubs.ToArray())
                hub.Dispose();

            // Runs after the hubs are released and before the base dispose.
            Imdb.Detach(this);
            base.Dispose();
        }

        private List<LocalisationHub<INotifyPropertyChanged, Header<THeaderDefinition>>> LocalisationHubs { get; }
        public THeaderDefinition Definition { get; }
        public INotifyPropertyChanged LocalisationContainer { get; }
        public Expression<Func<INotifyPropertyChanged, Localisation>> LocalisationProperty { get; }
    }
}
