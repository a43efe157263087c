/*
 * Runs a sample report through the model end to end and prints what happens. It builds a report,
 * subscribes to `PropertyChanged`, edits a value and prints the completion and the original
 * contract amount. It then builds a second report with one cost code and one contract line
 * removed, merges it in with `AssignFrom`, and prints each entry the merge hands back for reset.
 * Last, it checks equality and runs data-annotation validation on an unnamed report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MELVATIA.Common.Enums;
using MELVATIA.Common.SerializedObjects;
using MELVATIA.Model.ZENVIVIO.Enums;
using MELVATIA.Model.ZENVIVIO.SerializedObjects;

namespace MELVATIA.Model.ZENVIVIO.Example
{
    public static class Program
    {
        public static void Main()
        {
            var report = NewReport("March review", 100000m);
            // The test suite shows that edits to cost codes inside the report are relayed to the
            // report's own `PropertyChanged` only after this call, so it must come before the
            // edits below.
            report.SetupPropertyChangeEvents();
            report.PropertyChanged += (sender, e) => Console.WriteLine($"PropertyChanged: {e.PropertyName}");

            // Only a changed value raises the event; assigning the same amount again would print
            // nothing.
            report.GrossBilled = 25000m;
            report.CostCodeData[0].CostIncurredToDate = 4200m;

            Console.WriteLine($"ProjectCompletion: {report.ProjectCompletion:0.##}");
            Console.WriteLine($"Original contract: {report.OriginalContractLineItem.Amount}");

            var update = NewReport("March review", 110000m);
            update.ReportStatus = SinglePointOfReviewStatusEnum.Completed;
            // Dropping the second cost code (id 2) and the `PendingChangeOrders` line from the
            // update makes the merge remove those entries from `report` and return them in the
            // reset list.
            update.CostCodeData.RemoveAt(1);
            update.ContractFinancials.RemoveAt(1);

            // Matched entries are updated in place, so `report` keeps its own cost code and
            // contract line objects.
            var objectsForReset = report.AssignFrom(update);
            foreach (var item in objectsForReset)
            {
                Console.WriteLine($"For reset: {Describe(item)}");
            }

            // The `VendorContract` line was matched by its type and updated in place, so this
            // prints the update's 110000.
            Console.WriteLine($"Original contract after update: {report.OriginalContractLineItem.Amount}");
            Console.WriteLine($"Equal after update: {report.Equals(update)}");

            var unnamed = NewReport(null, 0m);
            var results = new List<ValidationResult>();
            // Passing `true` checks every annotated property; with `false` only `[Required]`
            // attributes would be checked.
            Validator.TryValidateObject(unnamed, new ValidationContext(unnamed), results, true);
            foreach (var result in results)
            {
                Console.WriteLine($"Validation: {result.ErrorMessage}");
            }
        }

        /// <summary>
        /// Each call returns fresh lists and objects, so changes to one report never reach the
        /// other.
        /// </summary>
        private static SinglePointOfReviewData NewReport(string reportName, decimal contractAmount)
        {
            return new SinglePointOfReviewData
            {
                ReportName = reportName,
                StartDate = DateTime.Today.AddDays(-30),
                EndDate = DateTime.Today.AddDays(89),
                LaborCostCodeData = new SinglePointOfReviewCostCode { IsLaborCostCode = true, CostCodeName = "Labor", CostIncurredToDate = 12000m },
                CostCodeData = new List<SinglePointOfReviewCostCode>
                {
                    new SinglePointOfReviewCostCode { CostCodeLookupId = 1, CostCodeName = "Concrete", CostIncurredToDate = 3000m },
                    new SinglePointOfReviewCostCode { CostCodeLookupId = 2, CostCodeName = "Steel", CostIncurredToDate = 1500m }
                },
                ContractFinancials = new List<FinancialLineItemData>
                {
                    new FinancialLineItemData { LineItemType = FinancialsLineItemType.VendorContract, Amount = contractAmount },
                    new FinancialLineItemData { LineItemType = FinancialsLineItemType.PendingChangeOrders, Amount = 5000m }
                }
            };
        }

        /// <summary>
        /// Unknown types fall back to `ToString`, so a null item would throw here.
        /// </summary>
        private static string Describe(object item)
        {
            return item switch
            {
                SinglePointOfReviewCostCode costCode => $"cost code {costCode.CostCodeLookupId} {costCode.CostCodeName}",
                FinancialLineItemData line => $"contract line {line.LineItemType} {line.Amount}",
                _ => item.ToString()
            };
        }
    }
}
