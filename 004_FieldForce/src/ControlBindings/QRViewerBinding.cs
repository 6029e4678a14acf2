/*
 * Binds the QRViewer control to an empty QRViewerTemplate through SimpleBinding, exposed under its
 * type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(QRViewer))]
	public class QRViewerBinding : SimpleBinding<QRViewer, QRViewerTemplate>
	{
	}

	public class QRViewerTemplate : Template<QRViewer>
	{
	}

}
