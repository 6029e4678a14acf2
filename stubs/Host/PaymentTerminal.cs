// Stands in for the card payment app that 005 hands a payment to (SquareClient's charge request,
// answered through MainActivity.OnActivityResult): this machine has no payment terminal, so every
// payment ends unpaid; only a test's own call makes the next one paid.
using System;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Host
{
	public partial class Platform
	{
		/// <summary>
		/// Set by a test only: the client and server transaction ids the next payment is paid with; used once.
		/// </summary>
		public static (string ClientTransactionId, string ServerTransactionId)? NextPaidTransaction { get; set; }

		/// <summary>
		/// Answers on the main thread after the request, as the payment app's result comes back to the activity.
		/// </summary>
		public void StartPayment(int amount, string currencyCode, string note)
		{
			Console.WriteLine($"Payment terminal: {amount} {currencyCode} {note}");
			var paid = NextPaidTransaction;
			NextPaidTransaction = null;
			var result = paid == null
				? new PaymentResult(false, null, null, "NoPaymentTerminal", "This machine has no payment terminal", null)
				: new PaymentResult(true, paid.Value.ClientTransactionId, paid.Value.ServerTransactionId, null, null, null);
			HostPlatform.Post(() => Container.Resolve<Manager>().CompleteRequestPayment(result));
		}
	}
}
