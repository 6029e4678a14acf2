using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Controls;
using SkiaSharp;

namespace FieldForce.Controls
{
    /// <summary>
    /// A photo of damage, taken or picked into the job, with numbered markers placed on it on the
    /// damage check page. DataSource holds the damage check XML (<see cref="DamageCheckData"/>):
    /// the photo's path in the job, its size, and the markers in the photo's pixels.
    /// </summary>
    [Expose(typeof(Control))]
    public class DamageCheck : Control
    {
        string _value;
        DamageCheckData _damageCheckData;

        public DamageCheck(Manager manager) : base(manager)
        {
            ClearCommand = new DebounceRelayCommand(ClearAsync);
            SelectPhotoCommand = new DebounceRelayCommand(SelectPhotoAsync);
            TakePhotoCommand = new DebounceRelayCommand(TakePhotoAsync);
            EditCommand = new DebounceRelayCommand(EditAsync);
        }

        protected override void Initialise()
        {
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            Location = Definition.AttributeValue("Location", "DamageChecks");
            DisableImageCapture = Definition.AttributeValue("DisableImageCapture", false);
            DisableSelectPhoto = Definition.AttributeValue("DisableSelectPhoto", false);
            DisableTakePhoto = Definition.AttributeValue("DisableTakePhoto", false);
            // The kinds of damage a marker can stand for, in order: a marker shows the number of
            // its kind, 1 for the first.
            Levels = Definition.AttributeValue("Levels", "1,2,3").CsvSplit(StringSplitOptions.RemoveEmptyEntries);
            MarkerColour = Definition.AttributeValue("MarkerColour", "#FF0000");
            MarkerTextColour = Definition.AttributeValue("MarkerTextColour", "#FFFFFF");
            CreateBinding(() => Value, DataSource);
        }

        #region Properties

        public string DataSource { get; set; }

        /// <summary>
        /// The folder of the job the photos are stored in.
        /// </summary>
        public string Location { get; set; }

        public bool DisableImageCapture { get; set; }

        public bool DisableSelectPhoto { get; set; }

        public bool DisableTakePhoto { get; set; }

        public string[] Levels { get; set; }

        public string MarkerColour { get; set; }

        public string MarkerTextColour { get; set; }

        /// <summary>
        /// The damage check XML; text that is not a damage check reads as none.
        /// </summary>
        public string Value
        {
            get => _value;
            set
            {
                if (!SetProperty(ref _value, value))
                    return;
                DamageCheckData data = null;
                try
                {
                    data = value.HasContent() ? new DamageCheckData(XElement.Parse(value)) : null;
                }
                catch (Exception ex)
                {
                    Manager.Log(ex, $"{DataSource} is not a damage check");
                }
                _damageCheckData = data;
                RaisePropertyChanged(() => DamageCheckData);
                RaisePropertyChanged(() => HasPhoto);
            }
        }

        /// <summary>
        /// The photo and its markers; setting it stores its XML in DataSource.
        /// </summary>
        public DamageCheckData DamageCheckData
        {
            get => _damageCheckData;
            set => Value = value?.ToXml();
        }

        public bool HasPhoto => DamageCheckData?.Filename.HasContent() == true;

        #endregion

        #region Commands

        public ICommand ClearCommand { get; }

        public ICommand SelectPhotoCommand { get; }

        public ICommand TakePhotoCommand { get; }

        /// <summary>
        /// Opens the damage check page on the photo.
        /// </summary>
        public ICommand EditCommand { get; }

        async Task ClearAsync()
        {
            if (!await Manager.DisplayLocalisedQueryAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FilePickerRemove", "Messages.Yes", "Messages.No", DamageCheckData?.Filename))
                return;
            // Only the value is cleared; the photo stays in the job, as a file picker's file does.
            Value = null;
        }

        async Task SelectPhotoAsync()
        {
            try
            {
                var files = await Manager.PickPhotosAsync();
                try
                {
                    if (files.Any())
                        await StorePhotoAsync(files[0].Stream);
                }
                finally
                {
                    foreach (var file in files)
                        file.Dispose();
                }
            }
            catch (Exception ex)
            {
                Manager.Log(ex, "Failed to load the damage check photo");
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToLoadFile");
            }
        }

        async Task TakePhotoAsync()
        {
            try
            {
                if (!await Manager.CheckCameraPermissionsAsync())
                    return;
                using (var file = await Manager.TakePhotoAsync())
                {
                    if (file != null)
                        await StorePhotoAsync(file.Stream);
                }
            }
            catch (Exception ex)
            {
                Manager.Log(ex, "Failed to take the damage check photo");
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToLoadFile");
            }
        }

        Task EditAsync()
        {
            return HasPhoto ? MessageProcessor.MessageProcessorViewModel.NavigateDamageCheckAsync(this) : Task.CompletedTask;
        }

        #endregion

        /// <summary>
        /// Keeps the photo in the job (encrypted, as the job's files are) as a new damage check with
        /// no markers, in place of the one before.
        /// </summary>
        async Task StorePhotoAsync(Stream photo)
        {
            var data = new MemoryStream();
            await photo.CopyToAsync(data);
            var bytes = data.ToArray();
            // A file that is no picture is refused before anything is stored.
            var info = SKBitmap.DecodeBounds(bytes);
            if (info.Width <= 0 || info.Height <= 0)
                throw new InvalidDataException("The photo is not a picture");
            var message = MessageProcessor.MessageProcessorViewModel.Message;
            var filename = $@"{Location}\{Definition.AttributeValue("DataSource")}.{Guid.NewGuid()}.jpg";
            Manager.SaveMessageData(message, filename, bytes);
            DamageCheckData = new DamageCheckData { Filename = filename, Width = info.Width, Height = info.Height };
        }
    }
}
