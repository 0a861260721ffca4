/*
 * Numbers are spelled out in English words under the "spn" code, for example 2.5 as "Two and One
 * Half". The sub-format's first letter sets casing (l lower, u upper) and its second letter how
 * the part after the point is written: f as a fraction, o as an ordinal fraction, c as hundredths,
 * l as an unreduced literal, and anything else in words. The integer part is read in three-digit
 * blocks from trillions down. The decimal part is turned into a fraction over a power of ten
 * before it is rendered, and casing is applied last to the whole text.
 */
namespace Seldavex.PowerTools.Text
{
    using System;
    using System.Text;

    public class SpellOutNumberFormatter : BaseFormatter
    {
        protected override string FormatCode { get; } = "spn";

        /// <summary>
        /// Blocks are read from highest to lowest by SpellOutIntegerPart; DigitShift is the power
        /// of ten of each block's ones digit, so only the lowest 15 integer digits are spelled out.
        /// </summary>
        private readonly DigitGroup[] SUPPORTED_INTEGER_GROUPS =
        {
            new DigitGroup
            {
                Suffix = "",
                DigitShift = 0
            },
            new DigitGroup
            {
                Suffix = "Thousand",
                DigitShift = 3
            },
            new DigitGroup
            {
                Suffix = "Million",
                DigitShift = 6
            },
            new DigitGroup
            {
                Suffix = "Billion",
                DigitShift = 9
            },
            new DigitGroup
            {
                Suffix = "Trillion",
                DigitShift = 12
            }
        };

        private readonly DigitGroup[] SUPPORTED_DECIMAL_GROUPS =
        {
            new DigitGroup
            {
                Suffix = "Thousandth",
                DigitShift = 3
            },
            new DigitGroup
            {
                Suffix = "Millionth",
                DigitShift = 6
            },
            new DigitGroup
            {
                Suffix = "Billionth",
                DigitShift = 9
            },
            new DigitGroup
            {
                Suffix = "Trillionth",
                DigitShift = 12
            }
        };

        /// <summary>
        ///     <see cref="CasingFormat" /> indicates which letters on the returned
        ///     string (if any) should be forced to a specific casing.
        /// </summary>
        private enum CasingFormat : byte
        {
            /// <summary>
            /// Default value: Format returns the text as built, where each word keeps the capital
            /// letter given by the word tables.
            /// </summary>
            Sentence,
            Upper,
            Lower
        }

        /// <summary>
        ///     <see cref="DecimalFormat" /> indicates how the decimal portion of the fraction
        ///     should be represented in the returned string.
        /// </summary>
        private enum DecimalFormat : byte
        {
            /// <summary>
            /// Default value, also used when the second sub-format letter is missing or is not one
            /// of f, o, l or c.
            /// </summary>
            SpellOut,
            Fraction,
            Currency,
            OrdinalFraction,
            LiteralSpellOut
        }

        /// <summary>
        /// One three-digit block of the integer part: Suffix is the word written after it and
        /// DigitShift the power of ten of its ones digit.
        /// </summary>
        private struct DigitGroup
        {
            public string Suffix;
            public int DigitShift;
        }

        private struct SubFormat
        {
            public DecimalFormat DecimalFormat;
            public CasingFormat CasingFormat;

            /// <summary>
            /// Reads an already-lowercased code by position: "uf" gives Upper and Fraction, "xo"
            /// keeps Sentence casing with OrdinalFraction, and a blank code keeps both defaults.
            /// </summary>
            public static SubFormat Parse(string subFormatCode)
            {
                var retVal = new SubFormat();

                if (string.IsNullOrWhiteSpace(subFormatCode))
                {
                    return retVal;
                }

                switch (subFormatCode[0])
                {
                    case 'l':
                        retVal.CasingFormat = CasingFormat.Lower;
                        break;
                    case 'u':
                        retVal.CasingFormat = CasingFormat.Upper;
                        break;
                }

                if (subFormatCode.Length < 2)
                {
                    return retVal;
                }

                switch (subFormatCode[1])
                {
                    case 'f':
                        retVal.DecimalFormat = DecimalFormat.Fraction;
                        break;
                    case 'o':
                        retVal.DecimalFormat = DecimalFormat.OrdinalFraction;
                        break;
                    case 'l':
                        retVal.DecimalFormat = DecimalFormat.LiteralSpellOut;
                        break;
                    case 'c':
                        retVal.DecimalFormat = DecimalFormat.Currency;
                        break;
                }

                return retVal;
            }
        }

        private static SpellOutNumberFormatter _singleton;

