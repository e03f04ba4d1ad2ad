/*
 * A dialog where the user chooses which columns a report includes. The constructor fills a checked
 * list from the OptionColonne enum and pre-checks the default columns. It hides the cost column
 * from users without permission to see costs. The caller reads the result from the public fields
 * Cancel and lstOptions after the form closes. Cancel becomes false only when the print button is
 * pressed with materials or installation checked.
 */
namespace RENSATIX
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public partial class frmGenererSoumissionImpression : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Chargement sets this to true, so closing the form by any route other than a valid print
        /// click leaves it true.
        /// </summary>
        public bool Cancel;
        public enum OptionColonne
        {
            materiaux,
            installation,
            notes,
            codeproduit,
            description,
            quantite,
            um,
            logement,
            cout,
            prix,
            total
        };
        /// <summary>
        /// Chargement creates this empty. Every print click, including a rejected one, overwrites
        /// it with the checked columns.
        /// </summary>
        public List<OptionColonne> lstOptions;
        public frmGenererSoumissionImpression()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();

        }

        private void ChargerTraduction()
        {
            // Only English replaces the designer text. Otherwise the French captions set in the
            // designer stay.
            if (Langue.IsAnglais())
            {
                this.Text = "Print / Export settings";
                this.qitmFermer.Title = "Close";
                this.label1.Text = "Include / Exclude";
                this.qitmImprimer.Title = "Generate on screen / Print";
            }
        }
        /// <summary>
        /// Chargement des combos.
        /// </summary>
        private void Chargement()
        {
            Cancel = true;
            lstOptions = new List<OptionColonne>();

            // The ID column is added without a type, so it defaults to string. The enum value is
            // stored as text and read back with Convert.ToInt16.
            DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            foreach (OptionColonne option in Enum.GetValues(typeof(OptionColonne)).Cast<OptionColonne>())
            {
                // Without the VoirCoutProduits permission, the cost row is never added, so it can
                // never be checked or returned.
                if (option == OptionColonne.cout && Auth.Usager.Permissions.VoirCoutProduits == false)
                    continue;
                dt.Rows.Add((int)option, OptionColonneToString(option));
            }
            this.lstBoxColonnes.DataSource = dt;
            this.lstBoxColonnes.ValueMember = "ID";
            this.lstBoxColonnes.DisplayMember = "Description";
            // Check states can only be set once the DataSource binding has created the items.
            // Notes and cost start unchecked, and every other column starts checked.
            for (int i = 0; i < lstBoxColonnes.Items.Count; i++)
            {
                // For example, the cost row holds "8" (cout is the ninth enum member), which
                // converts back to OptionColonne.cout.
                OptionColonne option = (OptionColonne)(Convert.ToInt16(((DataRowView)lstBoxColonnes.Items[i])["ID"]));
                switch (option)
                {
                    case OptionColonne.installation:
                        lstBoxColonnes.SetItemChecked(i, true);
                        break;
                    case OptionColonne.materiaux:
                        lstBoxColonnes.SetItemChecked(i, true);
                        break;
                    case OptionColonne.notes:
                        lstBoxColonnes.SetItemChecked(i, false);
                        break;
                    case OptionColonne.codeproduit:
                        lstBoxColonnes.SetItemChecked(i, true);
                        break;
                    case OptionColonne.description:
                        lstBoxColonnes.SetItemChecked(i, true);
                        break;
                    case OptionColonne.quantite:
                        lstBoxColonnes.SetItemChecked(i, true);
                        break;
                    case OptionColonne.um:
                        lstBoxColonnes.SetItemChecked(i, true);
                        break;
                    case OptionColonne.logement:
                        lstBoxColonnes.SetItemChecked(i, true);
                        break;
                    case OptionColonne.cout:
                        lstBoxColonnes.SetItemChecked(i, false);
                        break;
                    case OptionColonne.prix:
                        lstBoxColonnes.SetItemChecked(i, true);
                        break;
                    case OptionColonne.total:
                        lstBoxColonnes.SetItemChecked(i, true);
                        break;
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Gives the label in the current language. Notes, Description and Total read the same in
        /// both languages. A value outside the enum gives an empty string.
        /// </summary>
        private string OptionColonneToString(OptionColonne option)
        {
            switch (option)
            {
                case OptionColonne.installation:
                    return Langue.IsAnglais() ? "Labour" : "Main d'oeuvre";
                case OptionColonne.materiaux:
                    return Langue.IsAnglais() ? "Materials" : "Matériaux"; ;
                case OptionColonne.notes:
                    return "Notes";
                case OptionColonne.codeproduit:
                    return Langue.IsAnglais() ? "Product number" : "Numéro produit"; ;
                case OptionColonne.description:
                    return "Description";
                case OptionColonne.quantite:
                    return Langue.IsAnglais() ? "Quantity" : "Quantité"; ;
                case OptionColonne.um:
                    return Langue.IsAnglais() ? "Unit of measure" : "Unité mesure";
                case OptionColonne.logement:
                    return Langue.IsAnglais() ? "Units" : "Logement";
                case OptionColonne.cout:
                    return Langue.IsAnglais() ? "Cost" : "Coût";
                case OptionColonne.prix:
                    return Langue.IsAnglais() ? "Price" : "Prix";
                case OptionColonne.total:
                    return "Total";
                default:
                    break;
            }
            return string.Empty;
        }
        private List<OptionColonne> ColonnesSelectionnees()
        {
            List<OptionColonne> liste = new List<OptionColonne>();
            // The list is bound to a DataTable, so its checked items are DataRowView rows. The
            // result keeps the list's display order.
            foreach (DataRowView itm in lstBoxColonnes.CheckedItems)
            {

                OptionColonne option = (OptionColonne)(Convert.ToInt16(itm["ID"]));
                liste.Add(option);
            }
            return liste;
        }

        #region Events
        private void qitmFermer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Cancel is re-set so the caller sees a cancelled dialog, even after a rejected print
            // click.
            Cancel = true;
            this.Close();
        }

        private void qitmImprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            lstOptions = ColonnesSelectionnees();
            // At least one of materials or installation must be checked. For example, with only
            // description and prix checked, a warning appears and the form stays open. Cancel
            // stays true, but lstOptions already holds that selection.
            if (lstOptions.Contains(OptionColonne.installation) == false && lstOptions.Contains(OptionColonne.materiaux) == false)
            {
                string msgFR = "Vous devez sélectionner les matériaux et/ou les installations à inclure dans le rapport";
                string msgAN = "You must choose materials and/or installations to include in the report";
                string msg = Langue.IsAnglais() ? msgAN : msgFR;
                MessageBox.Show(msg, "Attention");
                return;
            }
            // This is the only place Cancel becomes false, which tells the caller that lstOptions
            // is a valid selection.
            Cancel = false;
            this.Close();
        }


        #endregion

    }
}
