/*
 * Lets the user find service calls by entering criteria in a row of boxes and a type list, then
 * hands the chosen call back. Each edit in a focused box restarts a short timer. When it fires,
 * the search moves back to the UI thread. There FiltrerLaListe builds a parameterised query and
 * reads at most 500 rows into AppelService objects, and AfficherLesAS fills the grid with them.
 * Double-clicking a row or using the select command loads the full call into ASSelectionne, copies
 * its number to the calling form when there is one, and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace RENSATIX
{
    public partial class frmRechercheAppelService : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Calling form that receives the chosen number; null when the parameterless constructor is
        /// used, in which case only ASSelectionne carries the result.
        /// </summary>
        private frmAppelService frmAS;
        /// <summary>
        /// Set only by SelectionEtFermer, so it stays null when the form is closed with the quit
        /// command or with no row chosen.
        /// </summary>
        public Entites.AppelService ASSelectionne;

        /// <summary>
        /// Milliseconds of quiet after the last keystroke before a search runs; typing 1, 2, 3 less
        /// than 500 ms apart gives a single query about 500 ms after the 3.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// Pending search timer; each focused edit replaces it, and its first tick disposes it.
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// Used when a service call form opens the search and wants the selected number written
        /// back to it.
        /// </summary>
        public frmRechercheAppelService(frmAppelService frm)
        {
            InitializeComponent();
            frmAS = frm;

            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtNumero, txtNumClient, txtClient, txtRef, txtRep , txtNomAdresse, txtNoReclamation});
            Chargement();
        }

        public frmRechercheAppelService()
        {
            InitializeComponent();

            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtNumero, txtNumClient, txtClient, txtRef, txtRep , txtNomAdresse, txtNoReclamation });
            Chargement();
        }

        private void Chargement()
        {
            // Service call types for the combo; the returned list is edited in place below to add
            // a blank first entry.
            var leType = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(Entites.TypesEntite.AppelService, null, null, true);

            // The shown text follows the UI language, while the bound value is always the type Id.
            if (Langue.IsAnglais())
                cmbTypeAppel.DisplayMember = "DescriptionAn";
            else
                cmbTypeAppel.DisplayMember = "DescriptionFr";
            cmbTypeAppel.ValueMember = "Id";

            // The blank entry with Id 0 sits first, so it is selected by default, and
            // FiltrerLaListe treats 0 as no type filter.
            leType.Insert(0, new Entites.TypeEntite(0, "", "", Entites.TypesEntite.AppelService, 0 , "",string.Empty,false) );
            cmbTypeAppel.DataSource = leType;

            // Handlers are attached only after DataSource is set, so binding the combo starts no
            // search; every criterion shares one delayed handler.
            txtNumero.TextChanged += new EventHandler(TextChangedEvent);
            txtClient.TextChanged += new EventHandler(TextChangedEvent);
            txtRef.TextChanged += new EventHandler(TextChangedEvent);
            txtRep.TextChanged += new EventHandler(TextChangedEvent);
            txtNumClient.TextChanged += new EventHandler(TextChangedEvent);
            txtNomAdresse.TextChanged += new EventHandler(TextChangedEvent);
            txtNoReclamation.TextChanged += new EventHandler(TextChangedEvent);
            cmbTypeAppel.SelectedIndexChanged += new EventHandler(TextChangedEvent);
        }

        private void SelectionEtFermer()
        {
            // Does nothing when no row is current, which is the state AfficherLesAS leaves after
            // each refill until the user picks a row.
            if (dgvAS.CurrentCell != null && dgvAS.CurrentCell.RowIndex >= 0)
            {
                // Column 0 holds the call number as text; it is turned back into an int to fetch
                // the whole call from the database.
                ASSelectionne = Entites.Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(Convert.ToInt32(dgvAS.CurrentRow.Cells[0].Value));
                if (frmAS != null)
                    frmAS.noAppelService = dgvAS.CurrentRow.Cells[0].Value.ToString();
                this.Close();
            }
        }

        /// <summary>
        /// Afficher dans la grille tous les AS. sont affiché ceux dont le client est indiqué et ceux sans client affecté
        /// </summary>
        /// <param name="lesAppelsService"></param>
        private void AfficherLesAS(List<Entites.AppelService> lesAppelsService)
        {
            // The grid is rebuilt from scratch; the cell indexes below follow the column order set
            // in the designer.
            dgvAS.Rows.Clear();

            foreach (var appel in lesAppelsService)
            {
                DataGridViewRow nouvelleLigne = new DataGridViewRow();

                nouvelleLigne.CreateCells(dgvAS);
                nouvelleLigne.Cells[0].Value = appel.strNumero;
                nouvelleLigne.Cells[1].Value = appel.client;
                nouvelleLigne.Cells[2].Value = appel.NomClient;
                nouvelleLigne.Cells[3].Value = appel.strReference;
                nouvelleLigne.Cells[4].Value = appel.NomRep;
                // The description lookup returns an array whose index 1 is the English text and
                // index 0 the French.
                if(Langue.IsAnglais())
                    nouvelleLigne.Cells[5].Value = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(appel.typeAppel)[1];
                else
                    nouvelleLigne.Cells[5].Value = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(appel.typeAppel)[0];
                // Delivery name and three address lines joined with single spaces; null parts
                // become empty, so "ABC", "1 RUE", null, null shows as "ABC 1 RUE" followed by two
                // spaces.
                nouvelleLigne.Cells[6].Value = appel.livraisonNom + " " + appel.livraisonAdresse1 + " " + appel.livraisonAdresse2 + " " + appel.livraisonAdresse3; 
                nouvelleLigne.Cells[7].Value = appel.reclamation;
                                
                dgvAS.Rows.Add(nouvelleLigne);
            }
            // Clearing the selection and the current cell means the select command does nothing
            // until the user chooses a row.
            dgvAS.ClearSelection();
            dgvAS.CurrentCell = null;
        }

        private void FiltrerLaListe()
        {
            // Busy cursor for the whole query, set back to the default at the end.
            this.Cursor = Cursors.AppStarting;
            string noAppelService = txtNumero.Text.Trim();
            string noClient = txtNumClient.Text.Trim();
            string client = txtClient.Text.Trim();
            string reference = txtRef.Text.Trim();
            string representant = txtRep.Text.Trim();
            string nomAdresse = txtNomAdresse.Text.Trim();
            string noReclamation = txtNoReclamation.Text.Trim();
            // The blank first entry yields 0 here.
            int typeAppel = Convert.ToInt32( cmbTypeAppel.SelectedValue);

            string whereClause = "";
            Dictionary<string, object> parametres = new Dictionary<string, object>();
            // The always-true aps.Id > 0 lets every condition below be appended with AND; the
            // client name is the last name alone when type_client is 1, otherwise first name,
            // space, last name.
            string requete = "SELECT cast(aps.numero as char) as numero, aps.Client as client, if (cl.type_client = 1, ifnull(cl.nom, ''), concat(ifnull(cl.prenom, ''), ' ', ifnull(cl.nom, ''))) as NomClient, cast(aps.reference as char) as reference, coalesce(us.nomusager,\"\") as NomRep, aps.livraisonnom, aps.livraisonadresse1, aps.livraisonadresse2, aps.livraisonadresse3, aps.statut, aps.TypeAppel,aps.Reclamation FROM appelservice aps left join usager us on (aps.representant = us.id) left join client_s cl on aps.Client = cl.numero WHERE aps.Id > 0 ";


            // Rows with status 2 are left out while the box is checked, which it is by default.
            if (ChkNePasAffFermer.Checked)
                whereClause += " and aps.statut <> 2";

            // Number, client number, reference, representative and claim number match as prefixes
            // (value + "%"), so "12" finds 12, 120 and 1234.
            if (noAppelService != "")
            {
                whereClause += " AND cast(aps.numero as char) LIKE @noAppelService";
                parametres.Add("@noAppelService", noAppelService + "%");
            }

            if (noClient != "")
            {
                whereClause += " AND aps.Client LIKE @noClient";
                parametres.Add("@noClient", noClient + "%");
            }

            // Client text may appear anywhere in the first or last name; UCASE on the columns
            // pairs with the boxes, which force upper case, so the match ignores case.
            if (client != "")
            {
                whereClause += " AND (UCASE(coalesce(cl.prenom,\"\")) LIKE @client or UCASE(coalesce(cl.nom,\"\")) LIKE @client)";
                parametres.Add("@client", "%" + client + "%");
            }

            if (reference != "")
            {
                whereClause += " AND cast(aps.reference as char) LIKE @reference";
                parametres.Add("@reference", reference + "%");
            }

            if (representant != "")
            {
                whereClause += " AND UCASE(coalesce(us.nomusager,\"\")) LIKE @representant";
                parametres.Add("@representant", representant + "%");
            }

            // Id 0 is the blank entry and adds no condition; any other Id restricts results to
            // that type.
            if ((int)cmbTypeAppel.SelectedValue != 0)                
               whereClause += " AND aps.TypeAppel = " + typeAppel.ToString();

            if (!String.IsNullOrWhiteSpace(noReclamation))
            {
                whereClause += " AND UCASE(coalesce(aps.Reclamation,\"\")) LIKE @noReclamation";
                parametres.Add("@noReclamation", noReclamation + "%");
            }

            // Each space-separated word gets its own parameter, and every word must appear
            // somewhere in the joined delivery fields, in any order: "RUE 12" gives @adresse0 =
            // "%RUE%" and @adresse1 = "%12%".
            if (nomAdresse != "")
            {
                int indexAdresse = 0;
                foreach (string sou_chaine in nomAdresse.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string nomParametre = "@adresse" + indexAdresse.ToString();
                    whereClause += " and concat(ifnull(aps.livraisonnom, ''), ' ', ifnull(aps.livraisonadresse1, ''), ' ', ifnull(aps.livraisonadresse2, ''), ' ', ifnull(aps.livraisonadresse3, '')) like " + nomParametre;
                    parametres.Add(nomParametre, "%" + sou_chaine + "%");
                    indexAdresse++;
                }
            }                                   
            
            // Newest calls come first, capped at 500 rows.
            string executerRequete = requete + whereClause + " order by aps.dateouverture desc limit 500;";
            List<Entites.AppelService> lesAppelsService = new List<Entites.AppelService>();

            // Reader columns are read by position, so their order must match the SELECT list;
            // indexes 7, 8 and 11 may be null.
            using (Connexion connexionBD = new Connexion(true))
            {
                MySqlConnector.MySqlCommand commandeSQL = connexionBD.MySqlCommande;

                commandeSQL.CommandText = executerRequete;
                foreach (var parametre in parametres)
                    commandeSQL.Parameters.AddWithValue(parametre.Key, parametre.Value);
                commandeSQL.Connection.Open();

                MySqlConnector.MySqlDataReader resultatSQL = commandeSQL.ExecuteReader();
                while (resultatSQL.Read())
                {
                    Entites.AppelService appel = new Entites.AppelService(
                        resultatSQL.GetString(0),
                        resultatSQL.GetString(1),
                        resultatSQL.GetString(2),
                        resultatSQL.GetString(3),
                        resultatSQL.GetString(4),
                        resultatSQL.GetString(5),
                        resultatSQL.GetString(6),
                        resultatSQL.IsDBNull(7) ? null : resultatSQL.GetString(7),
                        resultatSQL.IsDBNull(8) ? null : resultatSQL.GetString(8),
                        resultatSQL.GetInt32(9),
                        resultatSQL.GetInt32(10),
                        resultatSQL.IsDBNull(11) ? null : resultatSQL.GetString(11));

                    lesAppelsService.Add(appel);
                }
                commandeSQL.Connection.Close();
            }

            AfficherLesAS(lesAppelsService);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fonction exécutée avec un délai
        /// </summary>
        /// <param name="obj"></param>
        void TimerElapsed(object obj)
        {
            // The timer is disposed before the search, so despite its repeating period it fires
            // once per pause in typing.
            DisposeTimer();
            // we need to come back onto the UI thread to do UI stuff
            CheckSyntaxAndReport();

        }

        /// <summary>
        /// Fin du timer
        /// </summary>
        void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        private void CheckSyntaxAndReport()
        {
            // Timer callbacks run on a thread-pool thread, so the search is sent to the UI thread
            // with Invoke; it is skipped when the form has no window handle.
            if (this.IsHandleCreated)
            {
                this.Invoke((Action)(() =>
                {
                    FiltrerLaListe();

                }));
            }
        }

        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control c = sender as Control;
            if (!c.ContainsFocus)
                return;  // they aren't typing into it..

            // Each focused edit cancels the pending timer and starts a new one, pushing the search
            // back by the full delay.
            DisposeTimer();
            this.timer = new System.Threading.Timer(this.TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void dgvAS_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SelectionEtFermer();
        }

        private void qASSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The grid handler ignores its arguments, so nulls are passed.
            dgvAS_CellDoubleClick(null, null);
        }

        private void qASQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // An empty number tells the caller that nothing was chosen; ASSelectionne is left as
            // it was.
            if (frmAS != null)
                frmAS.noAppelService = "";
            this.Close();
        }

        private void txtNumero_Enter(object sender, EventArgs e)
        {
            // Selecting the whole text lets a new criterion replace the old one as soon as the
            // user types.
            txtNumero.SelectAll();
        }

        private void txtNumClient_Enter(object sender, EventArgs e)
        {
            txtNumClient.SelectAll();
        }

        private void txtClient_Enter(object sender, EventArgs e)
        {
            txtClient.SelectAll();
        }

        private void txtRef_Enter(object sender, EventArgs e)
        {
            txtRef.SelectAll();
        }

        private void txtRep_Enter(object sender, EventArgs e)
        {
            txtRep.SelectAll();
        }

        private void qASVider_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Clears every criterion and puts the type list back on the blank entry.
            txtNumero.Text = "";
            txtNumClient.Text = "";
            txtClient.Text = "";
            txtRef.Text = "";
            txtRep.Text = "";
            txtNoReclamation.ResetText();            
            cmbTypeAppel.SelectedIndex = 0;
            txtNomAdresse.ResetText();
        }

        private void txtNumero_KeyUp(object sender, KeyEventArgs e)
        {
            // The Down arrow moves focus into the results so the keyboard can walk the rows.
            if (e.KeyCode == Keys.Down)
            {
                dgvAS.Focus();
            }
        }

        private void txtNumClient_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvAS.Focus();
            }
        }

        private void txtClient_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvAS.Focus();
            }
        }

        private void txtRef_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvAS.Focus();
            }
        }

        private void txtRep_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvAS.Focus();
            }
        }

        private void frmRechercheAppelService_Resize(object sender, EventArgs e)
        {
            // The grid follows the form with fixed margins: a 1247 x 750 form gives a 1241 x 650
            // grid.
            dgvAS.Height = this.Height - 100;
            dgvAS.Width = this.Width - 6;
        }                            

        private void ChkNePasAffFermer_CheckedChanged(object sender, EventArgs e)
        {
            // Checkbox changes refilter at once, without the typing delay.
            FiltrerLaListe();
        }

        private void frmRechercheAppelService_Shown(object sender, EventArgs e)
        {
            // Paints the form before the first search, which holds the UI thread while it runs.
            Refresh();
                      
            FiltrerLaListe();

            // English captions replace the French text set in the designer for these columns and
            // the title.
            if (Langue.IsAnglais())
            {

                colTypeAppel.HeaderText = "Service call type";
                ColReclamation.HeaderText = "Claim number";
                Text = "search for service calls";
            }
        }
    }
}
