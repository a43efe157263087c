/*
 * Defines the schedule type entity: a key, a required name and a serialized data payload. The
 * derived class adds audit fields and the lookups mapped to this type, which link to it through
 * their SinglePointOfReviewScheduleTypeId. Projects and schedules point to a lookup, not to a type
 * directly.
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

    public class SinglePointOfReviewScheduleTypeBase
    {
        #region "Instance Properties"
        [Key]
        public int SinglePointOfReviewScheduleTypeId { get; set; }

        /// <summary>
        /// Validation messages fill {0} with the display name and {1} with 2000. Only validation
        /// that runs these attributes enforces the limit.
        /// </summary>
        [Required(ErrorMessage = "{0} is required.")]
        [StringLength(2000, ErrorMessage = "{0} must be < {1} characters.")]
        public string Name { get; set; }
        /// <summary>
        /// Uses the same payload type as SinglePointOfReviewScheduleTypeLookup.Data.
        /// </summary>
        public SerializedObjects.SinglePointOfReviewScheduleTypeData Data { get; set; }
        #endregion
    }

    // END - Classes

    // ----------------------------------------------
    // START - PARTIALS AND FACTORIES AND INHERITANCE
    // ----------------------------------------------

    [AuditLog(LogTypeEnum.ZENVIVIOScheduleType)]
    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    public class SinglePointOfReviewScheduleType : SinglePointOfReviewScheduleTypeBase
    {
        #region "Owned Types"
        public AuditFields AuditFields { get; set; }
        #endregion

        #region "Related Objects"
        /// <summary>
        /// Holds the lookups whose SinglePointOfReviewScheduleTypeId equals this key. Unmapped
        /// lookups never appear here.
        /// </summary>
        public virtual ICollection<SinglePointOfReviewScheduleTypeLookup> SinglePointOfReviewScheduleTypeLookups { get; set; }
        #endregion

    }

    // END - Partials
}
