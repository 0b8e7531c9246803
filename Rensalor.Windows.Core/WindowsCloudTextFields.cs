/*
 * Holds the context fields for an optional cloud formatting request and makes an anonymized copy
 * of them. The constructor turns a null Text or UserContext into an empty string and a null list
 * into an empty one, and copies each list it is given. Anonymize sends every field through the one
 * session passed in and returns a new instance, leaving this one unchanged.
 */
namespace Rensalor.Windows.Core;

/// <summary>
/// Context fields sent in the optional cloud formatting request. They must be
/// anonymized together and fail closed as a request-specific session.
/// </summary>
public sealed class WindowsCloudTextFields
{
    public WindowsCloudTextFields(
        string? text = null,
        string? userContext = null,
        IReadOnlyList<string>? preferredWords = null,
        IReadOnlyList<LearnedCorrection>? learnedCorrections = null,
        string? appTone = null,
        string? prompt = null)
    {
        Text = text ?? string.Empty;
        UserContext = userContext ?? string.Empty;
        // The spread copies the list, so later changes to the caller's list do not show up here.
        PreferredWords = preferredWords is null ? [] : [.. preferredWords];
        LearnedCorrections = learnedCorrections is null ? [] : [.. learnedCorrections];
        // AppTone and Prompt keep null, unlike Text and UserContext, and Anonymize skips them when
        // null, so an absent tone or prompt stays absent.
        AppTone = appTone;
        Prompt = prompt;
    }

    public string Text { get; }
    public string UserContext { get; }
    public IReadOnlyList<string> PreferredWords { get; }
    public IReadOnlyList<LearnedCorrection> LearnedCorrections { get; }
    public string? AppTone { get; }
    public string? Prompt { get; }

    public WindowsCloudTextFields Anonymize(WindowsPiiAnonymizationSession session)
    {
        ArgumentNullException.ThrowIfNull(session);
        return new WindowsCloudTextFields(
            session.Anonymize(Text),
            session.Anonymize(UserContext),
            session.Anonymize(PreferredWords),
            AnonymizeCorrections(session, LearnedCorrections),
            AppTone is null ? null : session.Anonymize(AppTone),
            Prompt is null ? null : session.Anonymize(Prompt));
    }

    private static IReadOnlyList<LearnedCorrection> AnonymizeCorrections(
        WindowsPiiAnonymizationSession session,
        IReadOnlyList<LearnedCorrection> corrections)
    {
        // An empty list is returned as it is, with no new array.
        if (corrections.Count == 0) return corrections;
        var anonymized = new LearnedCorrection[corrections.Count];
        for (var index = 0; index < corrections.Count; index++)
        {
            var correction = corrections[index];
            // The with-expression copies the correction and replaces only Original and Corrected,
            // so any other members pass through as they were.
            anonymized[index] = correction with
            {
                Original = session.Anonymize(correction.Original),
                Corrected = session.Anonymize(correction.Corrected)
            };
        }
        return anonymized;
    }
}
