using System.Collections;
using Xunit;

public class StatusResolverTests
{
    [Fact]
    public void ResolveStatusReturnsFromItsStateMachineWithAllThreeOutcomesSet()
    {
        var resolver = new StatusResolver { FirstOutcome = null, SecondOutcome = null, ThirdOutcome = null };

        // A slot key missing from the values clears found, so no rule runs.
        string status = resolver.ResolveStatus(new Hashtable(), "", new ReportModel());

        Assert.Equal("", status);
        Assert.Equal("290045", resolver.FirstOutcome);
        Assert.Equal("290045", resolver.SecondOutcome);
        Assert.Equal("290045", resolver.ThirdOutcome);
    }
}
