/*
 * Holds one cost code's figures for a review, with estimated, change-order, projected and incurred
 * costs alongside the values a user can set. Six properties, the incurred, committed, remaining
 * and percent values and the two show flags, store through the base class's SetProperty, while
 * every other property is a plain auto-property. Equals compares only those six properties.
 * AssignFrom copies every property from another instance onto this one. The EntityChangeTracker
 * attribute tags the class with the SinglePointOfReviewCostCode object type.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MELVATIA.Common.AbstractClasses;
using MELVATIA.Common.Attributes;
using MELVATIA.Common.Enums;
using MELVATIA.Common.Interfaces;

namespace MELVATIA.Model.ZENVIVIO.SerializedObjects
{
    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.SinglePointOfReviewCostCode)]
    public class SinglePointOfReviewCostCode : NotifyPropertyChanged, IAssignable<SinglePointOfReviewCostCode>
    {
        /// <summary>
        /// Backing fields for the six properties below whose setters call SetProperty; no other
        /// property in this class has a backing field or calls it.
        /// </summary>
        private decimal? costIncurredToDate;
        private bool showOpenCommittedCosts;
        private bool showEstimatedProjectedRemainingCost;
        private decimal? openCommittedCosts;
        private decimal? estimatedProjectedRemainingCost;
        private decimal? percentRemainingToSpend;

        public bool IsLaborCostCode { get; set; }
        public int? CostCodeLookupId { get; set; }

        [Display(Name = "Cost Code")]
        public string CostCodeName { get; set; }

        [Display(Name = "Original Estimated Cost")]
        public decimal OriginalEstimatedCost { get; set; }

        [Display(Name = "Approved Change Orders")]
        public decimal ApprovedChangeOrdersEstimatedCost { get; set; }

        [Display(Name = "Pending Change Orders")]
        public decimal PendingChangeOrdersEstimatedCost { get; set; }

        [Display(Name = "Revised Estimated Cost")]
        public decimal RevisedEstimatedCost { get; set; }

        [Display(Name = "Projected Remaining Cost")]
        public decimal ProjectedRemainingCost { get; set; }

        [Display(Name = "Projected Cost at the End-of-Job")]
        public decimal ProjectedCostAtEndOfJob { get; set; }

        public string ProjectedCostAtEndOfJobFlagText { get; set; }

        [Display(Name = "Cost-based (of Projected Cost)")]
        public decimal CostBased { get; set; }

        [Display(Name = "Gain(-)/Fade(+) (of Revised Est. Cost)")]
        public decimal GainFade { get; set; }

        public decimal? PercentRemainingToSpendProjectedCostEndOfJob { get; set; }
        public decimal CostBasedProjectedCostEndOfJob { get; set; }

        /// <summary>
        /// Nullable, so null here is distinct from zero in both Equals and AssignFrom.
        /// </summary>
        [Display(Name = "Cost Incurred to-date")]
        public decimal? CostIncurredToDate
        {
            get => costIncurredToDate;
            // Passes the backing field by reference so that the base class's SetProperty can
            // assign it.
            set => SetProperty(ref costIncurredToDate, value);
        }

        [Display(Name = "Show Open Commited Costs")]
        public bool ShowOpenCommittedCosts
        {
            get => showOpenCommittedCosts;
            set => SetProperty(ref showOpenCommittedCosts, value);
        }

        /// <summary>
        /// The display name calls this an override, but the property itself is only a bool flag;
        /// the amount is held in EstimatedProjectedRemainingCost.
        /// </summary>
        [Display(Name = "Estimated Projected Remaining Cost (Override)")]
        public bool ShowEstimatedProjectedRemainingCost
        {
            get => showEstimatedProjectedRemainingCost;
            set => SetProperty(ref showEstimatedProjectedRemainingCost, value);
        }

        [Display(Name = "Open Committed Costs")]
        public decimal? OpenCommittedCosts
        {
            get => openCommittedCosts;
            set => SetProperty(ref openCommittedCosts, value);
        }

        [Display(Name = "Est. Projected Remaining Cost")]
        public decimal? EstimatedProjectedRemainingCost
        {
            get => estimatedProjectedRemainingCost;
            set => SetProperty(ref estimatedProjectedRemainingCost, value);
        }

        [Display(Name = "% Remaining to Spend")]
        public decimal? PercentRemainingToSpend
        {
            get => percentRemainingToSpend;
            set => SetProperty(ref percentRemainingToSpend, value);
        }

        /// <summary>
        /// Equality rests only on the six SetProperty-backed values; CostCodeLookupId, CostCodeName
        /// and the estimate figures are ignored, so two instances for different cost codes with the
        /// same entered values compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The pattern match returns false for any object of another type. Nullable decimals
            // compare as equal when both are null and unequal when only one is null. Decimal
            // equality compares by value, so 100m and 100.00m match.
            if (obj is SinglePointOfReviewCostCode spoCostCode)
            {
                return spoCostCode.CostIncurredToDate == CostIncurredToDate &&
                       spoCostCode.ShowOpenCommittedCosts == ShowOpenCommittedCosts &&
                       spoCostCode.ShowEstimatedProjectedRemainingCost == ShowEstimatedProjectedRemainingCost &&
                       spoCostCode.OpenCommittedCosts == OpenCommittedCosts &&
                       spoCostCode.EstimatedProjectedRemainingCost == EstimatedProjectedRemainingCost &&
                       spoCostCode.PercentRemainingToSpend == PercentRemainingToSpend;
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Copies all 20 properties in alphabetical order; the six SetProperty-backed ones are
        /// assigned through their setters, so each of them goes through SetProperty, while the rest
        /// are set directly. A null argument throws NullReferenceException at the first read,
        /// before anything is assigned.
        /// </summary>
        public List<object> AssignFrom(SinglePointOfReviewCostCode from)
        {
            ApprovedChangeOrdersEstimatedCost = from.ApprovedChangeOrdersEstimatedCost;
            CostBased = from.CostBased;
            CostBasedProjectedCostEndOfJob = from.CostBasedProjectedCostEndOfJob;
            CostCodeLookupId = from.CostCodeLookupId;
            CostCodeName = from.CostCodeName;
            // From here on, assignments run through SetProperty, so earlier plain properties
            // already hold the new values when SetProperty is called.
            CostIncurredToDate = from.CostIncurredToDate;
            EstimatedProjectedRemainingCost = from.EstimatedProjectedRemainingCost;
            GainFade = from.GainFade;
            IsLaborCostCode = from.IsLaborCostCode;
            OpenCommittedCosts = from.OpenCommittedCosts;
            OriginalEstimatedCost = from.OriginalEstimatedCost;
            PendingChangeOrdersEstimatedCost = from.PendingChangeOrdersEstimatedCost;
            PercentRemainingToSpend = from.PercentRemainingToSpend;
            PercentRemainingToSpendProjectedCostEndOfJob = from.PercentRemainingToSpendProjectedCostEndOfJob;
            ProjectedCostAtEndOfJob = from.ProjectedCostAtEndOfJob;
            ProjectedCostAtEndOfJobFlagText = from.ProjectedCostAtEndOfJobFlagText;
            ProjectedRemainingCost = from.ProjectedRemainingCost;
            RevisedEstimatedCost = from.RevisedEstimatedCost;
            ShowEstimatedProjectedRemainingCost = from.ShowEstimatedProjectedRemainingCost;
            ShowOpenCommittedCosts = from.ShowOpenCommittedCosts;
            // The method returns null on every call and builds no list.
            return null;
        }
    }
}
