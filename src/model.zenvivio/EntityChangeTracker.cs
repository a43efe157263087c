/*
 * Extends the shared change-tracker record with a navigation to the Project row, joined through
 * the ProjectId key that the ForeignKey attribute names.
 */
namespace MELVATIA.Model.ZENVIVIO
{
    using System.ComponentModel.DataAnnotations.Schema;

    public class EntityChangeTracker : Common.EntityChangeTrackerBase
    {
        [ForeignKey("ProjectId")]
        public virtual Project Project { get; set; }
    }
}
