/*
 * Matches a foreground window's executable or process name to a tone profile (app name, category
 * and dictation instruction), then refines browser matches using the window title. Classify cleans
 * all three inputs, strips any directory and `.exe` suffix for lookup, and tries the executable
 * name before the process name in a case-insensitive table. If the match is a browser and a title
 * is present, the first title-fragment profile whose fragment appears in the title replaces it.
 * NormalizeExecutableIdentity applies stricter, lower-cased normalization for stored identities.
 * Static fields depend on declaration order, because the built-in list is derived from the
 * executable table.
 */
namespace Rensalor.Windows.Core;

/// <summary>
/// A Windows-owned copy of the executable-name tone map, with browser window-title refinement.
/// </summary>
public static class WindowsAppToneClassifier
{
    /// <summary>
    /// Titles are cut to this many characters after whitespace is collapsed, so a title fragment
    /// that appears only past character 160 is not seen by the browser refinement.
    /// </summary>
    public const int MaximumWindowTitleLength = 160;

    /// <summary>
    /// Shared by every browser executable profile and kept as the result when no title fragment
    /// matches.
    /// </summary>
    private const string BrowserTone = "The user is dictating in a web browser. Preserve their intent and use a clear, natural tone appropriate for the current website. Do not invent facts or web-page content.";

    /// <summary>
    /// Used only by the Gmail and Outlook title profiles; the executable email profiles below carry
    /// their own identical literal, so editing one leaves the other unchanged.
    /// </summary>
    private const string EmailTone = "The user is writing an email. Use a professional, clear, and polished tone. Format it like an email: greeting on its own line, blank line before the body, short readable paragraphs, and any dictated sign-off/signature on separate final lines. Do not invent greetings, sign-offs, signatures, recipients, or facts that were not dictated.";

    /// <summary>
    /// One instance is registered under several executable keys when Add receives more than one
    /// name, so those keys share the same profile.
    /// </summary>
    private sealed record AppProfile(string AppName, AppToneCategory Category, string ToneInstruction);

    /// <summary>
    /// A title matches when any one of its fragments occurs in the window title.
    /// </summary>
    private sealed record TitleProfile(IReadOnlyList<string> TitleFragments, AppProfile Profile);

    /// <summary>
    /// Initialized first, because the built-in list field below reads it during its own
    /// initialization.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, AppProfile> ExecutableProfiles = CreateExecutableProfiles();

    /// <summary>
    /// Reserved Windows filename punctuation; a normalized identity containing any of these is
    /// rejected.
    /// </summary>
    private static readonly char[] InvalidIdentityCharacters = ['<', '>', ':', '"', '/', '\\', '|', '?', '*'];

    /// <summary>
    /// Static initializers run in declaration order, so this must stay after ExecutableProfiles and
    /// InvalidIdentityCharacters; moving it above either would build the list from an uninitialized
    /// field.
    /// </summary>
    private static readonly IReadOnlyList<WindowsAppToneProfile> BuiltInProfileList = CreateBuiltInProfileList();
    /// <summary>
    /// Scanned in order and the first hit wins. A title containing both "slack" and "github"
    /// resolves to Slack because Slack's entry comes earlier.
    /// </summary>
    private static readonly IReadOnlyList<TitleProfile> BrowserTitleProfiles = new[]
    {
        new TitleProfile(
            ["gmail"],
            Profile("Gmail", AppToneCategory.Email, EmailTone)),
        new TitleProfile(
            ["outlook", "office 365 mail"],
            Profile("Outlook", AppToneCategory.Email, EmailTone)),
        new TitleProfile(
            ["slack"],
            Profile("Slack", AppToneCategory.WorkChat,
                "The user is writing a Slack message. Use a casual, concise, and friendly tone. Keep it conversational. Avoid overly formal language.")),
        new TitleProfile(
            ["microsoft teams"],
            Profile("Teams", AppToneCategory.WorkChat,
                "The user is writing a Teams message. Use a professional but approachable tone. Keep it direct and clear.")),
        new TitleProfile(
            ["discord"],
            Profile("Discord", AppToneCategory.Messaging,
                "The user is writing a Discord message. Use a very casual and relaxed tone. Short sentences are fine.")),
        new TitleProfile(
            ["whatsapp"],
            Profile("WhatsApp", AppToneCategory.Messaging,
                "The user is writing a WhatsApp message. Use a casual and warm conversational tone.")),
        new TitleProfile(
            ["telegram"],
            Profile("Telegram", AppToneCategory.Messaging,
                "The user is writing a Telegram message. Use a casual and direct tone.")),
        new TitleProfile(
            ["google docs", "google sheets", "google slides", "google drive", "microsoft word", "microsoft excel", "microsoft powerpoint", "notion"],
            Profile("Web document", AppToneCategory.OfficeDocument,
                "The user is dictating in a document or office app. Use a clear, polished, and well-structured tone. Preserve the user's formatting intent and do not invent facts.")),
        new TitleProfile(
            ["linear"],
            Profile("Linear", AppToneCategory.Projects,
                "The user is writing a task or comment in Linear. Use a concise, technical, and actionable tone.")),
        new TitleProfile(
            ["jira"],
            Profile("Jira", AppToneCategory.Projects,
                "The user is writing a Jira ticket or comment. Use a concise, technical, and structured tone.")),
        new TitleProfile(
            ["github"],
            Profile("GitHub", AppToneCategory.Projects,
                "The user is writing a GitHub issue or PR comment. Use a concise, technical tone. Be precise.")),
        new TitleProfile(
            ["chatgpt", "claude"],
            Profile("AI assistant", AppToneCategory.AiAssistant,
                "The user is dictating a prompt or instruction for an AI assistant. Preserve the exact intent and phrasing. Keep the conversational, instructional tone. Do not over-formalize.")),
    };

