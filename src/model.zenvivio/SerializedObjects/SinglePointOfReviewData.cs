/*
 * Holds one report snapshot for a project: billing figures, data dates, completion inputs,
 * contract financial line items and cost code data. Four line-item properties lazily cache the
 * first ContractFinancials entry of each type. Both the ContractFinancials setter and AssignFrom
 * clear those caches. Completion prefers the PM percent, then the JPAC value, then a value derived
 * from the dates. AssignFrom merges another snapshot into this instance in place and returns the
 * child objects it dropped. SetupPropertyChangeEvents and RemoveChildPropetyChangeEvents attach
 * and detach forwarding of child PropertyChanged events, and must be called as a matched pair
 * around any change of children.
 */
namespace MELVATIA.Model.ZENVIVIO.SerializedObjects
{
    using MELVATIA.Common.Attributes;
    using MELVATIA.Common.Enums;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;

    [EntityChangeTracker(EntityChangeTrackerObjectTypeEnum.Project)]
    public class SinglePointOfReviewData : MELVATIA.Common.AbstractClasses.NotifyPropertyChanged, MELVATIA.Common.Interfaces.IAssignable<SinglePointOfReviewData>
    {
        #region "Fields"
        /// <summary>
        /// Caches for the four line-item properties. Null means either not looked up yet or not
        /// found, so a missing type is searched for again on every read.
        /// </summary>
        private Common.SerializedObjects.FinancialLineItemData originalContractLineItem = null;
        private Common.SerializedObjects.FinancialLineItemData approvedChangeOrderContractLineItem = null;
        private Common.SerializedObjects.FinancialLineItemData revisedContractLineItem = null;
        private Common.SerializedObjects.FinancialLineItemData pendingChangeOrderContractLineItem = null;

        /// <summary>
        /// Backing fields for the four properties that go through SetProperty and so raise change
        /// notifications. The other properties are plain auto-properties and raise nothing when
        /// set.
        /// </summary>
        private decimal? grossBilled = null;
        private decimal? retentionPercent = null;
        private decimal? collected = null;
        private decimal? projectManagerPercentComplete = null;

        /// <summary>
        /// Backing list for ContractFinancials. Replacing it through the setter resets the
        /// line-item caches above.
        /// </summary>
        private List<MELVATIA.Common.SerializedObjects.FinancialLineItemData> contractFinancials = null;
        #endregion

        #region "Properties"
        [Display(Name = "Report Name"), Required(ErrorMessage = "{0} is required.")]
        public string ReportName { get; set; }

        [Display(Name = "Report Status")]
        public Enums.SinglePointOfReviewStatusEnum ReportStatus { get; set; }

        [Display(Name = "MELVATIA Construction® Data Date")]
        public DateTimeOffset? MELVATIADateTime { get; set; }

        [Display(Name = "Change Log Data Date")]
        public DateTimeOffset? ChangeLogDateTime { get; set; }

        [Display(Name = "JPAC® Data Date")]
        public DateTime? JPACLastUpdatedDateTime { get; set; }

        public double? JpacComplete { get; set; }

        public decimal? JpacEndOfJobProjectedLaborCostGainFadeFromOriginalEstimate { get; set; }

        [Display(Name = "Project Number")]
        public string ProjectNumber { get; set; }

        [Display(Name = "Project Name")]
        public string ProjectName { get; set; }

        /// <summary>
        /// The ??= caches the first VendorContract entry. A null list, or no matching entry,
        /// returns null and is searched again on the next read. Adding to or removing from the list
        /// in place does not reset the cache; only the ContractFinancials setter and AssignFrom do.
        /// </summary>
        public Common.SerializedObjects.FinancialLineItemData OriginalContractLineItem => originalContractLineItem ??= ContractFinancials?.FirstOrDefault(w => w.LineItemType == FinancialsLineItemType.VendorContract);

        public Common.SerializedObjects.FinancialLineItemData ApprovedChangeOrderContractLineItem => approvedChangeOrderContractLineItem ??= ContractFinancials?.FirstOrDefault(w => w.LineItemType == FinancialsLineItemType.ApprovedChangeOrders);

