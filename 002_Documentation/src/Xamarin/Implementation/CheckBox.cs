/*
 * Wraps a Word form check box so callers can read and set its checked state and a name, which is
 * stored in the box's status bar help text.
 */
using Documentation.Wrappers;
using Syncfusion.DocIO.DLS;

namespace Documentation.Xamarin.Implementation
{
	public class CheckBox : ICheckBox
	{
		public CheckBox(WCheckBox baseCheckBox)
		{
			BaseCheckBox = baseCheckBox;
		}

		WCheckBox BaseCheckBox { get; }

		public object Source { get { return BaseCheckBox; } }

		public string Name
		{
			get { return BaseCheckBox.StatusBarHelp; }
			set { BaseCheckBox.StatusBarHelp = value; }
		}

		public bool Checked
		{
			get { return BaseCheckBox.Checked; }
			set { BaseCheckBox.Checked = value; }
		}
	}
}
