/*
 * Categories of personal data, from URLs and emails to IDs and addresses.
 */
namespace Rensalor.Windows.Core;

public enum WindowsPiiKind
{
    Url,
    Email,
    CreditCard,
    Iban,
    Phone,
    Id,
    Reference,
    Address
}
