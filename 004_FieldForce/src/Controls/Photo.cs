using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Model;
using SkiaSharp;

namespace FieldForce.Controls
{
    /// <summary>
    /// A photo of the job: picked or taken, kept encrypted in the message's Location folder, its
    /// path in DataSource (and, with GenerateBase64, the picture's base64 text in
    /// "{DataSource}.Base64"). It is shown on the form and opens the edit page when tapped.
    /// </summary>
    [Expose(typeof(Control))]
    public class Photo : Control
    {
        string _filename;
        string _encoded;

        public Photo(Manager manager) : base(manager)
        {
            AttachPhotoCommand = new DebounceRelayCommand(AttachPhotoAsync);
            TakePhotoCommand = new DebounceRelayCommand(TakePhotoAsync);
            DeletePhotoCommand = new DebounceRelayCommand(DeletePhotoAsync);
            EditPhotoCommand = new DebounceRelayCommand(EditPhotoAsync);
        }

        protected override void Initialise()
        {
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            Location = Definition.AttributeValue("Location", "Photos");
            DisableSelectPhoto = Definition.AttributeValue("DisableSelectPhoto", false);
            DisableTakePhoto = Definition.AttributeValue("DisableTakePhoto", false);
            GenerateBase64 = Definition.AttributeValue("GenerateBase64", false);
            CreateBinding(() => Filename, DataSource);
            CreateBinding(() => Encoded, DataSource + ".Base64");
        }

        public string DataSource { get; private set; }

        /// <summary>
        /// The folder of the message the photos are kept in.
        /// </summary>
        public string Location { get; private set; }

        public bool DisableSelectPhoto { get; private set; }

        public bool DisableTakePhoto { get; private set; }

        /// <summary>
        /// Whether a stored photo's base64 text is also kept in Encoded.
        /// </summary>
        public bool GenerateBase64 { get; private set; }

        /// <summary>
        /// The path of the photo's file in the message's folder.
        /// </summary>
        public string Filename
        {
            get => _filename;
            set
            {
                SetProperty(ref _filename, value);
                RaisePropertyChanged(() => HasPhoto);
            }
        }

        /// <summary>
        /// The photo's file as base64 text, when the job keeps it so.
        /// </summary>
        public string Encoded
        {
            get => _encoded;
            set
            {
                SetProperty(ref _encoded, value);
                RaisePropertyChanged(() => HasPhoto);
            }
        }

        public bool HasPhoto => Filename.HasContent() || Encoded.HasContent();

        public ICommand AttachPhotoCommand { get; }

        public ICommand TakePhotoCommand { get; }

        public ICommand DeletePhotoCommand { get; }

        public ICommand EditPhotoCommand { get; }

        Localisation Localisation => MessageProcessor.MessageProcessorViewModel.CurrentLocalisation;

        Message Message => MessageProcessor.MessageProcessorViewModel.Message;

        /// <summary>
        /// The photo as a bitmap; null when there is none or it cannot be read.
        /// </summary>
        public SKBitmap LoadBitmap()
        {
            var data = Encoded.HasContent() ? Convert.FromBase64String(Encoded)
                : Filename.HasContent() ? Manager.LoadMessageData(Message, Filename)
                : null;
            return data == null ? null : SKBitmap.Decode(data);
        }

        /// <summary>
        /// Keeps the bitmap as the photo, in the format of the photo it replaces (PNG stays PNG,
        /// anything else becomes JPEG).
        /// </summary>
        public void StoreBitmap(SKBitmap bitmap)
        {
            var isPng = string.Equals(Path.GetExtension(Filename), ".png", StringComparison.OrdinalIgnoreCase);
            using (var image = SKImage.FromBitmap(bitmap))
            using (var encoded = image.Encode(isPng ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg, isPng ? 100 : 90))
                Store(encoded.ToArray(), isPng ? ".png" : ".jpg");
        }

        /// <summary>
        /// Writes the picture's file data to a new file of Location, so that a layer of the values
        /// left without saving still names a file that is there, and makes it the photo.
        /// </summary>
        void Store(byte[] data, string extension)
        {
            var path = $@"{Location}\{DataSource}.{Guid.NewGuid()}{extension}";
            Manager.SaveMessageData(Message, path, data);
            Filename = path;
            Encoded = GenerateBase64 ? Convert.ToBase64String(data) : null;
        }

        Task AttachPhotoAsync() => StorePickedAsync(async () =>
        {
            var files = await Manager.PickPhotosAsync();
            // The first picture picked is the photo; the others are closed.
            foreach (var other in files.Skip(1))
                other.Dispose();
            return files.FirstOrDefault();
        });

        async Task TakePhotoAsync()
        {
            // Without the camera permission nothing is taken.
            if (await Manager.CheckCameraPermissionsAsync())
                await StorePickedAsync(Manager.TakePhotoAsync);
        }

        /// <summary>
        /// Stores the picture pick gives as the photo, as it is; nothing picked leaves the photo as
        /// it was, and a file that is not a picture is refused.
        /// </summary>
        async Task StorePickedAsync(Func<Task<FileStreamInfo>> pick)
        {
            try
            {
                using (var file = await pick())
                {
                    if (file == null)
                        return;
                    byte[] data;
                    using (var copy = new MemoryStream())
                    {
                        await file.Stream.CopyToAsync(copy);
                        data = copy.ToArray();
                    }
                    using (var picture = SKData.CreateCopy(data))
                    using (var codec = SKCodec.Create(picture))
                    {
                        if (codec == null)
                        {
                            await Manager.DisplayLocalisedAlertAsync(Localisation, "Messages.FailedToLoadFile");
                            return;
                        }
                    }
                    var extension = Path.GetExtension(file.Name).ToLowerInvariant();
                    Store(data, extension.HasContent() ? extension : ".jpg");
                }
            }
            catch (Exception ex)
            {
                Manager.Log(ex, "Failed to load the photo");
                await Manager.DisplayLocalisedAlertAsync(Localisation, "Messages.FailedToLoadFile");
            }
        }

        /// <summary>
        /// Opens the edit page on the photo; a photo that cannot be read is not opened.
        /// </summary>
        async Task EditPhotoAsync()
        {
            SKBitmap bitmap = null;
            try
            {
                bitmap = LoadBitmap();
            }
            catch (Exception ex)
            {
                Manager.Log(ex, $"Failed to load the photo {Filename}");
            }
            if (bitmap == null)
            {
                await Manager.DisplayLocalisedAlertAsync(Localisation, "Messages.FailedToLoadFile");
                return;
            }
            await MessageProcessor.MessageProcessorViewModel.NavigatePhotoEditAsync(this, bitmap);
        }

        async Task DeletePhotoAsync()
        {
            // Only the photo's values are cleared; its file stays in the message.
            if (await Manager.DisplayLocalisedQueryAsync(Localisation, "Messages.PhotoRemove", "Messages.Yes", "Messages.No"))
            {
                Filename = null;
                Encoded = null;
            }
        }
    }
}
