using BrivaNix.Exceptions;
using System.Collections.Generic;

namespace BrivaNix
{
    /// <summary>
    /// What one run of a workflow works on: the caller's parameters and key/value store, the
    /// workflow's variables, its logs and errors, and the data it returns.
    /// </summary>
    public class ExecutionState
    {
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>();
        private readonly IIMDBProvider inputImdb;

        public ExecutionState(Dictionary<string, object> inputParams = null, IIMDBProvider inputImdb = null)
        {
            InputParams = inputParams ?? new Dictionary<string, object>();
            this.inputImdb = inputImdb;
        }

        public Dictionary<string, object> InputParams { get; }
        public Dictionary<string, object> ResultData { get; set; } = new Dictionary<string, object>();
        public List<string> Logs { get; } = new List<string>();
        public List<string> Errors { get; } = new List<string>();
        public bool HasReturned { get; set; }

        public void Log(string message)
        {
            Logs.Add(message);
        }

        /// <summary>
        /// Null when the variable was never set.
        /// </summary>
        public object GetVariable(string name)
        {
            return variables.TryGetValue(name, out var value) ? value : null;
        }

        public void SetVariable(string name, object value)
        {
            variables[name] = value;
        }

        /// <summary>
        /// The caller's store; the block asking for it is named when there is none.
        /// </summary>
        public IIMDBProvider GetIMDBProvider(string blockId)
        {
            return inputImdb ?? throw new EngineException("No input IMDB was provided to the workflow", blockId);
        }
    }
}
