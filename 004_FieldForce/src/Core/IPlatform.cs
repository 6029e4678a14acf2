using System.Threading.Tasks;

namespace FieldForce.Core
{
    /// <summary>
    /// What the platform's host does for the app beyond Xamarin.Forms and Xamarin.Essentials; the
    /// host registers it with [Expose(typeof(IPlatform))].
    /// </summary>
    public interface IPlatform
    {
        /// <summary>
        /// Puts the picture into the device's photo album under filename.
        /// </summary>
        Task StoreToAlbumAsync(byte[] data, string filename);

        /// <summary>
        /// Hands a card payment of amount (in minor units) to the device's payment app; its result
        /// comes back later through <see cref="Manager.CompleteRequestPayment"/>.
        /// </summary>
        void StartPayment(int amount, string currencyCode, string note);
    }
}
