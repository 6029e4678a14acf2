/*
 * Records freehand signature strokes and draws them as polylines on a Skia canvas. Touch input
 * reaches Down, Move and Up through the interaction hub registered on the inner canvas. Each
 * gesture appends its points to one Stroke in the bound Strokes list, and Up ends that stroke.
 * Painting replays every stored stroke in its own parsed colour, with the line width scaled by
 * Manager.ScaleFactor. Strokes must be set before input arrives, and both Strokes and Manager must
 * be set before anything is drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp.Views.Forms;
using SkiaSharp;
using FieldForce.Model;
using FieldForce.Core;
using System.ComponentModel;
using Point = FieldForce.Model.Point;
using FieldForce.Effects;
using System.Windows.Input;
using FieldForce.Model.Controls;

namespace FieldForce.XamlControls
{
    public class SignatureCanvas : ContentView, IInteractionHub
    {
        #region Constructor

        public SignatureCanvas()
        {
            // The inner canvas paints and receives input; registering this control as its hub
            // routes that input to Down/Move/Up/Tapped.
            CanvasView = new SKCanvasView();
            CanvasView.PaintSurface += OnPaintSurface;
            Content = CanvasView;
            InteractionEffect.SetInteractionHub(CanvasView, this);
            // Exposed as a bindable command so a view model can clear the signature.
            ResetCommand = new RelayCommand(Reset);
        }

        #endregion

        #region IInteractionHub

        public bool FilterInContact { get { return true; } }

        public void Down(Point[] points)
        {
            ProcessPoints(points);
            CanvasView.InvalidateSurface();
        }

        public void Move(Point[] points)
        {
            ProcessPoints(points);
            CanvasView.InvalidateSurface();
        }

        /// <summary>
        /// Clearing CurrentStroke after the last points means the next Down starts a new Stroke, so
        /// two gestures give two separate strokes.
        /// </summary>
        public void Up(Point[] points)
        {
            ProcessPoints(points);
            CurrentStroke = null;
            CanvasView.InvalidateSurface();
        }
        
        /// <summary>
        /// Creates a Stroke on the first point after Up. The colours are copied from Foreground and
        /// RenderForeground at that moment, so later colour changes affect only new strokes.
        /// </summary>
        private void ProcessPoints(Point[] points)
        {
            foreach (Point thisPoint in points)
            {
                if (CurrentStroke == null)
                {
                    CurrentStroke = new Stroke { Created = DateTime.UtcNow, Weight = 2, Colour = Foreground, RenderColour = RenderForeground };
                    Strokes.Add(CurrentStroke);
                }

                CurrentStroke.Points.Add(thisPoint);
            }
        }

        public void Tapped(Point point)
        {
            // Doesn't need implementation for signature.
        }
        #endregion

        #region Instance Ref

        /// <summary>
        /// Stroke receiving points during a gesture; null between gestures.
        /// </summary>
        private Stroke CurrentStroke { get; set; }

        #endregion

        #region Event handlers

        private void OnPaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            e.Surface.Canvas.Clear(SKColor.Empty);

            // Manager supplies the scale, so without it, or without a list, only the cleared
            // surface remains.
            if (Manager == null || Strokes == null)
                return;

            // Line width is 2 × ScaleFactor, for example 6 pixels at a factor of 3; the stroke's
            // Weight is not used here.
            using (var paint = new SKPaint { StrokeWidth = 2f * Manager.ScaleFactor, IsStroke = true, Color = SKColors.Red, IsAntialias = true })
            {
                foreach (var stroke in Strokes)
                {
                    // Each stroke uses its stored RenderColour; a string SKColor.TryParse rejects
                    // falls back to red.
                    paint.Color = SKColor.TryParse(stroke.RenderColour, out var renderColour) ? renderColour : SKColors.Red;
                    using (var SKPath = new SKPath())
                    {
                        // The first point starts the path with MoveTo and every later point
                        // extends it with LineTo.
                        bool first = true;
                        foreach (var point in stroke.Points)
                        {
                            if (first)
                            {
                                SKPath.MoveTo((float)point.X, (float)point.Y);
                                first = false;
                            }
                            else
                            {
                                SKPath.LineTo((float)point.X, (float)point.Y);
                            }
                        }

                        e.Surface.Canvas.DrawPath(SKPath, paint);
                    }
                }
            }
        }

        #endregion

        #region Bindable Methods

        public static readonly BindableProperty ResetCommandProperty = BindableProperty.Create("ResetCommand", typeof(ICommand), typeof(SignatureCanvas), default(ICommand), BindingMode.TwoWay);

        public ICommand ResetCommand
        {
            get
            {
                return (ICommand)GetValue(ResetCommandProperty);
            }
            set
            {
                SetValue(ResetCommandProperty, value);
            }
        }

        private void Reset()
        {
            // The list is cleared in place rather than replaced, so the Strokes change callback
            // does not fire and the repaint is requested explicitly.
            Strokes.Clear();
            CanvasView.InvalidateSurface();
        }

        #endregion

        #region Controls

        private SKCanvasView CanvasView { get; }

        #endregion

        #region Bindable Properties

        /// <summary>
        /// Copied to each new stroke's Colour; drawing uses RenderForeground instead.
        /// </summary>
        public static readonly BindableProperty ForegroundProperty = BindableProperty.Create("Foreground", typeof(string), typeof(SignatureCanvas), default(string), BindingMode.TwoWay);

        public string Foreground
        {
            get
            {
                return (string)GetValue(ForegroundProperty);
            }
            set
            {
                SetValue(ForegroundProperty, value);
            }
        }

        /// <summary>
        /// Copied to each new stroke's RenderColour, which is parsed as a colour at paint time.
        /// </summary>
        public static readonly BindableProperty RenderForegroundProperty = BindableProperty.Create("RenderForeground", typeof(string), typeof(SignatureCanvas), default(string), BindingMode.TwoWay);

        public string RenderForeground
        {
            get
            {
                return (string)GetValue(RenderForegroundProperty);
            }
            set
            {
                SetValue(RenderForegroundProperty, value);
            }
        }

        /// <summary>
        /// Replacing the list repaints, but adding or clearing in place does not notify, so input
        /// and Reset invalidate the surface themselves.
        /// </summary>
        public static readonly BindableProperty StrokesProperty = BindableProperty.Create("Strokes", typeof(List<Stroke>), typeof(SignatureCanvas), default(List<Stroke>), BindingMode.TwoWay,
            propertyChanged: (s, o, n) => { s.Cast<SignatureCanvas>().CanvasView.InvalidateSurface(); });

        public List<Stroke> Strokes
        {
            get
            {
                return (List<Stroke>)GetValue(StrokesProperty);
            }
            set
            {
                SetValue(StrokesProperty, value);
            }
        }

        /// <summary>
        /// Supplies ScaleFactor for the line width; a change repaints so width follows the new
        /// scale.
        /// </summary>
        public static readonly BindableProperty ManagerProperty = BindableProperty.Create("Manager", typeof(Manager), typeof(SignatureCanvas), default(Manager), BindingMode.TwoWay,
            propertyChanged: (s, o, n) => { s.Cast<SignatureCanvas>().CanvasView.InvalidateSurface(); });

        public Manager Manager
        {
            get
            {
                return (Manager)GetValue(ManagerProperty);
            }
            set
            {
                SetValue(ManagerProperty, value);
            }
        }

        #endregion
    }
}
