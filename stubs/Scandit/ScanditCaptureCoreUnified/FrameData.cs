// Stands in for Scandit.DataCapture.Core.Data.Unified.IFrameData: a frame of the camera, here the
// texts of the codes typed as being in front of it.
using System.Collections.Generic;

namespace Scandit.DataCapture.Core.Data.Unified
{
	public interface IFrameData
	{
	}

	internal sealed class Frame : IFrameData
	{
		internal Frame(IReadOnlyList<string> codes)
		{
			Codes = codes;
		}

		internal IReadOnlyList<string> Codes { get; }
	}
}
