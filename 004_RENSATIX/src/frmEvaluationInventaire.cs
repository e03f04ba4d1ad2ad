/*
 * Shows an inventory valuation for a chosen date and branch, and can rebuild that valuation from
 * current stock quantities. Changing the date or the branch calls AfficherEvaluation, which loads
 * saved detail lines into the shared ListeDetails through recupererLaListe and then fills the grid
 * and the total label. The produce command calls Produire, which sums on-hand quantities per stock
 * with NombreLoc, then purges and rewrites one evaluation per branch with its detail lines.
 * Produire leaves the new lines in ListeDetails, so the display can skip the reload. Printing
 * builds an ImpRapport from the date and the selected branch name and sends it to a preview window
 * or to the printer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Succursale;

namespace RENSATIX
{
    public partial class frmEvaluationInventaire : QRibbonForm
    {
        /// <summary>
        /// Holds the detail lines of the last report. recupererLaListe and Produire set it, and
        /// AfficherEvaluation reads it, so it must be filled before any display that passes
        /// listeExistante as true.
        /// </summary>
        private List<DetailEvaluationInventaire> ListeDetails;
        /// <summary>
        /// Static, so every instance of this form uses the same connection object; NombreLoc sets
        /// its command text, opens it and closes it again.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

        public frmEvaluationInventaire()
        {
            InitializeComponent();

            // Branch names come first and the all-branches entry goes last. The selection code
            // below relies on that order.
            cbxSuccursale.Items.AddRange(Singleton.GetInstance.GetDatabase.GetSuccursale.GetListeNomSuccursale().ToArray());
            cbxSuccursale.Items.Add(Langue.GetChaine("ToutesSuccursales"));
            // Moving the selection from -1 to the last item raises SelectedIndexChanged, whose
            // handler is already wired by InitializeComponent. The all-branches report is
            // therefore loaded once in the constructor, before Load runs.
            cbxSuccursale.SelectedIndex = cbxSuccursale.Items.Count - 1;
        }

        private void frmEvaluationInventaire_Load(object sender, EventArgs e)
        {
            // Clears the grid and the total label and sets the date to today.
            vider();
        }

        private void vider()
        {
            lblValeur.Text = "";
            dgvRapport.Rows.Clear();
            chdDate.Date = DateTime.Today.Date;
        }

        /// <summary>
        /// Rebuilds the grid from ListeDetails. It reloads that list first only when listeExistante
        /// is false. It always returns true, and callers store that value back into their own
        /// listeExistante.
        /// </summary>
        private bool AfficherEvaluation(int cetteSuccursale, bool listeExistante)
        {
            // Rows alternate, starting with LightGray for the first row added, then WhiteSmoke,
            // and so on.
            bool AlterneuneCouleurDeRangée = false;
            // Accumulates qteEnMain × coutMoyen over the rows that are shown. Lines whose product
            // is not found add nothing to the total.
            float valeurTotale = 0f;

            dgvRapport.Rows.Clear();

            // Récupérer les détails de l'évaluation d'inventaire.
            if (!listeExistante) recupererLaListe(cetteSuccursale);

            foreach(DetailEvaluationInventaire ligne in ListeDetails)
            {
                Produit p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(ligne.idProduit);
                // A detail line whose product cannot be found gets no row.
                if (p == null) continue;

                Int32 indexRangee = dgvRapport.Rows.Add();
                // Changer la couleur d'une à l'autre ligne
                if (AlterneuneCouleurDeRangée)
                {
                    dgvRapport.Rows[indexRangee].DefaultCellStyle.BackColor = Color.WhiteSmoke;
                    AlterneuneCouleurDeRangée = false;
                }
                else
                {
                    dgvRapport.Rows[indexRangee].DefaultCellStyle.BackColor = Color.LightGray;
                    AlterneuneCouleurDeRangée = true;
                }

                // Insérer la ligne dans le rapport
                dgvRapport.Rows[indexRangee].Cells[0].Value = p.numero;
                // A stock number of 0 is shown as a blank cell.
                string numStock = Stock.GetNumeroParId(ligne.idStock).ToString();
                if (numStock == "0") numStock = "";
                dgvRapport.Rows[indexRangee].Cells[1].Value = numStock;
                // If no category matches, the category cell stays empty.
                Categories catego = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == p.categorie);
                if (catego != null) dgvRapport.Rows[indexRangee].Cells[2].Value = catego.Code;
                dgvRapport.Rows[indexRangee].Cells[3].Value = p.Description;
                dgvRapport.Rows[indexRangee].Cells[4].Value = Methodes.DecimalToString(Convert.ToDecimal(ligne.qteEnMain));
                dgvRapport.Rows[indexRangee].Cells[5].Value = ligne.coutMoyen.ToString("C2");
                // Worked example: a quantity of 3 at an average cost of 2.50 gives 7.50, formatted
                // as currency for the current culture.
                dgvRapport.Rows[indexRangee].Cells[6].Value = (ligne.qteEnMain * ligne.coutMoyen).ToString("C2");

                valeurTotale += ligne.qteEnMain * ligne.coutMoyen;
            }

            // Inscrire la valeur totale
            lblValeur.Text = valeurTotale.ToString("C2");
            dgvRapport.Focus();

            return true;
        }

        /// <summary>
        /// Fills ListeDetails for the date in chdDate and always returns true.
        /// </summary>
        private bool recupererLaListe (int cetteSuccursale)
        {
            // An id of 0 means all branches: every detail line for that date is read, whatever its
            // evaluation.
            if (cetteSuccursale == 0) // Récupérer toutes les évaluations
            {
                ListeDetails = DetailEvaluationInventaire.GetListeDetailEvaluationInventaireParDate(chdDate.Date);
            }
            else // Scoper à l'évaluation de cette succursale
            {
                EvaluationInventaire eval = EvaluationInventaire.GetEvaluationInventaireParDate(chdDate.Date, cetteSuccursale);
                if (eval != null)
                {
                    ListeDetails = DetailEvaluationInventaire.GetListeDetailEvaluationInventaireParIdEval(eval.id);
                }
                else
                {
                    // With no evaluation for that branch and date, the list is empty. The grid is
                    // then cleared and the total shows zero.
                    ListeDetails = new List<DetailEvaluationInventaire>();
                }
            }

            return true;
        }

        private void chdDate_DateValide(object sender, EventArgs e)
        {
            // With no date entered there is nothing to look up, so the grid is left as it is.
            if (chdDate.DateTexte == "") return;

            // The combo box holds names, so the branch id is looked up from the selected name.
            int cetteSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cbxSuccursale.SelectedItem);

            bool listeExistante = false;
            // Passing false forces a fresh read of the saved lines for this date and branch.
            listeExistante = AfficherEvaluation(cetteSuccursale, listeExistante);
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Only closes the form; nothing is saved here.
            Close();
        }

        private void qitmProduire_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            int cetteSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cbxSuccursale.SelectedItem);

            bool listeExistante = false;
            // If a report already exists for this date and branch, it is replaced only after the
            // user confirms. When the user declines, listeExistante stays false and the saved
            // report is reloaded and shown instead.
            if (EvaluationInventaire.Existe(chdDate.Date, cetteSuccursale))
            {
                var MessageBoxResult = MessageBox.Show(Langue.GetChaine("RapportExistant"), "Attention!", MessageBoxButtons.YesNo);
                if (MessageBoxResult == DialogResult.Yes)
                {
                    listeExistante = Produire(cetteSuccursale);
                }
            }
            else
            {
                listeExistante = Produire(cetteSuccursale);
            }

            // When Produire returned true, its in-memory lines are shown without a database read.
            // Otherwise the saved lines are read again.
            listeExistante = AfficherEvaluation(cetteSuccursale, listeExistante);
        }

        /// <summary>
        /// Returns one entry per stock with its total nonzero quantity across locations, ordered by
        /// product number. Produire uses the branch id of each entry to split the entries by
        /// branch.
        /// </summary>
        private List<LocalisationStock> NombreLoc()
        {
            //On lit en DB tour à tour
            connexion.Commande.CommandText = "select loc.id,loc.idlocalisation,loc.idstock,sum(loc.quantite), " +
                "l.IdSuccursale " +
                "from localisationstock loc join localisation l on l.id=loc.idlocalisation " +
                "join stock s on s.id = loc.idstock " +
                "join produit p on p.id = s.idproduit " +
                "where loc.quantite <>0 " +
                "group by loc.idstock order by p.numero;";
            connexion.Ouvrir();

            MySqlConnector.MySqlDataReader Donnees = connexion.ExecuteReader();
            //On crée une liste contenant les objets recupérés
            List<LocalisationStock> Liste = new List<LocalisationStock>();
            // Column order in the reader matches the select list: id, location id, stock id,
            // summed quantity, branch id.
            while (Donnees.Read())
            {
                Liste.Add(new LocalisationStock(Donnees.GetInt32(0), Donnees.GetInt32(1), Donnees.GetInt32(2), Donnees.GetDecimal(3), Donnees.GetInt32(4)));
            }

            connexion.Fermer();

            return Liste;
        }

        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // With an empty grid the print command does nothing.
            if (dgvRapport.Rows.Count > 0)
            {
                ImpRapport imp = new ImpRapport();
                ImpRapport.SortieDImpression SortieImpr = ImpRapport.SortieDImpression.Ecran;
                PrintPreviewDialog printPreviewDialog1 = new PrintPreviewDialog();
                PrintDialog pDialog = new PrintDialog
                {
                    Document = imp
                };

                //Fenêtre pour le type de rapport et la sortie
                frmImpressionDialog frmImpDg = new frmImpressionDialog(frmImpressionDialog.quelRapport.evaluationInventaire, Langue.GetChaine("impEvaluation"), false);
                frmImpDg.ShowDialog();

                if (frmImpDg.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
                {
                    //Envoi vers l'impression
                    if (cbxSuccursale.SelectedItem.ToString() != Langue.GetChaine("ToutesSuccursales"))
                    {
                        imp = new ImpRapport(null, ImpRapport.Rapport.evaluationInventaire, SortieImpr, ImpRapport.RapportEvaluationInventaire.UneSeuleSuccursale, chdDate.Date, cbxSuccursale.SelectedItem.ToString());
                    }
                    else
                    {
                        imp = new ImpRapport(null, ImpRapport.Rapport.evaluationInventaire, SortieImpr, ImpRapport.RapportEvaluationInventaire.ToutesSuccursale, chdDate.Date, 0.ToString());
                    }

                    //Rapport en mode écran
                    printPreviewDialog1.Document = imp;//j'associe mon impression au zoom
                    // A zoom of 1 shows the page at full size in the preview window.
                    printPreviewDialog1.PrintPreviewControl.Zoom = 1;
                    printPreviewDialog1.Width = 832;
                    printPreviewDialog1.Height = 678;
                    //La ligne suivante grise l'icone pour imprimer dans le preview
                    foreach (Control c in printPreviewDialog1.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false;
                    printPreviewDialog1.ShowDialog();
                }
                else if (frmImpDg.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
                {
                    //Envoi vers l'impression
                    if (cbxSuccursale.SelectedItem.ToString() != Langue.GetChaine("ToutesSuccursales"))
                    {
                        imp = new ImpRapport(pDialog.PrinterSettings, ImpRapport.Rapport.evaluationInventaire, SortieImpr, ImpRapport.RapportEvaluationInventaire.UneSeuleSuccursale, chdDate.Date, cbxSuccursale.SelectedItem.ToString());
                    }
                    else
                    {
                        imp = new ImpRapport(pDialog.PrinterSettings, ImpRapport.Rapport.evaluationInventaire, SortieImpr, ImpRapport.RapportEvaluationInventaire.ToutesSuccursale, chdDate.Date, 0.ToString());
                    }

                    //Impression du rapport
                    if (imp != null)
                    {
                        imp.Print();
                    }
                }
            }
        }

        private void cbxSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            chdDate_DateValide(null, null);
        }

        /// <summary>
        /// Regenerates the evaluation for one branch, or for every branch when the id is not
        /// positive. It returns the result of the last purge performed, which is false if no branch
        /// matched. ListeDetails ends up holding every line written during the call.
        /// </summary>
        private bool Produire(int cetteSuccursale)
        {
            bool retour = false;

            List<Succursale> lstSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales();
            List<DetailEvaluationInventaire> ListeDetailsTmp = new List<DetailEvaluationInventaire>();

            float total;
            // Récupérer le nombre de localisations
            List<LocalisationStock> Nbre = NombreLoc();

            prbProgres.Visible = true;
            // The maximum counts stocks in all branches. For a single branch, the bar advances
            // only by that branch's share.
            prbProgres.Maximum = Nbre.Count(); // On n'a pas besoin du chiffre totale de stock car il est possible qu'il y a des stocks avec rien sur le sol !
            prbProgres.Value = 0;

            // Création du rapport par succursale
            foreach (Succursale ligne in lstSuccursale)
            {
                total=0f;

                // Générer le rapport d'inventaire juste pour toutes les succursales ou pour celle selectionnée seulement.
                if (cetteSuccursale > 0) { if (ligne.numero != cetteSuccursale) continue; }
  
                // épurer d'abord
                retour = DetailEvaluationInventaire.epurer(chdDate.Date, ligne.numero);

                // Insérer une nouvelle évaluation dans les bases des données
                EvaluationInventaire evInv = new EvaluationInventaire(0, chdDate.Date, Auth.Usager.Id, 0, ligne.numero);
                // The evaluation is saved before its details are built, because each detail is
                // built with evInv.id as it stands after this save.
                evInv.Enregistrer();

                // Récupérer juste les localisations de cette succursale
                List<LocalisationStock> NbreF = Nbre.Where(ls => ls.idSuccursale == ligne.numero).ToList();

                foreach (LocalisationStock cetteLocalisation in NbreF)
                {
                    prbProgres.Value += 1;

                    //On crée chaque détail pour faire l'évaluation d'inventaire
                    Stock s = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(cetteLocalisation.idStock);
                    Produit p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(s.idProduit);

                    if (p != null)
                    {
                        // The quantity comes from the summed location quantity, and the cost is
                        // the product's current average cost at the time of production.
                        DetailEvaluationInventaire det = new DetailEvaluationInventaire(0, evInv.id, s.id, s.idProduit, (float)cetteLocalisation.quantite, (float)p.coutMoyen);

                        det.Enregistrer();

                        ListeDetailsTmp.Add(det);

                        // Incrémetation du total de la succursale en cours
                        total += det.qteEnMain * det.coutMoyen;
                    }
                }

                // Insérer le total à l'évaluation d'inventaire
                evInv.valeurTotale = total;
                // The evaluation is saved a second time, so that it carries the total built from
                // its details.
                evInv.Enregistrer();
            }

            // Replaces the displayed list only after all branches are processed. The caller can
            // then show these lines without reading them back from the database.
            ListeDetails = ListeDetailsTmp;

            return retour;
        }
    }
}
