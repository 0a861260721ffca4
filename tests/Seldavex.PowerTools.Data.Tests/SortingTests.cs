using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Data.Tests;

public class SortingTests
{
    public enum Level { [Display(Name = "Minor")] Low = 1, [Display(Name = "Major")] High = 2 }

    public class Row
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public Level Level { get; set; }
    }

    private class RowFields : SortableFieldCollection
    {
        public readonly SortableField<Row, string> Name = new(new SorterKey<Row, string>(x => x.Name, "name"), isActive: true);
        public readonly SortableField<Row, Level> Level = new(new SorterKey<Row, Level>(x => x.Level, "level"));
        public readonly SortableField<Row, int> Id = new(new SorterKey<Row, int>(x => x.Id, "id"));

        protected override IEnumerable<ISortableField> GetAllFields() => new ISortableField[] { Name, Level, Id };
        protected override ISortableField? GetSecondaryField() => Id;
    }

    private static readonly Row[] Rows =
    {
        new() { Id = 1, Name = "a", Level = Level.High },
        new() { Id = 3, Name = "c", Level = Level.Low },
        new() { Id = 2, Name = "c", Level = Level.High },
    };

    [Fact]
    public void SortRequest_SortsQueryAndBuildsOrderBy()
    {
        var fields = new RowFields();
        fields.ApplySortRequest(SortByFieldRequest.ParseQueryStringParameter("name-desc"));

        Assert.Equal(new[] { 2, 3, 1 }, fields.Sort(Rows.AsQueryable()).Select(x => x.Id));
        Assert.Equal("Name DESC, Id ASC", fields.GetSqlOrderByClause());
    }

    [Fact]
    public void EnumField_OrdersByDisplayNameInSql_AndRefusesQuerySort()
    {
        var fields = new RowFields();
        fields.ApplySortRequest(new SortByFieldRequest("LEVEL", null));

        Assert.Equal("CASE Level\nWHEN 1 THEN 'Minor'\nWHEN 2 THEN 'Major'\nEND ASC, Id ASC", fields.GetSqlOrderByClause());
        Assert.Throws<InvalidOperationException>(() => fields.Sort(Rows.AsQueryable()));
    }

    [Fact]
    public void UnknownAliasOrMissingDirection_KeepsActiveField()
    {
        var fields = new RowFields();
        fields.ApplySortRequest(SortByFieldRequest.ParseQueryStringParameter("size-desc"));
        fields.ApplySortRequest(SortByFieldRequest.ParseQueryStringParameter("id"));

        Assert.True(fields.Name.IsActive);
        Assert.Equal("Name ASC, Id ASC", fields.GetSqlOrderByClause());
    }

    [Fact]
    public void ActiveSecondaryField_IsNotOrderedTwice()
    {
        var fields = new RowFields();
        fields.ApplySortRequest(SortByFieldRequest.ParseQueryStringParameter("id-desc"));

        Assert.False(fields.Name.IsActive);
        Assert.Equal("Id DESC", fields.GetSqlOrderByClause());
        Assert.Equal(new[] { 3, 2, 1 }, fields.Sort(Rows.AsQueryable()).Select(x => x.Id));
    }

    [Fact]
    public void ThenBySorter_ReverseFlipsEveryKey()
    {
        var sorter = Sorting<Row>.OrderBy(x => x.Name).ThenBy(x => x.Id);
        sorter.Reverse();

        Assert.Equal(new[] { 3, 2, 1 }, sorter.Sort(Rows).Select(x => x.Id));
    }
}