        public Common.SerializedObjects.FinancialLineItemData RevisedContractLineItem => revisedContractLineItem ??= ContractFinancials?.FirstOrDefault(w => w.LineItemType == FinancialsLineItemType.RevisedVendorContract);

        public Common.SerializedObjects.FinancialLineItemData PendingChangeOrderContractLineItem => pendingChangeOrderContractLineItem ??= ContractFinancials?.FirstOrDefault(w => w.LineItemType == FinancialsLineItemType.PendingChangeOrders);

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        [Display(Name = "Net Billed")]
        public decimal NetBilled { get; set; }

        [Display(Name = "Cost Incurred to-date")]
        public decimal CostIncurredToDate { get; set; }

        [Display(Name = "Over(+)/Under(-) Billings")]
        public decimal OverUnderBillings { get; set; }

        /// <summary>
        /// The name string passed to SetProperty must match the property name, so that listeners
        /// see the change under the right name.
        /// </summary>
        [Display(Name = "Gross Billed")]
        public decimal? GrossBilled
        {
            get
            {
                return this.grossBilled;
            }
            set
            {
                this.SetProperty(ref this.grossBilled, value, "GrossBilled");
            }
        }

        [Display(Name = "Retention")]
        public decimal? RetentionPercent
        {
            get
            {
                return this.retentionPercent;
            }
            set
            {
                this.SetProperty(ref this.retentionPercent, value, "RetentionPercent");
            }
        }

        public decimal? Collected
        {
            get
            {
                return this.collected;
            }
            set
            {
                this.SetProperty(ref this.collected, value, "Collected");
            }
        }

        [Display(Name = "PM % Complete")]
        public decimal? ProjectManagerPercentComplete
        {
            get
            {
                return this.projectManagerPercentComplete;
            }
            set
            {
                this.SetProperty(ref this.projectManagerPercentComplete, value, "ProjectManagerPercentComplete");
            }
        }

        /// <summary>
        /// Returns 0 before StartDate and 100 after EndDate. Between them it returns elapsed days
        /// from StartDate as a share of DurationInDays. DateTime.Today is the local date at
        /// midnight, so a time part on StartDate makes the elapsed days fractional.
        /// </summary>
        [Display(Name = "Project Completion (Duration Based)")]
        public double ProjectCompletionDurationBased
        {
            get
            {
                if (DateTime.Today < this.StartDate)
                {
                    return 0;
                }
                else if (DateTime.Today > this.EndDate)
                {
                    return 100;
                }
                else
                {
                    // Example: EndDate is nine days after StartDate, so DurationInDays is 10. Five
                    // days in gives 5 / 10 * 100 = 50. On EndDate itself the value is 90; it
                    // reaches 100 only on the day after EndDate.
                    return (DateTime.Today - this.StartDate).TotalDays / DurationInDays * 100;
                }
            }
        }

        /// <summary>
        /// Assigning a new list, including null, resets all four line-item caches so that they are
        /// looked up again. Changing the existing list in place does not reset them.
        /// </summary>
        public List<Common.SerializedObjects.FinancialLineItemData> ContractFinancials
        {
            get
            {
                return this.contractFinancials;
            }
            set
            {
                this.contractFinancials = value;

                this.originalContractLineItem = null;
                this.approvedChangeOrderContractLineItem = null;
                this.revisedContractLineItem = null;
                this.pendingChangeOrderContractLineItem = null;
            }
        }

        /// <summary>
        /// Picks the first available source, in order: PM percent, then JPAC complete, then the
        /// duration-based value. Only HasValue is checked, so a PM value of 0 still wins over a
        /// JPAC value.
        /// </summary>
        [Display(Name = "Project Completion")]
        public double ProjectCompletion
        {
            get
            {
                if (ProjectManagerPercentComplete.HasValue)
                {
                    return (double)ProjectManagerPercentComplete.Value;
                }
                else if (JpacComplete.HasValue)
                {
                    return JpacComplete.Value;
                }
                else
                {
                    return ProjectCompletionDurationBased;
                }
            }
        }

