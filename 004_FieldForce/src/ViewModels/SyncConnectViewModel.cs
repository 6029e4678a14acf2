using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using SkiaSharp;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace FieldForce.ViewModels
{
    /// <summary>
    /// The SyncConnect page: connects to a session by its typed id or a photo of its QR code, or
    /// to a new session, and disconnects; the session is Manager.SyncConnectManager's.
    /// </summary>
    [Expose(IsSingleton = true)]
    public class SyncConnectViewModel : ViewModelBase
    {
        string _sessionId;

        public SyncConnectViewModel(Manager manager) : base(manager)
        {
            NavigateBackCommand = new AsyncRelayCommand(Manager.NavigateBackAsync);
            ConnectCommand = new RelayCommand(Connect);
            ScanQRCodeCommand = new AsyncRelayCommand(ScanQRCodeAsync);
            CreateSessionCommand = new RelayCommand(Manager.SyncConnectManager.CreateSession);
            DisconnectCommand = new RelayCommand(Manager.SyncConnectManager.Disconnect);
        }

        /// <summary>
        /// The id typed to connect with.
        /// </summary>
        public string SessionId
        {
            get => _sessionId;
            set => SetProperty(ref _sessionId, value);
        }

        public ICommand NavigateBackCommand { get; }

        public ICommand ConnectCommand { get; }

        public ICommand ScanQRCodeCommand { get; }

        public ICommand CreateSessionCommand { get; }

        public ICommand DisconnectCommand { get; }

        void Connect()
        {
            if (SessionId.HasContent())
            {
                Manager.SyncConnectManager.Connect(SessionId);
            }
        }

        /// <summary>
        /// Takes a photo of the session's QR code and connects with the id it holds.
        /// </summary>
        async Task ScanQRCodeAsync()
        {
            using (var photo = await Manager.TakePhotoAsync())
            {
                var code = photo == null ? null : ReadQRCode(photo.Stream);
                Manager.Log($"QR code scanned: {code}");
                if (code != null)
                {
                    SessionId = code;
                    Connect();
                }
            }
        }

        /// <summary>
        /// The text of the QR code in the picture; null when none can be read.
        /// </summary>
        static string ReadQRCode(Stream picture)
        {
            using (var bitmap = SKBitmap.Decode(picture))
            using (var pixels = bitmap?.Copy(SKColorType.Bgra8888))
            {
                if (pixels == null)
                {
                    return null;
                }
                var source = new RGBLuminanceSource(pixels.Bytes, pixels.Width, pixels.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
                return new QRCodeReader().decode(new BinaryBitmap(new HybridBinarizer(source)))?.Text;
            }
        }
    }
}
