/*
 * Declares the COM-visible dual interface for a whole return, with one read-write property per
 * section model, from Declaration through Taxes.
 */
using System.Runtime.InteropServices;

namespace Access.SG.GST.JsonConverter.Models
{
    [Guid("A8D95E7C-B906-4DAA-8B00-BD6B03ED8DC6"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IGstF5F8Report
    {
        /// <summary>
        /// These properties carry no DispId, so COM assigns dispatch numbers itself, and their
        /// types are the concrete section classes.
        /// </summary>
        Declaration Declaration { get; set; }

        ElectronicMktplaceOprRedlvr ElectronicMktplaceOprRedlvr { get; set; }

        FilingInfo FilingInfo { get; set; }

        IgdScheme IgdScheme { get; set; }

        Purchases Purchases { get; set; }

        Reasons Reasons { get; set; }

        RevChargeLvg RevChargeLVG { get; set; }

        Revenue Revenue { get; set; }

        Schemes Schemes { get; set; }

        SupplierOfImpLvg SupplierOfImpLVG { get; set; }

        Supplies Supplies { get; set; }

        Taxes Taxes { get; set; }
    }
}
