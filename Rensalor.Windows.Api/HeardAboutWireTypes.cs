using System.Text.Json.Serialization;

namespace Rensalor.Windows.Api;

// Internal wire types for the heard-about request and its response.
internal sealed record HeardAboutRequest(
    [property: JsonPropertyName("heard_about")] string HeardAbout);

/// <summary>
/// Response to the heard-about request; HeardAbout carries the value the server stored, alongside
/// the Ok flag.
/// </summary>
internal sealed record HeardAboutWireResponse(
    [property: JsonPropertyName("ok")] bool Ok,
    [property: JsonPropertyName("heard_about")] string HeardAbout);
