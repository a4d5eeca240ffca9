/*
 * Holds a collection's product path and its nullable database type id.
 */
namespace WelbeRex.Core.Infrastructure.Domain.Collections
{
    public class CollectionModel
    {
        public string ProductPath { get; set; }
        public int? DatabaseTypeID { get; set; }
    }
}
