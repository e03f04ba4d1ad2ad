/*
 * Builds a management report options window where the user picks one of several report kinds, a
 * date range, filters such as salesperson, branch, category range, product range, supplier,
 * customer, project and sale type, and grouping options. The constructor creates the controls,
 * switches their captions to English when the application language is English, and then fills the
 * selection lists from the shared Singleton instance's cached users, categories, branches and
 * buildings. Grouping choices are kept in lstGroups and listed in a list view whose items carry
 * each group's id in their Tag. Input controls are registered with an EvenementControle helper,
 * and the commission radio button's change handler runs once at the end of loading.
 */
using ClosedXML.Excel;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using System.Net.Http;
using static RENSATIX.frmStatistiqueVente2;
using System.Security.Cryptography;
using static RENSATIX.frmRapportInclureExclure;

namespace RENSATIX
{
    public partial class frmRapportGestion2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// French notice for the fully paid invoices option. It says the checkbox is informational
        /// only: the program keeps no record of which invoices already received rebates or
        /// commissions, so only the selected period and filters decide the result.
        /// </summary>
        private const string MSG_FACTURE_PAYER_FR = "À noter que cocher le paramètre “Factures entièrement payées” est à titre indicatif seulement. Rensatix n’enregistre pas les factures sur lesquelles les ristournes et commissions ont été données ce qui veut dire que Rensatix n’est pas en mesure de sortir les factures qui étaient non payées au moment du précédent rapport et qui maintenant le sont. Rensatix se base seulement sur la période sélectionnée et les filtres utilisés.";
        /// <summary>
        /// English counterpart of MSG_FACTURE_PAYER_FR with the same meaning. Edit both texts
        /// together so the two languages stay consistent.
        /// </summary>
        private const string MSG_FACTURE_PAYER_AN = "Please note that checking the \"Fully paid invoices\" setting is for informational purposes only. Rensatix does not record invoices on which kickbacks and commissions have been given, which means that Rensatix is unable to retrieve invoices that were unpaid at the time of the previous report and are now paid. Rensatix only uses the selected period and the filters used.";