        /// <summary>
        /// gets the singleton
        /// </summary>
        /// <returns></returns>
        public static SpellOutNumberFormatter GetFormatter() {
          
          
            if (_singleton == null)
            {
               _singleton = new SpellOutNumberFormatter();
            }

            return _singleton;
        }

        /// <summary>
        /// Each piece is followed by a space; callers Trim the finished text to drop the last one.
        /// </summary>
        private void AppendPiece(StringBuilder sbBuilder, string value)
        {
            sbBuilder.Append(value);
            sbBuilder.Append(" ");
        }

        /// <summary>
        /// Moves the wanted digit into the ones place and takes it modulo 10, ignoring sign. For
        /// 4567 and digit 2, 4567/100 = 45.67 truncates to 45 and gives 5; for a decimal part 0.375
        /// and digit 2, 0.375*100 = 37.5 truncates to 37 and gives 7.
        /// </summary>
        private uint GetDigit(decimal number, int digit, bool integerDigit)
        {
            var shiftedNumber = number;

            //shift the numbers by dividing by a power of 10 (if it's integer) or multiply by a power of 10 (if it's decimal)
            if (integerDigit)
            {
                shiftedNumber = number / (decimal) Math.Pow(10, digit);
            }
            else
            {
                shiftedNumber = number * (decimal) Math.Pow(10, digit);
            }

            //if this number is negative, multiply by -1 to capture the absolute value.
            if (shiftedNumber < 0.0M)
            {
                shiftedNumber *= -1.0M;
            }

            //make this an integer to get rid of decimals
            shiftedNumber = GetIntegerPart(shiftedNumber);

            //now get the modulo 10, the result is that the desired digit will be in the ones place. Return as int.
            return (uint) (shiftedNumber % 10.0M);
        }

        /// <summary>
        /// Truncates toward zero, so -2.7 gives -2 and GetDecimalPart then gives -0.7, keeping the
        /// sign.
        /// </summary>
        private decimal GetIntegerPart(decimal number)
        {
            return decimal.Truncate(number);
        }

        private uint GetIntegerDigit(decimal number, int digit)
        {
            return GetDigit(number, digit, true);
        }

        private uint GetDecimalDigit(decimal number, int digit)
        {
            return GetDigit(number, digit, false);
        }

        private decimal GetDecimalPart(decimal number)
        {
            return number - GetIntegerPart(number);
        }

        /// <summary>
        /// Keeps only maxDigits digits after the point: 0.375 with 2 gives 37, divided by 100, so
        /// 0.37.
        /// </summary>
        private decimal GetDecimalPart(decimal number, int maxDigits)
        {
            var denominatorShift = (decimal) Math.Pow(10, maxDigits);

            return GetDecimalPartAsInteger(number, maxDigits) / denominatorShift;
        }

        private decimal GetDecimalPartAsInteger(decimal number, int maxDigits)
        {
            var numeratorShift = GetDecimalPart(number);

            var denominatorShift = (decimal) Math.Pow(10, maxDigits);

            return decimal.Truncate(numeratorShift * denominatorShift);
        }

        /// <summary>
        /// Counts decimal places until truncation loses nothing: for 0.375, one place leaves 0.3
        /// and two leave 0.37, so the result is 3. It returns at least 1, even for a zero fraction.
        /// </summary>
        private int GetMaxDecimalDigits(decimal number)
        {
            // get the decimal part
            var decimalValue = GetDecimalPart(number);

            var decimalDigits = 1;

            while (decimalValue - GetDecimalPart(decimalValue, decimalDigits) != 0)
            {
                decimalDigits++;
            }

            return decimalDigits;
        }

        private string SpellOutDigit(uint digit)
        {
            return SpellOutDigit(digit, false);
        }

        private string SpellOutDigit(uint digit, bool ordinal)
        {
            return SpellOutDigit(digit, ordinal, false);
        }

