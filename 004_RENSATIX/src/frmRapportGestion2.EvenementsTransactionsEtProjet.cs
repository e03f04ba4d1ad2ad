/*
 * Handles the events of a management-report criteria form. Search buttons and the project field
 * turn a user's choice into filter values: the project id goes into txtProjet.Tag, and the visible
 * text is only the name. The work-in-progress toggle enables, hides and relabels controls for that
 * mode, then resets the filters. The XML menu action checks its inputs and asks for confirmation.
 * It then writes a T5018 submission of contractor payments for the dtpDu–dtpAu range to a
 * temporary file, validates it, and either shows the errors or lets the user save a copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.BO.ProjetClientRecherche;
using System.IO;
using System.Text;
using System.Xml;

namespace RENSATIX
{
    public partial class frmRapportGestion2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Opens the transaction search modally. Once it closes, the chosen id is looked up again
        /// to get the transaction, and its reference is copied into the client-transaction filter.
        /// </summary>
        private void btnRechercherTransactionClient_Click(object sender, EventArgs e)
        {
            frmRechercheTransaction f = new frmRechercheTransaction(false);
            f.ShowDialog();
            // The search form reports no selection with an id of zero or less, and the field is
            // then left unchanged.
            if (f.IdTransactionSelectionne > 0)
            {
                Entites.Transaction t = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(f.IdTransactionSelectionne);
                this.txtTransactionClient.Text = t.Reference.ToString();
            }
        }

        /// <summary>
        /// Opens the client search modally and copies the chosen client's number into the client
        /// filter. Closing the search without a choice leaves the filter as it was.
        /// </summary>
        private void btnRechercheClient_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheClient frm = new Comptabilite.frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne != null)
            {
                txtClient.Text = frm.ClientSelectionne.Numero;
            }
        }

        /// <summary>
        /// Only the captions of the three slip-status radio buttons change here. Which button is
        /// checked, and whether it is enabled, are left as they were.
        /// </summary>
        private void chkQteReelleExp_CheckedChanged(object sender, EventArgs e)
        {
            // With real shipped quantities the status choices speak of shipped slips rather than
            // issued ones.
            if (this.chkQteReelleExp.Checked)
            {
                this.rdnStatutsPartiellementLivre.Text = "B.P. partiellement expédié";  
                this.rdnStatutsEntierementLivre.Text = "B.P. entièrement expédié";  
                this.rdnStatutsNonLivre.Text = "Aucun B.P. expédié des B.P. émis";  
            }
            else
            {
                this.rdnStatutsPartiellementLivre.Text = "B.P partiellement émis";
                this.rdnStatutsEntierementLivre.Text = "B.P. entièrement émis";
                this.rdnStatutsNonLivre.Text = "Aucun B.P. émis";
            }
        }

        /// <summary>
        /// Radio buttons raise CheckedChanged both when they gain the check and when they lose it.
        /// The else branch therefore runs whenever another report type takes the check away from
        /// work in progress.
        /// </summary>
        private void rdnTravauxEnCours_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdnTravauxEnCours.Checked)
            {
                this.cmbVendeur.Enabled = true;
                this.cmbSuccursale.Enabled = true;
                this.txtClient.Enabled = true;
                this.btnRechercheClient.Enabled = true;
                // Entering work in progress always selects the summary layout, so a detailed
                // choice from the previous mode is replaced.
                this.rdnSommaire.Enabled = true;
                this.rdnSommaire.Checked = true;
                this.rdnDetaille.Enabled = true;

                // DTP Date
                this.dtpDu.Visible = false;
                // Only the end date stays usable in this mode, since dtpDu is hidden just above.
                this.dtpAu.Enabled = true;
                // In work-in-progress mode only the end date applies, so the label moves over that
                // picker and becomes "as of".
                this.label1.Text = Langue.IsAnglais() ? "Generate as of" : "Générer en date du";
                this.label2.Visible = false;
                this.label3.Visible = false;
                this.label4.Visible = false;
                // The label keeps its vertical position and takes the end-date picker's horizontal
                // position, so it sits over the only visible date.
                this.label1.Location = new System.Drawing.Point(this.dtpAu.Location.X, label1.Location.Y);

                this.rdnSansInstallations.Enabled = false;
                this.rdnAvecInstallations.Enabled = false;
                this.chkInclureTransport.Enabled = false;
                this.chkGroupeParFacture.Enabled = false;
                this.rdnStatutsEntierementLivre.Enabled = false;
                this.rdnStatutsNonLivre.Enabled = false;
                this.rdnStatutsPartiellementLivre.Enabled = false;
                this.rdnStatutsTous.Enabled = false;
                // These two boxes are unchecked as well as disabled, so a payment filter chosen
                // earlier cannot stay active while the user can no longer see or change it.
                this.chkFacturesEntierementPayees.Enabled = false;
                this.chkFacturesEntierementPayees.Checked = false;
                this.chkExclureFactPaiementEnRetard.Enabled = false;
                this.chkExclureFactPaiementEnRetard.Checked = false;

                // Page Break
                this.chkGraphique.Enabled = false;
                this.cmbPageBreak.Enabled = false;

                // Grouper par
                this.grpGroup.Enabled = false;

                // Premiere section
                this.cmbCategorieA.Enabled = false;
                this.cmbCategorieDe.Enabled = false;
                this.txtProduitA.Enabled = false;
                this.txtProduitDe.Enabled = false;
                this.txtFournisseur.Enabled = false;
                this.txtTransactionClient.Enabled = false;
                this.btnRechercherTransactionClient.Enabled = false;

                // Filtering by company is offered only in this mode; the else branch disables it
                // again.
                this.chkFiltrerParCompagnie.Enabled = true;

                // The project options below are enabled together here and disabled together in the
                // else branch, so they are only usable in work-in-progress mode.
                this.chkGrouperParProjet.Enabled = true;
                this.chkSeulementProjet.Enabled = true;
                this.chkInclureBVAucunAvancement.Enabled = true;
                this.chkExclureTransportCalculAvancement.Enabled = true;
                this.txtProjet.Enabled = true;
                this.cmbTypeVente.Enabled = true;
                this.btnRechercherProjet.Enabled = true;

                // Bouton pour recherche
                btnRechercherProduitDe.Enabled = false;
                btnRechercherProduitA.Enabled = false;
                btnRechercherFournisseur.Enabled = false;
            }
            else
            {
                // Leaving the mode brings back the start date and its labels. The else branch
                // changes only the date controls and the project options.
                this.dtpDu.Visible = true;
                this.label1.Text = Langue.IsAnglais() ? "From" : "Du";
                this.label2.Visible = true;
                this.label3.Visible = true;
                this.label4.Visible = true;
                // The label is moved back to label2's horizontal position, undoing the shift made
                // when the mode was entered.
                this.label1.Location = new System.Drawing.Point(this.label2.Location.X, label1.Location.Y);

                this.chkFiltrerParCompagnie.Enabled = false;

                this.chkGrouperParProjet.Enabled = false;
                this.txtProjet.Enabled = false;
                this.btnRechercherProjet.Enabled = false;
                this.chkSeulementProjet.Enabled = false;
                this.chkInclureBVAucunAvancement.Enabled = false;
                this.chkExclureTransportCalculAvancement.Enabled = false;
                this.cmbTypeVente.Enabled = false;
            }

            // Filters are reset after each mode switch so values entered under one mode are not
            // carried into the other.
            ResetFilters(false);
        }
        /// <summary>
        /// Picks a contractor project through the search form. The name is shown in txtProjet and
        /// the id is kept in its Tag, the same pair that txtProjet_Validating sets.
        /// </summary>
        private void btnRechercherProjet_Click(object sender, EventArgs e)
        {
            frmRechercheProjet f = new frmRechercheProjet(TypeProjet.contracteur);
            f.ShowDialog();

            // A zero or negative id means the search closed without a choice, and nothing changes.
            if (f.IdProjet > 0)
            {
                Entites.ProjetContracteur projetContracteur = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(f.IdProjet);
                // If the id no longer resolves to a project, the text and Tag are left as they
                // were.
                if (projetContracteur != null)
                {
                    this.txtProjet.Text = projetContracteur.Nom;
                    this.txtProjet.Tag = projetContracteur.Id;
                }
            }
        }

        /// <summary>
        /// Turns what the user typed into a project choice when the field loses focus. The outcome
        /// is either a name in Text with its id in Tag, or an empty field with a null Tag.
        /// </summary>
        private void txtProjet_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Modified is cleared first so that later validations do not search again until the
            // user types once more.
            if (txtProjet.Modified)
            {
                txtProjet.Modified = false;

                if (string.IsNullOrWhiteSpace(txtProjet.Text))
                {
                    // An empty text clears the Tag, which holds the selected project id.
                    txtProjet.Tag = null;
                }
                else
                {
                    // The trimmed text is matched against project numbers and names, so a partial
                    // number or name may return several projects.
                    List<Entites.ProjetContracteur> lstProjetContracteur = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetListeProjetContracteurParNumeroEtNom(this.txtProjet.Text.Trim());
                    // Several matches open the search form prefilled with the text; one match
                    // fills in directly; none clears the field and returns focus.
                    if (lstProjetContracteur.Count > 1)
                    {
                        // The dialog is opened already filtered on the typed text and is disposed
                        // when the block ends.
                        using (frmRechercheProjet f = new frmRechercheProjet(TypeProjet.contracteur, this.txtProjet.Text.Trim()))
                        {
                            f.ShowDialog();
                            // If the dialog closes without a choice, the typed text stays in the
                            // field and Tag keeps whatever id it held before.
                            if (f.IdProjet > 0)
                            {
                                Entites.ProjetContracteur projetContracteur = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(f.IdProjet);
                                if (projetContracteur != null)
                                {
                                    this.txtProjet.Text = projetContracteur.Nom;
                                    this.txtProjet.Tag = projetContracteur.Id;
                                }
                            }
                        }
                    }
                    else if (lstProjetContracteur.Count == 1)
                    {
                        // A single match replaces the typed text with the full project name, so
                        // the field always shows names rather than numbers.
                        this.txtProjet.Text = lstProjetContracteur[0].Nom;
                        this.txtProjet.Tag = lstProjetContracteur[0].Id;
                    }
                    else
                    {
                        string msg = "Aucun projet trouvé";
                        if (Langue.IsAnglais()) msg = "No project found";
                        MessageBox.Show(msg, "Attention");
                        // e.Cancel is not set, so leaving the field is not blocked; the text and
                        // Tag are cleared and focus is requested back instead.
                        this.txtProjet.ResetText();
                        this.txtProjet.Tag = null;
                        this.txtProjet.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the T5018 submission. The steps run in order: account-number check, date check,
        /// confirmation, fiscal-year lookup, T619 contact form, writing the XML to a temporary
        /// folder, validation, then either the error list or a save dialog. Every early return
        /// before the file is written leaves nothing on disk.
        /// </summary>
        private void qProduireXml_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // parametres supplies the account number that is tested here and then written three
            // times into the file.
            Entites.Parametre parametres = new Entites.Parametre();
            string msg;
            // The transmitter account number is written into the T619 header, each slip and the
            // summary, so the export cannot proceed without it.
            if (string.IsNullOrWhiteSpace(parametres.NoCompteARC))
            {
                if (Langue.IsAnglais()) msg = "You must register your Canada Revenue Agency account number in the settings company tab";
                else msg = "Vous devez enregistrer votre numéro de compte de l'agence du revenu du Canada dans les paramètres système onglet société";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // DateTime(1,1,1) is the default value, so this catches date pickers that were left
            // empty.
            if (this.dtpDu.DateTime.Date == new DateTime(1, 1, 1).Date || dtpAu.DateTime.Date == new DateTime(1, 1, 1).Date)
            {
                if (Langue.IsAnglais()) msg = "You must select a start date and an end date";
                else msg = "Vous devez sélectionner une date de début et une date de fin";
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (Langue.IsAnglais())
            {
                msg = "Service providers that do not have an identification number or social insurance number will be ignored. " +
                    "To register an identification number or a social insurance number, go to the supplier record (\"Supplier\" menu, \"Supplier\" button)." +
                    Environment.NewLine + Environment.NewLine +
                    "If the service provider has provided you with an identification number, it is mandatory that this is their beneficiary account number with the CRA (example: 123456789RT0001, 123456789RZ0001 etc)." +
                    Environment.NewLine + Environment.NewLine + "Would you like to continue ?";
            }
            else
            {
                msg = "Les fournisseurs de service ne possédant pas de numéro d'identification ou de numéro d'assurance sociale seront ignorés. " +
                    "Pour enregistrer un numéro d'identification ou un numéro d'assurance social, dirigez-vous vers la fiche du fournisseur (menu « Fournisseur », bouton « Fournisseur »)." +
                    Environment.NewLine + Environment.NewLine +
                    "Si le fournisseur de service vous a fourni un numéro d'identification, il est obligatoire que celui-ci soit son numéro de compte bénéficiaire chez l'ARC (exemple : 123456789RT0001, 123456789RZ0001 etc)." +
                    Environment.NewLine + Environment.NewLine + "Désirez-vous continuer ?";
            }
            // Answering No stops the export before any fiscal-year lookup or file work.
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }

            // The fiscal year is looked up from the end date only; its end date is what goes into
            // PRD_END_DT, whatever start date was chosen.
            Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(this.dtpAu.DateTime);
            // The fiscal year found here is passed to the T619 form and later supplies the
            // PRD_END_DT day, month and year.
            Comptabilite.Exercice exercice = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periode.IdExercice);

            frmEnvoieT5018Xml frm = new frmEnvoieT5018Xml(exercice);
            frm.ShowDialog();
            // The user can still cancel from the T619 form; nothing has been written at that
            // point.
            if (frm.ActionPoserParUsager == frmEnvoieT5018Xml.Action.annuler) return;

            // The cursor is restored when the folder cannot be created and again right after
            // validation, before any result dialog is shown.
            this.Cursor = Cursors.AppStarting;

            // The date part uses the year-month-day pattern with dashes, so one file name exists
            // per day.
            string nomFichierXml = "GOUV-T5018-" + DateTime.Now.ToString("yyyy-MM-dd") + ".xml";
            // The temp folder is fixed and the file name carries only the date, so a second export
            // on the same day overwrites the earlier file and its errors.txt.
            string outputFilePath = System.IO.Path.GetTempPath() + "\\T5018";

            // Si le dossier n'existe pas, on le crée
            try
            {
                if (!System.IO.Directory.Exists(outputFilePath))
                    System.IO.Directory.CreateDirectory(outputFilePath);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erreur");
                return;
            }

            // The trailing separator lets the XML and errors.txt file names be appended directly
            // to this folder path.
            outputFilePath += "\\";

            // One connection serves the company, country, province and supplier lookups, and it
            // stays open while the file is written.
            using (RENSATIX.Connexion con = new RENSATIX.Connexion(true))
            {
                MySqlCommand cmd = con.MySqlCommande;
                // The connection is opened explicitly because every lookup below runs through this
                // single command object; it is closed only after the XML stream is disposed.
                cmd.Connection.Open();

                // The company's name, address and country and province ids come from this object
                // and feed the transmitter country code and the summary's payer block.
                Entites.Parametre.InfoCompagnie infoCompagnie = new Entites.Parametre.InfoCompagnie(cmd);
                Comptabilite.Pays pays = Entites.Singleton.GetInstance.GetDatabase2.GetPays.GetPaysParId(cmd, infoCompagnie.IdPays);
                Comptabilite.Province province = Entites.Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(cmd, infoCompagnie.IdProvince);

                // t619 holds the contact details entered in the form, which are repeated in both
                // the T619 header and the summary.
                frmEnvoieT5018Xml.T619 t619 = frm.T619Remplie;

                List<Comptabilite.Fournisseur> lstFournisseur = Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetLstFournisseurParType(cmd, Comptabilite.Fournisseur.Type.fournisseurService, false);

                XmlWriterSettings settings = new XmlWriterSettings();
                // The declaration written by WriteStartDocument reports UTF-8, matching the bytes
                // written to the stream.
                settings.Encoding = Encoding.UTF8;
                // The XML stream is closed before validation so the validator reads the complete,
                // flushed file.
                using (System.IO.FileStream fs = new System.IO.FileStream(outputFilePath + nomFichierXml, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                {
                    using (XmlWriter writer = XmlWriter.Create(fs, settings))
                    {
                        writer.WriteStartDocument();

                        // Each WriteEndElement closes the most recently opened element, so the
                        // start and end calls must stay paired; the trailing comments name the
                        // element each end call closes.
                        writer.WriteStartElement("Submission");

                        writer.WriteStartElement("T619");

                        writer.WriteStartElement("TransmitterAccountNumber");
                        writer.WriteStartElement("bn15");
                        // The account number is trimmed each time it is written, so stray spaces
                        // entered in the settings never reach the file.
                        writer.WriteValue(parametres.NoCompteARC.Trim());
                        writer.WriteEndElement(); // bn15
                        writer.WriteEndElement(); // TransmitterAccountNumber

                        // Optional header elements are left out entirely when their value is
                        // blank, rather than being written empty.
                        if (!string.IsNullOrWhiteSpace(t619.Representant))
                        {
                            writer.WriteStartElement("TransmitterRepID");
                            writer.WriteStartElement("RepID");
                            writer.WriteValue(t619.Representant);
                            writer.WriteEndElement(); // RepID
                            writer.WriteEndElement(); // TransmitterRepID
                        }

                        if (!string.IsNullOrWhiteSpace(t619.IdentificationDuFichier))
                        {
                            writer.WriteStartElement("sbmt_ref_id");
                            writer.WriteValue(t619.IdentificationDuFichier);
                            writer.WriteEndElement(); // sbmt_ref_id
                        }

                        // The language code is written exactly as the T619 form provides it.
                        writer.WriteStartElement("lang_cd");
                        writer.WriteValue(t619.Langue);
                        writer.WriteEndElement(); // lang_cd

                        writer.WriteStartElement("TransmitterCountryCode");
                        // Only a country coded US gives USA; every other country, including a
                        // missing match, is written as CAN.
                        writer.WriteValue(pays.IsoCode == "US" ? "USA" : "CAN");
                        writer.WriteEndElement(); // TransmitterCountryCode

                        writer.WriteStartElement("CNTC");

                        writer.WriteStartElement("cntc_nm");
                        writer.WriteValue(t619.Nom);
                        writer.WriteEndElement(); // cntc_nm

                        writer.WriteStartElement("cntc_area_cd");
                        writer.WriteValue(t619.IndicatifRegional);
                        writer.WriteEndElement(); // cntc_area_cd

                        writer.WriteStartElement("cntc_phn_nbr");
                        writer.WriteValue(t619.Telephone);
                        writer.WriteEndElement(); // cntc_phn_nbr

                        writer.WriteStartElement("cntc_email_area");
                        writer.WriteValue(t619.Courriel);
                        writer.WriteEndElement(); // cntc_email_area

                        writer.WriteEndElement(); // Fin CNTC

                        writer.WriteEndElement(); // Fin T619
                        writer.WriteStartElement("Return");

                        writer.WriteStartElement("T5018");

                        // counter and total start at zero and grow only inside the loop, after a
                        // slip has been fully written.
                        int counter = 0;
                        decimal total = 0m;

                        foreach (Comptabilite.Fournisseur fournisseur in lstFournisseur)
                        {
                            // Suppliers with no identification number are skipped before their
                            // payments are read, as the confirmation shown to the user announces.
                            if (string.IsNullOrWhiteSpace(fournisseur.NumeroIdentification)) continue;

                            // Date parts are passed, so the times on the pickers do not affect
                            // which payments fall in the range.
                            List<Rapports.Gestion.PayerAuFS> lstPayer = GetLstPaiementsContractuelParPoseur(fournisseur.IdFournisseur, this.dtpDu.DateTime.Date, this.dtpAu.DateTime.Date);
                            // A supplier with no payments in the range sums to 0, so the threshold
                            // below skips it.
                            decimal montantTotal = lstPayer.Sum(p => p.Montant);

                            // Les payements contractuel totalisant moins que 500$ ne sont pas inclus dans le fichier
                            if (montantTotal < 500) continue;

                            // The threshold is strict, so a total of exactly 500 is kept. For
                            // example, payments of 300 and 200 give 500 and produce a slip, while
                            // 300 and 199.99 give 499.99 and do not.
                            writer.WriteStartElement("T5018Slip");
                            // A supplier identified by a company number writes a zero SIN with its
                            // own account number and recipient type 3; one identified by a SIN
                            // writes its SIN with a zero account number and type 1. Any other
                            // identification type writes neither element.
                            if (fournisseur.TypeIdentificationFournisseur == Comptabilite.Fournisseur.TypeIdentification.numeroCompagnie)
                            {
                                writer.WriteStartElement("sin");
                                writer.WriteValue("000000000");
                                writer.WriteEndElement(); // sin

                                writer.WriteStartElement("rcpnt_bn");
                                writer.WriteValue(fournisseur.NumeroIdentification.Trim());
                                writer.WriteEndElement(); // rcpnt_bn

                                writer.WriteStartElement("rcpnt_tcd");
                                writer.WriteValue("3");
                                writer.WriteEndElement(); // rcpnt_tcd
                            }
                            else if (fournisseur.TypeIdentificationFournisseur == Comptabilite.Fournisseur.TypeIdentification.numeroNAS)
                            {
                                writer.WriteStartElement("sin");
                                writer.WriteValue(fournisseur.NumeroIdentification.Trim());
                                writer.WriteEndElement(); // sin

                                writer.WriteStartElement("rcpnt_bn");
                                writer.WriteValue("000000000RZ0000");
                                writer.WriteEndElement(); // rcpnt_bn

                                writer.WriteStartElement("rcpnt_tcd");
                                writer.WriteValue("1");
                                writer.WriteEndElement(); // rcpnt_tcd
                            }

                            // Only the first name line is written, using the trimmed supplier
                            // name.
                            writer.WriteStartElement("CORP_PTNRP_NM");
                            writer.WriteStartElement("l1_nm");
                            // Names are cut to 30 characters and cities to 28, postal codes to 10;
                            // Substring with Math.Min keeps short values whole instead of
                            // throwing.
                            writer.WriteValue(fournisseur.Nom.Trim().Substring(0, Math.Min(fournisseur.Nom.Trim().Length, 30))); // Nom du fournisseur
                            writer.WriteEndElement(); // l1_nm
                            writer.WriteEndElement(); // CORP_PTNRP_NM

                            // Country and province are looked up for each supplier on the same
                            // open command, so every slip costs two extra queries.
                            Comptabilite.Pays paysFournisseur = Entites.Singleton.GetInstance.GetDatabase2.GetPays.GetPaysParId(cmd, fournisseur.IdPays);
                            Comptabilite.Province provinceFournisseur = Entites.Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(cmd, fournisseur.IdProvince);

                            writer.WriteStartElement("RCPNT_ADDR");

                            // Adresse
                            writer.WriteStartElement("addr_l1_txt");
                            // Addresses longer than 30 characters after trimming are cut. A
                            // 35-character address loses its last 5 characters, while a
                            // 12-character one is written whole.
                            writer.WriteValue(fournisseur.Adresse.Trim().Substring(0, Math.Min(fournisseur.Adresse.Trim().Length, 30)));
                            writer.WriteEndElement(); // addr_l1_txt

                            // Ville
                            writer.WriteStartElement("cty_nm");
                            writer.WriteValue(fournisseur.Ville.Trim().Substring(0, Math.Min(fournisseur.Ville.Trim().Length, 28)));
                            writer.WriteEndElement(); // cty_nm

                            // Province
                            writer.WriteStartElement("prov_cd");
                            // Province codes are cut to two characters for each supplier, while
                            // the company's own province code is written as stored.
                            writer.WriteValue(provinceFournisseur.IsoCode.Substring(0, Math.Min(provinceFournisseur.IsoCode.Length, 2))); // Iso Code de la province
                            writer.WriteEndElement(); // prov_cd

                            // Pays
                            writer.WriteStartElement("cntry_cd");
                            // The supplier's country follows the same rule as the transmitter: a
                            // code of US gives USA, and anything else gives CAN.
                            writer.WriteValue(paysFournisseur.IsoCode == "US" ? "USA" : "CAN"); // Iso Code du pays
                            writer.WriteEndElement(); // cntry_cd

                            // Code postal
                            writer.WriteStartElement("pstl_cd");
                            writer.WriteValue(fournisseur.CodePostal.Trim().Substring(0, Math.Min(fournisseur.CodePostal.Trim().Length, 10)));
                            writer.WriteEndElement(); // pstl_cd

                            writer.WriteEndElement(); // RCPNT_ADDR

                            // The bn element inside each slip carries the payer's own account
                            // number, not the supplier's.
                            writer.WriteStartElement("bn");
                            writer.WriteValue(parametres.NoCompteARC.Trim());
                            writer.WriteEndElement(); // bn

                            writer.WriteStartElement("sbctrcr_amt");
                            // WriteValue formats the decimal in invariant culture, so the decimal
                            // separator is a period whatever the user's regional settings.
                            writer.WriteValue(montantTotal);
                            writer.WriteEndElement(); // sbctrcr_amt

                            writer.WriteStartElement("rpt_tcd");
                            // The same report type code is written again in the summary, so the
                            // two must be kept equal.
                            writer.WriteValue("O");
                            writer.WriteEndElement(); // rpt_tcd

                            writer.WriteEndElement(); // T5018Slip

                            // The total and counter add up only the slips actually written, so
                            // slp_cnt and tot_sbctrcr_amt in the summary match the slips above
                            // them.
                            total += montantTotal;
                            counter++;
                        }

                        // The summary is written only after the loop, because it needs the final
                        // slip count and total.
                        writer.WriteStartElement("T5018Summary");

                        writer.WriteStartElement("bn");
                        writer.WriteValue(parametres.NoCompteARC.Trim());
                        writer.WriteEndElement(); // bn

                        writer.WriteStartElement("PAYR_NM");
                        writer.WriteStartElement("l1_nm");
                        writer.WriteValue(infoCompagnie.Nom.Trim().Substring(0, Math.Min(infoCompagnie.Nom.Trim().Length, 30)));
                        writer.WriteEndElement(); // l1_nm
                        writer.WriteEndElement(); // PAYR_NM

                        writer.WriteStartElement("PAYR_ADDR");

                        // Adresse
                        writer.WriteStartElement("addr_l1_txt");
                        writer.WriteValue(infoCompagnie.Adresse.Trim().Substring(0, Math.Min(infoCompagnie.Adresse.Trim().Length, 30)));
                        writer.WriteEndElement(); // addr_l1_txt

                        // Ville
                        writer.WriteStartElement("cty_nm");
                        writer.WriteValue(infoCompagnie.Ville.Trim().Substring(0, Math.Min(infoCompagnie.Ville.Trim().Length, 28)));
                        writer.WriteEndElement(); // cty_nm

                        // Province
                        writer.WriteStartElement("prov_cd");
                        writer.WriteValue(province.IsoCode);
                        writer.WriteEndElement(); // prov_cd

                        // Pays
                        writer.WriteStartElement("cntry_cd");
                        writer.WriteValue(pays.IsoCode == "US" ? "USA" : "CAN"); // Iso Code du pays
                        writer.WriteEndElement(); // cntry_cd

                        // Code postal
                        writer.WriteStartElement("pstl_cd");
                        writer.WriteValue(infoCompagnie.CodePostal.Trim().Substring(0, Math.Min(infoCompagnie.CodePostal.Trim().Length, 10)));
                        writer.WriteEndElement(); // pstl_cd

                        writer.WriteEndElement(); // PAYR_ADDR

                        // The summary contact repeats the T619 name, area code and phone, but not
                        // the email.
                        writer.WriteStartElement("CNTC");
                        writer.WriteStartElement("cntc_nm");
                        writer.WriteValue(t619.Nom);
                        writer.WriteEndElement(); // cntc_nm

                        writer.WriteStartElement("cntc_area_cd");
                        writer.WriteValue(t619.IndicatifRegional);
                        writer.WriteEndElement(); // cntc_area_cd

                        writer.WriteStartElement("cntc_phn_nbr");
                        writer.WriteValue(t619.Telephone);
                        writer.WriteEndElement(); // cntc_phn_nbr
                        writer.WriteEndElement(); // CNTC

                        // The period end always comes from the fiscal year found from dtpAu, not
                        // from the chosen date range.
                        writer.WriteStartElement("PRD_END_DT");

                        writer.WriteStartElement("dy");
                        // Integers are written without padding, so the fifth day of a month
                        // appears as 5 rather than 05.
                        writer.WriteValue(exercice.Fin.Day);
                        writer.WriteEndElement(); // dy

                        writer.WriteStartElement("mo");
                        writer.WriteValue(exercice.Fin.Month);
                        writer.WriteEndElement(); // mo

                        writer.WriteStartElement("yr");
                        writer.WriteValue(exercice.Fin.Year);
                        writer.WriteEndElement(); // yr

                        writer.WriteEndElement(); // PRD_END_DT

                        writer.WriteStartElement("slp_cnt");
                        // When no supplier qualifies, the file still has a summary, with a count
                        // of 0 and a total of 0.
                        writer.WriteValue(counter);
                        writer.WriteEndElement(); // slp_cnt

                        writer.WriteStartElement("tot_sbctrcr_amt");
                        writer.WriteValue(total);
                        writer.WriteEndElement(); // tot_sbctrcr_amt

                        writer.WriteStartElement("rpt_tcd");
                        writer.WriteValue("O");
                        writer.WriteEndElement(); // rpt_tcd

                        writer.WriteEndElement(); // Fin T5018Summary
                        writer.WriteEndElement(); // Fin T5018
                        writer.WriteEndElement(); //Fin Return
                        writer.WriteEndElement(); // Fin Submission

                        writer.WriteEndDocument();

                        // Flushing before the using blocks end makes sure the whole document is in
                        // the file before the stream is closed.
                        writer.Flush();
                    }
                }
                // The connection is closed here, before validation, which needs only the file.
                cmd.Connection.Close();
            }

            // Validation du Xml
            string errors = Comptabilite.MethodesComptabilite.T5018Validator(outputFilePath + nomFichierXml);
            // The cursor goes back to normal before any result dialog, so the user is not left
            // with a busy cursor while reading.
            this.Cursor = Cursors.Default;

            // Si il y a des erreurs on affiche
            if (!string.IsNullOrWhiteSpace(errors))
            {
                // Création d'un fichier texte permettant de stocker les erreurs
                string errorFichier = "errors.txt";
                // FileMode.Create replaces any errors.txt left from an earlier run, so the list
                // shows only this run's problems.
                using (System.IO.FileStream fs = new System.IO.FileStream(outputFilePath + errorFichier, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.Write(errors);
                        sw.Flush();
                    }
                }

                // On affiche le fichier texte contenant les erreurs
                frmMsgErreurNonGerer frmMsgErreur = new frmMsgErreurNonGerer(frmMsgErreurNonGerer.TypeDeMsg.t5018Xml, outputFilePath + errorFichier);
                frmMsgErreur.ShowDialog();
            }
            else
            {
                // The save dialog appears only when validation returned no errors, so an invalid
                // file is never offered for saving.
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = Langue.IsAnglais() ? "Save the Xml file to the desired location" : "Enregistrer le fichier Xml à l'emplacement désiré";
                saveFileDialog.Filter = "Xml Files | *.xml";
                // Cancelling returns with the validated file still in the temporary folder.
                if (saveFileDialog.ShowDialog().Equals(DialogResult.Cancel)) return;

                try
                {
                    // Copying with overwrite lets the user replace an existing file at the chosen
                    // location.
                    File.Copy(outputFilePath + nomFichierXml, saveFileDialog.FileName, true);
                }
                catch (Exception ex)
                {
                    // The exception text is appended to the message so the user can see why the
                    // copy failed.
                    if (Langue.IsAnglais()) msg = "Rensatix was unable to save the file for the following reason : " + ex.Message;
                    else msg = "Rensatix n'a pas été en mesure d'enregistrer le fichier pour la raison suivante : " + ex.Message;
                    MessageBox.Show(msg, Langue.IsAnglais() ? "Error" : "Erreur");
                    return;
                }

                // On success the message repeats the chosen path and points to uploading the file
                // from the revenue agency portal.
                if (Langue.IsAnglais()) msg = "The file has been successfully saved to the following location : " + saveFileDialog.FileName +
                        Environment.NewLine + Environment.NewLine + "You can upload this file from the Revenue Agency portal.";
                else msg = "Le fichier a bien été enregistré à l'emplacement suivant : " + saveFileDialog.FileName +
                        Environment.NewLine + Environment.NewLine + "Vous pouvez téléverser ce fichier à partir du portail de l'agence du revenu.";

                MessageBox.Show(msg, "Attention");
            }
        }

        /// <summary>
        /// The warning appears only when the box becomes checked while the commission report is
        /// selected. Unchecking shows nothing, and the box stays checked after the warning.
        /// </summary>
        private void chkFacturesEntierementPayees_CheckedChanged(object sender, EventArgs e)
        {
            // The warning appears only when the commission report is chosen together with fully
            // paid invoices.
            if (this.rdnCommission.Checked && this.chkFacturesEntierementPayees.Checked)
            {
                // The message constant is chosen by language, with a warning icon and a single OK
                // button.
                MessageBox.Show(Langue.IsAnglais() ? MSG_FACTURE_PAYER_AN : MSG_FACTURE_PAYER_FR
                    , "Attention"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// When called with disposing true, this releases the form's component container if it
        /// exists; the base Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
