using System.Threading;
using System.Threading.Tasks;
using FieldForce.Model;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Payment

		TaskCompletionSource<PaymentResult> _payment;

		/// <summary>
		/// Takes a card payment of amount (in minor units) through the device's payment app and
		/// waits for its result.
		/// </summary>
		public Task<PaymentResult> RequestPaymentAsync(int amount, string currencyCode, string note)
		{
			var payment = new TaskCompletionSource<PaymentResult>(TaskCreationOptions.RunContinuationsAsynchronously);
			_payment = payment;
			Log($"Requesting payment of {amount} {currencyCode}");
			Container.Resolve<IPlatform>().StartPayment(amount, currencyCode, note);
			return payment.Task;
		}

		/// <summary>
		/// The payment app's result. The host may report one result several times: the first
		/// completes the payment waiting, later ones and any with no payment waiting are ignored.
		/// </summary>
		public void CompleteRequestPayment(PaymentResult result)
		{
			Interlocked.Exchange(ref _payment, null)?.TrySetResult(result);
		}

		#endregion
	}
}