        /// <summary>
        /// Covers 0 to 19, because SpellOutIntegerGroup passes tens and ones combined when the tens
        /// digit is 0 or 1; zero gives an empty string. The denominator flag only changes ordinal
        /// 2, giving "Half" instead of "Second".
        /// </summary>
        private string SpellOutDigit(uint digit, bool ordinal, bool denominator)
        {
            switch (digit)
            {
                case 1:
                    return ordinal ? "First" : "One";
                case 2:
                    if (!ordinal)
                    {
                        return "Two";
                    }

                    return denominator ? "Half" : "Second";
                case 3:
                    return ordinal ? "Third" : "Three";
                case 4:
                    return ordinal ? "Fourth" : "Four";
                case 5:
                    return ordinal ? "Fifth" : "Five";
                case 6:
                    return ordinal ? "Sixth" : "Six";
                case 7:
                    return ordinal ? "Seventh" : "Seven";
                case 8:
                    return ordinal ? "Eighth" : "Eight";
                case 9:
                    return ordinal ? "Ninth" : "Nine";
                case 10:
                    return ordinal ? "Tenth" : "Ten";
                case 11:
                    return ordinal ? "Eleventh" : "Eleven";
                case 12:
                    return ordinal ? "Twelfth" : "Twelve";
                case 13:
                    return ordinal ? "Thirteenth" : "Thirteen";
                case 14:
                    return ordinal ? "Fourteenth" : "Fourteen";
                case 15:
                    return ordinal ? "Fifteenth" : "Fifteen";
                case 16:
                    return ordinal ? "Sixteenth" : "Sixteen";
                case 17:
                    return ordinal ? "Seventeenth" : "Seventeen";
                case 18:
                    return ordinal ? "Eighteenth" : "Eighteen";
                case 19:
                    return ordinal ? "Nineteenth" : "Nineteen";
                case 0:
                default:
                    return string.Empty;
            }
        }

        private string SpellOutTensDigit(uint tensDigit)
        {
            return SpellOutTensDigit(tensDigit, false);
        }

        /// <summary>
        /// Only tens digits 2 to 9 have words here; 0 and 1 return empty because the teens come
        /// from SpellOutDigit.
        /// </summary>
        private string SpellOutTensDigit(uint tensDigit, bool ordinal)
        {
            switch (tensDigit)
            {
                case 2:
                    return ordinal ? "Twentieth" : "Twenty";
                case 3:
                    return ordinal ? "Thirtieth" : "Thirty";
                case 4:
                    return ordinal ? "Fortieth" : "Forty";
                case 5:
                    return ordinal ? "Fiftieth" : "Fifty";
                case 6:
                    return ordinal ? "Sixtieth" : "Sixty";
                case 7:
                    return ordinal ? "Seventieth" : "Seventy";
                case 8:
                    return ordinal ? "Eightieth" : "Eighty";
                case 9:
                    return ordinal ? "Ninetieth" : "Ninety";
                case 0:
                default:
                    return string.Empty;
            }
        }

        private string SpellOutIntegerGroup(decimal number, int digitShift, string suffix)
        {
            return SpellOutIntegerGroup(number, digitShift, suffix, false);
        }

        private string SpellOutIntegerGroup(decimal number, int digitShift, string suffix, bool ordinal)
        {
            return SpellOutIntegerGroup(number, digitShift, suffix, ordinal, false);
        }

        /// <summary>
        /// Spells one block: 4567 with shift 3 reads digits 0, 0, 4 and gives "Four Thousand". When
        /// ordinal is asked for, the digits take ordinal form only in the block without a suffix; a
        /// suffixed block instead adds "th" to its suffix, so 1000 gives "One Thousandth".
        /// </summary>
        private string SpellOutIntegerGroup(decimal number, int digitShift, string suffix, bool ordinal, bool denominator)
        {
            var hundredsDigit = GetIntegerDigit(number, 2 + digitShift);
            var tensDigit = GetIntegerDigit(number, 1 + digitShift);
            var onesDigit = GetIntegerDigit(number, 0 + digitShift);

            // An all-zero block returns empty so no lone "Thousand" or "Million" is written.
            if (hundredsDigit <= 0 && tensDigit <= 0 && onesDigit <= 0)
            {
                return string.Empty;
            }

            var sbBuilder = new StringBuilder();
            var digitsOrdinal = ordinal && string.IsNullOrWhiteSpace(suffix);

            if (hundredsDigit > 0)
            {
                // Hundredth is used only when the block ends in 00 and its digits are ordinal, as
                // in 200 giving "Two Hundredth".
                sbBuilder.AppendFormat(digitsOrdinal && tensDigit == 0 && onesDigit == 0 ? "{0} Hundredth " : "{0} Hundred ", SpellOutDigit(hundredsDigit));
            }

            // Tens of 2 to 9 get their own word, ordinal only when the ones digit is zero (20
            // gives "Twentieth", 21 gives "Twenty First"). Tens of 0 or 1 are joined with the ones
            // digit into a value from 0 to 19, as with 13 or 05, and only that path carries the
            // denominator flag.
            if (tensDigit > 1)
            {
                AppendPiece(sbBuilder, SpellOutTensDigit(tensDigit, (digitsOrdinal && onesDigit == 0)));

                if (onesDigit > 0)
                {
                    AppendPiece(sbBuilder, SpellOutDigit(onesDigit, digitsOrdinal));
                }
            }
            else
            {
                //we need to concat the digits
                AppendPiece(sbBuilder, SpellOutDigit(tensDigit * 10 + onesDigit, digitsOrdinal, denominator));
            }

            if (!string.IsNullOrWhiteSpace(suffix))
            {
                AppendPiece(sbBuilder, ordinal ? suffix + "th" : suffix);
            }

            return sbBuilder.ToString().Trim();
        }

