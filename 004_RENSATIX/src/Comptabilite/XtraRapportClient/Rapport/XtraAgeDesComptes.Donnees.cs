/*
 * Declares a public enum with three members nested in the partial report class.
 */
using System;
using WELMEVEX;
using DevExpress.XtraReports.UI;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    /// <summary>
    /// Summary description for XtraAgeDesComptes.
    /// </summary>
    public partial class XtraAgeDesComptes : DevExpress.XtraReports.UI.XtraReport
    {
		#region Enum
		/// <summary>
		/// With no explicit values, members are 0, 1 and 2 in declaration order, so reordering them
		/// changes their numbers.
		/// </summary>
		public enum Donnees
		{
			facture,
			depot,
			retenue,
		}
		#endregion Enum
    }
}
