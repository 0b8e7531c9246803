namespace Rensalor.Windows.Core;

/// <summary>
/// Merges user-authored <see cref="WindowsAppToneOverride"/> rows over the built-in profiles for the
/// Settings ▸ Tone table.
/// </summary>
public static class WindowsAppToneProfiles
{
    public const int MaximumOverrides = 128;

    public const int MaximumAppNameLength = 80;

    public const int MaximumInstructionLength = 4000;

    public static IReadOnlyList<WindowsAppToneProfile> ListBuiltIns() => BuiltInProfiles;

    public static bool IsBuiltIn(string? executable) =>
        WindowsAppToneClassifier.NormalizeExecutableIdentity(executable) is { } exe
        && BuiltInsByExecutable.ContainsKey(exe);

    /// <summary>
    /// Returns every built-in (with instruction/name overridden by a matching saved row, pristine
    /// defaults retained) followed by the custom-only saved rows, sorted by app name
    /// case-insensitively, then executable.
    /// </summary>
    public static IReadOnlyList<WindowsAppToneProfile> Merge(IEnumerable<WindowsAppToneOverride>? overrides)
    {
        var normalized = Normalize(overrides);
        var byExecutable = new Dictionary<string, WindowsAppToneOverride>(normalized.Count, StringComparer.OrdinalIgnoreCase);
        foreach (var entry in normalized)
        {
            // Normalize already dedupes, so each executable maps to exactly one saved row here.
            byExecutable[entry.Executable] = entry;
        }

        var results = new List<WindowsAppToneProfile>(BuiltInProfiles.Count + normalized.Count);
        foreach (var builtIn in BuiltInProfiles)
        {
            if (byExecutable.TryGetValue(builtIn.Executable, out var saved))
            {
                // The with-expression keeps DefaultInstruction and DefaultAppName, which is what
                // lets HasOverride detect the edit.
                results.Add(builtIn with { AppName = saved.AppName, Instruction = saved.Instruction });
            }
            else
            {
                results.Add(builtIn);
            }
        }

        var custom = new List<WindowsAppToneProfile>();
        foreach (var entry in normalized)
        {
            if (!BuiltInsByExecutable.ContainsKey(entry.Executable))
            {
                custom.Add(WindowsAppToneProfile.Custom(entry.Executable, entry.AppName, entry.Instruction));
            }
        }

        // Only custom rows are sorted; built-ins keep the classifier's listed order and always
        // come first.
        custom.Sort((left, right) =>
        {
            var byName = string.Compare(left.AppName, right.AppName, StringComparison.OrdinalIgnoreCase);
            return byName != 0
                ? byName
                : string.Compare(left.Executable, right.Executable, StringComparison.OrdinalIgnoreCase);
        });
        results.AddRange(custom);
        return results.ToArray();
    }

    /// <summary>
    /// Enforces the save limits (128 rows, 80-char name, 4000-char instruction):
    ///   1. Whitespace-collapsing name normalization (newlines/tabs folded to single spaces)
    ///      with a length cap applied AFTER collapsing.
    ///   2. A name that collapses to nothing falls back to the executable identity.
    ///   3. Identity canonicalization through WindowsAppToneClassifier.NormalizeExecutableIdentity.
    ///   4. First-occurrence-wins dedupe by exe identity.
    ///   5. A built-in that arrives with name AND instruction both equal to its pristine
    ///      default writes nothing, so the row stays pristine.
    ///   6. Rows with no identity or an empty/too-long instruction are dropped, and collection
    ///      stops once the row cap is reached.
    /// </summary>
    public static IReadOnlyList<WindowsAppToneOverride> Normalize(IEnumerable<WindowsAppToneOverride>? overrides)
    {
        if (overrides is null)
        {
            return Array.Empty<WindowsAppToneOverride>();
        }

        var normalized = new List<WindowsAppToneOverride>(MaximumOverrides);
        var identities = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var entry in overrides)
        {
            if (entry is null)
            {
                continue;
            }

            var executable = WindowsAppToneClassifier.NormalizeExecutableIdentity(entry.Executable);
            var instruction = NormalizeInstruction(entry.Instruction);
            // Identities are only claimed for rows that survive; a row with an empty or over-long
            // instruction does not block a later valid row for the same executable.
            if (executable is null || instruction is null || !identities.Add(executable))
            {
                continue;
            }

            var appName = NormalizeAppName(entry.AppName, executable);

            // A built-in saved as nothing but its pristine name+instruction must not persist a
            // row at all.
            if (BuiltInsByExecutable.TryGetValue(executable, out var pristine))
            {
                var nameMatchesPristine = string.Equals(appName, pristine.AppName, StringComparison.Ordinal);
                var instructionMatchesPristine = string.Equals(
                    instruction,
                    pristine.Instruction,
                    StringComparison.Ordinal);
                if (nameMatchesPristine && instructionMatchesPristine)
                {
                    // The identity is released so a later row for the same executable can still be
                    // considered; otherwise a pristine first row would silently block a real edit
                    // further down.
                    identities.Remove(executable);
                    continue;
                }

                if (nameMatchesPristine)
                {
                    // Keeps the exact pristine string, so the merged row compares equal to its
                    // default name.
                    appName = pristine.AppName;
                }
            }

            normalized.Add(new WindowsAppToneOverride(executable, appName, instruction));
            // Stops reading input at the cap, so rows past the 128th valid one are never examined
            // or deduped.
            if (normalized.Count == MaximumOverrides)
            {
                break;
            }
        }

