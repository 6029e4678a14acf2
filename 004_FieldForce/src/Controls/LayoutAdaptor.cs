using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using FieldForce.Core;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.Controls
{
    /// <summary>
    /// The layouts of a list's items and the search over them: FilteredLayouts holds, in the
    /// list's order, the layouts with a value (a key under the layout's prefix) containing
    /// CurrentSearch, all of them while it is empty.
    /// </summary>
    public class LayoutAdaptor : NotifyBase
    {
        Layout[] _layouts = new Layout[0];
        ObservableCollection<Layout> _filteredLayouts = new ObservableCollection<Layout>();
        string _currentSearch;

        public LayoutAdaptor(bool isSearchEnabled)
        {
            IsSearchEnabled = isSearchEnabled;
            ClearSearchCommand = new RelayCommand(() => CurrentSearch = null);
        }

        public bool IsSearchEnabled { get; }

        public string CurrentSearch
        {
            get => _currentSearch;
            set
            {
                if (SetProperty(ref _currentSearch, value))
                    Filter();
            }
        }

        public ICommand ClearSearchCommand { get; }

        /// <summary>
        /// All the items' layouts, in the list's order.
        /// </summary>
        public Layout[] Layouts
        {
            get => _layouts;
            set
            {
                _layouts = value ?? new Layout[0];
                Filter();
            }
        }

        public ObservableCollection<Layout> FilteredLayouts
        {
            get => _filteredLayouts;
            private set => SetProperty(ref _filteredLayouts, value);
        }

        void Filter()
        {
            var search = CurrentSearch;
            var layouts = string.IsNullOrEmpty(search)
                ? _layouts
                : _layouts.Where(l => l.Imdb.GetKeys(l.Prefix).Any(k => l.Imdb[k]?.IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0)).ToArray();
            if (!layouts.SequenceEqual(FilteredLayouts))
                FilteredLayouts = new ObservableCollection<Layout>(layouts);
        }
    }
}
