/*
 * Builds the SQL text for two reports (contract payments to service suppliers, and installer
 * orders with their detail lines), resets and refreshes the form's grouping and page-break
 * controls, and produces T5018 slips as PDF. For T5018, GenererT5018Gouv checks the tax account
 * number and asks the user to confirm. It then sums each service supplier's payments in the
 * dtpDu–dtpAu range through GetLstPaiementsContractuelParPoseur, fills two slips per copy of a PDF
 * template, and writes a summary. Finally it merges every file into one PDF and opens it.
 * ResetFilters and RafraichirCmbSautDePage share the two group list views and lstGroups. The query
 * builders leave their @ parameters for the caller to bind.
 */
using RENSATIX.Rapports.Gestion;
using System.Collections.Generic;
using iText.Forms;
using System;
using RENSATIX.Comptabilite;
using System.IO;
using MySqlConnector;
using RENSATIX.Entites;
using System.Linq;
using iText.Kernel.Pdf;
using System.Data;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using DevExpress.XtraEditors;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmRapportGestion2 : QRibbonForm
    {
        // Query qui va chercher les paiement contractuel en fonction des dates (du, au)
        private string GetQueryPaiementContractuel()
        {
            // Returns one row per non-zero payment to a service supplier in the range. The caller
            // must bind @du and @au. Because both sides go through date(), only the day counts, so
            // a payment made late on the @au day is still included.
            string query = "select pmt.idfournisseur PoseurID, f.numero NoFournisseur, f.nom NomFS, pmt.montant Montant," +
                " pmt.date Date, pmt.numero NumeroPaiment" +
                " from fournisseur_s_paiement as pmt" +
                " join fournisseur_s as f" +
                " on f.idfournisseur = pmt.idfournisseur" +
                " and f.type_fournisseur = 1" + // Doit toujours juste aller chercher les fournisseur de service.

                " where date(pmt.date)" +
                "between date(@du) and date(@au)" +
                " and pmt.montant <> 0;";

            return query;
        }

        private string GetQueryCommandePoseur() // Query qui va chercher toute les information sur les commandes poseurs
        {
            string query = "SELECT" +
                " comm.idcommande_poseur IdCommandePoseur," +
                " comm.numero Numero," +
                " comm.debut_travaux DebutTravaux," +
                " comm.fin_travaux FinTravaux," +
                " comm.type_commande TypeCommande," +
                
                " f.idfournisseur IdFournisseur," +
                " concat(f.nom, ' ', ifnull(f.nom_affichage, '')) NomFournisseur," +
                " f.numero_rbq RBQFournisseur," +
                " f.numero_neq NEQFournisseur," +

                " t.idtransactions IdTransaction," +
                " t.reference Reference," +
                " c.idclient IdClient," +
                " if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient," +

                " if (ins_dtl.idlignetransaction is not null, concat(dtlTr.ligne, '.', ins_dtl.ordre), dtlTr.ligne) Ligne," +
                " if (ins_dtl.idlignetransaction is not null, ifnull(p2.numero, ''), p.numero) Code," +
                " ifnull(ins_dtl.description, dtlTr.description) Description," +
                " dtl.quantite Quantite," +
                " ifnull(um2.codefr, ifnull(um.codefr, '')) UM," +
                " dtl.cout Cout," +
                " comm.taux_horaire TauxHoraire," +
                " (select sum(p.montant) from commande_poseur_paye as p where p.idcommande_poseur_detail = dtl.idcommande_poseur_detail) PayeFS," +
                " t.expedie_a1 ExpedieA1, " +
                " t.expedie_a2 ExpedieA2, " +
                " t.expedie_a3 ExpedieA3, " +
                " t.expedie_a4 ExpedieA4," +
                " comm.description_taux_horaire DescriptionTauxHoraire," +
                " dtl.idcommande_poseur_detail IdCommandePoseurDetail," +
                " dtl.payer Payer," +
                " dtl.idshift IdShift" + // ID du shift
                " from commande_poseur as comm" +
                " join fournisseur_s as f" +
                " on f.idfournisseur = comm.idfournisseurservice" +

                " join transactions as t" +
                " on t.idtransactions = comm.idtransaction" +

                " join client_s as c" +
                " on c.idclient = t.idclient ";

            // The client filter is added to the ON clause of the client join, because the WHERE
            // has not started yet. Since this is an inner join, rows for other clients are still
            // dropped. The caller must bind @idClient whenever this box has text.
            if (!string.IsNullOrWhiteSpace(txtClient.Text))
                query += "and c.idclient = @idClient ";

            // The WHERE keeps only orders whose work starts on or after @du and ends on or before
            // @au. An order that spans either bound is left out. @typeCommandeFS must always be
            // bound.
            query += "join commande_poseur_detail as dtl" +
                " on dtl.idcommande_poseur = comm.idcommande_poseur" +
                " join transactions_detail as dtlTr" +
                " on dtlTr.idtransactions_detail = dtl.idlignetransaction" +
                " join produit as p" +
                " on p.id = dtlTr.idproduit" +
                " left join unite_vente as um" +
                " on um.id = dtlTr.idunite_mesure" +
                " left join transactions_installation_detaille as ins_dtl" +
                " on ins_dtl.idtransactions_installation_detaille = dtl.idtransactions_installation_detaille" +
                " left join produit as p2" +
                " on p2.id = ins_dtl.idproduit" +
                " left join unite_vente as um2" +
                " on um2.id = ins_dtl.idunite_mesure" +

                " where date(comm.debut_travaux)" +
                " >= date(@du)"+
                " and date(comm.fin_travaux)" +
                " <= date(@au)" +
                " and comm.type_commande = @typeCommandeFS ";

            // Each optional filter ends with a space so the next fragment can be appended. The
            // caller must bind @idTransac or @idFourn whenever the matching box has text.
            if (!string.IsNullOrWhiteSpace(txtTransactionClient.Text))
                query += "and comm.idtransaction = @idTransac ";

            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                query += "and comm.idfournisseurservice = @idFourn ";

            // Ordonné par transaction seulement si le client est spécifier
            if (!string.IsNullOrWhiteSpace(txtClient.Text))
                query += "order by t.reference, f.nom, comm.idcommande_poseur, dtlTr.ligne, ins_dtl.ordre;";
            else
                query += "order by f.nom, comm.idcommande_poseur, dtlTr.ligne, ins_dtl.ordre;";

            return query;
        }

        // Fait la query des paiement contractuel par poseur
        private List<PayerAuFS> GetLstPaiementsContractuelParPoseur(int idFournisseur, DateTime du, DateTime au)
        {
            // Each call opens its own connection, which the using block disposes. GenererT5018Gouv
            // calls this once per supplier.
            using (Connexion conn = new Connexion(true))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                // Only the day part is sent, and the SQL compares with date() on both sides, so
                // the range includes both end days completely.
                cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                // Uses the same payment query as GetQueryPaiementContractuel, narrowed to one
                // supplier with @idFourn.
                cmd.CommandText = "select pmt.idfournisseur PoseurID, f.numero NoFournisseur, f.nom NomFS, pmt.montant Montant," +
                    " pmt.date Date, pmt.numero NumeroPaiment" +
                    " from fournisseur_s_paiement as pmt" +
                    " join fournisseur_s as f" +
                    " on f.idfournisseur = pmt.idfournisseur" +
                    " and f.type_fournisseur = 1" +
                    " where pmt.idfournisseur = @idFourn" +
                    " and date(pmt.date)" +
                    "between date(@du) and date(@au)" +
                    " and pmt.montant <> 0;";

                cmd.Connection.Open();
                // Columns are read by position, so the select list must keep the order that the
                // PayerAuFS constructor expects: id, number, name, amount, date, payment number.
                // f.numero and f.nom must not be NULL, because GetString cannot read a NULL value.
                MySqlDataReader reader = cmd.ExecuteReader();

                List<PayerAuFS> lst = new List<PayerAuFS>();
                while (reader.Read())
                {
                    lst.Add(new PayerAuFS(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                        reader.GetDecimal(3), reader.GetDateTime(4), reader.GetInt32(5)));
                }

                cmd.Connection.Close();
                // Clearing the parameters leaves the command that Connexion holds with none of
                // this call's values.
                cmd.Parameters.Clear();
                return lst;
            }
        }

        // Construit le groupby pour query deviant les jump de page
        private void BuildGroupBy(ref string groupedBy, List<frmStatistiqueVente2.Group> lstGroup)
        {
            // The first group opens the clause and each later group adds a comma. For example,
            // annee followed by mois gives " group by Annee, Mois". groupedBy is passed by ref, so
            // if the caller passes a non-empty string, the groups are appended to it after a
            // comma.
            foreach (frmStatistiqueVente2.Group gr in lstGroup)
            {
                if (string.IsNullOrWhiteSpace(groupedBy))
                    groupedBy = " group by ";
                else
                    groupedBy += ", ";

                switch (gr.enumGroup)
                {
                    case frmStatistiqueVente2.EnumGroup.annee:
                        groupedBy += "Annee";
                        break;
                    case frmStatistiqueVente2.EnumGroup.categorie:
                        groupedBy += "CategorieID";
                        break;
                    case frmStatistiqueVente2.EnumGroup.fournisseur:
                        groupedBy += "FournisseurID";
                        break;
                    case frmStatistiqueVente2.EnumGroup.mois:
                        groupedBy += "Mois";
                        break;
                    case frmStatistiqueVente2.EnumGroup.produit:
                        groupedBy += "ProduitID";
                        break;
                    case frmStatistiqueVente2.EnumGroup.semaine:
                        groupedBy += "Semaine";
                        break;
                    case frmStatistiqueVente2.EnumGroup.succursale:
                        groupedBy += "NumeroSuccursale";
                        break;
                }
            }
        }

        private void ResetFilters(bool resetDates)
        {
            // When resetDates is false, the date range is kept and only the other filters are
            // cleared. Setting the year-1 value before ResetText clears both the stored date and
            // the displayed text.
            if (resetDates)
            {
                dtpDu.DateTime = new DateTime(1, 1, 1);
                dtpDu.ResetText();
                dtpAu.DateTime = new DateTime(1, 1, 1);
                dtpAu.ResetText();
            }
            cmbVendeur.SelectedIndex = 0;
            cmbSuccursale.SelectedIndex = 0;
            cmbCategorieA.SelectedIndex = 0;
            cmbCategorieDe.SelectedIndex = 0;
            txtProduitA.ResetText();
            txtProduitDe.ResetText();
            txtFournisseur.ResetText();
            chkFacturesEntierementPayees.Checked = false;
            chkExclureFactPaiementEnRetard.Checked = false;
            chkGraphique.Checked = false;
            chkQteReelleExp.Checked = false;

            // Réinitialise les listview des sautde page et les métting l'item dans affichés sur la listview "list"
            foreach (ListViewItem item in lstViewGroupSelectionne.Items)
            {
                // Each selected group goes back to the list of possible groups with image 1. The
                // page-break combo is then rebuilt from the selected list, which is now empty.
                lstViewGroupSelectionne.Items.Remove(item);
                item.ImageIndex = 1;
                lstViewGroupePossible.Items.Add(item);
            }

            RafraichirCmbSautDePage();

            btnInclureExclure.Enabled = false;
            lstSelection = null;
        }

        // Règle le bug sur event afterUpdateLayout de listview
        private void UpdateListviewLayout(ListView lstView)
        {
            // Only the icon and tile views are rearranged. Switching Alignment away and back
            // forces the ListView to re-lay out its items. BeginUpdate and EndUpdate keep the two
            // changes from redrawing in between.
            if (lstView.View == View.SmallIcon || lstView.View == View.Tile || lstView.View == View.LargeIcon)
            {
                lstView.BeginUpdate();
                lstView.Alignment = ListViewAlignment.Default;
                lstView.Alignment = ListViewAlignment.Top;
                lstView.EndUpdate();
            }
        }

        // Remet les combobox de page break à jour avec la liste des regroupement premier second choix
        private void RafraichirCmbSautDePage()
        {
            // Construit la liste des regroupement choisi par l'utilisateur
            List<frmStatistiqueVente2.Group> lstGroup = new List<frmStatistiqueVente2.Group>();
            // The choices follow the order of the items in the selected list view. Each item's Tag
            // holds the IdGroup of an entry in lstGroups.
            foreach (ListViewItem item in lstViewGroupSelectionne.Items)
                lstGroup.Add(lstGroups.Find(gr => gr.IdGroup == (int)item.Tag));

            cmbPageBreak.Properties.DataSource = lstGroup;
            cmbPageBreak.Properties.DisplayMember = "Description";
            cmbPageBreak.Properties.ValueMember = "IdGroup";
            // The drop-down shows one row more than the number of groups.
            cmbPageBreak.Properties.DropDownRows = lstGroup.Count + 1;
        }

        private void GenererT5018Gouv()
        {
            Parametre parametre = new Parametre(null, null, true);
            Parametre.InfoCompagnie infoCompagnie = new Parametre.InfoCompagnie(null, null, true);

            // The account number goes into every slip and into the summary, so without it nothing
            // is generated.
            if (string.IsNullOrWhiteSpace(parametre.NoCompteARC))
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You must register your Canada Revenue Agency account number in the settings company tab";
                else
                    msg = "Vous devez enregistrer votre numéro de compte de l'agence du revenu du Canada dans les paramètres système onglet société";

                MessageBox.Show(msg, "Attention");
                return;
            }

            string str;
            if (Langue.IsAnglais())
                str = "Service providers that do not have a company number or social insurance number will be ignored. To register a company number or a social insurance number, go to the supplier record (\"Supplier\" menu, \"Supplier\" button). Would you like to continue?";
            else
                str = "Les fournisseurs de service ne possédant pas de numéro de compagnie ou de numéro d'assurance social seront ignorés. Pour enregistrer un numéro de compagnie ou un numéro d'assurance social, dirigez-vous vers la fiche du fournisseur (menu « Fournisseur », bouton « Fournisseur »). Désirez-vous continuer?";

            // Answering No returns before any file or folder is touched.
            if (MessageBox.Show(str, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            Cursor = Cursors.AppStarting;
            // All slip, summary and merged files go into a T5018 folder under the user's temp
            // directory, which is created if it is missing.
            string path = Path.GetTempPath() + "\\T5018";

            // S'assure que le dossier T5018 existe
            try
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erreur");
                return;
            }

            path += "\\";
            // nbFichiers is the slot on the current page (0 or 1) and goes back to 0 after two
            // slips. generated counts every slip and feeds both the file numbers and summary box
            // 80.
            int nbFichiers = 0; // N'inclut pas le fichier du sommaire
            int generated = 0; // Compte le numéro du T5018 généré
            decimal totalRemuneration = 0; // Total de la rémunération

            #region Génération fichier d'envoi

            List<string> lstFiles = new List<string>(); // Liste de tous les fichiers créé
            // Every service supplier is considered. The ones with no identification number or too
            // small a total are skipped below.
            List<Fournisseur> lstFournisseurs = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseurParType(Fournisseur.Type.fournisseurService, false);
            iText.Kernel.Pdf.PdfReader pdfReader = null;
            FileStream fileStream = null;
            PdfDocument pdfDocument = null;
            PdfAcroForm pdfAcroForm = null;
            try
            {
                foreach (Fournisseur f in lstFournisseurs)
                {
                    if (string.IsNullOrWhiteSpace(f.NumeroIdentification))
                        continue; // Ignore les fournisseurs qui n'ont pas fourni de numéro d'identification

                    // Charge la liste des montant payé au poseur
                    List<PayerAuFS> lstPayements = GetLstPaiementsContractuelParPoseur(f.IdFournisseur, dtpDu.DateTime.Date, dtpAu.DateTime.Date);
                    // The total covers payments between the two dates chosen on the form. A
                    // supplier with no payments sums to 0.
                    decimal montantRemuneration = lstPayements.Sum(p => p.Montant);

                    // The comparison is strict, so 499.99 is skipped and exactly 500.00 gets a
                    // slip.
                    if (montantRemuneration < 500m)
                        continue; // Ignore les fournisseurs qui n'ont pas reçu plus de 500$

                    // Met à jour le montant total de la remuneration de tous les fournisseurs
                    totalRemuneration += montantRemuneration;

                    // A new copy of the template is opened only when a page is empty, that is for
                    // the first slip of each pair.
                    if (nbFichiers == 0)
                    {
                        // Charge le "template" T5018
                        pdfReader = new iText.Kernel.Pdf.PdfReader(string.Format(@"{0}\params\t5018-fill-15f.pdf", AppDomain.CurrentDomain.BaseDirectory));
                        pdfReader.SetUnethicalReading(true);
                        // The number is generated + 1 at the time the page is opened, so pages are
                        // named D-001, D-003, D-005 and so on. The date in the name is the day of
                        // generation, not the period.
                        fileStream = new FileStream(string.Format(@"{0}D-{1}T5018-{2}.pdf", path, (generated + 1).ToString().PadLeft(3, '0'), DateTime.Now.ToString("yyyyMMdd")), FileMode.Create, FileAccess.Write);
                        pdfDocument = new PdfDocument(pdfReader, new PdfWriter(fileStream));
                        pdfAcroForm = iText.Forms.PdfAcroForm.GetAcroForm(pdfDocument, true);
                        pdfAcroForm.SetGenerateAppearance(true);
                    }

                    // Rempli les champs du fournisseur dans le T5018
                    if (nbFichiers == 0) // Premier slip sur la page
                    {
                        // The recipient address is written on three lines: street, then city with
                        // province name, then postal code.
                        pdfAcroForm.GetField("form1[0].Page1[0].Slip1[0].PayersName[0].Slip1PayersName[0]").SetValue(infoCompagnie.Nom);
                        pdfAcroForm.GetField("form1[0].Page1[0].Slip1[0].Recipient[0].Slip1RecipientName[0]").SetValue(f.Nom);
                        pdfAcroForm.GetField("form1[0].Page1[0].Slip1[0].Box22[0].Slip1Box22[0]").SetValue(montantRemuneration.ToString());
                        pdfAcroForm.GetField("form1[0].Page1[0].Slip1[0].PayersAccount[0].BusinessNumber_RT[0]").SetValue("RZ");
                        pdfAcroForm.GetField("form1[0].Page1[0].Slip1[0].Recipient[0].Slip1RecipientAddress[0]").SetValue(string.Format("{0}\n{1} {2}\n{3}", f.Adresse, f.Ville, Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(f.IdProvince), f.CodePostal));
                        // The account number is split by position. For a 15-character value,
                        // characters 0 to 8 go to RT1 and characters 11 to 14 go to RT2. RT2 is
                        // set only when the value is longer than 11 characters.
                        if (parametre.NoCompteARC.Length > 0)
                            pdfAcroForm.GetField("form1[0].Page1[0].Slip1[0].PayersAccount[0].BusinessNumber_RT1[0]").SetValue(parametre.NoCompteARC.Substring(0, 9));
                        if (parametre.NoCompteARC.Length > 11)
                            pdfAcroForm.GetField("form1[0].Page1[0].Slip1[0].PayersAccount[0].BusinessNumber_RT2[0]").SetValue(parametre.NoCompteARC.Substring(11, 4));
                        // Box 20 holds the end of the chosen range as yyyyMMdd.
                        pdfAcroForm.GetField("form1[0].Page1[0].Slip1[0].Box20[0].Slip1Box20[0]").SetValue(dtpAu.DateTime.ToString("yyyyMMdd"));
                        // Only one identification field is filled: box 24 for a company number or
                        // the SIN field for a NAS. A supplier of any other identification type has
                        // neither.
                        if (f.TypeIdentificationFournisseur == Fournisseur.TypeIdentification.numeroCompagnie)
                            pdfAcroForm.GetField("form1[0].Page1[0].Slip1[0].Box24[0].Slip1Box24[0]").SetValue(f.NumeroIdentification);
                        else if (f.TypeIdentificationFournisseur == Fournisseur.TypeIdentification.numeroNAS)
                            pdfAcroForm.GetField("form1[0].Page1[0].Slip1[0].SIN[0].Slip1SIN[0]").SetValue(f.NumeroIdentification);
                    }
                    else if (nbFichiers == 1) // Deuxième slip sur la page
                    {
                        // The second slot gets the same fields as the first, under the Slip2 part
                        // of the form paths.
                        pdfAcroForm.GetField("form1[0].Page1[0].Slip2[0].PayersName[0].Slip1PayersName[0]").SetValue(infoCompagnie.Nom);
                        pdfAcroForm.GetField("form1[0].Page1[0].Slip2[0].Recipient[0].Slip1RecipientName[0]").SetValue(f.Nom);
                        pdfAcroForm.GetField("form1[0].Page1[0].Slip2[0].Box22[0].Slip1Box22[0]").SetValue(montantRemuneration.ToString());
                        pdfAcroForm.GetField("form1[0].Page1[0].Slip2[0].PayersAccount[0].BusinessNumber_RT[0]").SetValue("RZ");
                        pdfAcroForm.GetField("form1[0].Page1[0].Slip2[0].Recipient[0].Slip1RecipientAddress[0]").SetValue(string.Format("{0}\n{1} {2}\n{3}", f.Adresse, f.Ville, Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(f.IdProvince), f.CodePostal));
                        if (parametre.NoCompteARC.Length > 0)
                            pdfAcroForm.GetField("form1[0].Page1[0].Slip2[0].PayersAccount[0].BusinessNumber_RT1[0]").SetValue(parametre.NoCompteARC.Substring(0, 9));
                        if (parametre.NoCompteARC.Length > 11)
                            pdfAcroForm.GetField("form1[0].Page1[0].Slip2[0].PayersAccount[0].BusinessNumber_RT2[0]").SetValue(parametre.NoCompteARC.Substring(11, 4));
                        pdfAcroForm.GetField("form1[0].Page1[0].Slip2[0].Box20[0].Slip1Box20[0]").SetValue(dtpAu.DateTime.ToString("yyyyMMdd"));
                        if (f.TypeIdentificationFournisseur == Fournisseur.TypeIdentification.numeroCompagnie)
                            pdfAcroForm.GetField("form1[0].Page1[0].Slip2[0].Box24[0].Slip1Box24[0]").SetValue(f.NumeroIdentification);
                        else if (f.TypeIdentificationFournisseur == Fournisseur.TypeIdentification.numeroNAS)
                            pdfAcroForm.GetField("form1[0].Page1[0].Slip2[0].SIN[0].Slip1SIN[0]").SetValue(f.NumeroIdentification);
                    }
                    ++nbFichiers;
                    ++generated;

                    // Closing the PdfDocument writes the filled form to the stream. The stream and
                    // the template reader are released next, and the file's path is recorded for
                    // the merge.
                    if (nbFichiers == 2) // Vide le buffer du PDF seulement si le T5018 est avec 2 slips remplies
                    {
                        nbFichiers = 0;

                        // On sauvegarde le fichier
                        pdfDocument.Close();
                        fileStream.Dispose();
                        pdfReader.Close();
                        lstFiles.Add(fileStream.Name);
                    }
                }
                // With an odd number of slips, the last page still has one slip and is open. It is
                // closed here so the last supplier is not lost. If no supplier qualified, nothing
                // is open and only the summary is produced, with 0 slips and a 0 total.
                if (nbFichiers == 1) // Premier slip sur la page
                {
                    pdfDocument.Close();
                    fileStream.Dispose();
                    pdfReader.Close();
                    lstFiles.Add(fileStream.Name);
                }

                #endregion Génération fichier d'envoi

                #region Génération fichier sommaire

                // The summary is filled from the company information and the account number. The
                // account number is split the same way as on the slips.
                pdfReader = new iText.Kernel.Pdf.PdfReader(string.Format(@"{0}\params\t5018-sum-fill-15e.pdf", AppDomain.CurrentDomain.BaseDirectory));
                pdfReader.SetUnethicalReading(true);
                fileStream = new FileStream(string.Format(@"{0}S-T5018-{1}.pdf", path, DateTime.Now.ToString("yyyyMMdd")), FileMode.Create, FileAccess.Write);
                pdfDocument = new PdfDocument(pdfReader, new PdfWriter(fileStream));
                pdfAcroForm = iText.Forms.PdfAcroForm.GetAcroForm(pdfDocument, true);
                pdfAcroForm.SetGenerateAppearance(true);

                pdfAcroForm.GetField("form1[0].Page3[0].PayersInformation[0].EndingPeriod[0].EndingPeriod[0]").SetValue(dtpAu.DateTime.ToString("yyyyMMdd"));
                pdfAcroForm.GetField("form1[0].Page3[0].PayersInformation[0].LegalName[0].LegalName[0]").SetValue(infoCompagnie.Nom);
                if (parametre.NoCompteARC.Length > 0)
                    pdfAcroForm.GetField("form1[0].Page3[0].PayersInformation[0].PayersAccount[0].BusinessNumber_RT1[0]").SetValue(parametre.NoCompteARC.Substring(0, 9));
                pdfAcroForm.GetField("form1[0].Page3[0].PayersInformation[0].PayersAccount[0].BusinessNumber_RT[0]").SetValue("RZ");
                if (parametre.NoCompteARC.Length > 11)
                    pdfAcroForm.GetField("form1[0].Page3[0].PayersInformation[0].PayersAccount[0].BusinessNumber_RT2[0]").SetValue(parametre.NoCompteARC.Substring(11, 4));
                pdfAcroForm.GetField("form1[0].Page3[0].PayersInformation[0].Address[0].Address[0]").SetValue(infoCompagnie.Adresse);
                pdfAcroForm.GetField("form1[0].Page3[0].PayersInformation[0].City[0].City[0]").SetValue(infoCompagnie.Ville);
                pdfAcroForm.GetField("form1[0].Page3[0].PayersInformation[0].PostalCode[0].PostalCode[0]").SetValue(infoCompagnie.CodePostal);
                pdfAcroForm.GetField("form1[0].Page3[0].PayersInformation[0].Province[0].Province[0]").SetValue(infoCompagnie.GetProvince().NomAn);
                // Box 80 holds the number of slips generated and box 82 holds the sum of all the
                // amounts on the slips.
                pdfAcroForm.GetField("form1[0].Page3[0].Totals[0].Box80[0].Box80[0]").SetValue(generated.ToString());
                pdfAcroForm.GetField("form1[0].Page3[0].Totals[0].Box82[0].Box82[0]").SetValue(totalRemuneration.ToString());
                pdfDocument.Close();
                fileStream.Dispose();
                pdfReader.Close();
                lstFiles.Add(fileStream.Name);

                // Files are merged in the order they were written, so the slip pages come first
                // and the summary comes last.
                Syncfusion.Pdf.PdfDocument pdf = Syncfusion.Pdf.PdfDocumentBase.Merge(lstFiles.ToArray());
                pdf.Save(string.Format(@"{0}GOUV-T5018-{1}.pdf", path, DateTime.Now.ToString("yyyyMMdd")));
                pdf.Close(true);

                // Ouvre le fichier PDF
                System.Diagnostics.Process.Start(string.Format(@"{0}GOUV-T5018-{1}.pdf", path, DateTime.Now.ToString("yyyyMMdd")));

                #endregion Génération fichier sommaire
            }
            catch (Exception ex)
            {
                // Any failure while reading a template, filling a field or writing a file shows
                // the message and stops. Files already written stay in the T5018 folder.
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Erreur");
                return;
            }

            Cursor = Cursors.Default;
        }
    }
}
