/*
 * Collects a supplier, a branch and a set of product categories, queries the invoice lines between
 * two dates, and exports them to an xlsx workbook with fixed English headers. The constructor
 * stores the dates and Chargement fills the category list and branch list. Shown then restores the
 * saved DrataRa supplier. On export, the handler checks the inputs, GetRapportDrataRa runs one
 * UNION ALL query and turns each row into a RapportDrataRa, and GenererFichierExcel writes one
 * sheet row per object with columns in RapportColonne order. Checking a category and validating a
 * supplier both write to the database at once, so nothing has to be saved on close.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using RENSATIX.Entites;

using DevExpress.Spreadsheet;

namespace RENSATIX
{
    public partial class frmRapportDrataRa : QRibbonForm
    {
        /// <summary>
        /// One exported row. Each property pairs with a RapportColonne member and is read back only
        /// through GetValue, so a new field needs a new enum member and a case here.
        /// </summary>
        public class RapportDrataRa
        {
            /// <summary>
            /// Not read from the query (column 0 is an empty literal); GetRapportDrataRa fills it
            /// from Parametre.OutletDrataRa.
            /// </summary>
            public string Outlet { get; set; }
            public string NumeroClient { get; set; }
            public string Client { get; set; }
            public string Adresse { get; set; }
            public string Ville { get; set; }
            public string Province { get; set; }
            public string CodePostal { get; set; }
            public string Telephone { get; set; }
            public string Courriel { get; set; }
            public DateTime DateFacture { get; set; }
            public string Facture { get; set; }
            /// <summary>
            /// Held as text converted from the reader's Int32 and turned back into an int by
            /// GetValue, so the sheet gets a number.
            /// </summary>
            public string Ligne { get; set; }
            public string CodeUPC { get; set; }
            public string CodeProduit { get; set; }
            public string Produit { get; set; }
            public decimal QteFacturee { get; set; }
            public string Unite { get; set; }
            public decimal PrixUnitaireVendu { get; set; }
            public decimal SousTotal { get; set; }
            public string NumeroDOS { get; set; }
            public string NomTravail { get; set; }
            public string AdresseTravail { get; set; }
            public string VilleTravail { get; set; }
            public string ProvinceTravail { get; set; }
            public string ZipTravail { get; set; }
            public string NumeroRepresentantOSR { get; set; }
            public string NomRepresentantOSR { get; set; }

            /// <summary>
            /// Returns the cell value for one column. Decimals come back unchanged so they become
            /// numeric cells. The date is formatted as a short date string in the current culture,
            /// so that cell holds text. Ligne goes through Convert.ToInt32, which turns a null
            /// string into 0. Any value with no case returns null.
            /// </summary>
            public object GetValue(frmRapportDrataRa.RapportColonne column)
            {
                switch (column)
                {
                    case frmRapportDrataRa.RapportColonne.outlet:
                        return Outlet;
                    case frmRapportDrataRa.RapportColonne.numeroclient:
                        return NumeroClient;
                    case frmRapportDrataRa.RapportColonne.client:
                        return Client;
                    case frmRapportDrataRa.RapportColonne.adresse:
                        return Adresse;
                    case frmRapportDrataRa.RapportColonne.ville:
                        return Ville;
                    case frmRapportDrataRa.RapportColonne.province:
                        return Province;
                    case frmRapportDrataRa.RapportColonne.codepostal:
                        return CodePostal;
                    case frmRapportDrataRa.RapportColonne.telephone:
                        return Telephone;
                    case frmRapportDrataRa.RapportColonne.courriel:
                        return Courriel;
                    case frmRapportDrataRa.RapportColonne.datefacture:
                        return DateFacture.ToShortDateString();
                    case frmRapportDrataRa.RapportColonne.facture:
                        return Facture;
                    case frmRapportDrataRa.RapportColonne.ligne:
                        return Convert.ToInt32(Ligne);
                    case frmRapportDrataRa.RapportColonne.codeupc:
                        return CodeUPC;
                    case frmRapportDrataRa.RapportColonne.codeproduit:
                        return CodeProduit;
                    case frmRapportDrataRa.RapportColonne.produit:
                        return Produit;
                    case frmRapportDrataRa.RapportColonne.qtefacturee:
                        return QteFacturee;
                    case frmRapportDrataRa.RapportColonne.unite:
                        return Unite;
                    case frmRapportDrataRa.RapportColonne.prixunitairevendu:
                        return PrixUnitaireVendu;
                    case frmRapportDrataRa.RapportColonne.soustotal:
                        return SousTotal;
                    case frmRapportDrataRa.RapportColonne.numerodos:
                        return NumeroDOS;
                    case frmRapportDrataRa.RapportColonne.jobname:
                        return NomTravail;
                    case frmRapportDrataRa.RapportColonne.jobaddress:
                        return AdresseTravail;
                    case frmRapportDrataRa.RapportColonne.jobcity:
                        return VilleTravail;
                    case frmRapportDrataRa.RapportColonne.jobstate:
                        return ProvinceTravail;
                    case frmRapportDrataRa.RapportColonne.jobzip:
                        return ZipTravail;
                    case frmRapportDrataRa.RapportColonne.numerorepresentantosr:
                        return NumeroRepresentantOSR;
                    case frmRapportDrataRa.RapportColonne.nomrepresentantosr:
                        return NomRepresentantOSR;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Declaration order is the sheet's column order, because GenererFichierExcel enumerates
        /// Enum.GetValues and no member has an explicit value. GetValue and RapportColonneToString
        /// both switch on it; a member missing from either gives null cells or an empty header.
        /// </summary>
        public enum RapportColonne
        {
            outlet,
            numeroclient,
            client,
            adresse,
            ville,
            province,
            codepostal,
            telephone,
            courriel,
            datefacture,
            facture,
            ligne,
            codeupc,
            codeproduit,
            produit,
            qtefacturee,
            unite,
            prixunitairevendu,
            soustotal,
            numerodos,
            jobname,
            jobaddress,
            jobcity,
            jobstate,
            jobzip,
            numerorepresentantosr,
            nomrepresentantosr
        }

        DateTime du, au;
        /// <summary>
        /// Filled once in Chargement and kept in the list-box order. ItemCheck,
        /// CategoriesSelectionnees and Shown all find categories here by IdCategorie, and ItemCheck
        /// changes these objects in place, so they always match the check boxes.
        /// </summary>
        private List<Entites.Categories> lstCats;

        /// <summary>
        /// InitializeComponent must come first because everything after it touches controls.
        /// idSuccursale only preselects the branch combo, and 0 picks "all branches".
        /// </summary>
        public frmRapportDrataRa(DateTime datedu, DateTime dateau, int idSuccursale)
        {
            InitializeComponent();
            this.du = datedu;
            this.au = dateau;
            ChargerTraduction();
            Chargement(idSuccursale);
            this.txtFournisseur.Focus();
        }

        /// <summary>
        /// Only the English case is handled; the French text set in the designer stays as the
        /// default.
        /// </summary>
        public void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "DrataRa report";
                this.qitmFermer.Title = "Cancel";
                this.qitmExporterExcel.Title = "Generate and export the DrataRa report to Excel";
                this.label1.Text = "Inclure / Exclude product categories in the report";
                this.lblFournisseur.Text = "Supplier number";
                this.label2.Text = "Branch";
            }
        }

        /// <summary>
        /// Binds the category check list and the branch combo. It also turns on EvenementControle's
        /// entry handling for the supplier box. The check boxes start from each category's saved
        /// flag.
        /// </summary>
        public void Chargement(int idSuccursale)
        {
            EvenementControle eventControle = new EvenementControle(this);
            eventControle.ActiverEntree(txtFournisseur);
            // Keeps a category when its reservation mode is anything but nonApplicable, or when it
            // is marked as not managed in inventory. The list is sorted by the description in the
            // current language.
            lstCats = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie(null, null, true).FindAll(c => c.ModeDeReservation != Categories.ModeReservation.nonApplicable 
                    || c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                    .OrderBy(c => Langue.IsAnglais() ? c.DescriptionAn : c.DescriptionFr).ToList();

            // A DataTable is the DataSource, so every item is a DataRowView read through ["ID"].
            // Columns added by name only hold strings, so the ID comes back as text and is
            // converted to Int16 wherever it is compared.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");

            foreach (Categories cat in lstCats)
            {
                // Shows Categories.Description, while the sort above uses DescriptionAn or
                // DescriptionFr.
                dt.Rows.Add(new object[] { cat.IdCategorie, cat.Description });
            }

            this.lstBoxColonnes.DataSource = dt;
            this.lstBoxColonnes.ValueMember = "ID";
            this.lstBoxColonnes.DisplayMember = "Description";

            // Check boxes start from each category's saved RapportDrataRaActif flag. Setting
            // a check here also fires lstBoxColonnes_ItemCheck, which writes the same value back
            // to the database.
            for (int i = 0; i < lstBoxColonnes.Items.Count; i++)
            {
                // Maps the row back to its category through the ID column, because the list-box
                // index and lstCats are matched only by that ID.
                Categories cat = lstCats.Find(c => c.IdCategorie == Convert.ToInt16(((DataRowView)lstBoxColonnes.Items[i])["ID"]));
                this.lstBoxColonnes.SetItemChecked(i, cat.RapportDrataRaActif);
            }

            // FindAll returns a new list, so inserting the "all" entry below does not change the
            // singleton's LstSuccursales.
            List<Succursale> lstSuccursales = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);
            // Branch 0 is the "all branches" entry, and GetRapportDrataRa treats 0 as "no
            // branch filter". Only active branches are listed after it.
            lstSuccursales.Insert(0, new Succursale(0, Langue.IsAnglais() ? "All branches" : "Toutes les succursales"));
            // ValueMember and DisplayMember are set before DataSource so the binding uses them
            // right away. SelectedValue must come after the binding to find the item.
            this.cmbSuccursale.ValueMember = "numero";
            this.cmbSuccursale.DisplayMember = "nom";
            this.cmbSuccursale.DataSource = lstSuccursales;
            this.cmbSuccursale.SelectedValue = idSuccursale;
        }

        /// <summary>
        /// Builds the chosen categories from CheckedItems in display order. It returns an empty
        /// list when nothing is checked, and the export handler refuses that case before querying.
        /// </summary>
        private List<Categories> CategoriesSelectionnees()
        {
            List<Categories> selected = new List<Categories>();
            foreach (var item in lstBoxColonnes.CheckedItems)
            {
                Categories cat = lstCats.Find(c => c.IdCategorie == Convert.ToInt16(((DataRowView)item)["ID"]));
                selected.Add(cat);
            }
            return selected;
        }

        /// <summary>
        /// Type.GetTypeFromProgID returns null when the ProgID is not registered. It is used here
        /// to ask whether Excel is registered before the saved file is opened.
        /// </summary>
        private bool IsApplicationInstalled(string applicationName)
        {
            Type type = Type.GetTypeFromProgID(applicationName);
            return (type != null);
        }

        /// <summary>
        /// Headers are always English whatever Langue says. Any value with no case gives an empty
        /// header.
        /// </summary>
        private string RapportColonneToString(RapportColonne col)
        {
            switch (col)
            {
                case RapportColonne.outlet:
                    return "BM Outlet";
                case RapportColonne.numeroclient:
                    return "Account number";
                case RapportColonne.client:
                    return "Account name";
                case RapportColonne.adresse:
                    return "Account Address";
                case RapportColonne.ville:
                    return "Account City";
                case RapportColonne.province:
                    return "Account State";
                case RapportColonne.codepostal:
                    return "Account Zip";
                case RapportColonne.telephone:
                    return "Phone Number";
                case RapportColonne.courriel:
                    return "E-Mail Address";
                case RapportColonne.datefacture:
                    return "Transaction Date";
                case RapportColonne.facture:
                    return "Invoice Number";
                case RapportColonne.ligne:
                    return "Transaction Line Item Number";
                case RapportColonne.codeupc:
                    return "UPC Code";
                case RapportColonne.codeproduit:
                    return "BM SKU";
                case RapportColonne.produit:
                    return "Product Description";
                case RapportColonne.qtefacturee:
                    return "Quantity";
                case RapportColonne.unite:
                    return "Unit Of Measure";
                case RapportColonne.prixunitairevendu:
                    return "Unit Price";
                case RapportColonne.soustotal:
                    return "Ext Price";
                case RapportColonne.numerodos:
                    return "Job";
                case RapportColonne.jobname:
                    return "Job Name";
                case RapportColonne.jobaddress:
                    return "Job Address";
                case RapportColonne.jobcity:
                    return "Job City";
                case RapportColonne.jobstate:
                    return "Job State";
                case RapportColonne.jobzip:
                    return "Job Zip";
                case RapportColonne.numerorepresentantosr:
                    return "Sales Rep Terr No";
                case RapportColonne.nomrepresentantosr:
                    return "Sales Rep Terr Name";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Row 0 holds headers styled as Heading3, and data starts at row 1 in the order of
        /// lstdonnees. The progress bar steps once per written cell. With 27 columns and 3 rows
        /// that is 27 + 3 × 27 = 108 steps. The method also hides the bar and resets the cursor
        /// before returning the unsaved workbook.
        /// </summary>
        private Workbook GenererFichierExcel(List<RapportDrataRa> lstdonnees)
        {
            List<RapportColonne> colonnes = System.Enum.GetValues(typeof(RapportColonne)).Cast<RapportColonne>().ToList();

            Workbook wb = new Workbook();
            Worksheet ws = wb.Worksheets[0];

            for (int i = 0; i < colonnes.Count; i++)
            {
                ws.Cells[0, i].Value = RapportColonneToString(colonnes[i]);
                ws.Cells[0, i].Style = wb.Styles[BuiltInStyleId.Heading3];
                // Update repaints the bar right away, because the loop runs on the UI thread and
                // no paint messages are handled until it ends.
                progressBarControl1.PerformStep();
                progressBarControl1.Update();
            }

            int j = 1;
            foreach (RapportDrataRa rapport in lstdonnees)
            {
                for (int i = 0; i < colonnes.Count; i++)
                {
                    // SetValue chooses the cell type from the object's runtime type, so decimals
                    // and the int line number become numbers and the date string becomes text.
                    ws.Cells[j, i].SetValue(rapport.GetValue(colonnes[i]));
                    progressBarControl1.PerformStep();
                    progressBarControl1.Update();
                }
                j++;
            }

            // Sizes every column 0 to 26 to its widest content after all rows are written.
            ws.Columns.AutoFit(0, colonnes.Count - 1);
            progressBarControl1.Visible = false;
            this.Cursor = Cursors.Default;
            return wb;
        }

        /// <summary>
        /// Runs one UNION ALL query. The first half takes ordinary invoice lines linked to their
        /// invoice by dtl.idfacture. The second half takes lines that have detail_forfaitaire rows;
        /// these are linked to the invoice by number through dtlFor.facture, use vendant_facture as
        /// the subtotal and derive the quantity from it. Both halves keep only stock from the given
        /// supplier number, products in the given categories and, when idSuccursale &gt; 0, that
        /// branch. The reader then reads columns by position.
        /// </summary>
        private List<RapportDrataRa> GetRapportDrataRa(Comptabilite.Fournisseur fourn, List<Entites.Categories> lstCategories, int idSuccursale)
        {
            // Supplies OutletDrataRa, IdUsagerOSR and NumeroOSR, which are used while reading
            // rows.
            Parametre parametre = new Parametre();
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@du", MySqlDbType.DateTime).Value = du;
                cmd.Parameters.Add("@au", MySqlDbType.DateTime).Value = au;
                // fourn must not be null here; the export handler returns earlier when no supplier
                // is found.
                cmd.Parameters.Add("@numerofourn", MySqlDbType.String).Value = fourn.Numero;
                // The parameter is added under the same idSuccursale > 0 test that adds
                // "t.idsuccursale = @idSucc" in both halves, so the two must change together.
                if (idSuccursale > 0)
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                // The select list fixes positions 0 to 22: 1 to 19 follow the report fields, 20 is
                // the English unit, 21 the English product and 22 the seller id. Both halves of
                // the UNION need the same count and order, and the reader uses these indexes.
                // Example price: prix 10.00 with escompte 0.15 gives 10 − 1.50 = 8.50, and 3 units
                // give a Sous-total of 25.50.
                cmd.CommandText = "select '' as 'Outlet', c.numero as 'Numéro client', if (c.type_client = 1, c.nom, concat(ifnull(c.prenom,''), ' ', c.nom)) as 'Client', c.adresse as 'Adresse', c.ville as 'Ville', prov.nom_fr as 'Province', c.code_postal as 'Code postal', (select group_concat(tel.numero separator ', ') " +
                    "from client_s_telephone as tel where tel.idclient = t.idclient) as 'Téléphone', c.courriel as 'Courriel', f.date as 'Date facture', f.numero as 'Facture', dtl.ligne as 'Ligne', p.cup as 'Code UPC', p.numero as 'Code produit', p.descriptionfr as 'Produit', dtl.qte_vendue as 'Qté facturée', " +
                    "um.codefr as 'Unité', cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte,0)) as decimal(10,2)) as 'Prix unitaire vendu', cast(ifnull(dtl.qte_vendue,0) * cast(ifnull(dtl.prix,0) - (ifnull(dtl.prix,0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) as 'Sous-total', c.numero_dos as 'Numéro DOS',um.codean as 'Unité An',p.descriptionan as 'Produit An',t.idusager_vendeur as 'Vendeur' from transactions_detail as dtl join stock as stck on stck.id = dtl.idstock " +
                    "and fournisseur = @numerofourn join produit as p on p.id = dtl.idproduit and ( ";
                // Categories are ORed inside the parentheses, each bound as @cat0, @cat1 and so
                // on. With two categories the text reads "( p.categorieproduit = @cat0 or
                // p.categorieproduit= @cat1 )". An empty list would leave "( )", and the caller
                // prevents that.
                bool firstCategorie = true;
                int indexCategorie = 0;
                foreach (Entites.Categories cat in lstCategories)
                {
                    string paramCategorie = "@cat" + indexCategorie;
                    cmd.Parameters.Add(paramCategorie, MySqlDbType.Int32).Value = cat.IdCategorie;
                    indexCategorie++;
                    if (firstCategorie)
                    {
                        cmd.CommandText += String.Format("p.categorieproduit = {0}", paramCategorie);
                        firstCategorie = false;
                    }
                    else
                        cmd.CommandText += String.Format(" or  p.categorieproduit= {0}", paramCategorie);
                }
                // DATE() drops the time of the invoice date before the inclusive range check
                // against @du and @au.
                cmd.CommandText += " ) join transactions_facture as f on f.idtransactions_facture = dtl.idfacture and DATE(f.date) between @du and @au join transactions as t on t.idtransactions = dtl.idtransaction " +
                    (idSuccursale > 0 ? "and t.idsuccursale = @idSucc " : "") +
                    "join client_s as c on c.idclient = t.idclient join province_s as prov on prov.idprovince = c.idprovince join unite_vente as um on um.id = dtl.idunite_mesure " +
                    "union all " +
                    "select '' as 'Outlet', c.numero as 'Numéro client', if (c.type_client = 1, c.nom, concat(ifnull(c.prenom,''), ' ', c.nom)) as 'Client', c.adresse as 'Adresse', c.ville as 'Ville', prov.nom_fr as 'Province', c.code_postal as 'Code postal', (select group_concat(tel.numero separator ', ') " +
                    "from client_s_telephone as tel where tel.idclient = t.idclient) as 'Téléphone', c.courriel as 'Courriel', f.date as 'Date facture', f.numero as 'Facture', dtl.ligne as 'Ligne', p.cup as 'Code UPC', p.numero as 'Code produit', p.descriptionfr as 'Produit', cast(dtlFor.vendant_facture / ifnull(dtl.prix,0) as decimal(10,2)) as 'Qté facturée', " +
                    "um.codefr as 'Unité', cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte,0)) as decimal(10,2)) as 'Prix unitaire vendu', " +
                    "dtlFor.vendant_facture as 'Sous-total', c.numero_dos as 'Numéro DOS',um.codean as 'Unité An',p.descriptionan as 'Produit An',t.idusager_vendeur as 'Vendeur' " +
                    "from transactions_detail as dtl join stock as stck " +
                    "on stck.id = dtl.idstock and fournisseur =  @numerofourn " +
                    "join produit as p on p.id = dtl.idproduit and ( ";
                // The second half writes the same @catN names in the same order but adds no
                // parameters, because the values bound in the first loop are reused for both
                // halves.
                firstCategorie = true;
                indexCategorie = 0;
                foreach (Entites.Categories cat in lstCategories)
                {
                    string paramCategorie = "@cat" + indexCategorie;
                    indexCategorie++;
                    if (firstCategorie)
                    {
                        cmd.CommandText += String.Format("p.categorieproduit = {0}", paramCategorie);
                        firstCategorie = false;
                    }
                    else
                        cmd.CommandText += String.Format(" or  p.categorieproduit= {0}", paramCategorie);
                }
                // The inner join on detail_forfaitaire keeps only lines that have such a row.
                // Joining the invoice by number lets the line count under the invoice recorded in
                // dtlFor.facture.
                cmd.CommandText += " ) " +
                "join detail_forfaitaire as dtlFor on dtlFor.idlignetransaction = dtl.idtransactions_detail " +
                "join transactions_facture as f on f.numero = dtlFor.facture and DATE(f.date) between @du and @au " +
                "join transactions as t on t.idtransactions = dtl.idtransaction " +
                    (idSuccursale > 0 ? "and t.idsuccursale = @idSucc " : "") +
                    "join client_s as c on c.idclient = t.idclient " +
                "join province_s as prov on prov.idprovince = c.idprovince " +
                "join unite_vente as um on um.id = dtl.idunite_mesure ";
                // The connection is opened here and closed after the read loop. The reader must be
                // fully read while it is open.
                c.MySqlCommande.Connection.Open();

                MySqlDataReader MyDR = cmd.ExecuteReader();

                List<RapportDrataRa> lstrapports = new List<RapportDrataRa>();

                // The OSR user's full name is looked up once before the loop, not once per row. It
                // stays empty when IdUsagerOSR is 0 or the user is not found.
                string usagerOSR = string.Empty;
                if (parametre.IdUsagerOSR > 0)
                {
                    Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(parametre.IdUsagerOSR);
                    if (usager != null)
                        usagerOSR = usager.StrNomComplet;
                }

                while (MyDR.Read())
                {
                    // Every field is set only when its column is not NULL; otherwise it keeps its
                    // default (null for strings, 0 for decimals).
                    RapportDrataRa rapport = new RapportDrataRa { Outlet = parametre.OutletDrataRa };
                    if (!MyDR.IsDBNull(1))
                        rapport.NumeroClient = MyDR.GetString(1);
                    if (!MyDR.IsDBNull(2))
                        rapport.Client = MyDR.GetString(2);
                    if (!MyDR.IsDBNull(3))
                        rapport.Adresse = MyDR.GetString(3);
                    if (!MyDR.IsDBNull(4))
                        rapport.Ville = MyDR.GetString(4);
                    if (!MyDR.IsDBNull(5))
                        rapport.Province = MyDR.GetString(5);
                    if (!MyDR.IsDBNull(6))
                        rapport.CodePostal = MyDR.GetString(6);
                    if (!MyDR.IsDBNull(7))
                        rapport.Telephone = MyDR.GetString(7);
                    if (!MyDR.IsDBNull(8))
                        rapport.Courriel = MyDR.GetString(8);
                    if (!MyDR.IsDBNull(9))
                        rapport.DateFacture = MyDR.GetDateTime(9);
                    if (!MyDR.IsDBNull(10))
                        rapport.Facture = MyDR.GetString(10);
                    // Column 11 is read as Int32 and stored as text in Ligne.
                    if (!MyDR.IsDBNull(11))
                        rapport.Ligne = Convert.ToString(MyDR.GetInt32(11));
                    if (!MyDR.IsDBNull(12))
                        rapport.CodeUPC = MyDR.GetString(12);
                    if (!MyDR.IsDBNull(13))
                        rapport.CodeProduit = MyDR.GetString(13);
                    if (!MyDR.IsDBNull(14))
                        rapport.Produit = MyDR.GetString(14);
                    // The French value is read first, and in English mode it is replaced only when
                    // the English column is not NULL, so French is the fallback.
                    if (Langue.IsAnglais() && !MyDR.IsDBNull(21))
                        rapport.Produit = MyDR.GetString(21);
                    if (!MyDR.IsDBNull(15))
                        rapport.QteFacturee = MyDR.GetDecimal(15);
                    if (!MyDR.IsDBNull(16))
                        rapport.Unite = MyDR.GetString(16);
                    if (Langue.IsAnglais() && !MyDR.IsDBNull(20))
                        rapport.Unite = MyDR.GetString(20);
                    if (!MyDR.IsDBNull(17))
                        rapport.PrixUnitaireVendu = MyDR.GetDecimal(17);
                    if (!MyDR.IsDBNull(18))
                        rapport.SousTotal = MyDR.GetDecimal(18);
                    if (!MyDR.IsDBNull(19))
                        rapport.NumeroDOS = MyDR.GetString(19);
                    // The OSR number and name are filled only for rows whose seller id equals
                    // Parametre.IdUsagerOSR; on other rows those two columns stay empty.
                    if (!MyDR.IsDBNull(22))
                    {
                        int idVendeur = MyDR.GetInt32(22);
                        if (idVendeur == parametre.IdUsagerOSR)
                        {
                            rapport.NumeroRepresentantOSR = parametre.NumeroOSR;
                            rapport.NomRepresentantOSR = usagerOSR;
                        }
                    }
                    lstrapports.Add(rapport);
                }
                c.MySqlCommande.Connection.Close();
                // Clears the parameters so this command object can be reused by later queries.
                cmd.Parameters.Clear();

                return lstrapports;
            }
        }

        /// <summary>
        /// Checks the supplier and the categories, runs the query under a busy cursor, then asks
        /// where to save. Cancelling the dialog discards the fetched rows. The workbook is built
        /// and saved, and opened when Excel is registered. Only save and open errors are caught and
        /// shown.
        /// </summary>
        private void qitmExporterExcel_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            List<Entites.Categories> lstCategories = CategoriesSelectionnees();
            Comptabilite.Fournisseur fournisseur = null;
            // The supplier is looked up again from the text box at export time, whatever the last
            // validation showed.
            if (!String.IsNullOrWhiteSpace(txtFournisseur.Text))
                fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text);
            if (fournisseur == null)
            {
                string msg = "Veuillez sélectionner un fournisseur DrataRa valide";
                if (Langue.IsAnglais())
                    msg = "You must select a valid DrataRa supplier";
                MessageBox.Show(msg, "Attention");
                return;
            }
            if (lstCategories.Count == 0)
            {
                string msg = "Vous devez sélectionner au moins une catégorie à inclure dans le rapport";
                if (Langue.IsAnglais())
                    msg = "You must select atleast one category to include in the report";
                MessageBox.Show(msg, "Attention");
                return;
            }

            this.Cursor = Cursors.AppStarting;
            // SelectedValue is the branch numero, and 0 (the "all" entry) turns the branch filter
            // off.
            List<RapportDrataRa> lstRapport = GetRapportDrataRa(fournisseur, lstCategories, Convert.ToInt32(this.cmbSuccursale.SelectedValue));
            this.Cursor = Cursors.Default;

            // Process of generating the Xlsx file
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel Files | *.xlsx";
            if (saveFileDialog.ShowDialog().Equals(DialogResult.Cancel))
            {
                return;
            }
            progressBarControl1.Visible = true;
            this.Cursor = Cursors.AppStarting;
            Workbook wb = GenererFichierExcel(lstRapport);
            progressBarControl1.Visible = false;

            try
            {
                wb.SaveDocument(saveFileDialog.FileName);
                // Process.Start with a file path opens the file in the program the shell
                // associates with .xlsx.
                if (IsApplicationInstalled("Excel.Application"))
                    System.Diagnostics.Process.Start(saveFileDialog.FileName);
            }
            catch (Exception ex)
            {
                // The exception message is shown as it is, with only the caption translated.
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Closes the form; nothing else is saved here because categories and supplier are already
        /// stored.
        /// </summary>
        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every check or uncheck is saved right away through UpdateDrataRaActif, so the
        /// choices carry over to the next time the form is opened. e.NewValue is the state being
        /// applied, not the current one.
        /// </summary>
        private void lstBoxColonnes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Categories cat = lstCats.Find(c => c.IdCategorie == Convert.ToInt16(((DataRowView)lstBoxColonnes.Items[e.Index])["ID"]));
            cat.RapportDrataRaActif = Convert.ToBoolean(e.NewValue);
            cat.UpdateDrataRaActif();
        }

        /// <summary>
        /// A known supplier number is also stored as the DrataRa supplier. An existing
        /// record is updated only when the supplier changed, and a new one is inserted when none
        /// exists. An unknown number clears the name and colours the box; an empty box only clears
        /// the name.
        /// </summary>
        private void txtFournisseur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                lblNomFournisseur.ResetText();
                return;
            }

            Comptabilite.Fournisseur founisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text);
            if (founisseur != null)
            {
                lblNomFournisseur.Text = founisseur.Nom;
                txtFournisseur.BackColor = System.Drawing.SystemColors.Window;
                // Reads the stored DrataRa supplier record, if any.
                Comptabilite.Fournisseur.DrataRa bmFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetDrataRaFournisseur();
                // An update is skipped when the stored supplier is already this one, so reopening
                // the form and validating again does not write.
                if (bmFournisseur != null && bmFournisseur.IdFournisseur != founisseur.IdFournisseur)
                {
                    bmFournisseur.IdFournisseur = founisseur.IdFournisseur;
                    bmFournisseur.Update();
                }
                else if (bmFournisseur == null)
                {
                    bmFournisseur = new Comptabilite.Fournisseur.DrataRa(founisseur.IdFournisseur);
                    bmFournisseur.Insert();
                }
            }
            else
            {
                lblNomFournisseur.ResetText();
                // Util.GetCouleurTextbox marks the box as invalid until TextChanged resets it.
                txtFournisseur.BackColor = Util.GetCouleurTextbox;
            }
        }

        /// <summary>
        /// Restores the normal background as soon as the user types, clearing the mark left by a
        /// failed validation.
        /// </summary>
        private void txtFournisseur_TextChanged(object sender, EventArgs e)
        {
            txtFournisseur.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Opens the supplier search modally. A chosen supplier's number goes into the text box and
        /// the validation handler is called directly, which also saves it as the DrataRa supplier.
        /// The handler reads neither of its arguments.
        /// </summary>
        private void btnRechercherFournisseur_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheFournisseur frmRecherche = new Comptabilite.frmRechercheFournisseur(false);
            frmRecherche.ShowDialog();
            if (frmRecherche.FournisseurSelectionne != null)
            {
                txtFournisseur.Text = frmRecherche.FournisseurSelectionne.Numero;
                txtFournisseur_Validating(null, null);
            }
        }

        /// <summary>
        /// Runs after the constructor, so lstCats is already loaded. The message appears when no
        /// saved supplier resolves or no category is checked. A saved supplier is then put in the
        /// text box and validated, which also shows its name.
        /// </summary>
        private void frmRapportDrataRa_Shown(object sender, EventArgs e)
        {
            Comptabilite.Fournisseur.DrataRa bmFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetDrataRaFournisseur();
            Comptabilite.Fournisseur frnsr = null;
            if (bmFournisseur != null)
            {
                frnsr = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(bmFournisseur.IdFournisseur);
            }

            // Find returns null when no category has RapportDrataRaActif set, which counts as not
            // configured.
            if (frnsr == null || lstCats.Find(c => c.RapportDrataRaActif) == null)
            {
                string msg = "Veuillez configurer les catégories de produit que vous désirez inclure dans votre rapport ainsi que le fournisseur DrataRa. Vos choix seront enregistrés automatiquement pour la prochaine extraction.";
                if (Langue.IsAnglais())
                    msg = "Please configure the categories of product you wish to include in your report as well as the DrataRa supplier . Your choices will be saved automatically for the next extraction.";
                MessageBox.Show(msg, "Attention");
            }
            if (frnsr != null)
            {
                txtFournisseur.Text = frnsr.Numero;
                txtFournisseur_Validating(null, null);
            }
        }
    }
}
