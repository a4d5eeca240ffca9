/*
 * One owner name row; UserName is filled from the user_name column.
 */
namespace WelbeRex.Core.Infrastructure.Domain.OwnerNames
{
    public class OwnerNameLookup
    {
        public string UserName { get; set; }
    }
}
