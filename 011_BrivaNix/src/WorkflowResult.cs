/*
 * Snapshot of a finished run. Logs and errors are copied into arrays, while ResultData refers to
 * the state's own dictionary. Success is true exactly when no errors were recorded.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrivaNix
{
    public class WorkflowResult
    {
        public bool Success { get; }
        public Dictionary<string, object> ResultData { get; }
        public string[] Errors { get; }
        public string BlockId { get; set; }
        public string[] Logs { get; }

        public WorkflowResult(ExecutionState state, string blockId = null)
        {
            BlockId = blockId;
            Logs = state.Logs.ToArray();
            ResultData = state.ResultData;
            Errors = state.Errors.ToArray();
            Success = !Errors.Any();
        }
    }
}
