// Stands in for Scandit.DataCapture.Core.Common.Geometry.Unified: where an overlay's view sits by
// its code, as an anchor on the code and an offset in a unit.
namespace Scandit.DataCapture.Core.Common.Geometry.Unified
{
	public enum MeasureUnit
	{
		Fraction
	}

	public enum Anchor
	{
		TopCenter
	}

	public struct FloatWithUnit
	{
		public FloatWithUnit(float value, MeasureUnit unit)
		{
		}
	}

	public struct PointWithUnit
	{
		public PointWithUnit(FloatWithUnit x, FloatWithUnit y)
		{
		}
	}
}
