/*
 * Limits its content to a maximum width once the view is wide enough, and switches between two
 * sets of layout options. With MaxWidth 600 and Width 900, the content is 600 wide and uses the
 * expanded options (centred by default). At Width 400, the width request is cleared and the
 * collapsed options apply (fill horizontally, top aligned). The update runs on every size change
 * and whenever any of these properties changes.
 */
using System;
using FieldForce.Core;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    public class BoundedContentView : ContentView
    {
        public static readonly BindableProperty MaxWidthProperty =
            BindableProperty.Create("MaxWidth", typeof(double), typeof(BoundedContentView), default(double), propertyChanged: (s, o, n) => s.Cast<BoundedContentView>().UpdateLayout());

        public double MaxWidth
        {
            get => (double) GetValue(MaxWidthProperty);
            set => SetValue(MaxWidthProperty, value);
        }

        public static readonly BindableProperty CollapsedHorizontalOptionsProperty =
            BindableProperty.Create("CollapsedHorizontalOptions", typeof(LayoutOptions), typeof(BoundedContentView),
                LayoutOptions.FillAndExpand, propertyChanged: (s, o, n) => s.Cast<BoundedContentView>().UpdateLayout());

        public LayoutOptions CollapsedHorizontalOptions
        {
            get => (LayoutOptions) GetValue(CollapsedHorizontalOptionsProperty);
            set => SetValue(CollapsedHorizontalOptionsProperty, value);
        }

        public static readonly BindableProperty CollapsedVerticalOptionsProperty =
            BindableProperty.Create("CollapsedVerticalOptions", typeof(LayoutOptions), typeof(BoundedContentView),
                LayoutOptions.Start, propertyChanged: (s, o, n) => s.Cast<BoundedContentView>().UpdateLayout());

        public LayoutOptions CollapsedVerticalOptions
        {
            get => (LayoutOptions) GetValue(CollapsedVerticalOptionsProperty);
            set => SetValue(CollapsedVerticalOptionsProperty, value);
        }

        public static readonly BindableProperty ExpandedHorizontalOptionsProperty =
            BindableProperty.Create("ExpandedHorizontalOptions", typeof(LayoutOptions), typeof(BoundedContentView),
                LayoutOptions.Center, propertyChanged: (s, o, n) => s.Cast<BoundedContentView>().UpdateLayout());

        public LayoutOptions ExpandedHorizontalOptions
        {
            get => (LayoutOptions) GetValue(ExpandedHorizontalOptionsProperty);
            set => SetValue(ExpandedHorizontalOptionsProperty, value);
        }

        public static readonly BindableProperty ExpandedVerticalOptionsProperty =
            BindableProperty.Create("ExpandedVerticalOptions", typeof(LayoutOptions), typeof(BoundedContentView),
                LayoutOptions.Center, propertyChanged: (s, o, n) => s.Cast<BoundedContentView>().UpdateLayout());

        public LayoutOptions ExpandedVerticalOptions
        {
            get => (LayoutOptions) GetValue(ExpandedVerticalOptionsProperty);
            set => SetValue(ExpandedVerticalOptionsProperty, value);
        }

        public BoundedContentView()
        {
            SizeChanged += OnSizeChanged;
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        /// <summary>
        /// Setting Content alone does not run this update; it takes effect at the next size or
        /// property change.
        /// </summary>
        private void UpdateLayout()
        {
            if(Content==null) return;

            // A MaxWidth of zero (the default) or below turns the bound off, so the collapsed
            // branch always runs.
            if (MaxWidth > 0 && Width>=MaxWidth)
            {
               Content.WidthRequest = MaxWidth;
               Content.HorizontalOptions = ExpandedHorizontalOptions;
               Content.VerticalOptions = ExpandedVerticalOptions;
            }
            else
            {
                // -1 removes the explicit width request, so the content sizes itself again after
                // being bounded.
                Content.WidthRequest = -1;
                Content.HorizontalOptions = CollapsedHorizontalOptions;
                Content.VerticalOptions = CollapsedVerticalOptions;
            }
        }
    }
}
