/*
 * NotReady, the default, is the only state WaitingForService waits on.
 */
namespace ZenvaTix.Core.Annotations;

public enum ServiceState
{
    NotReady,
    Available,
    NotAvailable,
}
