/*
 * Helpers let a boot step detect pending dependencies or an unstarted service, calling Requeue and
 * returning true while anything is pending.
 */
namespace ZenvaTix.Core.Annotations;

public interface IBootContext
{
    void Requeue();
    bool StillContains(params string[] name);

    public bool WaitDependency(params string[] name)
    {
        var still = StillContains(name);
        if (still)
        {
            Requeue();
        }

        return still;
    }
    
    public bool WaitingForService(IService service)
    {
        // Only the default state value counts as still waiting; any other state returns false
        // without requeueing.
        if(service.ServiceState != default(ServiceState))
            return false;

        Requeue();
        return true;
    }
    
    public bool WaitDependency<T>() => WaitDependency(typeof(T).Name);
    
}
