using System.Xml.Linq;

namespace FieldForce.Core
{
	/// <summary>
	/// The XML namespaces of the configuration files.
	/// </summary>
	public static class Namespace
	{
		/// <summary>
		/// The namespace of a form's elements: forms are written without one.
		/// </summary>
		public static readonly XNamespace XF = XNamespace.None;
	}
}
