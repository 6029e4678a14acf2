/*
 * Evaluates A and B, requires both to be decimals, then applies the operator named in the OP
 * field.
 */
using BrivaNix.Exceptions;
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class NumberArithmeticBlock : Block, IValueBlock
    {
        public async Task<dynamic> GetValueAsync(ExecutionState state)
        {
            var numberABlock = Data.GetInputBlock("A");
            var numberBBlock = Data.GetInputBlock("B");

            // Both operands are evaluated before OP is read, so an unknown operator is reported
            // only after any effects of A and B.
            var numA = await (numberABlock as IValueBlock).GetValueAsync(state);
            var numB = await (numberBBlock as IValueBlock).GetValueAsync(state);

            // The exact runtime type must be decimal. A numeric string such as "5" from a text
            // block is rejected.
            if (numA.GetType() != typeof(decimal) || numB.GetType() != typeof(decimal))
            {
                throw new EngineException("Both values provided to a mathmatical operation must be numbers.", Data.Id);
            }

            var numberA = (decimal)numA;
            var numberB = (decimal)numB;

            var operate = Data.GetInputField("OP");

            switch (operate)
            {
                case "ADD":
                    return (numberA + numberB);
                case "MINUS":
                    return (numberA - numberB);
                case "MULTIPLY":
                    return (numberA * numberB);
                case "DIVIDE":
                    // Dividing by zero throws DivideByZeroException, and an out-of-range result
                    // throws OverflowException. The engine records either one without a block id.
                    return (numberA / numberB);
                case "POWER":
                    return ToPower(numberA, numberB);
            }

            throw new EngineException("Math operator not recognised.", Data.Id);
        }

        /// <summary>
        /// a to the power b, so 2 to 3 gives 8, 2 to -1 gives 0.5 and 4 to 0.5 gives 2; a result
        /// that is no decimal (too large, or a negative number to a fraction) throws.
        /// </summary>
        private decimal ToPower(decimal a, decimal b)
        {
            // Passing through double keeps only about 15 significant digits, so large or very
            // precise decimals may come back rounded.
            return (decimal)System.Math.Pow((double)a, (double)b);
        }
    }
}
