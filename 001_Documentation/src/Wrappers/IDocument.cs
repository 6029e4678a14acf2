/*
 * Contract for a whole document: it loads and saves through streams, exports a PDF, lists its
 * sections, runs a mail merge, sets a protection password and updates its table of contents.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Documentation.Wrappers
{
    public interface IDocument: ICompositeEntity
	{
		bool LoadFromStream(Stream stream);

		bool SaveToStream(Stream stream);

		bool SaveToPdfStream(Stream stream);

	    IEnumerable<ISection> Sections { get; }

	    /// <summary>
	    /// One callback maps a string to an image stream, the other to replacement text.
	    /// </summary>
	    void ExecuteMailMerge(
            Func<string, Stream> imageMergeCallback,
            Func<string, string> dataMergeCallback,
            string documentContext);

		void ProtectDocument(string password);

		void UpdateTableOfContents();

    }
}
