/*
 * Runs a sequence of blocks against one shared ExecutionState and turns the outcome into a
 * WorkflowResult. Every exception is caught and its message added to state.Errors. A
 * BlockParseException or EngineException also supplies the id of the failing block, while any
 * other exception type leaves the id null.
 */
using BrivaNix.Exceptions;
using BrivaNix.StartBlocks;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrivaNix
{
    public static class BrivaNixEngine
    {
        public static async Task<WorkflowResult> ExecuteAsync(IEnumerable<Block> blocks, ExecutionState state)
        {
            try
            {
                state.Log("Starting Workflow");

                await BlockRunner.RunInSeriesAsync(blocks, state);

                state.Log("Workflow Complete");
            }
            catch (AggregateException ex)
            {
                // Only the first inner exception is handled, because every branch returns. Its
                // type picks the block id in the same way as the catch clauses below.
                foreach (var exception in ex.Flatten().InnerExceptions)
                {
                    state.Errors.Add(exception.Message);

                    if (exception is BlockParseException blockParseException)
                    {
                        return new WorkflowResult(state, blockParseException.BlockId);
                    }

                    if (exception is EngineException engineException)
                    {
                        return new WorkflowResult(state, engineException.BlockId);
                    }

                    return new WorkflowResult(state, null);
                }
            }
            catch (BlockParseException ex)
            {
                state.Errors.Add(ex.Message);
                return new WorkflowResult(state, ex.BlockId);
            }
            catch (EngineException ex)
            {
                state.Errors.Add(ex.Message);
                return new WorkflowResult(state, ex.BlockId);
            }
            catch (Exception ex)
            {
                state.Errors.Add(ex.Message);
                return new WorkflowResult(state, null);
            }

            // Reached only when no exception escaped, so Errors holds just what the blocks added
            // themselves.
            return new WorkflowResult(state, null);
        }
    }
}
