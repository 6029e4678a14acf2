// Stands in for Scandit.DataCapture.Core.UI.Style.Unified.Brush: how an overlay fills and outlines
// a code it shows.
using Xamarin.Forms;

namespace Scandit.DataCapture.Core.UI.Style.Unified
{
	public class Brush
	{
		public Brush(Color fillColor, Color strokeColor, float strokeWidth)
		{
			FillColor = fillColor;
			StrokeColor = strokeColor;
			StrokeWidth = strokeWidth;
		}

		public Color FillColor { get; }

		public Color StrokeColor { get; }

		public float StrokeWidth { get; }
	}
}
