/*
 * Defines the two ways a review can be scheduled: on a set date or at project completion.
 */
using MELVATIA.Common.Attributes;
using System.ComponentModel.DataAnnotations;

namespace MELVATIA.Model.ZENVIVIO.Enums
{
    public enum SinglePointOfReviewScheduleTypeEnum
    {
        [Display(Name = "Schedule Date")] ScheduleDate = 0,

        ProjectCompletion = 1
    }
}
