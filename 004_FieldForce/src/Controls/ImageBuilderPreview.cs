/*
 * Shows the image that the message processor's image builder makes for this control's DataSource.
 * InitialiseAsync picks the first builder whose DataSource matches, works out the height, and
 * registers UpdateAsync to be re-run through AsyncAttachDelay. It then runs UpdateAsync once,
 * which asks the view model to build the image from Imdb and Prefix and publishes the bytes
 * through Image.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.Controls
{
	[Expose(typeof(Control))]
	public class ImageBuilderPreview : Control
	{
		private byte[]? _image;

		public ImageBuilderPreview(Manager manager)
			: base(manager)
		{
		}

		protected override async Task InitialiseAsync()
		{
			DataSource = Definition.AttributeValue(nameof(DataSource));
			ImageBuilder = MessageProcessor.MessageProcessorViewModel.ImageBuilders.FirstOrDefault(b => string.Equals(b.DataSource, DataSource));
			// The Height attribute wins; without it the matched builder's height is used, or 300
			// when no builder matched.
			Height = Definition.AttributeValue(nameof(Height), ImageBuilder?.Height ?? 300);

			AsyncAttachDelay(UpdateAsync);

			await UpdateAsync();
		}

		public override void Dispose()
		{
			base.Dispose();

			Image = null;
		}

		private async Task UpdateAsync()
		{
			try
			{
				// With no matching builder the update does nothing and Image stays as it was.
				if (ImageBuilder != null)
				{
					Image = await MessageProcessor.MessageProcessorViewModel.UpdateImageBuilderAsync(ImageBuilder, Imdb, Prefix);
				}
			}
			catch (Exception ex)
			{
				// A failed build is only logged, so the last good Image stays on screen.
				Manager.Log(ex);
			}
		}

		public string? DataSource { get; set; }

		public Model.Builder.ImageBuilder? ImageBuilder { get; set; }

		public int Height { get; set; }

		public byte[]? Image
		{
			get { return _image; }
			set { SetProperty(ref _image, value); }
		}
	}
}
