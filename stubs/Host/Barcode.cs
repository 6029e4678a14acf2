// Stands in for 005's Barcode (Core/Barcode.cs), the device's Honeywell barcode reader: this
// machine has none, so the host's "scan TEXT" command is a code read: each reader that is on
// hands TEXT to its BarcodeScannedCommand.
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;

namespace FieldForce.Host
{
	[Expose(typeof(IBarcode))]
	public class Barcode : IBarcode
	{
		static readonly List<Barcode> on = new List<Barcode>();

		public ICommand BarcodeScannedCommand { get; set; }

		public Task<bool> TryEnableScanningAsync()
		{
			lock (on)
			{
				if (!on.Contains(this))
					on.Add(this);
			}
			return Task.FromResult(true);
		}

		public void DisableScanning()
		{
			lock (on)
				on.Remove(this);
		}

		/// <summary>
		/// Reads the code with the readers that are on; false when none is.
		/// </summary>
		public static bool Read(string code)
		{
			Barcode[] readers;
			lock (on)
				readers = on.ToArray();
			foreach (var reader in readers)
			{
				try
				{
					// As 005 does, a failing command does not stop the reader.
					reader.BarcodeScannedCommand?.Execute(code);
				}
				catch
				{
				}
			}
			return readers.Length > 0;
		}
	}
}