        /// <summary>
        /// Counts both ends, so the same start and end day gives 1. TimeSpan.Days takes whole days
        /// only, so a time difference of less than a day is dropped.
        /// </summary>
        public int DurationInDays => (EndDate - StartDate).Days + 1;
        public SinglePointOfReviewCostCode LaborCostCodeData { get; set; }
        public List<SinglePointOfReviewCostCode> CostCodeData { get; set; }

        [Display(Name = "Original Estimated Cost")]
        public decimal TotalOriginalEstimatedCost { get; set; }

        [Display(Name = "Projected Cost at End-of-Job")]
        public decimal TotalProjectedCostAtEndOfJob { get; set; }

        [Display(Name = "Original Estimated Profit")]
        public decimal TotalOriginalEstimatedProfit { get; set; }

        [Display(Name = "Projected Final Profit at End-of-Job")]
        public decimal TotalApprovedChangeOrdersEstimatedCost { get; set; }

        [Display(Name = "Projected Gross Margin %")]
        public decimal? ProjectedGrossMarginPercent { get; set; }



        #endregion

        #region Methods

        /// <summary>
        /// Equality covers only the labor cost code, the other cost codes, the report name and
        /// status, the three notifying money values, and the three data dates. Contract financials,
        /// StartDate and EndDate, NetBilled, the totals, completion values and the project number
        /// and name are not compared. Two snapshots that differ only in those fields are therefore
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var sprd = obj as SinglePointOfReviewData;

