using System;
using SkiaSharp;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// The frame of a crop, in bitmap pixels, kept inside the bitmap's bounds and at least
    /// MinimumSize wide and high; with an aspect ratio (width / height) its shape is held to it.
    /// Corners are numbered clockwise from the top left: 0 top left, 1 top right, 2 bottom right,
    /// 3 bottom left.
    /// </summary>
    public class CroppingRectangle
    {
        const float MinimumSize = 10;

        readonly SKRect _bounds;
        readonly float? _aspectRatio;

        /// <summary>
        /// Starts as the whole of bounds, or with an aspect ratio as the largest frame of that
        /// shape centred in it.
        /// </summary>
        public CroppingRectangle(SKRect bounds, float? aspectRatio)
        {
            _bounds = bounds;
            _aspectRatio = aspectRatio;
            var rect = bounds;
            if (aspectRatio.HasValue)
            {
                if (rect.Width / rect.Height > aspectRatio.Value)
                {
                    var width = rect.Height * aspectRatio.Value;
                    rect.Left = rect.MidX - width / 2;
                    rect.Right = rect.Left + width;
                }
                else
                {
                    var height = rect.Width / aspectRatio.Value;
                    rect.Top = rect.MidY - height / 2;
                    rect.Bottom = rect.Top + height;
                }
            }
            Rect = rect;
        }

        public SKRect Rect { get; private set; }

        public SKPoint[] Corners => new[]
        {
            new SKPoint(Rect.Left, Rect.Top),
            new SKPoint(Rect.Right, Rect.Top),
            new SKPoint(Rect.Right, Rect.Bottom),
            new SKPoint(Rect.Left, Rect.Bottom)
        };

        /// <summary>
        /// The number of the first corner within radius of point; -1 when none is.
        /// </summary>
        public int HitTest(SKPoint point, float radius)
        {
            var corners = Corners;
            for (var index = 0; index < corners.Length; index++)
            {
                var distance = point - corners[index];
                if (Math.Sqrt(distance.X * distance.X + distance.Y * distance.Y) < radius)
                    return index;
            }
            return -1;
        }

        /// <summary>
        /// Moves the corner towards point as far as the bounds and the minimum size let it; the
        /// opposite corner stays where it is.
        /// </summary>
        public void MoveCorner(int index, SKPoint point)
        {
            var rect = Rect;
            switch (index)
            {
                case 0:
                    rect.Left = Math.Min(Math.Max(point.X, _bounds.Left), rect.Right - MinimumSize);
                    rect.Top = Math.Min(Math.Max(point.Y, _bounds.Top), rect.Bottom - MinimumSize);
                    break;
                case 1:
                    rect.Right = Math.Max(Math.Min(point.X, _bounds.Right), rect.Left + MinimumSize);
                    rect.Top = Math.Min(Math.Max(point.Y, _bounds.Top), rect.Bottom - MinimumSize);
                    break;
                case 2:
                    rect.Right = Math.Max(Math.Min(point.X, _bounds.Right), rect.Left + MinimumSize);
                    rect.Bottom = Math.Max(Math.Min(point.Y, _bounds.Bottom), rect.Top + MinimumSize);
                    break;
                case 3:
                    rect.Left = Math.Min(Math.Max(point.X, _bounds.Left), rect.Right - MinimumSize);
                    rect.Bottom = Math.Max(Math.Min(point.Y, _bounds.Bottom), rect.Top + MinimumSize);
                    break;
                default:
                    return;
            }

            if (_aspectRatio.HasValue)
            {
                // The frame keeps the smaller of the two sizes the drag gives, so it stays inside
                // the bounds; the shrink is taken from the moved corner's sides.
                var width = Math.Min(rect.Width, rect.Height * _aspectRatio.Value);
                var height = width / _aspectRatio.Value;
                if (index == 0 || index == 3)
                    rect.Left = rect.Right - width;
                else
                    rect.Right = rect.Left + width;
                if (index == 0 || index == 1)
                    rect.Top = rect.Bottom - height;
                else
                    rect.Bottom = rect.Top + height;
            }

            Rect = rect;
        }
    }
}
