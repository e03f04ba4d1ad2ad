/*
 * Builds a CSV list of client databases that have no travaux_en_cours row for one fixed date. The
 * click handler first resets the file to its header line. It then collects candidate schemas from
 * information_schema and opens one connection per schema. A schema's name is appended to the file
 * when the query for that date returns nothing. The progress calls advance once per schema,
 * whether it was checked or skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.IO;
using MySqlConnector;
using System.Net.Http;
using System.Data.Common;
using DevExpress.XtraEditors;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        private void btnCreateNewEvent_Click(object sender, EventArgs e)
        {
                // Opening with append set to false truncates any earlier list, so each click
                // starts from the header line alone.
                using (StreamWriter fs = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + @"params\clients_sanstec.csv", false))
                {
                    fs.WriteLine("Client");
                    fs.Flush();
                }

                string strcon = "Server=;Port=3306;Uid=;Pwd=;AllowUserVariables=true;ConvertZeroDatetime=True;";
                List<string> listebd = new List<string>();
                using (var _connexion = new MySqlConnection(strcon))
                {
                    // A schema counts as a client database when it contains a version_rensatix
                    // table; each schema name comes back once per such table.
                    MySqlCommand cmd_noms_tables = new MySqlCommand
                    {
                        Connection = _connexion,
                        CommandText = @"select table_schema from information_schema.tables where table_name = 'version_rensatix';"
                    };

                    cmd_noms_tables.Connection.Open();
                    MySqlDataReader reader = cmd_noms_tables.ExecuteReader();
                    while (reader.Read())
                    {
                        listebd.Add(reader.GetString(0));
                    }
                    cmd_noms_tables.Connection.Close();
                }

                int nbr_progress = 0;
                // The maximum is the count minus one, while progress reaches the full count after
                // the last schema: with three schemas it is set to 2 and ends at 3.
                SetMax(listebd.Count - 1);
                foreach (string db in listebd)
                {
                    SetQuantite(db);

                    // Demo and test schemas are skipped but still counted, so progress stays in
                    // step with listebd; Contains matches demo_ anywhere in the name.
                    if (db.Contains("demo_") || db == "rensatix_beta" || db == "rensatix_dev" || db == "rensatix_demo")
                    {
                        nbr_progress++;
                        SetProgress(nbr_progress);
                        continue;
                    }

                    using (var _connexion = new MySqlConnection(strcon + $"Database={db};"))
                    {
                        MySqlCommand cmd = _connexion.CreateCommand();
                        // Only whether any row exists matters here; none of the returned columns
                        // are read.
                        cmd.CommandText = "select * from travaux_en_cours where date = '2026-11-17'";
                        cmd.Connection.Open();
                        MySqlDataReader reader = cmd.ExecuteReader();

                        if (!reader.HasRows)
                        {
                            // Append mode adds one schema name per line under the header written
                            // at the start, so the file lists every unskipped schema with no
                            // matching row.
                            using (StreamWriter fs = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + @"params\clients_sanstec.csv", true))
                            {
                                fs.WriteLine(db);
                                fs.Flush();
                            }
                        }

                        cmd.Connection.Close();
                    }

                    nbr_progress++;
                    SetProgress(nbr_progress);
                }
        }
    }
}
