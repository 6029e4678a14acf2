/*
 * Greys an Entry's background while it is disabled. Once it is enabled again, the entry gets back
 * the item background from the resolved Manager's branding. The check runs when an element is
 * attached and on each IsEnabled change. SetAsDisabled remembers that this renderer applied the
 * grey, so an enabled entry that was never greyed keeps whatever background it already had.
 */
using Android.Content;
using Android.Views;
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace FieldForce.Droid.Renderers
{
    public class IsEnabledEntryRenderer : EntryRenderer
    {
        public IsEnabledEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            UpdateIsEnabled();
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(VisualElement.IsEnabled)) UpdateIsEnabled();
            base.OnElementPropertyChanged(sender, e);
        }

        private void UpdateIsEnabled()
        {
            if (Element != null)
            {
                if (!Element.IsEnabled)
                {
                    Element.BackgroundColor = Color.FromHex("#E0E0E0");
                    SetAsDisabled = true;
                }
                else
                {
                    // If Manager, its Branding or the ItemBackground is null, the entry stays grey
                    // and SetAsDisabled stays true, so the next enable retries the restore.
                    if (SetAsDisabled)
                    {
                        var _itemBackground = Container.Resolve<Manager>()?.Branding?.ItemBackground;

                        if (_itemBackground != null)
                        {
                            Element.BackgroundColor = (Color)_itemBackground;
                            SetAsDisabled = false;
                        }
                    }
                }
            }
        }

        private bool SetAsDisabled { get; set; }
    }
}
