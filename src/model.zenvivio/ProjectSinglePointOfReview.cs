/*
 * Defines a stored review for a project. The base holds the key, the owning ProjectId, an optional
 * schedule id and the report snapshot in Data. The derived class adds audit fields and navigations
 * to the project and to the schedule. It is tagged under the project change-tracker type, so
 * review changes are grouped with their project.
 */
namespace MELVATIA.Model.ZENVIVIO
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using MELVATIA.Common.Attributes;
    using MELVATIA.Common.Enums;
    using MELVATIA.Common.OwnedTypes;

    // ------------------------------------------
    // START - CLASSES
    // ------------------------------------------

    public class ProjectSinglePointOfReviewBase
    {
        #region "Instance Properties"
        [Key]
        public int ProjectSinglePointOfReviewId { get; set; }
        public int ProjectId { get; set; }
        /// <summary>
        /// Nullable, so a review can exist without a schedule. In that case the
        /// ProjectSinglePointOfReviewSchedule navigation stays null.
        /// </summary>
        public int? ProjectSinglePointOfReviewScheduleId { get; set; }
        /// <summary>
        /// The whole report, with its billing values, dates, completion and cost code figures,
        /// travels as one SinglePointOfReviewData object rather than as separate properties here.
        /// </summary>
        public SerializedObjects.SinglePointOfReviewData Data { get; set; }
        #endregion
    }

    // END - Classes

    // ----------------------------------------------
    // START - PARTIALS AND FACTORIES AND INHERITANCE
    // ----------------------------------------------

    [AuditLog(LogTypeEnum.ProjectSinglePointOfReview)]
    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    public class ProjectSinglePointOfReview : ProjectSinglePointOfReviewBase
    {
        #region "Owned Types"
        public AuditFields AuditFields { get; set; }
        #endregion

        #region "Related Objects"
        public virtual Project Project { get; set; }
        public virtual ProjectSinglePointOfReviewSchedule ProjectSinglePointOfReviewSchedule { get; set; }
        #endregion

    }

    // END - Partials
}
