namespace FieldForce.Model
{
    /// <summary>
    /// How a card payment ended, as the payment app reports it: paid with its transaction ids, or
    /// not paid with an error code and message.
    /// </summary>
    public class PaymentResult
    {
        public PaymentResult(bool isSuccess, string clientTransactionId, string serverTransactionId, string errorCode, string errorMessage, string requestMetadata)
        {
            IsSuccess = isSuccess;
            ClientTransactionId = clientTransactionId;
            ServerTransactionId = serverTransactionId;
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
            RequestMetadata = requestMetadata;
        }

        public bool IsSuccess { get; }

        public string ClientTransactionId { get; }

        public string ServerTransactionId { get; }

        public string ErrorCode { get; }

        public string ErrorMessage { get; }

        /// <summary>
        /// What was sent with the request, handed back unchanged.
        /// </summary>
        public string RequestMetadata { get; }
    }
}
