/*
 * Builds the list of Xamarin.Forms bindings for the Chrome view, each rooted at the view itself
 * and reaching into its Manager. Entries are grouped by download, extract and upload queues,
 * configuration packages, support contacts and application name, and kept in that order.
 */
using System.Collections.Generic;
using FieldForce.Core;
using FieldForce.Model;
using SkiaSharp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;
    public partial class Chrome : ContentView
    {
		#region Bindings

		/// <summary>
		/// Returns 33 bindings, with repeated paths such as Manager.Branding.PageForeground each
		/// getting their own Binding object, so each can be attached separately.
		/// </summary>
		private IList<Binding> CreateBindings()
		{
			return new List<Binding>
			{
				// Download queue
				Bind("Manager.DownloadProcessor.Count"),

				// Extract queue
				Bind("Manager.ExtractProcessor.Count"),
				Bind("Manager.Branding.PageForeground"),
				Bind("Manager.ExtractProcessor"),
				Bind("Manager.ScaleFactor"),
				Bind("Manager.Branding.HighlightBackground"),
				Bind("Manager.Branding.PageForeground"),
				Bind("Manager.ExtractProcessor"),
				Bind("Manager.Branding.PageForeground"),
				Bind("Manager.ExtractProcessor.Count"),

				// Upload queue
				Bind("Manager.UploadProcessor.Count"),
				Bind("Manager.Branding.PageForeground"),
				Bind("Manager.UploadProcessor"),
				Bind("Manager.ScaleFactor"),
				Bind("Manager.Branding.HighlightBackground"),
				Bind("Manager.Branding.PageForeground"),
				Bind("Manager.UploadProcessor"),
				Bind("Manager.Branding.PageForeground"),
				Bind("Manager.UploadProcessor.Count"),

				// Configuration packages
				Bind("Manager.ConfigurationPackages.Count"),
				Bind("Manager.Branding.PageForeground"),
				Bind("Manager.ConfigurationPackages"),
				Bind("Manager.Branding.PageForeground"),

				// Support e-mail
				Bind("Manager.HasSupportEmailAddress"),
				Bind("Manager.Branding.PageForeground"),
				Bind("Manager.SupportEmailAddress", BindingMode.TwoWay),
				Bind("Manager.Branding.PageForeground"),

				// Support phone
				Bind("Manager.HasSupportPhoneNumber"),
				Bind("Manager.Branding.PageForeground"),
				Bind("Manager.SupportPhoneNumber", BindingMode.TwoWay),
				Bind("Manager.Branding.PageForeground"),

				// Application name
				Bind("Manager.Branding.PageForeground"),
				Bind("Manager.ApplicationName"),
			};
		}

		private Binding Bind(string path, BindingMode mode = BindingMode.Default)
		{
			// Setting source to this makes every path resolve from the view, so Manager must be a
			// property of Chrome; Default mode defers to the target property's own mode, while the
			// support e-mail and phone pass TwoWay to write edits back.
			return new Binding(path, mode, source: this);
		}

		#endregion
	}
}
