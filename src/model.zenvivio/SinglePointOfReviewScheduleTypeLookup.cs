/*
 * Defines a named schedule type lookup, optionally tied to a company and mapped to one schedule
 * type. Projects and review schedules reference this lookup by its key. The Projects collection
 * gathers the projects that point to it. Like the type, it carries its own serialized data payload
 * along with audit fields.
 */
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

    public class SinglePointOfReviewScheduleTypeLookupBase
    {
        #region "Instance Properties"
        [Key]
        public int SinglePointOfReviewScheduleTypeLookupId { get; set; }
        /// <summary>
        /// Unlike the schedule type's Name, this name is not Required, so it may be null.
        /// </summary>
        [StringLength(2000, ErrorMessage = "{0} must be < {1} characters.")]
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so a lookup need not carry a company.
        /// </summary>
        public int? CompanyId { get; set; }
        /// <summary>
        /// Null leaves the lookup unmapped, and the SinglePointOfReviewScheduleType navigation is
        /// then null.
        /// </summary>
        [Display(Name = "Mapped To")]
        public int? SinglePointOfReviewScheduleTypeId { get; set; }
        public SerializedObjects.SinglePointOfReviewScheduleTypeData Data { get; set; }
        #endregion
    }

    // END - Classes

    // ----------------------------------------------
    // START - PARTIALS AND FACTORIES AND INHERITANCE
    // ----------------------------------------------

    [AuditLog(LogTypeEnum.ZENVIVIOScheduleTypeLookup)]
    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    public class SinglePointOfReviewScheduleTypeLookup : SinglePointOfReviewScheduleTypeLookupBase
    {
        #region "Owned Types"
        public AuditFields AuditFields { get; set; }
        #endregion

        #region "Related Objects"
        /// <summary>
        /// Holds the projects whose SinglePointOfReviewScheduleTypeLookupId equals this key.
        /// </summary>
        public virtual ICollection<Project> Projects { get; set; }
        public virtual SinglePointOfReviewScheduleType SinglePointOfReviewScheduleType { get; set; }
        #endregion

    }

    // END - Partials
}
