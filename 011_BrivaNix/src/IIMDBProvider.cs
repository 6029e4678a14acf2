/*
 * Async contract for reading and writing named values and lists, and for replacing or exporting
 * the whole store as one flat string dictionary.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrivaNix
{
    public interface IIMDBProvider
    {
        Task<string> GetValueAsync(string dataSource);
        Task SetValueAsync(string dataSource, string value);
        Task<Dictionary<string, string>> GetListAsync(string dataSource);
        Task SetListAsync(string dataSource, Dictionary<string, string> list);
        Task<Dictionary<string, string>> GetIMDB();
        Task SetIMDB(Dictionary<string, string> imdb);
    }
}
