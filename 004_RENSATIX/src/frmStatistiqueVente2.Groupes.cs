/*
 * Fills the sales statistics form's grouping list and filter combo boxes when the form is built.
 * Seventeen groupings get English or French labels, depending on Langue.IsAnglais, and are added
 * to lstViewGroupePossible. Each grouping's sequential id is also its EnumGroup value. The
 * category, branch and customer-type combos each get a leading "all" or blank entry ahead of data
 * from Entites.Singleton or the TypeClient enum.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
#pragma warning disable VSSpell001 // Spell Check

namespace RENSATIX
{
    public partial class frmStatistiqueVente2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        // Regroupements offerts dans la liste des groupes possibles (le Tag des items tient IdGroup).
        private System.Collections.Generic.List<Group> lstGroups;

        // Filtres vides au départ : l'index 0 (ou -1) de chaque liste veut dire « tous ».
        public frmStatistiqueVente2()
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            string[] groupes = an
                ? new[] { "Salesperson", "Branch", "Year", "Month", "Week", "Day", "Postal code", "Customer", "Type of sale", "Project", "Invoice", "Supplier", "Category", "Product", "Banner", "Format", "Province" }
                : new[] { "Vendeur", "Succursale", "Année", "Mois", "Semaine", "Jour", "Code postal", "Client", "Type de vente", "Projet", "Facture", "Fournisseur", "Catégorie", "Produit", "Bannière", "Format", "Province" };
            // Ids start at 1, so label index i - 1 pairs with EnumGroup value i; for example, i =
            // 3 gives "Year"/"Année" and annee, and Niveau starts at 0.
            lstGroups = Enumerable.Range(1, groupes.Length).Select(i => new Group(i, groupes[i - 1], 0, (EnumGroup)i)).ToList();
            foreach (Group g in lstGroups)
                lstViewGroupePossible.Items.Add(new ListViewItem(g.Description) { Tag = g.IdGroup, ImageIndex = 1 });
            ChargerVendeur();
            var categories = Entites.Singleton.GetInstance.LstCategories2.OrderBy(c => c.Code).ToList();
            foreach (ComboBox cmb in new[] { cmbCategorieDe, cmbCategorieA })
            {
                // GetRange gives each combo its own copy of the sorted list, so the blank entry is
                // inserted once per combo.
                var lst = categories.GetRange(0, categories.Count);
                lst.Insert(0, new Entites.Categories(0, string.Empty));
                cmb.DisplayMember = "ComboBoxDisplay";
                cmb.ValueMember = "IdCategorie";
                cmb.DataSource = lst;
                // Setting the index to -1 after binding leaves no category selected at start.
                cmb.SelectedIndex = -1;
            }
            // Only branches with a true statut are listed, below an added entry numbered 0 that
            // stands for all branches.
            var succursales = Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);
            succursales.Insert(0, new Entites.Succursale(0, an ? "All branches" : "Toutes les succursales"));
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = succursales;
            // Type de client : -1 pour tous (la requête filtre sur toute valeur de 0 ou plus).
            var types = new System.Data.DataTable();
            types.Columns.Add("ID");
            types.Columns.Add("Description");
            // The -1 row comes first, followed by one row per TypeClient value holding its int
            // value and display text.
            types.Rows.Add(-1, an ? "All" : "Tous");
            foreach (Comptabilite.Client.TypeClient type in System.Enum.GetValues(typeof(Comptabilite.Client.TypeClient)))
                types.Rows.Add((int)type, Comptabilite.Client.TypeClientToString(type));
            cmbTypeClient.ValueMember = "ID";
            cmbTypeClient.DisplayMember = "Description";
            cmbTypeClient.DataSource = types;
        }
        /// <summary>
        /// Holds one grouping option: its id, label, level and enum kind.
        /// </summary>
        public struct Group
        {
            public int IdGroup { get; set; }
            public string Description { get; set; }
            public int Niveau { get; set; }
            public EnumGroup enumGroup { get; set; }

            public Group(int idGr, string descrip, int niv, EnumGroup eGr)
            {
                IdGroup = idGr;
                Description = descrip;
                Niveau = niv;
                enumGroup = eGr;
            }
        }
        /// <summary>
        /// Values start at 1 and follow the label order in the constructor, so each one equals the
        /// id built for the same grouping.
        /// </summary>
        public enum EnumGroup
        {
            vendeur = 1,
            succursale,
            annee,
            mois,
            semaine,
            jour,
            codePostal,
            client,
            typeVente,
            projet,
            facture,
            fournisseur,
            categorie,
            produit,
            banniere,
            format,
            province
        }
    }
}
