namespace Rensalor.Windows.Api;

// Checkout result with the checkout url already parsed into a System.Uri.
public sealed record CheckoutResponse(Uri CheckoutUrl, string TransactionId, string Plan);
