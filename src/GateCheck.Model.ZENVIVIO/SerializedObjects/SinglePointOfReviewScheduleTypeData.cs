/*
 * Holds a review's schedule settings: the schedule type, an optional grace period, and a list of
 * percentage points, each wrapping a single integer. AssignFrom copies the three properties from
 * another instance. The list is assigned by reference rather than copied, so both instances then
 * share it and later changes through either one show in the other.
 */
using System.Collections.Generic;
using MELVATIA.Common.Attributes;
using MELVATIA.Common.Enums;
using MELVATIA.Common.Interfaces;
using MELVATIA.Model.ZENVIVIO.Enums;

namespace MELVATIA.Model.ZENVIVIO.SerializedObjects
{
    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.SinglePointOfReviewCostCode)]
    public class SinglePointOfReviewScheduleTypeData : IAssignable<SinglePointOfReviewScheduleTypeData>
    {
        public List<ScheduleSinglePointOfReviewAtPercentage> ScheduleSinglePointOfReviewAtPercentages { get; set; }
        public SinglePointOfReviewScheduleTypeEnum ScheduleType { get; set; }
        public int? GracePeriod { get; set; }

        /// <summary>
        /// A null argument throws NullReferenceException on the first read; the method returns null
        /// on every call.
        /// </summary>
        public List<object> AssignFrom(SinglePointOfReviewScheduleTypeData from)
        {
            ScheduleSinglePointOfReviewAtPercentages = from.ScheduleSinglePointOfReviewAtPercentages;
            ScheduleType = from.ScheduleType;
            GracePeriod = from.GracePeriod;
            return null;
        }
    }

    public class ScheduleSinglePointOfReviewAtPercentage
    {
        public int Percent { get; set; }
    }
}
