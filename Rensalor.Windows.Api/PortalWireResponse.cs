using System.Text.Json.Serialization;

namespace Rensalor.Windows.Api;

// Internal wire type for the billing portal response; both urls are still raw strings here.
internal sealed record PortalWireResponse(
    [property: JsonPropertyName("update_url")] string UpdateUrl,
    [property: JsonPropertyName("cancel_url")] string CancelUrl);
