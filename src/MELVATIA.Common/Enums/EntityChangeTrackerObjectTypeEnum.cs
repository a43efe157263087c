/*
 * Object kinds that `EntityChangeTrackerAttribute` can tag a class with.
 */
namespace MELVATIA.Common.Enums
{
    public enum EntityChangeTrackerObjectTypeEnum
    {
        Project,
        SinglePointOfReviewCostCode
    }
}
