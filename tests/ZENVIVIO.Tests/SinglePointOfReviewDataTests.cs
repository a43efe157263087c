/*
 * Exercises the review report model: how `AssignFrom` merges cost codes and contract lines, which
 * values `Equals` compares, lookup of contract lines by type, the order in which
 * `ProjectCompletion` picks its source, and how child property changes are relayed. Each test
 * builds its reports with the helpers at the bottom, so no test sees another's edits. Cost codes
 * are matched by lookup id and contract lines by line type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELVATIA.Common.Enums;
using MELVATIA.Common.SerializedObjects;
using MELVATIA.Model.ZENVIVIO.Enums;
using MELVATIA.Model.ZENVIVIO.SerializedObjects;
using Xunit;

namespace MELVATIA.Model.ZENVIVIO.Tests
{
    public class SinglePointOfReviewDataTests
    {
        [Fact]
        public void AssignFrom_UpdatesMatchedEntriesInPlace_RemovesMissingOnes_AndAddsNewOnes()
        {
            // References are taken before the merge so `Same` can later prove which entries
            // survived as the very same objects.
            var report = NewReport();
            var vendorLine = report.ContractFinancials[0];
            var pendingLine = report.ContractFinancials[1];
            var costCode1 = report.CostCodeData[0];
            var costCode2 = report.CostCodeData[1];
            var laborCostCode = report.LaborCostCodeData;
            // Before the merge the pending line is found by type, and no approved line exists yet.
            Assert.Same(pendingLine, report.PendingChangeOrderContractLineItem);
            Assert.Null(report.ApprovedChangeOrderContractLineItem);
            // Against `NewReport` this keeps cost code 1 and the vendor line, drops cost code 2
            // and the pending line, and adds cost code 3 and an approved line.
            var update = new SinglePointOfReviewData
            {
                ReportName = "Updated",
                GrossBilled = 50m,
                LaborCostCodeData = new SinglePointOfReviewCostCode { CostIncurredToDate = 9m },
                CostCodeData = new List<SinglePointOfReviewCostCode> { CostCode(1, 30m), CostCode(3, 70m) },
                ContractFinancials = new List<FinancialLineItemData> { Line(FinancialsLineItemType.VendorContract, 120m), Line(FinancialsLineItemType.ApprovedChangeOrders, 10m) }
            };

            var objectsForReset = report.AssignFrom(update);

            // The reset list holds only removed entries, with contract lines first: the pending
            // line, then cost code 2. Newly added entries are not included.
            Assert.Collection(objectsForReset, item => Assert.Same(pendingLine, item), item => Assert.Same(costCode2, item));
            Assert.Same(vendorLine, report.ContractFinancials[0]);
            // The vendor line is updated in place from 100 to 120 rather than replaced.
            Assert.Equal(120m, vendorLine.Amount);
            Assert.Equal(new[] { FinancialsLineItemType.VendorContract, FinancialsLineItemType.ApprovedChangeOrders }, report.ContractFinancials.Select(l => l.LineItemType));
            // The type lookups follow the merged list: the pending line is gone and the approved
            // line is the newly added second entry.
            Assert.Null(report.PendingChangeOrderContractLineItem);
            Assert.Same(report.ContractFinancials[1], report.ApprovedChangeOrderContractLineItem);
            Assert.Same(costCode1, report.CostCodeData[0]);
            // Cost code 1 goes from 10 to 30 in place, and id 3 is appended after it.
            Assert.Equal(30m, costCode1.CostIncurredToDate);
            Assert.Equal(new int?[] { 1, 3 }, report.CostCodeData.Select(c => c.CostCodeLookupId));
            // The labor cost code keeps its instance and takes the new value, going from 5 to 9.
            Assert.Same(laborCostCode, report.LaborCostCodeData);
            Assert.Equal(9m, laborCostCode.CostIncurredToDate);
            Assert.Equal("Updated", report.ReportName);
            Assert.Equal(50m, report.GrossBilled);
        }

        /// <summary>
        /// An update whose lists are unset empties both lists and returns every former entry.
        /// </summary>
        [Fact]
        public void AssignFrom_UpdateWithoutLists_ClearsAndReturnsAllEntries()
        {
            var report = NewReport();
            // The expected order is the two contract lines and then the two cost codes, matching
            // how the merge reports removals.
            var expected = report.ContractFinancials.Cast<object>().Concat(report.CostCodeData).ToList();
            Assert.NotNull(report.OriginalContractLineItem);

            // The update supplies only a labor cost code; both lists are left unset.
            var objectsForReset = report.AssignFrom(new SinglePointOfReviewData { LaborCostCodeData = new SinglePointOfReviewCostCode() });

            Assert.Equal(expected, objectsForReset);
            Assert.Empty(report.ContractFinancials);
            Assert.Null(report.OriginalContractLineItem);
            Assert.Empty(report.CostCodeData);
        }

        /// <summary>
        /// A report with no entries returns null instead of an empty list, and takes the update's
        /// entries.
        /// </summary>
        [Fact]
        public void AssignFrom_IntoEmptyReport_TakesEntries_AndCopiesLaborIntoItsOwnInstance()
        {
            var report = new SinglePointOfReviewData();
            var update = NewReport();

            Assert.Null(report.AssignFrom(update));
            // `FinancialLineItemData` has no `Equals` override, so this element-wise check passes
            // only if the report holds the very same line objects.
            Assert.Equal(update.ContractFinancials, report.ContractFinancials);
            Assert.Equal(update.CostCodeData, report.CostCodeData);
            // The labor cost code is copied into a separate instance; its values match but the
            // object does not.
            Assert.NotSame(update.LaborCostCodeData, report.LaborCostCodeData);
            Assert.Equal(update.LaborCostCodeData.CostIncurredToDate, report.LaborCostCodeData.CostIncurredToDate);
        }

        /// <summary>
        /// Equality covers report fields and the editable cost code values, but not the cost code
        /// name.
        /// </summary>
        [Fact]
        public void Equals_IsTrueAfterAssignFrom_AndFalseWhenAReportOrEditableCostCodeValueDiffers()
        {
            var report = NewReport();
            var update = NewReport();
            update.ReportName = "Updated";
            update.CostCodeData[0].CostIncurredToDate = 1m;
            report.AssignFrom(update);
            // After the merge the report name and cost code values match, so the reports compare
            // equal.
            Assert.True(report.Equals(update));

            update = NewReport();
            // A different status alone makes two otherwise identical reports unequal.
            update.ReportStatus = SinglePointOfReviewStatusEnum.Completed;
            Assert.False(NewReport().Equals(update));

            update = NewReport();
            update.LaborCostCodeData.ShowOpenCommittedCosts = true;
            Assert.False(NewReport().Equals(update));

            update = NewReport();
            // Going from no value to 1 counts as a difference, and so does a flag on the labor
            // cost code above.
            update.CostCodeData[1].OpenCommittedCosts = 1m;
            Assert.False(NewReport().Equals(update));

            // Resetting to null restores equality, and a renamed cost code still compares equal.
            update.CostCodeData[1].OpenCommittedCosts = null;
            update.CostCodeData[1].CostCodeName = "Renamed";
            Assert.True(NewReport().Equals(update));

            // Changing the lookup id breaks equality, because entries are paired by id.
            update.CostCodeData[1].CostCodeLookupId = 3;
            Assert.False(NewReport().Equals(update));
        }

        /// <summary>
        /// Checks that contract lines are found by their type and are looked up again when the list
        /// is replaced.
        /// </summary>
        [Fact]
        public void ContractLineItems_AreFoundByType_AndFoundAnewWhenContractFinancialsIsReplaced()
        {
            // Building the lines in reverse enum order puts `VendorContract` last, so these
            // lookups cannot depend on position.
            var report = new SinglePointOfReviewData
            {
                ContractFinancials = Enum.GetValues<FinancialsLineItemType>().Reverse().Select(t => Line(t, 1m)).ToList()
            };

            Assert.Equal(FinancialsLineItemType.VendorContract, report.OriginalContractLineItem.LineItemType);
            Assert.Equal(FinancialsLineItemType.ApprovedChangeOrders, report.ApprovedChangeOrderContractLineItem.LineItemType);
            Assert.Equal(FinancialsLineItemType.RevisedVendorContract, report.RevisedContractLineItem.LineItemType);
            Assert.Equal(FinancialsLineItemType.PendingChangeOrders, report.PendingChangeOrderContractLineItem.LineItemType);

            // Replacing the list leaves only the revised line to be found; the other three lookups
            // return null.
            report.ContractFinancials = new List<FinancialLineItemData> { Line(FinancialsLineItemType.RevisedVendorContract, 2m) };

            Assert.Null(report.OriginalContractLineItem);
            Assert.Null(report.ApprovedChangeOrderContractLineItem);
            Assert.Null(report.PendingChangeOrderContractLineItem);
            Assert.Same(report.ContractFinancials[0], report.RevisedContractLineItem);
        }

        /// <summary>
        /// Checks the order of sources for `ProjectCompletion`: a manager percent wins over
        /// `JpacComplete`, which wins over the elapsed share of the date range.
        /// </summary>
        [Fact]
        public void ProjectCompletion_TakesManagerPercent_ThenJpac_ThenDuration()
        {
            var report = new SinglePointOfReviewData { StartDate = DateTime.Today.AddDays(-5), EndDate = DateTime.Today.AddDays(4) };
            // With neither override set, a range from five days ago to four days ahead gives 50.
            Assert.Equal(50d, report.ProjectCompletion);

            report.JpacComplete = 70d;
            Assert.Equal(70d, report.ProjectCompletion);

            report.ProjectManagerPercentComplete = 80m;
            // The decimal manager value of 80 wins over the JPAC value of 70 and comes back as a
            // double.
            Assert.Equal(80d, report.ProjectCompletion);

            // A range that has not started gives 0, and one that has already ended gives 100.
            Assert.Equal(0d, new SinglePointOfReviewData { StartDate = DateTime.Today.AddDays(1), EndDate = DateTime.Today.AddDays(9) }.ProjectCompletion);
            Assert.Equal(100d, new SinglePointOfReviewData { StartDate = DateTime.Today.AddDays(-9), EndDate = DateTime.Today.AddDays(-1) }.ProjectCompletion);
        }

        /// <summary>
        /// Checks that each real change raises the event once, and that cost code changes reach the
        /// report only between setup and removal.
        /// </summary>
        [Fact]
        public void PropertyChanged_IsRaisedOncePerChange_AndRelayedFromCostCodesOnlyWhileSetUp()
        {
            var report = NewReport();
            var raised = new List<string>();
            report.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            report.GrossBilled = 10m;
            // Setting the same value again raises nothing, and the cost code edit made before
            // setup is not relayed.
            report.GrossBilled = 10m;
            report.CostCodeData[0].OpenCommittedCosts = 4m;
            Assert.Equal(new[] { "GrossBilled" }, raised);

            report.SetupPropertyChangeEvents();
            report.CostCodeData[0].OpenCommittedCosts = 5m;
            report.LaborCostCodeData.PercentRemainingToSpend = 5m;
            // Relayed child events keep the child's own property name, with no prefix.
            Assert.Equal(new[] { "GrossBilled", "OpenCommittedCosts", "PercentRemainingToSpend" }, raised);

            report.RemoveChildPropetyChangeEvents();
            report.CostCodeData[0].OpenCommittedCosts = 6m;
            report.LaborCostCodeData.PercentRemainingToSpend = 6m;
            // After removal, edits to both the list entries and the labor cost code leave the
            // count at 3.
            Assert.Equal(3, raised.Count);
        }

        /// <summary>
        /// Fresh report with one labor cost code, cost codes 1 and 2, and vendor and pending lines
        /// worth 100 and 5.
        /// </summary>
        private static SinglePointOfReviewData NewReport()
        {
            return new SinglePointOfReviewData
            {
                ReportName = "Report",
                LaborCostCodeData = new SinglePointOfReviewCostCode { IsLaborCostCode = true, CostIncurredToDate = 5m },
                CostCodeData = new List<SinglePointOfReviewCostCode> { CostCode(1, 10m), CostCode(2, 20m) },
                ContractFinancials = new List<FinancialLineItemData> { Line(FinancialsLineItemType.VendorContract, 100m), Line(FinancialsLineItemType.PendingChangeOrders, 5m) }
            };
        }

        private static SinglePointOfReviewCostCode CostCode(int costCodeLookupId, decimal costIncurredToDate)
        {
            // The name is built from the id, so id 1 becomes "Cost code 1".
            return new SinglePointOfReviewCostCode { CostCodeLookupId = costCodeLookupId, CostCodeName = $"Cost code {costCodeLookupId}", CostIncurredToDate = costIncurredToDate };
        }

        private static FinancialLineItemData Line(FinancialsLineItemType lineItemType, decimal amount)
        {
            return new FinancialLineItemData { LineItemType = lineItemType, Amount = amount };
        }
    }
}
