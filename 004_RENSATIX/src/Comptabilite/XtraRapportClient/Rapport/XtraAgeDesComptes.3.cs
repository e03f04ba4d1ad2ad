using System;
using WELMEVEX;
using WELMEVEX.Controls;
using WELMEVEX.Core;
using WELMEVEX.Crypt.PerCent;
using DevExpress.XtraReports.UI;
using RENSATIX.Controls;
using RENSATIX.CRM.XtraComposant.Client;
using RENSATIX.Global;
using RENSATIX.Global.CtrlRetribution;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    /// <summary>
    /// Summary description for XtraAgeDesComptes.
    /// </summary>
    public partial class XtraAgeDesComptes : DevExpress.XtraReports.UI.XtraReport
    {
		#region Enum
		/// <summary>
		/// Kinds of entries the aging report tells apart. Member order fixes the underlying int
		/// values, so reordering changes any stored or compared value.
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
