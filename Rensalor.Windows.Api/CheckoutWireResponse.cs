using System.Text.Json.Serialization;

namespace Rensalor.Windows.Api;

// Internal wire type for the checkout response; `CheckoutUrl` is still a raw
// string here and is turned into a `CheckoutResponse` with a `System.Uri`.
internal sealed record CheckoutWireResponse(
    [property: JsonPropertyName("checkout_url")] string CheckoutUrl,
    [property: JsonPropertyName("transaction_id")] string TransactionId,
    [property: JsonPropertyName("plan")] string Plan);
