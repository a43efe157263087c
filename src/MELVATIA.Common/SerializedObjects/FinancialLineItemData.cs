/*
 * Contract line value that can be copied from another line. Its merge copies the type and the
 * amount over each other.
 */
using System.Collections.Generic;
using MELVATIA.Common.Enums;
using MELVATIA.Common.Interfaces;

namespace MELVATIA.Common.SerializedObjects
{
    public class FinancialLineItemData : IAssignable<FinancialLineItemData>
    {
        public FinancialsLineItemType LineItemType { get; set; }
        public decimal Amount { get; set; }

        public List<object> AssignFrom(FinancialLineItemData from)
        {
            LineItemType = from.LineItemType;
            Amount = from.Amount;
            // Returns null because a line has no child entries to hand back for reset.
            return null;
        }
    }
}
