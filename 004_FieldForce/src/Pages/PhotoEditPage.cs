using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.ViewModels;
using SkiaSharp;

namespace FieldForce.Pages
{
    /// <summary>
    /// Edits a copy of a Photo's picture: crop (on the crop page) and turn a quarter clockwise.
    /// Save stores the edited picture as the photo; going back with changes asks whether to keep
    /// them.
    /// </summary>
    public class PhotoEditPage : MessageProcessorPage
    {
        SKBitmap _bitmap;

        public PhotoEditPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, Photo photo, SKBitmap bitmap) : base(messageProcessorViewModel, manager)
        {
            Photo = photo;
            _bitmap = bitmap;
            CropCommand = new DebounceRelayCommand(CropAsync);
            RotateCommand = new DebounceRelayCommand(RotateAsync);
            SaveCommand = new DebounceRelayCommand(SaveAsync);
        }

        public Photo Photo { get; }

        /// <summary>
        /// The picture as edited so far; the page owns it.
        /// </summary>
        public SKBitmap Bitmap
        {
            get => _bitmap;
            private set
            {
                var old = _bitmap;
                SetProperty(ref _bitmap, value);
                IsChanged = true;
                // Disposed once the view has taken the new bitmap, so it never draws a disposed one.
                old?.Dispose();
            }
        }

        /// <summary>
        /// Whether the picture has been edited since the page was opened.
        /// </summary>
        public bool IsChanged { get; private set; }

        public ICommand CropCommand { get; }

        public ICommand RotateCommand { get; }

        public ICommand SaveCommand { get; }

        private bool SuppressPrompt { get; set; }

        Task CropAsync()
        {
            return MessageProcessorViewModel.NavigatePhotoCropAsync(Photo.Label, Bitmap, cropped => Bitmap = cropped);
        }

        Task RotateAsync()
        {
            var rotated = new SKBitmap(Bitmap.Height, Bitmap.Width);
            using (var canvas = new SKCanvas(rotated))
            {
                // Turned about the top left corner, the picture lies left of the new bitmap; the
                // shift by the new width brings it in.
                canvas.Translate(rotated.Width, 0);
                canvas.RotateDegrees(90);
                canvas.DrawBitmap(Bitmap, 0, 0);
            }
            Bitmap = rotated;
            return Task.CompletedTask;
        }

        async Task SaveAsync()
        {
            if (IsChanged)
                Photo.StoreBitmap(Bitmap);
            // Set before navigating back, so TryNavigateBackAsync does not ask to keep changes.
            SuppressPrompt = true;
            await MessageProcessorViewModel.TryNavigateBackAsync();
        }

        /// <summary>
        /// Unsaved changes ask whether to keep them: Cancel stays on the page, Yes stores them as
        /// Save does, No leaves the photo as it was.
        /// </summary>
        public override async Task<bool> TryNavigateBackAsync() => SuppressPrompt || !IsChanged || await AskToKeepChangesAsync(() => Photo.StoreBitmap(Bitmap));

        public override void OnNavigatedTo()
        {
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
            if (isDisposing)
                _bitmap?.Dispose();
        }
    }
}
