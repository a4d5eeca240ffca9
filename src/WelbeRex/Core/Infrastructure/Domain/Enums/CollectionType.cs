/*
 * Kinds of collection; NotDefined is first, so it is the default value 0.
 */
namespace WelbeRex.Core.Infrastructure.Domain.Enums
{
    public enum CollectionType
    {
        NotDefined,
        Contract,
        Product
    }
}
