/*
 * Requests a payment for an amount read from the Imdb. The outcome goes into a group of keys under
 * the prefixed DataSource: IsSuccess, transaction ids, amount, currency, note and error details.
 * An amount that is not an integer skips the request and writes a failure record instead. Both
 * paths return no messages, so callers must read the outcome from the keys.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using System;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
        [Expose(typeof(ScriptAction))]
    public class RequestPayment : ScriptAction
    {
        public string DataSource { get; set; }
        public string Amount { get; set; }
        public string CurrencyCode { get; set; }
        public string Note { get; set; }

        public override void Initialise()
        {
            DataSource = Definition.AttributeValue("DataSource");
            Amount = Definition.AttributeValue("Amount");
            CurrencyCode = Definition.AttributeValue("CurrencyCode");
            Note = Definition.AttributeValue("Note");
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            string dataSource = BindableBase.PrefixDataSource(prefix,DataSource);

            // Only whole numbers in the current culture parse: "1250" gives 1250, while "12.50" or
            // an empty merge fails.
            if (!int.TryParse(imdb.Merge(prefix, Amount), out int amount))
            {
                // Every key in the group is overwritten, so values left from an earlier request do
                // not survive a failed parse. IsSuccess becomes "False".
                imdb[$"{dataSource}.IsSuccess"] = false.ToString();
                imdb[$"{dataSource}.ClientTransactionId"] = null;
                imdb[$"{dataSource}.Amount"] = null;
                imdb[$"{dataSource}.CurrencyCode"] = null;
                imdb[$"{dataSource}.Note"] = null;
                imdb[$"{dataSource}.ClientTransactionId"] = null;
                imdb[$"{dataSource}.ServerTransactionId"] = null;
                imdb[$"{dataSource}.ErrorCode"] = null;
                // The amount is merged again so the message shows the text that failed to parse.
                imdb[$"{dataSource}.ErrorMessage"] = $"{imdb.Merge(prefix, Amount)} is not a valid amount";
                return [];
            }

            // An empty currency falls back to "GBP".
            string currencyCode = imdb.Merge(prefix,CurrencyCode).IfNullOrEmpty("GBP");
            string note = imdb.Merge(prefix, Note);
            PaymentResult paymentResult = await MessageProcessorViewModel.Manager.RequestPaymentAsync(amount, currencyCode, note);
            // IsSuccess is stored as bool.ToString text, "True" or "False". The amount is stored
            // as the parsed integer, not the original text.
            imdb[$"{dataSource}.IsSuccess"] = paymentResult.IsSuccess.ToString();
            imdb[$"{dataSource}.ClientTransactionId"] = paymentResult.ClientTransactionId;
            imdb[$"{dataSource}.Amount"] = amount.ToString();
            imdb[$"{dataSource}.CurrencyCode"] = currencyCode;
            imdb[$"{dataSource}.Note"] = note;
            imdb[$"{dataSource}.ClientTransactionId"] = paymentResult.ClientTransactionId;
            imdb[$"{dataSource}.ServerTransactionId"] = paymentResult.ServerTransactionId;
            imdb[$"{dataSource}.ErrorCode"] = paymentResult.ErrorCode;
            imdb[$"{dataSource}.ErrorMessage"] = paymentResult.ErrorMessage;
            return [];
        }
    }
}
