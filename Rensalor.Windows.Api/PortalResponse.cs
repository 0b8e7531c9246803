namespace Rensalor.Windows.Api;

// Billing portal links, both parsed into System.Uri.
public sealed record PortalResponse(Uri UpdateUrl, Uri CancelUrl);