        /// <summary>
        ///     spells out the integer portion of a number.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private string SpellOutIntegerPart(decimal number)
        {
            return SpellOutIntegerPart(number, false);
        }

        private string SpellOutIntegerPart(decimal number, bool ordinal)
        {
            return SpellOutIntegerPart(number, ordinal, false);
        }

        /// <summary>
        /// In ordinal form, 2003 leaves its thousands block non-ordinal because 2003 % 1000 is 3,
        /// giving "Two Thousand", and the ones block, tested against 10^0 = 1, always qualifies,
        /// giving "Third". For 2000 the thousands block qualifies and gives "Two Thousandth" while
        /// the ones block is empty.
        /// </summary>
        private string SpellOutIntegerPart(decimal number, bool ordinal, bool denominator)
        {
            var sbBuilder = new StringBuilder();

            // Works from the highest block down so the words read in normal order. Only the lowest
            // non-empty block takes the ordinal form.
            for (var i = SUPPORTED_INTEGER_GROUPS.Length - 1; i >= 0; i--)
            {
                var group = SUPPORTED_INTEGER_GROUPS[i];
                if (ordinal && GetIntegerPart(number) % (decimal) Math.Pow(10, group.DigitShift) == 0)
                {
                    AppendPiece(sbBuilder, SpellOutIntegerGroup(number, group.DigitShift, group.Suffix, true, denominator));
                }
                else
                {
                    AppendPiece(sbBuilder, SpellOutIntegerGroup(number, group.DigitShift, group.Suffix));
                }
            }

            return sbBuilder.ToString().Trim();
        }

        /// <summary>
        /// Builds fraction text over a power of ten, such as 375 and 3 giving "375/1000"; the
        /// numerator is cast to int.
        /// </summary>
        private Fraction BuildFraction(decimal numerator, int maxDigits)
        {
            return Fraction.Parse($"{(int) numerator}/{Math.Pow(10, maxDigits)}");
        }

        /// <summary>
        /// For 2.375 the fractional 0.375 needs 3 digits, giving 375 over 1000 before the chosen
        /// format renders it.
        /// </summary>
        private string SpellOutDecimalPart(decimal number, SubFormat options)
        {
            // get the decimal part
            number = GetDecimalPart(number);

            // With no fractional part the result is empty, so GetSpelledOutValue adds no " and ".
            if (number == 0.0M)
            {
                return string.Empty;
            }

            // calculate the maximum number of decimal digits required to represent the value
            var maxDecimalDigits = GetMaxDecimalDigits(number);

            if (maxDecimalDigits > 9)
            {
                //Fraction.cs doesn't support more than 9 decimal places
                maxDecimalDigits = 9;
            }

            // With at most 9 digits the numerator stays below 1,000,000,000, inside the int range
            // BuildFraction casts to.
            var numeratorValue = GetDecimalPartAsInteger(number, maxDecimalDigits);

            // The decimal part keeps the number's sign, so -2.375 gives -375; the sign is dropped
            // here because GetSpelledOutValue has already written "Negative".
            if (numeratorValue < 0.0M)
            {
                numeratorValue *= -1.0M;
            }

            var fraction = BuildFraction(numeratorValue, maxDecimalDigits);

            // Every format except LiteralSpellOut calls Reduce, so only the literal form keeps the
            // power-of-ten denominator, as in 375/1000.
            if (options.DecimalFormat != DecimalFormat.LiteralSpellOut)
            {
                fraction.Reduce();
            }

            var decimalText = new StringBuilder();

            switch (options.DecimalFormat)
            {
                case DecimalFormat.Fraction:
                    decimalText.Append(fraction.ToString());
                    break;
                case DecimalFormat.OrdinalFraction:
                    // Goes through OrdinalNumberFormatter with the "ord" code, which appends the
                    // denominator's suffix and a plural s to the fraction's text.
                    decimalText.Append(string.Format(OrdinalNumberFormatter.GetFormatter(), "{0:ord}", fraction));
                    break;
                case DecimalFormat.Currency:
                    // Currency shows at least two places: 0.5 gives numerator 5 with 1 digit,
                    // which becomes 50 over 100. The fraction is rebuilt from numeratorValue, so
                    // the earlier Reduce has no effect here, and 0.125 stays 125 over 1000.
                    if (maxDecimalDigits < 2)
                    {
                        numeratorValue = numeratorValue * (10 * (2 - maxDecimalDigits));
                        maxDecimalDigits = 2;
                    }

                    fraction = BuildFraction(numeratorValue, maxDecimalDigits);

                    decimalText.Append(fraction.ToString());
                    break;
                case DecimalFormat.SpellOut:
                default:
                    decimalText.Append(GetSpelledOutFractionValue(fraction));
                    break;
            }

            return decimalText.ToString().Trim();
        }

