/*
 * Row shape for collection_configurations queries: product path plus a nullable database type.
 */
namespace WelbeRex.Core.Infrastructure.Domain.Collections
{
    public class CollectionConfigurations
    {
        public string ProductPath { get; set; }
        public int? DatabaseTypeID { get; set; }
    }
}
