/*
 * Contract for asynchronously reading a file's content as text from its path.
 */
using System.Threading.Tasks;

namespace BrivaNix
{
    public interface IFileContentProvider
    {
        Task<string> GetFileContentAsync(string filePath);
    }
}