        /// <summary>
        /// Joins "Negative", the integer words and the decimal words, putting " and " between them
        /// only when both parts exist; if both parts are empty, as for 0, the text is "Zero". For
        /// -0.5 the result is "Negative" followed by the decimal words alone.
        /// </summary>
        private string GetSpelledOutValue(decimal number, SubFormat options)
        {
            var sbBuilder = new StringBuilder();

            if (number < 0.0M)
            {
                AppendPiece(sbBuilder, "Negative");
            }

            var integerString = SpellOutIntegerPart(number);
            sbBuilder.Append(integerString);

            var decimalString = SpellOutDecimalPart(number, options);

            if (!string.IsNullOrWhiteSpace(decimalString))
            {
                if (integerString.Length > 0)
                {
                    sbBuilder.Append(" and ");
                }

                sbBuilder.Append(decimalString);
            }
            else if (integerString.Length == 0)
            {
                sbBuilder.Append("Zero");
            }

            return sbBuilder.ToString().Trim();
        }

        /// <summary>
        /// Spells the numerator, then the denominator in ordinal form with the denominator flag:
        /// 1/2 gives "One Half", 3/2 gives "Three Halves", 3/4 gives "Three Fourths". A denominator
        /// of 1 gives only the numerator's words.
        /// </summary>
        private string GetSpelledOutFractionValue(Fraction fraction)
        {
            var sbBuilder = new StringBuilder();

            if (fraction.Numerator < 0)
            {
                AppendPiece(sbBuilder, "Negative");
            }

            AppendPiece(sbBuilder, SpellOutIntegerPart(fraction.Numerator));
            
            if (fraction.Denominator != 1)
            {
                // Plural unless the numerator is 1 or -1; halves get their own word because
                // appending s to "Half" would not form it.
                var addPlural = Math.Abs(fraction.Numerator) != 1.0D;

                if (addPlural && fraction.Denominator == 2)
                {
                    sbBuilder.Append("Halves");
                }
                else
                {
                    sbBuilder.Append(SpellOutIntegerPart(fraction.Denominator, true, true));

                    if (addPlural)
                    {
                        sbBuilder.Append("s");
                    }
                }
            }

            return sbBuilder.ToString().Trim();
        }

        protected override string Format(object argToBeFormatted, string formatString)
        {
           if (argToBeFormatted == null) {
                return string.Empty;
            }

            // The sub-format comes after the colon, so "spn:uf" gives upper casing and the
            // fraction form, while "spn" alone keeps both defaults.
            SubFormat options = SubFormat.Parse(GetSubFormatCode(formatString));

            string valueString = argToBeFormatted?.ToString() ?? string.Empty;

            var retVal = string.Empty;

            // Fraction text is tested before numeric text. With LiteralSpellOut a parsed fraction
            // is spelled as written, so "6/8" reads "Six Eighths"; the other formats go through
            // its decimal value instead.
            if (valueString.IsFraction())  // check for string representation of fraction
            {
                var fraction = Fraction.Parse(valueString);

                if (options.DecimalFormat == DecimalFormat.LiteralSpellOut) {
                   retVal = GetSpelledOutFractionValue(fraction); 
                }
                else {
                    retVal = GetSpelledOutValue(fraction.ToDecimal(), options);                
                }
            }
            else if (valueString.IsNumeric())
            {
                retVal = GetSpelledOutValue(decimal.Parse(valueString), options);
            }
            else {
                throw new FormatException("SpellOutNumberFormatter only supports fraction and numeric values");
            }

            
            // handle final casing
            switch (options.CasingFormat)
            {
                case CasingFormat.Upper:
                    return retVal.ToUpper();
                case CasingFormat.Lower:
                    return retVal.ToLower();
                default:
                    return retVal;
            }
        }
    }
}
