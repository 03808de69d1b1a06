/*
 * Distinguishes local purchases from imports; numbering starts at one, so zero names neither.
 */
namespace BRIRITOR.Reports.MY.Models
{
    public enum PurchaseTypeEnum
    {
        Local = 1,
        Import = 2,
    }
}
