using System;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.ViewModels;
using FieldForce.XamlControls;
using SkiaSharp;

namespace FieldForce.Pages
{
    /// <summary>
    /// Crops a picture: the corners of the frame over it are dragged, and Crop goes back and hands
    /// the part inside the frame, as a new bitmap, to the page's callback. Going back any other way
    /// leaves the picture as it was.
    /// </summary>
    public class PhotoCropPage : MessageProcessorPage
    {
        readonly Action<SKBitmap> _cropped;

        public PhotoCropPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, string title, SKBitmap bitmap, Action<SKBitmap> cropped) : base(messageProcessorViewModel, manager)
        {
            Title = title;
            Bitmap = bitmap;
            _cropped = cropped;
            CropCommand = new DebounceRelayCommand<BitmapCropCanvas>(CropAsync);
        }

        public string Title { get; }

        public SKBitmap Bitmap { get; }

        /// <summary>
        /// Takes the crop canvas as its parameter.
        /// </summary>
        public ICommand CropCommand { get; }

        async Task CropAsync(BitmapCropCanvas canvas)
        {
            var cropped = canvas.CroppedBitmap;
            // The page is left before the callback, which may dispose the picture shown here.
            await MessageProcessorViewModel.TryNavigateBackAsync();
            _cropped(cropped);
        }

        public override Task<bool> TryNavigateBackAsync()
        {
            return Task.FromResult(true);
        }

        public override void OnNavigatedTo()
        {
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
        }
    }
}
