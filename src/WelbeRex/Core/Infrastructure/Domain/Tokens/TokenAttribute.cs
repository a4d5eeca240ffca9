/*
 * A key and value pair, both strings, naming one attribute of a token.
 */
namespace WelbeRex.Core.Infrastructure.Domain.Tokens
{
    public class TokenAttribute
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
