namespace Resto.Front.Api.ZenleVio.Enums
{
    /// <summary>
    /// Payment method the terminal service is asked to take.
    /// </summary>
    internal enum PaymentMethodType
    {
        Card
    }
}
