using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Each member maps to a function token written in group filter XML; adding a member needs its
    /// exact TableauValue string.
    /// </summary>
    public enum GroupFilterFunction
    {
        /// <summary>
        /// Filter or group by combination of multiple dimensions.
        /// </summary>
        [TableauValue("crossjoin")]
        CrossJoin,
        /// <summary>
        /// Tokens are lowercase and hyphenated, so member names cannot simply be lowercased to get
        /// them.
        /// </summary>
        [TableauValue("empty-level")]
        EmptyLevel,
        [TableauValue("end")]
        End,
        [TableauValue("except")]
        Except,
        [TableauValue("filter")]
        Filter,
        [TableauValue("intersection")]
        Intersection,
        /// <summary>
        /// Select level members from a requested level.
        /// </summary>
        [TableauValue("level-members")]
        LevelMembers,
        [TableauValue("member")]
        Member,
        /// <summary>
        /// Sort by member name or measure value in ascending or descending order.
        /// </summary>
        [TableauValue("order")]
        Order,
        /// <summary>
        /// Select a range of members in a specified level.
        /// </summary>
        [TableauValue("range")]
        Range,
        /// <summary>
        /// A reference function points at another definition instead of listing members itself.
        /// </summary>
        [TableauValue("reference")]
        Reference,
        /// <summary>
        /// Changes the query dimensionality on the Columns and Rows shelves.
        /// </summary>
        [TableauValue("reorder-dimensionality")]
        ReorderDimensionality,
        [TableauValue("union")]
        Union
    }
}
