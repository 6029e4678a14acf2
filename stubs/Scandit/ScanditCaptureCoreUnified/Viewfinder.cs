// Stands in for Scandit.DataCapture.Core.UI.Viewfinder.Unified: the frame drawn over the camera
// picture to aim with; a console draws none.
namespace Scandit.DataCapture.Core.UI.Viewfinder.Unified
{
	public interface IViewfinder
	{
	}

	public class RectangularViewfinder : IViewfinder
	{
	}
}
