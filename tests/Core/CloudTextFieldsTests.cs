using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class CloudTextFieldsTests
{
    [Fact]
    public void CloudFieldsAreAnonymizedConsistentlyWithinOneSession()
    {
        var fields = new WindowsCloudTextFields(
            text: "Mail anna.smith@example.com or call +44 20 7946 0958 about invoice INV-20931, see https://example.com/a?b=1.",
            userContext: "I am anna.smith@example.com, card 4111 1111 1111 1111, IBAN DE89 3704 0044 0532 0130 00.",
            preferredWords: ["Rensalor", "anna.smith@example.com"],
            learnedCorrections: [new LearnedCorrection("passport X1234567", "passport AB1234567", 2)],
            appTone: "Office at 221 Baker Street",
            prompt: null);

        var anonymized = fields.Anonymize(new WindowsPiiAnonymizationSession());

        Assert.Equal("Mail [EMAIL_1] or call [PHONE_1] about invoice [REFERENCE_1], see [URL_1].", anonymized.Text);
        Assert.Equal("I am [EMAIL_1], card [CARD_1], IBAN [IBAN_1].", anonymized.UserContext);
        Assert.Equal(["Rensalor", "[EMAIL_1]"], anonymized.PreferredWords);
        Assert.Equal("passport [ID_1]", anonymized.LearnedCorrections[0].Original);
        Assert.Equal("passport [ID_2]", anonymized.LearnedCorrections[0].Corrected);
        Assert.Equal("Office at [ADDRESS_1]", anonymized.AppTone);
        Assert.Null(anonymized.Prompt);
        // The caller's fields are left as they were, and a new session numbers from one again.
        Assert.Contains("anna.smith@example.com", fields.Text);
        Assert.Equal("[EMAIL_1]", new WindowsPiiAnonymizationSession().Anonymize("bob@example.org"));

        // Ordinary words, dates and counts are not personal data; each kind is found in any case and grouping.
        const string plain = "In case anyone asks, please order more paper and book a ticket online. On 2024-05-12 we had 1234567 users.";
        var session = new WindowsPiiAnonymizationSession();
        Assert.Equal(plain, session.Anonymize(plain));
        Assert.Equal(
            ["Reference number: [REFERENCE_1]", "Call [PHONE_1] now.", "[URL_1] or [URL_2]", "Ship to [ADDRESS_1].", "Near [ADDRESS_2] now"],
            session.Anonymize(["Reference number: ZX-99812", "Call (555) 123-4567 now.", "WWW.EXAMPLE.ORG or HTTPS://EXAMPLE.ORG/x", "Ship to 42 Main Street.", "Near 7 Elm St. now"]));
    }
}
