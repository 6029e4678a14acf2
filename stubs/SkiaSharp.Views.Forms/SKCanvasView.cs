// Stands in for SkiaSharp.Views.Forms.SKCanvasView: there is no screen here, so the view paints
// to an off-screen surface of its laid-out size (one pixel per unit) when it is laid out or
// invalidated.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
	public class SKCanvasView : View
	{
		public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

		public void InvalidateSurface()
		{
			var info = new SKImageInfo((int)Math.Ceiling(Width), (int)Math.Ceiling(Height));
			if (info.Width <= 0 || info.Height <= 0)
				return;
			using (var surface = SKSurface.Create(info))
				OnPaintSurface(new SKPaintSurfaceEventArgs(surface, info));
		}

		protected virtual void OnPaintSurface(SKPaintSurfaceEventArgs e) => PaintSurface?.Invoke(this, e);

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			InvalidateSurface();
		}

		protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint) => new SizeRequest(new Size(40, 40));
	}

	public class SKPaintSurfaceEventArgs : EventArgs
	{
		public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
		{
			Surface = surface;
			Info = info;
		}

		public SKSurface Surface { get; }

		public SKImageInfo Info { get; }
	}
}
