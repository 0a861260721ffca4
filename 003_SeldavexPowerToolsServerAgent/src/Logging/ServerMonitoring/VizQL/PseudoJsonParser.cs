/*
 * Turns a line of key=value arguments into a JObject in one pass, switching between reading a key
 * and reading a value. Plain values are stored as strings; values starting with { or [ run to
 * their matching bracket and are parsed as JSON. For example a="x y" b={"c":1} gives {"a":"x
 * y","b":{"c":1}}.
 */
using System;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL
{
    public static class PseudoJsonParser
    {
        public static JObject Parse(string arguments)
        {
            var topObject = new JObject();
            bool isInKey = true, isInValue = false, isNestedInValue = false, isInNestedValueEscape = false;
            var sbKey = new StringBuilder();
            var sbValue = new StringBuilder();

            var nestedLevel = 0;
            // Stores the value under the current key, falling back to the raw text when parse
            // throws, then resets to read the next key; a repeated key overwrites the earlier
            // value.
            Action<Func<string, JToken>> finaliseValue = (parse) =>
            {
                var key = sbKey.ToString();
                var value = sbValue.ToString();
                try { topObject[key] = parse(value); }
                catch { topObject[key] = value; }
                sbKey = new StringBuilder();
                sbValue = new StringBuilder();
                isInValue = false;
                isInKey = true;
            };
            Func<int, char?> nextChar = (i) => i < arguments.Length - 1 ? arguments[i + 1] : (char?)null;

            for (var argsIdx = 0; argsIdx < arguments.Length; argsIdx++)
            {
                var c = arguments[argsIdx];
                var p = argsIdx == 0 ? null : (char?)arguments[argsIdx - 1];
                var n = nextChar(argsIdx);
                if (isInKey)
                {
                    if (c == '=')
                    {
                        isInKey = false;
                        isInValue = true;
                        // A quote right after = is skipped, and the character after it decides
                        // whether the value is nested JSON.
                        if (n == '"') { argsIdx++; n = nextChar(argsIdx); }
                        isNestedInValue = n == '{' || n == '[';
                    }
                    else sbKey.Append(c);
                }
                else if (isInValue)
                {
                    switch (c)
                    {
                        case '"' when p == '\\':
                            sbValue.Append(c);
                            break;
                        // A plain value ends only at an unescaped quote followed by a space or the
                        // end of input, and the increment skips that space; a value still open at
                        // the end, or a key with no =, is not added.
                        case '"' when !isNestedInValue && (n == null || n == ' '):
                            argsIdx++;
                            finaliseValue(s => s);
                            break;
                        case '"':
                            sbValue.Append(c);
                            // Tracks whether the scan is inside a JSON string, so brackets there
                            // leave the depth unchanged.
                            isInNestedValueEscape = !isInNestedValueEscape;
                            break;
                        case '[' or '{':
                            sbValue.Append(c);
                            if (isNestedInValue && !isInNestedValueEscape) nestedLevel++;
                            break;
                        case ']' or '}':
                            sbValue.Append(c);
                            if (isNestedInValue && !isInNestedValueEscape)
                            {
                                nestedLevel--;
                                if (nestedLevel == 0)
                                {
                                    argsIdx++;
                                    // The first increment skips the character after the bracket;
                                    // when that is a closing quote followed by a space, the space
                                    // is skipped as well.
                                    if (n == '"' && nextChar(argsIdx) == ' ') argsIdx++;
                                    finaliseValue(s => JToken.Parse(s.Replace("\\\"", "\"", StringComparison.Ordinal)));
                                }
                            }
                            break;
                        default:
                            sbValue.Append(c);
                            break;
                    }
                }
            }
            return topObject;
        }
    }
}
