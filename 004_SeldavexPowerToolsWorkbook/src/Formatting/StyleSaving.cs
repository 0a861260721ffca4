/*
 * Writes the values held by style format providers into the style rules of each container. A
 * container with no styles first gets one new style. For each style, every provider finds its
 * rules by element key, or reuses or creates one, and gets a format entry per attribute value it
 * yields. Afterwards, new rules are attached only if they have content. Formats that a provider
 * covers but did not write in this pass are deleted, and so are rules with no child elements.
 * `providers` is enumerated many times, so callers should pass a materialised collection.
 */
using System.Diagnostics.CodeAnalysis;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    /// <summary>
    /// Provides methods for saving style type added to Tableau Object Model via PowerTools.
    /// </summary>
    internal static class StyleSaving
    {
        internal static void SetStyles<TContainer, TStyle>(
            [DisallowNull]
            IEnumerable<StyleFormatProvider>? providers,
            [DisallowNull]
            IEnumerable<TContainer>? containerFfsXmlSet)
            where TContainer : IStyleLocalTypeContainer<TStyle>
            where TStyle : IStyleLocalType, new()
        {
            foreach (var container in containerFfsXmlSet)
            {
                // Locate the target for styling.

                var styleSet = container.Style;

                // A null or empty style set is replaced with one new style, and it is assigned
                // back so that the rules built below end up on the container.
                if (styleSet.IsNullOrEmpty())
                {
                    var style = new TStyle();

                    styleSet = new[] { style };

                    container.Style = styleSet;
                }

                // Locate or create rules in the stylesheets.

                foreach (var style in styleSet)
                {
                    // Holds the descriptor of every format written for this style; the cleanup
                    // pass keeps exactly these and deletes other formats the providers cover.
                    var addedRules = new List<StyleRuleFormatDescriptor>();

                    // New rules are only attached to the style after the provider loop, so
                    // `FindRulesByElement` cannot see them; this list lets later providers reuse
                    // them.
                    var createdRules = new List<StylesheetStyle.StyleRuleLocalType>();

                    foreach (var provider in providers)
                    {
                        var styleRuleElementKey = provider.StyleRuleElement.GetSeldavexValue();

                        var rules = style.FindRulesByElement(styleRuleElementKey);

                        // Stops two providers with the same element from creating duplicate rules.
                        // For example, AxisRulers and the axis tick colour both use the Axis
                        // element: if the style has no Axis rule, the first creates one and the
                        // second finds it here.
                        if (rules.IsNullOrEmpty())
                        {
                            // Look among the rules created for earlier providers.

                            rules = createdRules.Where(x => x.Element.ContainsValue(styleRuleElementKey, SeldavexConstants.CaseSensitiveStringComparer));
                        }

                        // If still no rules, the one needed is missing.

                        if (rules.IsNullOrEmpty())
                        {
                            var rule = new StylesheetStyle.StyleRuleLocalType();

                            // The new rule carries only the element key; its format entries are
                            // added in the loop below.
                            rule.Element.SetSingleValue(provider.StyleRuleElement.GetSeldavexValue());

                            createdRules.Add(rule);

                            rules = new[] { rule };
                        }

                        // Each entry pairs a format attribute with its value and becomes one
                        // format entry per matching rule.
                        var formatAttrValues = provider.GetFormatAttrValues();

                        foreach (var rule in rules)
                        {
                            if (rule.Format is null)
                            {
                                rule.Format = new List<StylesheetStyle.StyleRuleLocalType.FormatLocalType>();
                            }

                            foreach (var formatAttrValue in formatAttrValues)
                            {
                                // Field is null when the provider's field is not valid, so
                                // field-less and field-specific formats are told apart.
                                StyleRuleFormatDescriptor descriptor = new()
                                {
                                    Element = styleRuleElementKey,
                                    Attr = formatAttrValue.Key.GetSeldavexValue(),
                                    Field = provider.FormatField.IsValid ? provider.FormatField.ToString() : null,
                                    Id = provider.FormatId,
                                    DataClass = provider.FormatDataClass.GetSeldavexValue(),
                                    Scope = provider.FormatScope.GetSeldavexValue(),
                                };

                                // Several existing formats may match the descriptor; all of them
                                // get the same value.
                                var format = rule.FindFormats(descriptor);

                                if (format.IsNullOrEmpty())
                                {
                                    var created = descriptor.CreateFormat();

                                    rule.Format.Add(created);

                                    format = new[] { created };
                                }

                                foreach (var f in format)
                                {
                                    f.Value.SetAllOrCreateSingle(formatAttrValue.Value);

                                    var formattedText = provider.GetFormattedText(formatAttrValue.Key);

                                    // A null formatted text clears any existing one; otherwise it
                                    // is replaced by a single entry.
                                    if (formattedText is null)
                                    {
                                        f.FormattedText.Clear();
                                    }
                                    else
                                    {
                                        f.FormattedText = new FormattedText[] { formattedText };
                                    }
                                }

                                // Recorded once per rule; duplicates do no harm because it is only
                                // tested with `Contains`.
                                addedRules.Add(descriptor);
                            }
                        }
                    }

                    // Add new rules if any.

                    foreach (var rule in createdRules)
                    {
                        // A created rule with no child elements is never attached.
                        if (rule.Untyped.HasElements)
                        {
                            style.AddStyleRule(rule);
                        }
                    }

                    // Delete extraneous format elements in rules touched.
                    // Also delete rules that have no untyped subelements.

                    foreach (var rule in style.GetAllStyleRules().ToList())
                    {
                        // Rules without a format list have nothing to prune.
                        if (rule.Format is null)
                        {
                            continue;
                        }

                        // The list is copied because formats are removed while it is being looped
                        // over.
                        foreach (var format in rule.Format.ToList())
                        {
                            // A format is removed only if it was not written in this pass and some
                            // provider matches its element, data class, scope, field and id and
                            // supports one of its attributes. Formats that no provider covers are
                            // left alone.
                            if (!addedRules.Contains(new(rule.Element.DefaultNonEmptyValue(), format)) &&
                                providers.Any(x => rule.Element.ContainsValue(x.StyleRuleElement.GetSeldavexValue(), SeldavexConstants.CaseSensitiveStringComparer) &&
                                format.DataClass.ContainsValue(x.FormatDataClass.GetSeldavexValue(), SeldavexConstants.CaseSensitiveStringComparer) &&
                                format.Scope.ContainsValue(x.FormatScope.GetSeldavexValue(), SeldavexConstants.CaseSensitiveStringComparer) &&
                                format.Field.ContainsValue(x.FormatField.IsValid ? x.FormatField.ToString() : null, SeldavexConstants.CaseSensitiveStringComparer) &&
                                format.Id.ContainsValue(x.FormatId, SeldavexConstants.CaseSensitiveStringComparer) &&
                                format.Attr.NonEmptyAttributeValues().Any(a => x.IsFormatAttrSupported(a))))
                            {
                                rule.Format.Remove(format);
                            }
                        }
                    }

                    // Runs after pruning, so rules emptied by the removals above are dropped from
                    // the XML too.
                    foreach (var rule in style.GetAllStyleRules().ToList())
                    {
                        if (!rule.Untyped.HasElements)
                        {
                            rule.Untyped.Remove();
                        }
                    }
                }
            }
        }
    }
}
