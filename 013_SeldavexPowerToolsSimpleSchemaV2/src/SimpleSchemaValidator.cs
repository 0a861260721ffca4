/*
 * Checks an XML document, read forward once through an XmlReader, against an ISimpleSchema and
 * reports problems as warnings or errors. Validate starts a recursive walk in which each
 * TestElement call handles one depth level. It matches the elements at that level to the schema
 * definition of their parent and checks each element's attributes as soon as its start tag is
 * read. On leaving the level it checks the parent for duplicate and missing children and for its
 * text value. Value checks infer a data type from the text and compare it with the schema type,
 * allowing some widenings. Findings pass through FireValidationEvent, which hands them to a
 * subscribed handler or, if none, throws on an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using System.Globalization;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public sealed class SimpleSchemaValidator
    {
        public SimpleSchemaValidator(ISimpleSchema schema)
        {
            if (schema == null)
            {
                throw new ArgumentNullException("schema");
            }
            _schema = schema;
        }
        readonly ISimpleSchema _schema;
        public event ValidationEventHandler ValidationEventHandler;
        /// <summary>
        /// A fresh reader sits at depth 0 with NodeType None, which the loop ignores before its
        /// first Read, so the root start tag is handled at depth 0 either way.
        /// </summary>
        public void Validate(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            TestElement(reader, null);
        }
        /// <summary>
        /// parentDepth is the reader depth of parentElement's children, and 0 for the root. The
        /// do-while tests the current node before calling Read, so a nested call first handles the
        /// node its caller stopped on. The call returns with the reader on the first shallower
        /// node, which is the parent's end tag, after checking the parent.
        /// </summary>
        void TestElement(XmlReader reader, SimpleElement parentElement)
        {
            // Holds every element start at this level, matched or not, for the duplicate and
            // missing checks on the parent.
            List<SimpleElement> actualFoundElements = new List<SimpleElement>();
            bool stop = false;
            // Holds the open element at this level that matched the schema, or null for an
            // unmatched one, so an unmatched element's subtree is read past without checks.
            SimpleElement newElement = null;
            string elementText = string.Empty;
            int parentDepth = parentElement != null ? parentElement.Depth + 1 : 0;
            // Set once a nested call has checked the open element's content, so the EndElement
            // branch does not check it a second time.
            bool elementEmpty = false;
            do
            {
                DepthDifference dif = DepthComparison(parentDepth, reader.Depth);
                switch (dif)
                {
                    // A child node of the open element goes to a nested call together with the
                    // rest of that subtree. Whitespace, comments and anything under an unmatched
                    // element are passed over by Read.
                    case DepthDifference.Deeper:
                        if (reader.NodeType == XmlNodeType.Element || reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.CDATA)
                        {
                            if (newElement != null)
                            {
                                TestElement(reader, newElement);
                                elementEmpty = true;
                            }
                        }
                        break;
                    case DepthDifference.Equal:
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                elementEmpty = false;
                                // Read before the attributes, because IsEmptyElement applies only
                                // while the reader is on the element node and
                                // TestElementAttributes moves it off.
                                bool isEmptyElement = reader.IsEmptyElement;
                                // For the root this returns the schema root even under another
                                // name; for a child it returns null when the parent definition has
                                // no such child.
                                var thisElement = FindElementMatch(parentElement, reader.LocalName, reader.NamespaceURI);
                                var item = new SimpleElement(reader.LocalName, reader.NamespaceURI, thisElement, parentDepth, parentElement);
                                actualFoundElements.Add(item);
                                if (thisElement != null)
                                {
                                    newElement = item;
                                }
                                else
                                {
                                    newElement = null;
                                }
                                if (newElement != null)
                                {
                                    SSFragment frag = null;
                                    // A fragment reference replaces the definition, so children,
                                    // attributes and value are checked against the fragment. A
                                    // missing fragment throws whether or not a handler is
                                    // attached.
                                    if (thisElement.UsesFragment())
                                    {
                                        frag = FindFragmentMatch(thisElement.FragmentName);
                                        if (frag != null)
                                        {
                                            newElement.Element = frag;
                                        }
                                        else
                                        {
                                            newElement = null;
                                            throw new SimpleSchemaException($"Fragment '{thisElement.FragmentName}' is referenced by element {parentElement} but is missing from the schema.");
                                        }
                                    }
                                    if (newElement != null)
                                    {
                                        // Leaves the reader on the last attribute; the next Read
                                        // still moves to the node after this start tag.
                                        TestElementAttributes(newElement, reader);
                                    }
                                }
                                // A self-closing element has no content and no end tag, so its
                                // value (as null) and its required children (against an empty
                                // list) are checked here.
                                if (newElement != null && isEmptyElement)
                                {
                                    TestElementValue(newElement, null);
                                    TestMissingElements(newElement, new List<SimpleElement>());
                                    newElement = null;
                                }
                                break;
                            case XmlNodeType.Text:
                            case XmlNodeType.CDATA:
                                // Each piece loses CR, LF and outer spaces before joining; for
                                // example, 'a' and ' b\r\n' split by a comment join to 'ab'.
                                string val = reader.Value.Replace("\r", "").Replace("\n", "").Trim();
                                elementText += val;
                                break;
                            case XmlNodeType.EndElement:
                                // Reached for an element with an end tag but no element, text or
                                // CDATA child, such as '<a></a>'; its value is checked as null.
                                if (newElement != null && elementEmpty == false)
                                {
                                    TestElementValue(newElement, null);
                                    TestMissingElements(newElement, actualFoundElements);
                                }
                                else
                                {
                                    elementEmpty = false;
                                }
                                newElement = null;
                                break;
                        }
                        break;
                    // The reader has left this level, so the level's findings now apply to
                    // parentElement, which is checked for duplicates, then missing children, then
                    // its collected text. The caller's next Read steps past the end tag.
                    case DepthDifference.Shallower:
                        if (parentElement != null)
                        {
                            TestDuplicateElements(parentElement, actualFoundElements);
                            TestMissingElements(parentElement, actualFoundElements);
                            TestElementValue(parentElement, elementText);
                        }
                        stop = true;
                        break;
                }
                if (stop)
                {
                    stop = false;
                    return;
                }
            } while (reader.Read());
        }
        /// <summary>
        /// A root mismatch is an Error and an unknown child is a Warning, so without a handler only
        /// the first of these throws.
        /// </summary>
        SSElement FindElementMatch(SimpleElement parentElement, string name, string namespaceUri)
        {
            if (parentElement == null)
            {
                if (!_schema.Root.MatchesName(name, namespaceUri))
                {
                    FireValidationEvent(this, new ValidationEventArgs($"Root element '{name}' in namespace '{namespaceUri}' is unexpected.  Expected '{_schema.Root.LocalName}' in namespace '{_schema.Root.NamespaceUri}'.", ValidationSeverity.Error));
                }
                return _schema.Root;
            }
            var match = parentElement.Element.Elements.FirstOrDefault(x => x.MatchesName(name, namespaceUri));
            if (match == null)
            {
                FireValidationEvent(this, new ValidationEventArgs($"Element {parentElement} has unexpected child element '{name}' in namespace '{namespaceUri}'.", ValidationSeverity.Warning));
            }
            return match;
        }
        /// <summary>
        /// Fragments are matched by exact, case-sensitive name, and the first one found wins.
        /// </summary>
        SSFragment FindFragmentMatch(string fragmentName)
        {
            if (string.IsNullOrEmpty(fragmentName))
            {
                return null;
            }
            return _schema.Fragments.FirstOrDefault(frag => frag.Name == fragmentName);
        }
        /// <summary>
        /// Groups the found children by their quoted name-and-namespace text and reports each group
        /// of two or more that matches a schema child not marked IsMultiple. Example: an optional
        /// non-multiple child 'b' found twice gives one Error saying 'zero or one times'; a
        /// required one says 'exactly one time'.
        /// </summary>
        void TestDuplicateElements(SimpleElement expected, List<SimpleElement> actual)
        {
            // anything returned here is a duplicate element found
            var dups = actual.GroupBy(x => x.ToString()).Where(g => g.Count() > 1).Where(d => expected.Element.Elements.Any(el => el.IsMultiple == false && el.MatchesName(d.First().Name, d.First().NamespaceUri)));

            foreach (var dup in dups)
            {
                var dupItem = dup.First();
                var occurCount = expected.Element.Elements.FirstOrDefault(att => att.MatchesName(dupItem.Name, dupItem.NamespaceUri)).IsOptional ? "zero or one times" : "exactly one time";
                FireValidationEvent(this, new ValidationEventArgs($"Element {expected} contains more than one child element {dup.First()}. Expected child element to appear {occurCount}.", ValidationSeverity.Error));
            }
        }
        /// <summary>
        /// Reports an Error for each required schema child that matches none of the found children,
        /// so an empty list reports them all.
        /// </summary>
        void TestMissingElements(SimpleElement expected, List<SimpleElement> actual)
        {
            // anthing returned here is a scheam item that is missing from what is found
            var missing = expected.Element.Elements
                .Where(el => el.IsOptional == false)
                .Where(el => actual.All(foundEl => !el.MatchesName(foundEl.Name, foundEl.NamespaceUri)));

            foreach (var item in missing)
            {
                FireValidationEvent(this, new ValidationEventArgs($"Element {expected} is missing required child element '{item.LocalName}' in namespace '{item.NamespaceUri}'. Expected child element to appear exactly one time.", ValidationSeverity.Error));
            }
        }
        void TestInvalidElements(SimpleElement expected, List<SimpleElement> actual)
        {
            // anything returned here is a item found that is not in the schema
            var extras = actual.Where(x => expected.Element.Elements.All(va => !va.MatchesName(x.Name, x.NamespaceUri)));
            foreach (var item in extras)
            {
                FireValidationEvent(this, new ValidationEventArgs($"Element {expected} has unexpected child element {item}.", ValidationSeverity.Warning));
            }
        }
        void TestElementAttributes(SimpleElement element, XmlReader reader)
        {
            var actualAtts = GetAttributesFromReader(reader, element);
            CheckAttributes(actualAtts, element);
        }
        /// <summary>
        /// Moves the reader through the start tag's attributes and records each name, namespace and
        /// value.
        /// </summary>
        List<SimpleAttribute> GetAttributesFromReader(XmlReader reader, SimpleElement parentElement)
        {
            var atts = new List<SimpleAttribute>();
            while (reader.MoveToNextAttribute())
            {
                atts.Add(new SimpleAttribute(reader.LocalName, reader.NamespaceURI, reader.Value, parentElement));
            }
            return atts;
        }
        /// <summary>
        /// Unexpected attributes are Warnings, and missing or badly typed ones are Errors. Without
        /// a handler the first Error in this order throws, so a missing attribute is reported
        /// before a bad value.
        /// </summary>
        void CheckAttributes(List<SimpleAttribute> attributes, SimpleElement element)
        {
            CheckInvalidAttributes(attributes, element);
            CheckMissingAttributes(attributes, element);
            CheckAttributeValues(attributes, element);
        }
        void CheckInvalidAttributes(List<SimpleAttribute> attributes, SimpleElement element)
        {
            var extra = attributes.Where(x => element.Element.Attributes.All(va => !va.MatchesName(x.Name, x.NamespaceUri)));
            foreach (var item in extra)
            {
                FireValidationEvent(this, new ValidationEventArgs($"Element {element} has unexpected attribute {item}.", ValidationSeverity.Warning));
            }
        }
        void CheckMissingAttributes(List<SimpleAttribute> attributes, SimpleElement element)
        {
            var reqs = element.Element.Attributes.Where(att => att.IsOptional == false).ToList();
            
            var missing = reqs.Where(req => attributes.All(att => !req.MatchesName(att.Name, att.NamespaceUri)));
            foreach (var item in missing)
            {
                FireValidationEvent(this, new ValidationEventArgs($"Element {element} is missing required attribute '{item.LocalName}' in namespace '{item.NamespaceUri}'.", ValidationSeverity.Error));
            }
        }
        /// <summary>
        /// Only attributes the schema knows get a value check, and a schema attribute without a
        /// Value expects an empty one (type None). The message item pairs the schema's name with
        /// the actual text.
        /// </summary>
        void CheckAttributeValues(List<SimpleAttribute> attributes, SimpleElement element)
        {
            foreach (SimpleAttribute actualAtt in attributes)
            {
                SSAttribute att = element.Element.Attributes.FirstOrDefault(att => att.MatchesName(actualAtt.Name, actualAtt.NamespaceUri));
                if (att != null)
                {
                    var attVal = att.Value ?? new SSValue(SSDataType.None);
                    SimpleAttribute item = new SimpleAttribute(att.LocalName, att.NamespaceUri, actualAtt.Value, element);
                    TestSchemaValue(attVal, actualAtt.Value, item);
                }
            }
        }
        /// <summary>
        /// A definition with no Value expects no text. value is null for empty elements and holds
        /// the collected text otherwise.
        /// </summary>
        void TestElementValue(SimpleElement element, string value)
        {
            var el = element.Element;
            var expectedValue = (el != null && el.Value != null) ? el.Value : new SSValue(SSDataType.None);
            var isOptional = (el != null && el.Value != null) ? el.Value.IsOptional : false;
            TestSchemaValue(expectedValue, value, element);
        }
        /// <summary>
        /// Compares the type inferred from the text with the schema type. The check passes when
        /// they match or an allowance applies, provided any Int or Long text also parses in range.
        /// </summary>
        void TestSchemaValue(SSValue expectedValue, string value, ISimpleItem item)
        {
            SSDataType expectedType = expectedValue.DataType;
            bool valueOptional = expectedValue.IsOptional;

            SSValue buffVal = new SSValue(value);
            SSDataType actualDataType = buffVal.DataType;
            int intTemp = 0;
            long longTemp = 0;

            bool correctDataType = expectedType == actualDataType;
            // Allowances: an optional value may be empty, a String slot takes any non-empty type,
            // Int widens to Long or Decimal, and Long widens to Decimal.
            bool actualDataTypeUndefined = valueOptional && actualDataType == SSDataType.None;
            bool actualDataTypeSmallerThanExpected = actualDataType != SSDataType.None && expectedType == SSDataType.String;
            bool expectedLongActualInt = ((expectedType == SSDataType.Long || expectedType == SSDataType.Decimal) && actualDataType == SSDataType.Int) || (expectedType == SSDataType.Decimal && actualDataType == SSDataType.Long);
            // Only Int and Long text is parsed again, with integer style and XmlCulture; other
            // types count as within bounds.
            bool withinBounds =
                ((actualDataType != SSDataType.Int || int.TryParse(value, NumberStyles.Integer, CulturalOpinions.XmlCulture, out intTemp)) &&
                (actualDataType != SSDataType.Long || long.TryParse(value, NumberStyles.Integer, CulturalOpinions.XmlCulture, out longTemp)));

            // Text inferred as String still fits a Boolean slot when it equals the schema's true
            // or false word exactly.
            bool actualStringExpectedBool = expectedType == SSDataType.Boolean && actualDataType == SSDataType.String && (value == expectedValue.BoolFalseValue || value == expectedValue.BoolTrueValue);
            bool actualNumericExpectedBool = false;
            // Text inferred as Boolean fits a numeric slot only when it is '1' or '0'.
            if (actualDataType == SSDataType.Boolean)
            {
                if (expectedType == SSDataType.Int || expectedType == SSDataType.Long || expectedType == SSDataType.Decimal)
                {
                    actualNumericExpectedBool = value == "1" ?
                        true : value == "0";
                }
            }
            if ((correctDataType == false &&
                expectedLongActualInt == false &&
                actualDataTypeUndefined == false &&
                actualDataTypeSmallerThanExpected == false &&
                actualStringExpectedBool == false &&
                actualNumericExpectedBool == false) ||
                withinBounds == false)
            {
                // Narrowing mismatches are only Warnings. Example: expected Int with text inferred
                // as Long gives a Warning, while expected Int with text inferred as String gives
                // an Error.
                bool smallerSeverity = expectedType == SSDataType.Int && (actualDataType == SSDataType.Long || actualDataType == SSDataType.Decimal) ||
                                       expectedType == SSDataType.Long && actualDataType == SSDataType.Decimal;
                bool isAtt = item is SimpleAttribute;

                string msgString = string.Empty;

                // Messages are chosen in order: bounds, unexpected content, missing content,
                // boolean words, then a plain type mismatch.
                if (withinBounds == false)
                {
                    msgString = $"{(isAtt ? "Attribute" : "Element")} {item} has invalid value. Value is not within the bounds of type {actualDataType}.";
                }
                else if (expectedValue.DataType == SSDataType.None)
                {
                    if (isAtt)
                    {
                        msgString = $"Element {item.Parent} has attribute {item} with an unexpected value. Expected attribute to be empty.";
                    }
                    else
                    {
                        msgString = $"Element {item} has unexpected value. Expected element to have no text content.";
                    }
                }
                else if (actualDataType == SSDataType.None)
                {
                    if (isAtt)
                    {
                        msgString = $"Element {item.Parent} has empty attribute {item}. Expected value of data type {expectedType}.";
                    }
                    else
                    {
                        msgString = $"Element {item} is missing required value. Expected value of data type {expectedType}.";
                    }
                }
                else if (expectedValue.DataType == SSDataType.Boolean)
                {
                    string trueVal = !string.IsNullOrEmpty(expectedValue.BoolTrueValue) ? expectedValue.BoolTrueValue : "true";
                    string falseVal = !string.IsNullOrEmpty(expectedValue.BoolFalseValue) ? expectedValue.BoolFalseValue : "false";
                    if (isAtt)
                    {
                        msgString = $"Element {item.Parent} has attribute {item} with invalid value. Expected either '{trueVal}' or '{falseVal}'.";
                    }
                    else
                    {
                        msgString = $"Element {item} has invalid value. Expected either '{trueVal}' or '{falseVal}'.";
                    }

                }
                else if (isAtt)
                {
                    msgString = $"Element {item.Parent} has attribute {item} with invalid value. Expected value of data type {expectedType}. Actual value is of data type {actualDataType}.";
                }
                else
                {
                    msgString = $"Element {item} has invalid value.  Expected value of data type {expectedType}. Actual value is of data type {actualDataType}.";
                }
                FireValidationEvent(this, new ValidationEventArgs(msgString, smallerSeverity ? ValidationSeverity.Warning : ValidationSeverity.Error));


            }
        }
        /// <summary>
        /// With a handler, each finding goes to it and nothing is thrown here. Without one, Errors
        /// throw SimpleSchemaValidationException and end the walk, and Warnings are dropped.
        /// </summary>
        void FireValidationEvent(object sender, ValidationEventArgs e)
        {
            if (ValidationEventHandler != null)
            {
                ValidationEventHandler(sender, e);
            }
            else
            {
                if (e.Severity == ValidationSeverity.Error)
                {
                    throw new SimpleSchemaValidationException(e.Message);
                }
            }
        }
        private enum DepthDifference
        {
            Deeper,
            Equal,
            Shallower
        }
        /// <summary>
        /// Example: at level 1, a reader at depth 2 is Deeper and a reader at depth 0 is Shallower.
        /// </summary>
        DepthDifference DepthComparison(int currentDepth, int newDepth)
        {
            if (currentDepth != newDepth)
            {
                if (currentDepth >= newDepth)
                {
                    return DepthDifference.Shallower;
                }
                else
                {
                    return DepthDifference.Deeper;
                }
            }
            else
            {
                return DepthDifference.Equal;
            }
        }
        /// <summary>
        /// Lets TestSchemaValue word its messages for attributes and elements alike, using Parent
        /// to name an attribute's element.
        /// </summary>
        private interface ISimpleItem
        {
            string Name { get; set; }
            string NamespaceUri { get; set; }
            SimpleElement Parent { get; set; }
        }
        private class SimpleAttribute : ISimpleItem
        {
            public SimpleAttribute(string name, string namespaceUri, string value, SimpleElement parent)
            {
                Name = name;
                NamespaceUri = namespaceUri;
                Value = value;
                Parent = parent;
            }
            public string Name { get; set; }
            public string NamespaceUri { get; set; }
            public string Value { get; set; }
            public SimpleElement Parent { get; set; }
            public override string ToString()
            {
                string name = "'" + Name + "'";
                if (!string.IsNullOrEmpty(NamespaceUri))
                {
                    name += " in namespace '" + NamespaceUri + "'";
                }
                return name;
            }
        }
        /// <summary>
        /// Records one element start: the definition it matched (replaced by a fragment where one
        /// is referenced), its parent, and Depth, the reader depth of the element itself, so its
        /// children sit at Depth + 1.
        /// </summary>
        private class SimpleElement : ISimpleItem
        {
            public SimpleElement(string name, string namespaceUri, ISimpleSchemaElement element, int depth, SimpleElement parent)
            {
                Name = name;
                NamespaceUri = namespaceUri;
                Element = element;
                Depth = depth;
                Parent = parent;
            }
            public ISimpleSchemaElement Element { get; set; }
            public SimpleElement Parent { get; set; }
            public string Name { get; set; }
            public string NamespaceUri { get; set; }
            public int Depth { get; set; }
            /// <summary>
            /// Also the grouping key for duplicates, so two children count as the same when their
            /// name and namespace text match exactly.
            /// </summary>
            public override string ToString()
            {
                string name = "'" + Name + "'";
                if (!string.IsNullOrEmpty(NamespaceUri))
                {
                    name += " in namespace '" + NamespaceUri + "'";
                }
                return name;
            }
        }
    }
}
