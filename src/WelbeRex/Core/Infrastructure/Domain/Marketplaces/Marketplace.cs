/*
 * Marketplace display details, filled from the name, display_name and icon_url columns.
 */
namespace WelbeRex.Core.Infrastructure.Domain.Marketplaces
{
    public class Marketplace
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string IconURL { get; set; }
    }
}
