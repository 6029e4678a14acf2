/*
 * Loads script actions from XML elements and evaluates the small condition language they share.
 * LoadScriptAction resolves a subclass from the container by the element's local name, binds it to
 * the view model and element, and then lets it read its own attributes in Initialise. ExecuteAsync
 * later runs the action against an Imdb and a key prefix. A condition is a set of alternatives
 * split by '|', each a chain of checks split by '+'. A check is either field=condition, decided by
 * ExpressSimpleTest, or the name of a script that must validate with no messages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.ViewModels;

namespace FieldForce.Validation
{
    public abstract class ScriptAction
    {
        public MessageProcessorViewModel MessageProcessorViewModel { get; private set; }

        public XElement Definition { get; private set; }

        public static ScriptAction LoadScriptAction(MessageProcessorViewModel messageProcessorViewModel, XElement definition)
        {
            // The element's local name chooses the subclass, so a <Test> element asks the
            // container for the ScriptAction resolved by "Test". When the container yields null,
            // nothing is initialised and null is returned.
            var result = Container.Resolve<ScriptAction>(definition.Name.LocalName);
            result?.Initialise(messageProcessorViewModel, definition);
            return result;
        }

        public static ScriptAction[] LoadScriptActions(MessageProcessorViewModel messageProcessorViewModel, IEnumerable<XElement> definitions)
        {
            // Elements that resolve to no action are dropped, and a null sequence gives an empty
            // array, so callers never see null entries.
            return definitions?.Select(sa => LoadScriptAction(messageProcessorViewModel, sa)).Where(sa => sa != null).ToArray() ?? new ScriptAction[0];
        }

        private void Initialise(MessageProcessorViewModel messageProcessorViewModel, XElement definition)
        {
            // Both properties are assigned before the subclass hook below runs, because that hook
            // reads attributes from Definition.
            MessageProcessorViewModel = messageProcessorViewModel;
            Definition = definition;

            Initialise();
        }

        /// <summary>
        /// Subclass hook for parsing Definition. It is valid only after MessageProcessorViewModel
        /// and Definition are set, as LoadScriptAction does.
        /// </summary>
        public abstract void Initialise();

        /// <summary>
        /// Runs the action with prefix as the base for relative keys. Test actions return messages,
        /// value actions return their result, and side-effect actions return an empty array.
        /// </summary>
        public abstract Task<string[]> ExecuteAsync(Imdb imdb, string prefix);

        /// <summary>
        /// Evaluates an expression with one prefix and this action's view model. For example,
        /// "Name=notempty+Age=isint|Override=istrue" passes when Name is non-empty and Age parses
        /// as an int, or else when Override equals "true".
        /// </summary>
        public async Task<bool> ExpressionTestAsync(Imdb imdb, string prefix, string expression)
        {
            var result = false;

            var expressions = expression.Split('|');

            foreach (var e in expressions)
            {
                // Each alternative starts as passing and is ANDed with each of its checks.
                var eResult = true;
                var eChecks = e.Split('+');

                foreach (var e1 in eChecks)
                {
                    // A check containing '=' is field=condition, and only the text before any
                    // second '=' is used. Anything else is taken as a script name.
                    if (e1.Contains("="))
                    {
                        var parts = e1.Split('=');

                        // The left side is read relative to prefix. A '$' in it becomes '|', since
                        // a literal '|' would already have split the expression.
                        var value = imdb.Get(BindableBase.PrefixDataSource(prefix, parts[0]).Replace("$", "|"));

                        // A condition such as "isequal(Other)", whose bracket does not start with
                        // a quote, names another field. It is rewritten as isequal('<value of
                        // Other under prefix>'). An already quoted condition such as
                        // "isequal('abc')" fails this match and passes through unchanged.
                        var match = Regex.Match(parts[1], @"(?<test>.*)\((?<field>[^'].*)\)");
                        var condition = match.Success ? $"{match.Groups["test"].Value}('{imdb.Get(BindableBase.PrefixDataSource(prefix, match.Groups["field"].Value))}')" : parts[1];
                        eResult &= ExpressSimpleTest(imdb, prefix, value, condition);
                    }
                    else
                    {
                        // A script check passes only if the named script returns no messages, and
                        // a name with no script fails the check.
                        var script = MessageProcessorViewModel.FetchScript(e1);

                        if (script != null)
                            eResult &= !(await script.ValidateAsync(imdb, prefix)).Any();
                        else
                            eResult = false;
                    }

                    // The first failing check ends its alternative, and the first passing
                    // alternative below ends the whole test.
                    if (eResult == false)
                        break;
                }

                if (eResult)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Same evaluation as the instance overload, but with the view model passed in and two
        /// prefixes. The left-hand field and any script validation use targetPrefix, while
        /// bracketed references and the merge inside ExpressSimpleTest use sourcePrefix. For
        /// example, "Qty=lessthan(Max)" reads Qty under targetPrefix and Max under sourcePrefix.
        /// </summary>
        public static async Task<bool> ExpressionTestAsync(MessageProcessorViewModel messageProcessorViewModel, Imdb imdb, string sourcePrefix, string targetPrefix, string expression)
        {
            var result = false;

            var expressions = expression.Split('|');

            foreach (var e in expressions)
            {
                var eResult = true;
                var eChecks = e.Split('+');

                foreach (var e1 in eChecks)
                {
                    if (e1.Contains("="))
                    {
                        var parts = e1.Split('=');

                        var value = imdb.Get(BindableBase.PrefixDataSource(targetPrefix, parts[0]).Replace("$", "|"));

                        var match = Regex.Match(parts[1], @"(?<test>.*)\((?<field>[^'].*)\)");
                        var condition = match.Success ? $"{match.Groups["test"].Value}('{imdb.Get(BindableBase.PrefixDataSource(sourcePrefix, match.Groups["field"].Value))}')" : parts[1];
                        eResult &= ExpressSimpleTest(imdb, sourcePrefix, value, condition);
                    }
                    else
                    {
                        var script = messageProcessorViewModel.FetchScript(e1);

                        if (script != null)
                            eResult &= !(await script.ValidateAsync(imdb, targetPrefix)).Any();
                        else
                            eResult = false;
                    }

                    if (eResult == false)
                        break;
                }

                if (eResult)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// These overloads fill in the missing arguments by using the same store or prefix for both
        /// sides.
        /// </summary>
        public static bool ExpressionSimpleTest(Imdb imdb, string prefix, string expression)
        {
            return ExpressionSimpleTest(imdb, imdb, prefix, prefix, expression);
        }

        public static bool ExpressionSimpleTest(Imdb imdb, string sourcePrefix, string targetPrefix, string expression)
        {
            return ExpressionSimpleTest(imdb, imdb, sourcePrefix, targetPrefix, expression);
        }

        public static bool ExpressionSimpleTest(Imdb sourceImdb, Imdb targetImdb, string prefix, string expression)
        {
            return ExpressionSimpleTest(sourceImdb, targetImdb, prefix, prefix, expression);
        }

        /// <summary>
        /// Synchronous form with no script names: every check is parsed as field=condition, and a
        /// null or empty expression passes. Field values come from targetImdb under targetPrefix,
        /// while bracketed references and the final merge use sourceImdb under sourcePrefix.
        /// </summary>
        public static bool ExpressionSimpleTest(Imdb sourceImdb, Imdb targetImdb, string sourcePrefix, string targetPrefix, string expression)
        {
            if (string.IsNullOrEmpty(expression))
                return true;

            var result = false;

            var expressions = expression.Split('|');

            foreach (var e in expressions)
            {
                var eResult = true;
                var eChecks = e.Split('+');

                foreach (var e1 in eChecks)
                {
                    var parts = e1.Split('=');

                    var value = targetImdb.Get(BindableBase.PrefixDataSource(targetPrefix, parts[0]).Replace("$", "|"));

                    var match = Regex.Match(parts[1], @"(?<test>.*)\((?<field>[^'].*)\)");
                    var condition = match.Success ? $"{match.Groups["test"].Value}('{sourceImdb.Get(BindableBase.PrefixDataSource(sourcePrefix, match.Groups["field"].Value))}')" : parts[1];
                    eResult &= ExpressSimpleTest(sourceImdb, sourcePrefix, value, condition);
                    if (eResult == false)
                        break;
                }

                if (eResult)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Applies one named test to value. A leading '!' inverts the outcome. An argument written
        /// as test('arg') is passed through imdb.Merge with prefix to give relativeToField, which
        /// stays empty when there is no argument. For example, value "7" with "!lessthan('5')"
        /// gives lessthan false, which is inverted to true.
        /// </summary>
        public static bool ExpressSimpleTest(Imdb imdb, string prefix, string value, string condition)
        {
            // A missing value is treated as empty, so the string tests below never see null.
            value = value ?? string.Empty;

            var negate = condition.StartsWith("!");
            if (negate)
                condition = condition.Substring(1);

            var match = Regex.Match(condition, @"(?<test>.*)\('(?<field>.*)'\)");
            var test = match.Success ? match.Groups["test"].Value : condition;
            var relativeToField = match.Success ? imdb.Merge(prefix, match.Groups["field"].Value) : string.Empty;

            // A test name not listed below leaves result true, so an unknown test passes, and it
            // fails when negated.
            var result = true;
            switch (test.ToLower())
            {
                case "notempty":
                    result = !string.IsNullOrEmpty(value);
                    break;
                case "isempty":
                    result = string.IsNullOrEmpty(value);
                    break;
                case "istrue":
                    // Text comparisons here and below ignore case under the current culture.
                    result = string.Equals(value, "true", StringComparison.CurrentCultureIgnoreCase);
                    break;
                case "isfalse":
                    result = string.Equals(value, "false", StringComparison.CurrentCultureIgnoreCase);
                    break;
                case "isyes":
                    result = string.Equals(value, "yes", StringComparison.CurrentCultureIgnoreCase);
                    break;
                case "isno":
                    result = string.Equals(value, "no", StringComparison.CurrentCultureIgnoreCase);
                    break;
                case "isna":
                    result = string.Equals(value, "n/a", StringComparison.CurrentCultureIgnoreCase);
                    break;
                case "isbool":
                    result = bool.TryParse(value, out bool boolResult);
                    break;
                case "isint":
                    result = int.TryParse(value, out int intResult);
                    break;
                case "isnumber":
                    // Only isnumber parses with the invariant culture and thousands separators, so
                    // "1,234.5" passes here. isbool, isint and isdate use the current culture.
                    result = float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float floatResult);
                    break;
                case "isdate":
                    result = DateTime.TryParse(value, out DateTime dateResult);
                    break;
                case "isequal":
                    result = string.Equals(value, relativeToField, StringComparison.CurrentCultureIgnoreCase);
                    break;
                case "inlist":
                    // The argument is a CSV list with each entry trimmed, so value "b" against 'a,
                    // b, c' passes.
                    result = relativeToField.CsvSplit().Select(i => i.Trim()).Contains(value, StringComparer.CurrentCultureIgnoreCase);
                    break;
                case "between":
                    var values = relativeToField.CsvSplit(StringSplitOptions.RemoveEmptyEntries);
                    // The argument holds two CSV bounds, both inclusive, parsed with
                    // NumberStyles.Any and the invariant culture. Value "10" with '1,10' passes,
                    // while "10.5" fails.
                    result = decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n) && decimal.TryParse(values[0], NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n1) && decimal.TryParse(values[1], NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n2) && n >= n1 && n <= n2;
                    break;
                case "checkage":
                    // Passes when the date plus the given number of years is still in the future,
                    // so the date lies less than that many years before now. A date two years ago
                    // with '5' passes.
                    result = DateTime.TryParse(value, out DateTime checkAgeDateResult) && int.TryParse(relativeToField, out int checkAgeYearsResult) && checkAgeDateResult.AddYears(checkAgeYearsResult) > DateTime.Now;
                    break;
                case "lessthan":
                    // Each numeric comparison fails when either side does not parse.
                    result = decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n3) && decimal.TryParse(relativeToField, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n4) && n3 < n4;
                    break;
                case "lessthanorequals":
                    result = decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n5) && decimal.TryParse(relativeToField, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n6) && n5 <= n6;
                    break;
                case "morethan":
                    result = decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n7) && decimal.TryParse(relativeToField, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n8) && n7 > n8;
                    break;
                case "morethanorequals":
                    result = decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n9) && decimal.TryParse(relativeToField, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n10) && n9 >= n10;
                    break;
                case "startswith":
                    // With an empty argument, startswith, endswith and contains match any value.
                    result = value.StartsWith(relativeToField, StringComparison.CurrentCultureIgnoreCase);
                    break;
                case "endswith":
                    result = value.EndsWith(relativeToField, StringComparison.CurrentCultureIgnoreCase);
                    break;
                case "contains":
                    result = value.Contains(relativeToField, StringComparison.CurrentCultureIgnoreCase);
                    break;
                case "regex":
                    // The argument is the pattern itself, matched case-sensitively anywhere in the
                    // value.
                    result = Regex.IsMatch(value, relativeToField);
                    break;
                case "creditcard":
                    result = ValidateCreditCard(value);
                    break;
                case "longerthan":
                    // Length tests compare the character count of value with the integer argument,
                    // and a non-integer argument fails the test.
                    result = int.TryParse(relativeToField, out int checkStringLength) && value.Length > checkStringLength;
                    break;
                case "shorterthan":
                    result = int.TryParse(relativeToField, out checkStringLength) && value.Length < checkStringLength;
                    break;
                case "longerthanorequals":
                    result = int.TryParse(relativeToField, out checkStringLength) && value.Length >= checkStringLength;
                    break;
                case "shorterthanorequals":
                    result = int.TryParse(relativeToField, out checkStringLength) && value.Length <= checkStringLength;
                    break;
                case "islength":
                    result = int.TryParse(relativeToField, out checkStringLength) && value.Length == checkStringLength;
                    break;
                case "hasflag":
                    var checkFlag = int.Parse(relativeToField);
                    // Passes when value and the argument share a set bit. Values 6 and 2 give 2
                    // and pass, while 4 and 2 give 0 and fail.
                    result = (int.Parse(value) & checkFlag) != 0;
                    break;
                case "laterthan":
                    // Date comparisons parse both sides with the current culture and fail if
                    // either side does not parse.
                    result = DateTime.TryParse(value, out DateTime laterThanResult) && DateTime.TryParse(relativeToField, out DateTime laterThanRelativeResult) && laterThanResult > laterThanRelativeResult;
                    break;
                case "earlierthan":
                    result = DateTime.TryParse(value, out DateTime earlierThanResult) && DateTime.TryParse(relativeToField, out DateTime earlierThanRelativeResult) && earlierThanResult < earlierThanRelativeResult;
                    break;
                case "laterthanorequals":
                    result = DateTime.TryParse(value, out DateTime laterThanOrEqualsResult) && DateTime.TryParse(relativeToField, out DateTime laterThanOrEqualsRelativeResult) && laterThanOrEqualsResult >= laterThanOrEqualsRelativeResult;
                    break;
                case "earlierthanorequals":
                    result = DateTime.TryParse(value, out DateTime earlierThanOrEqualsResult) && DateTime.TryParse(relativeToField, out DateTime earlierThanOrEqualsRelativeResult) && earlierThanOrEqualsResult <= earlierThanOrEqualsRelativeResult;
                    break;
            }

            return !negate ? result : !result;
        }

        /// <summary>
        /// Luhn checksum. The starting coefficient makes the rightmost digit count once and every
        /// second digit to its left count twice. For "18", the even length starts at 2: 1×2=2 and
        /// 8×1=8, giving a sum of 10, which is valid. An empty string returns false, and any
        /// non-digit, such as a space, makes int.Parse throw, which the catch turns into false.
        /// </summary>
        private static bool ValidateCreditCard(string creditCardNumber)
        {
            try
            {
                if (creditCardNumber.Length == 0)
                    return false;
                var coefficient = (creditCardNumber.Length % 2 == 0) ? 2 : 1;
                var sum = 0;
                foreach (var c in creditCardNumber)
                {
                    int digit = int.Parse(c.ToString());
                    // Adds the decimal digits of the product, so 7×2=14 contributes 1+4=5.
                    sum = (coefficient * digit).ToString().ToCharArray().Aggregate(sum,
                                  (current, digitSumChar) => current + int.Parse(digitSumChar.ToString()));
                    coefficient = (coefficient == 2) ? 1 : 2;
                }
                return (sum % 10 == 0);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Shared zero-length result. EmptyTask wraps it in a completed task for overrides that are
        /// not async.
        /// </summary>
        protected readonly string[] Empty = new string[0];
        protected Task<string[]> EmptyTask { get { return Task.FromResult(Empty); } }
    }
}
