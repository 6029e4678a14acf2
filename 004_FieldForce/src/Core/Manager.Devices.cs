using System;
using System.Threading;
using System.Threading.Tasks;
using FieldForce.MessageProcessors;
using FieldForce.Model;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Devices

		CancellationTokenSource _gps = new CancellationTokenSource();

		/// <summary>
		/// The device's position, waiting up to timeoutSeconds; null when there is no fix.
		/// </summary>
		public async Task<Position> FetchGpsPositionAsync(int timeoutSeconds)
		{
			try
			{
				var location = await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Best, TimeSpan.FromSeconds(timeoutSeconds)), _gps.Token);
				return location == null ? null : new Position
				{
					Latitude = location.Latitude,
					Longitude = location.Longitude,
					Accuracy = location.Accuracy ?? 0,
					Altitude = location.Altitude ?? 0,
					AltitudeAccuracy = location.VerticalAccuracy ?? 0,
					Heading = location.Course ?? 0,
					Speed = location.Speed ?? 0,
					Timestamp = location.Timestamp
				};
			}
			catch (Exception ex)
			{
				Log(ex, "No GPS position");
				return null;
			}
		}

		/// <summary>
		/// Stops the position requests still waiting, as the app closes.
		/// </summary>
		public void ShutdownGps()
		{
			_gps.Cancel();
			_gps = new CancellationTokenSource();
		}

		/// <summary>
		/// Hands the text to the device's messaging app, addressed to recipient.
		/// </summary>
		public Task SendSmsAsync(string recipient, string message)
		{
			return Sms.ComposeAsync(new SmsMessage(message, recipient));
		}

		public Task StoreToAlbumAsync(byte[] data, string filename)
		{
			return Container.Resolve<IPlatform>().StoreToAlbumAsync(data, filename);
		}

		/// <summary>
		/// Shows the processor over the page on show, width by height, until it is closed.
		/// </summary>
		public async Task DisplayPopupAsync(MessageProcessor messageProcessor, int width, int height)
		{
			var popup = new ContentPage { BackgroundColor = Color.FromRgba(0, 0, 0, 0.5) };
			var close = new Button { Text = Localise(CurrentLocalisation, "Messages.OK", "OK"), Command = new Command(async () => await popup.Navigation.PopModalAsync()) };
			popup.Content = new StackLayout
			{
				WidthRequest = width,
				HeightRequest = height,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Branding.PageBackground,
				Children = { new Templates.MessageProcessorSelector { MessageProcessor = messageProcessor }, close }
			};
			await BeginInvokeOnMainThreadAsync(() => CurrentPage.Navigation.PushModalAsync(popup));
		}

		#endregion
	}
}
