/*
 * Defines the project entity in two layers. The base class holds the scalar columns. The derived
 * class adds audit fields and navigation properties, and is tagged for project change tracking and
 * project audit logging. A project owns many review schedules and can point to one schedule type
 * lookup through SinglePointOfReviewScheduleTypeLookupId. Its reviews are not reached directly:
 * they link back through ProjectId and, optionally, a schedule.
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

    public class ProjectBase
    {
        #region "Instance Properties"
        /// <summary>
        /// The database never generates this key, so callers must set ProjectId before inserting.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ProjectId { get; set; }
        public int CompanyId { get; set; }
        public int SubsidiaryId { get; set; }
        public int DivisionId { get; set; }
        public ProjectStatusTypeEnum ProjectStatusTypeId { get; set; }

        [Display(Name = "Schedule Audits?")]
        public bool UseZENVIVIO { get; set; }

        /// <summary>
        /// Nullable. Null leaves the SinglePointOfReviewScheduleTypeLookup navigation below unset.
        /// </summary>
        [Display(Name = "Single Point of Review Schedule Type")]
        public int? SinglePointOfReviewScheduleTypeLookupId { get; set; }
        #endregion
    }

    // END - Classes

    // ----------------------------------------------
    // START - PARTIALS AND FACTORIES AND INHERITANCE
    // ----------------------------------------------

    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    [AuditLog(LogTypeEnum.Project)]
    public class Project : ProjectBase
    {
        #region "Owned Types"
        public AuditFields AuditFields { get; set; }
        #endregion

        #region "Related Objects"
        public virtual ICollection<ProjectSinglePointOfReviewSchedule> ProjectSinglePointOfReviewSchedules { get; set; }
        public virtual SinglePointOfReviewScheduleTypeLookup SinglePointOfReviewScheduleTypeLookup { get; set; }
        #endregion

    }

    // END - Partials
}
