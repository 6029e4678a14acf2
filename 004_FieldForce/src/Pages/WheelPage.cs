/*
 * Edits one wheel of a vehicle's tyre record from the selections held in VehicleTyres. Each of the
 * three commands writes the wheel's fields, stamps LastUpdated and navigates back. Set validates
 * five selections first, N/A writes fixed placeholder codes, and Clear blanks every field. Leaving
 * is never blocked, so a prompt never interrupts these navigations.
 */
using System;
using System.Threading.Tasks;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.ViewModels;
using System.Windows.Input;

namespace FieldForce.Pages
{
    public class WheelPage : MessageProcessorPage
    {
        public WheelPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, VehicleTyres vehicleTyres, Wheel wheel) : base(messageProcessorViewModel, manager)
        {
            VehicleTyres = vehicleTyres;
            Wheel = wheel;
            
            // Each action is wrapped in a DebounceRelayCommand.
            SetWheelCommand = new DebounceRelayCommand(SetWheelAsync);
            SetWheelNaCommand = new DebounceRelayCommand(SetWheelNaAsync);
            SetWheelClearCommand = new DebounceRelayCommand(SetWheelClearAsync);
        }

        public VehicleTyres VehicleTyres { get; }

        public Wheel Wheel { get; }

        public ICommand SetWheelCommand { get; }

        /// <summary>
        /// Checks run in a fixed order: tyre make, wheel size, wheel type, tyre type, then depth.
        /// The first one that fails shows its alert and returns before any field is written, so the
        /// wheel is either fully updated or unchanged.
        /// </summary>
        private async Task SetWheelAsync()
        {
            if (VehicleTyres.CurrentTyreMake == null)
            {
                await Manager.DisplayAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "You must select the Tyre");
                return;
            }

            // Size and depth are free text, so a value that is only whitespace also counts as
            // missing.
            if (string.IsNullOrWhiteSpace(VehicleTyres.CurrentWheelSize))
            {
                await Manager.DisplayAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "You must enter the Wheel Size");
                return;                
            }
            if (VehicleTyres.CurrentWheelType == null)
            {
                await Manager.DisplayAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "You must select the Wheel Type");
                return;
            }

            if (VehicleTyres.CurrentTyreType == null)
            {
                await Manager.DisplayAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "You must select the Tyre Type");
                return;
            }
            if (string.IsNullOrWhiteSpace(VehicleTyres.CurrentTyreDepth))
            {
                await Manager.DisplayAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "You must enter the Tyre Depth");
                return;
            }

            // Each selection's Key goes into the name field and its Value into the matching code
            // field; size and depth are copied as typed.
            Wheel.Make = VehicleTyres.CurrentTyreMake.Key;
            Wheel.MakeCode = VehicleTyres.CurrentTyreMake.Value;
            Wheel.WheelSize = VehicleTyres.CurrentWheelSize;
            Wheel.WheelType = VehicleTyres.CurrentWheelType.Key;
            Wheel.WheelTypeCode = VehicleTyres.CurrentWheelType.Value;
            Wheel.TyreType = VehicleTyres.CurrentTyreType.Key;
            Wheel.TyreTypeCode = VehicleTyres.CurrentTyreType.Value;
            Wheel.Depth = VehicleTyres.CurrentTyreDepth;
            // The "s" format gives a sortable ISO 8601 UTC timestamp with no fractional seconds or
            // offset.
            VehicleTyres.LastUpdated = System.DateTime.UtcNow.ToString("s");                

            await MessageProcessorViewModel.TryNavigateBackAsync();
        }

        public ICommand SetWheelNaCommand { get; }

        /// <summary>
        /// Marks the wheel as not applicable using fixed placeholder values: an empty Make, "X" for
        /// MakeCode and "XX" for every other field.
        /// </summary>
        private async Task SetWheelNaAsync()
        {
            Wheel.Make = "";
            Wheel.MakeCode = "X";
            Wheel.WheelSize = "XX";
            Wheel.WheelType = "XX";
            Wheel.WheelTypeCode = "XX";
            Wheel.TyreType = "XX";
            Wheel.TyreTypeCode = "XX";
            Wheel.Depth = "XX";
            VehicleTyres.LastUpdated = System.DateTime.UtcNow.ToString("s");

            await MessageProcessorViewModel.TryNavigateBackAsync();
        }

        public ICommand SetWheelClearCommand { get; }

        /// <summary>
        /// Blanks every field with an empty string instead of null and still stamps LastUpdated.
        /// </summary>
        private async Task SetWheelClearAsync()
        {
            Wheel.Make = "";
            Wheel.MakeCode = "";
            Wheel.WheelSize = "";
            Wheel.WheelType = "";
            Wheel.WheelTypeCode = "";
            Wheel.TyreType = "";
            Wheel.TyreTypeCode = "";
            Wheel.Depth = "";
            VehicleTyres.LastUpdated = System.DateTime.UtcNow.ToString("s");

            await MessageProcessorViewModel.TryNavigateBackAsync();
        }

        /// <summary>
        /// Returning true lets each command's navigation succeed without any confirmation.
        /// </summary>
        public override Task<bool> TryNavigateBackAsync() => Task.FromResult(true);

        public override void OnNavigatedTo()
        {
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
        }
    }
}