    /// <summary>
    /// Builds a context from the first profile found, or an unknown context when no name matches;
    /// the sanitized inputs are echoed into the result either way.
    /// </summary>
    public static ForegroundAppContext Classify(
        string executableName,
        string? processName = null,
        string? windowTitle = null)
    {
        // Keeps only the filename, capped at 128 characters; the `.exe` suffix stays in the
        // returned context and is removed only for lookup.
        var normalizedExecutable = SanitizeExecutableName(executableName);
        // The process name is collapsed and capped at 128 characters but not path-stripped.
        var sanitizedProcessName = SanitizeSingleLine(processName, 128);
        var sanitizedWindowTitle = SanitizeSingleLine(windowTitle, MaximumWindowTitleLength);

        // No lower-casing is needed here because the table compares keys ordinal-ignore-case. For
        // example, `C:\Apps\Chrome.EXE` becomes `Chrome.EXE`, then `Chrome`, which finds the
        // Chrome profile.
        var executableLookup = NormalizeLookupName(normalizedExecutable);
        var processLookup = NormalizeLookupName(sanitizedProcessName);
        // The executable match takes precedence; the process name is consulted only when the
        // executable is missing or unknown.
        var profile = FindProfile(executableLookup) ?? FindProfile(processLookup);

        // Title refinement applies only to Browser profiles, so a desktop Slack window keeps its
        // own profile whatever its title says.
        if (profile?.Category is AppToneCategory.Browser && sanitizedWindowTitle is not null)
        {
            // With no fragment match, the generic browser profile is kept.
            profile = FindBrowserTitleProfile(sanitizedWindowTitle) ?? profile;
        }

        return profile is not null
            ? new ForegroundAppContext(
                normalizedExecutable,
                sanitizedProcessName,
                sanitizedWindowTitle,
                profile.Category,
                profile.AppName,
                profile.ToneInstruction)
            : ForegroundAppContext.Unknown(normalizedExecutable, sanitizedProcessName, sanitizedWindowTitle);
    }

    /// <summary>
    /// Normalizes a full executable path or executable filename to Rensalor's storage/lookup
    /// identity: whitespace is trimmed, the directory part and a trailing <c>.exe</c> are
    /// dropped, case is folded, and reserved filesystem punctuation or control characters
    /// reject the value. <c>chrome</c>, <c>chrome.EXE</c>, and a full path for
    /// <c>chrome.EXE</c> all produce <c>chrome</c>.
    /// </summary>
    public static string? NormalizeExecutableIdentity(string? executableName)
    {
        // Example: `  C:\Tools\Chrome.EXE ` becomes `Chrome.EXE`, then `Chrome`, then `chrome`. An
        // input of just `.exe` becomes an empty string and is rejected by the length check.
        var normalizedName = NormalizeLookupName(SanitizeExecutableName(executableName));
        if (normalizedName is null
            || normalizedName.Length == 0
            || normalizedName.IndexOfAny(InvalidIdentityCharacters) >= 0
            || normalizedName.Any(character => char.IsControl(character)))
        {
            return null;
        }

        // Only this path lower-cases; Classify keeps the caller's casing in its output.
        return normalizedName.ToLowerInvariant();
    }

