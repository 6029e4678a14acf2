/*
 * Contract for asynchronously loading the blocks of a workflow from a path.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrivaNix
{
    public interface IWorkflowContentProvider
    {
        Task<IEnumerable<Block>> GetWorkflowContentAsync(string filePath);
    }
}
