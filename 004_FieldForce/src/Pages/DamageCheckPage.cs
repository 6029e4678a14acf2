using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Controls;
using FieldForce.ViewModels;

namespace FieldForce.Pages
{
    /// <summary>
    /// Places markers on a damage check's photo: each tap on the photo adds a marker of the chosen
    /// level there. The markers go to the DamageCheck on Save, or on back navigation when the user
    /// chooses to keep the changes.
    /// </summary>
    public class DamageCheckPage : MessageProcessorPage
    {
        int _selectedLevel;

        public DamageCheckPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, DamageCheck damageCheck) : base(messageProcessorViewModel, manager)
        {
            DamageCheck = damageCheck;
            // The page works on a copy, so leaving without saving leaves the control as it was.
            var data = damageCheck.DamageCheckData;
            DamageCheckData = new DamageCheckData
            {
                Filename = data.Filename,
                Width = data.Width,
                Height = data.Height,
                SourceImage = data.SourceImage,
                Thumbnail = data.Thumbnail,
                Strokes = new ObservableCollection<Stroke>(data.Strokes),
                Markers = new ObservableCollection<Marker>(data.Markers)
            };
            OnTappedCommand = new RelayCommand<Point>(AddMarker);
            UndoCommand = new RelayCommand(Undo);
            SaveCommand = new DebounceRelayCommand(SaveAsync);
        }

        public DamageCheck DamageCheck { get; }

        public DamageCheckData DamageCheckData { get; }

        /// <summary>
        /// The levels a marker can have, as the picker shows them.
        /// </summary>
        public string[] Levels => DamageCheck.Levels;

        /// <summary>
        /// The index in Levels of the level new markers get; their code is the index plus 1.
        /// </summary>
        public int SelectedLevel
        {
            get => _selectedLevel;
            set => SetProperty(ref _selectedLevel, value);
        }

        public ICommand OnTappedCommand { get; }

        /// <summary>
        /// Takes away the last marker placed.
        /// </summary>
        public ICommand UndoCommand { get; }

        public ICommand SaveCommand { get; }

        bool IsChanged { get; set; }

        bool SuppressPrompt { get; set; }

        void AddMarker(Point point)
        {
            DamageCheckData.Markers.Add(new Marker(DateTime.UtcNow, Math.Max(SelectedLevel, 0) + 1, DamageCheck.MarkerColour, DamageCheck.MarkerTextColour, Math.Round(point.X, 1), Math.Round(point.Y, 1)));
            IsChanged = true;
        }

        void Undo()
        {
            if (!DamageCheckData.Markers.Any())
                return;
            DamageCheckData.Markers.RemoveAt(DamageCheckData.Markers.Count - 1);
            IsChanged = true;
        }

        async Task SaveAsync()
        {
            DamageCheck.DamageCheckData = DamageCheckData;
            // Set before navigating back, so TryNavigateBackAsync lets the page go without asking.
            SuppressPrompt = true;
            await MessageProcessorViewModel.TryNavigateBackAsync();
        }

        // Cancel keeps the user on the page; Yes saves the markers as Save does; No leaves them.
        public override async Task<bool> TryNavigateBackAsync() => SuppressPrompt || !IsChanged || await AskToKeepChangesAsync(() => DamageCheck.DamageCheckData = DamageCheckData);

        public override void OnNavigatedTo()
        {
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
        }
    }
}
