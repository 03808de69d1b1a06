/*
 * Handlers run when the form's textboxes lose focus. Each one trims the box's text, parses it as a
 * decimal and writes the result to a matching form property. When the text does not parse, it
 * writes zero instead, so a blank or malformed entry is stored as 0 rather than left as it was.
 * The shared _model.IsSales flag decides which handlers act: the boxes named 17 are read only in
 * sales mode, the 11d quantity and service tax deduction only outside it, and the penalty, bad
 * debt and 18c boxes in either mode. Dispose releases the designer's components.
 */
using System;
using System.Windows.Forms;
using BRIRITOR.Reports.MY.Models;

namespace BRIRITOR.Reports.MY.WinView
{
    public partial class SST02View : Form
    {
        /// <summary>
        /// Outside sales mode the early return leaves KgTaxSales holding whatever value it already
        /// had.
        /// </summary>
        private void uxTextbox17KgTaxSales_Leave(object sender, EventArgs e)
        {
            // The starting value does not matter, because TryParse always assigns its out
            // argument, setting it to zero on failure.
            decimal value = new decimal();

            if (!_model.IsSales)
                return;

            // TryParse uses the current culture, so " 12.5 " trims to "12.5" and gives 12.5, while
            // "abc" or an empty box fails and gives 0.
            if(decimal.TryParse(uxTextbox17KgTaxSales.Text.Trim(), out value))
            {
                KgTaxSales = value;
            }
            else
            {
                KgTaxSales = decimal.Zero;
            }
        }

        private void uxTextbox17KgTaxPayable_Leave(object sender, EventArgs e)
        {
            decimal value = new decimal();

            if (!_model.IsSales)
                return;

            if(decimal.TryParse(uxTextbox17KgTaxPayable.Text.Trim(), out value))
            {
                KgTaxPayable = value;
            }
            else
            {
                KgTaxPayable = decimal.Zero;
            }
        }

        /// <summary>
        /// This follows the same sales-only pattern, so clearing the box sets AdvolRate to 0.
        /// </summary>
        private void uxTextbox17Advol_Leave(object sender, EventArgs e)
        {
            decimal value = new decimal();

            if (!_model.IsSales)
                return;

            if (decimal.TryParse(uxTextbox17Advol.Text.Trim(), out value))
            {
                AdvolRate = value;
            }
            else
            {
                AdvolRate = decimal.Zero;
            }
        }

        private void uxTextbox17AdvolQty_Leave(object sender, EventArgs e)
        {
            decimal value = new decimal();

            if (!_model.IsSales)
                return;

            if(decimal.TryParse(uxTextbox17AdvolQty.Text.Trim(), out value))
            {
                AdvolQty = value;
            }
            else
            {
                AdvolQty = decimal.Zero;
            }
        }

        private void uxTextbox17AdvolTaxSales_Leave(object sender, EventArgs e)
        {
            decimal value = new decimal();

            if (!_model.IsSales)
                return;

            if(decimal.TryParse(uxTextbox17AdvolTaxSales.Text.Trim(), out value))
            {
                AdvolTaxSales = value;
            }
            else
            {
                AdvolTaxSales = decimal.Zero;
            }
        }

        private void uxTextbox17AdvolTaxPayable_Leave(object sender, EventArgs e)
        {
            decimal value = new decimal();

            if (!_model.IsSales)
                return;

            if(decimal.TryParse(uxTextbox17AdvolTaxPayable.Text.Trim(), out value))
            {
                AdvolTaxPayable = value;
            }
            else
            {
                AdvolTaxPayable = decimal.Zero;
            }
        }

        /// <summary>
        /// There is no mode check here, so the penalty is parsed in both sales and non-sales mode.
        /// </summary>
        private void uxTextboxPenaltyAmount_Leave(object sender, EventArgs e)
        {
            decimal value = new decimal();

            if(decimal.TryParse(uxTextboxPenaltyAmount.Text.Trim(), out value))
            {
                PenaltyAmount = value;
            }
            else
            {
                PenaltyAmount = decimal.Zero;
            }
        }

        /// <summary>
        /// This guard is the reverse of the one in the 17 handlers, so the field is read only when
        /// the model is not in sales mode.
        /// </summary>
        private void uxTextboxValueItems11dQty_Leave(object sender, EventArgs e)
        {
            if (_model.IsSales)
                return;

            decimal value = new decimal();

            if(decimal.TryParse(uxTextboxValueItems11dQty.Text.Trim(), out value))
            {
                ValueItems11dQty = value;
            }
            else
            {
                ValueItems11dQty = decimal.Zero;
            }
        }

        /// <summary>
        /// The same non-sales guard applies, so in sales mode ServiceTaxDeduction keeps its
        /// previous value.
        /// </summary>
        private void uxTextboxServiceTaxDeduction_Leave(object sender, EventArgs e)
        {
            if (_model.IsSales)
                return;

            decimal value = new decimal();

            if (decimal.TryParse(uxTextboxServiceTaxDeduction.Text.Trim(), out value))
            {
                ServiceTaxDeduction = value;
            }
            else
            {
                ServiceTaxDeduction = decimal.Zero;
            }
        }

        /// <summary>
        /// Like the penalty box, this is parsed whatever the mode is.
        /// </summary>
        private void uxTextboxTaxBadDebt_Leave(object sender, EventArgs e)
        {
            decimal value = new decimal();

            if(decimal.TryParse(uxTextboxTaxBadDebt.Text.Trim(), out value))
            {
                TaxBadDebt = value;
            }
            else
            {
                TaxBadDebt = decimal.Zero;
            }
        }

        /// <summary>
        /// Text from box 18c is stored in ExemptedTaxableServices, with no mode guard.
        /// </summary>
        private void uxTextbox18c_Leave(object sender, EventArgs e)
        {
            decimal value = new decimal();

            if(decimal.TryParse(uxTextbox18c.Text.Trim(), out value))
            {
                ExemptedTaxableServices = value;
            }
            else
            {
                ExemptedTaxableServices = decimal.Zero;
            }
        }

        /// <summary>
        /// Designer components are released only on explicit disposal (disposing true), and the
        /// null check covers forms that never created the container. The base call then releases
        /// the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
