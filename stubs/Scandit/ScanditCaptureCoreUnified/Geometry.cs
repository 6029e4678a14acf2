// Stands in for Scandit.DataCapture.Core.Common.Geometry.Unified: where an overlay's view sits by
// its code, as an anchor on the code and an offset in a unit.
namespace Scandit.DataCapture.Core.Common.Geometry.Unified
{
	public enum MeasureUnit
	{
		Pixel,
		Dip,
		Fraction
	}

	public enum Anchor
	{
		TopLeft,
		TopCenter,
		TopRight,
		CenterLeft,
		Center,
		CenterRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	public struct FloatWithUnit
	{
		public FloatWithUnit(float value, MeasureUnit unit)
		{
			Value = value;
			Unit = unit;
		}

		public float Value { get; }

		public MeasureUnit Unit { get; }
	}

	public struct PointWithUnit
	{
		public PointWithUnit(FloatWithUnit x, FloatWithUnit y)
		{
			X = x;
			Y = y;
		}

		public FloatWithUnit X { get; }

		public FloatWithUnit Y { get; }
	}
}
