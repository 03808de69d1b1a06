/*
 * Defines state codes with display names as shared StateInfo objects, plus an array of all sixteen
 * in a fixed order that can be used for lookup by code or to fill a list of choices.
 */
namespace BRIRITOR.Reports.MY.Global
{
    public class State
    {
        /// <summary>
        /// Neither these fields nor the Code and Name properties are read-only. A change to one
        /// object's Code or Name is therefore seen through both its field and List.
        /// </summary>
        public static StateInfo LBN = new StateInfo() { Code = "LBN", Name = "WP Labuan" };

        public static StateInfo SGR = new StateInfo() { Code = "SGR", Name = "Selangor" };

        public static StateInfo KUL = new StateInfo() { Code = "KUL", Name = "WP Kuala Lumpur" };

        public static StateInfo JHR = new StateInfo() { Code = "JHR", Name = "Johor" };

        public static StateInfo PNG = new StateInfo() { Code = "PNG", Name = "Pulau Pinang" };

        public static StateInfo KDH = new StateInfo() { Code = "KDH", Name = "Kedah" };

        public static StateInfo PRK = new StateInfo() { Code = "PRK", Name = "Perak" };

        public static StateInfo KTN = new StateInfo() { Code = "KTN", Name = "Kelantan" };

        public static StateInfo TRG = new StateInfo() { Code = "TRG", Name = "Terengganu" };

        public static StateInfo PLS = new StateInfo() { Code = "PLS", Name = "Perlis" };

        public static StateInfo PJY = new StateInfo() { Code = "PJY", Name = "WP Putrajaya" };

        public static StateInfo MLK = new StateInfo() { Code = "MLK", Name = "Melaka" };

        public static StateInfo NSN = new StateInfo() { Code = "NSN", Name = "Negeri Sembilan" };

        public static StateInfo PHG = new StateInfo() { Code = "PHG", Name = "Pahang" };

        public static StateInfo SBH = new StateInfo() { Code = "SBH", Name = "Sabah" };

        public static StateInfo SWK = new StateInfo() { Code = "SWK", Name = "Sarawak" };

        /// <summary>
        /// Static initializers run in textual order, so List must stay below the sixteen fields;
        /// placed above them, it would hold nulls. It copies the references once, so reassigning a
        /// field later does not change List.
        /// </summary>
        public static StateInfo[] List = new StateInfo[] { LBN, SGR, KUL, JHR, PNG, KDH, PRK, KTN, TRG, PLS, PJY, MLK, NSN, PHG, SBH, SWK };
    }

    public class StateInfo
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
