/*
 * Lays out a header's child renderers on a grid whose column widths and row heights come from the
 * header layout definition. The constructor turns those sizes into unit/value pairs and builds one
 * child renderer per label, field, shape, image and damage check. Measure divides the given width
 * between fixed and star columns and measures each child at the width of the columns it spans. It
 * then grows rows until every child fits, assigns each child its Region and caches the result by
 * width. Render draws every child, shifted so the measured content is centred vertically.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Header;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
	public class GridRenderer : LayoutRenderer
	{
		public GridRenderer(LayoutCanvas layoutCanvas, SKColor foreground, Layout headerLayout) : base(layoutCanvas, foreground)
		{
			HeaderLayout = headerLayout;

			InitialiseLayout();
		}

		private void InitialiseLayout() {
			Columns = HeaderLayout.Definition.Columns.Select(c => new LayoutDefinition { Unit = c.Unit, Value = c.Width }).ToArray();

			var rows = new List<LayoutDefinition>();
			foreach (var r in HeaderLayout.Definition.Rows) {
				rows.Add(new LayoutDefinition { Unit = r.Unit, Value = r.Height });
			}
			Rows = rows.ToArray();

			var renderers = new List<LayoutRenderer>();
			// Render draws children in the order they are added here, so later kinds paint over
			// earlier ones where their regions overlap.
			foreach (var l in HeaderLayout.Labels) {
				renderers.Add(new LabelRenderer(LayoutCanvas, Foreground, l));
			}
			foreach (var f in HeaderLayout.Fields) {
				renderers.Add(new FieldRenderer(LayoutCanvas, Foreground, f, (bool)HeaderLayout.Definition.ShowLabels));
			}
			foreach (var s in HeaderLayout.Shapes) {
				renderers.Add(new ShapeRenderer(LayoutCanvas, Foreground, s));
			}
			foreach (var i in HeaderLayout.Images) {
				renderers.Add(new ImageRenderer(LayoutCanvas, Foreground, i));
			}
			foreach (var d in HeaderLayout.DamageChecks) {
				renderers.Add(new DamageCheckRenderer(LayoutCanvas, Foreground, d));
			}
			foreach (var b in HeaderLayout.ScriptButtons) {
			}
			Renderers = renderers.ToArray();
		}

		private class LayoutDefinition {
			public double Value { get; set; }
			public Unit Unit { get; set; }
		}

		public double Padding { get; set; }
		public double CachedWidth { get; set; }
		public double CachedHeight { get; set; }
		public Layout HeaderLayout { get; set; }
		public LayoutRenderer[] Renderers { get; set; }
		LayoutDefinition[] Columns { get; set; }
		LayoutDefinition[] Rows { get; set; }

		public override Size Measure(double widthConstraint, double heightConstraint) {
			if (Renderers == null || Double.IsInfinity(widthConstraint) || widthConstraint == 0) {
				return new Size(0, 0);
			}
			// A repeat call with the same width returns the cached size without remeasuring
			// children, so their lines and Regions stay as last computed.
			if (CachedWidth == widthConstraint) {
				return new Size(CachedWidth, CachedHeight);
			}
			var starSized = Columns.Where(c => c.Unit == Unit.Star).Sum(c => c.Value);
			var pixelSized = Columns.Where(c => c.Unit == Unit.Pixel).Sum(c => c.Value);

			// Pixel columns and padding on both sides come off first, and star weights share the
			// rest. Example: width 500, padding 10, pixel columns of 100 and stars 1 and 3 leave
			// 380, or 95 per star, giving columns of 95 and 285.
			var remainingWidth = Math.Max(widthConstraint - pixelSized - Padding * 2, 0);
			var starWidth = starSized > 0 ? remainingWidth / starSized : 0;
			var width = Columns.Select(c => c.Unit == Unit.Pixel ? c.Value : (c.Value * starWidth)).ToArray();
			var height = Rows.Select(r => r.Unit == Unit.Pixel ? r.Value : 0).ToArray();

			//Measure Elements
			foreach (var ctl in Renderers) {
				ctl.Width = width.Skip(ctl.Column).Take(ctl.ColumnSpan).Sum();
				var size = ctl.Measure(ctl.Width, Double.PositiveInfinity);
				ctl.Height = size.Height;
			}
			//Calculate Heights
			for (int i = 0; i < height.Length; i++) {
				// Pixel rows start at their fixed height and star rows start at 0. Rows are
				// settled in order, so a child ending in row i subtracts the already-final rows
				// above it and pushes row i to hold the rest. Example: a child of height 120 over
				// rows 0 and 1, with row 0 at 50, makes row 1 at least 70.
				var max = height[i];
				foreach (var ctl in Renderers) {
					var rowsBetween = ctl.Row + ctl.RowSpan - 1;
					if (rowsBetween == i) {
						var rowTotal = height.Skip(ctl.Row).Take(ctl.RowSpan - 1).Sum();
						var remClient = ctl.Height - rowTotal;
						max = Math.Max(max, remClient);
					}
				}
				height[i] = max;
			}
			//Set bounds
			for (int index = 0; index < Renderers.Length; index++) {
				var ctl = Renderers[index];
				var x = width.Take(ctl.Column).Sum();
				var y = height.Take(ctl.Row).Sum();
				var w = ctl.Width;
				var h = height.Skip(ctl.Row).Take(ctl.RowSpan).Sum();
				ctl.Region = new Rectangle(x, y, w, h);
			}

			var totalHeight = height.Sum();
			totalHeight += Padding * 2;
			CachedWidth = widthConstraint;
			CachedHeight = Math.Max(totalHeight, 50); //Minimum display height of 50
			return new Size(CachedWidth, CachedHeight);
		}

		public override void Render(SKCanvas canvas, double? fade = null, SKColor? fadeColor = null, double margin = 0, double yOffset = 0) {
			var actualHeight = Height;
			// Centres the content in the drawn height. Height 200 with CachedHeight 150 moves
			// every child down 25, and a smaller Height gives a negative shift.
			var remainingHeight = (actualHeight - CachedHeight);
			var offset = remainingHeight / 2;
			if (Renderers != null) {
				foreach (var ctl in Renderers) {
					ctl.Render(canvas, fade, fadeColor, margin, yOffset + offset);
				}
			}
		}
	}
}
