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
        [SeldavexValue("crossjoin")]
        CrossJoin,
        /// <summary>
        /// Tokens are lowercase and hyphenated, so member names cannot simply be lowercased to get
        /// them.
        /// </summary>
        [SeldavexValue("empty-level")]
        EmptyLevel,
        [SeldavexValue("end")]
        End,
        [SeldavexValue("except")]
        Except,
        [SeldavexValue("filter")]
        Filter,
        [SeldavexValue("intersection")]
        Intersection,
        /// <summary>
        /// Select level members from a requested level.
        /// </summary>
        [SeldavexValue("level-members")]
        LevelMembers,
        [SeldavexValue("member")]
        Member,
        /// <summary>
        /// Sort by member name or measure value in ascending or descending order.
        /// </summary>
        [SeldavexValue("order")]
        Order,
        /// <summary>
        /// Select a range of members in a specified level.
        /// </summary>
        [SeldavexValue("range")]
        Range,
        /// <summary>
        /// A reference function points at another definition instead of listing members itself.
        /// </summary>
        [SeldavexValue("reference")]
        Reference,
        /// <summary>
        /// Changes the query dimensionality on the Columns and Rows shelves.
        /// </summary>
        [SeldavexValue("reorder-dimensionality")]
        ReorderDimensionality,
        [SeldavexValue("union")]
        Union
    }
}
