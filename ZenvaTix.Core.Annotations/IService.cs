/*
 * Exposes a ServiceState that WaitingForService checks before a boot step runs.
 */
namespace ZenvaTix.Core.Annotations;

public interface IService
{
    ServiceState ServiceState { get; }
}
