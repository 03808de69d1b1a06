/*
 * Holds the filled-in values of the SST02 return. These include registration and identity text,
 * value and tax pairs for items 11a to 11d, deductions, penalty and payable totals, the Part B1
 * rows, and liter, kg and ad valorem figures. They also include the exemptions for items 18 to 21,
 * declarant details and the period dates. The class only stores values: no total is derived from
 * the other properties, so whoever fills it must keep them consistent.
 */
using System;
using System.Collections.Generic;

namespace BRIRITOR.Reports.MY.Models
{
    public class SST02
    {
        public bool IsSales { get; set; }

        public string BusinessInfoRegNo { get; set; }

        public string SSTRegNo { get; set; }

        public string BusinessNameOrPerson { get; set; }

        public decimal ValueItems11a { get; set; }

        public decimal TaxValueItems11a { get; set; }

        public decimal ValueItems11b { get; set; }

        public decimal TaxValueItems11b { get; set; }

        public decimal ValueItems11c { get; set; }

        public decimal TaxValueItems11c { get; set; }

        public decimal ValueItems11dQty { get; set; }

        public decimal ValueItems11d { get; set; }

        public decimal TaxValueItems11d { get; set; }

        public decimal TaxTotalValue { get; set; }

        public decimal TaxCN { get; set; }

        public decimal SalesTaxDeduction { get; set; }

        public decimal ServiceTaxDeduction { get; set; }

        public decimal AdjSalesTaxDeduction { get; set; }

        /// <summary>
        /// Neither payable total is computed from the deductions, PenaltyAmount or PenaltyRate;
        /// each holds only what is assigned.
        /// </summary>
        public decimal TotalTaxPayableBeforePenaltyImposed { get; set; }

        public decimal PenaltyAmount { get; set; }

        public decimal PenaltyRate { get; set; }

        public decimal TotalofTaxPayableInclusivePenalty { get; set; }

        /// <summary>
        /// Starts as an empty list, so rows can be added without a null check.
        /// </summary>
        public List<SST02PartB1> PartB1 { get; set; } = new List<SST02PartB1>();

        /// <summary>
        /// The liter, kg and ad valorem groups run in parallel, each with a rate, a quantity,
        /// taxable sales and a payable amount; no formula links them here.
        /// </summary>
        public decimal LiterRate { get; set; }

        public decimal KgRate { get; set; }

        public decimal AdvolRate { get; set; }

        public decimal LiterQty { get; set; }

        public decimal KgQty { get; set; }

        public decimal AdvolQty { get; set; }

        public decimal LiterTaxSales { get; set; }

        public decimal KgTaxSales { get; set; }

        public decimal AdvolTaxSales { get; set; }

        public decimal LiterTaxPayable { get; set; }

        public decimal KgTaxPayable { get; set; }

        public decimal AdvolTaxPayable { get; set; }

        public decimal ExemptedTax18a { get; set; }

        public decimal ExemptedTax18b1 { get; set; }

        public decimal ExemptedTax18b2 { get; set; }

        public decimal ExemptedTax18b3i { get; set; }

        public decimal ExemptedTax18b3ii { get; set; }

        public decimal ExemptedTax18b3iii { get; set; }

        public decimal ExemptedTaxT18c { get; set; }

        public decimal ExemptedTax19 { get; set; }

        public decimal ExemptedTax20 { get; set; }

        public decimal ExemptedTax21 { get; set; }

        public decimal ValueSales8 { get; set; }

        public decimal ValuePayable8 { get; set; }

        public decimal TaxBadDebt { get; set; }

        public decimal ExemptedTaxT18c1 { get; set; }

        public decimal ExemptedTaxT18c2 { get; set; }

        public decimal ExemptedTaxT18c3 { get; set; }

        public decimal ExemptedTaxT18d { get; set; }

        public decimal ExemptedTaxT18e { get; set; }

        /// <summary>
        /// The first three totals match the three value columns of SST02PartB1, but they are not
        /// summed from the PartB1 rows automatically.
        /// </summary>
        public decimal TotalValueofTaxableGoodsSold { get; set; }

        public decimal TotalValueofGoodsForOwnUsed { get; set; }

        public decimal TotalTaxableService { get; set; }

        public decimal TotalNetTotal { get; set; }

        public string NameDeclarant { get; set; }

        public string TitleDeclarant { get; set; }

        public string TelDeclarant { get; set; }

        public string IcDeclarant { get; set; }

        public bool TickAdmend { get; set; }

        /// <summary>
        /// Dates that are never assigned stay DateTime.MinValue.
        /// </summary>
        public DateTime TaxablePeriodStartDate { get; set; }

        public DateTime TaxablePeriodEndDate { get; set; }

        public DateTime PaymentDueDate { get; set; }

        public DateTime DeclarationDate { get; set; }
    }

    public class SST02PartB1
    {
        /// <summary>
        /// The parameterless constructor supports object initializers and leaves every value at
        /// null or zero.
        /// </summary>
        public SST02PartB1()
        { }

        /// <summary>
        /// The three decimals follow the column order goods sold, goods for own use, taxable
        /// service. Because they share a type, swapped arguments still compile.
        /// </summary>
        public SST02PartB1(string desc, string code, decimal valueofTaxableGoodsSold, decimal valueofGoodsForOwnUsed, decimal valueofTaxableService)
        {
            Desc = desc;
            Code = code;
            ValueofTaxableGoodsSold = valueofTaxableGoodsSold;
            ValueofGoodsForOwnUsed = valueofGoodsForOwnUsed;
            ValueofTaxableService = valueofTaxableService;
        }

        public string Desc { get; set; }

        public string Code { get; set; }

        public decimal ValueofTaxableGoodsSold { get; set; }

        public decimal ValueofGoodsForOwnUsed { get; set; }

        public decimal ValueofTaxableService { get; set; }
    }
}
