namespace Resto.Front.Api.ZenleVio.Enums
{
    internal enum TransactionType
    {
        /// <summary>
        /// Top-up transactions have no type; Request.Create leaves it out of the request.
        /// </summary>
        None
    }
}