        return normalized.Count == 0 ? Array.Empty<WindowsAppToneOverride>() : normalized.ToArray();
    }

    /// <summary>
    /// The per-app prompt-style snippet for the foreground app: executable-name match first,
    /// process-name fallback only when no executable name is known.
    /// </summary>
    public static string? ResolveInstruction(
        ForegroundAppContext context,
        IEnumerable<WindowsAppToneOverride>? overrides)
    {
        if (overrides is null)
        {
            return null;
        }

        // Preserve the first valid row per canonical exe.
        Dictionary<string, string>? byExecutable = null;
        foreach (var entry in overrides)
        {
            if (entry is null)
            {
                continue;
            }

            var executable = WindowsAppToneClassifier.NormalizeExecutableIdentity(entry.Executable);
            var instruction = NormalizeInstruction(entry.Instruction);
            if (executable is not null && instruction is not null)
            {
                byExecutable ??= new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                // TryAdd keeps the first valid row, matching Normalize's first-occurrence-wins
                // rule even on unnormalized input.
                byExecutable.TryAdd(executable, instruction);
            }
        }

        if (byExecutable is null || byExecutable.Count == 0)
        {
            return null;
        }

        // A known executable name is authoritative: when it has no tone row there is no
        // process-name fallback.
        var normalizedExecutable = WindowsAppToneClassifier.NormalizeExecutableIdentity(context.ExecutableName);
        // An empty or unusable executable name normalizes to null, which is what enables the
        // process-name fallback below.
        if (normalizedExecutable is not null)
        {
            return byExecutable.TryGetValue(normalizedExecutable, out var nativeInstruction)
                ? nativeInstruction
                : null;
        }

        var normalizedProcess = WindowsAppToneClassifier.NormalizeExecutableIdentity(context.ProcessName);
        return normalizedProcess is not null && byExecutable.TryGetValue(normalizedProcess, out var processInstruction)
            ? processInstruction
            : null;
    }

    /// <summary>
    /// Collapses all whitespace runs (spaces, tabs, newlines) to single spaces, trims, and
    /// applies the length cap strictly AFTER collapsing; an all-whitespace name returns the
    /// exe unchanged.
    /// </summary>
    private static string NormalizeAppName(string? appName, string executable)
    {
        if (string.IsNullOrWhiteSpace(appName))
        {
            return executable;
        }

        // Splitting on a null separator array splits on any whitespace, so "Mail\n\tApp" becomes
        // "Mail App" before the cap is applied.
        var collapsed = string.Join(' ', appName.Split(default(char[]), StringSplitOptions.RemoveEmptyEntries));
        if (collapsed.Length == 0)
        {
            return executable;
        }

        // Truncation happens after trimming, so a capped name can end in a space when character 80
        // follows a space.
        return collapsed.Length > MaximumAppNameLength
            ? collapsed[..MaximumAppNameLength]
            : collapsed;
    }

    private static string? NormalizeInstruction(string? instruction)
    {
        var trimmed = instruction?.Trim();
        // An over-long instruction is rejected outright rather than truncated, which drops the
        // whole row in Normalize.
        return string.IsNullOrEmpty(trimmed) || trimmed.Length > MaximumInstructionLength ? null : trimmed;
    }

    private static readonly IReadOnlyList<WindowsAppToneProfile> BuiltInProfiles =
        WindowsAppToneClassifier.ListBuiltInProfiles();

    /// <summary>
    /// Throws at type initialization if the classifier lists two built-ins whose executables differ
    /// only by case.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, WindowsAppToneProfile> BuiltInsByExecutable =
        BuiltInProfiles.ToDictionary(profile => profile.Executable, StringComparer.OrdinalIgnoreCase);
}
