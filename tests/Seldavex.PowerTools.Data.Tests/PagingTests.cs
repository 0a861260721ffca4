using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Data.Tests;

public class PagingTests
{
    private class NoFields : SortableFieldCollection
    {
        protected override IEnumerable<ISortableField> GetAllFields() => Enumerable.Empty<ISortableField>();
    }

    [Fact]
    public void PageResults_AndMapAPage()
    {
        IPagedResults<int> page = new PagedResults<int>(new List<int> { 41, 42, 43, 44, 45 }, 45, 3, 20);

        var mapped = page.Map(x => x.ToString());

        Assert.Equal(3, mapped.NumberOfPages);
        Assert.True(mapped.IsLastPage);
        Assert.False(mapped.IsFirstPage);
        Assert.True(mapped.HasMultiplePages);
        Assert.Equal(new[] { "41", "42", "43", "44", "45" }, mapped.List);
    }

    [Fact]
    public void NoResults_FirstPageIsAlsoLast()
    {
        var page = new PagedResults<int>(new List<int>(), 0, 1, 20);

        Assert.Equal(0, page.NumberOfPages);
        Assert.True(page.IsFirstPage && page.IsLastPage);
        Assert.False(page.HasMultiplePages);
    }

    [Fact]
    public void SortablePage_MappedThroughPlainInterface_KeepsSortFields()
    {
        var fields = new NoFields();
        IPagedResults<int> page = new SortablePagedResults<int, NoFields>(new List<int> { 1 }, 1, 1, 10, fields);

        var mapped = page.Map(x => x + 1);

        Assert.Same(fields, Assert.IsAssignableFrom<ISortablePagedResults<int, NoFields>>(mapped).SortFields);
    }

    [Fact]
    public void PageNumberBelowOne_IsRejected()
    {
        Assert.Throws<ArgumentOutOfRangeException>(() => new PagedResults<int>(new List<int>(), 0, 0, 20));
    }
}
