/*
 * Turns brace-wrapped key:value text into key/value collections and adds small string helpers. The
 * helpers do wildcard matching, pull a number or an uppercase currency code out of text, and
 * capitalise the first character.
 */
using WelbeRex.Core.Infrastructure.Domain.Tokens;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.ExtensionMethods {
	public static class StringExtensions {
		public static IEnumerable<TokenAttribute> ToAttributesList(this string attributes) {
			try {
				// Strips braces and double quotes, splits on commas, then splits each piece on
				// colons: {"a":"1","b":"2"} becomes a:1,b:2 and then (a,1) and (b,2). A piece
				// without a colon, or null input, throws and is rethrown as ArgumentException.
				// Text after a second colon is dropped.
				var attributesList = attributes.Replace("{", "")
					.Replace("}", "")
					.Replace("\"", "")
					.Split(',')
					.Select(item => item.Split(':'))
					.Select(aux => new TokenAttribute { Key = aux[0], Value = aux[1] });

				// ToList runs the lazy Select inside the try, so a malformed pair is caught here
				// and not later when the caller enumerates.
				return attributesList.ToList();
			} catch (Exception exception) {
				throw new ArgumentException("the attributes filter is invalid", exception);
			}
		}

        public static List<KeyValuePair<string, string>> ToAttributesKeyValuePairList(this string attributes) {
            try {
                var attributesList = attributes.Replace("{", "")
                    .Replace("}", "")
                    .Replace("\"", "")
                    .Split(',')
                    .Select(item => item.Split(':'))
                    .Select(item => new KeyValuePair<string, string>(item[0], item[1]));

                return attributesList.ToList();
            } catch (Exception exception) {
                throw new ArgumentException("the attributes filter is invalid", exception);
            }
        }

        public static bool MatchesSimpleExpression(this string a, string b) {
			// The receiver is the pattern, with * and ? wildcards, and b is the text tested
			// against it; case is ignored by default.
			return System.IO.Enumeration.FileSystemName.MatchesSimpleExpression(a, b);
		}

		public static string CleanValues(this string value) {
			// Returns the first number-like run, so "USD 1,234.50" gives "1,234.50"; text with no
			// digit or minus gives an empty string.
			return new Regex(@"[-0-9]+[0-9,]*\.?[0-9]*").Match(value).Value;
		}

		public static string GetCurrency(this string value) {
			// Returns the first run of capitals or dollar signs in lowercase, so "USD 1,234" gives
			// "usd"; no match gives an empty string.
			return new Regex(@"[A-Z$]+").Match(value).Value.ToLower();
		}

		public static string FirstCharToUpper(this string input) =>
			input switch {
				null => throw new ArgumentNullException(nameof(input)),
				"" => throw new ArgumentException($"{nameof(input)} is empty"),
				_ => input.First().ToString().ToUpper() + input.Substring(1)
			};
	}
}
