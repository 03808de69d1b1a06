/*
 * Fills the form's controls from the _model field when the form loads, so _model must be non-null
 * by then. OnLoad copies header fields and binds the PartB1 collection to a grid whose columns are
 * mapped and formatted by index. It then branches on IsSales: one branch fills the sales-tax
 * fields and locks the service-tax inputs, the other does the reverse. Afterwards it hides the 18c
 * box and its label, resizes the layout to fit every grid row, and finally calls SetColorScheme.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BRIRITOR.Reports.MY.Models;
using BRIRITOR.Reports.MY.Utils;
using BRIRITOR.Reports.MY.WinView.Utils;

namespace BRIRITOR.Reports.MY.WinView
{
    public partial class SST02View : Form
    {
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event, so any Load handlers run before the controls
            // below are filled.
            base.OnLoad(e);

            // The checkbox state set here is what the branch further down tests, so IsSales
            // chooses which tax section gets filled.
            uxCheckboxSSTSales.Checked = _model.IsSales;
            // The same SSTRegNo value is shown in two separate text boxes.
            uxTextboxBusinessInfoRegistrationNumSST02.Text = _model.SSTRegNo;
            uxTextboxSSTRegNo.Text = _model.SSTRegNo;
            uxTextboxNameOfPerson.Text = _model.BusinessNameOrPerson;

            // Columns are addressed by position, so reordering the designer columns changes which
            // property each one shows; column 0 is not mapped here.
            uxDataGridDetails.DataSource = _model.PartB1;
            uxDataGridDetails.Columns[1].DataPropertyName = "Desc";
            uxDataGridDetails.Columns[2].DataPropertyName = "Code";
            uxDataGridDetails.Columns[3].DataPropertyName = "ValueofTaxableGoodsSold";
            uxDataGridDetails.Columns[4].DataPropertyName = "ValueofGoodsForOwnUsed";
            uxDataGridDetails.Columns[5].DataPropertyName = "ValueofTaxableService";

            // The thousand-separator format applies only to the three numeric columns, 3 to 5.
            uxDataGridDetails.Columns[3].DefaultCellStyle.Format = DataGridSetting.ThousandSeperator;
            uxDataGridDetails.Columns[4].DefaultCellStyle.Format = DataGridSetting.ThousandSeperator;
            uxDataGridDetails.Columns[5].DefaultCellStyle.Format = DataGridSetting.ThousandSeperator;

            // Clears the selection left after binding, so no grid cell appears selected when the
            // form opens.
            uxDataGridDetails.ClearSelection();

            // The totals use the ToAmountWithSeparatorStr extension, so they are formatted like
            // the grid amounts.
            uxTextboxValueofTaxableGoodsSold.Text = $"{_model.TotalValueofTaxableGoodsSold.ToAmountWithSeparatorStr()}";
            uxTextboxValueofGoodsForOwnUsed.Text = $"{_model.TotalValueofGoodsForOwnUsed.ToAmountWithSeparatorStr()}";
            uxTextboxValueofTaxableService.Text = $"{_model.TotalTaxableService.ToAmountWithSeparatorStr()}";
            uxTextboxNetTotal.Text = $"{_model.TotalNetTotal.ToAmountWithSeparatorStr()}";

            // The dates are formatted day first, as two-digit day and month with a four-digit
            // year, independent of culture.
            uxTextboxStartDate.Text = _model.TaxablePeriodStartDate.ToString("dd/MM/yyyy");
            uxTextboxEndDate.Text = _model.TaxablePeriodEndDate.ToString("dd/MM/yyyy");

            // Assigning Value outside MinDate..MaxDate throws, so out-of-range dates such as
            // default(DateTime) leave the picker at its own value. Because both comparisons are
            // strict, a date equal to either bound is also skipped.
            if (_model.PaymentDueDate > uxDateTimePickerPaymentDueDate.MinDate
                && _model.PaymentDueDate < uxDateTimePickerPaymentDueDate.MaxDate)
                uxDateTimePickerPaymentDueDate.Value = _model.PaymentDueDate;

            // Uses the same range guard as the payment due date.
            if (_model.DeclarationDate > uxDateTimePickerDeclarationDate.MinDate
                && _model.DeclarationDate < uxDateTimePickerDeclarationDate.MaxDate)
                uxDateTimePickerDeclarationDate.Value = _model.DeclarationDate;

            if (uxCheckboxSSTSales.Checked)
            {
                uxCheckboxSSTSales.Checked = true;


                // Sales branch: fills items 11a and 11b and makes the 11c and 11d service inputs
                // read-only.
                uxTextboxValueItems11a.Text = $"{_model.ValueItems11a.ToAmountWithSeparatorStr()}";
                uxTextboxTaxValueItems11a.Text = $"{_model.TaxValueItems11a.ToAmountWithSeparatorStr()}";
                uxTextboxValueItems11b.Text = $"{_model.ValueItems11b.ToAmountWithSeparatorStr()}";
                uxTextboxTaxValueItems11b.Text = $"{_model.TaxValueItems11b.ToAmountWithSeparatorStr()}";

                uxTextboxValueItems11c.ReadOnly = true;
                uxTextboxTaxValueItems11c.ReadOnly = true;

                uxTextboxValueItems11dQty.ReadOnly = true;
                // Removing the quantity box from the tab order makes keyboard focus skip the
                // locked field.
                uxTextboxValueItems11dQty.TabStop = false;

                uxTextboxTaxValueItems11d.ReadOnly = true;

                uxTextboxServiceTaxDeduction.ReadOnly = true;

                // These three totals are also filled in the service branch.
                uxTextboxTaxTotalValue.Text = $"{_model.TaxTotalValue.ToAmountWithSeparatorStr()}";
                uxTextboxTaxCN.Text = $"{_model.TaxCN.ToAmountWithSeparatorStr()}";
                uxTextboxTaxBadDebt.Text = $"{_model.TaxBadDebt.ToAmountWithSeparatorStr()}";

                uxTextboxSalesTaxDeduction.Text = $"{_model.SalesTaxDeduction.ToAmountWithSeparatorStr()}";
                uxTextboxAdjSalesTaxDeduction.Text = $"{_model.AdjSalesTaxDeduction.ToAmountWithSeparatorStr()}";

                uxTextboxTotalTaxPayableBeforePenaltyImposed.Text = $"{_model.TotalTaxPayableBeforePenaltyImposed.ToAmountWithSeparatorStr()}";
                uxTextboxTotalofTaxPayableInclusivePenalty.Text = $"{_model.TotalofTaxPayableInclusivePenalty.ToAmountWithSeparatorStr()}";

                // Section 17 rows are split by litre, kilogram and advol quantity, each with its
                // own sales and payable amounts.
                uxTextbox17LiterQty.Text = $"{_model.LiterQty.ToAmountWithSeparatorStr()}";
                uxTextbox17KgQty.Text = $"{_model.KgQty.ToAmountWithSeparatorStr()}";
                uxTextbox17AdvolQty.Text = $"{_model.AdvolQty.ToAmountWithSeparatorStr()}";

                uxTextbox17LiterTaxSales.Text = $"{_model.LiterTaxSales.ToAmountWithSeparatorStr()}";
                uxTextbox17KgTaxSales.Text = $"{_model.KgTaxSales.ToAmountWithSeparatorStr()}";
                uxTextbox17AdvolTaxSales.Text = $"{_model.AdvolTaxSales.ToAmountWithSeparatorStr()}";

                uxTextbox17LiterTaxPayable.Text = $"{_model.LiterTaxPayable.ToAmountWithSeparatorStr()}";
                uxTextbox17KgTaxPayable.Text = $"{_model.KgTaxPayable.ToAmountWithSeparatorStr()}";
                uxTextbox17AdvolTaxPayable.Text = $"{_model.AdvolTaxPayable.ToAmountWithSeparatorStr()}";

                uxTextbox18a.Text = $"{_model.ExemptedTax18a.ToAmountWithSeparatorStr()}";
                uxTextbox18b1.Text = $"{_model.ExemptedTax18b1.ToAmountWithSeparatorStr()}";
                uxTextbox18b2.Text = $"{_model.ExemptedTax18b2.ToAmountWithSeparatorStr()}";
                uxTextbox18b3i.Text = $"{_model.ExemptedTax18b3i.ToAmountWithSeparatorStr()}";
                uxTextbox18b3ii.Text = $"{_model.ExemptedTax18b3ii.ToAmountWithSeparatorStr()}";
                uxTextbox18b3iii.Text = $"{_model.ExemptedTax18b3iii.ToAmountWithSeparatorStr()}";
                uxTextbox18e.Text = $"{_model.ExemptedTaxT18e.ToAmountWithSeparatorStr()}";
                uxTextbox19.Text = $"{_model.ExemptedTax19.ToAmountWithSeparatorStr()}";

                uxTextbox20.Text = $"{_model.ExemptedTax20.ToAmountWithSeparatorStr()}";
                uxTextbox21.Text = $"{_model.ExemptedTax21.ToAmountWithSeparatorStr()}";

            }
            else
            {
                // Service branch: IsSales is false, so the sales checkbox stays unchecked and the
                // service checkbox is ticked instead.
                uxCheckboxSSTService.Checked = true;

                uxTextboxValueItems11c.Text = $"{_model.ValueItems11c.ToAmountWithSeparatorStr()}";
                uxTextboxTaxValueItems11c.Text = $"{_model.TaxValueItems11c.ToAmountWithSeparatorStr()}";

                // The 11d8 boxes take their values from ValueSales8 and ValuePayable8.
                uxTextboxValueItems11d8.Text = $"{_model.ValueSales8.ToAmountWithSeparatorStr()}";
                uxTextboxTaxValueItems11d8.Text = $"{_model.ValuePayable8.ToAmountWithSeparatorStr()}";
                uxTextboxTaxTotalValue.Text = $"{_model.TaxTotalValue.ToAmountWithSeparatorStr()}";
                uxTextboxTaxCN.Text = $"{_model.TaxCN.ToAmountWithSeparatorStr()}";
                uxTextboxTaxBadDebt.Text = $"{_model.TaxBadDebt.ToAmountWithSeparatorStr()}";

                // Locks the sales deduction fields and removes them from the tab order, while the
                // service deduction field is opened for input.
                uxTextboxSalesTaxDeduction.ReadOnly = true;
                uxTextboxSalesTaxDeduction.TabStop = false;
                uxTextboxAdjSalesTaxDeduction.ReadOnly = true;
                uxTextboxAdjSalesTaxDeduction.TabStop = false;

                uxTextboxServiceTaxDeduction.ReadOnly = false;
                uxTextboxServiceTaxDeduction.TabStop = true;

                uxTextboxTotalTaxPayableBeforePenaltyImposed.Text = $"{_model.TotalTaxPayableBeforePenaltyImposed.ToAmountWithSeparatorStr()}";
                uxTextboxTotalofTaxPayableInclusivePenalty.Text = $"{_model.TotalofTaxPayableInclusivePenalty.ToAmountWithSeparatorStr()}";


                // The section 17 boxes are locked and skipped by Tab in the service case.
                uxTextbox17Liter.ReadOnly = true;
                uxTextbox17Kg.ReadOnly = true;
                uxTextbox17Advol.ReadOnly = true;
                uxTextbox17Liter.TabStop = false;
                uxTextbox17Kg.TabStop = false;
                uxTextbox17Advol.TabStop = false;

                // 18c is made editable and filled here, but it is hidden again after the branch.
                uxTextbox18c.ReadOnly = false;
                uxTextbox18c.Text = $"{_model.ExemptedTaxT18c.ToAmountWithSeparatorStr()}";
                uxTextbox18c1.Text = $"{_model.ExemptedTaxT18c1.ToAmountWithSeparatorStr()}";
                uxTextbox18c2.Text = $"{_model.ExemptedTaxT18c2.ToAmountWithSeparatorStr()}";
                uxTextbox18c3.Text = $"{_model.ExemptedTaxT18c3.ToAmountWithSeparatorStr()}";

                uxTextbox18d.Text = $"{_model.ExemptedTaxT18d.ToAmountWithSeparatorStr()}";
            }

            // Runs after both branches, so 18c and label74 are hidden whatever IsSales is.
            uxTextbox18c.Visible = false;
            label74.Visible = false;

            // Runs after binding so the grid rows exist when their height is measured.
            SetDisplayAdjustment();

            SetColorScheme();
        }

        /// <summary>
        /// Grows the grid and its containers by the combined height of all bound rows so every row
        /// shows without scrolling. Each call adds that height again to the panel, the container
        /// and the total panel positions.
        /// </summary>
        private void SetDisplayAdjustment()
        {
            // DataGridViewElementStates.None matches every row, so this is the sum of all row
            // heights; for example, 6 rows of 22 px give 132.
            int gridRowHeight = uxDataGridDetails.Rows.GetRowsHeight(DataGridViewElementStates.None);
            // The grid's client height becomes the rows plus the header, for example 132 +
            // ColumnHeadersHeight.
            uxDataGridDetails.ClientSize = new Size(uxDataGridDetails.ClientSize.Width, gridRowHeight + uxDataGridDetails.ColumnHeadersHeight);
            // The enclosing panel grows by the same amount, so the larger grid is not clipped.
            uxPanelGroupPartB1.ClientSize = new Size(uxPanelGroupPartB1.ClientSize.Width, gridRowHeight + uxPanelGroupPartB1.ClientSize.Height);
            // Both total panels move down by the row height so they stay just below the grid.
            uxPanelPartB1Total.Location = new Point(uxPanelPartB1Total.Location.X, uxPanelPartB1Total.Location.Y + gridRowHeight);
            uxPanelPartB1NetTotal.Location = new Point(uxPanelPartB1NetTotal.Location.X, uxPanelPartB1NetTotal.Location.Y + gridRowHeight);
            // The outer table layout grows by the same amount so the taller panel still fits.
            uxTableLayoutPanelContainer.ClientSize = new Size(uxTableLayoutPanelContainer.ClientSize.Width, gridRowHeight + uxTableLayoutPanelContainer.ClientSize.Height);
        }
    }
}
