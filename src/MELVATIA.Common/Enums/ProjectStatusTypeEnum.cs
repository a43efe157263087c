/*
 * Enum that declares no values, so only its default is available.
 */
namespace MELVATIA.Common.Enums
{
    public enum ProjectStatusTypeEnum
    {
    }
}
