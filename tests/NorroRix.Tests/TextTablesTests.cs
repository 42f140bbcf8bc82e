using Xunit;

public class TextTablesTests
{
    [Fact]
    public void BuildsEveryTableInBoundsFromThePinnedConstants()
    {
        var tables = new TextTables();

        // BuildTable(120, …) passes all 60 slot keys: every slot of Strings13 is filled in order.
        Assert.Equal(60, tables.Strings13.Length);
        Assert.Equal("727207", tables.Strings13[0]);
        Assert.Equal("728666", tables.Strings13[59]);
        Assert.NotNull(tables.Lookup12);
    }
}
