/*
 * Checks that stored audio preferences are clamped, snapped and lower-cased both when deserialized
 * and when written back. It also checks that personalization, language routing, custom actions,
 * tones and providers turn raw input into known values. The second test feeds wrongly typed or
 * out-of-range JSON and expects each field to fall back on its own default instead of failing the
 * whole read.
 */
using System.Text.Json;
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class SettingsTests
{
    [Fact]
    public void SettingsValuesAreNormalizedWhenReadAndWritten()
    {
        var read = JsonSerializer.Deserialize<WindowsAudioPreferenceState>(
            "{\"SilenceThresholdDb\": -10, \"SilenceGapMs\": 749, \"MinPostProcessSeconds\": 7.4, \"SelectedTtsVoice\": \"ONYX\"}")!;
        // Worked values: -10 dB is above the allowed ceiling and becomes -20. 749 ms is snapped to
        // 700, 7.4 s becomes 7, and the voice name is lower-cased.
        Assert.Equal((-20f, 700, 7, "onyx"), (read.SilenceThresholdDb, read.SilenceGapMs, read.MinPostProcessSeconds, read.SelectedTtsVoice));
        Assert.Equal("{\"SilenceThresholdDb\":-20,\"SilenceGapMs\":700,\"MinPostProcessSeconds\":7,\"SelectedTtsVoice\":\"onyx\"}", JsonSerializer.Serialize(read));
        // A 500 ms silence gap becomes a voice-activity silence duration of 0.5 seconds.
        Assert.Equal(0.5, WindowsAudioPreferences.CaptureDetection(-40, 500).ToVoiceActivityOptions().SilenceDurationSeconds);

        // The null entry in the legacy action list is dropped, leaving the one example action. A
        // null speaking language becomes auto, and an output language of de turns translation on.
        var personalization = WindowsPersonalization.FromLegacy(null, "de", null, [WindowsCustomActionExamples.All[0], null!]);
        Assert.Equal(("auto", "de", "standard", true), (personalization.SpeakingLanguage, personalization.OutputLanguage, personalization.RewriteTone, personalization.TranslationEnabled));
        Assert.True(LanguageRouting.ShouldTranslateDictation(personalization.SpeakingLanguage, personalization.OutputLanguage, personalization.TranslationEnabled));
        var copy = WindowsCustomActionExamples.CopyWithNewId(Assert.Single(personalization.CustomActions));
        // The copy gets a fresh 32-character identifier, while its emoji and name are kept for
        // display.
        Assert.Equal(32, copy.Id.Length);
        Assert.Equal("📧 Make Email", WindowsCustomActionFormatter.Format(copy));

        Assert.Equal(WindowsRewriteTones.MadMax, WindowsRewriteTones.Normalize(" MADMAX "));
        // Unknown hints and duplicates are dropped, and the survivors come back in a different
        // order than they were given.
        Assert.Equal(["fr", "de"], WindowsLanguages.NormalizeHints(["de", "xx", "fr", "de"]));
        Assert.Equal("openai", WindowsAiProviders.Capture(" OpenAI ").RequestValue);
        Assert.Equal("en", LanguageRouting.TextActionTargetLanguage("same"));
    }

    [Fact]
    public void OutOfRangeOrWronglyTypedValuesFallBackToDefaults()
    {
        var read = JsonSerializer.Deserialize<WindowsAudioPreferenceState>(
            "{\"SilenceThresholdDb\": \"loud\", \"SilenceGapMs\": null, \"MinPostProcessSeconds\": 1e400, \"SelectedTtsVoice\": 3}")!;
        // Each bad field falls back separately: a string, a null, an overflowing number and a
        // wrongly typed voice each give that field's default.
        Assert.Equal((-55f, 700, 3, "nova"), (read.SilenceThresholdDb, read.SilenceGapMs, read.MinPostProcessSeconds, read.SelectedTtsVoice));
        Assert.Equal(2000, WindowsAudioPreferences.NormalizeSilenceGapMs(5000));
        Assert.Equal(-60f, WindowsAudioPreferences.NormalizeSilenceThresholdDb(-90.0));

        var legacyOff = WindowsPersonalization.FromLegacy("fr", "same", "casual", null);
        Assert.Equal(("en", false), (legacyOff.OutputLanguage, legacyOff.TranslationEnabled));
        Assert.False(LanguageRouting.ShouldTranslateDictation("EN", "en", true));
        Assert.Equal("+ Name", WindowsCustomActionFormatter.Format("  ", " Name "));
        Assert.Throws<ArgumentException>(() => WindowsAiProviders.RequireRequestValue("other"));
        Assert.True(WindowsAiProviders.RequiresOpenAiConsent(WindowsAiProviderKind.Mistral, WindowsAiProviderKind.OpenAi));
        Assert.Null(WindowsLanguages.EffectiveTranscriptionLanguage("auto", ["en", "fr"]));
        Assert.Equal("fr", WindowsLanguages.EffectiveTranscriptionLanguage("auto", ["fr"]));
        Assert.False(WindowsRewriteTones.TrySelectDifferent("formal", "FORMAL", out _));
    }
}
