/*
 * Checks two things: that a schedule-type merge copies its values, and which review statuses count
 * as done.
 */
using System.Collections.Generic;
using MELVATIA.Model.ZENVIVIO.Enums;
using MELVATIA.Model.ZENVIVIO.SerializedObjects;
using Xunit;

namespace MELVATIA.Model.ZENVIVIO.Tests
{
    public class ScheduleTypeTests
    {
        [Fact]
        public void ScheduleTypeData_AssignFrom_CopiesTypeGracePeriodAndPercentages()
        {
            var percentages = new List<ScheduleSinglePointOfReviewAtPercentage> { new ScheduleSinglePointOfReviewAtPercentage { Percent = 50 } };
            var data = new SinglePointOfReviewScheduleTypeData();

            data.AssignFrom(new SinglePointOfReviewScheduleTypeData { ScheduleType = SinglePointOfReviewScheduleTypeEnum.ProjectCompletion, GracePeriod = 7, ScheduleSinglePointOfReviewAtPercentages = percentages });

            Assert.Equal(SinglePointOfReviewScheduleTypeEnum.ProjectCompletion, data.ScheduleType);
            Assert.Equal(7, data.GracePeriod);
            // `Same` proves the percentage list is shared by reference rather than rebuilt, so
            // later edits to `percentages` show through `data`.
            Assert.Same(percentages, data.ScheduleSinglePointOfReviewAtPercentages);
        }

        [Fact]
        public void IsDoneStatuses_CountCompletedAndMissed_NotDraftOrDeleted()
        {
            // Sequence equality is ordered, so the test also fixes `Completed` before `Missed`;
            // `Draft` and `Deleted` must stay out.
            Assert.Equal(new[] { SinglePointOfReviewStatusEnum.Completed, SinglePointOfReviewStatusEnum.Missed }, SinglePointOfReviewStatusEnumClass.IsDoneStatuses);
        }
    }
}
