/*
 * Builds the raw-data export screen. Chargement fills the filter controls (dates, branch,
 * category, sale type, client, supplier, product, user) and the checked list of data sets.
 * BuildQuery runs a SQL query with whichever filters are set and returns its rows together with
 * their column types. PopulateSheet writes such a result to a new ClosedXML worksheet. Both of
 * those methods reach controls and the progress bar only through Invoke, so they can run on a
 * worker thread such as the one held in the thread field.
 */
using ClosedXML.Excel;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using RENSATIX.Entites;
using Google.Apis.Storage.v1.Data;
using System.Globalization;
using RENSATIX.Comptabilite;

namespace RENSATIX
{
    public partial class frmDonneesBrutes : QRibbonForm
    {
        /// <summary>
        /// InitializeComponent has to run first, since ChargerTraduction and Chargement both use
        /// the controls it creates.
        /// </summary>
        public frmDonneesBrutes()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// These are filled outside this code, and BuildQuery sends them only while the matching
        /// text box is not blank, so a value left over from an earlier choice is ignored once its
        /// box is cleared.
        /// </summary>
        private int idProduit = 0;
        private int idUsager = 0;
        private string noVendeur = null;
        private Thread thread;
        private QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmProduire;
        private Label label1;
        private ControlesRensatix.ChoixDate dtpDu;
        private ControlesRensatix.ChoixDate dtpAu;
        private Label label2;
        private Label label3;
        private TextBox txtClient;
        private Button btnRechercherClient;
        private Label lblClient;
        private Label lblFournisseur;
        private Button btnRechercherFournisseur;
        private TextBox txtFournisseur;
        private Label label5;
        private Label lblProduit;
        private Button btnRechercherProduit;
        private TextBox txtProduit;
        private Label label6;
        private Label lblUsager;
        private Button btnRechercherUsager;
        private TextBox txtUsager;
        private Label label7;
        private Label label4;
        private ComboBox cmbCategorie;
        private ComboBox cmbTypeVente;
        private Label label8;
        private CheckedListBox chkDonneesBrutes;
        private ProgressBar progressBar1;
        private Label lblModuleEnCours;
        private ComboBox cmbSuccursale;
        private Label label9;
        private CheckedListBox chkJumeler;
        private Qios.DevSuite.Components.QButton btnArreter;
        private Label label10;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Button btnAide;
        private System.ComponentModel.IContainer components = null;

        private void Chargement()
        {
            EvenementControle controle = new EvenementControle(this);

            controle.ActiverEntree(dtpAu.txtDate, dtpDu.txtDate, txtClient, txtFournisseur, txtProduit, txtUsager,
                cmbCategorie, cmbSuccursale, cmbTypeVente);

            // Setting the date and then clearing the text leaves both date boxes showing empty
            // when the form opens.
            dtpAu.Date = DateTime.Now;
            dtpDu.Date = DateTime.Now;

            dtpAu.txtDate.ResetText();
            dtpDu.txtDate.ResetText();


            List<Donnees> lstDonnees = new List<Donnees>();
            var enumValues = Enum.GetValues(typeof(Donnees.EnumDonnees)).Cast<Donnees.EnumDonnees>().ToList();


            foreach (var val in enumValues)
            {
                // The fournisseurservice value is left out, so it can never be checked for export.
                if (val == Donnees.EnumDonnees.fournisseurservice)
                    continue;

                lstDonnees.Add(new Donnees(val));
            }

            // The list is ordered by the text DonneesToString returns, not by the order of the
            // enum values.
            lstDonnees = lstDonnees.OrderBy(d => d.DonneesToString()).ToList();

            chkDonneesBrutes.DataSource = lstDonnees;
            chkDonneesBrutes.DisplayMember = "Nom";
            chkDonneesBrutes.ValueMember = "DonneesEnCours";

            // chkJumeler gets the same member names but no data source here, so any items added to
            // it need Nom and DonneesEnCours properties.
            chkJumeler.DisplayMember = "Nom";
            chkJumeler.ValueMember = "DonneesEnCours";

            // GetRange makes a separate list, so inserting the "all branches" entry below does not
            // change the shared list in Singleton.
            List<Succursale> succursales = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count);
            // Only nom is set on this entry; BuildQuery filters by branch only when the selected
            // numero is greater than zero.
            Succursale succursale = new Succursale();
            if (Langue.IsAnglais())
            {
                cmbCategorie.DisplayMember = "DescriptionAn";
                cmbTypeVente.DisplayMember = "DescriptionAn";
                succursale.nom = "All branches";
                cmbCategorie.AutoCompleteCustomSource.AddRange(Singleton.GetInstance.LstCategories2.Select(c => c.DescriptionAn).ToArray());
                cmbTypeVente.AutoCompleteCustomSource.AddRange(Singleton.GetInstance.LstBatiments.Select(b => b.DescriptionAn).ToArray());
            }
            else
            {
                cmbCategorie.DisplayMember = "DescriptionFr";
                cmbTypeVente.DisplayMember = "DescriptionFr";
                succursale.nom = "Toutes les succursales";
                cmbCategorie.AutoCompleteCustomSource.AddRange(Singleton.GetInstance.LstCategories2.Select(c => c.DescriptionFr).ToArray());
                cmbTypeVente.AutoCompleteCustomSource.AddRange(Singleton.GetInstance.LstBatiments.Select(b => b.DescriptionFr).ToArray());
            }