        /// <summary>
        /// Grouping choices, created in Chargement with six entries. Their ids 1 to 6 are copied
        /// into the Tag of the matching items in lstViewGroupePossible.
        /// </summary>
        List<frmStatistiqueVente2.Group> lstGroups;
        /// <summary>
        /// Starts as null, and Chargement does not create it.
        /// </summary>
        List<frmRapportInclureExclure.Selection> lstSelection;

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qQuitter;
        private Qios.DevSuite.Components.QToolItem qProduire;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.DateEdit dtpAu;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.DateEdit dtpDu;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdnT5018Perso;
        private System.Windows.Forms.RadioButton rdnT5018Gouvernement;
        private System.Windows.Forms.RadioButton rdnPaiementsContractuels;
        private System.Windows.Forms.RadioButton rdnProvisionTransport;
        private System.Windows.Forms.RadioButton rdnAchatsVsVentes;
        private System.Windows.Forms.RadioButton rdnAchat;
        private System.Windows.Forms.RadioButton rdnBonLivraison;
        private System.Windows.Forms.RadioButton rdnTransactionDuJour;
        private System.Windows.Forms.RadioButton rdnStatutBonDeVente;
        private System.Windows.Forms.RadioButton rdnCommission;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cmbVendeur;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnRechercherProduitA;
        private System.Windows.Forms.Button btnRechercherProduitDe;
        private System.Windows.Forms.TextBox txtProduitA;
        private System.Windows.Forms.TextBox txtProduitDe;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbCategorieA;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbCategorieDe;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnRechercherFournisseur;
        private System.Windows.Forms.TextBox txtFournisseur;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private Flickering.CustomPanel customPanel5;
        private System.Windows.Forms.RadioButton rdnStatutsNonLivre;
        private System.Windows.Forms.RadioButton rdnStatutsEntierementLivre;
        private System.Windows.Forms.RadioButton rdnStatutsPartiellementLivre;
        private System.Windows.Forms.RadioButton rdnStatutsTous;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox chkFacturesEntierementPayees;
        private Flickering.CustomPanel customPanel1;
        private System.Windows.Forms.RadioButton rdnAvecInstallations;
        private System.Windows.Forms.RadioButton rdnSansInstallations;
        private System.Windows.Forms.Label label5;
        private Flickering.CustomPanel customPanel2;
        private System.Windows.Forms.RadioButton rdnSommaire;
        private System.Windows.Forms.RadioButton rdnDetaille;
        /// <summary>
        /// Despite its chk prefix this is a RadioButton. It therefore takes part in the mutually
        /// exclusive choice among the radio buttons that share its parent container, rather than
        /// toggling on its own.
        /// </summary>
        private System.Windows.Forms.RadioButton chkGroupeParFacture;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox grpGroup;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ListView lstViewGroupSelectionne;
        private System.Windows.Forms.ListView lstViewGroupePossible;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.CheckBox chkGraphique;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cmbPageBreak;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkQteReelleExp;
        private Qios.DevSuite.Components.QButton btnInclureExclure;
        private System.Windows.Forms.RadioButton rdnCommandePoseur;
        private System.Windows.Forms.Button btnRechercherTransactionClient;
        private System.Windows.Forms.TextBox txtTransactionClient;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.RadioButton rdnAttributionHeures;
        private System.Windows.Forms.Button btnRechercheClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.RadioButton rdnTravauxEnCours;
        private System.Windows.Forms.CheckBox chkInclureTransport;
        private System.Windows.Forms.RadioButton rdnRistourne;
        private System.Windows.Forms.RadioButton rdnReferencement;
        private System.Windows.Forms.CheckBox chkExclureFactPaiementEnRetard;
        private System.Windows.Forms.CheckBox chkFiltrerParCompagnie;
        private System.Windows.Forms.CheckBox chkGrouperParProjet;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button btnRechercherProjet;
        private System.Windows.Forms.TextBox txtProjet;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckBox chkSeulementProjet;
        /// <summary>
        /// Multi-select list of sale types. Chargement binds it to the building list, using Id as
        /// the value of each checked item.
        /// </summary>
        private DevExpress.XtraEditors.CheckedComboBoxEdit cmbTypeVente;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.CheckBox chkInclureBVAucunAvancement;
        private System.Windows.Forms.CheckBox chkExclureTransportCalculAvancement;
        private Qios.DevSuite.Components.QToolItem qProduireXml;
        private System.Windows.Forms.CheckBox chkInclureRetenue;
        /// <summary>
        /// Starts as null and is left to the designer-generated InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters here. InitializeComponent creates every control, ChargerTraduction then
        /// overwrites captions when English is active, and Chargement binds data last. Calling
        /// either of the last two first would touch controls that do not exist yet.
        /// </summary>
        public frmRapportGestion2()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();

        }

        private void Chargement()
        {
            // Hands thirteen input controls (dates, combos and text boxes) to an EvenementControle
            // built for this form, so all of them receive whatever behavior ActiverEntree enables.
            EvenementControle evenement = new EvenementControle(this);
            evenement.ActiverEntree(new Control[] { dtpAu, dtpDu, cmbVendeur, cmbCategorieA, cmbCategorieDe, cmbSuccursale, txtFournisseur, txtProduitA, txtProduitDe, txtClient, txtTransactionClient, txtProjet, cmbTypeVente });

            lstGroups = new List<frmStatistiqueVente2.Group>();

            // Group captions are chosen here by language because they are list data, not control
            // text. The ids and enum values are identical in both branches, so nothing keyed on
            // them depends on the language.
            if (Langue.IsAnglais())
            {
                lstGroups.Add(new frmStatistiqueVente2.Group(1, "Year", 0, EnumGroup.annee));
                lstGroups.Add(new frmStatistiqueVente2.Group(2, "Month", 0, EnumGroup.mois));
                lstGroups.Add(new frmStatistiqueVente2.Group(3, "Week", 0, EnumGroup.semaine));
                lstGroups.Add(new frmStatistiqueVente2.Group(4, "Supplier", 0, EnumGroup.fournisseur));
                lstGroups.Add(new frmStatistiqueVente2.Group(5, "Category", 0, EnumGroup.categorie));
                lstGroups.Add(new frmStatistiqueVente2.Group(6, "Product", 0, EnumGroup.produit));
            }
            else
            {
                lstGroups.Add(new frmStatistiqueVente2.Group(1, "Année", 0, EnumGroup.annee));
                lstGroups.Add(new frmStatistiqueVente2.Group(2, "Mois", 0, EnumGroup.mois));
                lstGroups.Add(new frmStatistiqueVente2.Group(3, "Semaine", 0, EnumGroup.semaine));
                lstGroups.Add(new frmStatistiqueVente2.Group(4, "Fournisseur", 0, EnumGroup.fournisseur));
                lstGroups.Add(new frmStatistiqueVente2.Group(5, "Catégorie", 0, EnumGroup.categorie));
                lstGroups.Add(new frmStatistiqueVente2.Group(6, "Produit", 0, EnumGroup.produit));
            }

            // Each group becomes an item showing its caption with image 1 of the list view's image
            // list. The Tag holds IdGroup rather than the Group object, so finding the group
            // behind an item means looking its id up in lstGroups.
            foreach (frmStatistiqueVente2.Group group in lstGroups)
            {
                ListViewItem lvItem = new ListViewItem(group.Description);
                lvItem.Tag = group.IdGroup;
                lvItem.ImageIndex = 1;
                lstViewGroupePossible.Items.Add(lvItem);
            }

            // Keeps only active users, sorted by first name and then by last name. Two users
            // sharing a first name are therefore ordered by last name.
            var lstUser = Singleton.GetInstance.LstUsagers.FindAll(u => u.Actif).OrderBy(u => u.Prenom).ThenBy(u => u.Nom).ToList();
            // GetRange(0, Count) copies the sorted list, so inserting the blank entry never alters
            // the list read from Singleton.
            List<Usager> lstUser2 = lstUser.GetRange(0, lstUser.Count);

            // A default Usager at index 0 gives the salesperson combo an empty first choice.
            // Setting SelectedIndex to -1 after binding then leaves nothing selected until the
            // user picks a salesperson.
            lstUser2.Insert(0, new Usager());
            cmbVendeur.DisplayMember = "ComboBoxDisplay";
            cmbVendeur.ValueMember = "Id";
            cmbVendeur.DataSource = lstUser2;
            cmbVendeur.SelectedIndex = -1;

            var lstCategorie = Singleton.GetInstance.LstCategories2.OrderBy(c => c.Code).ToList();
            // Two separate copies are needed. WinForms combos bound to the same list instance
            // share one CurrencyManager through the form's BindingContext, so choosing a category
            // in the From combo would also move the To combo.
            List<Categories> lst3 = lstCategorie.GetRange(0, lstCategorie.Count);
            List<Categories> lst4 = lstCategorie.GetRange(0, lstCategorie.Count);

            // Each copy gets its own empty category with id 0 at the top, so either end of the
            // category range can be left blank.
            lst3.Insert(0, new Categories(0, string.Empty));
            lst4.Insert(0, new Categories(0, string.Empty));

            cmbCategorieDe.DisplayMember = "ComboBoxDisplay";
            cmbCategorieDe.ValueMember = "IdCategorie";
            cmbCategorieDe.DataSource = lst3;
            cmbCategorieDe.SelectedIndex = -1;

            cmbCategorieA.DisplayMember = "ComboBoxDisplay";
            cmbCategorieA.ValueMember = "IdCategorie";
            cmbCategorieA.DataSource = lst4;
            cmbCategorieA.SelectedIndex = -1;

            // Only branches whose statut is true are listed.
            var lstSuccursale = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);
            List<Succursale> lsts = lstSuccursale.GetRange(0, lstSuccursale.Count);

            // The entry with numero 0 stands for all branches and is inserted first. Unlike the
            // other combos, SelectedIndex is not reset, and binding a ComboBox selects its first
            // item, so this entry is what the user sees after loading.
            if (Langue.IsAnglais())
                lsts.Insert(0, new Succursale(0, "All branches"));
            else
                lsts.Insert(0, new Succursale(0, "Toutes les succursales"));

            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = lsts;

            //cmbTypeVente
            cmbTypeVente.Properties.ValueMember = "Id";
            // The display column and the sort key follow the same language test. The list is
            // therefore alphabetical in the language the user actually reads.
            cmbTypeVente.Properties.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            cmbTypeVente.Properties.DataSource = Singleton.GetInstance.LstBatiments.OrderBy(t => Langue.IsAnglais() ? t.DescriptionAn : t.DescriptionFr).ToList();
            // Asks the DevExpress editor to rebuild its item list from the DataSource assigned
            // just above.
            cmbTypeVente.Properties.RefreshDataSource();

            // Calls the commission option's change handler directly, with null sender and null
            // event args, after every list has been bound. That handler must not rely on either
            // argument.
            rdnCommission_CheckedChanged(null, null);
        }

        /// <summary>
        /// Only an English branch exists. When the language is not English, the captions set by
        /// InitializeComponent stay unchanged. This method must run after InitializeComponent
        /// because it writes to the controls created there.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Management report";
                label1.Text = "From";
                label2.Text = "To";
                groupBox1.Text = "Reports";
                rdnCommission.Text = "Commissions";
                rdnBonLivraison.Text = "Preparation slips issued, prepared and partially shipped";
                rdnProvisionTransport.Text = "Provisions of transport";
                rdnAchat.Text = "Purchases";
                rdnPaiementsContractuels.Text = "Contractual Payments (T5018)";
                rdnStatutBonDeVente.Text = "Unbilled purchase agreement status";
                rdnAchatsVsVentes.Text = "Purchases vs sales";
                rdnTransactionDuJour.Text = "Daily transactions";
                groupBox2.Text = "Settings - General";
                rdnSansInstallations.Text = "Without installations";
                rdnAvecInstallations.Text = "With installations";
                rdnSommaire.Text = "Summary";
                rdnDetaille.Text = "Detailed";
                chkGroupeParFacture.Text = "Per invoice";
                label7.Text = "Page break";
                chkGraphique.Text = "Chart";
                grpGroup.Text = "Group by";
                label6.Text = "Possible groups";
                label21.Text = "Groups included in the report";
                label22.Text = "Drag";
                label24.Text = "Drop";
                btnInclureExclure.Text = "Include / Exclude";
                groupBox3.Text = "Filter";
                label8.Text = "Salesperson";
                label16.Text = "Branch";
                label14.Text = "Category";
                label13.Text = "From";
                label9.Text = "To";
                label10.Text = "Product";
                label12.Text = "From";
                label11.Text = "To";
                label15.Text = "Supplier";
                label20.Text = "Parameters - Purchase agreements status";
                rdnStatutsTous.Text = "All";
                rdnStatutsEntierementLivre.Text = "P.S. entirely issued";
                rdnStatutsNonLivre.Text = "No P.S. issued";
                rdnStatutsPartiellementLivre.Text = "P.S. partially issued";
                chkQteReelleExp.Text = "Generate from the actual quantity shipped";
                chkFacturesEntierementPayees.Text = "Fully paid invoices";
                // The two T5018 captions describe different layouts: two service providers per PDF
                // sheet for the government output, and one service provider per slip for the
                // personal output.
                rdnT5018Gouvernement.Text = "T5018 in Pdf or Xml format for government (2 service providers per Pdf sheet)";
                rdnT5018Perso.Text = "Generate T5018 slips for you and your service providers (1 service provider per slip)";
                rdnCommandePoseur.Text = "Installer work order";
                rdnAttributionHeures.Text = "Assignments of hours";
                // The \n splits the caption over two lines in the label.
                label25.Text = "Reference #\n(customer transaction)";
                // Tool items take their caption from Title rather than Text.
                qProduire.Title = "Generate";
                label26.Text = "Customer";
                chkInclureTransport.Text = "Include shipping / delivery costs";
                rdnReferencement.Text = "Referral Volume Rebate & Kickback";
                rdnRistourne.Text = "Customer Volume Rebate & Kickback";
                chkExclureFactPaiementEnRetard.Text = "Exclude invoices with late payments";
                rdnTravauxEnCours.Text = "Work in progress";
                label29.Text = "Project";
                label30.Text = "Type of sale";
                // The && displays a single ampersand. A lone & in a Label with mnemonics enabled
                // marks the next letter as an access key and is not shown.
                label27.Text = "Parameters - Volume Rebate && Kickback";
                label28.Text = "Parameters - Work in progress";
                chkGrouperParProjet.Text = "Group by project";
                chkFiltrerParCompagnie.Text = "Filter customer by type Company";
                chkSeulementProjet.Text = "Include projects only";
                chkInclureBVAucunAvancement.Text = "Include purchase agreements with no progress";
                chkExclureTransportCalculAvancement.Text = "Exclude provisions and transport costs in the calculation of progress";
                // Second tool item caption, for the XML output. Like qProduire, it is set through
                // Title.
                qProduireXml.Title = "Generate Xml";
                chkInclureRetenue.Text = "Include contractual holdbacks";
            }
        }


    }
}
