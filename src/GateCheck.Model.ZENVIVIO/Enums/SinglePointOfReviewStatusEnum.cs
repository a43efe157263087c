/*
 * Defines review statuses with the values 0, 1, 5 and 10, and groups Completed and Missed as the
 * statuses that count as done.
 */
using MELVATIA.Common.Attributes;

namespace MELVATIA.Model.ZENVIVIO.Enums
{
    public static class SinglePointOfReviewStatusEnumClass
    {
        public static SinglePointOfReviewStatusEnum[] IsDoneStatuses = new[]
        {
            SinglePointOfReviewStatusEnum.Completed,
            SinglePointOfReviewStatusEnum.Missed
        };
    }

    public enum SinglePointOfReviewStatusEnum
    {
        Draft = 0,

        Completed = 1,

        Missed = 5,

        Deleted = 10
    }
}
