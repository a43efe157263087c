/*
 * Contract line kinds; the tests look up each kind through its own report property.
 */
namespace MELVATIA.Common.Enums
{
    public enum FinancialsLineItemType
    {
        VendorContract,
        ApprovedChangeOrders,
        RevisedVendorContract,
        PendingChangeOrders
    }
}
