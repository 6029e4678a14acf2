// Stands in for Scandit.DataCapture.Barcode.Data.Unified (Barcode, Symbology): a code recognised,
// with its text, and the kinds of code a capture mode may look for.
namespace Scandit.DataCapture.Barcode.Data.Unified
{
	public class Barcode
	{
		internal Barcode(string data)
		{
			Data = data;
		}

		public string Data { get; }
	}

	public enum Symbology
	{
		Qr,
		DataMatrix,
		Code128,
		Code39,
		Ean13Upca,
		Ean8
	}
}
