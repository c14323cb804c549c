/*
 * Result code a terminal response carries; the tests expect Error for empty or unparsable service
 * answers.
 */
namespace Resto.Front.Api.ZenleVio.Enums
{
    internal enum ResultCodeType
    {
        Error
    }
}
