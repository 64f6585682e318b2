using System.Collections.Generic;
using Xunit;
using Search;

public class SearchTests {
    [Fact]
    public void placeholder() { Assert.Equal(6, new Combine<int>(new List<int> { 1, 2, 3, 4 }, 2).maxReturns); }
}
