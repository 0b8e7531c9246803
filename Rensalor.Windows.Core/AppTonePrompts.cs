/*
 * Holds one fixed tone instruction per target app or app category, each phrased as a description
 * of what the user is writing and how the result should read. The class holds no logic: every
 * member is a string constant, and nothing here picks among them.
 */
namespace Rensalor.Windows.Core;

/// <summary>
/// Because every member is a const, its text is copied into each assembly that references it at
/// compile time, so an edited string only reaches callers after they are rebuilt.
/// </summary>
public static class AppTonePrompts
{
    /// <summary>
    /// Email is the only prompt that spells out layout rules (greeting line, blank line,
    /// paragraphs, sign-off lines), and it forbids adding any greeting, signature or recipient that
    /// was not dictated.
    /// </summary>
    public const string Email = "The user is writing an email. Use a professional, clear, and polished tone. Format it like an email: greeting on its own line, blank line before the body, short readable paragraphs, and any dictated sign-off/signature on separate final lines. Do not invent greetings, sign-offs, signatures, recipients, or facts that were not dictated.";
    public const string Slack = "The user is writing a Slack message. Use a casual, concise, and friendly tone. Keep it conversational. Avoid overly formal language.";
    public const string Teams = "The user is writing a Teams message. Use a professional but approachable tone. Keep it direct and clear.";
    public const string Discord = "The user is writing a Discord message. Use a very casual and relaxed tone. Short sentences are fine.";
    public const string WhatsApp = "The user is writing a WhatsApp message. Use a casual and warm conversational tone.";
    public const string Telegram = "The user is writing a Telegram message. Use a casual and direct tone.";
    public const string Messages = "The user is writing an iMessage. Use a casual and friendly tone. Keep it short and natural.";
    public const string Linear = "The user is writing a task or comment in Linear. Use a concise, technical, and actionable tone.";
    public const string Jira = "The user is writing a Jira ticket or comment. Use a concise, technical, and structured tone.";
    public const string GitHub = "The user is writing a GitHub issue or PR comment. Use a concise, technical tone. Be precise.";
    /// <summary>
    /// CodeEditor asks for extreme precision and forbids filler; Cursor and Xcode share one softer
    /// wording apart from the app name.
    /// </summary>
    public const string CodeEditor = "The user is dictating in a code editor. Output code comments, commit messages, or technical prose. Be extremely precise, use technical terminology, and keep it terse. Never add filler or pleasantries.";
    /// <summary>
    /// Terminal asks for minimal cleanup, so dictated words should come through nearly verbatim.
    /// </summary>
    public const string Terminal = "The user is dictating a terminal command or note. Be extremely terse and technical. Output exactly what they said with minimal cleanup.";
    public const string Cursor = "The user is dictating in Cursor. Output code comments, commit messages, or technical prose. Be precise and terse.";
    /// <summary>
    /// AiAssistant keeps the exact phrasing and instructional tone instead of formalizing it.
    /// </summary>
    public const string AiAssistant = "The user is dictating a prompt or instruction for an AI assistant. Preserve the exact intent and phrasing. Keep the conversational, instructional tone. Do not over-formalize.";
    public const string Xcode = "The user is dictating in Xcode. Output code comments, commit messages, or technical prose. Be precise and terse.";
    /// <summary>
    /// Browser and OfficeDocument, like Email, forbid invented facts; the chat and tracker prompts
    /// set tone only.
    /// </summary>
    public const string Browser = "The user is dictating in a web browser. Preserve their intent and use a clear, natural tone appropriate for the current website. Do not invent facts or web-page content.";
    public const string OfficeDocument = "The user is dictating in a document or office app. Use a clear, polished, and well-structured tone. Preserve the user's formatting intent and do not invent facts.";
}
