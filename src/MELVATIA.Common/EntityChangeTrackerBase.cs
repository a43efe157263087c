/*
 * Base class that carries only a settable integer `ProjectId`.
 */
namespace MELVATIA.Common
{
    public class EntityChangeTrackerBase
    {
        public int ProjectId { get; set; }
    }
}
