/*
 * Checks the IBootContext helpers against FakeContext, which counts Requeue calls and reports as
 * pending only the names it was built with. A step waits, requeuing once and returning true, while
 * any named dependency or type name is pending or while a service is NotReady.
 */
using Xunit;
using ZenvaTix.Core.Annotations;

namespace Tests;

public class AnnotationsTests
{
    private class FakeContext(params string[] pending) : IBootContext
    {
        public int Requeues;
        public void Requeue() => Requeues++;
        public bool StillContains(params string[] name) => name.Any(pending.Contains);
    }

    private class Service(ServiceState state) : IService
    {
        public ServiceState ServiceState => state;
    }

    [Fact]
    public void WaitDependencyRequeuesOnlyWhileANamedDependencyIsPending()
    {
        var context = new FakeContext("Logger");
        IBootContext boot = context;

        // Settings is not pending but Logger is, so one pending name among several is enough to
        // wait.
        Assert.True(boot.WaitDependency("Settings", "Logger"));
        Assert.Equal(1, context.Requeues);

        // With no name pending, the helper returns false and the count stays at 1.
        Assert.False(boot.WaitDependency("Settings"));
        Assert.Equal(1, context.Requeues);
    }

    [Fact]
    public void WaitDependencyOfTypeAsksByTheTypeName()
    {
        IBootContext boot = new FakeContext(nameof(AnnotationsTests));

        Assert.True(boot.WaitDependency<AnnotationsTests>());
        Assert.False(boot.WaitDependency<Service>());
    }

    [Theory]
    [InlineData(ServiceState.NotReady, true)]
    [InlineData(ServiceState.Available, false)]
    [InlineData(ServiceState.NotAvailable, false)]
    public void WaitingForServiceRequeuesForTheDefaultStateOnly(ServiceState state, bool waits)
    {
        var context = new FakeContext();

        Assert.Equal(waits, ((IBootContext)context).WaitingForService(new Service(state)));
        Assert.Equal(waits ? 1 : 0, context.Requeues);
    }
}
