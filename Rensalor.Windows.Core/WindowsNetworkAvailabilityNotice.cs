/*
 * Network availability notice: none, offline, or back online.
 */
namespace Rensalor.Windows.Core;

public enum WindowsNetworkAvailabilityNotice
{
    None,
    Offline,
    BackOnline
}
