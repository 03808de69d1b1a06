/*
 * Builds the SST02A form model from an SST02ADataModel. It first rejects input that lacks an
 * imported-service tax code mapping or source entries. It then copies business and address details
 * and fills the imported-services section. That section uses two private sums over general-ledger
 * entries whose tax code is in the comma-separated mapping and whose tax percent is exactly 6:
 * Formula10a adds net amounts and Formula10aTotal adds tax amounts. The finished model is returned
 * as an already completed Task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using BRIRITOR.Reports.MY.DataModels;
using BRIRITOR.Reports.MY.DataModels.SST02A;
using BRIRITOR.Reports.MY.Global;
using BRIRITOR.Reports.MY.Models;
using BRIRITOR.Reports.MY.Utils;

namespace BRIRITOR.Reports.MY.DataConverter
{
    /// <summary>
    /// This file handles the conversion from TransactionDataModels to the SST02A model required to fill out the form
    /// </summary>
    public class SST02AConverter : IDataConverter<SST02ADataModel, SST02A>
    {
        /// <summary>
        /// Converts a transaction data model to an SST02A model.
        /// </summary>
        /// <param name="model">The transaction data model to convert.</param>
        /// <returns>The converted SST02A model.</returns>
        public Task<SST02A> Convert(SST02ADataModel model)
        {
            // Validate input
            var isMappingEmpty = model.TaxCodesMapping == null || StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ValImportedService);
            var isSourceEmpty = !model.SourceEntries.Any();
            // Both flags are computed before the check, so one exception can report both problems
            // at once instead of only the first.
            if (isMappingEmpty | isSourceEmpty)
            {
                var stringBuilder = new StringBuilder();
                if (isMappingEmpty)
                    stringBuilder.AppendLine("Tax Code Mapping is empty.");

                if (isSourceEmpty)
                    stringBuilder.AppendLine("Source Entry is empty.");

                // The message holds one line per missing input; with no mapping and no entries it
                // has two lines.
                throw new Exception(stringBuilder.ToString());
            }

            // Convert data
            var result = new SST02A();
            // Information about business and person submitting the return.
            result.BusinessName = model.BusinessInfo.BusinessName;
            result.BusinessRegistrationNo = model.BusinessInfo.RegistrationNumBRN;
            result.BusinessRegistrationSST02ANo = model.BusinessInfo.RegistrationNumSST02A;
            result.BusinessOwnerIdentityNo = model.BusinessInfo.RegistrationNumNRIC;

            // Section 10 (Imported Services)

            if (!StringUtils.IsNullOrEmpty(model.TaxCodesMapping.ValImportedService))
            {
                // The mapping string is split on commas, so "A,B" yields two codes that an entry's
                // TaxCode is matched against.
                result.ImportedServicesValueOfTaxable = Formula10a(model.SourceEntries, model.TaxCodesMapping.ValImportedService.Split(','));
                result.ImportedServicesValuePayable = Formula10aTotal(model.SourceEntries, model.TaxCodesMapping.ValImportedService.Split(','));
                // Value payable, total payable and total tax payable all receive the same
                // tax-amount sum, because imported services is the only section that feeds these
                // totals here.
                result.TotalValueOfPayable = Formula10aTotal(model.SourceEntries, model.TaxCodesMapping.ValImportedService.Split(','));
                result.TotalTaxPayable = Formula10aTotal(model.SourceEntries, model.TaxCodesMapping.ValImportedService.Split(','));
            }
            

            // Address information.
            result.State = model.BusinessInfo.Address.State;
            result.Line2 = model.BusinessInfo.Address.Line2;
            result.Address = model.BusinessInfo.Address.Address;
            result.City = model.BusinessInfo.Address.City;
            result.Email = model.BusinessInfo.Address.Email;
            result.PhoneNumber = model.BusinessInfo.Address.PhoneNumber;
            result.Zip = model.BusinessInfo.Address.Zip;
            result.FaxNumber = model.BusinessInfo.Address.Fax;
            result.PeriodStartDate = model.PeriodStartDate;
            result.PeriodEndDate = model.PeriodEndDate;
            // The declaration date is the local time at conversion, not a value from the input
            // model.
            result.DeclarationDate = DateTime.Now;
            return Task.FromResult(result);
        }
        /// <summary>
        /// Adds NetAmount over matching entries, for example net amounts of 100 and 50.25 give
        /// 150.25 before rounding. No matching entries give 0.
        /// </summary>
        private decimal Formula10a(List<SourceEntry> sourceEntries, string[] taxCodeMapping)
        {
            var result = default(decimal);

            foreach (var sourceEntry in sourceEntries)
            {
                // Keep this filter identical to the one in Formula10aTotal so the taxable value
                // and the tax payable cover the same entries.
                var condition = (sourceEntry.TransactionType == TransactionType.GeneralLedger && StringUtils.Contain(taxCodeMapping, sourceEntry.TaxCode) && sourceEntry.TaxPercent == 6);
                if (condition)
                {
                    result += sourceEntry.NetAmount;
                }
            }

            return MathUtils.RoundingDefault(result);
        }
        /// <summary>
        /// Uses the same filter as Formula10a but adds TaxAmount, for example 6 and 3.02 give 9.02
        /// before rounding.
        /// </summary>
        private decimal Formula10aTotal(List<SourceEntry> sourceEntries, string[] taxCodeMapping)
        {
            var result = default(decimal);

            foreach (var sourceEntry in sourceEntries)
            {
                var condition = (sourceEntry.TransactionType == TransactionType.GeneralLedger && StringUtils.Contain(taxCodeMapping, sourceEntry.TaxCode) && sourceEntry.TaxPercent == 6);
                if (condition)
                {
                    result += sourceEntry.TaxAmount;
                }
            }

            return MathUtils.RoundingDefault(result);
        }

    }
}
