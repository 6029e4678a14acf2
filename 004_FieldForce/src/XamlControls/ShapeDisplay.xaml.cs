/*
 * A Skia canvas that fills an icon's geometry in the Foreground colour. An Icon name or a raw Path
 * string each produce IconDefinition. A change to IconDefinition disposes the cached SKPath and
 * requests a repaint. The path is rebuilt only when that cache is empty or the surface's pixel
 * size changes. Foreground can be set directly or derived. A change to TargetForeground,
 * SourceForeground or FadeValue blends the first two into Foreground, which then repaints with the
 * cached geometry.
 */
using FieldForce.Core;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp;
using System.ComponentModel;
using FieldForce.Model;
using SkiaSharp.Views.Forms;

namespace FieldForce.XamlControls
{
    public class ShapeDisplay : SKCanvasView
    {
        #region Instance Variables

        /// <summary>
        /// Geometry for the current IconDefinition at LastWidth×LastHeight pixels; null forces a
        /// rebuild on the next paint.
        /// </summary>
        private SKPath SKPath { get; set; }

        /// <summary>
        /// Pixel size the cached path was built for; compared with e.Info on each paint.
        /// </summary>
        private int LastWidth { get; set; }

        private int LastHeight { get; set; }

        #endregion

        #region Overrides

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            try
            {
                // Clearing first means a null definition, or a failure later in the block, leaves
                // a transparent surface instead of the previous icon.
                e.Surface?.Canvas?.Clear(SKColors.Transparent);

                if (IconDefinition == null)
                    return;

                // Rebuilds on a size change, for example 60×60 to 90×90 pixels, or after
                // OnIconDefinitionChanged has nulled the cache.
                if (LastWidth != e.Info.Width || LastHeight != e.Info.Height || SKPath == null)
                {
                    // The native path is disposed before its reference is replaced.
                    SKPath?.Dispose();
                    SKPath = IconDefinition.ToSKPath(e.Info.Width, e.Info.Height);
                    LastWidth = e.Info.Width;
                    LastHeight = e.Info.Height;
                }

                // The colour is read on every paint, so a Foreground change needs only
                // InvalidateSurface and no path rebuild.
                using (var SKPaint = new SKPaint { Color = Foreground.ToSKColor(), IsAntialias = true })
                    e.Surface?.Canvas?.DrawPath(SKPath, SKPaint);
            }
            catch { }
        }

        #endregion

        #region Bindable Properties

        /// <summary>
        /// A change to this, SourceForeground or FadeValue recomputes Foreground through
        /// OnUpdateFade, overwriting any Foreground set directly.
        /// </summary>
        public static readonly BindableProperty TargetForegroundProperty = BindableProperty.Create("TargetForeground", typeof(Color), typeof(ShapeDisplay), default(Color), BindingMode.TwoWay, propertyChanged:
        (bindable, value, newValue) =>
        {
            bindable.Cast<ShapeDisplay>().OnUpdateFade();
        });
        public Color TargetForeground
        {
            get
            {
                return (Color)GetValue(TargetForegroundProperty);
            }
            set
            {
                SetValue(TargetForegroundProperty, value);
            }
        }

        public static readonly BindableProperty SourceForegroundProperty = BindableProperty.Create("SourceForeground", typeof(Color), typeof(ShapeDisplay), default(Color), BindingMode.TwoWay, propertyChanged:
        (bindable, value, newValue) =>
        {
            bindable.Cast<ShapeDisplay>().OnUpdateFade();
        });
        public Color SourceForeground
        {
            get
            {
                return (Color)GetValue(SourceForegroundProperty);
            }
            set
            {
                SetValue(SourceForegroundProperty, value);
            }
        }

