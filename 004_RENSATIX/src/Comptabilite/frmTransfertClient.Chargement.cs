/*
 * Sets up the client transaction transfer window and refreshes its invoice grid. Chargement binds
 * every filter combo to lists from the database singleton, each starting with a blank entry that
 * stands for "no filter". It hides the receivable, currency and branch columns and filters when
 * there is nothing to choose between. It then hooks the filter controls to TextChangedEvent and
 * CheckedChangedEvent and restores the user's saved options. RemplirTblInscription reads those
 * combos, fills the shared lstInscriptions field from the database or reuses it, and inserts one
 * header row per receivable carrying summed subtotal and taxes before showing the list in
 * dgvInscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ControlesRensatix;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Tables;
using DataTable = System.Data.DataTable;
using Point = System.Drawing.Point;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// C'est la fenêtre qui permet de transférer les transaction des clients vers le module de comptabilité.
    /// </summary>
    public partial class frmTransfertClient : QRibbonForm
    {
        private void Chargement()
        {
            #region Chargement des paramêtres de la fenêtres
            EvenementControle evenement = new EvenementControle(this);
            evenement.ActiverEntree(new Control[] { cmbExercice, cmbPeriode, dtpInscription.txtDate,
                cmbCategorieJournalVente, cmbDeviseInscription, cmbDeviseJournalVente,
                cmbDeviseLstFactures, cmbDeviseLstPaiements, cmbModePaiementLstPaiements,
                cmbRecevableInscription, cmbRecevableJournalVente, cmbRecevableLstFactures,
                cmbRecevableLstPaiements, cmbTypeInscription, cmbTypeLstFactures, cmbTypeLstPaiements,
                txtAchatJournalVente, txtAchatMtnJournalVente, txtClientInscription,
                txtClientLstFactures, txtClientLstPaiements, txtCompteInscription,
                txtDateInscription, txtDateLstFactures, txtDatePayeLstPaiements, txtDateRefLstPaiements,
                txtFactureInscription, txtFactureJournalVente, txtFactureLstFactures,
                txtFactureLstPaiements, txtMontantInscription, txtMontantLstPaiements, txtNoCompteInscription,
                txtNumeroInscription, txtProduitJournalVente, txtReferenceLstFactures, txtReferenceLstPaiements,
                txtSousTotalLstFactures, txtStockJournalVente, txtTotalLstFactures, txtTPSLstFactures,
                txtTVPLstFactures, txtUsagerLstPaiements, txtVendeurLstFactures, txtVenteJournalVente,
                txtVenteMtnJournalVente, txtNumeroClientPaiement, cmbTypeVente, cmbSuccursale});
            token = new object();
            #endregion

            bFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            rFont = new Font("Microsoft Sans Serif", 9);
            #region Rempli les champs de recherche
            dtpInscription.Date = DateTime.Now;
            
            cmbExercice.DisplayMember = "Description";
            cmbExercice.ValueMember = "IdExercice";
            // DisplayMember and ValueMember are set before DataSource so the combo binds once with
            // the right columns instead of rebinding when the members change afterwards.
            cmbExercice.DataSource = Singleton.GetInstance.GetDatabase.GetExercice.GetLstExerciceOuvert();

            // When a period covers today, the exercise is selected first and then the period; when
            // none does, both combos keep whatever the binding selected.
            Exercice.Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);
            if (periode != null)
            {
                cmbExercice.SelectedValue = periode.IdExercice;
                cmbPeriode.SelectedValue = periode.IdPeriode;
            }

            #region Charge la liste des Receivables
            List<Recevable> lstRecevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(true);
            // A single active receivable leaves nothing to filter or distinguish, so its grid
            // columns and filter combos are hidden. The count is taken before the blank entry is
            // inserted below.
            if (lstRecevable.Count == 1)
            {
                ColRecevableInscription.Visible = false;
                ColRecevableInscriptionGL.Visible = false;
                ColRecevableJournal.Visible = false;
                ColRecevablePaiement.Visible = false;
                
                cmbRecevableLstFactures.Visible= false;
                cmbRecevableInscription.Visible = false;
                cmbRecevableJournalVente.Visible = false;
                cmbRecevableLstPaiements.Visible = false;
            }

            List<Devise> LstDevises = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            // Same rule for currencies: with only one active currency, every currency column and
            // filter is hidden.
            if (LstDevises.Count == 1)
            {
                ColDeviseInscription.Visible = false;
                ColDeviseInscriptionGL.Visible = false;
                ColDeviseJournal.Visible = false;
                ColDevisePaiement.Visible = false;
                ColDeviseEtrangere.Visible = false;
                ColDeviseGL.Visible = false;
                
                cmbDeviseLstFactures.Visible= false;
                cmbDeviseInscription.Visible = false;
                cmbDeviseJournalVente.Visible = false;
                cmbDeviseLstPaiements.Visible = false;
            }

            // The blank receivable with Id 0 sits at index 0 as the "all receivables" choice.
            // RemplirTblInscription passes Convert.ToInt32(SelectedValue), so this entry sends 0
            // to the query.
            lstRecevable.Insert(0, new Recevable(0, 0, string.Empty, 0, 0, 0, 0, 0, 0, true, null, 0, 0, 0));
            #region Factures
            cmbRecevableLstFactures.ValueMember = "IdRecevable";
            cmbRecevableLstFactures.DisplayMember = "ComboBoxDisplayMember";
            cmbRecevableLstFactures.DataSource = lstRecevable;
            #endregion
            #region Journal de vente
            cmbRecevableJournalVente.ValueMember = "IdRecevable";
            cmbRecevableJournalVente.DisplayMember = "ComboBoxDisplayMember";
            // GetRange(0, Count) gives each combo its own copy of the list. WinForms controls
            // bound to the same list share one CurrencyManager through the form's BindingContext,
            // so choosing a receivable in one filter would otherwise move all the others.
            cmbRecevableJournalVente.DataSource = lstRecevable.GetRange(0, lstRecevable.Count);
            #endregion
            #region Paiement
            cmbRecevableLstPaiements.ValueMember = "IdRecevable";
            cmbRecevableLstPaiements.DisplayMember = "ComboBoxDisplayMember";
            cmbRecevableLstPaiements.DataSource = lstRecevable.GetRange(0, lstRecevable.Count);
            #endregion
            #region Inscription
            cmbRecevableInscription.ValueMember = "IdRecevable";
            cmbRecevableInscription.DisplayMember = "ComboBoxDisplayMember";
            cmbRecevableInscription.DataSource = lstRecevable.GetRange(0, lstRecevable.Count);
            #endregion

            // Blank currency with Id 0 as the "all currencies" choice. The same copy-per-combo
            // rule applies below, with the factures combo keeping the original list.
            LstDevises.Insert(0, new Devise(0, string.Empty, string.Empty, string.Empty, string.Empty, null, null, true));
            #region Facture
            cmbDeviseLstFactures.ValueMember = "IdDevise";
            cmbDeviseLstFactures.DisplayMember = "ComboBoxDisplayMember";
            cmbDeviseLstFactures.DataSource = LstDevises;
            #endregion
            #region Journal de vente
            cmbDeviseJournalVente.ValueMember = "IdDevise";
            cmbDeviseJournalVente.DisplayMember = "ComboBoxDisplayMember";
            cmbDeviseJournalVente.DataSource = LstDevises.GetRange(0, LstDevises.Count);
            #endregion
            #region Paiement
            cmbDeviseLstPaiements.ValueMember = "IdDevise";
            cmbDeviseLstPaiements.DisplayMember = "ComboBoxDisplayMember";
            cmbDeviseLstPaiements.DataSource = LstDevises.GetRange(0, LstDevises.Count);
            #endregion
            #region Inscription
            cmbDeviseInscription.ValueMember = "IdDevise";
            cmbDeviseInscription.DisplayMember = "ComboBoxDisplayMember";
            cmbDeviseInscription.DataSource = LstDevises.GetRange(0, LstDevises.Count);
            #endregion

            List<ModePaiement> lstModePaiement = Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(true);
            // Blank payment mode with Id 0 at the top serves as the "no filter" entry.
            lstModePaiement.Insert(0, new ModePaiement(0, string.Empty, ModePaiement.Type.comptant, true, ModePaiement.TypeDeCarte.na));
            cmbModePaiementLstPaiements.ValueMember = "IdModePaiement";
            cmbModePaiementLstPaiements.DisplayMember = "Nom";
            cmbModePaiementLstPaiements.DataSource = lstModePaiement;

            List<Categories> lstCategorie =  Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie(null, null, true);
            // Blank category with Id 0 at the top serves as the "no filter" entry.
            lstCategorie.Insert(0, new Categories(0, string.Empty));
            cmbCategorieJournalVente.ValueMember = "IdCategorie";
            cmbCategorieJournalVente.DisplayMember = "ComboBoxDisplay";
            cmbCategorieJournalVente.DataSource = lstCategorie;

            // The type filters are built as small ID/Description tables: a blank row with ID -1
            // first, then one row per enum value with its display text. RemplirTblInscription
            // tests SelectedIndex > 0, not the ID, to decide whether a type was chosen.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            dt.Rows.Add(-1, string.Empty);
            foreach (Client.InscriptionClient.Type type in Enum.GetValues(typeof(Client.InscriptionClient.Type)).Cast<Client.InscriptionClient.Type>())
            { 
                dt.Rows.Add((int)type, Client.InscriptionClient.TypeToString(type));
            }
            cmbTypeLstFactures.ValueMember = "ID";
            cmbTypeLstFactures.DisplayMember = "Description";
            cmbTypeLstFactures.DataSource = dt;

            // Same construction for payment types.
            dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            dt.Rows.Add(-1, string.Empty);
            foreach (Entites.Transaction.Paiement.Type type in Enum.GetValues(typeof(Entites.Transaction.Paiement.Type)).Cast<Entites.Transaction.Paiement.Type>())
            {
                dt.Rows.Add((int)type, Entites.Transaction.Paiement.TypeToString(type));
            }
            cmbTypeLstPaiements.ValueMember = "ID";
            cmbTypeLstPaiements.DisplayMember = "Description";
            cmbTypeLstPaiements.DataSource = dt;

            // Same construction for accounting entry types.
            dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            dt.Rows.Add(-1, string.Empty);
            foreach (EcritureComptable.TypeInscription type in Enum.GetValues(typeof(EcritureComptable.TypeInscription)).Cast<EcritureComptable.TypeInscription>())
            {
                dt.Rows.Add((int)type, EcritureComptable.TypeInscriptionToString(type));
            }
            cmbTypeInscription.ValueMember = "ID";
            cmbTypeInscription.DisplayMember = "Description";
            cmbTypeInscription.DataSource = dt;

            // ToList produces a new list sorted by description, so inserting the blank Id 0 entry
            // does not alter the singleton's LstBatiments.
            List<TypeEntite> lstTypeVente = Singleton.GetInstance.LstBatiments
                .GetRange(0, Singleton.GetInstance.LstBatiments.Count).OrderBy(t => t.Description).ToList();
            lstTypeVente.Insert(0, new TypeEntite(0, string.Empty, string.Empty, TypesEntite.Batiment, 0, string.Empty, string.Empty, false));
            cmbTypeVente.ValueMember = "Id";
            cmbTypeVente.DisplayMember = "Description";
            cmbTypeVente.DataSource = lstTypeVente;
            
            #region Cmb Succursales
            dt = new DataTable();
            // The ID column is typed int here, unlike the type tables above, whose untyped columns
            // hold strings that Convert.ToInt32 still parses.
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            // Row -1 means every branch and is always present. When the combo is hidden it is the
            // only row, so RemplirTblInscription sends -1.
            dt.Rows.Add(-1, Langue.IsAnglais() ? "All branches" : "Toutes les succursales");
            
            List<Succursale> lstSuccursales = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(true);
            // Only active branches that are not warehouses count. For example, two such branches
            // plus one warehouse give the rows -1, n1 and n2, with the branch number as ID. The
            // summary option's wording then also says that entries are split per branch.
            if (lstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 1)
            {
                lstSuccursales.FindAll(s => s.statut && !s.EstEntrepot).
                    ForEach(s => dt.Rows.Add(s.numero, s.nom));
                rdnEcritureSommaire.Text = Langue.IsAnglais()
                    ? "Summary entry (1 entry per receivable per branch including totals per general ledger account)"
                    : "Écriture sommaire (1 écriture par recevable par succursale incluant les totaux par compte de grand livre)";
            }
            else
            {
                // With at most one eligible branch, the branch label and combo are hidden.
                label9.Visible = false;
                cmbSuccursale.Visible = false;
            }
            cmbSuccursale.ValueMember = "ID";
            cmbSuccursale.DisplayMember = "Description";
            cmbSuccursale.DataSource = dt;
            #endregion
            #endregion
            #endregion

            #region Charge la liste des récevables pour les captures
            #region Liste Facture
            // Handlers are attached only after every DataSource is set. Binding raises
            // SelectedIndexChanged, and attaching earlier would fire refreshes while the form is
            // still loading.
            chkInclureInscriptionTransaction.CheckedChanged += CheckedChangedEvent;
            chkInclureInscriptionPaiement.CheckedChanged += CheckedChangedEvent;
            chkInclureReglementEscompte.CheckedChanged += CheckedChangedEvent;

            cmbRecevableLstFactures.SelectedIndexChanged += TextChangedEvent;
            cmbTypeLstFactures.SelectedIndexChanged += TextChangedEvent;
            txtFactureLstFactures.TextChanged += TextChangedEvent;
            txtDateLstFactures.TextChanged += TextChangedEvent;
            txtReferenceLstFactures.TextChanged += TextChangedEvent;
            txtClientLstFactures.TextChanged += TextChangedEvent;
            txtVendeurLstFactures.TextChanged += TextChangedEvent;
            txtSousTotalLstFactures.TextChanged += TextChangedEvent;
            txtTPSLstFactures.TextChanged += TextChangedEvent;
            txtTVPLstFactures.TextChanged += TextChangedEvent;
            txtTotalLstFactures.TextChanged += TextChangedEvent;
            cmbTypeVente.SelectedIndexChanged += TextChangedEvent;
            cmbDeviseLstFactures.SelectedIndexChanged += TextChangedEvent;
            #endregion
            #region Journal de vente
            cmbRecevableJournalVente.SelectedIndexChanged += TextChangedEvent;
            cmbCategorieJournalVente.SelectedIndexChanged += TextChangedEvent;
            txtFactureJournalVente.TextChanged += TextChangedEvent;
            txtProduitJournalVente.TextChanged += TextChangedEvent;
            txtStockJournalVente.TextChanged += TextChangedEvent;
            txtVenteJournalVente.TextChanged += TextChangedEvent;
            txtVenteMtnJournalVente.TextChanged += TextChangedEvent;
            txtAchatJournalVente.TextChanged += TextChangedEvent;
            txtAchatMtnJournalVente.TextChanged += TextChangedEvent;
            cmbDeviseJournalVente.SelectedIndexChanged += TextChangedEvent;
            #endregion
            #region Liste des paiements
            cmbRecevableLstPaiements.SelectedIndexChanged += TextChangedEvent;
            cmbTypeLstPaiements.SelectedIndexChanged += TextChangedEvent;
            txtFactureLstPaiements.TextChanged += TextChangedEvent;
            txtReferenceLstPaiements.TextChanged += TextChangedEvent;
            txtDateRefLstPaiements.TextChanged += TextChangedEvent;
            txtClientLstPaiements.TextChanged += TextChangedEvent;
            txtDatePayeLstPaiements.TextChanged += TextChangedEvent;
            txtMontantLstPaiements.TextChanged += TextChangedEvent;
            cmbDeviseLstPaiements.SelectedIndexChanged += TextChangedEvent;
            cmbModePaiementLstPaiements.SelectedIndexChanged += TextChangedEvent;
            txtUsagerLstPaiements.TextChanged += TextChangedEvent;
            #endregion
            #region Inscription
            cmbRecevableInscription.SelectedIndexChanged += TextChangedEvent;
            cmbTypeInscription.SelectedIndexChanged += TextChangedEvent;
            txtNumeroInscription.TextChanged += TextChangedEvent;
            txtFactureInscription.TextChanged += TextChangedEvent;
            txtDateInscription.TextChanged += TextChangedEvent;
            txtClientInscription.TextChanged += TextChangedEvent;
            txtNoCompteInscription.TextChanged += TextChangedEvent;
            txtCompteInscription.TextChanged += TextChangedEvent;
            txtMontantInscription.TextChanged += TextChangedEvent;
            cmbDeviseInscription.SelectedIndexChanged += TextChangedEvent;
            #endregion

            #region Liste des clients
            txtNumeroClientPaiement.TextChanged += TextChangedEvent;
            #endregion

            #endregion
            
            #region recharge la config
            // Loads this user's accounting transfer preferences. Each radio button is set only for
            // the detailed entry and inscription-date values; otherwise the form's default
            // selection stays.
            Entites.Parametre.Comptabilite.Usager config = new Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);
            if (config.EcritureGenere_c == Entites.Parametre.Comptabilite.Usager.EcritureGenere.detaille)
                rdnEcritureDetaille.Checked = true;
            if (config.TransfereSelon_c == Entites.Parametre.Comptabilite.Usager.TransfereSelon.dateInscription)
                rdnTransfererSelonDate.Checked = true;
            #endregion
        }

        /// <summary>
        /// Rempli le DataGridView de la liste des factures à transférer
        /// </summary>
        private void RemplirTblInscription(bool loadFromDB)
        {
            // The busy cursor covers the database call and the grid rebuild, and it is reset at
            // the end.
            Cursor = Cursors.AppStarting;

            // The current row index is kept so the same position can be reselected after the grid
            // is cleared and refilled.
            int ligneCourantIndex = -1;
            if (dgvInscriptions.CurrentRow != null)
                ligneCourantIndex = dgvInscriptions.CurrentRow.Index;

            dgvInscriptions.Rows.Clear();
            if (loadFromDB)
            {
                // Index 0 is the blank entry, so a null type or null sale type means no filter on
                // that field.
                Client.InscriptionClient.Type? type = null;
                if (cmbTypeLstFactures.SelectedIndex > 0)
                    type = (Client.InscriptionClient.Type)Convert.ToInt32(cmbTypeLstFactures.SelectedValue);

                int? typeVente = null;
                if (cmbTypeVente.SelectedIndex > 0) 
                    typeVente = Convert.ToInt32(cmbTypeVente.SelectedValue);
                
                // Every filter box is passed trimmed, with amount boxes converted by
                // Methodes.champDecimal. The date picker, receivable, currency and branch values
                // are always sent, with 0 or -1 coming from the blank entries.
                lstInscriptions = Singleton.GetInstance.GetDatabase.GetTransfertClient
                    .GetLstInscription(dtpInscription.Date, Convert.ToInt32(cmbRecevableLstFactures.SelectedValue),
                        type, txtFactureLstFactures.Text.Trim(), txtDateLstFactures.Text.Trim(),
                        txtReferenceLstFactures.Text.Trim(), txtClientLstFactures.Text.Trim(), txtVendeurLstFactures.Text.Trim(),
                        Methodes.champDecimal(txtSousTotalLstFactures.Text.Trim()), Methodes.champDecimal(txtTPSLstFactures.Text.Trim()),
                        Methodes.champDecimal(txtTVPLstFactures.Text.Trim()), Methodes.champDecimal(txtTotalLstFactures.Text.Trim()), 
                        typeVente, Convert.ToInt32(cmbDeviseLstFactures.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue));
            }
            else if (lstInscriptions != null)
                lstInscriptions.RemoveAll(ins => ins.TypeDeLigne == Client.TransfertClient.Inscription.TypeLigne.entete);

            // The rest runs only when there are rows; an empty result leaves the grid cleared.
            if (lstInscriptions.Count > 0)
            {
                // Groups follow the order in which each receivable first appears. GroupBy reads
                // the whole list when the loop starts, so headers inserted inside the loop do not
                // change the groups.
                IEnumerable<IGrouping<int, Client.TransfertClient.Inscription>> lstDistinctRecevable = lstInscriptions.GroupBy(ins => ins.IdRecevable);
                foreach (IGrouping<int, Client.TransfertClient.Inscription> rec in lstDistinctRecevable)
                {
                    //Ajoute l'entête
                    int index = lstInscriptions.IndexOf(rec.ToList()[0]);
                    // The header takes its receivable from the first detail row of the group and
                    // starts its totals at zero.
                    Client.TransfertClient.Inscription ins = new Client.TransfertClient.Inscription { 
                        SousTotal = 0, Taxe1 = 0, Taxe2 = 0, 
                        Recevable = rec.ToList()[0].Recevable, 
                        TypeDeLigne = Client.TransfertClient.Inscription.TypeLigne.entete
                    };
                    // Only detail rows of this receivable are summed, with null amounts counted as
                    // 0. For example, details 100/5/10 and 50/null/2.5 give a header of
                    // 150/5/12.5.
                    lstInscriptions.FindAll(dtl => dtl.TypeDeLigne == Client.TransfertClient.Inscription.TypeLigne.detail && dtl.IdRecevable == rec.Key).ForEach(dtl =>
                    {
                        ins.SousTotal += dtl.SousTotal ?? 0;
                        ins.Taxe1 += dtl.Taxe1 ?? 0;
                        ins.Taxe2 += dtl.Taxe2 ?? 0;
                    });
                    // The header goes in just before the group's first row. IndexOf is computed
                    // after earlier insertions, so each position accounts for headers already
                    // added.
                    lstInscriptions.Insert(index, ins);
                }
                // One grid row is added per list item, so grid row i always corresponds to
                // lstInscriptions[i].
                dgvInscriptions.Rows.Add(lstInscriptions.Count);

                for (int i = 0; i < dgvInscriptions.RowCount; i++)
                {
                    // Header rows get a distinct background. The row above each header gets a
                    // thicker divider to separate receivable groups, except above the first row,
                    // which has nothing before it.
                    if (lstInscriptions[i].TypeDeLigne == Client.TransfertClient.Inscription.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell cell in dgvInscriptions.Rows[i].Cells)
                            cell.Style.BackColor = SystemColors.ButtonHighlight;

                        if (i > 0)
                            dgvInscriptions.Rows[i-1].DividerHeight = 3;
                    }
                }
                // The saved index is reselected only if it still exists in the new grid. Errors
                // from selecting or scrolling are ignored so the refresh still completes.
                if (ligneCourantIndex >= 0 && ligneCourantIndex < dgvInscriptions.RowCount)
                {
                    try
                    {
                        dgvInscriptions.Rows[ligneCourantIndex].Selected = true;
                        dgvInscriptions.FirstDisplayedScrollingRowIndex = ligneCourantIndex;
                    }
                    catch (Exception) { }
                }
                else dgvInscriptions.ClearSelection();
            }

            // Restores the normal cursor, including when the list was empty.
            Cursor = Cursors.Default;
        } 
        
    }
}
