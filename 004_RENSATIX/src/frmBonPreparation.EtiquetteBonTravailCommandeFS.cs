/*
 * Handles the preparation form's menu actions: printing shipping labels, emailing a work order and
 * delivery slip to the default service providers, and opening the installer order form; it also
 * handles branch selection, priority editing, trimming of piece notes, and supplying grid cells in
 * virtual mode. The three menu actions first call the save handler and then check idLivraison
 * again, since saving can leave it at zero. The work-order and installer-order actions walk the
 * detail rows of lstDetails and build Installations records from each. A row qualifies either as a
 * plain transaction line whose product category is flagged as installation, or as a detailed
 * installation reached through its work order. In both actions, all database calls share one
 * Connexion that is opened first and closed and disposed before each normal return.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Impression;
using RENSATIX.Impression.Client;
using RENSATIX.Properties;
using RENSATIX.Services;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static DevExpress.XtraPrinting.ExportOptionsBase;
using static RENSATIX.Entites.Categories;
using static RENSATIX.Entites.Livraisons;
using static RENSATIX.VirtualMode.VmLivraison;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using FournisseurService = RENSATIX.Entites.Livraisons.FournisseurService;

namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
        /// <summary>
        /// Prints the shipping label for the current delivery. It runs only when the delivery has
        /// an id and a number, and it shows the print dialog before saving, so cancelling the
        /// dialog leaves the form unsaved.
        /// </summary>
        private void qitmEtiquette_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (idLivraison == 0)
                return;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;

            PrintDialog pd = new PrintDialog();
            if (pd.ShowDialog().Equals(DialogResult.Cancel))
                return;

            // Saving can fail and leave idLivraison at zero, which is why the id is tested again
            // right after.
            qitmEnregistrer_MenuItemActivated(null, null);

            Entites.Livraisons l;
            Entites.Transaction t;
            XtraEtiquetteExpedition xtraEtiquetteExpe;
            decimal nbImpression;

            if (idLivraison == 0)
            {
                string message = Langue.IsAnglais() ? "This delivery has not been well saved. Please check the selected date and service provider"
                                                    : "Cette livraison n'a pas bien été saisi. Veuillez vérifier la date et le fournisseur de service sélectionné";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                // The delivery is looked up by its trimmed number when the box has text; the id is
                // used only when the box is blank.
                if (!string.IsNullOrWhiteSpace(txtNumero.Text))
                    l = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(txtNumero.Text.Trim());
                else
                    l = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);

                t = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);

                xtraEtiquetteExpe = new XtraEtiquetteExpedition(l, t, 0, Langue.IsAnglais(), Auth.IdSuccursale);
                xtraEtiquetteExpe.PrinterName = pd.PrinterSettings.PrinterName;
                // The document is rendered once and then sent to the printer once per requested
                // copy. For example, Copies = 3 runs three separate Print calls on the same
                // document.
                xtraEtiquetteExpe.CreateDocument();

                nbImpression = pd.PrinterSettings.Copies;
                while (nbImpression > 0)
                {
                    xtraEtiquetteExpe.Print(pd.PrinterSettings.PrinterName);
                    nbImpression--;
                }
            }
        }
        /// <summary>
        /// Emails the delivery slip to the delivery's default service providers, along with a work
        /// order when any line is an installation. LigneTousLivre must accept the lines before
        /// anything is saved; when it returns false, the connection is released and nothing further
        /// happens.
        /// </summary>
        private void qitmBonDeTravail_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (idLivraison <= 0)
                return;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;

            Connexion cnx = new Connexion(true);
            cnx.MySqlCommande.Connection.Open();

            if (!LigneTousLivre(cnx.MySqlCommande, true, typeLivraisonEnCours, true))
            {
                cnx.MySqlCommande.Connection.Close();
                cnx.Dispose();
                return;
            }

            // The save runs only after the line check, so a rejected delivery is not saved by this
            // action.
            qitmEnregistrer_MenuItemActivated(null, null);

            if (idLivraison == 0)
            {
                string message;

                if (Langue.IsAnglais())
                    message = "This delivery has not been well saved. Please check the selected date and service provider.";
                else
                    message = "Cette livraison n'a pas bien été saisi. Veuillez vérifier la date et le fournisseur de service sélectionné.";

                MessageBox.Show(message, "Attention");

                cnx.MySqlCommande.Connection.Close();
                cnx.Dispose();
            }
            else
            {
                List<VmLivraison> lstDetailPourBDT = new List<VmLivraison>();

                List<Entites.CommandePoseur.Installations> lstInstallation = new List<Entites.CommandePoseur.Installations>();

                // Only detail rows are considered; header rows are skipped. Each kept row ends up
                // both as an Installations record and in lstDetailPourBDT, and the two lists stay
                // in the same order.
                foreach (VmLivraison v in lstDetails.FindAll(l => l.TypeDeLigne == TypeLigne.detail))
                {
                    // Plain lines qualify only when the transaction line has a positive product
                    // id, the product exists, and its category is marked as installation. Any
                    // missing link skips the row.
                    if (v.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation)
                    {
                        Produit produit = null;

                        Transaction.Detail d = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cnx.MySqlCommande, v.IdLigneTransaction);
                        if (d.IdProduit != null && d.IdProduit > 0)
                            produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cnx.MySqlCommande, (int)d.IdProduit);

                        if (produit == null)
                            continue;
                        
                        Categories c = Singleton.GetInstance.GetDatabase2.GetCategorie.GetCategorieParId(cnx.MySqlCommande, produit.categorie);
                        if (c == null || c.AucuneIncidenceEnInv != AucuneIncidenceInv.installation)
                            continue;

                        Entites.CommandePoseur.Installations ins = new Entites.CommandePoseur.Installations(d.IdLigneTransaction, null);
                        ins.Code = produit.numero;
                        ins.Description = d.Description;
                        ins.Ligne = d.Ligne.ToString();
                        ins.Quantite = Convert.ToDecimal(v.QteExp);
                        ins.UM = v.UM;
                        // A transaction line without a cost contributes zero to the installation
                        // cost.
                        ins.Cout = d.Cout.HasValue ? d.Cout.Value : 0;

                        // The product number and description are written back into the view row,
                        // so the work order built from lstDetailPourBDT shows the product's data.
                        v.Produit = produit.numero;
                        v.Description = d.Description;

                        lstInstallation.Add(ins);
                        lstDetailPourBDT.Add(v);
                    }
                    else if (v.LivraisonVentile == VmLivraison.Detaille.installationDetaille)
                    {
                        // Detailed rows go work order, then detailed installation, then its
                        // transaction line. The cost comes from the detailed installation rather
                        // than from the transaction line.
                        Entites.Transaction.BonDeTravail b = Singleton.GetInstance.GetDatabase2.GetLivraison.GetBonDeTravail(cnx.MySqlCommande, v.IdLigneTransaction);
                        Entites.Transaction.InstallationDetaille idetaille = Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetInstallationDetaille(cnx.MySqlCommande, b.IdDetailInstallation);
                        Entites.Transaction.Detail d = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cnx.MySqlCommande, idetaille.IdLigneTransaction);
                        Entites.CommandePoseur.Installations ins = new Entites.CommandePoseur.Installations(d.IdLigneTransaction, idetaille.IdInsDetaille);
                        ins.Code = v.Produit;
                        ins.Description = v.Description;
                        ins.Ligne = string.Format("{0}.{1}", d.Ligne.ToString(), idetaille.Ordre);
                        ins.Quantite = Convert.ToDecimal(v.QteExp);
                        ins.UM = v.UM;
                        ins.Cout = idetaille.Cout;

                        v.Ligne = ins.Ligne;

                        lstInstallation.Add(ins);
                        lstDetailPourBDT.Add(v);
                    }
                }

                // The email needs at least one default-type supplier linked to the delivery; with
                // none, the user is warned and the action stops.
                List<Fournisseur> lstFou = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstFournisseursParLivraison(cnx.MySqlCommande, idLivraison, FournisseurService.Type.defaut);
                if (lstFou.Count <= 0)
                {
                    string message = Langue.IsAnglais() ? "This packing slip has no designated supplier. Unable to send email."
                                                            : "Ce bon de préparation n'a aucun fournisseur d'attitré. Impossible d'envoyer de courriel.";
                    MessageBox.Show(message, "Attention");
                    cnx.MySqlCommande.Connection.Close();
                    cnx.Dispose();
                    return;
                }

                string message2 = Langue.IsAnglais() ? "Do you want to send by email the work order and delivery slip to your service provider"
                                                            : "Désirez-vous envoyer par courriel le bon de travail et bon de livraison à votre fournisseur de service?";
                // Answering No stops here, after the installations were collected but before any
                // document is built or sent.
                if (MessageBox.Show(message2, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    cnx.MySqlCommande.Connection.Close();
                    cnx.Dispose();
                    return;
                }

                this.Cursor = Cursors.AppStarting;

                Transaction t = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(cnx.MySqlCommande, idTransac);
                Entites.Livraisons livraison = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(cnx.MySqlCommande, idLivraison);

                XtraLivraison xtraBdt = new Impression.Client.XtraLivraison(t, livraison, Impression.Client.XtraLivraison.AppelePar.livraison, null, false);
                // For a delivery not yet marked printed, the watermark text is made fully
                // transparent.
                if (!livraison.Imprime)
                    xtraBdt.Watermark.TextTransparency = 255; //Transparence maximale
                xtraBdt.CreateDocument();

                // noClient is filled by GenererBonTravail through ref only when at least one
                // installation was found; otherwise it is still empty when passed to
                // EnvoyerCourriel.
                string noClient = string.Empty;
                if (lstInstallation.Count > 0)
                    GenererBonTravail(t, livraison, ref noClient, lstDetailPourBDT);

                EnvoyerCourriel(cnx.MySqlCommande, livraison, lstFou, lstDetailPourBDT, noClient, xtraBdt);

                this.Cursor = Cursors.Default;

                cnx.MySqlCommande.Connection.Close();
                cnx.Dispose();
            }
        }

        /// <summary>
        /// Opens the installer order form pre-filled with the delivery's installation lines. It
        /// saves first and stops with a message if the delivery still has no id.
        /// </summary>
        private void qitmCommandeFS_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            qitmEnregistrer_MenuItemActivated(null, null);

            if (idLivraison == 0)
            {
                string message = Langue.IsAnglais() ? "This delivery has not been well saved. Please check the selected date and service provider."
                                                    : "Cette livraison n'a pas bien été saisi. Veuillez vérifier la date et le fournisseur de service sélectionné.";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                List<Entites.CommandePoseur.Installations> lstInstallation = new List<Entites.CommandePoseur.Installations>();

                Connexion cnx = new Connexion(true);
                cnx.MySqlCommande.Connection.Open();
                var command = cnx.MySqlCommande;


                // Rows are selected with the same rules as the work-order action, but here the
                // view rows are not modified; only the Installations list is built.
                foreach (VmLivraison v in lstDetails.FindAll(l => l.TypeDeLigne == TypeLigne.detail))
                {
                    if (v.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation)
                    {
                        Produit produit = null;

                        Transaction.Detail d = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(command, v.IdLigneTransaction);
                        if (d.IdProduit != null && d.IdProduit > 0)
                            produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(command,(int)d.IdProduit);

                        if (produit == null)
                            continue;

                        Categories c = Singleton.GetInstance.GetDatabase2.GetCategorie.GetCategorieParId(command, produit.categorie);
                        if (c == null || c.AucuneIncidenceEnInv != AucuneIncidenceInv.installation)
                            continue;

                        Entites.CommandePoseur.Installations ins = new Entites.CommandePoseur.Installations(d.IdLigneTransaction, null);
                        ins.Code = produit.numero;
                        ins.Description = d.Description;
                        ins.Ligne = d.Ligne.ToString();
                        ins.Quantite = Convert.ToDecimal(v.QteExp);
                        ins.UM = v.UM;
                        ins.Cout = d.Cout.HasValue ? d.Cout.Value : 0;

                        lstInstallation.Add(ins);
                    }
                    else if (v.LivraisonVentile == VmLivraison.Detaille.installationDetaille)
                    {
                        Entites.Transaction.BonDeTravail b = Singleton.GetInstance.GetDatabase2.GetLivraison.GetBonDeTravail(command, v.IdLigneTransaction);
                        Entites.Transaction.InstallationDetaille idetaille = Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetInstallationDetaille(command, b.IdDetailInstallation);
                        Entites.Transaction.Detail d = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(command, idetaille.IdLigneTransaction);
                        Entites.CommandePoseur.Installations ins = new Entites.CommandePoseur.Installations(d.IdLigneTransaction, idetaille.IdInsDetaille);
                        ins.Code = v.Produit;
                        ins.Description = v.Description;
                        ins.Ligne = string.Format("{0}.{1}", d.Ligne.ToString(), idetaille.Ordre);
                        ins.Quantite = Convert.ToDecimal(v.QteExp);
                        ins.UM = v.UM;
                        ins.Cout = idetaille.Cout;

                        lstInstallation.Add(ins);
                    }
                }

                // With no qualifying installation, the user is told and the form is not opened.
                if (lstInstallation.Count <= 0)
                {
                    string message = Langue.IsAnglais() ? "There is no installation on your delivery slip"
                                                        : "Il n'y a aucune installation sur votre bon de livraison";
                    MessageBox.Show(message, "Attention");
                    cnx.MySqlCommande.Connection.Close();
                    cnx.Dispose();
                    return;
                }

                List<Fournisseur> lstFou = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstFournisseursParLivraison(command, idLivraison, FournisseurService.Type.defaut);


                // The connection is released before the modal form opens, so it is not held for as
                // long as the user keeps that form open.
                cnx.MySqlCommande.Connection.Close();
                cnx.Dispose();

                // A supplier is preselected only when exactly one default supplier is linked. Two
                // or more, or none, pass 0.
                frmCommandePoseur2 f = new frmCommandePoseur2(idTransac, 0, lstInstallation, (lstFou.Count == 1 ? lstFou[0].IdFournisseur : 0), frmCommandePoseurInstallation.Importer.selonLivraison, 0);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Applies a new branch choice. A null selected value is ignored.
        /// </summary>
        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSuccursale.SelectedValue == null)
                return;

            idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
            // idSuccursale is updated before the branch lookup, so an id missing from
            // LstSuccursales still changes it but leaves the label and the flags untouched.
            Entites.Succursale succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSuccursale);
            if (succursale == null)
                return;

            // The label combines the delivery type with the branch name passed through
            // ToLowerFirstLetterCapitalize, as "Type : <type> (<name>)".
            lblTypeLivraison.Text = "Type : " + TypeLivraisonToString(typeLivraisonEnCours) + " (" + Methodes.ToLowerFirstLetterCapitalize(succursale.nom) + ")";
            // Saving is enabled only when the form is in modification or the delivery already has
            // an id; otherwise the button keeps its current state.
            if (action == Action.modification || idLivraison > 0)
                qitmEnregistrer.Enabled = true;

            // Flags are recomputed after every successful branch change.
            UpdateFlagsLivraison();
        }

        /// <summary>
        /// Edits the priority of the transaction line behind the row of the first selected cell.
        /// Only header rows are accepted.
        /// </summary>
        private void mnuModifierPriorite_Click(object sender, EventArgs e)
        {
            if (dgvDetail.SelectedCells.Count <= 0)
                return;

            VmLivraison v = lstDetails[dgvDetail.SelectedCells[0].RowIndex];
            if (v.TypeDeLigne != TypeLigne.entete)
                return;

            // The transaction is loaded from the line's own transaction id, so the dialog receives
            // that transaction's seller.
            Entites.Transaction.Detail d = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(v.IdLigneTransaction);
            Transaction t = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(d.IdTransaction);

            frmModifierPriorite f = new frmModifierPriorite(d, t.IdUsagerVendeur, t);
            f.ShowDialog();

            // Mise à jour des flags
            UpdateFlagsLivraison();
        }

        /// <summary>
        /// Removes the last " - "-separated segment from a detail row's pieces note, then saves the
        /// note.
        /// </summary>
        private void mnuSupprimerPieces_Click(object sender, EventArgs e)
        {
            if (dgvDetail.SelectedCells.Count <= 0)
                return;

            VmLivraison v = lstDetails[dgvDetail.SelectedCells[0].RowIndex];
            if (v.TypeDeLigne != TypeLigne.detail)
                return;
            if (string.IsNullOrWhiteSpace(v.Pieces))
                return;

            // A note without a dash holds a single segment, so it is cleared entirely.
            if (!v.Pieces.Contains('-'))
                v.Pieces = string.Empty;
            else
            {
                string[] splits = v.Pieces.Split('-');
                v.Pieces = string.Empty;
                // Every segment except the last is trimmed and rejoined with " - ". For example,
                // "A - B - C" splits into three parts and becomes "A - B"; "A-B" becomes "A".
                for (int i = 0; i < splits.Length; i++)
                {
                    if (i == (splits.Length - 1))
                        break;

                    if (i == 0)
                        v.Pieces = splits[i].Trim();
                    else
                        v.Pieces = v.Pieces + " - " + splits[i].Trim();
                }
            }

            // A non-ventilated row of a saved delivery is stored through UpdateNoteEtPiece with
            // the delivery id. Every other case, including an unsaved delivery, uses
            // UpdateNoteEtPiecePourBonDeTravail.
            if (idLivraison > 0 && v.LivraisonVentile == Detaille.aucuneVentilation)
                v.UpdateNoteEtPiece(idLivraison);
            else
                v.UpdateNoteEtPiecePourBonDeTravail();

            // The grid is in virtual mode, so Refresh makes it request the changed note again from
            // this list.
            dgvDetail.Refresh();

        }

        /// <summary>
        /// Supplies each grid cell from lstDetails in virtual mode. A row index outside the list,
        /// such as the new-row placeholder, leaves the cell empty.
        /// </summary>
        private void dgvDetail_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstDetails.Count)
                return;

            VmLivraison l = lstDetails[e.RowIndex];

            // Cells are matched by column name, so renaming a column in the designer silently
            // blanks it.
            switch (dgvDetail.Columns[e.ColumnIndex].Name)
            {
                case "ColSelectionne":
                    // The selection checkbox and the line number are shown only on header rows.
                    if (l.TypeDeLigne == TypeLigne.entete)
                        e.Value = l.Selectionne;
                    break;
                case "ColLigne":
                    if (l.TypeDeLigne == TypeLigne.entete)
                        e.Value = l.Ligne;
                    break;
                case "ColProd":
                    e.Value = l.Produit;
                    break;
                case "ColDescription":
                    e.Value = l.Description;
                    break;
                case "ColLivraison":
                    e.Value = l.Livraison;
                    break;
                case "ColQteCommande":
                    // The ordered quantity shows only when non-zero, on header rows of
                    // non-ventilated lines or on detail rows of ventilated ones. It is followed by
                    // the unit of measure.
                    if (l.QteComm != 0 && ((l.TypeDeLigne == TypeLigne.entete && l.LivraisonVentile == Detaille.aucuneVentilation) || (l.TypeDeLigne == TypeLigne.detail && l.LivraisonVentile != Detaille.aucuneVentilation)))
                        e.Value = string.Format("{0} {1}", Methodes.DecimalToString(l.QteComm.HasValue ? l.QteComm.Value : 0), l.UM);
                    break;
                case "ColQteExpedie":
                    // Null or zero shipped and to-deliver quantities leave the cell blank instead
                    // of showing 0.
                    if (l.QteExp.HasValue && l.QteExp != 0)
                        e.Value = string.Format("{0} {1}", Methodes.DecimalToString(l.QteExp.Value), l.UM);
                    break;
                case "ColQteALivrer":
                    if (l.QteALiv.HasValue && l.QteALiv != 0)
                        e.Value = string.Format("{0} {1}", Methodes.DecimalToString(l.QteALiv.Value), l.UM);
                    break;
                case "ColLocalisation":
                    e.Value = l.Localisation;
                    break;
                case "ColFs":
                    e.Value = l.FournService;
                    break;
                case "ColNote":
                    e.Value = l.Pieces;
                    break;
                case "ColDetails":
                    e.Value = l.Notes;
                    break;
                case "ColDate":
                    // The date is shown only on detail rows.
                    if (l.TypeDeLigne == TypeLigne.detail)
                        e.Value = l.Date.ToShortDateString();
                    break;
                case "ColSuccursale":
                    // The branch is shown only on detail rows of non-ventilated lines.
                    if (l.TypeDeLigne == TypeLigne.detail && l.LivraisonVentile == Detaille.aucuneVentilation)
                        e.Value = l.Succursale;
                    break;
                case "ColSupprimer":
                    // The delete icon appears on header rows when the delivery has a number, or
                    // when it was opened from the delivery list in modification. Every other cell
                    // gets a blank image rather than no value.
                    if ((!string.IsNullOrWhiteSpace(txtNumero.Text) || (appelePar == AppelePar.listeLivraison && action == Action.modification)) && l.TypeDeLigne == TypeLigne.entete)
                        e.Value = Resources.supprimer;
                    else e.Value = Util.ImageVide;
                    break;
                default:
                    break;
            }
        }
    }
}
