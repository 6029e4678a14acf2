// Stands in for Scandit.DataCapture.Core.UI.Style.Unified.Brush: how an overlay fills and outlines
// a code it shows.
using Xamarin.Forms;

namespace Scandit.DataCapture.Core.UI.Style.Unified
{
	public class Brush
	{
		public Brush(Color fillColor, Color strokeColor, float strokeWidth)
		{
		}
	}
}
