using System;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A group of controls: the controls of its child elements, under the same prefix, shown as
    /// their own rows in its place.
    /// </summary>
    [Expose(typeof(Control))]
    public class Dynamic : Control
    {
        Control[] _controls;

        public Dynamic(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            LoadControls();
        }

        /// <summary>
        /// The child controls; replacing them disposes the old ones.
        /// </summary>
        public Control[] Controls
        {
            get => _controls;
            set
            {
                var old = _controls;
                if (SetProperty(ref _controls, value) && old != null)
                {
                    foreach (var control in old)
                        control.Dispose();
                }
            }
        }

        async void LoadControls()
        {
            try
            {
                Controls = await LoadControlsAsync(MessageProcessor, Imdb, Definition.Elements(), Prefix);
            }
            catch (Exception ex)
            {
                Manager.Log(ex);
            }
        }

        public override void OnNavigatedTo()
        {
            foreach (var control in Controls ?? new Control[0])
                control.OnNavigatedTo();
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
            foreach (var control in Controls ?? new Control[0])
                control.OnNavigatedAway(isDisposing);
        }

        public override void Dispose()
        {
            foreach (var control in Controls ?? new Control[0])
                control.Dispose();
            base.Dispose();
        }
    }
}
