/*
 * Two XPath helpers for LINQ to XML: one turns any string into an XPath string literal, the other
 * builds a slash path from the document root down to an element.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Seldavex.PowerTools.Workbook
{
    internal static class XPathHelper
    {
        public static string EncodeXPathString(this string input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            // Fast paths: text without an apostrophe is wrapped in apostrophes; otherwise, text
            // without a double quote is wrapped in double quotes.
            if (input.IndexOf('\'', StringComparison.Ordinal) == -1)
            {
                return "'" + input + "'";
            }

            if (input.IndexOf('"', StringComparison.Ordinal) == -1)
            {
                return "\"" + input + "\"";
            }

            var sb = new StringBuilder(input);
            var end = sb.Length;
            char? encloseQuote = null;

            void EncloseSubstringWithQuotes(int f)
            {
                char q = encloseQuote ?? '\'';
                sb.Insert(end, q);
                sb.Insert(f + 1, q);
                if (f > -1)
                {
                    sb.Insert(f + 1, ",");
                }
                end = f + 1;
            }

            // Scanning from the end, the text is cut just after any quote that clashes with the
            // current enclosing quote, each piece is wrapped in the other quote kind, and the
            // pieces are joined by concat. For example, a'b"c gives concat("a'",'b"c').
            for (var i = sb.Length - 1; i >= 0; i--)
            {
                var ch = sb[i];
                if (ch == encloseQuote)
                {
                    EncloseSubstringWithQuotes(i);
                    encloseQuote = sb[i] == '\'' ? '\"' : '\'';
                }
                else if (sb[i] == '\"')
                {
                    encloseQuote = '\'';
                }
                else if (sb[i] == '\'')
                {
                    encloseQuote = '\"';
                }
            }

            // An f of -1 wraps the remaining leading piece, starting at index 0, with no comma
            // before it.
            EncloseSubstringWithQuotes(-1);
            return $"concat({sb})";
        }

        public static string GetXPathToNode(this XElement node) 
        {
            if (node == null)
            {
                throw new ArgumentNullException(nameof(node));
            }

            // Algorithm reference: https://stackoverflow.com/questions/11923209/how-can-i-get-an-xpath-for-a-node-to-fetch-the-node-with-linq-to-xml

            var xpath = new List<String>();
            var tmp = node.Parent;
            // Only local names are used, with no namespaces or position predicates, so a path such
            // as /workbook/worksheets/worksheet matches every element along that chain of names.
            xpath.Add(node.Name.LocalName + "");

            while (tmp != null)
            {
                xpath.Add(tmp.Name.LocalName + "");
                tmp = tmp.Parent;
            }

            // Add an empty node, so the xpath string will have a leading /
            xpath.Add(""); 

            xpath.Reverse();
            return string.Join("/", xpath);
        }
    }
}
