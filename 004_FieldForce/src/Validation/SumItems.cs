/*
 * Totals a numeric value over the items of a list kept in the store. An optional IncludeScript
 * condition selects the items, and each item's Value is merged under that item's prefix. The
 * formatted total is either persisted under PersistDataSource or returned.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class SumItems : ScriptAction
    {
        public override void Initialise()
        {
            DataSource = Definition.AttributeValue("DataSource");
            PersistDataSource = Definition.AttributeValue("PersistDataSource");
            // Value defaults to "1", so without it the action counts the included items. With
            // ListItems "a,b,c", the result is "3".
            Value = Definition.AttributeValue("Value", "1");
            IncludeScript = Definition.AttributeValue("IncludeScript");
            Format = Definition.AttributeValue("Format", "0");
            StopOnInvalidNumber = Definition.AttributeValue("StopOnInvalidNumber", false);
        }

        public string DataSource { get; set; }

        public string PersistDataSource { get; set; }

        public string Value { get; set; }

        public string IncludeScript { get; set; }

        public string Format { get; set; }

        public bool StopOnInvalidNumber { get; set; }

        public override Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            var dataSource = BindableBase.PrefixDataSource(prefix, DataSource);
            // Item ids are kept as CSV under "<DataSource>.ListItems", and each item's fields sit
            // under "<DataSource>.<id>.".
            var listItems = imdb[$"{dataSource}.ListItems"];
            var sum = 0m;

            foreach (var items in listItems.CsvSplit(StringSplitOptions.RemoveEmptyEntries))
            {
                var itemPrefix = $"{dataSource}.{items}.";

                // In IncludeScript, left-hand fields are read from the item prefix and bracketed
                // references from the outer prefix. The else below belongs to the TryParse check,
                // so an excluded item never stops the sum. A non-numeric value is simply skipped
                // unless StopOnInvalidNumber is set.
                if (IncludeScript.IsNullOrEmpty() || ExpressionSimpleTest(imdb, prefix, itemPrefix, IncludeScript))
                    if (decimal.TryParse(imdb.Merge(itemPrefix, Value), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal decimalResult))
                        sum += decimalResult;
                    else if (StopOnInvalidNumber)
                    {
                        // On an invalid number the persisted total is cleared and no result is
                        // returned.
                        imdb[BindableBase.PrefixDataSource(prefix, PersistDataSource)] = null;
                        return Task.FromResult(new string[0]);
                    }
            }

            // The default Format "0" gives no decimal places.
            var result = sum.ToString(Format);

            if (PersistDataSource.HasContent())
            {
                imdb[BindableBase.PrefixDataSource(prefix, PersistDataSource)] = result;
                return Task.FromResult(new string[0]);
            }

            return Task.FromResult(new[] { result });
        }
    }
}