            cmbCategorie.ValueMember = "IdCategorie";
            cmbCategorie.DataSource = Singleton.GetInstance.LstCategories2;
            // Clearing the selection after binding leaves SelectedValue null, so BuildQuery adds
            // no @idCat until the user picks a category; cmbTypeVente is treated the same way for
            // @vente.
            cmbCategorie.SelectedIndex = -1;

            succursales.Insert(0, succursale);

            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.DataSource = succursales;

            cmbTypeVente.ValueMember = "Id";
            cmbTypeVente.DataSource = Singleton.GetInstance.LstBatiments;
            cmbTypeVente.SelectedIndex = -1;
        }



        private StructQuery BuildQuery(string query, DateTime du, DateTime au)
        {
            (DataTable datatTable, Type[] columnType) = (null, null);
            using (MySqlConnection conn = new MySqlConnection(Util.GetConnectionString(null, true, null)))
            {
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = conn;
                    // Date drops the time of day, so the query compares whole days.
                    cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    // The combo boxes and text boxes may only be read on the UI thread, so all
                    // optional parameters are added inside this Invoke before the command runs.
                    Invoke(new Action(() =>
                    {
                        // The cast assumes ValueMember "numero" yields an int; the inserted "all
                        // branches" entry is meant to be excluded by the greater-than-zero test.
                        if (cmbSuccursale.SelectedValue != null && (int)cmbSuccursale.SelectedValue > 0)
                            cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = (int)cmbSuccursale.SelectedValue;

                        if (cmbTypeVente.SelectedValue != null)
                            cmd.Parameters.Add("@vente", MySqlDbType.Int32).Value = (int)cmbTypeVente.SelectedValue;

                        if (cmbCategorie.SelectedValue != null)
                            cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = (int)cmbCategorie.SelectedValue;

                        // Any non-blank user text adds both @idUser and @noVendeur from the
                        // fields, whatever was typed.
                        if (!string.IsNullOrWhiteSpace(txtUsager.Text))
                        {
                            cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
                            cmd.Parameters.Add("@noVendeur", MySqlDbType.String).Value = noVendeur;
                        }

                        if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                            cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = txtFournisseur.Text.Trim();

                        if (!string.IsNullOrWhiteSpace(txtClient.Text))
                        {
                            cmd.Parameters.Add("@client", MySqlDbType.String).Value = txtClient.Text.Trim();

                            // Both the typed number (@client) and, when the lookup finds a client,
                            // its id (@idClient) are bound; for an unknown number only @client is
                            // present.
                            Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim(), null, null);

                            if (client != null)
                                cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = client.IdClient;

                        }

                        if (!string.IsNullOrWhiteSpace(txtProduit.Text))
                            cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;

                    }));



                    // The query text should reference only parameters that the current filter
                    // values cause to be added above.
                    cmd.CommandText = query;
                    cmd.Connection.Open();
                    using (MySqlDataReader reader = cmd.ExecuteReader())




                    {

                        // The columns are added without a type, so the table stores every value as
                        // text; the real types are kept apart in columnType.
                        datatTable = new DataTable();



                        columnType = new Type[reader.FieldCount];

                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            datatTable.Columns.Add(reader.GetName(i));

                            columnType[i] = reader.GetFieldType(i);


                        }

                        while (reader.Read())
                        {
                            DataRow row = datatTable.NewRow();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {

                                // Null database values come through as DBNull and are stored
                                // unchanged.
                                row[i] = reader.GetValue(i);
                            }

                            datatTable.Rows.Add(row);
                        }


                        conn.Close();
                        cmd.Parameters.Clear();
                    }




                }
            }

            // The table and the type array are returned together, because PopulateSheet needs the
            // types to tell which text columns hold numbers.
            StructQuery structQuery = new StructQuery(datatTable, columnType);

            return structQuery;
        }

        /// <summary>
        /// Remplit une feuille dans le workbook
        /// </summary>
        private void PopulateSheet(StructQuery structQuery, XLWorkbook workbook, string sheetName)
        {
            DataTable tbl = structQuery.datatTable;

            // Each call adds one worksheet named sheetName to the caller's workbook.
            var ws = workbook.Worksheets.Add($"{sheetName}");

            // Ajout des entêtes
            for (int col = 0; col < tbl.Columns.Count; col++)
            {


                // Headers go in row 1, with Excel's 1-based columns, so table column 0 becomes
                // cell (1,1).
                ws.Cell(1, col + 1).Value = tbl.Columns[col].ColumnName;
            }
            // The bar is sized to the row count here and advanced once per row below, so it fills
            // exactly when the last row is written.
            Invoke(new Action(() => { progressBar1.Maximum = tbl.Rows.Count; }));

            for (int j = 0; j < tbl.Rows.Count; j++)
            {
                for (int i = 0; i < tbl.Columns.Count; i++)
                {
                    // Only columns whose source type was float, double or decimal are reformatted.
                    if (structQuery.columnType[i] == typeof(float)
                            || structQuery.columnType[i] == typeof(double)
                            || structQuery.columnType[i] == typeof(decimal))
                    {

                        try
                        {
                            // The stored text is parsed back to a decimal and rewritten with an
                            // invariant decimal point; for example "12,50" stored under a
                            // comma-decimal culture becomes "12.50". DBNull raises
                            // InvalidCastException and unparsable text raises FormatException, and
                            // both leave the cell value as it was.
                            tbl.Rows[j][i] = Convert.ToDecimal(tbl.Rows[j][i]).ToString(CultureInfo.InvariantCulture.NumberFormat);
                        }
                        catch (FormatException)
                        {

                        }

                        catch (System.InvalidCastException)
                        {

                        }



                    }

                    // Data starts in row 2, so row j, column i goes to cell (j+2, i+1). String
                    // columns are written through SetValue as text, and every other column is
                    // assigned directly.
                    if (structQuery.columnType[i] == typeof(String))


                        ws.Cell(j + 2, i + 1).SetValue(Convert.ToString(tbl.Rows[j][i]));
                    else

                        ws.Cell(j + 2, i + 1).Value = tbl.Rows[j][i];
                }
                // The bar advances once per written row, through Invoke because this loop may run
                // off the UI thread.
                Invoke(new Action(() => { progressBar1.PerformStep(); }));
            }
        }




    }
}
