/*
 * Public class that declares no members.
 */
namespace MELVATIA.Common.OwnedTypes
{
    public class AuditFields { }
}
