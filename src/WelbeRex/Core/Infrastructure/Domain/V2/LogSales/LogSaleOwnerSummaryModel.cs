namespace WelbeRex.Core.Infrastructure.Domain.V2.LogSales
{
    public class LogSaleOwnerSummaryModel
    {
    }
}
