/*
 * Tests string extension methods without the back end: parsing attribute filters into key and
 * value pairs, reading the number and currency of a price text, capitalising the first letter, and
 * wildcard matching.
 */
using WelbeRex.Core.Infrastructure.BusinessLogic.ExtensionMethods;
using Xunit;

namespace WelbeRex.Core.Tests
{
    public class StringExtensionsTests
    {
        [Fact]
        public void AttributeFiltersParsePairsAndRejectAPartWithoutColon()
        {
            var attributes = "{\"Color\":\"Red\",\"Size\":\"1\"}".ToAttributesList();
            // The pairs come back in the order they appear in the text.
            Assert.Equal(new[] { "Color=Red", "Size=1" }, attributes.Select(attribute => $"{attribute.Key}={attribute.Value}"));
            Assert.Equal(new KeyValuePair<string, string>("Color", "Red"), Assert.Single("{\"Color\":\"Red\"}".ToAttributesKeyValuePairList()));

            // A part without a colon throws ArgumentException from either parser.
            Assert.Throws<ArgumentException>(() => "{\"Color\"}".ToAttributesList());
            Assert.Throws<ArgumentException>(() => "Color".ToAttributesKeyValuePairList());
        }

        [Fact]
        public void CleanValuesAndGetCurrencyReadAPriceText()
        {
            // The sign, thousands separator and decimal point stay and the currency text goes; a
            // text with no number gives "".
            Assert.Equal("-1,234.5", "USD -1,234.5".CleanValues());
            Assert.Equal("", "no price".CleanValues());
            // The currency comes back in lower case.
            Assert.Equal("usd", "12 USD".GetCurrency());
        }

        [Fact]
        public void FirstCharToUpperCapitalisesAndRejectsNullOrEmpty()
        {
            Assert.Equal("Ether", "ether".FirstCharToUpper());
            Assert.Throws<ArgumentNullException>(() => ((string)null).FirstCharToUpper());
            Assert.Throws<ArgumentException>(() => "".FirstCharToUpper());
        }

        [Fact]
        public void MatchesSimpleExpressionTakesWildcards()
        {
            // "bored*" matches "Bored Ape", so the match ignores case.
            Assert.True("bored*".MatchesSimpleExpression("Bored Ape"));
            Assert.False("bored*".MatchesSimpleExpression("Cool Cat"));
        }
    }
}
