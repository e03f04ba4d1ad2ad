/*
 * Sends the update currently open in the form to merchants, and only once per update. The menu
 * handler reloads inventaireEnCours and refuses an update already flagged UploadedFtp. Otherwise
 * it branches on the update type (modification, promotion, retrait, nouveau, changementcode),
 * loading and filtering products into the shared lstProduits field, validating them, confirming
 * with the user and choosing merchants through SelectionnerLesMarchands. A completed branch
 * appends a header product, runs AjouterMarchands, serializes the list with BinaryFormatter to a
 * file under pathRensatix and passes it to GenererFichierRensatixGCP. It then flags and saves the
 * update, calls EnregistrerMarchand and, for most types, deletes the products' recorded changes.
 * Cancelled steps restore the cursor, hide the progress controls and call
 * remplirTblProduit(false).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms.DataVisualization.Charting;
using DevExpress.XtraReports.UI;
using RENSATIX.Comptabilite;
using DevExpress.Pdf;
using ClosedXML.Excel;
using iText.Forms;
using iText.Kernel.Pdf;
using Google.Cloud.Storage.V1;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : QRibbonForm
    {
        /// <summary>
        /// The handler either returns early with the form restored or falls through to the shared
        /// tail at the end, which restores the form and reports success.
        /// </summary>
        private void qitmGenererDetaillant_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // With no update open there is nothing to send. This return comes before the cursor
            // changes, so there is nothing to restore.
            if (inventaireEnCours == null) return;

            // Re-reads the update by its id, so the UploadedFtp test and the later Update call
            // work from the stored row rather than the form's earlier copy. The reloaded object
            // replaces the field, and every later step uses it.
            inventaireEnCours = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.getInventaireParIdInventaireUpdate(inventaireEnCours.IdInventaireUpdate);
            
            // An update already flagged UploadedFtp is never regenerated; the user only sees a
            // notice. Each branch sets this flag after its file has been handed off, which is what
            // sends a second click down this path.
            if (inventaireEnCours.UploadedFtp)
            {
                string msgInv = "La mise à jour actuelle a déjà été générée chez les détaillants";
                // French is the default text and is swapped only when Langue.IsAnglais() returns
                // true; every message in this method follows the same pattern.
                if (Langue.IsAnglais())
                {
                    msgInv = "The current update has already been generated to the merchants";
                }
                // Nothing else happens on this path: no file is written and no flag changes.
                MessageBox.Show(msgInv, "Attention");
            }
            else
            {
                ParametreSolvaria parametre = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetParametre();
                // Confirmation text shared by the promotion, retrait, nouveau and changementcode
                // branches. The modification branch asks with its own partial or total prompts
                // instead.
                string genererMiseAjour = Langue.IsAnglais() ? "Would you like to generate this update to merchants? This action is irreversible." : "Désirez-vous génerer la mise à jour aux marchands? Cette action est irréversible.";

                // The AppStarting cursor marks work in progress. Each early return resets it to
                // Default, and the shared tail does the same after a normal finish.
                Cursor = Cursors.AppStarting;

                // Called before any branch writes a file under pathRensatix, so whatever it
                // prepares is in place before the FileStream calls.
                checkIfFolderExist();

                // Starts empty and is replaced by the list that SelectionnerLesMarchands returns.
                // The same list is later given to AjouterMarchands and EnregistrerMarchand.
                List<Marchand> lstMarchands = new List<Marchand>();
                // Suppliers are looked up by number once, here. Only the changementcode branch
                // uses them, passing both to ToAcombaProduct.
                Fournisseur fournisseurFenvevio = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumeroSeulementRegroupement("Fenvevio2");
                Fournisseur fournisseurCentura = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumeroSeulementRegroupement("Centura");

                // Builds a Google Cloud Storage client. EmulatorOrProduction connects to the
                // storage emulator when its environment settings are present, and to the
                // production service otherwise.
                var storage = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();

                // A modification update is sent either partially, with only the products the user
                // ticked, or in total, with the whole loaded list.
                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.modification)
                {
                    // UploadedFtp is passed as stored; the check above guarantees it is false on
                    // this path, and the same holds for every branch.
                    lstProduits = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstProduitsPourUpdate(inventaireEnCours.IdInventaireUpdate, (int)inventaireEnCours.Type, inventaireEnCours.UploadedFtp);

                    // A product counts as modified when a price or cost override is positive, when
                    // any field differs from its edited counterpart, or when it is ticked for a
                    // partial send. Text fields are compared after ToUpper, so "Rouge" against
                    // "ROUGE" is no change, and each of them must be non-null for ToUpper to run.
                    // Nullable numbers go through GetValueOrDefault, so a null weight against an
                    // edited weight of 0 counts as equal.
                    List<Entites.Produit> lstProduitsModifie = lstProduits.Where(p => p.PrixModifie > 0 ||
                                                                                    p.CoutModifie > 0 ||
                                                                                    p.Longueur != p.LongueurModifie ||
                                                                                    p.Largeur != p.LargeurModifie ||
                                                                                    p.Style.ToUpper() != p.StyleModifie.ToUpper() ||
                                                                                    p.Couleur.ToUpper() != p.CouleurModifie.ToUpper() ||
                                                                                    p.Collection.ToUpper() != p.CollectionModifie.ToUpper() ||
                                                                                    p.NbrUnite != p.NbrUniteModifie ||
                                                                                    p.ContenantTotal != p.ContenantTotalModifie ||
                                                                                    p.IdCategorieModifie != p.categorie ||
                                                                                    p.IdUniteMesureModifie != p.uniteMesure ||
                                                                                    p.NumeroFournisseur.ToUpper() != p.NumeroFournisseurModifie.ToUpper() ||
                                                                                    p.DescriptionFrModifie.ToUpper() != p.descriptionFr.ToUpper() ||
                                                                                    p.DescriptionAnModifie.ToUpper() != p.descriptionAn.ToUpper() ||
                                                                                    p.marquePriveeAn.ToUpper() != p.MarquePriveeAnModifie.ToUpper() ||
                                                                                    p.marquePriveeFr.ToUpper() != p.MarquePriveeFrModifie.ToUpper() ||
                                                                                    p.DescriptionAnAcomba.ToUpper() != p.DescriptionAcombaAnModifie.ToUpper() ||
                                                                                    p.DescriptionFrAcomba.ToUpper() != p.DescriptionAcombaFrModifie.ToUpper() ||
                                                                                    p.CodeSolvaria != p.CodeSolvariaModifie ||
                                                                                    p.SelectionnePartiel == true ||
                                                                                    p.ControleQuantite != p.ControleQuantiteModifie ||
                                                                                    p.CUP != p.CupModifie ||
                                                                                    p.BoiteParPalette != p.BoiteParPaletteModifie ||
                                                                                    p.VenduEnLigne != p.VenduEnLigneModifie ||
                                                                                    p.HorsProgramme != p.HorsProgrammeModifie ||
                                                                                    p.ConceptF != p.ConceptFModifie ||
                                                                                    p.Poid.GetValueOrDefault() != p.PoidsModifie ||
                                                                                    p.UniteMesurePoid != p.UniteMesurePoidsModifie ||
                                                                                    p.Epaisseur.GetValueOrDefault() != p.EpaisseurModifie || 
                                                                                    p.EnMultipleDe.GetValueOrDefault() != p.EnMultipleDeModifie ||
                                                                                    p.EstNonTaxable != p.NonTaxableModifie ||
                                                                                    p.PDSF.GetValueOrDefault() != p.PDSFModifie).ToList();

                    // SelectionnePartiel alone satisfies the filter above, so every ticked product
                    // is in lstProduitsModifie. This list therefore holds exactly the ticked
                    // products, and its count can never exceed that of lstProduitsModifie or
                    // lstProduits.
                    List<Entites.Produit> lstProduitsPartiel = lstProduitsModifie.Where(p => p.SelectionnePartiel == true).ToList();

                    int nbrProduitPartiel = lstProduitsPartiel.Count;

                    string confirmation = string.Empty;
                    // A partial send happens only when some, but not all, products are ticked.
                    // With 10 products loaded, 3 ticked takes this branch, while 0 or 10 ticked
                    // fall to the total send. Because the ticked count ranges from 0 to the list
                    // size, the two conditions cover every case.
                    if (nbrProduitPartiel > 0 && nbrProduitPartiel < lstProduits.Count)
                    {
                        // Validations run only over the ticked products and stop at the first rule
                        // that fails, so the user sees one message per attempt. This first rule
                        // requires both the French and the English private-brand descriptions to
                        // differ from the empty string.
                        if (lstProduitsPartiel.Find(x => x.MarquePriveeFrModifie == string.Empty || x.MarquePriveeAnModifie == string.Empty) != null)
                        {
                            string msg = "Certains produits sélectionnés n'ont pas de description marque privée, veuillez spécifier une description de marque privée pour ceux qui n'en ont pas";
                            if (Langue.IsAnglais()) msg = "Some selected products do not have a private brand description, please specify one";
                            MessageBox.Show(msg, "Attention");
                            Cursor = Cursors.Default;
                            // The progress bar and its label are hidden and the product grid is
                            // refilled before returning. Every early return in this method repeats
                            // this same restore sequence.
                            pbQuantite.Visible = false;
                            lblQuantite.Visible = false;
                            remplirTblProduit(false);
                            return;
                        }
                        else if (lstProduitsPartiel.Find(p => p.ControleQuantiteModifie == Entites.Produit.ControleDeLaQuantite.seVendALaBoite && p.ContenantTotalModifie == 0) != null)
                        {
                            // A ticked product sold by the box needs a non-zero edited total
                            // quantity. For example, seVendALaBoite with ContenantTotalModifie at
                            // 0 stops the send here.
                            string msg = "Certains produits sélectionnés se vendent à la boîte, mais la quantité totale dans la colonne « Qté totale » est à 0, veuillez saisir la quantité totale pour ces produits";
                            if (Langue.IsAnglais()) msg = "Some selected products are sold by the box, but the quantity total in the \" Qty total \" column is set to 0, please enter the quantity total for these products";
                            MessageBox.Show(msg, "Attention");
                            Cursor = Cursors.Default;
                            pbQuantite.Visible = false;
                            lblQuantite.Visible = false;
                            remplirTblProduit(false);
                            return;
                        }
                        else if (lstProduitsPartiel.Find(p => p.ControleQuantiteModifie == Entites.Produit.ControleDeLaQuantite.seVendEnMultipleDe && p.EnMultipleDeModifie == 0) != null)
                        {
                            // The same rule applies to products sold in multiples: when the
                            // control mode is seVendEnMultipleDe, EnMultipleDeModifie must be
                            // non-zero.
                            string msg = "Certains produits sélectionnés se vendent en multiple de, mais la quantité (En multiple de) dans la colonne « Qté (En multiple de) » est à 0, veuillez saisir la quantité pour ces produits";
                            if (Langue.IsAnglais()) msg = "Some selected products are sold in multiple of, but the quantity in the \" Qty (Multiple of) \" column is set to 0, please enter the quantity for these products";
                            MessageBox.Show(msg, "Attention");
                            Cursor = Cursors.Default;
                            pbQuantite.Visible = false;
                            lblQuantite.Visible = false;
                            remplirTblProduit(false);
                            return;
                        }
                        else if (lstProduitsPartiel.Find(p => p.PoidsModifie > 0 && p.UniteMesurePoidsModifie == null) != null)
                        {
                            // A positive edited weight needs a weight unit. A weight of 0 passes
                            // even with no unit, because the check only looks at PoidsModifie
                            // greater than 0.
                            string msg = "Certains produits sélectionnés ont un poids spécifié, mais n'ont pas une unite de mesure du poids. Veuillez spécifier l'unité de mesure du poids pour ces produits";
                            if (Langue.IsAnglais()) msg = "Some selected products have a specified weight but do not have a unit of measurement for weight. Please specify the unit of measurement for weight for these products";
                            MessageBox.Show(msg, "Attention");
                            Cursor = Cursors.Default;
                            pbQuantite.Visible = false;
                            lblQuantite.Visible = false;
                            remplirTblProduit(false);
                            return;
                        }

                        // Warns when edited products were left unticked. With 5 modified products
                        // and 3 ticked, 3 < 5, so the user must accept that the other 2 stay out
                        // of this send; answering No cancels.
                        if (nbrProduitPartiel < lstProduitsModifie.Count)
                        {
                            string msg = Langue.IsAnglais() ? "Some edited products have not been selected for the update, would you like to continue?" : "Certains produits ayant subit des changements n'ont pas été sélectionnés pour transférer aux marchands. Désirez-vous continuez?";
                            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            {
                                Cursor = Cursors.Default;
                                pbQuantite.Visible = false;
                                lblQuantite.Visible = false;
                                remplirTblProduit(false);
                                return;
                            }
                        }

                        // Last confirmation for the partial send. Nothing has been written yet, so
                        // answering No leaves the update untouched.
                        confirmation = Langue.IsAnglais() ? "You will generate a partial update transferring only the selected products to the merchants, would you like to continue? This action is irreversible" : "Vous allez générer une mise à jour partielle transférant uniquement les produits sélectionnés aux marchands. Désirez-vous continuez? Cette action est irréversible. ";

                        if (MessageBox.Show(confirmation, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            Cursor = Cursors.Default;
                            pbQuantite.Visible = false;
                            lblQuantite.Visible = false;
                            remplirTblProduit(false);
                            return;
                        }

                        // Merchants are offered from the distinct edited supplier numbers of the
                        // ticked products only; two ticked products from the same supplier give
                        // one entry. An empty result is treated as a cancel.
                        lstMarchands = SelectionnerLesMarchands(lstProduitsPartiel.Select(x => x.NumeroFournisseurModifie).Distinct().ToList());
                        if (lstMarchands.Count == 0)
                        {
                            Cursor = Cursors.Default;
                            pbQuantite.Visible = false;
                            lblQuantite.Visible = false;
                            remplirTblProduit(false);
                            return;
                        }

                        // From here on, lstProduits holds only the ticked products. The history
                        // lookup, the file, the merchant association and the final cleanup all
                        // work on this subset, and the field keeps the reduced list after the
                        // method ends.
                        lstProduits = lstProduitsPartiel;

                        // One timestamp supplies both the date part and the time part of the file
                        // name, so the two describe the same instant.
                        DateTime time = DateTime.Now;
                        SetQuantite(Langue.IsAnglais() ? "Please wait..." : "Veuillez patientez...");
                        // The name is SURF, the update id, a type letter, a yyMMdd date, an
                        // underscore, an hhmmss time and .bin. For update 42 a partial send gives
                        // SURF42S, six date digits, an underscore, six time digits, then .bin. The
                        // letters are S for partial and retrait, T for total, P for promotion, N
                        // for new products and C for code changes.
                        string nomFichier = "SURF" + inventaireEnCours.IdInventaireUpdate.ToString() + "S" + time.ToString("yyMMdd") + "_" + time.ToString("hhmmss") + ".bin";
                        // pathRensatix is joined by plain concatenation, so it must already end
                        // with a directory separator for the file to land inside that folder.
                        string nomFichierLocal = pathRensatix + nomFichier;

                        // Set before Update so the saved row records which file was sent.
                        inventaireEnCours.NomFichier = nomFichier;

                        // One connection is opened for the whole loop and shared through
                        // helper.MySqlCommande by every GetLstChangementParIdProduit call. It is
                        // closed and disposed once the loop ends.
                        Connexion helper = new Connexion(true);
                        helper.MySqlCommande.Connection.Open();
                        lstProduits.ForEach(p => {
                            // ChangementALaFiche is read as a comma-separated list of change type
                            // names and compared with the enum names. For example,
                            // "DescriptionFr,UniteMesure" matches, so the history is fetched.
                            // Matching is exact, so a name with a space after the comma would not
                            // match. Products with none of the four listed types skip the database
                            // call.
                            if (p.ChangementALaFiche.Split(',').Contains(Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionFr.ToString()) ||
                                p.ChangementALaFiche.Split(',').Contains(Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionAn.ToString()) ||
                                p.ChangementALaFiche.Split(',').Contains(Entites.Produit.ProduitSolvariaChangement.TypeChangement.UniteMesure.ToString()) ||
                                p.ChangementALaFiche.Split(',').Contains(Entites.Produit.ProduitSolvariaChangement.TypeChangement.BoiteParPalette.ToString()))
                            {
                                // Fetches this product's recorded changes through the shared
                                // command. Each AncienneValeur holds the value before the edit and
                                // is copied onto the product, so it is set before the list is
                                // written.
                                List<Entites.Produit.ProduitSolvariaChangement> lstChangements = Entites.Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetLstChangementParIdProduit(helper.MySqlCommande, p.id);
                                if (lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionFr) != null)
                                {
                                    // Find runs twice for each type, once to test and once to
                                    // read. When several records share a type, the first in list
                                    // order wins.
                                    p.AncienneDescriptionFr = lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionFr).AncienneValeur;
                                }
                                if (lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionAn) != null)
                                {
                                    p.AncienneDescriptionAn = lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionAn).AncienneValeur;
                                }
                                if (lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.BoiteParPalette) != null)
                                {
                                    // A previous box-per-pallet value that Convert.ToDecimal
                                    // cannot parse is ignored. The catch leaves
                                    // AncienneBoiteParPalette as it was, and the loop moves on to
                                    // the next change type.
                                    try
                                    {
                                        p.AncienneBoiteParPalette = Convert.ToDecimal(lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.BoiteParPalette).AncienneValeur);
                                    }
                                    catch
                                    {

                                    }
                                }
                                if (lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.UniteMesure) != null)
                                {
                                    try
                                    {
                                        // The previous unit is stored as a measure id. It is
                                        // parsed, looked up in the cached LstMesures and turned
                                        // into the code for the current language. A non-numeric
                                        // value or an id missing from the cache leaves
                                        // AncienCodeUm unset instead of stopping the send.
                                        int ancienneUniteMesure = Convert.ToInt32(lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.UniteMesure).AncienneValeur);
                                        Entites.Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(u => u.Id == ancienneUniteMesure);
                                        if (mesure != null)
                                        {
                                            if (Langue.IsAnglais())
                                                p.AncienCodeUm = mesure.CodeAn;
                                            else
                                                p.AncienCodeUm = mesure.Code;
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        });
                        // Close and then Dispose release the shared connection before the file is
                        // written.
                        helper.MySqlCommande.Connection.Close();

                        helper.Dispose();

                        // FileMode.Create replaces any existing file of the same name, so a name
                        // repeated within the same second overwrites the old file instead of
                        // failing.
                        using (Stream stream = new FileStream(nomFichierLocal, FileMode.Create))
                        {
                            
                            // The header is a Produit whose TypeProduit is entete. It carries the
                            // update description, type, start date, generation time and number. It
                            // is added after the real products, so it sits last in the list handed
                            // to AjouterMarchands.
                            Entites.Produit ProduitEntete = new Entites.Produit();
                            ProduitEntete.DescriptionSolvaria = inventaireEnCours.Description;
                            ProduitEntete.TypeDeMiseAJour = inventaireEnCours.Type;
                            ProduitEntete.DateEntreeVigueurSolvaria = inventaireEnCours.DateDebut;
                            // DateGenere takes a fresh DateTime.Now, so it can differ slightly
                            // from the timestamp in the file name.
                            ProduitEntete.DateGenere = DateTime.Now;
                            ProduitEntete.TypeProduit = Entites.Produit.TypeProduitSolvaria.entete;
                            ProduitEntete.numUpdate = inventaireEnCours.IdInventaireUpdate;
                            lstProduits.Add(ProduitEntete);
                            lstProduits = AjouterMarchands(lstMarchands, lstProduits); //Associer les marchands au lot.
                            // BinaryFormatter writes the whole list, including the header and
                            // whatever AjouterMarchands returned, into the open stream. Every type
                            // reachable from the list must be marked serializable, or Serialize
                            // throws.
                            BinaryFormatter binaryFormatterPartiel = new BinaryFormatter();
                            binaryFormatterPartiel.Serialize(stream, lstProduits);
                        }

                        // Called after the using block has closed the stream, so the file on disk
                        // is complete. If this call throws, the flag and the Update below are
                        // skipped and the update stays unsent, which lets the check at the top
                        // allow a later attempt.
                        GenererFichierRensatixGCP(nomFichier, nomFichierLocal);
                        // Marks the update as sent, with the current user and time. Update then
                        // saves these values together with NomFichier.
                        inventaireEnCours.UploadedFtp = true;
                        inventaireEnCours.IdUsagerComplete = Auth.Usager.Id;
                        inventaireEnCours.DateComplete = DateTime.Now;
                        inventaireEnCours.Update();

                        EnregistrerMarchand(lstMarchands); // Mis à jour du compteur chez les marchands.

                        // Suppression fichier local
                        if (File.Exists(nomFichierLocal))
                        {
                            // The local copy is needed only until the handoff above, so it is
                            // removed once that call has returned.
                            File.Delete(nomFichierLocal);
                        }

                        // Runs last, after the previous values have already been copied into the
                        // file. Records of products flagged ModifieDansFiche are deleted by
                        // product id alone, whereas the other branches also pass a change type.
                        foreach (Entites.Produit p in lstProduits.FindAll(p => p.ModifieDansFiche == true))
                        {
                            Entites.Produit.ProduitSolvariaChangement.DeleteParIdProduit(p.id);
                        }
                    }
                    else if (nbrProduitPartiel == lstProduits.Count || nbrProduitPartiel == 0)//si on a sélectionner tous les produits on envoi toute la base de donnée
                    {
                        // Total send: the same four validations run in the same order, but now
                        // over every loaded product, ticked or not.
                        if (lstProduits.Find(p => p.MarquePriveeFrModifie == string.Empty || p.MarquePriveeAnModifie == string.Empty) != null)
                        {
                            string msg = "Certains produits sélectionnés n'ont pas de description marque privée, veuillez spécifier une description de marque privée pour ceux qui n'en ont pas";
                            if (Langue.IsAnglais()) msg = "Some selected products do not have a private brand description, please specify one";
                            MessageBox.Show(msg, "Attention");
                            Cursor = Cursors.Default;
                            pbQuantite.Visible = false;
                            lblQuantite.Visible = false;
                            remplirTblProduit(false);
                            return;
                        }
                        else if (lstProduits.Find(p => p.ControleQuantiteModifie == Entites.Produit.ControleDeLaQuantite.seVendALaBoite && p.ContenantTotalModifie == 0) != null)
                        {
                            // Same box-quantity rule as in the partial send, applied to the whole
                            // list.
                            string msg = "Certains produits sélectionnés se vendent à la boîte, mais la quantité totale dans la colonne « Qté totale » est à 0, veuillez saisir la quantité totale pour ces produits";
                            if (Langue.IsAnglais()) msg = "Some selected products are sold by the box, but the quantity total in the \" Qty total \" column is set to 0, please enter the quantity total for those products";
                            MessageBox.Show(msg, "Attention");
                            Cursor = Cursors.Default;
                            pbQuantite.Visible = false;
                            lblQuantite.Visible = false;
                            remplirTblProduit(false);
                            return;
                        }
                        else if (lstProduits.Find(p => p.ControleQuantiteModifie == Entites.Produit.ControleDeLaQuantite.seVendEnMultipleDe && p.EnMultipleDeModifie == 0) != null)
                        {
                            // Same multiple-quantity rule, applied to the whole list.
                            string msg = "Certains produits sélectionnés se vendent en multiple de, mais la quantité (En multiple de) dans la colonne « Qté (En multiple de) » est à 0, veuillez saisir la quantité pour ces produits";
                            if (Langue.IsAnglais()) msg = "Some selected products are sold in multiple of, but the quantity in the \" Qty (Multiple of) \" column is set to 0, please enter the quantity for these products";
                            MessageBox.Show(msg, "Attention");
                            Cursor = Cursors.Default;
                            pbQuantite.Visible = false;
                            lblQuantite.Visible = false;
                            remplirTblProduit(false);
                            return;
                        }
                        else if (lstProduits.Find(p => p.PoidsModifie > 0 && p.UniteMesurePoidsModifie == null) != null)
                        {
                            // Same weight-unit rule, applied to the whole list.
                            string msg = "Certains produits sélectionnés ont un poids spécifié, mais n'ont pas une unite de mesure du poids. Veuillez spécifier l'unité de mesure du poids pour ces produits";
                            if (Langue.IsAnglais()) msg = "Some selected products have a specified weight but do not have a unit of measurement for weight. Please specify the unit of measurement for weight for these products";
                            MessageBox.Show(msg, "Attention");
                            Cursor = Cursors.Default;
                            pbQuantite.Visible = false;
                            lblQuantite.Visible = false;
                            remplirTblProduit(false);
                            return;
                        }

                        // frmConfirmerTotale receives the number of products about to be sent and
                        // reports the answer through Confirmer. Any value other than true cancels
                        // the send.
                        frmConfirmerTotale fct = new frmConfirmerTotale(lstProduits.Count);
                        fct.ShowDialog();
                        if (fct.Confirmer == false)
                        {
                            Cursor = Cursors.Default;
                            pbQuantite.Visible = false;
                            lblQuantite.Visible = false;
                            remplirTblProduit(false);
                            return;
                        }

                        // Merchant choices come from the suppliers of every loaded product, not
                        // from a ticked subset.
                        lstMarchands = SelectionnerLesMarchands(lstProduits.Select(x => x.NumeroFournisseurModifie).Distinct().ToList());
                        // When the selection returns no merchants, the send ends with the form
                        // restored and no file written.
                        if (lstMarchands.Count == 0)
                        {
                            Cursor = Cursors.Default;
                            pbQuantite.Visible = false;
                            lblQuantite.Visible = false;
                            remplirTblProduit(false);
                            return;
                        }

                        DateTime time = DateTime.Now;
                        SetQuantite(Langue.IsAnglais() ? "Please wait..." : "Veuillez patientez...");

                        // Same history lookup as the partial send, run over the full list.
                        Connexion helper = new Connexion(true);
                        helper.MySqlCommande.Connection.Open();
                        lstProduits.ForEach(p => {
                            if (p.ChangementALaFiche.Split(',').Contains(Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionFr.ToString()) ||
                                p.ChangementALaFiche.Split(',').Contains(Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionAn.ToString()) ||
                                p.ChangementALaFiche.Split(',').Contains(Entites.Produit.ProduitSolvariaChangement.TypeChangement.UniteMesure.ToString()) ||
                                p.ChangementALaFiche.Split(',').Contains(Entites.Produit.ProduitSolvariaChangement.TypeChangement.BoiteParPalette.ToString()))
                            {
                                List<Entites.Produit.ProduitSolvariaChangement> lstChangements = Entites.Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetLstChangementParIdProduit(helper.MySqlCommande, p.id);
                                if (lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionFr) != null)
                                {
                                    p.AncienneDescriptionFr = lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionFr).AncienneValeur;
                                }
                                if (lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionAn) != null)
                                {
                                    p.AncienneDescriptionAn = lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionAn).AncienneValeur;
                                }
                                if (lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.BoiteParPalette) != null)
                                {
                                    try
                                    {
                                        p.AncienneBoiteParPalette = Convert.ToDecimal(lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.BoiteParPalette).AncienneValeur);
                                    }
                                    catch
                                    {

                                    }
                                }
                                if (lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.UniteMesure) != null)
                                {
                                    try
                                    {
                                        int ancienneUniteMesure = Convert.ToInt32(lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.UniteMesure).AncienneValeur);
                                        Entites.Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(u => u.Id == ancienneUniteMesure);
                                        if (mesure != null)
                                        {
                                            if (Langue.IsAnglais())
                                                p.AncienCodeUm = mesure.CodeAn;
                                            else
                                                p.AncienCodeUm = mesure.Code;
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        });
                        helper.MySqlCommande.Connection.Close();

                        helper.Dispose();

                        // T marks a total send. The name is built after the lookup, but from the
                        // timestamp taken before it.
                        string nomFichier = "SURF" + inventaireEnCours.IdInventaireUpdate.ToString() + "T" + time.ToString("yyMMdd") + "_" + time.ToString("hhmmss") + ".bin";
                        string nomFichierLocal = pathRensatix + nomFichier;

                        inventaireEnCours.NomFichier = nomFichier;

                        // Header and merchant association work as in the partial send, before the
                        // list is serialized.
                        using (Stream stream = new FileStream(nomFichierLocal, FileMode.Create))
                        {
                            Entites.Produit ProduitEntete = new Entites.Produit();
                            ProduitEntete.DescriptionSolvaria = inventaireEnCours.Description;
                            ProduitEntete.TypeDeMiseAJour = inventaireEnCours.Type;
                            ProduitEntete.DateEntreeVigueurSolvaria = inventaireEnCours.DateDebut;
                            ProduitEntete.DateGenere = DateTime.Now;
                            ProduitEntete.TypeProduit = Entites.Produit.TypeProduitSolvaria.entete;
                            ProduitEntete.numUpdate = inventaireEnCours.IdInventaireUpdate;
                            lstProduits.Add(ProduitEntete);
                            lstProduits = AjouterMarchands(lstMarchands, lstProduits); //Associer les marchands au lot.
                            BinaryFormatter binaryFormatterTotal = new BinaryFormatter();
                            binaryFormatterTotal.Serialize(stream, lstProduits);
                        }

                        // Handoff, flag and save follow the same order as the partial send, so a
                        // failing handoff leaves the update unflagged.
                        GenererFichierRensatixGCP(nomFichier, nomFichierLocal);
                        inventaireEnCours.UploadedFtp = true;
                        inventaireEnCours.IdUsagerComplete = Auth.Usager.Id;
                        inventaireEnCours.DateComplete = DateTime.Now;
                        inventaireEnCours.Update();

                        EnregistrerMarchand(lstMarchands); // Mis à jour du compteur chez les marchands.

                        // Change records of flagged products are deleted by product id alone, as
                        // in the partial send.
                        foreach (Entites.Produit p in lstProduits.FindAll(p => p.ModifieDansFiche == true))
                        {
                            Entites.Produit.ProduitSolvariaChangement.DeleteParIdProduit(p.id);
                        }
                    }
                }
                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.promotion)
                {
                    // Promotion updates send only products with a positive price or cost override.
                    lstProduits = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstProduitsPourUpdate(inventaireEnCours.IdInventaireUpdate, (int)inventaireEnCours.Type, inventaireEnCours.UploadedFtp);
                    // Only the override amounts matter here. A product with PrixModifie 0 and
                    // CoutModifie 0 is dropped even if other fields changed.
                    lstProduits = lstProduits.Where(p => p.PrixModifie > 0 || p.CoutModifie > 0).ToList();
                    // Nothing qualifies, so the send stops before the user is asked to confirm.
                    if (lstProduits.Count == 0)
                    {
                        string msg = "Vous n'avez effectué aucune modification des prix et coûts de promotion dans la mise à jour courante.";
                        if (Langue.IsAnglais())
                        {
                            msg = "You have not made any changes to prices and promotion costs in the current update.";
                        }
                        MessageBox.Show(msg, "Attention");

                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }

                    // Confirmation comes after filtering, so the user is asked only when there is
                    // something to send.
                    if (MessageBox.Show(genererMiseAjour, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }
                    // Merchants are offered from the suppliers of the promoted products only.
                    lstMarchands = SelectionnerLesMarchands(lstProduits.Select(x => x.NumeroFournisseurModifie).Distinct().ToList());
                    if (lstMarchands.Count == 0)
                    {
                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }

                    DateTime time = DateTime.Now;

                    // Each product gets the promotion window. DuPromotion keeps the start date as
                    // it is, while both end dates drop their time part through .Date.
                    // DateFinPromotion and DateFinCoutantPromotion must have values, because
                    // .Value throws InvalidOperationException on null.
                    foreach (Entites.Produit p in lstProduits)
                    {
                        p.DuPromotion = inventaireEnCours.DateDebut;
                        p.AuPromotion = inventaireEnCours.DateFinPromotion.Value.Date;
                        p.FinPromoCoutant = inventaireEnCours.DateFinCoutantPromotion.Value.Date;
                    }
                    SetQuantite(Langue.IsAnglais() ? "Please wait..." : "Veuillez patientez...");
                    // P marks a promotion file.
                    string nomFichier = "SURF" + inventaireEnCours.IdInventaireUpdate.ToString() + "P" + time.ToString("yyMMdd") + "_" + time.ToString("hhmmss") + ".bin";
                    string nomFichierLocal = pathRensatix + nomFichier;

                    inventaireEnCours.NomFichier = nomFichier;

                    // The header and merchant association are added after the dates are set, so
                    // only real products carry promotion dates.
                    using (Stream stream = new FileStream(nomFichierLocal, FileMode.Create))
                    {
                        Entites.Produit ProduitEntete = new Entites.Produit();
                        ProduitEntete.DescriptionSolvaria = inventaireEnCours.Description;
                        ProduitEntete.TypeDeMiseAJour = inventaireEnCours.Type;
                        ProduitEntete.DateEntreeVigueurSolvaria = inventaireEnCours.DateDebut;
                        ProduitEntete.DateGenere = DateTime.Now;
                        ProduitEntete.TypeProduit = Entites.Produit.TypeProduitSolvaria.entete;
                        ProduitEntete.numUpdate = inventaireEnCours.IdInventaireUpdate;
                        lstProduits.Add(ProduitEntete);
                        lstProduits = AjouterMarchands(lstMarchands, lstProduits); //Associer les marchands au lot.
                        BinaryFormatter binaryFormatterPromo = new BinaryFormatter();
                        binaryFormatterPromo.Serialize(stream, lstProduits);

                    }

                    // Handoff, flag and save run in the same order as in the modification branch.
                    GenererFichierRensatixGCP(nomFichier, nomFichierLocal);
                    inventaireEnCours.UploadedFtp = true;
                    inventaireEnCours.IdUsagerComplete = Auth.Usager.Id;
                    inventaireEnCours.DateComplete = DateTime.Now;
                    inventaireEnCours.Update();

                    EnregistrerMarchand(lstMarchands); // Mis à jour du compteur chez les marchands.

                    // The Promotion row is built from the same three dates and inserted only after
                    // the file was handed off and the update saved. A failure before that point
                    // leaves no promotion row.
                    InventaireUpdate.Promotion promotion = new InventaireUpdate.Promotion(inventaireEnCours.IdInventaireUpdate, inventaireEnCours.DateDebut,
                                                                                                                               inventaireEnCours.DateFinPromotion.Value,
                                                                                                                               inventaireEnCours.DateFinCoutantPromotion.Value, false, false, false, false);
                    promotion.Insert();

                    // Suppression fichier local
                    if (File.Exists(nomFichierLocal))
                    {
                        // The local copy is removed after the handoff. No change records are
                        // deleted in this branch.
                        File.Delete(nomFichierLocal);
                    }
                }
                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.retrait)
                {
                    // Retrait updates send retired or discontinued products. Unlike the promotion
                    // branch, this confirmation comes before loading, so a user can confirm and
                    // then meet the empty-list message below.
                    if (MessageBox.Show(genererMiseAjour, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }
                    lstProduits = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstProduitsPourUpdate(inventaireEnCours.IdInventaireUpdate, (int)inventaireEnCours.Type, inventaireEnCours.UploadedFtp);

                    // A product qualifies when either Retire or Discontinue is true.
                    lstProduits = lstProduits.Where(p => p.Retire || p.Discontinue).ToList();

                    if (lstProduits.Count == 0)
                    {
                        string msg = "Aucun produit retiré ou discontinué n'a été trouvé dans la mise à jour actuelle.";
                        if (Langue.IsAnglais())
                        {
                            msg = "No discontinued or retired product was found in the current update.";
                        }
                        MessageBox.Show(msg, "Attention");

                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }

                    // Merchants are offered from the suppliers of the retired or discontinued
                    // products.
                    lstMarchands = SelectionnerLesMarchands(lstProduits.Select(x => x.NumeroFournisseurModifie).Distinct().ToList());
                    if (lstMarchands.Count == 0)
                    {
                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }

                    DateTime time = DateTime.Now;
                    SetQuantite(Langue.IsAnglais() ? "Please wait..." : "Veuillez patientez...");
                    // This branch uses the letter S, the same letter as a partial modification
                    // send.
                    string nomFichier = "SURF" + inventaireEnCours.IdInventaireUpdate.ToString() + "S" + time.ToString("yyMMdd") + "_" + time.ToString("hhmmss") + ".bin";
                    string nomFichierLocal = pathRensatix + nomFichier;

                    inventaireEnCours.NomFichier = nomFichier;

                    using (Stream stream = new FileStream(nomFichierLocal, FileMode.Create))
                    {
                        Entites.Produit ProduitEntete = new Entites.Produit();
                        ProduitEntete.DescriptionSolvaria = inventaireEnCours.Description;
                        ProduitEntete.TypeDeMiseAJour = inventaireEnCours.Type;
                        ProduitEntete.DateEntreeVigueurSolvaria = inventaireEnCours.DateDebut;
                        ProduitEntete.DateGenere = DateTime.Now;
                        ProduitEntete.TypeProduit = Entites.Produit.TypeProduitSolvaria.entete;
                        ProduitEntete.numUpdate = inventaireEnCours.IdInventaireUpdate;
                        lstProduits.Add(ProduitEntete);
                        lstProduits = AjouterMarchands(lstMarchands, lstProduits); //Associer les marchands au lot.
                        BinaryFormatter binaryFormatterPartiel = new BinaryFormatter();
                        binaryFormatterPartiel.Serialize(stream, lstProduits);
                    }

                    GenererFichierRensatixGCP(nomFichier, nomFichierLocal);
                    inventaireEnCours.UploadedFtp = true;
                    inventaireEnCours.IdUsagerComplete = Auth.Usager.Id;
                    inventaireEnCours.DateComplete = DateTime.Now;
                    inventaireEnCours.Update();

                    EnregistrerMarchand(lstMarchands); // Mis à jour du compteur chez les marchands.

                    // Suppression fichier local
                    if (File.Exists(nomFichierLocal))
                    {
                        File.Delete(nomFichierLocal);
                    }

                    foreach (Entites.Produit p in lstProduits.FindAll(p => p.ModifieDansFiche == true))
                    {
                        // Only records of type RetireDiscontinue are deleted, so other pending
                        // changes on the same products remain for later sends.
                        Entites.Produit.ProduitSolvariaChangement.DeleteParIdProduitEtType(p.id, (int)Entites.Produit.ProduitSolvariaChangement.TypeChangement.RetireDiscontinue);
                    }
                }
                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                {
                    // New-product updates send products flagged NouveauProduit. As with retrait,
                    // the confirmation comes before the list is loaded.
                    if (MessageBox.Show(genererMiseAjour, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }
                    lstProduits = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstProduitsPourUpdate(inventaireEnCours.IdInventaireUpdate, (int)inventaireEnCours.Type, inventaireEnCours.UploadedFtp);
                    // Only products with NouveauProduit true are kept. An empty result stops the
                    // send with a message.
                    lstProduits = lstProduits.Where(p => p.NouveauProduit).ToList();

                    if (lstProduits.Count == 0)
                    {
                        string msg = "Vous n'avez sélectionné aucun nouveaux produits à envoyer dans la mise à jour courante.";
                        if (Langue.IsAnglais())
                        {
                            msg = "You have not selected any new products to send in the current update.";
                        }
                        MessageBox.Show(msg, "Attention");

                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }

                    // Only the private-brand rule is checked here; the quantity and weight rules
                    // of the modification branch are not run.
                    if (lstProduits.Find(p => p.MarquePriveeFrModifie == string.Empty || p.MarquePriveeAnModifie == string.Empty) != null)
                    {
                        string msg = "Certains produits sélectionnés n'ont pas de description marque privée, veuillez spécifier une description de marque privée pour ceux qui n'en ont pas";
                        if (Langue.IsAnglais()) msg = "Some selected products do not have a private brand description, please specify one";
                        MessageBox.Show(msg, "Attention");
                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }

                    // When GetSiegeSolvariaActif is true, a synchronisation dialog is shown
                    // modally. No result is read from it, so the send continues afterwards in
                    // every case.
                    if (Entites.Singleton.GetInstance.GetSiegeSolvariaActif)
                    {
                        frmSynchronisationNouveauxProduits frmSynchronisationNouveauxProduits = new frmSynchronisationNouveauxProduits(true);
                        frmSynchronisationNouveauxProduits.ShowDialog();
                    }

                    // Merchants are offered from the suppliers of the new products.
                    lstMarchands = SelectionnerLesMarchands(lstProduits.Select(x => x.NumeroFournisseurModifie).Distinct().ToList());
                    if (lstMarchands.Count == 0)
                    {
                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }

                    DateTime time = DateTime.Now;
                    SetQuantite(Langue.IsAnglais() ? "Please wait..." : "Veuillez patientez...");

                    // Previous descriptions, units and box counts are looked up exactly as in the
                    // modification branch, over the new products.
                    Connexion helper = new Connexion(true);
                    helper.MySqlCommande.Connection.Open();
                    lstProduits.ForEach(p => {
                        if (p.ChangementALaFiche.Split(',').Contains(Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionFr.ToString()) ||
                            p.ChangementALaFiche.Split(',').Contains(Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionAn.ToString()) ||
                            p.ChangementALaFiche.Split(',').Contains(Entites.Produit.ProduitSolvariaChangement.TypeChangement.UniteMesure.ToString()) ||
                            p.ChangementALaFiche.Split(',').Contains(Entites.Produit.ProduitSolvariaChangement.TypeChangement.BoiteParPalette.ToString()))
                        {
                            List<Entites.Produit.ProduitSolvariaChangement> lstChangements = Entites.Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetLstChangementParIdProduit(helper.MySqlCommande, p.id);
                            if (lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionFr) != null)
                            {
                                p.AncienneDescriptionFr = lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionFr).AncienneValeur;
                            }
                            if (lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionAn) != null)
                            {
                                p.AncienneDescriptionAn = lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.DescriptionAn).AncienneValeur;
                            }
                            if (lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.BoiteParPalette) != null)
                            {
                                try
                                {
                                    p.AncienneBoiteParPalette = Convert.ToDecimal(lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.BoiteParPalette).AncienneValeur);
                                }
                                catch
                                {

                                }
                            }
                            if (lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.UniteMesure) != null)
                            {
                                try
                                {
                                    int ancienneUniteMesure = Convert.ToInt32(lstChangements.Find(c => c.TypeDeChangement == Entites.Produit.ProduitSolvariaChangement.TypeChangement.UniteMesure).AncienneValeur);
                                    Entites.Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(u => u.Id == ancienneUniteMesure);
                                    if (mesure != null)
                                    {
                                        if (Langue.IsAnglais())
                                            p.AncienCodeUm = mesure.CodeAn;
                                        else
                                            p.AncienCodeUm = mesure.Code;
                                    }
                                }
                                catch
                                {

                                }
                            }
                        }
                    });
                    helper.MySqlCommande.Connection.Close();

                    helper.Dispose();

                    // N marks a new-product file.
                    string nomFichier = "SURF" + inventaireEnCours.IdInventaireUpdate.ToString() + "N" + time.ToString("yyMMdd") + "_" + time.ToString("hhmmss") + ".bin";
                    string nomFichierLocal = pathRensatix + nomFichier;

                    inventaireEnCours.NomFichier = nomFichier;

                    using (Stream stream = new FileStream(nomFichierLocal, FileMode.Create))
                    {
                        Entites.Produit ProduitEntete = new Entites.Produit();
                        ProduitEntete.DescriptionSolvaria = inventaireEnCours.Description;
                        ProduitEntete.TypeDeMiseAJour = inventaireEnCours.Type;
                        ProduitEntete.DateEntreeVigueurSolvaria = inventaireEnCours.DateDebut;
                        ProduitEntete.DateGenere = DateTime.Now;
                        ProduitEntete.TypeProduit = Entites.Produit.TypeProduitSolvaria.entete;
                        ProduitEntete.numUpdate = inventaireEnCours.IdInventaireUpdate;
                        lstProduits.Add(ProduitEntete);
                        lstProduits = AjouterMarchands(lstMarchands, lstProduits); //Associer les marchands au lot.
                        BinaryFormatter binaryFormatterNouveaux = new BinaryFormatter();
                        binaryFormatterNouveaux.Serialize(stream, lstProduits);

                    }

                    GenererFichierRensatixGCP(nomFichier, nomFichierLocal);
                    inventaireEnCours.UploadedFtp = true;
                    inventaireEnCours.IdUsagerComplete = Auth.Usager.Id;
                    inventaireEnCours.DateComplete = DateTime.Now;
                    inventaireEnCours.Update();

                    EnregistrerMarchand(lstMarchands); // Mis à jour du compteur chez les marchands.

                    if (File.Exists(nomFichierLocal))
                    {
                        File.Delete(nomFichierLocal);
                    }

                    foreach (Entites.Produit p in lstProduits.FindAll(p => p.ModifieDansFiche == true))
                    {
                        // Only records of type NouveauProduit are deleted for flagged products.
                        Entites.Produit.ProduitSolvariaChangement.DeleteParIdProduitEtType(p.id, (int)Entites.Produit.ProduitSolvariaChangement.TypeChangement.NouveauProduit);
                    }
                }
                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.changementcode)
                {
                    // Code-change updates send products whose number was edited, after the shared
                    // confirmation.
                    if (MessageBox.Show(genererMiseAjour, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }
                    lstProduits = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstProduitsPourUpdate(inventaireEnCours.IdInventaireUpdate, (int)inventaireEnCours.Type, inventaireEnCours.UploadedFtp);
                    // The comparison ignores case, so "abc-1" against "ABC-1" is not a code change
                    // and that product is dropped.
                    lstProduits = lstProduits.Where(p => p.NumeroProduitModifie.ToUpper() != p.numero.ToUpper()).ToList();

                    if (lstProduits.Count == 0)
                    {
                        string msg = "Vous n'avez modifié aucun code de produit à envoyer dans la mise à jour actuelle.";
                        if (Langue.IsAnglais())
                        {
                            msg = "You have not changed any product code to send in the current update.";
                        }
                        MessageBox.Show(msg, "Attention");

                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }

                    // This is the only branch that passes true as the second argument of
                    // SelectionnerLesMarchands.
                    lstMarchands = SelectionnerLesMarchands(lstProduits.Select(x => x.NumeroFournisseurModifie).Distinct().ToList(), true);
                    if (lstMarchands.Count == 0)
                    {
                        Cursor = Cursors.Default;
                        pbQuantite.Visible = false;
                        lblQuantite.Visible = false;
                        remplirTblProduit(false);
                        return;
                    }

                    DateTime time = DateTime.Now;

                    // Collects one InventaireUpdate.Acomba entry per product, built with the two
                    // suppliers loaded at the start.
                    List<InventaireUpdate.Acomba> lstAcomba = new List<InventaireUpdate.Acomba>();

                    foreach (Entites.Produit p in lstProduits)
                    {
                        // The first character of the category group becomes 5 for a retired
                        // product or 9 for a discontinued one, and Retire is tested first. For
                        // example, "314" becomes "514" when retired. The group must hold at least
                        // one character, since Substring(1, Length - 1) needs it.
                        string groupeCategorieAcombaSelect = p.GroupeCategorieAcomba;
                        if (p.Retire) groupeCategorieAcombaSelect = "5" + groupeCategorieAcombaSelect.Substring(1, groupeCategorieAcombaSelect.Length - 1);
                        else if (p.Discontinue) groupeCategorieAcombaSelect = "9" + groupeCategorieAcombaSelect.Substring(1, groupeCategorieAcombaSelect.Length - 1);

                        // The description is derived from the adjusted group and the edited
                        // category, then passed with the edited descriptions to ToAcombaProduct.
                        // EstEnPromo comes from EnPromotion, checked against the update start
                        // date.
                        string descriptionAcomba = GetDescriptionAcomba(groupeCategorieAcombaSelect, p.CategorieModifie);
                        InventaireUpdate.Acomba acomba = p.ToAcombaProduct(fournisseurFenvevio, fournisseurCentura, inventaireEnCours.Type, groupeCategorieAcombaSelect, descriptionAcomba, p.DescriptionAcombaFrModifie, p.DescriptionAcombaAnModifie, false);
                        acomba.EstEnPromo = EnPromotion(p, inventaireEnCours.DateDebut);
                        lstAcomba.Add(acomba);
                    }

                    // C marks a code-change file.
                    string nomFichier = "SURF" + inventaireEnCours.IdInventaireUpdate.ToString() + "C" + time.ToString("yyMMdd") + "_" + time.ToString("hhmmss") + ".bin";
                    string nomFichierLocal = pathRensatix + nomFichier;

                    inventaireEnCours.NomFichier = nomFichier;

                    using (Stream stream = new FileStream(nomFichierLocal, FileMode.Create))
                    {
                        Entites.Produit ProduitEntete = new Entites.Produit();
                        ProduitEntete.DescriptionSolvaria = inventaireEnCours.Description;
                        ProduitEntete.TypeDeMiseAJour = inventaireEnCours.Type;
                        ProduitEntete.DateEntreeVigueurSolvaria = inventaireEnCours.DateDebut;
                        ProduitEntete.DateGenere = DateTime.Now;
                        ProduitEntete.TypeProduit = Entites.Produit.TypeProduitSolvaria.entete;
                        ProduitEntete.numUpdate = inventaireEnCours.IdInventaireUpdate;
                        lstProduits.Add(ProduitEntete);
                        lstProduits = AjouterMarchands(lstMarchands, lstProduits); //Associer les marchands au lot.

                        BinaryFormatter binaryFormatterChangementCode = new BinaryFormatter();
                        binaryFormatterChangementCode.Serialize(stream, lstProduits);
                    }

                    GenererFichierRensatixGCP(nomFichier, nomFichierLocal);
                    inventaireEnCours.UploadedFtp = true;
                    inventaireEnCours.IdUsagerComplete = Auth.Usager.Id;
                    inventaireEnCours.DateComplete = DateTime.Now;
                    inventaireEnCours.Update();

                    EnregistrerMarchand(lstMarchands); // Mis à jour du compteur chez les marchands.

                    // Suppression fichier
                    if (File.Exists(nomFichierLocal))
                    {
                        // The local copy is removed after the handoff and the merchant update.
                        File.Delete(nomFichierLocal);
                    }

                    foreach (Entites.Produit p in lstProduits.FindAll(p => p.ModifieDansFiche == true))
                    {
                        // Only records of type CodeProduit are deleted for flagged products.
                        Entites.Produit.ProduitSolvariaChangement.DeleteParIdProduitEtType(p.id, (int)Entites.Produit.ProduitSolvariaChangement.TypeChangement.CodeProduit);
                    }
                }

                // Shared tail, reached when a branch finishes without returning early. It restores
                // the cursor and progress controls, refreshes the form through RemplirChamp, then
                // reports success.
                Cursor = Cursors.Default;
                pbQuantite.Visible = false;
                lblQuantite.Visible = false;
                RemplirChamp();

                var msgok = "La mise à jour a été envoyée avec succès.";
                if (Langue.IsAnglais())
                {
                    msgok = "The update was sent successfully.";
                }
                MessageBox.Show(msgok, "Attention");
            }
        }
    }
}
