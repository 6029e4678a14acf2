/*
 * Adapts a LorsarixImdbManager to the async IIMDBProvider contract, converting between flat string
 * dictionaries and the manager's list and value objects. Every method runs synchronously and
 * returns an already completed task, and all reads and writes go to the one manager held in
 * IMDBManager.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks.Utils
{
    /// <summary>
    /// Wraps a LorsarixImdbManager so blocks can read and write workflow data through
    /// IIMDBProvider.
    /// </summary>
    public class IMDBContainer : IIMDBProvider
    {
        private LorsarixImdbManager IMDBManager { get; set; }

        public IMDBContainer(LorsarixImdbManager imdbManager)
        {
            IMDBManager = imdbManager;
        }

        /// <summary>
        /// Builds its own manager loaded from a raw key/value dictionary instead of sharing one
        /// passed in.
        /// </summary>
        public IMDBContainer(Dictionary<string, string> imdbDictionary)
        {
            LorsarixImdbManager imdbManager = new LorsarixImdbManager();
            imdbManager.SetRawIMDB(imdbDictionary);

            IMDBManager = imdbManager;
        }

        public Task<Dictionary<string, string>> GetListAsync(string dataSource)
        {
            return Task.FromResult(IMDBManager.GetList(dataSource).GetRaw(""));
        }

        public Task<string> GetValueAsync(string dataSource)
        {
            return Task.FromResult(IMDBManager.GetValue(dataSource).Value);
        }

        public Task SetListAsync(string dataSource, Dictionary<string, string> list)
        {
            // The flat dictionary is loaded into a throwaway manager only to parse out the list
            // named dataSource, so its keys must follow the raw format the manager reads for that
            // name. The parsed list is then stored in the shared manager.
            LorsarixImdbManager imdbManagerTemp = new LorsarixImdbManager();
            imdbManagerTemp.SetRawIMDB(list);
            LorsarixList lorsarixList = imdbManagerTemp.GetList(dataSource);

            IMDBManager.SetList(lorsarixList);

            return Task.CompletedTask;
        }

        public Task SetValueAsync(string dataSource, string value)
        {
            IMDBManager.SetValue(new LorsarixValue(dataSource, value));

            return Task.CompletedTask;
        }

        public Task<Dictionary<string, string>> GetIMDB()
        {
            return Task.FromResult(IMDBManager.GetRawIMDB());
        }

        public Task SetIMDB(Dictionary<string, string> imdb)
        {
            IMDBManager.SetRawIMDB(imdb);

            return Task.CompletedTask;
        }
    }
}
