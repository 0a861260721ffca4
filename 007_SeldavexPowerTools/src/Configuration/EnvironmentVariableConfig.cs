using System;
using System.Globalization;
using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Configuration
{
	public static class EnvironmentVariableConfig
	{
		/// <summary>
		/// Every variable name is looked up with this prefix, so "Debug" reads PTS_Debug.
		/// </summary>
		public static readonly string VARIABLE_PREFIX = "PTS_";

		private static string? Get(string variable)
		{
			return Environment.GetEnvironmentVariable(VARIABLE_PREFIX + variable);
		}

		/// <summary>
		/// Gets the boolean value represented by the provided variable. If the variable is not set or is not true,
		/// <c>false</c> will be returned.
		/// </summary>
		/// <param name="variable">Variable that holds boolean value.</param>
		/// <param name="defaultValue">unused.</param>
		/// <returns>
		/// <c>true</c> if the variable has a value of <c>1</c> or <c>true</c> (case insensitive);
		/// otherwise, <c>false</c>.
		/// </returns>
		public static bool GetBoolean(string variable, bool defaultValue = false)
		{
			var value = Get(variable);
			// Only "true" in any case or "1" after trimming gives true; anything else, including
			// "yes", gives false.
			if (value != null)
			{
				value = value.Trim();
				if (string.Equals(value, bool.TrueString, StringComparison.OrdinalIgnoreCase)
					|| value == "1")
				{
					return true;
				}
			}
			// The defaultValue argument is never used; an unset variable always gives false.
			return false;
		}

		/// <summary>
		/// Gets the decimal value represented by the provided variable. If the variable is not set or cannot be parsed, 0 will be returned.
		/// </summary>
		/// <param name="variable">Variable that holds the value.</param>
		/// <param name="defaultValue">unused.</param>
		/// <returns>Value of the variable if set and can be parsed as decimal, otherwise 0.</returns>
		public static decimal GetDecimal(string variable, decimal defaultValue = 0)
		{
			// NumberStyles.Float allows exponents, so "1e3" reads as 1000; a missing or bad value
			// gives zero rather than the default.
			if (decimal.TryParse(Get(variable), NumberStyles.Float, PTCulture.Default, out var result))
			{
				return result;
			}
			return decimal.Zero;
		}

		/// <summary>
		/// Gets the string value represented by the provided variable. If the variable is not set or is blank, <c>null</c> will be returned.
		/// </summary>
		/// <param name="variable">Variable that represents the string value.</param>
		/// <param name="defaultValue">unused.</param>
		/// <returns>The specified environment variable's value if set and not blank, otherwise <c>null</c>.</returns>
		/// <seealso cref="Environment.GetEnvironmentVariable(string)"/>
		public static string GetString(string variable, string? defaultValue = null)
		{
			var value = Get(variable);
			// A value of only white space counts as unset; a value that has text is returned
			// without trimming.
			if (string.IsNullOrWhiteSpace(value))
			{
				return null;
			}
			return value;
		}
	}
}
