/*
 * Edits one financial-report template for the report type given to the constructor
 * (etatDesResultats or bilan), using drag and drop between two grids. The left grid lists the
 * general-ledger accounts of the category picked by the radio buttons, minus those already placed
 * in a group. The right grid previews the template's ordered rows: titles, group totals, report
 * totals, a grand total and the accounts under each title. Both grids run in virtual mode, so
 * lstComptesDisponible and lstRegroupements hold the real state and row i of each grid shows item
 * i of its list. Every edit changes lstRegroupements and then calls RemplirTblPreview, which
 * rebuilds the account rows and resorts the list; isModify tracks unsaved work, and Enregistrer
 * replaces the whole stored template with what is on screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Properties;
using static RENSATIX.Comptabilite.Comptabilite;

namespace RENSATIX.Comptabilite
{
    public partial class frmModeleRapportFinancier : QRibbonForm
    {
        /// <summary>
        /// Accounts of the selected category that no title group holds yet. Row i of
        /// dgvCompteDisponible shows element i, so any reorder or removal must be followed by
        /// RemplirTblCompteDisponible to rebuild the rows.
        /// </summary>
        private List<CompteGL> lstComptesDisponible;
        /// <summary>
        /// The template that was loaded or last saved. It is null while the screen shows an unsaved
        /// default layout, and in that case Enregistrer inserts a new template.
        /// </summary>
        private Modele modeleEnCours;
        /// <summary>
        /// The preview rows, in display order once RemplirTblPreview has run. Title rows own the
        /// account lists (LstComptes). A title and its totalRegroupement row share IdRegroupement.
        /// compteGl rows are copies that are thrown away and rebuilt on every refresh.
        /// </summary>
        private List<Modele.Regroupement> lstRegroupements;
        /// <summary>
        /// Fixed for the life of the form. It picks the default layout, which category panel is
        /// shown, and which stored templates may be loaded.
        /// </summary>
        private Modele.Type rapportEnCours;
        private Font bfont;
        private Font mFont;
        /// <summary>
        /// Area around the mouse-down point in the preview that the pointer must leave before a row
        /// drag starts. It is Rectangle.Empty when the press missed every row, which stops
        /// MouseMove from starting a drag.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// Preview row under the last mouse press. This is the row MouseMove hands to DoDragDrop.
        /// </summary>
        private int rowIndexFromMouseDown;
        /// <summary>
        /// Preview row under the drop point, or -1 when the drop fell outside the rows.
        /// </summary>
        private int rowIndexOfItemUnderMouseToDrop;
        /// <summary>
        /// True while there are unsaved changes. Edits set it; saving, clearing the screen, loading
        /// and deleting clear it. While it is true, clearing, loading another number and closing
        /// the form each ask to save first.
        /// </summary>
        private bool isModify;

        /// <summary>
        /// InitializeComponent must run before the designer controls below are adjusted.
        /// rapportEnCours is stored before ChargerTraduction and Chargement because both of them
        /// read it.
        /// </summary>
        public frmModeleRapportFinancier(Modele.Type rapportEnCours)
        {
            InitializeComponent();
            this.rapportEnCours = rapportEnCours;

            #region DesignCtrl

            // dgvPreviewTemplate
            dgvPreviewTemplate.AllowDrop = true;
            // An empty style replaces the designer's alternating row colour, so preview rows do
            // not alternate. The Window grid colour hides the grid lines against the white cells.
            dgvPreviewTemplate.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvPreviewTemplate.GridColor = SystemColors.Window;
            // A 30 px default row height. RemplirTblPreview sets a different minimum for account,
            // net-result, drop-bar and grand-total rows.
            dgvPreviewTemplate.RowTemplate.MinimumHeight = 30;
            dgvPreviewTemplate.RowTemplate.Resizable = DataGridViewTriState.True;

            // dgvComptesDisponibles
            dgvCompteDisponible.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            dgvCompteDisponible.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            // Puts the bilan panel at the same spot as the etatDesResultats panel. Chargement
            // makes only the panel that matches the report type visible.
            pnlCategorieCompteBilan.Location = new System.Drawing.Point(26, 108);

            #endregion

            // Multi-select lets several accounts be dragged together. AllowDrop lets preview rows
            // be dropped back on the account list, which removes them from the template.
            dgvCompteDisponible.MultiSelect = true;
            dgvCompteDisponible.AllowDrop = true;

            // pour gérer la GUI en mode traduction

            ChargerTraduction();

            // Runs after the captions are set. It fills both grids with the account list and the
            // default layout.
            Chargement();
        }

        private void ChargerTraduction()
        {
            // Only the English texts are set here. The French captions come from the designer, so
            // the else branch sets just the window title, which includes the report type.
            if (Langue.IsAnglais())
            {
                Text = $"Template - {Modele.TypeRapportToString(rapportEnCours)}";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmEnregistrer.Title = "Save";
                qitmSupprimer.Title = "Delete";

                label37.Text = "General Ledger";
                // The radio captions use the same category labels that CompteGL gives each
                // category.
                rdnRevenu.Text = CompteGL.CategorieToString(CompteGL.Categorie.revenus);
                rdnDepense.Text = CompteGL.CategorieToString(CompteGL.Categorie.depenses);
                rdnActif.Text = CompteGL.CategorieToString(CompteGL.Categorie.actif);
                rdnPassif.Text = CompteGL.CategorieToString(CompteGL.Categorie.passif);
                rdnCapital.Text = CompteGL.CategorieToString(CompteGL.Categorie.capitaux);

                ColNumeroDispo.HeaderText = "Number";
                ColCategorieDispo.HeaderText = "Category";
                ColDeviseDispo.HeaderText = "Currency";

                label39.Text = "Drag";
                label40.Text = "Drop";

                label1.Text = "Preview";

                label33.Text = "Template";
                label36.Text = "Name";

                chkCacherCompteGl.Text = "Do not display general ledger accounts in the preview";

                lblDeposezIci.Text = "Drop here to create a new group";

                label45.Location = new Point(label45.Location.X + 25, label45.Location.Y);
                label45.Size = new Size(label45.Size.Width - 25, label45.Size.Height);
            }
            else
            {
                Text = $"Modèle - {Modele.TypeRapportToString(rapportEnCours)}";
            }

        }

        private void Chargement()
        {
            // Only the two text boxes are passed to ActiverEntree.
            new EvenementControle(this).ActiverEntree(txtNumeroModele, txtNomModele);

            // Both fonts are used only by dgvPreviewTemplate_CellFormatting: bfont for titles, the
            // grand total and drop bars, mFont for account and net-result rows.
            bfont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            mFont = new Font("Microsoft Sans Serif", 7);

            List<Devise> lstDevise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();

            // With zero or one active currency the currency column is hidden.
            if (lstDevise.Count <= 1)
            {
                ColDeviseDispo.Visible = false;
            }

            if (rapportEnCours == Modele.Type.etatDesResultats)
            {
                pnlCategorieCompteEtatResultat.Visible = true;
                // The accounts are filled before the default template exists, so lstRegroupements
                // is still null on this first call. RemplirTblCompteDisponible checks for that
                // case.
                RemplirTblCompteDisponible(true);
                DefaultTemplateEtatDesResultats();
            }
            else if (rapportEnCours == Modele.Type.bilan)
            {
                pnlCategorieCompteBilan.Visible = true;
                RemplirTblCompteDisponible(true);
                DefaultTemplateBilan();
            }
        }

        /// <summary>
        /// With loadFromDb true, reloads the accounts of the category picked by the radio buttons;
        /// with false, it keeps lstComptesDisponible as it is, so a column sort survives the
        /// rebuild. In both cases every account held by a title group is then removed, so each
        /// account shows either in the list or in one group.
        /// </summary>
        private void RemplirTblCompteDisponible(bool loadFromDb)
        {
            dgvCompteDisponible.Rows.Clear();

            if (loadFromDb)
            {
                CompteGL.Categorie categorie;

                // For bilan, Capital is the fallback when neither Actif nor Passif is checked. For
                // the other report type, Depense is the fallback when Revenu is not checked.
                if (rapportEnCours == Modele.Type.bilan)
                {
                    if (rdnActif.Checked)
                    {
                        categorie = CompteGL.Categorie.actif;
                    }
                    else if (rdnPassif.Checked)
                    {
                        categorie = CompteGL.Categorie.passif;
                    }
                    else
                    {
                        categorie = CompteGL.Categorie.capitaux;
                    }
                }
                else
                {
                    if (rdnRevenu.Checked)
                    {
                        categorie = CompteGL.Categorie.revenus;
                    }
                    else
                    {
                        categorie = CompteGL.Categorie.depenses;
                    }
                }

                // The list is sorted by account number at first; header clicks can reorder it
                // later without reloading.
                lstComptesDisponible = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstComptePourAffichage(categorie).OrderBy(c => c.Numero).ToList();
            }

            if (lstRegroupements != null)
            {
                foreach (Modele.Regroupement regroupement in lstRegroupements.FindAll(r => r.TypeRegroupement == Modele.Regroupement.Type.titre))
                {
                    if (regroupement.LstComptes == null)
                    {
                        continue;
                    }

                    // Accounts are matched by IdCompteGL, so this works whether or not the listed
                    // and grouped CompteGL objects are the same instances.
                    regroupement.LstComptes.ForEach(c => lstComptesDisponible.RemoveAll(d => d.IdCompteGL == c.IdCompteGL));
                }
            }

            // Rows.Add(int) throws when the count is below 1, hence the guard. The cell values are
            // supplied later by dgvCompteDisponible_CellValueNeeded.
            if (lstComptesDisponible.Count > 0)
            {
                dgvCompteDisponible.Rows.Add(lstComptesDisponible.Count);
            }

            // Drops the selection the grid gives the first new row, so nothing looks picked for
            // dragging.
            dgvCompteDisponible.ClearSelection();
        }

        private void DefaultTemplateEtatDesResultats()
        {
            // Title and totalRegroupement rows share id 1 and order 1; the sort's tie-break on
            // TypeRegroupement decides which comes first. Titles start with LstComptes null, which
            // is why the code that reads account lists checks for null.
            Modele.Regroupement regroupement1 = new Modele.Regroupement(1, 0)
            {
                Nom = Langue.IsAnglais()?"Sales":"Ventes",
                Ordre = 1,
                Categorie = CompteGL.Categorie.revenus,
                RestrictionRegroupement = Modele.Regroupement.Restriction.aucune,
                TypeRegroupement = Modele.Regroupement.Type.titre
            };

            Modele.Regroupement regroupement2 = new Modele.Regroupement(1, 0)
            {
                Nom = Langue.IsAnglais() ? "Total Sales" : "Total Ventes",
                Ordre = 1,
                Categorie = CompteGL.Categorie.revenus,
                RestrictionRegroupement = Modele.Regroupement.Restriction.aucune,
                TypeRegroupement = Modele.Regroupement.Type.totalRegroupement
            };

            // A report-level total with its own id and order 2; it has no accounts and no
            // category.
            Modele.Regroupement regroupement3 = new Modele.Regroupement(2, 0)
            {
                Nom = Langue.IsAnglais() ? "Gross Profit / Loss" : "Bénéfice / Perte brut",
                Ordre = 2,
                RestrictionRegroupement = Modele.Regroupement.Restriction.aucune,
                TypeRegroupement = Modele.Regroupement.Type.total
            };

            Modele.Regroupement regroupement4 = new Modele.Regroupement(3, 0)
            {
                Nom = Langue.IsAnglais()?"Operating Expenses":"Frais d'exploitation",
                Ordre = 3,
                Categorie = CompteGL.Categorie.depenses,
                RestrictionRegroupement = Modele.Regroupement.Restriction.aucune,
                TypeRegroupement = Modele.Regroupement.Type.titre
            };

            Modele.Regroupement regroupement5 = new Modele.Regroupement(3, 0)
            {
                Nom = Langue.IsAnglais() ? "Total Operating Expenses" : "Total Frais d'exploitation",
                Ordre = 3,
                Categorie = CompteGL.Categorie.depenses,
                RestrictionRegroupement = Modele.Regroupement.Restriction.aucune,
                TypeRegroupement = Modele.Regroupement.Type.totalRegroupement
            };

            // The grand total carries Restriction.supprimer.
            Modele.Regroupement regroupement6 = new Modele.Regroupement(4, 0)
            {
                Nom = Langue.IsAnglais()?"Net Income / Loss":"Bénéfice / Perte net",
                Ordre = 4,
                RestrictionRegroupement = Modele.Regroupement.Restriction.supprimer,
                TypeRegroupement = Modele.Regroupement.Type.grandTotal
            };

            lstRegroupements = new List<Modele.Regroupement>();
            lstRegroupements.Add(regroupement1);
            lstRegroupements.Add(regroupement2);
            lstRegroupements.Add(regroupement3);
            lstRegroupements.Add(regroupement4);
            lstRegroupements.Add(regroupement5);
            lstRegroupements.Add(regroupement6);

            // Sorts the new list and shows it.
            RemplirTblPreview();
        }

        private void DefaultTemplateBilan()
        {
            // The three category totals come first in the fixed order actif (1), passif (2),
            // capitaux (3), then the grand total (4). Every row here carries
            // Restriction.supprimer.
            Modele.Regroupement regroupement1 = new Modele.Regroupement(1, 0)
            {
                Nom = Langue.IsAnglais() ? "Total assets" : "Total de l'actif",
                Ordre = 1,
                Categorie = CompteGL.Categorie.actif,
                RestrictionRegroupement = Modele.Regroupement.Restriction.supprimer,
                TypeRegroupement = Modele.Regroupement.Type.total
            };

            Modele.Regroupement regroupement2 = new Modele.Regroupement(2, 0)
            {
                Nom = Langue.IsAnglais()?"Total liabilities":"Total du passif",
                Ordre = 2,
                Categorie = CompteGL.Categorie.passif,
                RestrictionRegroupement = Modele.Regroupement.Restriction.supprimer,
                TypeRegroupement = Modele.Regroupement.Type.total
            };

            // The net-result row starts with IdRegroupement 0, which means it is attached to no
            // title. Resequencer only realigns its order when the id is above 0. It shares order 3
            // with the capitaux total, and dropping it back on the account list returns it to this
            // state.
            Modele.Regroupement regroupement3 = new Modele.Regroupement(0, 0)
            {
                IdCompte = -5,
                Nom = Langue.IsAnglais() ? "Net Income / Loss" : "Bénéfice / Perte net",
                Ordre = 3,
                Categorie = CompteGL.Categorie.capitaux,
                RestrictionRegroupement = Modele.Regroupement.Restriction.supprimer,
                TypeRegroupement = Modele.Regroupement.Type.beneficePerteNet
            };

            Modele.Regroupement regroupement4 = new Modele.Regroupement(3, 0)
            {
                Nom = Langue.IsAnglais() ? "Total capital" : "Total des capitaux",
                Ordre = 3,
                Categorie = CompteGL.Categorie.capitaux,
                RestrictionRegroupement = Modele.Regroupement.Restriction.supprimer,
                TypeRegroupement = Modele.Regroupement.Type.total
            };

            Modele.Regroupement regroupement5 = new Modele.Regroupement(4, 0)
            {
                Nom = Langue.IsAnglais() ? "Total Liabilities and Capital" : "Total Passif et Capitaux",
                Ordre = 4,
                Categorie = null,
                RestrictionRegroupement = Modele.Regroupement.Restriction.supprimer,
                TypeRegroupement = Modele.Regroupement.Type.grandTotal
            };

            lstRegroupements = new List<Modele.Regroupement>();
            lstRegroupements.Add(regroupement1);
            lstRegroupements.Add(regroupement2);
            lstRegroupements.Add(regroupement3);
            lstRegroupements.Add(regroupement4);
            lstRegroupements.Add(regroupement5);

            RemplirTblPreview();
        }

        /// <summary>
        /// Rebuilds the preview from lstRegroupements and leaves the list sorted in display order,
        /// so row i is lstRegroupements[i] afterwards. Every handler that changes the list must
        /// call this before it uses row indexes.
        /// </summary>
        private void RemplirTblPreview()
        {
            // Remembers the current row so the same position can be selected again after the
            // rebuild.
            int index = -1;

            if (dgvPreviewTemplate.CurrentCell != null)
            {
                index = dgvPreviewTemplate.CurrentCell.RowIndex;
            }

            dgvPreviewTemplate.Rows.Clear();

            // The generated account rows are removed first, otherwise each refresh would add them
            // again. They are rebuilt from the titles' LstComptes just below.
            lstRegroupements.RemoveAll(r => r.TypeRegroupement == Modele.Regroupement.Type.compteGl);

            if (!chkCacherCompteGl.Checked)
            {
                List<Modele.Regroupement> lstRegroupementsIn = lstRegroupements.FindAll(r => r.TypeRegroupement == Modele.Regroupement.Type.titre);
                foreach (Modele.Regroupement regroupement in lstRegroupementsIn)
                {
                    if (regroupement.LstComptes == null)
                    {
                        continue;
                    }

                    foreach (CompteGL compte in regroupement.LstComptes)
                    {
                        // Each account row copies its title's id and Ordre, so sorting keeps it
                        // with its title. IdCompte links the row back to the account when it is
                        // dragged.
                        Modele.Regroupement regroupement_compte = new Modele.Regroupement(regroupement.IdRegroupement, 0)
                        {
                            IdCompte = compte.IdCompteGL,
                            Nom = compte.Description,
                            Ordre = regroupement.Ordre,
                            Categorie = compte.CategorieDuCompte,
                            RestrictionRegroupement = Modele.Regroupement.Restriction.supprimer,
                            TypeRegroupement = Modele.Regroupement.Type.compteGl
                        };

                        lstRegroupements.Add(regroupement_compte);
                    }
                }
            }

            // ToList makes a new list and assigns it to the field. Ties on Ordre are broken by the
            // numeric value of TypeRegroupement, which fixes the order of title, account rows and
            // group total within a group.
            lstRegroupements = lstRegroupements.OrderBy(r => r.Ordre).ThenBy(r => (int)r.TypeRegroupement).ToList();
            if (lstRegroupements.Count > 0)
            {
                dgvPreviewTemplate.Rows.Add(lstRegroupements.Count);
                for (int i = 0; i < dgvPreviewTemplate.RowCount; i++)
                {
                    Modele.Regroupement group = lstRegroupements[i];
                    // Only titre and totalRegroupement rows stay editable. The Ordre and Total
                    // columns are ReadOnly in the designer, so only the description of those rows
                    // can be edited.
                    if (group.TypeRegroupement == Modele.Regroupement.Type.compteGl ||
                        group.TypeRegroupement == Modele.Regroupement.Type.grandTotal ||
                        group.TypeRegroupement == Modele.Regroupement.Type.deposezIci ||
                        group.TypeRegroupement == Modele.Regroupement.Type.total ||
                        group.TypeRegroupement == Modele.Regroupement.Type.beneficePerteNet)
                    {
                        foreach (DataGridViewCell cell in dgvPreviewTemplate.Rows[i].Cells)
                        {
                            cell.ReadOnly = true;
                        }
                    }

                    if (group.TypeRegroupement == Modele.Regroupement.Type.compteGl ||
                        group.TypeRegroupement == Modele.Regroupement.Type.beneficePerteNet)
                    {
                        dgvPreviewTemplate.Rows[i].MinimumHeight = 18;
                    }
                    else if (group.TypeRegroupement == Modele.Regroupement.Type.deposezIci)
                    {
                        dgvPreviewTemplate.Rows[i].MinimumHeight = 40;
                    }
                    else if (group.TypeRegroupement == Modele.Regroupement.Type.grandTotal)
                    {
                        dgvPreviewTemplate.Rows[i].MinimumHeight = 25;
                    }
                }
            }

            // The saved index can fall past the end when rows were removed. Any exception from
            // selecting or scrolling is ignored, so the refresh still finishes.
            if (index >= 0 && index < dgvPreviewTemplate.RowCount)
            {
                try
                {
                    dgvPreviewTemplate.Rows[index].Cells[0].Selected = true;
                    dgvPreviewTemplate.FirstDisplayedScrollingRowIndex = index;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                dgvPreviewTemplate.ClearSelection();
            }
        }

        /// <summary>
        /// Returns the largest IdRegroupement plus one. For ids {1, 2, 3, 4} it returns 5, and for
        /// a null or empty list it returns 1. Account rows copy their title's id, so they never
        /// raise the maximum.
        /// </summary>
        private int GetNextID()
        {
            int idSuggere = 0;
            if (lstRegroupements != null && lstRegroupements.Count > 0)
            {
                idSuggere = lstRegroupements.Max(c => c.IdRegroupement);
            }

            idSuggere++;

            return idSuggere;
        }

        /// <summary>
        /// Turns positions in the list into Ordre values, so it must run after the list holds the
        /// wanted order. Titles and report totals are numbered 1, 2, 3… by position. Each group
        /// total then takes its title's number. For [actif total, title B, passif total], the
        /// numbers are 1, 2, 3, and B's group total gets 2.
        /// </summary>
        private void Resequencer()
        {
            int ordre = 1;
            foreach (Modele.Regroupement group in lstRegroupements.FindAll(r => r.TypeRegroupement != Modele.Regroupement.Type.totalRegroupement && r.TypeRegroupement != Modele.Regroupement.Type.compteGl && r.TypeRegroupement != Modele.Regroupement.Type.deposezIci && r.TypeRegroupement != Modele.Regroupement.Type.beneficePerteNet))
            {
                group.Ordre = ordre;
                ordre++;
            }

            foreach (Modele.Regroupement group in lstRegroupements.FindAll(r => r.TypeRegroupement == Modele.Regroupement.Type.totalRegroupement))
            {
                Modele.Regroupement n_group = lstRegroupements.Find(g => g.IdRegroupement == group.IdRegroupement && g.TypeRegroupement == Modele.Regroupement.Type.titre);
                if (n_group != null)
                {
                    group.Ordre = n_group.Ordre;
                }
            }

            // A net-result row attached to a title (id above 0) takes that title's order, so it
            // sorts inside that group. With id 0 it keeps its own order.
            Modele.Regroupement beneficePerteNet = lstRegroupements.Find(r => r.TypeRegroupement == Modele.Regroupement.Type.beneficePerteNet);
            if (beneficePerteNet != null && beneficePerteNet.IdRegroupement > 0)
            {
                Modele.Regroupement group = lstRegroupements.Find(r => r.IdRegroupement == beneficePerteNet.IdRegroupement && r.TypeRegroupement == Modele.Regroupement.Type.titre);
                beneficePerteNet.Ordre = group.Ordre;
            }
        }

        /// <summary>
        /// Numbers accounts 1..n in list order; Enregistrer stores this number as the account's
        /// position. [X, Y, Z] becomes 1, 2, 3.
        /// </summary>
        private void ResequencerCompte(List<CompteGL> lstComptes)
        {
            int ordre = 1;
            lstComptes.ForEach((c) =>
            {
                c.Ordre = ordre;
                ordre++;
            });
        }

        /// <summary>
        /// Collects the distinct categories of both lists. More than one means the accounts would
        /// mix categories, so a message is shown and false is returned. Two revenus and one
        /// depenses account give a set of 2 and are refused. Two empty lists pass.
        /// </summary>
        private bool ValidationCategorie(List<CompteGL> liste01, List<CompteGL> liste02)
        {
            HashSet<CompteGL.Categorie> hashset = new HashSet<CompteGL.Categorie>();

            foreach (CompteGL compte in liste01)
            {
                hashset.Add(compte.CategorieDuCompte);
            }

            foreach (CompteGL compte in liste02)
            {
                hashset.Add(compte.CategorieDuCompte);
            }

            if (hashset.Count > 1)
            {
                string msg;
                if (Langue.IsAnglais())
                {
                    msg = "Can not add the selected accounts. All accounts in a group must be in the same account category.";
                }
                else
                {
                    msg = "Impossible d'ajouter les comptes sélectionnés. Tous les comptes d'un regroupement doivent être de la même catégorie de compte.";
                }

                MessageBox.Show(msg, "Attention");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates a title and its group total holding the dropped accounts. The pair is placed
        /// after the last title of the same category, or for bilan after the earlier categories. It
        /// then refreshes both grids and opens the new title's name for editing.
        /// </summary>
        private void NouveauGroupe(List<CompteGL> lstComptes)
        {
            int ordre_compte = 1;
            lstComptes.ForEach(c =>
            {
                c.Ordre = ordre_compte;
                ordre_compte++;
            });

            // The category comes from the first account; callers have already rejected mixed
            // categories or pass a single account.
            CompteGL.Categorie cat = lstComptes.Select(c => c.CategorieDuCompte).First();
            int id = GetNextID();
            int ordre = 0;

            // Max on an empty sequence throws InvalidOperationException. Catching it leaves ordre
            // at 0 when the category has no title yet.
            try
            {
                ordre = lstRegroupements.FindAll(g => g.Categorie == cat && g.TypeRegroupement == Modele.Regroupement.Type.titre).Max(g => g.Ordre);
            }
            catch (Exception)
            {

            }

            // For bilan, a first passif group goes after the last actif title or total, and a
            // first capitaux group goes after the last actif or passif one. This keeps the actif,
            // passif, capitaux order.
            if (ordre == 0 && rapportEnCours == Modele.Type.bilan && cat != CompteGL.Categorie.actif)
            {
                switch (cat)
                {
                    case CompteGL.Categorie.passif:
                        try
                        {
                            ordre = lstRegroupements.FindAll(g => g.Categorie == CompteGL.Categorie.actif && (g.TypeRegroupement == Modele.Regroupement.Type.titre || g.TypeRegroupement == Modele.Regroupement.Type.total)).Max(g => g.Ordre);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    case CompteGL.Categorie.capitaux:
                        try
                        {
                            ordre = lstRegroupements.FindAll(g => (g.Categorie == CompteGL.Categorie.actif || g.Categorie == CompteGL.Categorie.passif) && (g.TypeRegroupement == Modele.Regroupement.Type.titre || g.TypeRegroupement == Modele.Regroupement.Type.total)).Max(g => g.Ordre);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                }
            }

            // Title and total share the new id and order. The NouveauGroupe flag lets
            // dgvPreviewTemplate_CellValuePushed rename the total after the first name is typed.
            Modele.Regroupement regroupement_titre = new Modele.Regroupement(id, 0)
            {
                Nom = Langue.IsAnglais()?"Please enter the name of the group":"Veuillez saisir le nom du regroupement",
                Ordre = ordre + 1,
                Categorie = cat,
                TypeRegroupement = Modele.Regroupement.Type.titre,
                LstComptes = lstComptes,
                NouveauGroupe = true
            };

            Modele.Regroupement regroupement_total = new Modele.Regroupement(id, 0)
            {
                Nom = Langue.IsAnglais() ? "Total group" : "Total regroupement",
                Ordre = ordre + 1,
                Categorie = cat,
                TypeRegroupement = Modele.Regroupement.Type.totalRegroupement
            };

            // The list is sorted by Ordre here, so every row from the first one holding ordre + 1
            // onward moves down by one. On the default bilan, a first passif group gives ordre 1.
            // The passif total at index 1 goes 2→3, the net-result and capitaux total go 3→4, and
            // the grand total goes 4→5, which frees order 2 for the new pair.
            Modele.Regroupement nextRegroupement = lstRegroupements.Find(g => g.Ordre == ordre + 1);
            for (int i = lstRegroupements.IndexOf(nextRegroupement); i < lstRegroupements.Count; i++)
            {
                lstRegroupements[i].Ordre++;
            }

            lstRegroupements.Add(regroupement_titre);
            lstRegroupements.Add(regroupement_total);

            // The preview is rebuilt first so the list is resorted. The accounts are reloaded so
            // the grouped ones leave the list. IndexOf then finds the title's row, and
            // BeginEdit(true) selects its placeholder name for typing.
            RemplirTblPreview();
            RemplirTblCompteDisponible(true);

            int index_n_group = lstRegroupements.IndexOf(regroupement_titre);
            dgvPreviewTemplate.CurrentCell = dgvPreviewTemplate.Rows[index_n_group].Cells["ColDescriptionRegroupement"];
            dgvPreviewTemplate.BeginEdit(true);
        }

        /// <summary>
        /// Same placement as the account overload, but the title starts with an empty account list
        /// and is returned. Nothing is refreshed here, so the caller must call RemplirTblPreview
        /// before it uses the title's row index.
        /// </summary>
        private Modele.Regroupement NouveauGroupe(CompteGL.Categorie cat)
        {
            int id = GetNextID();
            int ordre = 0;

            try
            {
                ordre = lstRegroupements.FindAll(g => g.Categorie == cat && g.TypeRegroupement == Modele.Regroupement.Type.titre).Max(g => g.Ordre);
            }
            catch (Exception)
            {
            }

            if (ordre == 0 && rapportEnCours == Modele.Type.bilan && cat != CompteGL.Categorie.actif)
            {
                switch (cat)
                {
                    case CompteGL.Categorie.passif:
                        try
                        {
                            ordre = lstRegroupements.FindAll(g => g.Categorie == CompteGL.Categorie.actif && (g.TypeRegroupement == Modele.Regroupement.Type.titre || g.TypeRegroupement == Modele.Regroupement.Type.total)).Max(g => g.Ordre);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    case CompteGL.Categorie.capitaux:
                        try
                        {
                            ordre = lstRegroupements.FindAll(g => (g.Categorie == CompteGL.Categorie.actif || g.Categorie == CompteGL.Categorie.passif) && (g.TypeRegroupement == Modele.Regroupement.Type.titre || g.TypeRegroupement == Modele.Regroupement.Type.total)).Max(g => g.Ordre);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                }
            }

            Modele.Regroupement regroupement_titre = new Modele.Regroupement(id, 0)
            {
                Nom = Langue.IsAnglais() ? "Please enter the name of the group" : "Veuillez saisir le nom du regroupement",
                Ordre = ordre + 1,
                Categorie = cat,
                TypeRegroupement = Modele.Regroupement.Type.titre,
                LstComptes = new List<CompteGL>(),
                NouveauGroupe = true
            };

            Modele.Regroupement regroupement_total = new Modele.Regroupement(id, 0)
            {
                Nom = Langue.IsAnglais() ? "Total group" : "Total regroupement",
                Ordre = ordre + 1,
                Categorie = cat,
                TypeRegroupement = Modele.Regroupement.Type.totalRegroupement
            };

            Modele.Regroupement nextRegroupement = lstRegroupements.Find(g => g.Ordre == ordre + 1);
            int indexNextRegroupement = lstRegroupements.IndexOf(nextRegroupement);

            for (int i = indexNextRegroupement; i < lstRegroupements.Count; i++)
            {
                lstRegroupements[i].Ordre++;
            }

            lstRegroupements.Add(regroupement_titre);
            lstRegroupements.Add(regroupement_total);

            return regroupement_titre;
        }

        /// <summary>
        /// Returns false, with a message, when the name is blank. Otherwise it writes the template
        /// and its layout, and clears the pending-change state.
        /// </summary>
        private bool Enregistrer()
        {
            if (string.IsNullOrWhiteSpace(txtNomModele.Text))
            {
                string msg;
                if (Langue.IsAnglais())
                {
                    msg = "You must enter a name for your template";
                }
                else
                {
                    msg = "Vous devez saisir un nom pour votre modèle";
                }

                MessageBox.Show(msg, "Attention");
                // The coloured background marks the missing field; txtNomModele_TextChanged puts
                // the normal colour back once the user types.
                txtNomModele.BackColor = Util.GetCouleurTextbox;
                txtNomModele.Focus();
                return false;
            }

            Cursor = Cursors.AppStarting;

            // Only the loaded (or last saved) template is updated: a number typed in the box
            // names the template to load next, and the layout on screen is saved as a new one.
            int idModele = 0;
            if (modeleEnCours != null)
            {
                idModele = modeleEnCours.IdModele;
            }
            // When nothing comes back, a new Modele of the current report type with id 0 is built,
            // and the IdModele check below then inserts it.
            Modele modele = Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.GetModele(idModele);

            if (modele == null)
            {
                modele = new Modele(0, rapportEnCours, EcritureComptable.Module.comptabilite);
            }

            modele.Nom = txtNomModele.Text.Trim();
            if (modele.IdModele > 0)
            {
                modele.Update();
            }
            else
            {
                modele.Insert();
            }

            // The save replaces everything: all stored groups and account links of this template
            // are deleted, then rebuilt from lstRegroupements.
            Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.DeleteCompteParModele(modele.IdModele);
            Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.DeleteGroupeParModele(modele.IdModele);

            foreach (Modele.Regroupement regroupement in lstRegroupements)
            {
                // Generated account rows and drop bars are not stored; the accounts are saved
                // through their title's LstComptes below.
                if (regroupement.TypeRegroupement == Modele.Regroupement.Type.compteGl || regroupement.TypeRegroupement == Modele.Regroupement.Type.deposezIci)
                {
                    continue;
                }

                regroupement.IdModele = modele.IdModele;
                // IdModele is set before Insert so the row belongs to this template. The account
                // links below read IdRegroupement after Insert.
                regroupement.Insert();

                if (regroupement.LstComptes == null)
                {
                    continue;
                }

                foreach (CompteGL compte in regroupement.LstComptes)
                {
                    // The account's Ordre comes from ResequencerCompte or NouveauGroupe and keeps
                    // its position inside the group.
                    Modele.Compte cpt = new Modele.Compte(compte.IdCompteGL, regroupement.IdRegroupement, compte.Ordre);
                    cpt.Insert();
                }
            }

            // The number box shows the id assigned by Insert for a new template, which becomes
            // the current one.
            txtNumeroModele.Text = modele.IdModele.ToString();
            modeleEnCours = modele;
            // The template is now stored, so the save item is disabled until the next edit.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            Cursor = Cursors.Default;
            return true;
        }

        /// <summary>
        /// ResetText fires the TextChanged handlers, and txtNomModele_TextChanged sets isModify.
        /// That is why isModify is cleared at the end. The default template replaces
        /// lstRegroupements before the account reload, so every account of the category comes back.
        /// </summary>
        private void ViderEcran()
        {
            txtNumeroModele.ResetText();
            txtNomModele.ResetText();

            modeleEnCours = null;

            if (rapportEnCours == Modele.Type.bilan)
            {
                DefaultTemplateBilan();
            }
            else if (rapportEnCours == Modele.Type.etatDesResultats)
            {
                DefaultTemplateEtatDesResultats();
            }

            RemplirTblCompteDisponible(true);

            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmSupprimer.Enabled = false;
        }


        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void frmModeleRapportFinancier_Shown(object sender, EventArgs e)
        {
            // Clears any selection the grids hold when the form first appears, so nothing looks
            // selected.
            dgvCompteDisponible.ClearSelection();
            dgvPreviewTemplate.ClearSelection();
        }

        private void rdnRevenu_CheckedChanged(object sender, EventArgs e)
        {
            // Revenu and Depense share one panel, so unchecking Revenu fires this handler too.
            // This one handler covers switching in both directions.
            RemplirTblCompteDisponible(true);
        }

        private void rdnActif_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the three bilan buttons fires on check and on uncheck. Acting only on the
            // newly checked button reloads the list once per switch.
            if (!rdnActif.Checked)
            {
                return;
            }

            RemplirTblCompteDisponible(true);
        }

        private void rdnPassif_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdnPassif.Checked)
            {
                return;
            }

            RemplirTblCompteDisponible(true);
        }

        private void rdnCapital_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdnCapital.Checked)
            {
                return;
            }

            RemplirTblCompteDisponible(true);
        }

        private void dgvCompteDisponible_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rows outside the list are ignored.
            if (e.RowIndex <= -1 || e.RowIndex >= lstComptesDisponible.Count)
            {
                return;
            }

            CompteGL compte = lstComptesDisponible[e.RowIndex];

            switch (dgvCompteDisponible.Columns[e.ColumnIndex].Name)
            {
                case "ColNumeroDispo":
                    e.Value = compte.Numero;
                    break;
                case "ColDescriptionDispo":
                    e.Value = compte.Description;
                    break;
                case "ColCategorieDispo":
                    // The category text uses the two-argument CategorieToString with the
                    // bank-account flag, and the category sort below uses the same text.
                    e.Value = CompteGL.CategorieToString(compte.CategorieDuCompte, compte.CompteBancaire);
                    break;
                case "ColDeviseDispo":
                    e.Value = compte.Devise;
                    break;
                default:
                    break;
            }
        }

        private void dgvCompteDisponible_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // A column that is not already ascending sorts ascending; clicking it again sorts
            // descending. The other columns lose their sort arrow, so one arrow shows at a time.
            bool asc = false;
            if (dgvCompteDisponible.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
            {
                asc = true;
                dgvCompteDisponible.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }
            else
            {
                dgvCompteDisponible.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }

            foreach (DataGridViewColumn column in dgvCompteDisponible.Columns)
            {
                if (column.Index == e.ColumnIndex)
                {
                    continue;
                }

                column.HeaderCell.SortGlyphDirection = SortOrder.None;
            }

            switch (dgvCompteDisponible.Columns[e.ColumnIndex].Name)
            {
                case "ColNumeroDispo":
                    if (asc)
                    {
                        lstComptesDisponible = lstComptesDisponible.OrderBy(r => r.Numero).ToList();
                    }
                    else
                    {
                        lstComptesDisponible = lstComptesDisponible.OrderByDescending(r => r.Numero).ToList();
                    }

                    break;
                case "ColDescriptionDispo":
                    if (asc)
                    {
                        lstComptesDisponible = lstComptesDisponible.OrderBy(r => r.Description).ToList();
                    }
                    else
                    {
                        lstComptesDisponible = lstComptesDisponible.OrderByDescending(r => r.Description).ToList();
                    }

                    break;
                case "ColCategorieDispo":
                    if (asc)
                    {
                        lstComptesDisponible = lstComptesDisponible.OrderBy(r => CompteGL.CategorieToString(r.CategorieDuCompte, r.CompteBancaire)).ToList();
                    }
                    else
                    {
                        lstComptesDisponible = lstComptesDisponible.OrderByDescending(r => CompteGL.CategorieToString(r.CategorieDuCompte, r.CompteBancaire)).ToList();
                    }

                    break;
                case "ColDeviseDispo":
                    if (asc)
                    {
                        lstComptesDisponible = lstComptesDisponible.OrderBy(r => r.Devise).ToList();
                    }
                    else
                    {
                        lstComptesDisponible = lstComptesDisponible.OrderByDescending(r => r.Devise).ToList();
                    }

                    break;
                default:
                    break;
            }

            // Rebuilds the rows without a database reload, so the new order is shown.
            RemplirTblCompteDisponible(false);
        }

        private void dgvCompteDisponible_MouseDown(object sender, MouseEventArgs e)
        {
            // A plain click on an unselected row selects only that row. Ctrl, Shift, or a click on
            // a row already selected keeps the selection, so several accounts can be dragged
            // together.
            int hit = dgvCompteDisponible.HitTest(e.X, e.Y).RowIndex;
            if (hit != -1 && !dgvCompteDisponible.Rows[hit].Selected &&
                (ModifierKeys & Keys.Control) != Keys.Control && !((ModifierKeys & Keys.Shift) == Keys.Shift))
            {
                dgvCompteDisponible.ClearSelection();
                dgvCompteDisponible.Rows[hit].Selected = true;
            }

            List<CompteGL> lstCompte = new List<CompteGL>();
            foreach (DataGridViewRow row in dgvCompteDisponible.SelectedRows)
            {
                lstCompte.Add(lstComptesDisponible[row.Index]);
            }

            // The drag starts on the press itself and carries the selected accounts, which can be
            // an empty list. The All effect is how every drop handler tells an account drag apart
            // from a preview-row drag, which uses Move.
            dgvCompteDisponible.DoDragDrop(lstCompte, DragDropEffects.All);
        }

        private void dgvCompteDisponible_DragDrop(object sender, DragEventArgs e)
        {
            // Only preview rows dragged back here (Move) are handled. Accounts dropped on their
            // own list are ignored.
            if (e.Effect != DragDropEffects.Move)
            {
                return;
            }

            Modele.Regroupement group = (Modele.Regroupement)e.Data.GetData(typeof(Modele.Regroupement));

            if (group.TypeRegroupement == Modele.Regroupement.Type.compteGl)
            {
                // An account row is taken out of its title's list. Reloading the available
                // accounts brings it back to the left grid. Group positions do not change, so
                // Resequencer is not needed.
                Modele.Regroupement n_group = lstRegroupements.Find(r => r.IdRegroupement == group.IdRegroupement && r.TypeRegroupement == Modele.Regroupement.Type.titre);
                CompteGL compte = n_group.LstComptes.Find(c => c.IdCompteGL == group.IdCompte);

                n_group.LstComptes.Remove(compte);
                ResequencerCompte(n_group.LstComptes);
                RemplirTblCompteDisponible(true);
                RemplirTblPreview();

                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
            else if (group.TypeRegroupement == Modele.Regroupement.Type.titre && group.RestrictionRegroupement != Modele.Regroupement.Restriction.supprimer)
            {
                string msg;

                if (Langue.IsAnglais())
                {
                    msg = $"Do you want to delete the grouping {group.Nom}?";
                }
                else
                {
                    msg = $"Désirez-vous supprimer le regroupement {group.Nom}?";
                }

                // Answering No leaves the template unchanged.
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    return;
                }


                // RemoveAll by id drops the title, its group total and every other row sharing
                // that id, including a net-result row attached to it. Its accounts come back to
                // the list through the reload.
                lstRegroupements.RemoveAll(r => r.IdRegroupement == group.IdRegroupement);
                Resequencer();
                RemplirTblCompteDisponible(true);
                RemplirTblPreview();

                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
            else if (group.TypeRegroupement == Modele.Regroupement.Type.beneficePerteNet)
            {
                // The net-result row is detached (id 0) and takes the capitaux total's order,
                // which is the position it has in the default bilan layout.
                Modele.Regroupement n_group = lstRegroupements.Find(r => r.Categorie == CompteGL.Categorie.capitaux && r.TypeRegroupement == Modele.Regroupement.Type.total);
                group.IdRegroupement = 0;
                group.Ordre = n_group.Ordre;

                RemplirTblPreview();

                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
        }

        private void dgvCompteDisponible_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whatever effect the source allows, so both account drags (All) and
            // preview-row drags (Move) can be dropped here.
            e.Effect = e.AllowedEffect;
        }

        private void dgvPreviewTemplate_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstRegroupements.Count)
            {
                return;
            }

            Modele.Regroupement regroupement = lstRegroupements[e.RowIndex];

            switch (dgvPreviewTemplate.Columns[e.ColumnIndex].Name)
            {
                case "ColOrdreRegroupement":
                    // Only titles and report totals show an order number.
                    if (regroupement.TypeRegroupement != Modele.Regroupement.Type.totalRegroupement &&
                        regroupement.TypeRegroupement != Modele.Regroupement.Type.grandTotal &&
                        regroupement.TypeRegroupement != Modele.Regroupement.Type.compteGl &&
                        regroupement.TypeRegroupement != Modele.Regroupement.Type.deposezIci &&
                        regroupement.TypeRegroupement != Modele.Regroupement.Type.beneficePerteNet)
                    {
                        e.Value = regroupement.Ordre;
                    }

                    break;
                case "ColDescriptionRegroupement":
                    e.Value = regroupement.Nom;
                    break;
                case "ColTotal":
                    if (regroupement.TypeRegroupement != Modele.Regroupement.Type.titre &&
                        regroupement.TypeRegroupement != Modele.Regroupement.Type.deposezIci)
                    {
                        // The preview shows a zero in currency format ("C", current culture) in
                        // every row that has a total; titles and drop bars show none.
                        e.Value = 0.ToString("C");
                    }

                    break;
                case "ColSupprimerRegroupement":
                    // Only deletable titles get the image here.
                    if (regroupement.TypeRegroupement == Modele.Regroupement.Type.titre && regroupement.RestrictionRegroupement != Modele.Regroupement.Restriction.supprimer)
                    {
                        e.Value = Resources.supprimer;
                    }

                    break;
                default:
                    break;
            }
        }

        private void dgvPreviewTemplate_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // A drag starts only when the left button is held and the pointer has left the
                // drag box. This keeps a plain click, or a click to edit a name, from starting a
                // drag.
                if (dragBoxFromMouseDown != Rectangle.Empty &&
                    !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    // Group totals, the grand total and drop bars are never dragged. For them a
                    // drag with the None effect starts, and every drop handler here ignores None.
                    if (lstRegroupements[rowIndexFromMouseDown].TypeRegroupement != Modele.Regroupement.Type.totalRegroupement &&
                        lstRegroupements[rowIndexFromMouseDown].TypeRegroupement != Modele.Regroupement.Type.grandTotal &&
                        lstRegroupements[rowIndexFromMouseDown].TypeRegroupement != Modele.Regroupement.Type.deposezIci)
                    {
                        dgvPreviewTemplate.DoDragDrop(
                       lstRegroupements[rowIndexFromMouseDown],
                       DragDropEffects.Move);
                    }
                    else
                    {
                        dgvPreviewTemplate.DoDragDrop(new object(),
                       DragDropEffects.None);
                    }
                }
            }
        }

        private void dgvPreviewTemplate_MouseDown(object sender, MouseEventArgs e)
        {
            rowIndexFromMouseDown = dgvPreviewTemplate.HitTest(e.X, e.Y).RowIndex;

            if (rowIndexFromMouseDown != -1)
            {
                Size dragSize = SystemInformation.DragSize;
                // Centres a SystemInformation.DragSize box on the press. With a 4×4 size and a
                // press at (100, 50), the box covers x 98–102 and y 48–52.
                dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
            {
                dragBoxFromMouseDown = Rectangle.Empty;
            }
        }

        private void dgvPreviewTemplate_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
            // PointToScreen(Point.Empty) gives the grid's top-left corner in screen coordinates,
            // the same space as Control.MousePosition.
            Point clientPoint = dgvPreviewTemplate.PointToScreen(Point.Empty);

            if (Control.MousePosition.X >= clientPoint.X && Control.MousePosition.X <= clientPoint.X + dgvPreviewTemplate.Size.Width)
            {
                // Scrolls one row up per DragOver event while the pointer is in the top 20 px, and
                // one row down in the bottom 20 px. For a grid at screen y 300 with height 408,
                // the bands are 300–320 and 688–708.
                if (Control.MousePosition.Y >= clientPoint.Y && Control.MousePosition.Y <= clientPoint.Y + 20 && dgvPreviewTemplate.FirstDisplayedScrollingRowIndex > 0)
                {
                    dgvPreviewTemplate.FirstDisplayedScrollingRowIndex
                    = dgvPreviewTemplate.FirstDisplayedScrollingRowIndex - 1;
                }
                else if (Control.MousePosition.Y <= clientPoint.Y + dgvPreviewTemplate.Size.Height && Control.MousePosition.Y >= clientPoint.Y + dgvPreviewTemplate.Size.Height - 20)
                {
                    dgvPreviewTemplate.FirstDisplayedScrollingRowIndex
                    = dgvPreviewTemplate.FirstDisplayedScrollingRowIndex + 1;
                }
            }
        }

        private void dgvPreviewTemplate_DragDrop(object sender, DragEventArgs e)
        {
            // DragEventArgs gives screen coordinates, so they are converted before the hit test.
            Point clientPoint = dgvPreviewTemplate.PointToClient(new Point(e.X, e.Y));

            rowIndexOfItemUnderMouseToDrop = dgvPreviewTemplate.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
            if (rowIndexOfItemUnderMouseToDrop <= -1)
            {
                return;
            }

            Modele.Regroupement groupSric = lstRegroupements[rowIndexOfItemUnderMouseToDrop];

            // Accounts dropped on a drop-bar row form a new group.
            if (e.Effect == DragDropEffects.All &&
                groupSric.TypeRegroupement == Modele.Regroupement.Type.deposezIci)
            {
                List<CompteGL> lstCompte = (List<CompteGL>)e.Data.GetData(typeof(List<CompteGL>));

                if (lstCompte == null)
                {
                    return;
                }

                NouveauGroupe(lstCompte);

                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
            else if (e.Effect == DragDropEffects.All &&
                groupSric.TypeRegroupement != Modele.Regroupement.Type.grandTotal &&
                groupSric.TypeRegroupement != Modele.Regroupement.Type.total &&
                groupSric.TypeRegroupement != Modele.Regroupement.Type.deposezIci)
            {
                List<CompteGL> lstCompte = (List<CompteGL>)e.Data.GetData(typeof(List<CompteGL>));

                if (lstCompte == null)
                {
                    return;
                }

                Modele.Regroupement n_group = lstRegroupements.Find(r => r.IdRegroupement == groupSric.IdRegroupement && r.TypeRegroupement == Modele.Regroupement.Type.titre);
                if (n_group == null)
                {
                    return;
                }

                if (n_group.LstComptes == null)
                {
                    n_group.LstComptes = new List<CompteGL>();
                }

                // Two checks apply: the dropped accounts and the group's existing accounts must
                // share one category, and that category must be the group's own. Two depenses
                // accounts dropped on a revenus title pass the first check and fail the second.
                if (!ValidationCategorie(n_group.LstComptes, lstCompte))
                {
                    return;
                }

                if (lstCompte.Count(c => c.CategorieDuCompte != n_group.Categorie) > 0)
                {
                    string msg;

                    if (Langue.IsAnglais())
                    {
                        msg = $"Can not add the selected accounts. All accounts in a group must be in the same account category. Possible category {CompteGL.CategorieToString(n_group.Categorie.Value)}";
                    }
                    else
                    {
                        msg = $"Impossible d'ajouter les comptes sélectionnés. Tous les comptes d'un regroupement doivent être de la même catégorie de compte. Catégorie possible {CompteGL.CategorieToString(n_group.Categorie.Value)}";
                    }

                    MessageBox.Show(msg, "Attention");
                    return;
                }

                n_group.LstComptes.AddRange(lstCompte);
                // The added accounts go at the end and the whole group is renumbered. The preview
                // is rebuilt before the account reload.
                ResequencerCompte(n_group.LstComptes);
                RemplirTblPreview();
                RemplirTblCompteDisponible(true);

                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
            else if (e.Effect == DragDropEffects.Move &&
                     groupSric.TypeRegroupement == Modele.Regroupement.Type.deposezIci)
            {
                Modele.Regroupement aBouger = (Modele.Regroupement)e.Data.GetData(typeof(Modele.Regroupement));

                if (aBouger == null)
                {
                    return;
                }

                if (aBouger.TypeRegroupement != Modele.Regroupement.Type.compteGl)
                {
                    return;
                }

                Modele.Regroupement lastGroup = lstRegroupements.Find(r => r.IdRegroupement == aBouger.IdRegroupement && r.TypeRegroupement == Modele.Regroupement.Type.titre);
                CompteGL compte = lastGroup.LstComptes.Find(c => c.IdCompteGL == aBouger.IdCompte);

                lastGroup.LstComptes.Remove(compte);
                List<CompteGL> lstCompte = new List<CompteGL>();
                lstCompte.Add(compte);

                NouveauGroupe(lstCompte);

                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
            else if (e.Effect == DragDropEffects.Move)
            {
                Modele.Regroupement aBouger = (Modele.Regroupement)e.Data.GetData(typeof(Modele.Regroupement));

                // The grand total is never moved, and nothing can be dropped on it.
                if (aBouger == null || (aBouger.TypeRegroupement == Modele.Regroupement.Type.grandTotal || groupSric.TypeRegroupement == Modele.Regroupement.Type.grandTotal) ||
                    aBouger.TypeRegroupement == Modele.Regroupement.Type.deposezIci)
                {
                    return;
                }

                // On bilan the category totals are fixed, so they cannot be moved and nothing can
                // be dropped on them.
                if (rapportEnCours == Modele.Type.bilan && (aBouger.TypeRegroupement == Modele.Regroupement.Type.total || groupSric.TypeRegroupement == Modele.Regroupement.Type.total))
                {
                    return;
                }

                // Reorders accounts within one group. The dragged account is removed, then
                // inserted at the target's new index, which places it before the target. With A,
                // B, C, D, dragging D onto B gives A, D, B, C; dragging A onto C gives B, A, C, D.
                if ((aBouger.TypeRegroupement == Modele.Regroupement.Type.compteGl && groupSric.TypeRegroupement == Modele.Regroupement.Type.compteGl) && aBouger.IdRegroupement == groupSric.IdRegroupement)
                {
                    Modele.Regroupement n_group = lstRegroupements.Find(g => g.IdRegroupement == aBouger.IdRegroupement && g.TypeRegroupement == Modele.Regroupement.Type.titre);

                    if (n_group.LstComptes != null && n_group.LstComptes.Count <= 1)
                    {
                        return;
                    }

                    CompteGL compte1 = n_group.LstComptes.Find(c => c.IdCompteGL == aBouger.IdCompte);
                    CompteGL compte2 = n_group.LstComptes.Find(c => c.IdCompteGL == groupSric.IdCompte);

                    if (compte1 == compte2)
                    {
                        return;
                    }

                    n_group.LstComptes.Remove(compte1);
                    n_group.LstComptes.Insert(n_group.LstComptes.IndexOf(compte2), compte1);
                    ResequencerCompte(n_group.LstComptes);
                    isModify = true;
                    qitmEnregistrer.Enabled = true;
                }
                else if ((aBouger.TypeRegroupement == Modele.Regroupement.Type.compteGl || aBouger.TypeRegroupement == Modele.Regroupement.Type.beneficePerteNet) &&
                      groupSric.TypeRegroupement != Modele.Regroupement.Type.grandTotal &&
                      groupSric.TypeRegroupement != Modele.Regroupement.Type.total)
                {
                    Modele.Regroupement lastGroup = lstRegroupements.Find(r => r.IdRegroupement == aBouger.IdRegroupement && r.TypeRegroupement == Modele.Regroupement.Type.titre);
                    Modele.Regroupement n_group = lstRegroupements.Find(r => r.IdRegroupement == groupSric.IdRegroupement && r.TypeRegroupement == Modele.Regroupement.Type.titre);

                    if (n_group == null)
                    {
                        return;
                    }

                    if (n_group.LstComptes == null)
                    {
                        n_group.LstComptes = new List<CompteGL>();
                    }

                    if (aBouger.TypeRegroupement == Modele.Regroupement.Type.compteGl)
                    {
                        // The source group's whole account list is checked against the target
                        // group, then each of its accounts must match the target's category. Only
                        // the dragged account moves.
                        if (!ValidationCategorie(lastGroup.LstComptes, n_group.LstComptes))
                        {
                            return;
                        }

                        if (lastGroup.LstComptes.Count(c => c.CategorieDuCompte != n_group.Categorie) > 0)
                        {
                            string msg;

                            if (Langue.IsAnglais())
                            {
                                msg = $"Can not add the selected accounts. All accounts in a group must be in the same account category. Possible category {CompteGL.CategorieToString(n_group.Categorie.Value)}";
                            }
                            else
                            {
                                msg = $"Impossible d'ajouter les comptes sélectionnés. Tous les comptes d'un regroupement doivent être de la même catégorie de compte. Catégorie possible {CompteGL.CategorieToString(n_group.Categorie.Value)}";
                            }

                            MessageBox.Show(msg, "Attention");
                            return;
                        }

                        CompteGL compte = lastGroup.LstComptes.Find(c => c.IdCompteGL == aBouger.IdCompte);
                        lastGroup.LstComptes.Remove(compte);

                        n_group.LstComptes.Add(compte);
                        ResequencerCompte(lastGroup.LstComptes);
                        ResequencerCompte(n_group.LstComptes);
                    }
                    else if (aBouger.TypeRegroupement == Modele.Regroupement.Type.beneficePerteNet)
                    {
                        // The net-result row may join only a group with its own category. It
                        // attaches by taking the title's id and order.
                        if (n_group.Categorie != aBouger.Categorie)
                        {
                            string msg;

                            if (Langue.IsAnglais())
                            {
                                msg = $"Can not add the selected accounts. All accounts in a group must be in the same account category. Possible category {CompteGL.CategorieToString(n_group.Categorie.Value)}";
                            }
                            else
                            {
                                msg = $"Impossible d'ajouter les comptes sélectionnés. Tous les comptes d'un regroupement doivent être de la même catégorie de compte. Catégorie possible {CompteGL.CategorieToString(n_group.Categorie.Value)}";
                            }

                            MessageBox.Show(msg, "Attention");
                            return;
                        }

                        aBouger.IdRegroupement = n_group.IdRegroupement;
                        aBouger.Ordre = n_group.Ordre;
                    }

                    isModify = true;
                    qitmEnregistrer.Enabled = true;
                }
                else
                {

                    // Group rows can be reordered freely on etatDesResultats. On bilan a row may
                    // only move among rows of its own category.
                    if (rapportEnCours == Modele.Type.bilan && aBouger.Categorie != groupSric.Categorie)
                    {
                        string msg;

                        if (Langue.IsAnglais())
                        {
                            msg = $"The presentation of the balance sheet must follow the following order: 1. Assets, 2. Liabilities, 3. Capital and can not be modified";
                        }
                        else
                        {
                            msg = $"La présentation du bilan doit suivre l'ordre suivant : 1. Actif, 2. Passif, 3. Capitaux et ne peut pas être modifiée";
                        }

                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    // Insert uses the target's index from before the removal. Moving down places
                    // the row after the target ([a0, a1, a2, a3, a4], a1 onto a4, gives [a0, a2,
                    // a3, a4, a1]); moving up places it before the target.
                    lstRegroupements.Remove(aBouger);
                    lstRegroupements.Insert(rowIndexOfItemUnderMouseToDrop, aBouger);
                    // Resequencer turns the new positions into Ordre values, so the sort in
                    // RemplirTblPreview keeps them.
                    Resequencer();

                    Modele.Regroupement n_group = lstRegroupements.Find(c => c.IdRegroupement == groupSric.IdRegroupement && c.TypeRegroupement == Modele.Regroupement.Type.titre);
                    int index = lstRegroupements.IndexOf(n_group);

                    // This index comes from the list before RemplirTblPreview resorts it.
                    // RemplirTblPreview then reselects whatever row holds that index afterwards.
                    if (index >= 0 && index < lstRegroupements.Count)
                        dgvPreviewTemplate.CurrentCell = dgvPreviewTemplate.Rows[index].Cells[0];

                    isModify = true;
                    qitmEnregistrer.Enabled = true;
                }
                // Every Move drop ends here with a rebuild, including the reorder branch that does
                // not refresh by itself.
                RemplirTblPreview();
            }
        }

        /// <summary>
        /// Only description edits are kept. A blank entry is ignored, and since CellValueNeeded
        /// reads Nom again, the cell shows the old name.
        /// </summary>
        private void dgvPreviewTemplate_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstRegroupements.Count)
            {
                return;
            }

            Modele.Regroupement group = lstRegroupements[e.RowIndex];

            switch (dgvPreviewTemplate.Columns[e.ColumnIndex].Name)
            {
                case "ColDescriptionRegroupement":
                    if (e.Value == null || string.IsNullOrWhiteSpace((string)e.Value))
                    {
                        return;
                    }

                    group.Nom = (string)e.Value;

                    // Same 255-character limit as the template name box. A 300-character name
                    // keeps its first 255 characters after the message.
                    if (group.Nom.Length > 255)
                    {
                        string msg;

                        if (Langue.IsAnglais())
                        {
                            msg = $"Group name can not exceed 255 characters";
                        }
                        else
                        {
                            msg = $"Le nom du groupe ne peut pas dépasser 255 caractères";
                        }

                        MessageBox.Show(msg, "Attention");
                        group.Nom = group.Nom.Substring(0, 255);
                    }

                    // The first name typed into a new group also renames its total to "Total
                    // <name>". The flag is then cleared, so later renames of the title leave the
                    // total alone.
                    if (group.NouveauGroupe)
                    {
                        Modele.Regroupement n_group = lstRegroupements.Find(g => g.IdRegroupement == group.IdRegroupement && g.TypeRegroupement == Modele.Regroupement.Type.totalRegroupement);
                        if (n_group != null)
                        {
                            n_group.Nom = $"Total {group.Nom}";
                        }

                        group.NouveauGroupe = false;
                        // Redraws the grid so the renamed total row shows.
                        dgvPreviewTemplate.Refresh();
                    }

                    isModify = true;
                    qitmEnregistrer.Enabled = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Styles each preview row by type: totals, account and net-result rows get a 35 px indent
        /// on the description; titles are bold; the grand total and drop bars get coloured
        /// backgrounds. Selection colours equal the normal colours, so selecting those rows does
        /// not change their look.
        /// </summary>
        private void dgvPreviewTemplate_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstRegroupements.Count)
            {
                return;
            }

            switch (lstRegroupements[e.RowIndex].TypeRegroupement)
            {
                case Modele.Regroupement.Type.total:
                case Modele.Regroupement.Type.totalRegroupement:
                    if (dgvPreviewTemplate.Columns[e.ColumnIndex].Name == "ColDescriptionRegroupement")
                        e.CellStyle.Padding = new Padding(35, 0, 0, 0);
                    break;
                case Modele.Regroupement.Type.titre:
                    if (dgvPreviewTemplate.Columns[e.ColumnIndex].Name == "ColDescriptionRegroupement")
                        e.CellStyle.Font = bfont;
                    break;
                case Modele.Regroupement.Type.grandTotal:
                    if (dgvPreviewTemplate.Columns[e.ColumnIndex].Name == "ColDescriptionRegroupement")
                    {
                        e.CellStyle.Padding = new Padding(35, 0, 0, 0);
                    }
                    e.CellStyle.Font = bfont;
                    e.CellStyle.BackColor = Color.FromArgb(22, 165, 220);
                    e.CellStyle.SelectionBackColor = Color.FromArgb(22, 165, 220);
                    e.CellStyle.ForeColor = Color.White;
                    e.CellStyle.SelectionForeColor = Color.White;
                    break;
                case Modele.Regroupement.Type.compteGl:
                case Modele.Regroupement.Type.beneficePerteNet:
                    e.CellStyle.Font = mFont;
                    if (dgvPreviewTemplate.Columns[e.ColumnIndex].Name == "ColDescriptionRegroupement")
                        e.CellStyle.Padding = new Padding(35, 0, 0, 0);
                    break;
                case Modele.Regroupement.Type.deposezIci:
                    e.CellStyle.Font = bfont;
                    e.CellStyle.BackColor = SystemColors.ControlDarkDark;
                    e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                    e.CellStyle.ForeColor = Color.White;
                    e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    break;
                default:
                    break;
            }
        }

        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // With pending changes, answering No discards them. Answering Yes with a failed save
            // keeps the screen as it is.
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                {
                    msg = $"Some changes have been made to the current template (# {(modeleEnCours != null ? modeleEnCours.IdModele.ToString() : txtNumeroModele.Text.Trim())}). Do you want to save?";
                }
                else
                {
                    msg = $"Certaines modifications ont été apporté au modèle en cours (# {(modeleEnCours != null ? modeleEnCours.IdModele.ToString() : txtNumeroModele.Text.Trim())}). Désirez-vous enregistrer?";
                }

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                    {
                        return;
                    }
                }
            }

            ViderEcran();
        }

        private void txtNomModele_TextChanged(object sender, EventArgs e)
        {
            // Any change to the name, including changes made in code by loading or by ViderEcran,
            // marks the template modified. Those callers clear isModify afterwards.
            txtNomModele.BackColor = SystemColors.Window;

            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Enregistrer();
        }

        private void txtNumeroModele_Validating(object sender, CancelEventArgs e)
        {
            // Setting Text in code clears Modified, so only user typing or
            // btnRechercherModele_Click starts a load. Leaving the box unchanged loads nothing.
            if (!txtNumeroModele.Modified)
            {
                return;
            }

            txtNumeroModele.Modified = false;
            // The requested number is read before the save prompt or ViderEcran can reset the box.
            string numeroDemande = txtNumeroModele.Text.Trim();

            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                {
                    msg = $"Some changes have been made to the current template (# {(modeleEnCours != null ? modeleEnCours.IdModele.ToString() : txtNumeroModele.Text.Trim())}). Do you want to save?";
                }
                else
                {
                    msg = $"Certaines modifications ont été apporté au modèle en cours (# {(modeleEnCours != null ? modeleEnCours.IdModele.ToString() : txtNumeroModele.Text.Trim())}). Désirez-vous enregistrer?";
                }

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                    {
                        return;
                    }
                }
            }

            // A blank box loads nothing and leaves the screen as it is.
            if (string.IsNullOrWhiteSpace(numeroDemande))
            {
                return;
            }

            int idModele;
            // A failed parse leaves 0 as the requested id.
            int.TryParse(numeroDemande, out idModele);
            // The screen is reset to the default layout first, so a failed lookup leaves a clean
            // screen.
            ViderEcran();
            modeleEnCours = Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.GetModele(idModele);

            // A template of another report type counts as not found.
            if (modeleEnCours != null && modeleEnCours.TypeRapports == rapportEnCours)
            {
                txtNumeroModele.Text = modeleEnCours.IdModele.ToString();
                txtNomModele.Text = modeleEnCours.Nom;
                lstRegroupements = Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.GetLstGroupes(modeleEnCours.IdModele);
                foreach (Modele.Regroupement group in lstRegroupements)
                {
                    if (group.TypeRegroupement == Modele.Regroupement.Type.totalRegroupement)
                    {
                        // Each group total is linked again to the title with the same Ordre, by
                        // taking that title's id, rather than by its stored id.
                        Modele.Regroupement n_group = lstRegroupements.Find(r => r.Ordre == group.Ordre && r.TypeRegroupement == Modele.Regroupement.Type.titre);
                        if (n_group != null)
                        {
                            group.IdRegroupement = n_group.IdRegroupement;
                        }
                    }

                    if (group.TypeRegroupement != Modele.Regroupement.Type.titre)
                    {
                        continue;
                    }

                    group.LstComptes = Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.GetLstCompteGL(group.IdRegroupement);
                }

                // The preview is rebuilt first, then the account reload removes the accounts the
                // loaded groups hold.
                RemplirTblPreview();
                RemplirTblCompteDisponible(true);

                // The Text assignments above fired TextChanged and set isModify; clearing it here
                // marks the loaded template as saved.
                isModify = false;
                qitmEnregistrer.Enabled = false;
                qitmSupprimer.Enabled = true;
                return;
            }

            // This second clear also resets modeleEnCours, which GetModele may have set to a
            // template of another type. The box is then coloured and selected for a new entry.
            ViderEcran();
            txtNumeroModele.BackColor = Util.GetCouleurTextbox;
            txtNumeroModele.Focus();
            txtNumeroModele.SelectAll();
        }

        private void txtNumeroModele_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace are accepted while typing. Pasted
            // text does not pass through this handler, which is why Validating uses TryParse.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtNumeroModele_TextChanged(object sender, EventArgs e)
        {
            txtNumeroModele.BackColor = SystemColors.Window;
        }

        private void frmModeleRapportFinancier_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                {
                    msg = $"Some changes have been made to the current template (# {(modeleEnCours != null ? modeleEnCours.IdModele.ToString() : txtNumeroModele.Text.Trim())}). Do you want to save?";
                }
                else
                {
                    msg = $"Certaines modifications ont été apporté au modèle en cours (# {(modeleEnCours != null ? modeleEnCours.IdModele.ToString() : txtNumeroModele.Text.Trim())}). Désirez-vous enregistrer?";
                }

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // A failed save cancels the close. Answering No closes the form without
                    // saving.
                    if (!Enregistrer())
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Delete takes the current template's id, else the number in the box; after deleting, the
        /// pending-change flag is cleared so the clear-screen step doesn't offer to save.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            int idModele = Convert.ToInt32(string.IsNullOrWhiteSpace(txtNumeroModele.Text) ? 0.ToString() : txtNumeroModele.Text.Trim());
            if (modeleEnCours != null)
            {
                idModele = modeleEnCours.IdModele;
            }
            Modele modele = Entites.Singleton.GetInstance.GetDatabase.GetModeleRapport.GetModele(idModele);

            if (modele == null)
            {
                return;
            }

            string msg;
            if (Langue.IsAnglais())
            {
                msg = $"Do you want to delete the template {modele.Nom} ?";
            }
            else
            {
                msg = $"Désirez-vous supprimer le modèle {modele.Nom} ?";
            }

            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }

            modele.Delete();

            isModify = false;
            qitmEnregistrer.Enabled = false;

            // Calls the clear-screen handler directly; it never reads its arguments. With isModify
            // now false it clears without asking.
            qitmViderEcran_MenuItemActivated(null, null);
        }

        private void btnRechercherModele_Click(object sender, EventArgs e)
        {
            // A null ModeleSelectionne after the dialog closes leaves the screen unchanged.
            frmRechercheModeleRapport recherche = new frmRechercheModeleRapport(rapportEnCours);
            recherche.ShowDialog();
            if (recherche.ModeleSelectionne == null)
            {
                return;
            }

            txtNumeroModele.Text = recherche.ModeleSelectionne.IdModele.ToString();
            // Setting Text cleared Modified, so it is set again for the Validating check. The
            // handler is called directly with nulls because it never reads its arguments.
            txtNumeroModele.Modified = true;
            txtNumeroModele_Validating(null, null);
        }

        private void chkCacherCompteGl_CheckedChanged(object sender, EventArgs e)
        {
            // Hiding only stops the account rows from being generated. The groups keep their
            // accounts, and saving is not affected.
            RemplirTblPreview();
        }

        private void lblDeposezIci_DragOver(object sender, DragEventArgs e)
        {
            // The label above the preview acts as a permanent drop bar and accepts any effect the
            // source allows.
            e.Effect = e.AllowedEffect;
        }

        private void lblDeposezIci_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.All)
            {
                List<CompteGL> lstCompte = (List<CompteGL>)e.Data.GetData(typeof(List<CompteGL>));

                // An empty or missing account list creates nothing.
                if (lstCompte == null || lstCompte.Count == 0)
                {
                    return;
                }

                NouveauGroupe(lstCompte);

                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
            else if (e.Effect == DragDropEffects.Move)
            {
                // A preview row dropped here is taken only if it is an account row or the
                // net-result row. Titles and totals are ignored.
                Modele.Regroupement aBouger = (Modele.Regroupement)e.Data.GetData(typeof(Modele.Regroupement));

                if (aBouger == null)
                {
                    return;
                }

                if (aBouger.TypeRegroupement != Modele.Regroupement.Type.compteGl && aBouger.TypeRegroupement != Modele.Regroupement.Type.beneficePerteNet)
                {
                    return;
                }

                List<CompteGL> lstCompte = new List<CompteGL>();
                if (aBouger.TypeRegroupement == Modele.Regroupement.Type.beneficePerteNet)
                {
                    // The net-result row gets a new empty capitaux group and attaches to it. The
                    // overload does not refresh, so RemplirTblPreview must run before IndexOf
                    // finds the title's row to open for naming.
                    Modele.Regroupement nv_group = NouveauGroupe(CompteGL.Categorie.capitaux);
                    aBouger.IdRegroupement = nv_group.IdRegroupement;
                    aBouger.Ordre = nv_group.Ordre;

                    RemplirTblPreview();

                    int index_n_group = lstRegroupements.IndexOf(nv_group);
                    dgvPreviewTemplate.CurrentCell = dgvPreviewTemplate.Rows[index_n_group].Cells["ColDescriptionRegroupement"];
                    dgvPreviewTemplate.BeginEdit(true);
                }
                else
                {
                    Modele.Regroupement lastGroup = lstRegroupements.Find(r => r.IdRegroupement == aBouger.IdRegroupement && r.TypeRegroupement == Modele.Regroupement.Type.titre);
                    CompteGL compte = lastGroup.LstComptes.Find(c => c.IdCompteGL == aBouger.IdCompte);

                    // The account leaves its old group, which is not renumbered here.
                    // NouveauGroupe then builds a group from it and refreshes both grids.
                    lastGroup.LstComptes.Remove(compte);
                    lstCompte.Add(compte);

                    NouveauGroupe(lstCompte);
                }

                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
        }
    }
}
