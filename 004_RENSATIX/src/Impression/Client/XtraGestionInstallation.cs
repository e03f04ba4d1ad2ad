/*
 * Builds a DevExpress report of installation consultations for one client. The rows can be grouped
 * by installation, by provider or by reference. The constructor binds the consultation list to the
 * object data source and fills the header parameters: company, customer name, address, phones and
 * work dates. It then removes the group header bands and table columns that the chosen grouping
 * does not use. While printing, the installation group header's BeforePrint handler looks up
 * totals, granted amounts and paid amounts for the current row. It writes either quantities with a
 * unit or currency amounts, depending on the budget flag set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using System.Windows.Forms;

using RENSATIX.Entites;
using static RENSATIX.Entites.CommandePoseur;
using RENSATIX.Comptabilite;
using static RENSATIX.Entites.Parametre;
using DevExpress.XtraReports.Parameters;
using DevExpress.DataAccess.ObjectBinding;
using static RENSATIX.Entites.Transaction;
using Detail = RENSATIX.Entites.Transaction.Detail;

namespace RENSATIX.Impression.Client
{
    public partial class XtraGestionInstallation : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Grouping chosen by the caller; the constructor reads it to decide which bands and
        /// columns survive.
        /// </summary>
        RENSATIX.Entites.CommandePoseur.Consultation.GrouperPar groupePar;
        /// <summary>
        /// When true, the installation header shows currency totals (budget, granted, balance)
        /// instead of quantities with a unit; read in GroupHeaderInstallation_BeforePrint.
        /// </summary>
        bool affichageBudget;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pCustomerName;
        private DevExpress.XtraReports.Parameters.Parameter pCustomerAddress;
        private DevExpress.XtraReports.Parameters.Parameter pCustomerPhone;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRTable tblHeader;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell colFactureHeader;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell colDateHeader;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTableCell colClientHeader;
        private DevExpress.XtraReports.UI.XRTableCell colCategorieHeader;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderInstallation;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell23;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell24;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell27;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell28;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell29;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell30;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell31;
        /// <summary>
        /// This cell and the next two are overwritten on every print of the installation group
        /// header, so any designer text in them is never seen.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell lblQuantiteInstallation;
        private DevExpress.XtraReports.UI.XRTableCell lblOctroyeInstallation;
        private DevExpress.XtraReports.UI.XRTableCell lblBalanceInstallation;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell35;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell32;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell33;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell34;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderFournisseur;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell36;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell37;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell39;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell40;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell41;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell42;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell43;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell44;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell45;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell46;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell47;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell48;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell49;
        /// <summary>
        /// Receives the grouping as its integer enum value so report expressions can test it.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter pGroupePar;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderCommandePoseur;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell50;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell51;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell52;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell53;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell54;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell55;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell56;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell57;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell58;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell59;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell60;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell61;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell62;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell63;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        /// <summary>
        /// Holds the work-period text; it is assigned only when at least one date is supplied.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter pParam;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The client supplies the customer block, and lstConsultation becomes the report's rows.
        /// The two dates are only printed, not used to filter the rows. affichageBudget defaults to
        /// quantity mode.
        /// </summary>
        public XtraGestionInstallation(RENSATIX.Comptabilite.Client client, List<Consultation> lstConsultation, Consultation.GrouperPar groupePar, DateTime? debutTravaux, DateTime? finTravaux, bool affichageBudget = false)
        {            
            // Initialize component
            this.InitializeComponent();

            // adding company info
            xrLabel23.Text = Methodes.ReportFooterFinePrints();

            // Both fields must be stored before ChargerTraduction and the column logic below run,
            // and before printing starts, since the BeforePrint handler reads affichageBudget.
            this.groupePar = groupePar;
            this.affichageBudget = affichageBudget;

			// Traduction
			this.ChargerTraduction();

			// Parameter
			pGroupePar.Value = (int)this.groupePar;
			// The list itself becomes the data source; the report's groups and details read the
			// Consultation objects from it.
			objectDataSource1.DataSource = lstConsultation;

			// Infos
			InfoCompagnie infoCompanie = new InfoCompagnie(null, null, true);
			pCompany.Value = infoCompanie.Nom;

			// Date travaux
			string parametres = "";
			// With both dates set, this builds two lines, e.g. "Début des travaux : <long
			// date>\nFin des travaux : <long date>". With only the end date set, just the end line
			// is produced, with no leading newline.
			if (debutTravaux.HasValue)
				parametres = string.Format("{0} : {1}", (Langue.IsAnglais() ? "Start of works" : "Début des travaux"), debutTravaux.Value.ToLongDateString());
			if (finTravaux.HasValue)
			{
				if(!string.IsNullOrWhiteSpace(parametres))
					parametres += string.Format("\n{0} : {1}", (Langue.IsAnglais() ? "End of works" : "Fin des travaux"), finTravaux.Value.ToLongDateString());
				else
					parametres = string.Format("{0} : {1}", (Langue.IsAnglais() ? "End of works" : "Fin des travaux"), finTravaux.Value.ToLongDateString());
			}
			// With neither date, pParam keeps whatever value the designer gave it.
			if (!string.IsNullOrWhiteSpace(parametres))
				pParam.Value = parametres;

			// Client
			if (client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie)
				this.pCustomerName.Value = client.Nom;
			else
				this.pCustomerName.Value = (client.Prenom + " " + client.Nom);

			// Adresse
			pCustomerAddress.Value = (client.Adresse + " " + client.Ville + " (" +
				RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince) + "), " +
				client.CodePostal);
			
			// Téléphone
			List<RENSATIX.Comptabilite.Client.Telephone> lstTelephones = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(client.IdClient);
			Boolean bNumeroIncomplet = false;
			// Each phone is added on its own line with a bilingual label. The first one found
			// starts the text and later ones are appended after "\n". For example, a phone then a
			// fax give "Téléphone/Phone : …\nTélécopieur/Fax : …". Phone types outside the four
			// cases are skipped.
			for (int i = 0; i < lstTelephones.Count; i++)
			{
				switch (lstTelephones[i].TypeTelephone)
				{
					case TypeTelephone.fax:
						if (string.IsNullOrWhiteSpace((string)this.pCustomerPhone.Value))
							this.pCustomerPhone.Value = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref bNumeroIncomplet);
						else
							this.pCustomerPhone.Value = this.pCustomerPhone.Value?.ToString() + "\nTélécopieur/Fax : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref bNumeroIncomplet);
						break;
					case TypeTelephone.cellulaire:
						if (string.IsNullOrWhiteSpace((string)this.pCustomerPhone.Value))
							this.pCustomerPhone.Value = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref bNumeroIncomplet);
						else
							this.pCustomerPhone.Value = this.pCustomerPhone.Value?.ToString() + "\nCellulaire/Mobile : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref bNumeroIncomplet);
						break;
					case TypeTelephone.telephone:
						if (string.IsNullOrWhiteSpace((string)this.pCustomerPhone.Value))
							this.pCustomerPhone.Value = "Téléphone/Phone : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref bNumeroIncomplet);
						else
							this.pCustomerPhone.Value = this.pCustomerPhone.Value?.ToString() + "\nTéléphone/Phone : " + Methodes.formatTelephone(lstTelephones[i].Numero,ref bNumeroIncomplet);
						break;
					case TypeTelephone.pagette:
						if (string.IsNullOrWhiteSpace((string)this.pCustomerPhone.Value))
							this.pCustomerPhone.Value = "Pagette/Pager : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref bNumeroIncomplet);
						else
							this.pCustomerPhone.Value = this.pCustomerPhone.Value?.ToString() + "\nPagette/Pager : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref bNumeroIncomplet);
						break;
				}
			}

			// Column 
			if (this.groupePar == Consultation.GrouperPar.installation)
			{
				// Installation grouping keeps only GroupHeaderInstallation. The line, client and
				// category columns are dropped from the header table, xrTable1 and xrTable2, three
				// cells from each.
				this.Bands.Remove(this.GroupHeaderFournisseur);
				this.Bands.Remove(this.GroupHeaderCommandePoseur);

				this.tblHeader.DeleteColumn(this.xrTableCell15); //Ligne
				this.tblHeader.DeleteColumn(this.colClientHeader);
				this.tblHeader.DeleteColumn(this.colCategorieHeader);

				this.xrTable1.DeleteColumn(this.xrTableCell14);
				this.xrTable1.DeleteColumn(this.xrTableCell16);
				this.xrTable1.DeleteColumn(this.xrTableCell17);

				this.xrTable2.DeleteColumn(this.xrTableCell32);
				this.xrTable2.DeleteColumn(this.xrTableCell33);
				this.xrTable2.DeleteColumn(this.xrTableCell34);

				// Only this grouping relabels the two header cells for budget mode. The other
				// groupings delete those cells from the header instead.
				if (this.affichageBudget)
				{
					this.xrTableCell6.Text = "Budget";
					this.xrTableCell7.Text = Langue.IsAnglais() ? "Granted" : "Octroyé";
				}
			}
			else if (this.groupePar == Consultation.GrouperPar.fournisseur)
			{
				// Provider grouping keeps only GroupHeaderFournisseur. It drops four columns
				// (provider, budget, granted, balance) from the header, and four cells each from
				// xrTable3 and xrTable1.
				this.Bands.Remove(this.GroupHeaderInstallation);
				this.Bands.Remove(this.GroupHeaderCommandePoseur);

				this.tblHeader.DeleteColumn(this.xrTableCell1); //Fournisseur
				this.tblHeader.DeleteColumn(this.xrTableCell6); //Budget
				this.tblHeader.DeleteColumn(this.xrTableCell7); //Octroyé
				this.tblHeader.DeleteColumn(this.xrTableCell8); //Balance

				this.xrTable3.DeleteColumn(this.xrTableCell39);
				this.xrTable3.DeleteColumn(this.xrTableCell46);
				this.xrTable3.DeleteColumn(this.xrTableCell47);
				this.xrTable3.DeleteColumn(this.xrTableCell48);


				this.xrTable1.DeleteColumn(this.xrTableCell13);
				this.xrTable1.DeleteColumn(this.xrTableCell21);
				this.xrTable1.DeleteColumn(this.xrTableCell22);
				this.xrTable1.DeleteColumn(this.xrTableCell23);
			}
			else if (this.groupePar == Consultation.GrouperPar.reference)
			{
				// Reference grouping keeps only GroupHeaderCommandePoseur. Unlike the provider
				// grouping it keeps the provider column, so only three columns go from the header,
				// xrTable4 and xrTable1.
				this.Bands.Remove(this.GroupHeaderInstallation);
				this.Bands.Remove(this.GroupHeaderFournisseur);

				this.tblHeader.DeleteColumn(this.xrTableCell6); //Budget
				this.tblHeader.DeleteColumn(this.xrTableCell7); //Octroyé
				this.tblHeader.DeleteColumn(this.xrTableCell8); //Balance

				this.xrTable4.DeleteColumn(this.xrTableCell60);
				this.xrTable4.DeleteColumn(this.xrTableCell61);
				this.xrTable4.DeleteColumn(this.xrTableCell62);


				this.xrTable1.DeleteColumn(this.xrTableCell21);
				this.xrTable1.DeleteColumn(this.xrTableCell22);
				this.xrTable1.DeleteColumn(this.xrTableCell23);
			}
		}
		/// <summary>
		/// Rewrites the designer captions in English only when the interface language is English.
		/// Otherwise the captions set in the designer are left as they are.
		/// </summary>
		private void ChargerTraduction()
		{
			if (Langue.IsAnglais())
			{
                xrLabel1.Text = "Installations management".ToUpper();
                xrLabel3.Text = "Customer :";

                colFactureHeader.Text = "Reference";
                xrTableCell2.Text = "Start works";
                colDateHeader.Text = "End works";
                xrTableCell1.Text = "Service provider / Employee";
                xrTableCell15.Text = "Line";
                xrTableCell3.Text = "Qty / Hour";
                xrTableCell4.Text = "Cost";
                xrTableCell6.Text = "Total Qty / Hr";
                xrTableCell7.Text = "Granted Qty / Hr";
                xrTableCell9.Text = "Paid";

                xrLabel24.Text = "Printed on";                
			}
		}
		/// <summary>
		/// Runs before each installation group header prints and fills the three installation
		/// labels for the current row. Every amount comes from a fresh database call, so each group
		/// costs several queries.
		/// </summary>
		private void GroupHeaderInstallation_BeforePrint(object sender, CancelEventArgs e)
		{
			// GetCurrentRow returns the data source row under the group. With no row, the labels
			// keep whatever text they had from the previous group.
			Consultation cons = (Consultation)this.GetCurrentRow();
			if (cons == null)
				return;

			// All figures start at zero, so a quantity of one or less leaves quantite at 0 in the
			// output.
			decimal total = 0, octroye = 0, quantite = 0, heureOctroye = 0, paye = 0;
			string mesure = string.Empty;
			// A positive IdInstallationDetaille means the row comes from a detailed installation.
			// Otherwise the figures come from the invoice transaction line IdLigneTransaction.
			if (cons.IdInstallationDetaille > 0)
			{
				InstallationDetaille instDtl = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(cons.IdInstallationDetaille);
				// Total is quantity times cost rounded to cents, halves away from zero; e.g. 3.5 ×
				// 12.345 = 43.2075 gives 43.21.
				total = Math.Round(instDtl.Quantite * instDtl.Cout, 2, MidpointRounding.AwayFromZero);
				octroye = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParInstallationDetaille(cons.IdInstallationDetaille);
				heureOctroye = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetHeureOctroyeParInstallationDetaille(cons.IdInstallationDetaille);
				paye = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPayeParDetail(cons.IdInstallationDetaille, cons.IdLigneTransaction);

				// Only quantities above one are shown as measured amounts. At exactly 1 or below,
				// quantite stays 0 and the unit reads "N/A", so the balance printed is 0 minus
				// heureOctroye.
				if (instDtl.Quantite > decimal.One)
				{
					quantite = instDtl.Quantite;
					// For measured rows the granted quantity is added to the granted hours, so the
					// granted figure covers both.
					heureOctroye += RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetQteOctroyeParInstallationDetaille(cons.IdInstallationDetaille);
					Mesure mes = null;
					if (cons.IdUniteMesure > 0)
						mes = RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == cons.IdUniteMesure);
					if (mes != null)
						mesure = mes.Code;
				}
				else
					mesure = "N/A";
			}
			else
			{
				Detail detail = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(cons.IdLigneTransaction);
				// A missing sold quantity or cost counts as zero, so such a line totals 0.00.
				decimal qte = detail.QteVendue.HasValue ? detail.QteVendue.Value : 0;
				decimal cout = detail.Cout.HasValue ? detail.Cout.Value : 0;
				total = Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
				octroye = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParTransactionDetail(cons.IdLigneTransaction, 0);
				heureOctroye = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetHeureOctroyeParTransactionDetail(cons.IdLigneTransaction);
				// Passing null for the installation id asks for the paid amount on the transaction
				// line alone.
				paye = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPayeParDetail(null, cons.IdLigneTransaction);

				// Same threshold as the installation branch, applied to the sold quantity, with
				// the unit taken from the transaction detail rather than from the consultation.
				if (qte > decimal.One)
				{
					quantite = qte;
					heureOctroye += RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetQteOctroyeParTransactionDetail(cons.IdLigneTransaction);
					Mesure mes = null;
					if (detail.IdUniteMesure > 0)
						mes = RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == detail.IdUniteMesure);
					if (mes != null)
						mesure = mes.Code;
				}
				else
					mesure = "N/A";
			}
			// Quantity mode prints amounts with two decimals followed by the unit code. For
			// example, quantite 10 and heureOctroye 4 print 10.00, 4.00 and 6.00, with separators
			// set by the current culture.
			if (!affichageBudget)
			{
				lblQuantiteInstallation.Text = string.Format("{0} {1}", quantite.ToString("N2"), mesure);
				lblOctroyeInstallation.Text = string.Format("{0} {1}", heureOctroye.ToString("N2"), mesure);
				lblBalanceInstallation.Text = string.Format("{0} {1}", (quantite - heureOctroye).ToString("N2"), mesure);
			}
			else
			{
				// Budget mode prints currency in the current culture. The balance is total minus
				// the granted amount; e.g. 500 and 120 give 380.00 formatted as currency.
				lblQuantiteInstallation.Text = total.ToString("C2");
				lblOctroyeInstallation.Text = octroye.ToString("C2");
				lblBalanceInstallation.Text = (total - octroye).ToString("C2");
			}

			
		}

		/// <summary>
		/// Disposes the designer container's components only on explicit disposal, then lets the
		/// base report release its own resources.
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
