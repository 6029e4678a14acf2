/*
 * Document wrapper that loads and saves streams, also as PDF, and exposes its sections. It runs a
 * mail merge through callbacks that return image streams or text, and sets a protection password.
 */
namespace Documentation.Wrappers
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public interface IDocument : ICompositeEntity
    {
        bool LoadFromStream(Stream stream);

        bool SaveToStream(Stream stream);

        bool SaveToPdfStream(Stream stream);

        IEnumerable<ISection> Sections { get; }

        void ExecuteMailMerge(Func<string, Stream> imageMergeCallback, Func<string, string> dataMergeCallback);

        void ProtectDocument(string password);
    }
}
