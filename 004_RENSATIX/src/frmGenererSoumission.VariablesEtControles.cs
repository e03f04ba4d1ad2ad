using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmGenererSoumission : QRibbonForm
    {
        #region Variables
#if false // déjà déclaré dans frmGenererSoumission.cs
        /// <summary>
        /// Liste des projets: matériaux;
        /// </summary>
        private List<Entites.Projet> lstProjetsMateriaux;
        /// <summary>
        /// La transaction en cours.
        /// </summary>
        private Entites.Transaction transactionEnCours;
        private List<Entites.Mesure> lstMesureTotal;
#endif
        #endregion
        #region Initilisations
#if false // déjà déclaré dans frmGenererSoumission.cs
        private CustomCtrl.CustomDataGridView dgvGroupes;
        private TabPageAdv tabMateriau;
        private DataGridViewTextBoxColumn ColProduit;
        private DataGridViewTextBoxColumn ColDescription2;
        private DataGridViewTextBoxColumn ColQuantite;
        private DataGridViewComboBoxColumn ColUnite;
        private DataGridViewTextBoxColumn ColLogement;
        private DataGridViewTextBoxColumn ColCoutMat;
        private DataGridViewTextBoxColumn ColMajMat;
        private DataGridViewTextBoxColumn ColPrixMat;
        private DataGridViewTextBoxColumn ColTotal2;
        private DataGridViewTextBoxColumn ColExpedieMat;
        private DataGridViewImageColumn ColAjoutNoteMat;
        private DataGridViewImageColumn ColSupprimer;
#endif
        #endregion
        #region Dgv Groupe
        /// <summary>
        /// Supplies cell values on demand for the grid, so the values shown always come from
        /// lstProjetsMateriaux. Some columns also write derived values back into the row: product
        /// number, unit code, markup and total. Painting the grid therefore changes the underlying
        /// rows.
        /// </summary>
        private void dgvGroupes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Guards against rows the grid asks for outside the list, such as the new-row
            // placeholder.
            if (e.RowIndex > -1 && e.RowIndex < lstProjetsMateriaux.Count)
            {
                //Récupère l'information pour la ligne.
                var projet = lstProjetsMateriaux[e.RowIndex];

                switch (dgvGroupes.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColProduit):
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                        {
                            // The product number is loaded from the database once, and only when
                            // it is missing. It is then cached on the row, so later paints skip
                            // the query.
                            if (projet.IdProduit > 0 && string.IsNullOrWhiteSpace(projet.NumeroProduit))
                            {
                                projet.NumeroProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(projet.IdProduit).numero;
                            }

                            e.Value = projet.NumeroProduit;
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.groupe)
                        {
                            e.Value = projet.NomGroupe;
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && projet.EstNote == false)
                        {
                            // A total row that carries a group name is a group subtotal and shows
                            // that name. Otherwise it shows the product number, like a product
                            // line.
                            if (!string.IsNullOrWhiteSpace(projet.NomGroupe))
                            {
                                e.Value = projet.NomGroupe;
                            }
                            else
                            {
                                if (projet.IdProduit > 0 && string.IsNullOrWhiteSpace(projet.NumeroProduit))
                                {
                                    projet.NumeroProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(projet.IdProduit).numero;
                                }

                                e.Value = projet.NumeroProduit;
                            }
                        }
                        break;
                    case nameof(ColDescription2):
                        // The description is shown for products, notes and non-group totals. Group
                        // rows show their name in the product column instead.
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits || projet.TypeDeLigne == Entites.Projet.TypeLigne.note || (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe)))
                        {
                            e.Value = projet.Description;
                        }
                        break;
                    case nameof(ColQuantite):
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                        {
                            e.Value = Methodes.DecimalToString(projet.Quantite);
                        }
                        break;
                    case nameof(ColUnite):
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                        {
                            // Both language branches read the same Code. The cell value is the
                            // unit id, which the combo column maps to its display text.
                            if (!Langue.IsAnglais())
                                projet.Code = lstMesureTotal.Find(m => m.Id == projet.IdUnite).Code;
                            else
                                projet.Code = lstMesureTotal.Find(m => m.Id == projet.IdUnite).Code;
                            e.Value = projet.IdUnite;
                        }
                        break;
                    case nameof(ColLogement):
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits || (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe)))
                        {
                            if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total)
                            {
                                // A total with a fixed display value, or a total that is a note,
                                // leaves the units count empty.
                                if (projet.TotalAffichage.HasValue || projet.EstNote)
                                {
                                    e.Value = "";
                                }
                                else
                                {
                                    e.Value = projet.NbrLogement;
                                }
                            }
                            else
                            {
                                e.Value = projet.NbrLogement;
                            }
                        }
                        break;
                    case nameof(ColCoutMat):
                        // Same rule as for markup: the cost is hidden for catalogue products
                        // unless the user has the VoirCoutProduits permission.
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits && (Auth.Usager.Permissions.VoirCoutProduits || !(projet.IdProduit > 0)))
                        {
                            e.Value = projet.Cout.ToString("C");
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe) && !projet.EstNote && !projet.TotalAffichage.HasValue && ((Auth.Usager.Permissions.VoirCoutProduits || !(projet.IdProduit > 0))))
                        {
                            e.Value = projet.Cout.ToString("C");
                        }
                        break;
                    case nameof(ColPrixMat):
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                        {
                            e.Value = projet.Prix.ToString("C");
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe) && !projet.EstNote && !projet.TotalAffichage.HasValue)
                        {
                            e.Value = projet.Prix.ToString("C");
                        }
                        break;
                    case nameof(ColMajMat):
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                        {
                            var marge = projet.Prix - projet.Cout;
                            // When the cost is zero the markup defaults to 1 (100 %), which avoids
                            // a division by zero. Any price over a zero cost therefore shows 100
                            // %.
                            var pourcentage = 1m;
                            if (projet.Cout != 0)
                                pourcentage = marge / projet.Cout;

                            // The markup is stored on the row every time the cell is painted, even
                            // when the user cannot see costs. The stored value therefore stays
                            // current even where the cell is blank. For example, a cost of 80 and
                            // a price of 100 gives (100-80)/80 = 0.25, shown as 25.00 %.
                            projet.Majoration = pourcentage;

                            // Cost-derived values are shown only to users allowed to see product
                            // costs. Free lines without a product (IdProduit <= 0) are always
                            // shown, because their cost was typed in by the user.
                            if ((Auth.Usager.Permissions.VoirCoutProduits || !(projet.IdProduit > 0)))
                                e.Value = string.Format("{0:P2}", pourcentage);
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe) && !projet.EstNote && !projet.TotalAffichage.HasValue)
                        {
                            var marge = projet.Prix - projet.Cout;
                            var pourcentage = 1m;
                            if (projet.Cout != 0)
                                pourcentage = marge / projet.Cout;

                            projet.Majoration = pourcentage;
                            if ((Auth.Usager.Permissions.VoirCoutProduits || !(projet.IdProduit > 0)))
                                e.Value = string.Format("{0:P2}", pourcentage);
                        }
                        break;
                    case nameof(ColTotal2):
                        // Find returns null when IdUnite has no match in lstMesureTotal; the unit
                        // code is then null and no unit text follows the value.
                        var unite = lstMesureTotal.Find(m => m.Id == projet.IdUnite)?.Code;
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits)
                        {
                            // The line total is quantity times units count. For example, 2.5 per
                            // unit over 12 units gives 30, followed by the unit code.
                            projet.Total = projet.Quantite * projet.NbrLogement;
                            e.Value = Methodes.DecimalToString(projet.Total) + " " + unite;
                        }
                        else if (projet.TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(projet.NomGroupe))
                        {
                            // A fixed TotalAffichage takes precedence over the computed total. On
                            // a note row the cell is left empty.
                            if (projet.TotalAffichage.HasValue)
                            {
                                if (!projet.EstNote)
                                    e.Value = Methodes.DecimalToString(projet.TotalAffichage.Value) + " " + unite;
                            }
                            else
                            {
                                // A total row without a group name and without a fixed
                                // TotalAffichage is recomputed from the matching lines on every
                                // paint. Its result is written back to projet.Total.
                                projet.Total = getTotalByDescription(projet.Description, projet.IdProduit, tabMateriau, projet.TypeDeLigne, projet.Cout, projet.Prix, projet.EstUnique);
                                e.Value = Methodes.DecimalToString(projet.Total) + " " + unite;
                            }
                        }
                        break;
                    case nameof(ColSupprimer):
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits || projet.TypeDeLigne == Entites.Projet.TypeLigne.groupe)
                        {
                            // The delete icon is shown on group rows, and on product lines only
                            // when they belong to a group (IdGroupe > 0).
                            if (projet.IdGroupe > 0 || projet.TypeDeLigne != 0)
                                e.Value = RENSATIX.Properties.Resources.supprimer;
                        }
                        break;
                    case nameof(ColAjoutNoteMat):
                        // The add-note icon appears only while the product line has no note yet.
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits && string.IsNullOrWhiteSpace(projet.Note))
                        {
                            e.Value = RENSATIX.Properties.Resources.note_add;
                        }
                        break;
                    case nameof(ColExpedieMat):
                        //si soumission il ne faut pas montrer la qte déjà expédié.
                        if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission)
                            return;
                        // The shipped quantity only applies to product lines that are already
                        // saved on the transaction (IdLigneTransaction > 0) and that refer to a
                        // catalogue product.
                        if (projet.TypeDeLigne == Entites.Projet.TypeLigne.produits && projet.IdLigneTransaction > 0 && projet.IdProduit > 0)
                        {
                            var unit = lstMesureTotal.Find(m => m.Id == projet.IdUnite).Code;
                            // A missing shipped quantity is set to zero on the row. A zero
                            // quantity is shown as an empty cell rather than "0".
                            if (projet.QteExpedie == null)
                            {
                                projet.QteExpedie = new decimal();
                                e.Value = projet.QteExpedie.Value == 0 ? "" : Methodes.DecimalToString(projet.QteExpedie.Value) + " " + unit;
                            }
                            else
                                e.Value = projet.QteExpedie.Value == 0 ? "" : Methodes.DecimalToString(projet.QteExpedie.Value) + " " + unit;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
    }
}
