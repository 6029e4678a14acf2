using System.Runtime.CompilerServices;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Controls
{
    /// <summary>
    /// One wheel of a VehicleTyres control. Its fields are the Imdb values under its prefix
    /// ("Make" under "Tyres.1.2." is "Tyres.1.2.Make"): setting one stores it.
    /// </summary>
    public class Wheel : NotifyBase
    {
        readonly Imdb _imdb;
        readonly string _prefix;

        public Wheel(Imdb imdb, string prefix, string position)
        {
            _imdb = imdb;
            _prefix = prefix;
            Position = position;
        }

        /// <summary>
        /// Where the wheel is on the vehicle, such as "Front left".
        /// </summary>
        public string Position { get; }

        public string Make { get => Get(); set => Set(value); }

        public string MakeCode { get => Get(); set => Set(value); }

        public string WheelSize { get => Get(); set => Set(value); }

        public string WheelType { get => Get(); set => Set(value); }

        public string WheelTypeCode { get => Get(); set => Set(value); }

        public string TyreType { get => Get(); set => Set(value); }

        public string TyreTypeCode { get => Get(); set => Set(value); }

        public string Depth { get => Get(); set => Set(value); }

        /// <summary>
        /// Tells the views showing the wheel that its fields may have changed in the Imdb.
        /// </summary>
        public void Refresh()
        {
            RaisePropertyChanged(string.Empty);
        }

        string Get([CallerMemberName] string field = null) => _imdb[_prefix + field];

        void Set(string value, [CallerMemberName] string field = null)
        {
            _imdb[_prefix + field] = value;
            RaisePropertyChanged(field);
        }
    }
}
