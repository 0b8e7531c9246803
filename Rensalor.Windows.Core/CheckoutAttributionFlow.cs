namespace Rensalor.Windows.Core;

/// <summary>
/// Pure-decision core for the pre-checkout "How did you hear about us?" prompt
/// (login-conversion project), mirrored from macOS
/// <c>CheckoutAttributionStore.shouldPrompt</c> and
/// <c>AccountLink.openCheckout(attributionSource:)</c>. The prompt fires at most once
/// per customer (the persisted value) and at most once per session (the in-memory skip
/// flag), and tapping "Skip" still proceeds to checkout. Kept free of
/// <see cref="IAccountStore"/> and tray/UI concerns so the gating is unit-testable; the
/// UI layer wires these into the real store and checkout flow.
/// </summary>
public static class CheckoutAttributionFlow
{
    /// <summary>
    /// Whether the prompt should show: only when neither a valid value is already
    /// persisted nor the session skip flag is set. A persisted value suppresses it
    /// forever; <paramref name="skippedThisSession"/> suppresses it only until restart.
    /// </summary>
    public static bool ShouldPrompt(string? existing, bool skippedThisSession)
    {
        // Parse runs first so a stored value it does not recognise, including whitespace or a
        // token from a newer build, counts as unset and the prompt shows again.
        return !HeardAboutSources.Parse(existing).HasValue && !skippedThisSession;
    }

    /// <summary>
    /// Selects an answer (persisting it best-effort) and then proceeds to checkout.
    /// The selection and the checkout are independent: if persisting throws,
    /// <paramref name="onPersistFailed"/> is invoked and checkout still runs, rather
    /// than blocking revenue — mirrors macOS's <c>try?</c>. The
    /// <paramref name="onPersistFailed"/> hook lets the UI log or clean up a half-saved
    /// attribution; it defaults to a no-op.
    /// </summary>
    public static async Task ProceedAsync(
        HeardAboutSource? source,
        Func<HeardAboutSource, Task> persist,
        Func<Task> checkout,
        Action? onPersistFailed = null)
    {
        // Both delegates are checked before anything runs, so a null checkout throws up front
        // instead of after a successful persist.
        ArgumentNullException.ThrowIfNull(persist);
        ArgumentNullException.ThrowIfNull(checkout);
        // A null source means the user tapped Skip: nothing is persisted, but checkout still runs
        // below.
        if (source is { } selectedSource)
        {
            try
            {
                await persist(selectedSource);
            }
            catch (Exception)
            {
                try
                {
                    onPersistFailed?.Invoke();
                }
                catch (Exception)
                {
                    // Swallow any listener error too — mirrors macOS's `try?` around the
                    // whole save-or-don't step — so the critical checkout step below is
                    // never skipped and revenue is never blocked.
                }
            }
        }

        // Reached on every path except a null argument, whether persisting succeeded, failed or
        // was skipped.
        await checkout();
    }
}