        /// <summary>
        /// Defaults to 1.0 and is passed as the weight to ColorParser.Blend.
        /// </summary>
        public static readonly BindableProperty FadeValueProperty = BindableProperty.Create("FadeValue", typeof(double), typeof(ShapeDisplay), 1.0, BindingMode.TwoWay, propertyChanged:
        (bindable, value, newValue) =>
        {
            bindable.Cast<ShapeDisplay>().OnUpdateFade();
        });
        public double FadeValue
        {
            get
            {
                return (double)GetValue(FadeValueProperty);
            }
            set
            {
                SetValue(FadeValueProperty, value);
            }
        }

        /// <summary>
        /// A colour change only repaints, because colour is not part of the cached geometry.
        /// </summary>
        public static readonly BindableProperty ForegroundProperty = BindableProperty.Create("Foreground", typeof(Color), typeof(ShapeDisplay), default(Color), BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                bindable.Cast<ShapeDisplay>().InvalidateSurface();
            });

        public Color Foreground
        {
            get
            {
                return (Color)GetValue(ForegroundProperty);
            }
            set
            {
                SetValue(ForegroundProperty, value);
            }
        }

        /// <summary>
        /// A non-null value becomes a new IconDefinition; null clears the definition so nothing is
        /// drawn.
        /// </summary>
        public static readonly BindableProperty PathProperty = BindableProperty.Create("Path", typeof(string), typeof(ShapeDisplay), default(string), BindingMode.TwoWay,
        propertyChanged: (bindable, value, newValue) =>
        {
            bindable.Cast<ShapeDisplay>().OnPathChanged();
        });
        public string Path
        {
            get
            {
                return (string)GetValue(PathProperty);
            }
            set
            {
                SetValue(PathProperty, value);
            }
        }

        /// <summary>
        /// The name is converted with ToIcon; the result replaces IconDefinition, the same slot
        /// Path writes.
        /// </summary>
        public static readonly BindableProperty IconProperty = BindableProperty.Create("Icon", typeof(string), typeof(ShapeDisplay), default(string), BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) =>
            {
                bindable.Cast<ShapeDisplay>().OnIconChanged();
            });
        public string Icon
        {
            get
            {
                return (string)GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        /// <summary>
        /// The geometry source read in OnPaintSurface; each change drops the cached SKPath.
        /// </summary>
        public static readonly BindableProperty IconDefinitionProperty = BindableProperty.Create("IconDefinition", typeof(Icon), typeof(ShapeDisplay), default(Icon), BindingMode.TwoWay,
            propertyChanged: (bindable, value, newValue) =>
            {
                bindable.Cast<ShapeDisplay>().OnIconDefinitionChanged();
            });
        public Icon IconDefinition
        {
            get
            {
                return (Icon)GetValue(IconDefinitionProperty);
            }
            set
            {
                SetValue(IconDefinitionProperty, value);
            }
        }

        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        public static readonly BindableProperty TagProperty = BindableProperty.Create("Tag", typeof(object), typeof(ShapeDisplay), default(object), BindingMode.TwoWay);
        public object Tag
        {
            get
            {
                return GetValue(TagProperty);
            }
            set
            {
                SetValue(TagProperty, value);
            }
        }

        #endregion

        #region Functions

        private void OnUpdateFade()
        {
            // Target is passed first and source second; how FadeValue weights them is decided by
            // ColorParser.Blend.
            Foreground = ColorParser.Blend(TargetForeground, SourceForeground, FadeValue);
        }

        private void OnIconChanged()
        {
            // If ToIcon yields null, OnPaintSurface returns after clearing and draws nothing.
            IconDefinition = Icon.ToIcon();
        }

        private void OnPathChanged()
        {
            if (Path != null)
            {
                var definition = new Icon { Path = Path };
                IconDefinition = definition;
            }
            else
            {
                IconDefinition = null;
            }
        }

        private void OnIconDefinitionChanged()
        {
            // Nulling the cache makes the next paint rebuild even when the pixel size is
            // unchanged.
            SKPath?.Dispose();
            SKPath = null;
            InvalidateSurface();
        }

        #endregion
    }
}
