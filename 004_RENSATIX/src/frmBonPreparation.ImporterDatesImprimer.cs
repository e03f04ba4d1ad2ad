/*
 * Handles the preparation slip form's menu and button events for importing transaction lines,
 * choosing the delivery or installation date and location, emailing the slip as a PDF and printing
 * it. Import, email and print each open their own Connexion and pass its single MySqlCommand to
 * every query they run, then close and dispose it on the exit paths they take. They share the
 * form's state: idTransac, idLivraison, typeLivraisonEnCours, idSuccursale and the in-memory grid
 * list lstDetails. Import either appends rows only to lstDetails or, when a live delivery exists,
 * also writes delivered quantities and tracking rows to the database. Email and print first save
 * through qitmEnregistrer_MenuItemActivated, then reload the delivery before building the
 * XtraLivraison report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using MySqlConnector;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
        #region Évènements
        /// <summary>
        /// The import dialog receives idTransac and the current lstDetails. Everything below runs
        /// only when it returns a non-null list with at least one entry. Only entries with
        /// Selectionner set are used.
        /// </summary>
        void qitmImporter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmImporter frmImporter = new frmImporter(idTransac, lstDetails);
            frmImporter.ShowDialog();
            if (frmImporter.LstVmImporter != null)
            {
                if (frmImporter.LstVmImporter.Count > 0)
                {
                    // One connection serves every query in this handler through commande. It is
                    // closed and disposed either on the credit-cancel return or after RemplirTbl
                    // at the end.
                    Connexion cnn = new Connexion(true);
                    cnn.MySqlCommande.Connection.Open();
                    MySqlCommand commande = cnn.MySqlCommande;
                    List<Entites.Transaction.Detail> details = new List<Entites.Transaction.Detail>();
                    // Each selected line is re-read from the database by IdLigneTransaction. This
                    // list only feeds the credit amount computed below.
                    frmImporter.LstVmImporter.FindAll(imp => imp.Selectionner).ForEach(i => details.Add(Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, i.IdLigneTransaction)));
                    Entites.Transaction trans = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, idTransac);
                    Entites.Parametre parametres = new Entites.Parametre(commande);
                    #region Accord de crédit
                    // Credit authorization is requested only when the setting is not nouveauBV,
                    // the client's credit is found in the cached LstCredits, and that credit is
                    // not unlimited. Otherwise idAutorisePar stays 0 and no tracking header is
                    // written.
                    if (parametres.VerificationDuCredit != Entites.Parametre.VerificationCredit.nouveauBV)
                    {
                        Comptabilite.Client cliPreleve = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, trans.IdClient);
                        int idAutorisePar = 0;

                        Comptabilite.Credit crePreleve = Entites.Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == cliPreleve.IdCredit);
                        if (crePreleve != null)
                        {
                            if (crePreleve.TypeDeCredit != Comptabilite.Credit.Type.illimite)
                            {
                                // Sums the line totals, treating a null quantity, price or
                                // discount as 0. The discounted unit price is rounded to cents
                                // first, then multiplied by the quantity and rounded again, both
                                // times away from zero. Example: prix 19.99 with escompte 0.15
                                // gives 19.99 - 2.9985 = 16.9915, which rounds to 16.99, and
                                // quantity 2 gives 33.98.
                                decimal montantCredit = details.Sum(dd =>
                                {
                                    decimal qte = (dd.QteVendue.HasValue) ? dd.QteVendue.Value : Convert.ToDecimal(0);
                                    decimal prix = (dd.Prix.HasValue) ? dd.Prix.Value : Convert.ToDecimal(0);
                                    decimal escompte = (dd.Escompte.HasValue) ? dd.Escompte.Value : Convert.ToDecimal(0);
                                    return Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                });

                                frmAutoriserCredit frmCred = new frmAutoriserCredit(commande, cliPreleve, idTransac, montantCredit,
                                    (Langue.IsAnglais()) ? "Total to prepared" : "Total à préparer", true);
                                // ShowDialog is skipped if the form disposed itself during
                                // construction, but its Action and AutorisePar are still read
                                // afterwards.
                                if (!frmCred.IsDisposed)
                                    frmCred.ShowDialog();
                                // Cancelling abandons the whole import before anything is added to
                                // lstDetails or written to the database, so the grid stays as it
                                // was.
                                if (frmCred.Action == frmAutoriserCredit.ActionPosee.annule)
                                {
                                    cnn.MySqlCommande.Connection.Close();
                                    cnn.Dispose();
                                    return;
                                }
                                idAutorisePar = frmCred.AutorisePar;

                                // An authorization tracking header is inserted only when the
                                // dialog returned a positive authorizer id.
                                if (idAutorisePar > 0)
                                {
                                    Entites.SuiviTransaction.Entete sui = new Entites.SuiviTransaction.Entete(commande, DateTime.Now, idTransac, idAutorisePar,
                                            Entites.SuiviTransaction.ActionPosee.autorisePar, Auth.IdSuccursale, false);
                                    sui.Insert2(commande);
                                }
                            }
                        }
                    }
                    #endregion 

                    // With no saved delivery, or with a cancelled one, selected lines are only
                    // appended to the grid list. Otherwise the else branch writes each line
                    // against idLivraison immediately.
                    if (idLivraison == 0 || typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.annule)
                    {
                        // Each selected line is re-read, converted to a grid row and given the
                        // product code shown in the import dialog.
                        foreach (VmImporter i in frmImporter.LstVmImporter.FindAll(imp => imp.Selectionner))
                        {
                            Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, i.IdLigneTransaction);
                            VmLivraison v = dtlTransac.ToVmLivraison();
                            v.Produit = i.Produit;
                            lstDetails.Add(v);
                        }
                        // Re-sorts by line number, then IdLigneTransaction, then line type. ToList
                        // runs the sort before the assignment, so if any value cannot be converted
                        // the FormatException is swallowed and lstDetails keeps its appended
                        // order.
                        try
                        {
                            lstDetails = lstDetails.OrderBy(dtl => Convert.ToInt32(dtl.LigneTransaction))
                                .ThenBy(t => t.IdLigneTransaction).ThenBy(dtl => Convert.ToInt16(dtl.TypeDeLigne)).ToList();
                        }
                        catch (FormatException)
                        { }
                    }
                    else
                    {
                        List<VmLivraison> gg = new List<VmLivraison>();
                        foreach (VmImporter i in frmImporter.LstVmImporter.FindAll(imp => imp.Selectionner))
                        {
                            Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, i.IdLigneTransaction);
                            // The category comes from the cached LstCategories2 through the
                            // product's categorie field.
                            Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlTransac.IdProduit.Value);
                            Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                            // Because && binds tighter than ||, this branch runs when no category
                            // is found. It also runs when the reservation mode is nonApplicable
                            // and the category is neither serviceCommandee nor
                            // nonGestionInventaire. Such lines are delivered at once for their
                            // whole remaining quantity.
                            if (cat == null || cat.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable &&
                                cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.serviceCommandee &&
                                cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                            {
                                // The location row uses -1 as its location. QteLivree is the
                                // quantity sold minus the quantity already shipped, with a null
                                // shipped value counting as 0. Example: 10 sold and 4 shipped
                                // gives 6 delivered.
                                Entites.LivraisonsLocalisation livLoc = new Entites.LivraisonsLocalisation(
                                    idLivraison, dtlTransac.IdLigneTransaction, -1)
                                {
                                    DetailCoupe = dtlTransac.Note,
                                    Pieces = dtlTransac.Piece,
                                    QteLivree = dtlTransac.QteVendue.Value - ((dtlTransac.QteExpedie.HasValue) ? dtlTransac.QteExpedie.Value : Convert.ToDecimal(0))
                                };
                                livLoc.Insert2(commande);
                                // The shipped quantity is raised by what was just delivered and
                                // saved, so the line shows nothing left to deliver. Continuing the
                                // example, 4 + 6 gives 10.
                                if (!dtlTransac.QteExpedie.HasValue) dtlTransac.QteExpedie = Convert.ToDecimal(0);
                                dtlTransac.QteExpedie = dtlTransac.QteExpedie + livLoc.QteLivree;
                                dtlTransac.UpdateExpedie2(commande, null, null);

                                // A tracking detail row records the delivered quantity as
                                // ValeurModifie. It is attributed to the current user and to the
                                // branch of the transaction that was read earlier.
                                Entites.SuiviTransaction.Detail sui = new Entites.SuiviTransaction.Detail(DateTime.Now,
                                    dtlTransac.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.livraison,
                                    trans.IdSuccursale, dtlTransac.IdTransaction, commande)
                                {
                                    ValeurModifie = livLoc.QteLivree
                                };
                                sui.Insert2(commande);

                                // The transaction line is added with QteExp set to the delivered
                                // quantity. It is followed by a second detail row for the same
                                // IdLigneTransaction that carries the delivered quantity, location
                                // -1, DateTime.MinValue, the branch of idTransac, the line's
                                // supplier or 0, and aucuneVentilation.
                                VmLivraison dtl = dtlTransac.ToVmLivraison();
                                dtl.Produit = i.Produit;
                                dtl.QteExp = Convert.ToDecimal(livLoc.QteLivree);
                                lstDetails.Add(dtl);

                                VmLivraison princ = new VmLivraison(dtlTransac.IdLigneTransaction, -1, dtlTransac.Ligne.ToString(), string.Empty, string.Empty, string.Empty,
                                    Convert.ToDecimal(0), Convert.ToDecimal(livLoc.QteLivree), Convert.ToDecimal(0), string.Empty, string.Empty, string.Empty,
                                    new DateTime(1, 1, 1), Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetIdSuccursaleParTransac(commande, idTransac),
                                    VmLivraison.TypeLigne.detail, string.Empty, (dtlTransac.IdFournisseur.HasValue) ? dtlTransac.IdFournisseur.Value : 0,
                                    dtl.UM, VmLivraison.Detaille.aucuneVentilation);
                                lstDetails.Add(princ);
                            }
                            else if (cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee)
                            {
                                // For ordered services, the main row is added first and
                                // GetDetailAutomatiqueServiceCommande then adds rows through the
                                // ref list. QteALiv is set to sold minus shipped, with nulls as 0,
                                // on the first row in lstDetails with this IdLigneTransaction, for
                                // example 5 sold and 2 shipped gives 3. That row is princ unless
                                // an earlier row has the same id.
                                VmLivraison princ = dtlTransac.ToVmLivraison();
                                princ.Produit = i.Produit;
                                lstDetails.Add(princ);
                                GetDetailAutomatiqueServiceCommande(commande, dtlTransac, princ, ref lstDetails);
                                VmLivraison d = lstDetails.Find(dd => dd.IdLigneTransaction == dtlTransac.IdLigneTransaction);
                                d.QteALiv = ((dtlTransac.QteVendue.HasValue) ? dtlTransac.QteVendue.Value : Convert.ToDecimal(0))
                                    - ((dtlTransac.QteExpedie.HasValue) ? dtlTransac.QteExpedie.Value : Convert.ToDecimal(0));
                            }
                            else
                            {
                                // Remaining categories are those with a reservation mode or with
                                // nonGestionInventaire. GetDetailAutomatique receives a fresh
                                // VmLivraison converted again from dtlTransac, not princ itself.
                                VmLivraison princ = dtlTransac.ToVmLivraison();
                                princ.Produit = i.Produit;
                                lstDetails.Add(princ);
                                GetDetailAutomatique(commande, dtlTransac, dtlTransac.ToVmLivraison(), ref lstDetails);
                            }

                        }
                        lstDetails.AddRange(gg);

                        //Livrer tout 
                        if (!sauterLivrerTout)
                            LivrerTout(commande);
                    }

                    // The grid is rebuilt from lstDetails in both branches, before the connection
                    // is closed.
                    RemplirTbl(false);
                    cnn.MySqlCommande.Connection.Close();
                    cnn.Dispose();
                }
            }
        }

        /// <summary>
        /// The current label text is parsed as the starting date. An empty or unparsable label is
        /// caught as FormatException and leaves date null.
        /// </summary>
        void btnDateLivraison_Click(object sender, EventArgs e)
        {
            DateTime? date = null;
            try
            {
                date = Convert.ToDateTime(lblDateLivraison2.Text);
            }
            catch (FormatException)
            { }
            string consigne = string.Empty;
            // The location prompt depends on the delivery type. Types not listed here leave it
            // empty.
            switch (typeLivraisonEnCours)
            {
                case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                case Entites.Livraisons.TypeLivraison.livraison:
                    if (Langue.IsAnglais())
                        consigne = "From what location will the stock leave";
                    else
                        consigne = "De quel emplacement le stock partira-t-il";
                    break;
                case Entites.Livraisons.TypeLivraison.installation:
                case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                    if (Langue.IsAnglais())
                        consigne = "Where will the stock be picked up";
                    else
                        consigne = "À quel emplacement le stock sera-t-il ramassé";
                    break;
            }
            // The default shipping location is passed to the dialog as its preselected branch.
            int idSuc = GetEmplacementExpeditionDefaut(false);
            frmSelectionnerDate frmSel = new frmSelectionnerDate(date, idSuc, consigne);
            frmSel.ShowDialog();
            // Changes apply only when both a date and a location come back. The shared
            // idSuccursale, the branch combo and the type label with the branch name are updated
            // before the date label.
            if (frmSel.DateSelectionner.HasValue && frmSel.IdSuccursaleSelectionner.HasValue)
            {
                idSuccursale = frmSel.IdSuccursaleSelectionner.Value;
                Entites.Succursale succ = Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSuccursale);
                cmbSuccursale.SelectedValue = idSuccursale;
                lblTypeLivraison.Text = "Type : " + Entites.Livraisons.TypeLivraisonToString(typeLivraisonEnCours) + " (" + Methodes.ToLowerFirstLetterCapitalize(succ.nom) + ")";
                lblDateLivraison2.Text = frmSel.DateSelectionner.Value.ToLongDateString();
            }
        }

        /// <summary>
        /// Same flow as the delivery date button but writes lblDateIns2. Both buttons overwrite the
        /// shared idSuccursale, so the location picked last is the one kept.
        /// </summary>
        void btnDateInstallation_Click(object sender, EventArgs e)
        {
            DateTime? date = null;
            try
            {
                date = Convert.ToDateTime(lblDateIns2.Text);
            }
            catch (FormatException)
            { }
            string consigne = string.Empty;
            switch (typeLivraisonEnCours)
            {
                case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                case Entites.Livraisons.TypeLivraison.livraison:
                    if (Langue.IsAnglais())
                        consigne = "From what location will the stock leave";
                    else
                        consigne = "De quel emplacement le stock partira-t-il";
                    break;
                case Entites.Livraisons.TypeLivraison.installation:
                case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                    if (Langue.IsAnglais())
                        consigne = "Where will the stock be picked up";
                    else
                        consigne = "À quel emplacement le stock sera-t-il ramassé";
                    break;
            }
            int idSuc = GetEmplacementExpeditionDefaut(false);
            frmSelectionnerDate frmSel = new frmSelectionnerDate(date, idSuc, consigne);
            frmSel.ShowDialog();
            if (frmSel.DateSelectionner.HasValue && frmSel.IdSuccursaleSelectionner.HasValue)
            {
                idSuccursale = frmSel.IdSuccursaleSelectionner.Value;
                Entites.Succursale succ = Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSuccursale);
                cmbSuccursale.SelectedValue = idSuccursale;
                lblTypeLivraison.Text = "Type : " + Entites.Livraisons.TypeLivraisonToString(typeLivraisonEnCours) + " (" + Methodes.ToLowerFirstLetterCapitalize(succ.nom) + ")";
                lblDateIns2.Text = frmSel.DateSelectionner.Value.ToLongDateString();
            }
        }

        /// <summary>
        /// Emailing needs a saved delivery id and a non-blank number. It also needs LigneTousLivre
        /// to accept the lines for the current type, otherwise it returns after closing the
        /// connection.
        /// </summary>
        void qitmCourriel_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (idLivraison <= 0) return;
            if (string.IsNullOrWhiteSpace(txtNumero.Text)) return;
            Connexion cnn = new Connexion(true);
            cnn.MySqlCommande.Connection.Open();
            MySqlCommand commande = cnn.MySqlCommande;
            if (!LigneTousLivre(commande, true, typeLivraisonEnCours, true))
            {
                cnn.MySqlCommande.Connection.Close();
                cnn.Dispose();
                return;
            }
            // The form is saved before emailing. If idLivraison is 0 after the save, the user is
            // warned and nothing is sent.
            qitmEnregistrer_MenuItemActivated(null, null);
            if (idLivraison == 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "This delivery has not been well saved. Please check the selected date and service provider.";
                else
                    msg = "Cette livraison n'a pas bien été saisi. Veuillez vérifier la date et le fournisseur de service sélectionné.";
                MessageBox.Show(msg, "Attention");
                cnn.MySqlCommande.Connection.Close();
                cnn.Dispose();
                return;
            }
            
            Entites.Livraisons livraison;
            // The number check at the top makes the lookup by trimmed number the usual path. The
            // lookup by id is used only if saving left txtNumero blank.
            if (!string.IsNullOrWhiteSpace(txtNumero.Text))
                livraison = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParNumero(commande, txtNumero.Text.Trim());
            else
                livraison = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(commande, idLivraison);
            // The client comes from the reloaded delivery's own transaction, not from idTransac.
            Entites.Transaction transac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, livraison.IdTransaction);
            Comptabilite.Client cli = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transac.IdClient);
            frmCourrielClient frmC = new frmCourrielClient(cli);
            frmC.ShowDialog();
            // Choosing no email address stops here, before any PDF is produced.
            if (frmC.CourrielSelectionne == null || frmC.CourrielSelectionne.Count <= 0)
            {
                cnn.MySqlCommande.Connection.Close();
                cnn.Dispose();
                return;
            }

            this.Cursor = Cursors.AppStarting;
            // The PDF is written to the temp folder under the delivery number.
            string file = System.IO.Path.GetTempPath() + @"\" + livraison.Numero + ".pdf";
            Impression.Client.XtraLivraison xtra = new Impression.Client.XtraLivraison(transac, livraison, Impression.Client.XtraLivraison.AppelePar.livraison, null, true);
            // A TextTransparency of 255 makes the watermark text fully transparent on the emailed
            // copy.
            xtra.Watermark.TextTransparency = 255;
            xtra.ExportToPdf(file);

            Entites.Parametre.InfoCompagnie info = new Entites.Parametre.InfoCompagnie();
            // The subject is the company name plus two spaces, then a word chosen by delivery
            // type. Pickup and delivery words follow the client's language, while
            // rammasseChezFournisseur follows the interface language. Types not listed add no
            // word, and the whole subject is upper-cased when passed on.
            string sujet = info.Nom + "  ";
            switch (typeLivraisonEnCours)
            {
                case Entites.Livraisons.TypeLivraison.remisParVous:
                case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                case Entites.Livraisons.TypeLivraison.remisParEntrepot:
                case Entites.Livraisons.TypeLivraison.factureDirecte:
                    sujet += (cli.LangueDuClient == Entites.Parametre.Langue.anglais) ? "Pickup" : "Cueillette";
                    break;
                case Entites.Livraisons.TypeLivraison.installation:
                case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                case Entites.Livraisons.TypeLivraison.livraison:
                    sujet += (cli.LangueDuClient == Entites.Parametre.Langue.anglais) ? "Delivery" : "Livraison";
                    break;
                case Entites.Livraisons.TypeLivraison.rammasseChezFournisseur:
                    sujet += (Langue.IsAnglais()) ? "Pickup to supplier's place" : "Ramassé chez le fournisseur"; 
                    break;
            }
            // The mail client is opened with the selected addresses, the subject and the PDF path.
            // The cursor is reset to Default only on this path.
            Methodes.OuvrirClientDeMessagerie(frmC.CourrielSelectionne, sujet.ToUpper(), file);
            cnn.MySqlCommande.Connection.Close();
            cnn.Dispose();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Printing has the same preconditions as emailing: a saved id, a non-blank number, lines
        /// accepted by LigneTousLivre, a save that keeps idLivraison above 0, and a delivery
        /// reloaded by number or id.
        /// </summary>
        void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (idLivraison <= 0) return;
            if (string.IsNullOrWhiteSpace(txtNumero.Text)) return;
            Connexion cnn = new Connexion(true);
            cnn.MySqlCommande.Connection.Open();
            MySqlCommand commande = cnn.MySqlCommande;
            if (!LigneTousLivre(commande, true, typeLivraisonEnCours, true))
            {
                cnn.MySqlCommande.Connection.Close();
                cnn.Dispose();
                return;
            }
            qitmEnregistrer_MenuItemActivated(null, null);
            if (idLivraison == 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "This delivery has not been well saved. Please check the selected date and service provider.";
                else
                    msg = "Cette livraison n'a pas bien été saisi. Veuillez vérifier la date et le fournisseur de service sélectionné.";
                MessageBox.Show(msg, "Attention");
                cnn.MySqlCommande.Connection.Close();
                cnn.Dispose();
                return;
            }

            Entites.Livraisons livraison;
            if (!string.IsNullOrWhiteSpace(txtNumero.Text))
                livraison = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParNumero(commande, txtNumero.Text.Trim());
            else
                livraison = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(commande, idLivraison);
            // The dialog title follows the interface language. It receives the delivery's service
            // provider id.
            frmImpressionDialog frmImpre = null;
            if (Langue.IsAnglais())
                frmImpre = new frmImpressionDialog(frmImpressionDialog.quelRapport.livraison, "Preparation slip", livraison.IdFournService);
            else
                frmImpre = new frmImpressionDialog(frmImpressionDialog.quelRapport.livraison, "Bon de préparation", livraison.IdFournService);
            frmImpre.ShowDialog();
            if (frmImpre.SortieSelectionnee == frmImpressionDialog.Sortie.annule)
            {
                cnn.MySqlCommande.Connection.Close();
                cnn.Dispose();
                return;
            }
            // Unlike the email path, the transaction is read from idTransac rather than from the
            // delivery.
            Entites.Transaction transac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, idTransac);
            Impression.Client.XtraLivraison xtra = new Impression.Client.XtraLivraison(transac, livraison, Impression.Client.XtraLivraison.AppelePar.livraison, null,
                frmImpre.GrouperProduitFabrication);
            // The watermark is hidden only while the delivery is not yet flagged as printed, so
            // reprints show it.
            if (!livraison.Imprime)
                xtra.Watermark.TextTransparency = 255;
            // The pages are built once here and reused by either the printer or the preview path.
            xtra.CreateDocument();
            // Sending to a printer flags the delivery as printed in the database and updates the
            // status label before printing. The preview path in the else branch leaves the flag
            // unchanged.
            if (frmImpre.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
            {
                livraison.Imprime = true;
                livraison.UpdateImprime(commande);
                lblStatut.Text = "Statut : imprimé";
                DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(xtra, false);
                printTool.PrinterSettings.PrinterName = frmImpre.ImprimanteChoisie;
                printTool.PrinterSettings.Copies = frmImpre.NbrCopies;
                printTool.Print();

                // After printing, and only if requested, installation lines are gathered and
                // emailed to the delivery's default service suppliers.
                if (frmImpre.EnvoyerParCourriel)
                {
                    this.Cursor = Cursors.AppStarting;
                    List<VmLivraison> pourInstall = new List<VmLivraison>();
                    List<Entites.CommandePoseur.Installations> installs = new List<Entites.CommandePoseur.Installations>();
                    // Only detail-type grid rows are considered. Rows without breakdown count only
                    // if their product exists and its category is installation, and they also get
                    // the product code and description written back into the grid row.
                    foreach (VmLivraison l in lstDetails.FindAll(l => l.TypeDeLigne == VmLivraison.TypeLigne.detail))
                    {
                        #region Ligne d'installation
                        if (l.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation)
                        {
                            Entites.Produit prod = null;
                            Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, l.IdLigneTransaction);
                            if (dtlTransac.IdProduit != null && dtlTransac.IdProduit > 0)
                                prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlTransac.IdProduit.Value);
                            if (prod == null) {
                                continue;
                            }
                            Entites.Categories cat = Entites.Singleton.GetInstance.GetDatabase2.GetCategorie.GetCategorieParId(commande, prod.categorie);
                            if (cat != null)
                            {
                                if (cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation)
                                {
                                    Entites.CommandePoseur.Installations i = new Entites.CommandePoseur.Installations(dtlTransac.IdLigneTransaction, null);
                                    i.Code = prod.numero;
                                    i.Description = dtlTransac.Description;
                                    i.Ligne = dtlTransac.Ligne.ToString();
                                    i.Quantite = Convert.ToDecimal(l.QteExp);
                                    i.UM = l.UM;
                                    i.Cout = (dtlTransac.Cout.HasValue) ? dtlTransac.Cout.Value : Convert.ToDecimal(0);

                                    l.Produit = prod.numero;
                                    l.Description = dtlTransac.Description;

                                    installs.Add(i);
                                    pourInstall.Add(l);
                                }
                            }
                        }
                        #endregion
                        #region Ligne de détails 
                        else if (l.LivraisonVentile == VmLivraison.Detaille.installationDetaille)
                        {
                            // Detailed installation rows follow a chain of lookups: work order,
                            // then installation detail, then transaction detail. The line label is
                            // line and order joined by a dot, for example 3 and 2 give "3.2", and
                            // it is copied back into the grid row.
                            Entites.Transaction.BonDeTravail bdt = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetBonDeTravail(commande, l.IdLigneTransaction);
                            Entites.Transaction.InstallationDetaille insd = Entites.Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetInstallationDetaille(commande, bdt.IdDetailInstallation);
                            Entites.Transaction.Detail detailTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, insd.IdLigneTransaction);
                            Entites.CommandePoseur.Installations i = new Entites.CommandePoseur.Installations(detailTransac.IdLigneTransaction, insd.IdInsDetaille);
                            i.Code = l.Produit;
                            i.Description = l.Description;
                            i.Ligne = string.Format("{0}.{1}", detailTransac.Ligne.ToString(), insd.Ordre);
                            i.Quantite = Convert.ToDecimal(l.QteExp);
                            i.UM = l.UM;
                            i.Cout = insd.Cout;
                            l.Ligne = i.Ligne;
                            installs.Add(i);
                            pourInstall.Add(l);
                        }
                        #endregion
                    }

                    // file stays empty unless there are installation rows, in which case
                    // GenererBonTravail fills it through ref. EnvoyerCourriel receives it either
                    // way, along with the printed report.
                    string file = string.Empty;
                    List<Comptabilite.Fournisseur> fournisseurs = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstFournisseursParLivraison(commande, idLivraison,
                        Entites.Livraisons.FournisseurService.Type.defaut);
                    if (pourInstall.Count > 0)
                        GenererBonTravail(transac, livraison, ref file, pourInstall);
                    EnvoyerCourriel(commande, livraison, fournisseurs, pourInstall, file, xtra);
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                // Any output other than the printer or cancel opens the preview form on the
                // already built report.
                frmPrint frmPrint = new frmPrint(xtra);
                frmPrint.ShowDialog();
            }
            cnn.MySqlCommande.Connection.Close();
            cnn.Dispose();
        }

        /// <summary>
        /// Delegates to HoraireTransaction, with no connection opened here.
        /// </summary>
        void qitmHoraireTransaction_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            HoraireTransaction();
        }
        #endregion
    }
}
