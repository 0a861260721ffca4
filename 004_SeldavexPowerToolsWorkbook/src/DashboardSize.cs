/*
 * Presents the size bounds of a set of dashboard layout definitions as four nullable properties.
 * Each getter reads the first value found across the definitions, and each setter writes to all of
 * them. A setter checks the value against a range whose top depends on the workbook version, then
 * writes it into every size element, creating one where none exist. It then mirrors the value onto
 * the paired dimension: a height setter clears or seeds the matching width, and the reverse. Flush
 * removes the size elements once all four bounds are null, and presets are applied and recognised
 * by comparing the bounds with the size attached to each preset enum value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class DashboardSize
    {
        /// <summary>
        /// Inclusive lower limit for any non-null bound; 99 is rejected and 100 is accepted.
        /// </summary>
        private const int AbsoluteMin = 100;

        /// <summary>
        /// Copied to an array in the constructor, so every getter and setter loop walks the same
        /// fixed list of definitions.
        /// </summary>
        private readonly IEnumerable<IDashboardLayoutCommonDefinition> _dashboardFfsXmlSet;
        /// <summary>
        /// Inclusive upper limit: 4000 for workbooks at or below TwentyOnePointTwo and 10000 for
        /// later ones, so 4001 throws only on the older versions.
        /// </summary>
        private readonly int _absoluteMax;

        internal DashboardSize(IEnumerable<IDashboardLayoutCommonDefinition> ffsXmlSet, TableauProductVersion workbookVersion)
        {
            // Null or empty input is rejected here, so the loops always have at least one
            // definition to read and write.
            Guard.AgainstNullOrEmpty(ffsXmlSet, "ffsXmlSet");

            _dashboardFfsXmlSet = ffsXmlSet.ToArray();
            _absoluteMax = workbookVersion <= TableauProductVersion.TwentyOnePointTwo ? 4000 : 10000;
        }

        /// <summary>
        /// Null passes without a check because a null bound means the dimension is cleared rather
        /// than fixed.
        /// </summary>
        private void EnsureValid(int? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            if (value < AbsoluteMin || value > _absoluteMax)
            {
                throw new ArgumentOutOfRangeException("value", value, string.Format("Value must be between {0} and {1}.", AbsoluteMin, _absoluteMax));
            }
        }

        /// <summary>
        /// Walks definitions, then their size elements, then the attribute's non-empty values, and
        /// returns the first one present; it yields null when no definition holds a size.
        /// </summary>
        public int? MinHeight
        {
            get
            {
                foreach (var ffsXml in _dashboardFfsXmlSet)
                {
                    if (ffsXml.Size != null)
                    {
                        foreach (var size in ffsXml.Size)
                        {
                            foreach (var val in size.MinHeight.NonEmptyAttributeValues())
                            {
                                if (val.HasValue)
                                {
                                    return val;
                                }
                            }
                        }
                    }
                }

                return null;
            }
            set
            {
                // Returning early on an unchanged value skips validation and rewriting, and it
                // also ends the mirroring chain between paired setters.
                if (MinHeight == value)
                {
                    return;
                }

                EnsureValid(value);

                foreach (var ffsXml in _dashboardFfsXmlSet)
                {
                    // Covers both a null Size, as left by Flush, and an empty array, so a size
                    // element always exists before the write.
                    if (ffsXml.Size.IsNullOrEmpty())
                    {
                        ffsXml.Size = new[] { new Physical.DashboardSize() };
                    }

                    foreach (var size in ffsXml.Size)
                    {
                        // The same value goes to every size element of every definition, which
                        // keeps the definitions in step for the first-match getter.
                        size.MinHeight.SetAllOrCreateSingle(value);
                    }
                }

                // Clearing a height also clears the width bound of the same kind, while setting
                // one seeds the width only if it is empty. For example, MinHeight = 300 with
                // MinWidth null sets MinWidth to 300. That nested setter then finds MinHeight
                // already 300 and stops.
                if (!value.HasValue)
                {
                    MinWidth = null;
                }
                else if (!MinWidth.HasValue)
                {
                    MinWidth = value;
                }

                // Runs after the mirroring so that it sees the final state of all four bounds.
                Flush();
            }
        }

        /// <summary>
        /// Same read and write pattern as MinHeight, but it validates against the same range and is
        /// paired with MaxWidth instead of MinWidth.
        /// </summary>
        public int? MaxHeight
        {
            get
            {
                foreach (var ffsXml in _dashboardFfsXmlSet)
                {
                    if (ffsXml.Size != null)
                    {
                        foreach (var size in ffsXml.Size)
                        {
                            foreach (var val in size.MaxHeight.NonEmptyAttributeValues())
                            {
                                if (val.HasValue)
                                {
                                    return val;
                                }
                            }
                        }
                    }
                }

                return null;
            }
            set
            {
                if (MaxHeight == value)
                {
                    return;
                }

                EnsureValid(value);

                foreach (var ffsXml in _dashboardFfsXmlSet)
                {
                    if (ffsXml.Size.IsNullOrEmpty())
                    {
                        ffsXml.Size = new[] { new Physical.DashboardSize() };
                    }

                    foreach (var size in ffsXml.Size)
                    {
                        size.MaxHeight.SetAllOrCreateSingle(value);
                    }
                }

                // Mirrors onto MaxWidth. The nested MaxWidth setter mirrors back, but it finds
                // MaxHeight already equal and stops.
                if (!value.HasValue)
                {
                    MaxWidth = null;
                }
                else if (!MaxWidth.HasValue)
                {
                    MaxWidth = value;
                }

                Flush();
            }
        }

        /// <summary>
        /// Same pattern as the height properties, with MinHeight as the mirrored partner.
        /// </summary>
        public int? MinWidth
        {
            get
            {
                foreach (var ffsXml in _dashboardFfsXmlSet)
                {
                    if (ffsXml.Size != null)
                    {
                        foreach (var size in ffsXml.Size)
                        {
                            foreach (var val in size.MinWidth.NonEmptyAttributeValues())
                            {
                                if (val.HasValue)
                                {
                                    return val;
                                }
                            }
                        }
                    }
                }

                return null;
            }
            set
            {
                if (MinWidth == value)
                {
                    return;
                }

                EnsureValid(value);

                foreach (var ffsXml in _dashboardFfsXmlSet)
                {
                    if (ffsXml.Size.IsNullOrEmpty())
                    {
                        ffsXml.Size = new[] { new Physical.DashboardSize() };
                    }

                    foreach (var size in ffsXml.Size)
                    {
                        size.MinWidth.SetAllOrCreateSingle(value);
                    }
                }

                // Setting MinWidth = 500 while MinHeight is null also makes MinHeight 500.
                if (!value.HasValue)
                {
                    MinHeight = null;
                }
                else if (!MinHeight.HasValue)
                {
                    MinHeight = value;
                }

                Flush();
            }
        }

        /// <summary>
        /// Same pattern, paired with MaxHeight for clearing and seeding.
        /// </summary>
        public int? MaxWidth
        {
            get
            {
                foreach (var ffsXml in _dashboardFfsXmlSet)
                {
                    if (ffsXml.Size != null)
                    {
                        foreach (var size in ffsXml.Size)
                        {
                            foreach (var val in size.MaxWidth.NonEmptyAttributeValues())
                            {
                                if (val.HasValue)
                                {
                                    return val;
                                }
                            }
                        }
                    }
                }

                return null;
            }
            set
            {
                if (MaxWidth == value)
                {
                    return;
                }

                EnsureValid(value);

                foreach (var ffsXml in _dashboardFfsXmlSet)
                {
                    if (ffsXml.Size.IsNullOrEmpty())
                    {
                        ffsXml.Size = new[] { new Physical.DashboardSize() };
                    }

                    foreach (var size in ffsXml.Size)
                    {
                        size.MaxWidth.SetAllOrCreateSingle(value);
                    }
                }

                if (!value.HasValue)
                {
                    MaxHeight = null;
                }
                else if (!MaxHeight.HasValue)
                {
                    MaxHeight = value;
                }

                Flush();
            }
        }

        /// <summary>
        /// None leaves the bounds untouched, and Automatic clears all four, which also drops the
        /// size elements through Flush. Any other preset must carry a size attribute; a preset
        /// without one throws.
        /// </summary>
        public void ApplyPreset(DashboardSizePreset preset)
        {
            if (preset == DashboardSizePreset.None)
            {
                return;
            }

            if (preset == DashboardSizePreset.Automatic)
            {
                MinHeight = null;
                MaxHeight = null;
                MinWidth = null;
                MaxWidth = null;
                return;
            }

            var sizeAttribute = preset.GetAttribute<DashboardSizePresetSizeAttribute>();

            if (sizeAttribute == null)
            {
                throw new ArgumentException("No size found for preset.", "preset");
            }

            MinHeight = sizeAttribute.Height;
            MaxHeight = sizeAttribute.Height;
            MinWidth = sizeAttribute.Width;
            MaxWidth = sizeAttribute.Width;
        }

        public DashboardSizePreset GetPreset()
        {
            // All four bounds null is the Automatic state.
            if (MinHeight == null && MaxHeight == null && MinWidth == null && MaxWidth == null)
            {
                return DashboardSizePreset.Automatic;
            }

            // Only a fixed size, where min equals max in each dimension, can match a sized preset.
            // Ranged bounds fall through to None.
            if (MinHeight == MaxHeight && MinWidth == MaxWidth)
            {
                // Enum values are tried in declaration order, and the first preset whose attribute
                // matches both height and width wins.
                foreach (var preset in Enum.GetValues(typeof(DashboardSizePreset)).Cast<DashboardSizePreset>())
                {
                    var sizeAttribute = preset.GetAttribute<DashboardSizePresetSizeAttribute>();

                    if (sizeAttribute != null && MinHeight == sizeAttribute.Height && MinWidth == sizeAttribute.Width)
                    {
                        return preset;
                    }
                }
            }

            return DashboardSizePreset.None;
        }

        /// <summary>
        /// Automatic means all bounds are null. None means the size matches no other preset, and
        /// any other preset needs all four bounds equal to its attribute size.
        /// </summary>
        public bool IsPreset(DashboardSizePreset preset)
        {
            if (preset == DashboardSizePreset.Automatic)
            {
                return MinHeight == null && MaxHeight == null && MinWidth == null && MaxWidth == null;
            }

            if (preset == DashboardSizePreset.None)
            {
                // A range in either dimension cannot equal any preset, so it counts as None
                // without checking each preset.
                if (MinHeight != MaxHeight || MinWidth != MaxWidth)
                {
                    return true;
                }

                // Calls IsPreset for every other preset, Automatic included. It recurses only one
                // level, because those calls never take the None branch.
                foreach (var presetOther in Enum.GetValues(typeof(DashboardSizePreset)).Cast<DashboardSizePreset>())
                {
                    if (presetOther != DashboardSizePreset.None && IsPreset(presetOther))
                    {
                        return false;
                    }
                }

                return true;
            }

            var sizeAttribute = preset.GetAttribute<DashboardSizePresetSizeAttribute>();

            // A preset with no size attribute can never be matched here, so this returns false
            // instead of throwing as ApplyPreset does.
            if (sizeAttribute == null)
            {
                return false;
            }

            return MinHeight == sizeAttribute.Height && MaxHeight == sizeAttribute.Height && MinWidth == sizeAttribute.Width && MaxWidth == sizeAttribute.Width;
        }

        /// <summary>
        /// Called at the end of each setter. It drops the size elements once all four bounds are
        /// null. Later getters then return null, and later setters recreate the elements as needed.
        /// </summary>
        private void Flush()
        {
            if (MinHeight == null && MaxHeight == null && MinWidth == null && MaxWidth == null)
            {
                foreach (var ffsXml in _dashboardFfsXmlSet)
                {
                    ffsXml.Size = null;
                }
            }
        }

        /// <summary>
        /// Produces "Automatic" when no bounds are set, a compact form such as "W 800 H 600" when
        /// min and max match, and the full min/max form otherwise. An unset value prints as NULL.
        /// </summary>
        public override string ToString()
        {
            if (MinHeight == null && MaxHeight == null && MinWidth == null && MaxWidth == null)
            {
                return "Automatic";
            }

            // This branch also catches a dimension with both bounds null, which is printed as NULL
            // in the compact form.
            if (MinHeight == MaxHeight && MinWidth == MaxWidth)
            {
                return string.Format("W {0} H {1}", MinWidth.HasValue ? MinWidth.ToString() : "NULL", MinHeight.HasValue ? MinHeight.ToString() : "NULL");
            }

            return string.Format(
                "Min: W {0}, H {1}; Max: W {2}, H {3}", 
                MinWidth.HasValue ? MinWidth.ToString() : "NULL", 
                MinHeight.HasValue ? MinHeight.ToString() : "NULL",
                MaxWidth.HasValue ? MaxWidth.ToString() : "NULL", 
                MaxHeight.HasValue ? MaxHeight.ToString() : "NULL");
        }
    }
}
