using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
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
        readonly List<ImdbBinding> _imdbBindings = new List<ImdbBinding>();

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
        /// Keeps the property and the Imdb value of dataSource in step both ways: the property
        /// starts from the value, and each follows the other's changes. A converter turns the text
        /// into the property's type and back.
        /// </summary>
        protected void CreateBinding<T>(Expression<Func<T>> targetProperty, string dataSource, IValueConverter converter = null)
        {
            _imdbBindings.Add(new ImdbBinding(this, ((MemberExpression)targetProperty.Body).Member.Name, Imdb, dataSource, converter));
        }

        /// <summary>
        /// Stops the updates attached by this object and its bindings.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (var binding in _imdbBindings)
                binding.Dispose();
            _imdbBindings.Clear();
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

        /// <summary>
        /// Ties one property of an object to one Imdb key.
        /// </summary>
        class ImdbBinding : IDisposable
        {
            readonly BindableBase _owner;
            readonly PropertyInfo _property;
            readonly Imdb _imdb;
            readonly string _key;
            readonly IValueConverter _converter;
            bool _isUpdating;

            public ImdbBinding(BindableBase owner, string propertyName, Imdb imdb, string key, IValueConverter converter)
            {
                _owner = owner;
                _property = owner.GetType().GetRuntimeProperty(propertyName);
                _imdb = imdb;
                _key = key;
                _converter = converter;
                UpdateProperty();
                _owner.PropertyChanged += OnPropertyChanged;
                _imdb.Attach(this, () => Device.BeginInvokeOnMainThread(UpdateProperty));
            }

            void UpdateProperty()
            {
                var text = _imdb[_key];
                var value = _converter == null ? text : _converter.Convert(text, _property.PropertyType, null, null);
                if (Equals(value, _property.GetValue(_owner)))
                    return;
                _isUpdating = true;
                try
                {
                    _property.SetValue(_owner, value);
                }
                finally
                {
                    _isUpdating = false;
                }
            }

            void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (_isUpdating || e.PropertyName != _property.Name)
                    return;
                var value = _property.GetValue(_owner);
                _imdb[_key] = (string)(_converter == null ? value : _converter.ConvertBack(value, typeof(string), null, null));
            }

            public void Dispose()
            {
                _owner.PropertyChanged -= OnPropertyChanged;
                _imdb.Detach(this);
            }
        }
    }
}