    public static IReadOnlyList<WindowsAppToneProfile> ListBuiltInProfiles()
    {
        // The same cached array is returned on every call; it is built once during type
        // initialization.
        return BuiltInProfileList;
    }

    public static bool IsBuiltInExecutable(string? executableName)
    {
        // Uses the stricter identity normalization, so a name with reserved punctuation is
        // reported as not built-in.
        var normalized = NormalizeExecutableIdentity(executableName);
        return normalized is not null && ExecutableProfiles.ContainsKey(normalized);
    }

    private static IReadOnlyList<WindowsAppToneProfile> CreateBuiltInProfileList()
    {
        // Produces one entry per executable key, not one per app. Teams, for example, appears
        // three times (teams, ms-teams, msteams).
        var profiles = new List<WindowsAppToneProfile>(ExecutableProfiles.Count);
        foreach (var (executable, profile) in ExecutableProfiles)
        {
            var normalized = NormalizeExecutableIdentity(executable);
            if (normalized is not null)
            {
                profiles.Add(WindowsAppToneProfile.BuiltIn(
                    normalized,
                    profile.AppName,
                    profile.ToneInstruction));
            }
        }

        // Dictionary enumeration order is not guaranteed, so sorting by app name and then
        // executable makes the list order deterministic; the JetBrains entries come out as
        // clion64, datagrip64, goland64, and so on.
        profiles.Sort((left, right) =>
        {
            var comparison = string.Compare(left.AppName, right.AppName, StringComparison.OrdinalIgnoreCase);
            return comparison != 0
                ? comparison
                : string.Compare(left.Executable, right.Executable, StringComparison.OrdinalIgnoreCase);
        });
        // Copied to an array so the returned list cannot be grown through the List reference.
        return profiles.ToArray();
    }

    private static AppProfile? FindProfile(string? lookupName)
    {
        // The null check is required because TryGetValue throws on a null key.
        return lookupName is not null
            && ExecutableProfiles.TryGetValue(lookupName, out var profile)
                ? profile
                : null;
    }

    private static AppProfile? FindBrowserTitleProfile(string windowTitle)
    {
        foreach (var title in BrowserTitleProfiles)
        {
            // This is a case-insensitive substring test, so "Inbox (3) - Gmail" matches the
            // "gmail" fragment.
            if (title.TitleFragments.Any(fragment =>
                    windowTitle.Contains(fragment, StringComparison.OrdinalIgnoreCase)))
            {
                return title.Profile;
            }
        }

        return null;
    }

