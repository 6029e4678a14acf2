/*
 * Keeps a string property on a target object in sync with a localised text entry. The constructor
 * subscribes to the localisation container's PropertyChanged, registers UpdateValue through
 * AttachDelay, and pushes the first value at once; after that, a change to the selected
 * localisation property triggers another update. Dispose must be called to drop the subscription.
 */
using FieldForce.Binding;
using FieldForce.Model;

using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace FieldForce.Core
{
    public class LocalisationHub<TLocalisationContainer, TPropertyContainer> : BindableBase where TLocalisationContainer : INotifyPropertyChanged
    {
        /// <summary>
        /// Overload without an Imdb, so UpdateValue skips the merge step.
        /// </summary>
        public LocalisationHub(
            TLocalisationContainer localisationContainer,
            Expression<Func<TLocalisationContainer, Localisation>> localisationProperty,
            TPropertyContainer targetPropertyContainer,
            Expression<Func<string>> targetProperty,
            string localisationId,
            string defaultValue) : this(localisationContainer, localisationProperty, targetPropertyContainer, targetProperty, null, null, localisationId, defaultValue)
        {
        }
        public LocalisationHub(
            TLocalisationContainer localisationContainer,
            Expression<Func<TLocalisationContainer, Localisation>> localisationProperty,
            TPropertyContainer targetPropertyContainer,
            Expression<Func<string>> targetProperty,
            Imdb imdb,
            string prefix,
            string localisationId,
            string defaultValue)
        {
            LocalisationContainer = localisationContainer;
            LocalisationProperty = localisationProperty;
            TargetPropertyContainer = targetPropertyContainer;
            TargetProperty = targetProperty;

            Imdb = imdb;
            Prefix = prefix;
            LocalisationId = localisationId;
            DefaultValue = defaultValue;


            LocalisationContainer.PropertyChanged += OnLocalisationContainerPropertyChanged;
            AttachDelay(UpdateValue);
            UpdateValue();
        }

        public TLocalisationContainer LocalisationContainer { get; }
        public Expression<Func<TLocalisationContainer, Localisation>> LocalisationProperty { get; }

        public TPropertyContainer TargetPropertyContainer { get; }
        public Expression<Func<string>> TargetProperty { get; }

        public string LocalisationId { get; }
        public string DefaultValue { get; }

        private void OnLocalisationContainerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Compares against the name taken from the selector expression, so changes to
            // unrelated properties of the container are ignored.
            if (e.PropertyName == LocalisationProperty.PropertyName())
            {
                UpdateValue();
            }
        }
        
        /// <summary>
        /// Evaluates the selector on every call to get the current Localisation, looks up
        /// LocalisationId with DefaultValue as fallback, merges through Imdb with Prefix when one
        /// is set, then sets the target property found by name on the container's runtime type. Any
        /// exception is swallowed, so a failed lookup or assignment leaves the target unchanged.
        /// </summary>
        private void UpdateValue()
        {
            try
            {
                string v = LocalisationProperty.Compile().Invoke(LocalisationContainer).FetchValue(LocalisationId, DefaultValue);

                if (Imdb != null)
                {
                    v = Imdb.Merge(Prefix, v);
                }

                TargetPropertyContainer.GetType().GetRuntimeProperty(TargetProperty.PropertyName()).SetMethod.Invoke(TargetPropertyContainer, new object[] { v });
            }
            catch
            {

            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // The container's event holds a reference to this hub; removing the handler stops
            // further updates and lets the hub be collected.
            LocalisationContainer.PropertyChanged -= OnLocalisationContainerPropertyChanged;
        }
    }
}
