// Stands in for Anyline's camera and the renderer of the app's AnylineScanView, which the Android
// project lacks: this machine has no camera, so when the view is shown it asks at the app's
// prompt for what it reads, printed text, or a driving licence's fields as printed on the card,
// each after its number (1. surname 2. given names 3. date of birth 4a. date of issue 4b. date of
// expiry 5. licence number 8. address), and runs the view's ScannedCommand with it. An empty
// answer or back reads nothing.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using FieldForce.Controls;
using FieldForce.XamlControls;
using Xamarin.Forms;

namespace FieldForce.Host
{
	public class AnylineScanViewRenderer
	{
		readonly AnylineScanView element;

		public AnylineScanViewRenderer(AnylineScanView element)
		{
			this.element = element;
			Device.BeginInvokeOnMainThread(Scan);
		}

		async void Scan()
		{
			var licence = element.Mode == AnylineScanMode.Licence;
			var answer = await Application.Current.MainPage.DisplayPromptAsync("Camera", licence
				? "The licence's fields as printed on its front, each after its number: 1. surname 2. given names 3. date of birth 4a. date of issue 4b. date of expiry 5. licence number 8. address (empty or back: none)"
				: "The text in front of the camera (empty or back: none)");
			if (!string.IsNullOrWhiteSpace(answer))
				element.ScannedCommand?.Execute(licence ? ReadLicence(answer) : (object)answer.Trim());
		}

		/// <summary>
		/// The card's fields by their numbers; a number followed by a dot and a space starts a field.
		/// </summary>
		static LicenceModel ReadLicence(string text)
		{
			var parts = Regex.Split(" " + text, @"\s+(1|2|3|4a|4b|4c|5|7|8|9)\.\s+");
			var fields = new Dictionary<string, string>();
			for (var i = 1; i + 1 < parts.Length; i += 2)
				fields[parts[i]] = parts[i + 1].Trim();
			string Field(string number) => fields.TryGetValue(number, out var value) ? value : null;
			return new LicenceModel
			{
				Surname = Field("1"),
				GivenNames = Field("2"),
				DateOfBirth = Field("3"),
				DateOfIssue = Field("4a"),
				DateOfExpiry = Field("4b"),
				LicenceNumber = Field("5"),
				Address = Field("8")
			};
		}
	}
}
