/*
 * Defines a dated review schedule entry for a project. The base holds the owning ProjectId, an
 * optional schedule type lookup, a scheduled date and an optional percent complete. The derived
 * class adds audit fields, the project, the lookup, and the reviews whose optional schedule id
 * points at this entry. Like the other review entities, it is tagged under the project
 * change-tracker type.
 */
using System;
using System.Collections.Generic;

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

    public class ProjectSinglePointOfReviewScheduleBase
    {
        #region "Instance Properties"
        [Key]
        public int ProjectSinglePointOfReviewScheduleId { get; set; }
        public int ProjectId { get; set; }
        public int? SinglePointOfReviewScheduleTypeLookupId { get; set; }
        /// <summary>
        /// DataType.Date is only a date-only display hint. The DateTime value can still carry a
        /// time part.
        /// </summary>
        [Display(Name = "Schedule Date")]
        [DataType(DataType.Date)]
        public DateTime? ScheduledDate { get; set; }
        /// <summary>
        /// Nullable whole number with no range check here, so values outside 0 to 100 are not
        /// rejected by this class.
        /// </summary>
        public int? ProjectPercentComplete { get; set; }
        #endregion
    }

    // END - Classes

    // ----------------------------------------------
    // START - PARTIALS AND FACTORIES AND INHERITANCE
    // ----------------------------------------------

    [AuditLog(LogTypeEnum.ProjectSinglePointOfReviewSchedule)]
    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    public class ProjectSinglePointOfReviewSchedule : ProjectSinglePointOfReviewScheduleBase
    {
        #region "Owned Types"
        public AuditFields AuditFields { get; set; }
        #endregion

        #region "Related Objects"
        public virtual Project Project { get; set; }
        /// <summary>
        /// Holds the reviews whose ProjectSinglePointOfReviewScheduleId equals this entry's key.
        /// Reviews with no schedule id never appear here.
        /// </summary>
        public virtual ICollection<ProjectSinglePointOfReview> ProjectSinglePointOfReviews { get; set; }
        public virtual SinglePointOfReviewScheduleTypeLookup SinglePointOfReviewScheduleTypeLookup { get; set; }
        #endregion

    }

    // END - Partials
}
