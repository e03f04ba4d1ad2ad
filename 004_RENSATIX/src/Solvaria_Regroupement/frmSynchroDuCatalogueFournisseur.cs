/*
 * Shows a checklist of catalogue fields that a supplier-catalogue synchronisation may update, and
 * returns the checked ones. The constructor stores the update type and supplier type, applies
 * English labels if needed, and then fills the list from a DataTable. The rows offered depend on
 * the update type and, for modifications, on the supplier and the client's grouping. Confirmer
 * converts the checked rows back to ListeInventaire values in LstChampAMettreAJour and closes the
 * form; Fermer closes without setting it.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur;
using RENSATIX.Entites;
using System;
using System.Data;
using System.Windows.Forms;
using static RENSATIX.Entites.Usager.RapportColonne;
using static RENSATIX.Solvaria_Regroupement.InventaireUpdate;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmSynchroDuCatalogueFournisseur : QRibbonForm
    {
        /// <summary>
        /// Chooses which row set Chargement builds: modification, nouveau or retrait.
        /// </summary>
        private TypeUpdate typeUpdate;
        /// <summary>
        /// Stays null when the form is closed through Fermer. Only Confirmer assigns it, possibly
        /// with an empty list, so a caller can tell cancel apart from confirm.
        /// </summary>
        public System.Collections.Generic.List<ListeInventaire> LstChampAMettreAJour;
        /// <summary>
        /// Used only in modification mode to leave out price, cup and style rows for some
        /// suppliers.
        /// </summary>
        private FournisseurType typefournisseur;
        public frmSynchroDuCatalogueFournisseur(TypeUpdate type, FournisseurType typefourn)
        {
            InitializeComponent();
            typeUpdate = type;
            typefournisseur = typefourn;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// The French texts set in the designer stay as they are; only English replaces them.
        /// </summary>
        public void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                qitmFermer.Title = "Close";
                qitmConfirmer.Title = "Confirm";
                Text = "Fields to update";
                label1.Text = "Please select the fields you want to update in the current update. Note that only products that are currently visible will be affected.";
            }
        }

        /// <summary>
        /// The ID column is typed string, so each enum value is stored as the text of its int.
        /// Update types other than the three handled give an empty list.
        /// </summary>
        public void Chargement()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            if(typeUpdate == TypeUpdate.modification)
            {
                dt.Rows.Add((int)ListeInventaire.descriptionfr, ListeInventaireToString(ListeInventaire.descriptionfr));
                dt.Rows.Add((int)ListeInventaire.descriptionan, ListeInventaireToString(ListeInventaire.descriptionan));
                // tapisbeaver suppliers get neither price row, retail or MSRP.
                if (typefournisseur != FournisseurType.tapisbeaver)
                {
                    // Purchasing members of the solvaria grouping get no retail price row, only the
                    // MSRP.
                    if (Singleton.GetInstance.RegroupementDuClient != ControleRensatix.Regroupement.solvariaMembreAcheteur)
                    {
                        dt.Rows.Add((int)ListeInventaire.prixUnitaire, Langue.IsAnglais() ? "Retail price" : "Prix de détail");
                    }
                    dt.Rows.Add((int)ListeInventaire.pdsf, Langue.IsAnglais() ? "MSRP" : "PDSF");
                }
                // ipceramique suppliers get no cup row, and no style row either, below.
                if(typefournisseur != FournisseurType.ipceramique) dt.Rows.Add((int)ListeInventaire.cup, ListeInventaireToString(ListeInventaire.cup));
                dt.Rows.Add((int)ListeInventaire.couleur, ListeInventaireToString(ListeInventaire.couleur));
                dt.Rows.Add((int)ListeInventaire.collection, ListeInventaireToString(ListeInventaire.collection));
                if (typefournisseur != FournisseurType.ipceramique) dt.Rows.Add((int)ListeInventaire.style, ListeInventaireToString(ListeInventaire.style));
                dt.Rows.Add((int)ListeInventaire.largeur, ListeInventaireToString(ListeInventaire.largeur));
                dt.Rows.Add((int)ListeInventaire.longueur, ListeInventaireToString(ListeInventaire.longueur));
                dt.Rows.Add((int)ListeInventaire.epaisseur, ListeInventaireToString(ListeInventaire.epaisseur));
                dt.Rows.Add((int)ListeInventaire.nbreUniteParEmballage, ListeInventaireToString(ListeInventaire.nbreUniteParEmballage));
                // Uses its own label instead of ListeInventaireToString, as the two price rows do.
                dt.Rows.Add((int)ListeInventaire.totalParEmballage, Langue.IsAnglais() ? "Total qty / packaging" : "Qté totale / emballage");
                dt.Rows.Add((int)ListeInventaire.nbreBoiteParPalette, ListeInventaireToString(ListeInventaire.nbreBoiteParPalette));
                dt.Rows.Add((int)ListeInventaire.poids, ListeInventaireToString(ListeInventaire.poids));
                dt.Rows.Add((int)ListeInventaire.poids_um, ListeInventaireToString(ListeInventaire.poids_um));
            }
            else if(typeUpdate == TypeUpdate.nouveau)
            {
                dt.Rows.Add((int)ListeInventaire.descriptionfr, ListeInventaireToString(ListeInventaire.descriptionfr));
                dt.Rows.Add((int)ListeInventaire.descriptionan, ListeInventaireToString(ListeInventaire.descriptionan));
            }
            else if(typeUpdate == TypeUpdate.retrait)
            {
                // A withdrawal offers only the discontinued flag.
                dt.Rows.Add((int)ListeInventaire.discontinue, ListeInventaireToString(ListeInventaire.discontinue));
            }
            
            lstBoxColonnes.DataSource = dt;
            lstBoxColonnes.ValueMember = "ID";
            lstBoxColonnes.DisplayMember = "Description";
        }
        /// <summary>
        /// Each checked item is a DataRowView over dt. Its "ID" text is parsed back to the enum,
        /// for example "3" becomes 3 and then that ListeInventaire value. The list follows the
        /// order of the checked items.
        /// </summary>
        private System.Collections.Generic.List<ListeInventaire> ColonnesSelectionnees()
        {
            System.Collections.Generic.List<ListeInventaire> lstInvent = new System.Collections.Generic.List<ListeInventaire>();
            foreach (var o in lstBoxColonnes.CheckedItems)
            {
                ListeInventaire l = (ListeInventaire)Convert.ToInt16(((DataRowView)(o))["ID"]);
                lstInvent.Add(l);
            }
            return lstInvent;
        }

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // LstChampAMettreAJour is left untouched here, so it stays null unless an earlier
            // Confirmer set it.
            Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            LstChampAMettreAJour = ColonnesSelectionnees();
            // The form closes even when nothing is checked, after the warning, so the caller
            // receives an empty list rather than a reopened form.
            if (LstChampAMettreAJour.Count == 0)
            {
                string msg = "Veuillez sélectionner au moins un champ que vous désirez mettre à jour.";
                if (Langue.IsAnglais()) msg = "Please select atleast one field you would you update";
                MessageBox.Show(msg,"Attention");
            }
            Close();
        }
    }
}
