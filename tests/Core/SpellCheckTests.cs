/*
 * Parses a model's spell-check reply into corrected text plus a list of corrections, then builds a
 * word-level diff against the original for display. Unchanged text yields no changes. Replies with
 * no JSON, or with a corrected_text that is not a string, are refused with a dedicated exception.
 */
using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class SpellCheckTests
{
    [Fact]
    public void StructuredReplyIsParsedAndDiffedWordByWord()
    {
        var reply = "Here you go:\n```json\n{\"corrected_text\":\"I went to the store.\",\"corrections\":[{\"original\":\"whent\",\"corrected\":\"went\",\"explanation\":\"Spelling of the past tense of go.\"}]}\n```";

        var result = SpellCheckStructuredParser.Parse(reply);
        var diff = SpellCheckDiffBuilder.Build("I whent to the store.", result);

        Assert.True(result.UsedStructuredContent);
        Assert.True(diff.HasChanges);
        Assert.False(diff.IsTruncated);
        // Only whent changes, so there is exactly one removed span and one added span. Spacing may
        // be attached to them, which is why both are trimmed.
        var removed = Assert.Single(diff.Spans, span => span.Kind == SpellCheckDiffSpanKind.Removed);
        var added = Assert.Single(diff.Spans, span => span.Kind == SpellCheckDiffSpanKind.Added);
        Assert.Equal(("whent", "went"), (removed.Text.Trim(), added.Text.Trim()));
        Assert.Equal("Spelling of the past tense of go.", added.Explanation);
        // Joining every span except the removed ones rebuilds the corrected sentence exactly.
        Assert.Equal("I went to the store.", string.Concat(diff.Spans.Where(span => span.Kind != SpellCheckDiffSpanKind.Removed).Select(span => span.Text)));
    }

    [Fact]
    public void UnchangedTextHasNoChangesAndBrokenRepliesAreRefused()
    {
        var unchanged = SpellCheckDiffBuilder.Build("All good.", new SpellCheckResult("All good.", []));
        Assert.False(unchanged.HasChanges);
        Assert.Throws<SpellCheckStructuredParseException>(() => SpellCheckStructuredParser.Parse("no json here"));
        Assert.Throws<SpellCheckStructuredParseException>(() => SpellCheckStructuredParser.Parse("{\"corrected_text\": 3, \"corrections\": []}"));
    }
}
