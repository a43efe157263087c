/*
 * Log categories that `AuditLogAttribute` can assign to a class.
 */
namespace MELVATIA.Common.Enums
{
    public enum LogTypeEnum
    {
        Project,
        ProjectSinglePointOfReview,
        ProjectSinglePointOfReviewSchedule,
        ZENVIVIOScheduleType,
        ZENVIVIOScheduleTypeLookup
    }
}