            if (sprd != null)
            {
                bool laborCCEquals = LaborCostCodesAreEqual(sprd.LaborCostCodeData);
                bool otherCCEquals = OtherCostCodesAreEqual(sprd.CostCodeData);

                bool reportValuesAreEqual = sprd.ReportName == this.ReportName
                    && sprd.ReportStatus == this.ReportStatus
                    && sprd.GrossBilled == this.GrossBilled
                    && sprd.RetentionPercent == this.RetentionPercent
                    && sprd.Collected == this.Collected
                    && sprd.JPACLastUpdatedDateTime == this.JPACLastUpdatedDateTime
                    && sprd.MELVATIADateTime == this.MELVATIADateTime
                    && sprd.ChangeLogDateTime == this.ChangeLogDateTime;

                return (laborCCEquals && otherCCEquals && reportValuesAreEqual);
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Both null counts as equal, and only this side null counts as unequal. When this side is
        /// set, SinglePointOfReviewCostCode.Equals decides, and it may receive a null argument.
        /// </summary>
        public bool LaborCostCodesAreEqual(SinglePointOfReviewCostCode costCode)
        {
            if (this.LaborCostCodeData == null && costCode == null)
                return true;
            else if (this.LaborCostCodeData == null && costCode != null)
                return false;

            return this.LaborCostCodeData.Equals(costCode);
        }

        /// <summary>
        /// Matches the lists by CostCodeLookupId, not by position. Counts must match, every local
        /// id must appear in the other list, and each joined pair must be equal. Example: local ids
        /// 1 and 2 against other ids 2 and 1, with equal items, return true. Local ids 1 and 2
        /// against other ids 1 and 3 fail at the Any check.
        /// </summary>
        private bool OtherCostCodesAreEqual(List<SinglePointOfReviewCostCode> costCodeList)
        {
            if (CostCodeData == null && costCodeList == null)
                return true;
            else if (CostCodeData == null && costCodeList != null)
                return false;
            else if (CostCodeData != null && costCodeList == null)
                return false;
            else if (CostCodeData.Count != costCodeList.Count)
                return false;
            else if (CostCodeData.Any(ccd => !costCodeList.Any(ccl => ccl.CostCodeLookupId == ccd.CostCodeLookupId)))
                return false;

            foreach (var x in CostCodeData.Join(costCodeList, ccd => ccd.CostCodeLookupId, ccl => ccl.CostCodeLookupId, (ccd, ccl) => new { ccd, ccl }))
            {
                if (!x.ccd.Equals(x.ccl))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Hooks only the children present now. Children assigned later, including cost codes that
        /// AssignFrom appends, are not forwarded until this is called again. Calling it twice
        /// without removing first subscribes twice, so each change is raised twice.
        /// </summary>
        public void SetupPropertyChangeEvents()
        {
            if (LaborCostCodeData != null)
                LaborCostCodeData.PropertyChanged += ChildObject_PropertyChanged;

            if (CostCodeData != null)
            {
                foreach (var costCodeData in CostCodeData)
                {
                    costCodeData.PropertyChanged += ChildObject_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Must run against the same child instances that were hooked. If LaborCostCodeData or
        /// CostCodeData is replaced first, the old handlers stay attached to the old children.
        /// </summary>
        public void RemoveChildPropetyChangeEvents()
        {
            if (LaborCostCodeData != null)
                LaborCostCodeData.PropertyChanged -= ChildObject_PropertyChanged;

            if (CostCodeData != null)
            {
                foreach (var costCodeData in CostCodeData)
                {
                    costCodeData.PropertyChanged -= ChildObject_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Re-raises the child's property name on this object, so a change inside any cost code
        /// looks to listeners like a change of this snapshot under that child's property name.
        /// </summary>
        private void ChildObject_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChange(e.PropertyName);
        }

        /// <summary>
        /// Copies fromSPRD into this instance while keeping the existing child objects where keys
        /// match, so their identity and event subscriptions survive. Returns every child removed
        /// from ContractFinancials or CostCodeData, or null when none were removed. fromSPRD is
        /// dereferenced at once, so it must not be null.
        /// </summary>
        public List<object> AssignFrom(SinglePointOfReviewData fromSPRD)
        {
            List<object> objectsForReset = null;

            this.ChangeLogDateTime = fromSPRD.ChangeLogDateTime;
            this.Collected = fromSPRD.Collected;
            
            // A null source list empties the local list rather than setting it to null, and hands
            // every removed item back for reset.
            if (fromSPRD.ContractFinancials == null)
            {
                if (this.ContractFinancials != null && this.ContractFinancials.Count > 0)
                {
                    foreach (var data in this.ContractFinancials)
                    {
                        if (objectsForReset == null)
                            objectsForReset = new List<object>();

                        objectsForReset.Add(data);
                    }

                    this.ContractFinancials.Clear();
                }
            }
            else
            {
                // Creating the list through the property also resets the line-item caches.
                if (this.ContractFinancials == null)
                    this.ContractFinancials = new List<Common.SerializedObjects.FinancialLineItemData>();

                // Walks backward so that RemoveAt does not shift the items still to be visited.
                // Each local item is matched to the first source item with the same LineItemType.
                // Unmatched items are removed and returned; matched ones copy values in place.
                for (int i = this.ContractFinancials.Count - 1; i >= 0; i--)
                {
                    var fromItem = fromSPRD.ContractFinancials.FirstOrDefault(w => this.ContractFinancials[i].LineItemType == w.LineItemType);

                    if (fromItem == null)
                    {
                        if (objectsForReset == null)
                            objectsForReset = new List<object>();

                        objectsForReset.Add(this.ContractFinancials[i]);
                        this.ContractFinancials.RemoveAt(i);
                    }
                    else
                    {
                        this.ContractFinancials[i].AssignFrom(fromItem);
                    }
                }

                // Appends source items whose type is not already present, by reference, so they
                // are shared with fromSPRD. ExceptBy yields at most one item per type. Example:
                // local VendorContract and PendingChangeOrders, with source VendorContract and
                // ApprovedChangeOrders, end as an updated VendorContract plus an added
                // ApprovedChangeOrders, and PendingChangeOrders is returned.
                foreach (var fromItem in fromSPRD.ContractFinancials.ExceptBy(ContractFinancials.Select(s => s.LineItemType), k => k.LineItemType))
                {
                    this.ContractFinancials.Add(fromItem);
                }
            }

            // Items removed or changed in place above would otherwise leave the caches pointing at
            // stale entries, because only the setter resets them.
            this.originalContractLineItem = null;
            this.approvedChangeOrderContractLineItem = null;
            this.revisedContractLineItem = null;
            this.pendingChangeOrderContractLineItem = null;

            // Same merge as the contract financials, keyed by CostCodeLookupId. Appended cost
            // codes are not hooked for change forwarding until SetupPropertyChangeEvents runs
            // again.
            if (fromSPRD.CostCodeData == null)
            {
                if (this.CostCodeData != null && this.CostCodeData.Count > 0)
                {
                    foreach (var data in this.CostCodeData)
                    {
                        if (objectsForReset == null)
                            objectsForReset = new List<object>();

                        objectsForReset.Add(data);
                    }

                    this.CostCodeData.Clear();
                }
            }
            else
            {
                if (this.CostCodeData == null)
                    this.CostCodeData = new List<SinglePointOfReviewCostCode>();

                for (int i = this.CostCodeData.Count - 1; i >= 0; i--)
                {
                    var fromItem = fromSPRD.CostCodeData.FirstOrDefault(w => this.CostCodeData[i].CostCodeLookupId == w.CostCodeLookupId);

                    if (fromItem == null)
                    {
                        if (objectsForReset == null)
                            objectsForReset = new List<object>();

                        objectsForReset.Add(this.CostCodeData[i]);
                        this.CostCodeData.RemoveAt(i);
                    }
                    else
                    {
                        this.CostCodeData[i].AssignFrom(fromItem);
                    }
                }

                foreach (var fromItem in fromSPRD.CostCodeData.ExceptBy(CostCodeData.Select(s => s.CostCodeLookupId), k => k.CostCodeLookupId))
                {
                    this.CostCodeData.Add(fromItem);
                }
            }

            this.CostIncurredToDate = fromSPRD.CostIncurredToDate;
            this.MELVATIADateTime = fromSPRD.MELVATIADateTime;
            this.EndDate = fromSPRD.EndDate;
            // GrossBilled, RetentionPercent, Collected and ProjectManagerPercentComplete go
            // through their SetProperty setters, so copying them here raises change notifications.
            this.GrossBilled = fromSPRD.GrossBilled;
            this.JpacComplete = fromSPRD.JpacComplete;
            this.JpacEndOfJobProjectedLaborCostGainFadeFromOriginalEstimate = fromSPRD.JpacEndOfJobProjectedLaborCostGainFadeFromOriginalEstimate;
            this.JPACLastUpdatedDateTime = fromSPRD.JPACLastUpdatedDateTime;

            // Always leaves LaborCostCodeData non-null, even when the source has none. How a null
            // source is copied is up to SinglePointOfReviewCostCode.AssignFrom.
            if (this.LaborCostCodeData == null)
                this.LaborCostCodeData = new SinglePointOfReviewCostCode();

            this.LaborCostCodeData.AssignFrom(fromSPRD.LaborCostCodeData);

            this.NetBilled = fromSPRD.NetBilled;
            this.OverUnderBillings = fromSPRD.OverUnderBillings;
            this.ProjectedGrossMarginPercent = fromSPRD.ProjectedGrossMarginPercent;
            this.ProjectManagerPercentComplete = fromSPRD.ProjectManagerPercentComplete;
            this.ProjectName = fromSPRD.ProjectName;
            this.ProjectNumber = fromSPRD.ProjectNumber;
            this.ReportName = fromSPRD.ReportName;
            this.ReportStatus = fromSPRD.ReportStatus;
            this.RetentionPercent = fromSPRD.RetentionPercent;
            this.StartDate = fromSPRD.StartDate;

            this.TotalApprovedChangeOrdersEstimatedCost = fromSPRD.TotalApprovedChangeOrdersEstimatedCost;
            this.TotalOriginalEstimatedCost = fromSPRD.TotalOriginalEstimatedCost;
            this.TotalOriginalEstimatedProfit = fromSPRD.TotalOriginalEstimatedProfit;
            this.TotalProjectedCostAtEndOfJob = fromSPRD.TotalProjectedCostAtEndOfJob;

            // Null means nothing was removed, so callers must check for null before iterating.
            return objectsForReset;
        }

        #endregion
    }
}
