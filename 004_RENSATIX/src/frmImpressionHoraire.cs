/*
 * Builds a printed or on-screen schedule of installation, delivery, pickup and appointment events
 * for a date range, filtered by service provider, client and salesperson and sorted by a chosen
 * key. Both constructors run InitializeComponent, then Chargement, then apply the preset filters,
 * calling the same Validating handlers that user input triggers so the name labels fill in. Each
 * filter follows one pattern: Validating looks up the typed text, fills the label or colors the
 * box, TextChanged clears that color, F1 or the magnifier button opens a search dialog, and the
 * remove button clears the filter. The print handler resolves the filter texts again, queries
 * VmHoraireDuJour once per checked kind, maps the rows to ImpHoraire, sorts them and opens the
 * report in frmPrint.
 */
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Rapports;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmImpressionHoraire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        public enum Type
        {
            installation,
            livraison,
            cueillette,
            rendezvous
        }
        /// <summary>
        /// Opens the form on a single day: both bounds get date.Date, so any time of day is
        /// dropped. An id of 0 or less applies no filter, and type checks exactly one kind
        /// checkbox.
        /// </summary>
        public frmImpressionHoraire(DateTime date, int idFourn, frmImpressionHoraire.Type type, int idClient, int idVendeur)
        {
            this.InitializeComponent();
            // Chargement needs the controls that InitializeComponent creates. It may already fill
            // and disable the provider box; a positive idFourn still overwrites that text and
            // label.
            this.Chargement();

            this.dtpAu.Date = date.Date;
            this.dtpDu.Date = date.Date;
            if (idFourn > 0)
            {
                // The label takes NomAffichage when it isn't blank and Nom otherwise, the same
                // rule txtFS_Validating uses.
                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idFourn, false, null, null);
                if (fourn != null)
                {
                    this.txtFS.Text = fourn.Numero;
                    this.lblFS.Text = !string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom;
                }
            }

            if (idClient > 0)
            {
                var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(idClient, null, null, true);
                if (client != null)
                {
                    this.txtClient.Text = client.Numero;
                    // Null sender and e are fine here because the handler reads neither; it only
                    // needs the text to be set first so it can fill lblClient.
                    this.txtClient_Validating(null, null);
                }
            }

            if (idVendeur > 0)
            {
                var vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(idVendeur, null, null, true);
                if (vendeur != null)
                {
                    this.txtVendeur.Text = vendeur.NomUsager;
                    this.txtVendeur_Validating(null, null);
                }
            }

            // A value outside the four named kinds leaves every checkbox unchecked, and printing
            // then stops at the "at least one type" check until the user ticks one.
            switch (type)
            {
                case Type.cueillette:
                    this.chkCueillette.Checked = true;
                    break;
                case Type.installation:
                    this.chkInstallation.Checked = true;
                    break;
                case Type.livraison:
                    this.chkLivraison.Checked = true;
                    break;
                case Type.rendezvous:
                    this.chkRendezVous.Checked = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Same setup as the single-day constructor, but with separate bounds. Nothing here checks
        /// that du comes before au.
        /// </summary>
        public frmImpressionHoraire(DateTime du, DateTime au, int idFourn, frmImpressionHoraire.Type type, int idClient, int idVendeur)
        {
            this.InitializeComponent();
            this.Chargement();

            this.dtpAu.Date = au.Date;
            this.dtpDu.Date = du.Date;
            if (idFourn > 0)
            {
                var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idFourn, false, null, null);
                if (fourn != null)
                {
                    this.txtFS.Text = fourn.Numero;
                    this.lblFS.Text = !string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom;
                }
            }

            if (idClient > 0)
            {
                var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(idClient, null, null, true);
                if (client != null)
                {
                    this.txtClient.Text = client.Numero;
                    this.txtClient_Validating(null, null);
                }
            }

            if (idVendeur > 0)
            {
                var vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(idVendeur, null, null, true);
                if (vendeur != null)
                {
                    this.txtVendeur.Text = vendeur.NomUsager;
                    this.txtVendeur_Validating(null, null);
                }
            }


            switch (type)
            {
                case Type.cueillette:
                    this.chkCueillette.Checked = true;
                    break;
                case Type.installation:
                    this.chkInstallation.Checked = true;
                    break;
                case Type.livraison:
                    this.chkLivraison.Checked = true;
                    break;
                case Type.rendezvous:
                    this.chkRendezVous.Checked = true;
                    break;
                default:
                    break;
            }
        }

        #region Methode
        private void Chargement()
        {
            // The form's input controls, including the inner text boxes of both date pickers, are
            // registered with an EvenementControle bound to this form.
            EvenementControle echap = new EvenementControle(this);
            echap.ActiverEntree(new Control[]
            {
                this.cmbImprimantes,this.numCopies,this.dtpAu.txtDate,this.dtpDu.txtDate,this.txtFS,this.txtClient,this.txtVendeur
            });
            // InstalledPrinters yields printer names as strings, so the combo items are plain
            // names that Imprimer later casts back to string.
            foreach (string imprimante in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                this.cmbImprimantes.Items.Add(imprimante);

            // A new PrinterSettings starts on the system default printer, so that printer's name
            // is selected first.
            System.Drawing.Printing.PrinterSettings printersettings = new System.Drawing.Printing.PrinterSettings();
            this.cmbImprimantes.SelectedItem = printersettings.PrinterName;

            Traduction();

            // Users without HoraireTousUsagers are locked to their own service provider: the box
            // is filled and validated, then it and both of its buttons are disabled. If that
            // provider isn't found, nothing is locked.
            if (!Auth.Usager.Permissions.HoraireTousUsagers)
            {
                var f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(Auth.Usager.IdFournisseurService, false, null, null);
                if (f != null)
                {
                    this.txtFS.Text = f.Numero;
                    txtFS_Validating(null, null);
                    this.txtFS.Enabled = false;
                    this.btnRechercherFS.Enabled = false;
                    this.btnRetirerFs.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Only the English case changes texts. Controls not listed, such as the Installation and
        /// Rendez-vous checkboxes and the Date sort button, keep their designer text in both
        /// languages.
        /// </summary>
        private void Traduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Print schedule";
                this.label2.Text = "Printers";
                this.groupBox1.Text = "Output";
                this.rdnImprimante.Text = "Printer";
                this.rdnEcran.Text = "Screen";
                this.label1.Text = "From";
                this.label4.Text = "To";
                this.chkLivraison.Text = "Delivery";
                this.chkCueillette.Text = "Pick up";
                this.label5.Text = "Service provider";
                this.qitmAnnuler.Title = "Cancel";
                this.qitmImprimer.Title = "Print";
                this.label7.Text = "Customer";
                this.label9.Text = "Salesperson";
                this.RdnTrierClient.Text = "Customer";
                this.rdnTrierFs.Text = "Service provider";
                this.rdnTrierReference.Text = "Reference";
                this.rdnTrierVendeur.Text = "Salesperson";
                this.groupBox2.Text = "Sort by";
            }
        }
        /// <summary>
        /// On screen, the report is built with null printer settings and shown in a preview at zoom
        /// 1 and a fixed size. On a printer, it is built from the chosen printer and copy count and
        /// printed at once. typeAss and idFS are passed to ImpRapport unchanged.
        /// </summary>
        private void Imprimer(List<Entites.HoraireJour> lstHoraire, int idFS, InstallationAssignation.Type typeAss)
        {
            ImpRapport impRapport = null;
            if (this.rdnEcran.Checked)
            {
                impRapport = new ImpRapport((System.Drawing.Printing.PrinterSettings)null, ImpRapport.Rapport.Horaire, ImpRapport.SortieDImpression.Ecran, ImpRapport.Horaire.DateADate, lstHoraire, this.dtpDu.Date, this.dtpAu.Date, idFS, typeAss);
                System.Windows.Forms.PrintPreviewDialog PrintPreview = new System.Windows.Forms.PrintPreviewDialog();
                PrintPreview.Document = impRapport;
                PrintPreview.PrintPreviewControl.Zoom = 1;
                PrintPreview.Width = 832;
                PrintPreview.Height = 678;
                // The preview may hold a ToolStrip or an older ToolBar; in both, the first item is
                // the print button, so disabling it keeps the preview display-only.
                foreach (Control c in PrintPreview.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
                // Show is not modal, so this method returns while the preview stays open.
                PrintPreview.Show();
            }
            else
            {
                System.Drawing.Printing.PrinterSettings printersettings = new System.Drawing.Printing.PrinterSettings();
                printersettings.PrinterName = (string)this.cmbImprimantes.SelectedItem;
                // numCopies starts at a minimum of 1 with the control's default maximum, so the
                // value fits in a short; for example, 3 gives Copies = 3.
                printersettings.Copies = Convert.ToInt16(this.numCopies.Value);

                impRapport = new ImpRapport(printersettings, ImpRapport.Rapport.Horaire, ImpRapport.SortieDImpression.Imprimante, ImpRapport.Horaire.DateADate, lstHoraire, this.dtpDu.Date, this.dtpAu.Date, idFS, typeAss);
                impRapport.Print();
            }
        }
        /// <summary>
        /// Each result row is an object array holding an InstallationOccurence at index 0 and an
        /// InstallationAssignation at index 1; fields from both are merged into one HoraireJour.
        /// </summary>
        private List<Entites.HoraireJour> RemplirListe(List<object[]> result)
        {
            List<Entites.HoraireJour> lstHoraire = new List<Entites.HoraireJour>();
            foreach (object[] res in result)
            {
                Entites.InstallationOccurence occurence = (Entites.InstallationOccurence)res[0];
                Entites.InstallationAssignation assignation = (Entites.InstallationAssignation)res[1];

                Entites.HoraireJour horaire = new Entites.HoraireJour();
                horaire.commentaire = occurence.Commentaire;
                horaire.date = occurence.Date;
                horaire.dateAnnule = occurence.DateAnnule;
                horaire.dateChangement = occurence.DateChangement;
                horaire.dateLivre = occurence.DateLivre;
                horaire.datePrepare = occurence.DatePrepare;
                horaire.dateReporte = occurence.DateReporte;
                horaire.dateSorti = occurence.DateSorti;
                horaire.id = occurence.Id;
                horaire.idAssignation = occurence.IdAssignation;
                horaire.idFournisseurService = occurence.IdFournService;
                horaire.idStatut = occurence.Statut;
                horaire.idUsagerVendeur = assignation.IdUsagerVendeur;
                horaire.modeLivraison = occurence.ModeLivraison;
                horaire.noClient = assignation.NoClient;
                horaire.ordre = assignation.Ordre;
                // A blank reference is written back to the assignation as "0" so the conversion
                // below gives 0. Any other text that isn't an integer makes Convert.ToInt32 throw
                // FormatException.
                if (string.IsNullOrWhiteSpace(assignation.NoReference))
                    assignation.NoReference = "0";
                horaire.reference = Convert.ToInt32(assignation.NoReference);
                horaire.succursale = assignation.IdSuccursale;
                horaire.tempsReserve = occurence.TempsReserve;
                horaire.StrTempsReserve = occurence.StrTempsReserve;
                lstHoraire.Add(horaire);
            }
            return lstHoraire;
        }
        private List<ImpHoraire> RemplirListe2(List<object[]> result)
        {
            List<ImpHoraire> lstHoraire = new List<ImpHoraire>();
            foreach (object[] res in result)
            {
                Entites.InstallationOccurence occurence = (Entites.InstallationOccurence)res[0];
                Entites.InstallationAssignation assignation = (Entites.InstallationAssignation)res[1];

                ImpHoraire horaire = new ImpHoraire();
            }
            return lstHoraire;
        }
        #endregion
        #region Event
        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This runs when the screen option is checked and again when it is unchecked. The printer
        /// and copy count only apply to printer output, so they are disabled for screen output.
        /// </summary>
        private void rdnEcran_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdnEcran.Checked)
            {
                this.cmbImprimantes.Enabled = false;
                this.numCopies.Enabled = false;
            }
            else
            {
                this.cmbImprimantes.Enabled = true;
                this.numCopies.Enabled = true;
            }
        }

        /// <summary>
        /// Builds and shows the schedule report. Two checks come first: at least one kind must be
        /// ticked, and both dates must be present. Neither failure changes the cursor, because the
        /// wait cursor is only set after both checks pass.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (!this.chkCueillette.Checked && !this.chkInstallation.Checked && !this.chkLivraison.Checked && !this.chkRendezVous.Checked)
            {
                string message = string.Empty;
                if (Langue.IsAnglais())
                    message = "You must select at least one type (Installation, Delivery, Pick up, Rendez-vous)";
                else
                    message = "Vous devez sélectionner au moins un type (Installation, Livraison, Cueillette, Rendez-vous)";

                System.Windows.Forms.MessageBox.Show(message, "Attention");
                return;
            }

            // A date counts as missing when its text box is blank or its Date equals January 1 of
            // year 1, the DateTime default. The order of the two dates isn't checked.
            if (string.IsNullOrWhiteSpace(this.dtpAu.txtDate.Text) || this.dtpAu.Date.Date == new DateTime(1, 1, 1).Date || string.IsNullOrWhiteSpace(this.dtpDu.txtDate.Text) || this.dtpDu.Date.Date == new DateTime(1, 1, 1).Date)
            {
                string message = string.Empty;
                if (Langue.IsAnglais())
                    message = "You must enter a valid date range";
                else
                    message = "Vous devez entrer une plage de date valide";

                System.Windows.Forms.MessageBox.Show(message, "Attention");
                return;
            }

            this.Cursor = Cursors.AppStarting;
            int id = 0;
            Fournisseur fourn = null;
            // The filters are looked up again from the text instead of being read from the labels.
            // An unknown provider number leaves id at 0, the same value as an empty box; the
            // client and salesperson filters work the same way with an empty number and 0.
            if (!string.IsNullOrWhiteSpace(this.txtFS.Text))
            {
                fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtFS.Text.Trim(), null, null, 0, null, null);
                if (fourn != null)
                    id = fourn.IdFournisseur;
            }

            string noClient = string.Empty;
            Client client = null;
            if (!string.IsNullOrWhiteSpace(this.txtClient.Text))
            {
                client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(this.txtClient.Text.Trim(), null, null);
                if (client != null)
                    noClient = client.Numero;
            }

            int idVendeur = 0;
            Usager vendeur = null;
            if (!string.IsNullOrWhiteSpace(this.txtVendeur.Text))
            {
                // The salesperson is looked up with GetUsagerIndetermine on the raw text, the same
                // lookup txtVendeur_Validating uses.
                vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtVendeur.Text.Trim(), null, null);
                if (vendeur != null)
                    idVendeur = vendeur.Id;
            }

            TrierPar trierPar;
            // Date is used when no sort button is checked.
            if (rdnTrierDate.Checked) trierPar = TrierPar.date;
            else if (rdnTrierReference.Checked) trierPar = TrierPar.reference;
            else if (rdnTrierFs.Checked) trierPar = TrierPar.fournService;
            else if (RdnTrierClient.Checked) trierPar = TrierPar.client;
            else if (rdnTrierVendeur.Checked) trierPar = TrierPar.vendeur;
            else trierPar = TrierPar.date;

            List<ImpHoraire> lstHoraire2 = new List<ImpHoraire>();

            // Rows are gathered in a fixed order: installations, deliveries, pickups, then
            // appointments. type ends up as the last checked kind; for example, installation plus
            // pickup gives cueillette, and that single kind goes to the report.
            List<VmHoraireDuJour> lstHoraireX = new List<VmHoraireDuJour>();
            InstallationAssignation.Type type = InstallationAssignation.Type.installation;
            if (this.chkInstallation.Checked)
            {
                // Every query gets the start date, false, the provider id, the client number, the
                // salesperson id, an empty TypeEntite list and the end date.
                lstHoraireX.AddRange(VmHoraireDuJour.GetLstHoraireInstallation(this.dtpDu.Date, false, id, noClient, idVendeur, new List<TypeEntite>(), this.dtpAu.Date));
                type = InstallationAssignation.Type.installation;
            }
            if (this.chkLivraison.Checked)
            {
                lstHoraireX.AddRange(VmHoraireDuJour.GetLstHoraireLivraison(this.dtpDu.Date, false, id, noClient, idVendeur, new List<TypeEntite>(), this.dtpAu.Date));
                type = InstallationAssignation.Type.livraison;
            }
            if (this.chkCueillette.Checked)
            {
                lstHoraireX.AddRange(VmHoraireDuJour.GetLstHoraireCueilletteOuRV(this.dtpDu.Date, false, id, noClient, idVendeur, InstallationAssignation.Type.cueillette, new List<TypeEntite>(), this.dtpAu.Date));
                type = InstallationAssignation.Type.cueillette;
            }
            // int.MaxValue means no appointment rows, so the position test in the mapping loop
            // never passes. Otherwise it holds the number of rows before the appointments; for
            // example, 4 installation and 2 delivery rows give 6, so rows 6 and after are
            // appointments.
            int debutRv = int.MaxValue;
            if (this.chkRendezVous.Checked)
            {
                List<VmHoraireDuJour> lstRv = VmHoraireDuJour.GetLstHoraireCueilletteOuRV(this.dtpDu.Date, false, id, noClient, idVendeur, InstallationAssignation.Type.rendezvous, new List<TypeEntite>(), this.dtpAu.Date);
                // When GetCrmActif is true, appointments are ordered by DateDebutRV before they
                // are appended; otherwise they keep their query order.
                if (Singleton.GetInstance.GetCrmActif)
                    lstRv = lstRv.OrderBy(d => d.DateDebutRV).ToList();
                debutRv = lstHoraireX.Count;
                lstHoraireX.AddRange(lstRv);
                type = InstallationAssignation.Type.rendezvous;
            }

            int index = 0;
            foreach (VmHoraireDuJour horaireX in lstHoraireX)
            {
                ImpHoraire horaire = new ImpHoraire();
                horaire.Adresse = horaireX.AdresseClient;
                horaire.Client = horaireX.Client;
                horaire.Commentaire = horaireX.Commentaire;
                horaire.Date = horaireX.Date.ToShortDateString();
                horaire.FournisseurService = horaireX.NomFS;
                // A DispositionDuMateriel of 0 shows nothing; any other value is turned into text
                // by InstallationAssignation.DispositionDuMaterielToString.
                horaire.MaterielSurPlace = horaireX.DispositionDuMateriel != 0 ? InstallationAssignation.DispositionDuMaterielToString(horaireX.DispositionDuMateriel) : string.Empty;
                // The delivery text is shown when it isn't blank, otherwise the numeric reference
                // as text.
                horaire.ReferenceLivraison = !string.IsNullOrWhiteSpace(horaireX.Livraison) ? horaireX.Livraison : horaireX.Reference.ToString();
                // A preformatted reserved time is preferred, with TempsReserveToString as the
                // fallback.
                horaire.TempsReserve = !string.IsNullOrWhiteSpace(horaireX.StrTempsReserve) ? horaireX.StrTempsReserve : horaireX.TempsReserveToString();
                horaire.Vehicule = horaireX.Vehicule;
                horaire.Vendeur = horaireX.Vendeur;
                // Appointment rows are added last, so the row's position tells its own kind. Only
                // appointment rows show the place field instead of the customer address.
                if (index++ >= debutRv)
                    horaire.Adresse = horaireX.Lieu;
                // Rows are built in full before sorting, so the address or place choice made from
                // position survives the reorder. OrderBy is stable, so rows with equal keys keep
                // their query order. References sort as text, so "10" comes before "9".
                lstHoraire2.Add(horaire);
            }


            // Date is a string from ToShortDateString, so it is parsed back with the same culture
            // to sort in calendar order.
            if (rdnTrierDate.Checked) lstHoraire2 = lstHoraire2.OrderBy(h => DateTime.Parse(h.Date)).ToList();
            else if (RdnTrierClient.Checked) lstHoraire2 = lstHoraire2.OrderBy(h => h.Client).ToList();
            else if (rdnTrierFs.Checked) lstHoraire2 = lstHoraire2.OrderBy(h => h.FournisseurService).ToList();
            else if (rdnTrierReference.Checked) lstHoraire2 = lstHoraire2.OrderBy(h => h.ReferenceLivraison).ToList();
            else if (rdnTrierVendeur.Checked) lstHoraire2 = lstHoraire2.OrderBy(h => h.Vendeur).ToList();

            // The company name heads the report, with the chosen date bounds and a title in the
            // current language.
            var InfoCompagnie = new Entites.Parametre.InfoCompagnie(null, null, true);
            ReportHeader header = new ReportHeader();
            header.Company = InfoCompagnie.Nom;
            header.FromDate = this.dtpDu.Date;
            header.ToDate = this.dtpAu.Date;
            if (Langue.IsAnglais())
                header.Title = "DAILY SCHEDULE";
            else
                header.Title = "HORAIRE DU JOUR";

            // The display names are fetched again from the resolved filters: salesperson as first
            // and last name, a company client by its name and a person client by first and last
            // name, and the provider by NomAffichage or else Nom.
            string strVend = string.Empty;
            string strClient = string.Empty;
            string strFS = string.Empty;
            if (idVendeur > 0)
            {
                var vend = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(idVendeur, null, null, true);
                if (vend != null)
                    strVend = vend.Prenom + " " + vend.Nom;
            }

            if (!string.IsNullOrWhiteSpace(noClient))
            {
                var clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient, null, null);
                if (clt != null)
                    strClient = clt.TypeDeClient == Client.TypeClient.compagnie ? clt.Nom : clt.Prenom + " " + clt.Nom;
            }
            if (id > 0)
            {
                var fournService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(id, false, null, null);
                if (fournService != null)
                    strFS = !string.IsNullOrWhiteSpace(fournService.NomAffichage) ? fournService.NomAffichage : fournService.Nom;
            }

            // The non-empty names are joined with line breaks in the order salesperson, client,
            // provider. For example, a client and a provider with no salesperson give "client
            // name", a new line, "provider name".
            string strFiltres = string.Empty;
            if (!string.IsNullOrWhiteSpace(strVend))
                strFiltres = strVend;
            if (!string.IsNullOrWhiteSpace(strClient) && !string.IsNullOrWhiteSpace(strFiltres))
                strFiltres += Environment.NewLine + strClient;
            else if (!string.IsNullOrWhiteSpace(strClient))
                strFiltres = strClient;
            if (!string.IsNullOrWhiteSpace(strFS) && !string.IsNullOrWhiteSpace(strFiltres))
                strFiltres += Environment.NewLine + strFS;
            else if (!string.IsNullOrWhiteSpace(strFS))
                strFiltres = strFS;

            // CreateDocument renders the report before frmPrint shows it. The viewer opens without
            // blocking, so this form stays open for further prints.
            Impression.XtraHoraire imp = new Impression.XtraHoraire(header, strFiltres, type, lstHoraire2);
            imp.CreateDocument();
            frmPrint frm = new frmPrint(imp);
            frm.Show();
            // The default cursor comes back only after the viewer is open.
            this.Cursor = Cursors.Default;
        }
        #region Filtre FS
        /// <summary>
        /// An empty box just clears the label. An unknown number clears the label, puts focus and
        /// selection back in the box and colors it with Util.GetCouleurTextbox. e is never read,
        /// because direct calls pass null, and the event is never canceled. A match replaces the
        /// text with the stored number and shows the name.
        /// </summary>
        private void txtFS_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtFS.Text))
            {
                this.lblFS.ResetText();
                return;
            }
            var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtFS.Text.Trim(), null, null, 0, null, null);
            if (fourn == null)
            {
                this.lblFS.ResetText();
                this.txtFS.Focus();
                this.txtFS.SelectAll();
                this.txtFS.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                this.txtFS.Text = fourn.Numero;
                this.lblFS.Text = !string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom;
            }
        }
        /// <summary>
        /// Any edit restores the normal background, so the not-found color lasts only until the
        /// user types.
        /// </summary>
        private void txtFS_TextChanged(object sender, EventArgs e)
        {
            this.txtFS.BackColor = SystemColors.Window;
        }
        /// <summary>
        /// The search dialog is modal, and only the first selected provider is used. A null entry
        /// empties the box, and validation then clears the label.
        /// </summary>
        private void btnRechercherFS_Click(object sender, EventArgs e)
        {
            frmRechercheFournService2 frm = new frmRechercheFournService2(false, DateTime.Now, false, frmRechercheFournService2.AppelerPar.autre, true, false);
            frm.ShowDialog();
            if (frm.LstFournSelectionne != null && frm.LstFournSelectionne.Count > 0)
            {
                Fournisseur f = frm.LstFournSelectionne[0];
                this.txtFS.Text = f != null ? f.Numero : string.Empty;
                txtFS_Validating(null, null);
            }
        }
        /// <summary>
        /// F1 in the box opens the same search as the magnifier button.
        /// </summary>
        private void txtFS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                this.btnRechercherFS_Click(null, null);
        }
        /// <summary>
        /// Clearing both the text and the label removes the filter; an empty box resolves to
        /// provider id 0 at print time.
        /// </summary>
        private void btnRetirerFs_Click(object sender, EventArgs e)
        {
            this.txtFS.ResetText();
            this.lblFS.ResetText();
        }
        #endregion
        #region Filtre Client
        /// <summary>
        /// Same flow as txtFS_Validating, but on success the typed text is kept as is. Company
        /// clients are labeled by name, other clients by first and last name.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtClient.Text))
            {
                this.lblClient.ResetText();
                return;
            }

            var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(this.txtClient.Text.Trim(), null, null);
            if (client == null)
            {
                this.lblClient.ResetText();
                this.txtClient.Focus();
                this.txtClient.SelectAll();
                this.txtClient.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                if (client.TypeDeClient == Client.TypeClient.compagnie)
                    this.lblClient.Text = client.Nom;
                else
                    this.lblClient.Text = client.Prenom + " " + client.Nom;
            }
        }
        /// <summary>
        /// Restores the normal background after the not-found color on any edit.
        /// </summary>
        private void txtClient_TextChanged(object sender, EventArgs e)
        {
            this.txtClient.BackColor = SystemColors.Window;
        }
        /// <summary>
        /// Modal client search; a picked client's number is put in the box and validated to fill
        /// the label.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne != null)
            {
                this.txtClient.Text = frm.ClientSelectionne.Numero;
                txtClient_Validating(null, null);
            }
        }
        /// <summary>
        /// F1 opens the client search.
        /// </summary>
        private void txtClient_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                this.btnRechercherClient_Click(null, null);
        }
        /// <summary>
        /// An empty box leaves the client number empty at print time, so no client filter applies.
        /// </summary>
        private void btnRetirerClient_Click(object sender, EventArgs e)
        {
            this.txtClient.ResetText();
            this.lblClient.ResetText();
        }
        #endregion
        #region Filtre Vendeur
        /// <summary>
        /// Same flow as the other filters; a match replaces the typed text with the user's
        /// NomUsager and labels it with first and last name.
        /// </summary>
        private void txtVendeur_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtVendeur.Text))
            {
                this.lblVendeur.ResetText();
                return;
            }

            var vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtVendeur.Text.Trim(), null, null);
            if (vendeur == null)
            {
                this.lblVendeur.ResetText();
                this.txtVendeur.Focus();
                this.txtVendeur.SelectAll();
                this.txtVendeur.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                this.txtVendeur.Text = vendeur.NomUsager;
                this.lblVendeur.Text = vendeur.Prenom + " " + vendeur.Nom;
            }
        }
        /// <summary>
        /// Restores the normal background after the not-found color on any edit.
        /// </summary>
        private void txtVendeur_TextChanged(object sender, EventArgs e)
        {
            this.txtVendeur.BackColor = SystemColors.Window;
        }
        /// <summary>
        /// Modal user search; the picked user's NomUsager goes in the box and is validated.
        /// </summary>
        private void btnRechercherVendeur_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frm = new frmRechercheUsagers(false);
            frm.ShowDialog();
            if (frm.usagerSelectionne != null)
            {
                this.txtVendeur.Text = frm.usagerSelectionne.NomUsager;
                txtVendeur_Validating(null, null);
            }
        }
        /// <summary>
        /// F1 opens the salesperson search.
        /// </summary>
        private void txtVendeur_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                this.btnRechercherVendeur_Click(null, null);
        }
        /// <summary>
        /// An empty box resolves to salesperson id 0 at print time.
        /// </summary>
        private void btnRetirerVendeur_Click(object sender, EventArgs e)
        {
            this.txtVendeur.ResetText();
            this.lblVendeur.ResetText();
        }
        #endregion
        #endregion
        #region Object
        /// <summary>
        /// One report row, with every value already formatted as text; Date comes from
        /// ToShortDateString, which is why the date sort parses it back.
        /// </summary>
        public class ImpHoraire
        {
            public string Date { get; set; }
            public string ReferenceLivraison { get; set; }
            public string Client { get; set; }
            public string FournisseurService { get; set; }
            public string Vehicule { get; set; }
            public string TempsReserve { get; set; }
            public string MaterielSurPlace { get; set; }
            public string Adresse { get; set; }
            public string Commentaire { get; set; }
            public string Vendeur { get; set; }
        }
        /// <summary>
        /// Sort keys matching the five "Sort by" radio buttons.
        /// </summary>
        public enum TrierPar
        {
            date, reference, fournService, client, vendeur
        }
        #endregion
    }
}