    private static IReadOnlyDictionary<string, AppProfile> CreateExecutableProfiles()
    {
        // Case-insensitive keys mean that two names differing only in case collide in Add.
        var profiles = new Dictionary<string, AppProfile>(StringComparer.OrdinalIgnoreCase);

        Add(profiles, Profile("Google Chrome", AppToneCategory.Browser, BrowserTone), "chrome");
        Add(profiles, Profile("Microsoft Edge", AppToneCategory.Browser, BrowserTone), "msedge");
        Add(profiles, Profile("Mozilla Firefox", AppToneCategory.Browser, BrowserTone), "firefox", "waterfox", "librewolf");
        Add(profiles, Profile("Brave", AppToneCategory.Browser, BrowserTone), "brave");
        Add(profiles, Profile("Opera", AppToneCategory.Browser, BrowserTone), "opera", "opera_gx");
        Add(profiles, Profile("Vivaldi", AppToneCategory.Browser, BrowserTone), "vivaldi");
        Add(profiles, Profile("Arc", AppToneCategory.Browser, BrowserTone), "arc");

        // The instruction text matches EmailTone but is a separate literal.
        Add(profiles,
            Profile("Outlook", AppToneCategory.Email,
                "The user is writing an email. Use a professional, clear, and polished tone. Format it like an email: greeting on its own line, blank line before the body, short readable paragraphs, and any dictated sign-off/signature on separate final lines. Do not invent greetings, sign-offs, signatures, recipients, or facts that were not dictated."),
            "outlook", "olk", "hxoutlook");
        Add(profiles,
            Profile("Thunderbird", AppToneCategory.Email,
                "The user is writing an email. Use a professional, clear, and polished tone. Format it like an email: greeting on its own line, blank line before the body, short readable paragraphs, and any dictated sign-off/signature on separate final lines. Do not invent greetings, sign-offs, signatures, recipients, or facts that were not dictated."),
            "thunderbird");
        Add(profiles,
            Profile("Mailbird", AppToneCategory.Email,
                "The user is writing an email. Use a professional, clear, and polished tone. Format it like an email: greeting on its own line, blank line before the body, short readable paragraphs, and any dictated sign-off/signature on separate final lines. Do not invent greetings, sign-offs, signatures, recipients, or facts that were not dictated."),
            "mailbird");
        Add(profiles,
            Profile("eM Client", AppToneCategory.Email,
                "The user is writing an email. Use a professional, clear, and polished tone. Format it like an email: greeting on its own line, blank line before the body, short readable paragraphs, and any dictated sign-off/signature on separate final lines. Do not invent greetings, sign-offs, signatures, recipients, or facts that were not dictated."),
            "mailclient");

        Add(profiles,
            Profile("Slack", AppToneCategory.WorkChat,
                "The user is writing a Slack message. Use a casual, concise, and friendly tone. Keep it conversational. Avoid overly formal language."),
            "slack");
        Add(profiles,
            Profile("Teams", AppToneCategory.WorkChat,
                "The user is writing a Teams message. Use a professional but approachable tone. Keep it direct and clear."),
            "teams", "ms-teams", "msteams");

        Add(profiles,
            Profile("Discord", AppToneCategory.Messaging,
                "The user is writing a Discord message. Use a very casual and relaxed tone. Short sentences are fine."),
            "discord");
        Add(profiles,
            Profile("WhatsApp", AppToneCategory.Messaging,
                "The user is writing a WhatsApp message. Use a casual and warm conversational tone."),
            "whatsapp");
        Add(profiles,
            Profile("Telegram", AppToneCategory.Messaging,
                "The user is writing a Telegram message. Use a casual and direct tone."),
            "telegram", "telegramdesktop");

        Add(profiles,
            Profile("Linear", AppToneCategory.Projects,
                "The user is writing a task or comment in Linear. Use a concise, technical, and actionable tone."),
            "linear");
        Add(profiles,
            Profile("Jira", AppToneCategory.Projects,
                "The user is writing a Jira ticket or comment. Use a concise, technical, and structured tone."),
            "jira");
        Add(profiles,
            Profile("GitHub", AppToneCategory.Projects,
                "The user is writing a GitHub issue or PR comment. Use a concise, technical tone. Be precise."),
            "github", "githubdesktop");

        // Shared by most editor profiles; Cursor has its own shorter instruction.
        var codeInstruction = "The user is dictating in a code editor. Output code comments, commit messages, or technical prose. Be extremely precise, use technical terminology, and keep it terse. Never add filler or pleasantries.";
        Add(profiles, Profile("VS Code", AppToneCategory.CodeEditor, codeInstruction), "code", "code-insiders");
        Add(profiles,
            Profile("Cursor", AppToneCategory.CodeEditor,
                "The user is dictating in Cursor. Output code comments, commit messages, or technical prose. Be precise and terse."),
            "cursor");
        Add(profiles, Profile("Visual Studio", AppToneCategory.CodeEditor, codeInstruction), "devenv");
        Add(
            profiles,
            Profile("JetBrains IDE", AppToneCategory.CodeEditor, codeInstruction),
            "idea64", "rider64", "webstorm64", "pycharm64", "clion64", "goland64", "rubymine64", "phpstorm64", "datagrip64");
        Add(profiles, Profile("Sublime Text", AppToneCategory.CodeEditor, codeInstruction), "sublime_text");
        Add(profiles, Profile("Notepad++", AppToneCategory.CodeEditor, codeInstruction), "notepad++");
        Add(profiles, Profile("Windsurf", AppToneCategory.CodeEditor, codeInstruction), "windsurf");

        var terminalInstruction = "The user is dictating a terminal command or note. Be extremely terse and technical. Output exactly what they said with minimal cleanup.";

        Add(profiles,
            Profile("Windows Terminal", AppToneCategory.Terminal, terminalInstruction),
            "windowsterminal", "wt");
        Add(profiles,
            Profile("PowerShell", AppToneCategory.Terminal, terminalInstruction),
            "powershell", "pwsh");
        Add(profiles,
            Profile("Command Prompt", AppToneCategory.Terminal, terminalInstruction),
            "cmd", "conhost");
        Add(profiles,
            Profile("WezTerm", AppToneCategory.Terminal, terminalInstruction),
            "wezterm", "wezterm-gui");
        Add(profiles,
            Profile("Terminal", AppToneCategory.Terminal, terminalInstruction),
            "alacritty", "mintty", "hyper", "warp");

        var documentInstruction = "The user is dictating in a document or office app. Use a clear, polished, and well-structured tone. Preserve the user's formatting intent and do not invent facts.";
        Add(profiles, Profile("Word", AppToneCategory.OfficeDocument, documentInstruction), "winword");
        Add(profiles, Profile("Excel", AppToneCategory.OfficeDocument, documentInstruction), "excel");
        Add(profiles, Profile("PowerPoint", AppToneCategory.OfficeDocument, documentInstruction), "powerpnt");
        Add(profiles, Profile("OneNote", AppToneCategory.OfficeDocument, documentInstruction), "onenote");
        Add(profiles, Profile("Office", AppToneCategory.OfficeDocument, documentInstruction), "msaccess", "visio", "soffice", "swriter", "scalc", "simpress");
        Add(profiles, Profile("Notion", AppToneCategory.OfficeDocument, documentInstruction), "notion");
        Add(profiles, Profile("Obsidian", AppToneCategory.OfficeDocument, documentInstruction), "obsidian");
        Add(profiles, Profile("Document editor", AppToneCategory.OfficeDocument, documentInstruction), "notepad", "wordpad", "typora", "acrord32", "acrobat");

        var aiInstruction = "The user is dictating a prompt or instruction for an AI assistant. Preserve the exact intent and phrasing. Keep the conversational, instructional tone. Do not over-formalize.";
        Add(profiles, Profile("ChatGPT", AppToneCategory.AiAssistant, aiInstruction), "chatgpt");
        Add(profiles, Profile("Claude", AppToneCategory.AiAssistant, aiInstruction), "claude");

        return profiles;
    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate key. Because this runs during type initialization, a
    /// repeated executable name makes every member of the class fail with a
    /// TypeInitializationException.
    /// </summary>
    private static void Add(
        IDictionary<string, AppProfile> profiles,
        AppProfile profile,
        params string[] executableNames)
    {
        foreach (var executableName in executableNames)
        {
            profiles.Add(executableName, profile);
        }
    }

    private static AppProfile Profile(string appName, AppToneCategory category, string toneInstruction)
    {
        return new AppProfile(appName, category, toneInstruction);
    }

    private static string? SanitizeExecutableName(string? executableName)
    {
        // The 512-character cap applies to the whole path before the filename is extracted; the
        // filename then gets its own 128-character cap.
        var sanitized = SanitizeSingleLine(executableName, 512);
        if (sanitized is null)
        {
            return null;
        }

        // Window.ProcessName can expose Windows path separators. Keep only the filename
        // so classifier output stays transport-safe and independent of host paths.
        var separated = sanitized.Replace('\\', '/');
        // Both separator kinds were unified first, so a mixed path like `C:/x\y.exe` still yields
        // `y.exe`.
        var separator = separated.LastIndexOf('/');
        var filenameStart = separator >= 0
            ? separated[(separator + 1)..]
            : separated;
        // Re-sanitizing trims and caps the filename and returns null when nothing is left, for
        // example when the path ends in a separator such as `C:\dir\`.
        return SanitizeSingleLine(filenameStart, 128);
    }

    private static string? NormalizeLookupName(string? value)
    {
        if (value is null)
        {
            return null;
        }

        // Only one suffix is removed, ignoring case: `a.EXE` becomes `a`, and `a.exe.exe` becomes
        // `a.exe`.
        return value.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
            ? value[..^4]
            : value;
    }

    private static string? SanitizeSingleLine(string? value, int maximumLength)
    {
        // Null, empty and whitespace-only input all return null, which callers treat as "absent".
        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        // Collapses unusual whitespace and removes newlines from tokens that may be logged or shown.
        var collapsed = string.Join(
            ' ',
            value.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries));

        // Truncation counts UTF-16 characters after collapsing. A 200-character title with 160 as
        // the cap keeps its first 160 characters.
        return collapsed.Length <= maximumLength
            ? collapsed
            : collapsed[..maximumLength];
    }
}
