/*
 * Describes files by name and size, carrying the content either as bytes or as a stream. The
 * housekeeping variant also deletes its file on disposal.
 */
using System.IO;

namespace FieldForce.Model
{
    /// <summary>
    /// Inside this namespace, FileInfo resolves to the class below rather than System.IO.FileInfo.
    /// </summary>
    public class FileDataInfo : FileInfo
    {
        public byte[] Data { get; set; }

        public FileDataInfo()
        {
        }
    }

    public class FileStreamInfo : FileInfo, System.IDisposable
    {
        public Stream Stream { get; set; }

        public virtual void Dispose() => Stream?.Dispose();

        public FileStreamInfo()
        {
        }
    }

    public class HousekeepingFileStreamInfo : FileStreamInfo
    {
        public HousekeepingFileStreamInfo(string path)
        {
            Path = path;
        }

        private string Path { get; }

        /// <summary>
        /// The stream is closed first so the file is no longer held open when it is deleted; any
        /// error from the delete is swallowed.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            try
            {
                System.IO.File.Delete(Path);
            }
            catch 
            {}
        }
    }

    public class FileInfo
    {
        public string Name { get; set; }

        public int Size { get; set; }

        public FileInfo()
        {
        }
    }

}
