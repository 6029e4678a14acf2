/*
 * Evaluates a two-input comparison to the result of a ComparisonUtils call. The OP field is
 * checked first; then inputs A and B must both be present and both be value blocks. Any failed
 * check throws an EngineException carrying this block's id.
 */
using BrivaNix.CoreBlocks.Utils;
using BrivaNix.Exceptions;
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class ComparisonBlock : Block, IValueBlock
    {
        public enum ComparisonBlockType
        {
            EQUAL, NOT_EQUAL, MORE_THAN, LESS_THAN, MORE_THAN_OR_EQUAL, LESS_THAN_OR_EQUAL
        }

        public async Task<dynamic> GetValueAsync(ExecutionState state)
        {
            // OP codes map as EQ, NEQ, LT, LTE, GT and GTE, and the match is exact. So "eq" or an
            // empty field falls to the default and throws before either input is read.
            var op = Data.GetInputField("OP");
            var ComparisonType = ComparisonBlockType.EQUAL;

            switch (op)
            {
                case "EQ":
                    ComparisonType = ComparisonBlockType.EQUAL;
                    break;
                case "NEQ":
                    ComparisonType = ComparisonBlockType.NOT_EQUAL;
                    break;
                case "LT":
                    ComparisonType = ComparisonBlockType.LESS_THAN;
                    break;
                case "LTE":
                    ComparisonType = ComparisonBlockType.LESS_THAN_OR_EQUAL;
                    break;
                case "GT":
                    ComparisonType = ComparisonBlockType.MORE_THAN;
                    break;
                case "GTE":
                    ComparisonType = ComparisonBlockType.MORE_THAN_OR_EQUAL;
                    break;
                default:
                    throw new EngineException("Invalid comparison parameter", Data.Id);
            }

            var blockA = Data.GetInputBlock("A");
            var blockB = Data.GetInputBlock("B");

            // A missing input and an input that cannot yield a value get separate messages, so the
            // user can see which rule was broken.
            if (blockA == null || blockB == null)
            {
                throw new EngineException("Both values of a comparison block must be filled.", Data.Id);
            }

            if (!(blockA is IValueBlock) || !(blockB is IValueBlock))
            {
                throw new EngineException("Both blocks being compared need to return static values.", Data.Id);
            }

            // A's evaluation finishes before B's starts. If both touch the same variable or store,
            // B sees A's changes.
            var a = await (blockA as IValueBlock).GetValueAsync(state);
            var b = await (blockB as IValueBlock).GetValueAsync(state);

            // How values are compared, including mixed types, is decided inside ComparisonUtils.
            switch (ComparisonType)
            {
                case ComparisonBlockType.EQUAL:
                    return ComparisonUtils.CompareEqual(a, b);

                case ComparisonBlockType.NOT_EQUAL:
                    return ComparisonUtils.CompareNotEqual(a, b);

                case ComparisonBlockType.LESS_THAN:
                    return ComparisonUtils.CompareLessThan(a, b);

                case ComparisonBlockType.MORE_THAN:
                    return ComparisonUtils.CompareMoreThan(a, b);

                case ComparisonBlockType.LESS_THAN_OR_EQUAL:
                    return ComparisonUtils.CompareLessThanOrEqual(a, b);

                case ComparisonBlockType.MORE_THAN_OR_EQUAL:
                    return ComparisonUtils.CompareMoreThanOrEqual(a, b);
            }

            return false;
        }
    }
}
