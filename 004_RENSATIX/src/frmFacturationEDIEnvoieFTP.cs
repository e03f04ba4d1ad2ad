/*
 * Sends electronic billing files to each buying group's FTP site and shows the progress in a
 * virtual-mode grid, with one row per EnvoieFtp in the list passed to the constructor. When the
 * form is shown, every entry not flagged TestTransmission is uploaded on its own task. Each task's
 * continuation marks the entry as sent or failed, refreshes the grid, and writes an archive record
 * with one detail per invoice id. Entries flagged TestTransmission wait until the user clicks
 * their state cell and confirms. The grid reads and formats cells straight from the list, and
 * reads rows under the token lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;

namespace RENSATIX
{
    public partial class frmFacturationEDIEnvoieFTP : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Held by reference as given by the caller, so the state changes made here are visible to
        /// it. The grid row index equals the list index.
        /// </summary>
        private List<EnvoieFtp> envoies;
        /// <summary>
        /// Lock object shared by the grid handlers and the upload continuations, which run on other
        /// threads.
        /// </summary>
        private object token;
        /// <summary>
        /// Bold font for final states. The underlined variant marks state cells that react to a
        /// click.
        /// </summary>
        private Font bFont;
        private Font buFont;

        public frmFacturationEDIEnvoieFTP(List<EnvoieFtp> envoiesFtp)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the English texts replace the designer's French
            // ones.
            this.ChargerTraduction();
            this.bFont = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold);
            this.buFont = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold | FontStyle.Underline);
            this.token = new object();
            this.envoies = envoiesFtp;
        }

        /// <summary>
        /// Only the English case is handled. Otherwise the French designer texts stay, and the FTP
        /// column header is never changed.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais() == true)
            {
                this.Text = "Send electronically";
                this.ColBanniere.HeaderText = "Buying group";
                this.ColFichier.HeaderText = "File";
                this.ColEtat.HeaderText = "Result";
                this.btnTerminer.Text = "Finish";
            }
        }

        /// <summary>
        /// Runs on a worker task. Any upload exception faults the task, and the continuations read
        /// that fault.
        /// </summary>
        private void Envoyer(EnvoieFtp envoie)
        {
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                client.Credentials = new System.Net.NetworkCredential(envoie.ParamBanniere.Username, envoie.ParamBanniere.Password);
                client.UploadFile(envoie.GetUrlFtp.Replace("\\", "//") + "/" + envoie.Fichier, "STOR", envoie.Path);
            }
        }

        /// <summary>
        /// In virtual mode the grid stores no values and asks for each cell here. The row index is
        /// bounds-checked against the list before it is read.
        /// </summary>
        private void dgvBannieres_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.envoies.Count)
            {
                EnvoieFtp envoie;
                lock (token)
                {
                    envoie = this.envoies[e.RowIndex];
                }

                // Dispatches on the column name, so renaming a designer column silently leaves its
                // cells empty.
                switch (this.dgvBannieres.Columns[e.ColumnIndex].Name)
                {
                    case "ColBanniere":
                        e.Value = envoie.Banniere;
                        break;
                    case "ColFtp":
                        e.Value = envoie.GetUrlFtp;
                        break;
                    case "ColFichier":
                        e.Value = envoie.Fichier;
                        break;
                    case "ColEtat":
                        e.Value = envoie.Etat;
                        break;
                }
            }
        }

        private void frmFacturationEDIEnvoieFTP_Shown(object sender, EventArgs e)
        {
            // Paints the form before the UI thread blocks in WaitAll below.
            this.Refresh();
            this.Cursor = Cursors.AppStarting;
            // Creates empty virtual rows, one per entry. Their contents come from CellValueNeeded.
            this.dgvBannieres.Rows.Add(this.envoies.Count);
            this.dgvBannieres.ClearSelection();
            var tasks = new List<Task>();

            // Test entries are skipped here and stay idle until clicked in the grid.
            foreach (var envoie in this.envoies.FindAll((env) => env.TestTransmission == false))
            {
                Task task = Task.Run(() => this.Envoyer(envoie));
                // The continuation runs whether the upload succeeded, faulted or was canceled. Its
                // Status decides which state is recorded.
                task.ContinueWith((tsk) =>
                {
                    //Saving send result
                    var archive = new Entites.FacturationEDI.Archive();
                    archive.IdBanniere = envoie.ParamBanniere.IdBanniere;
                    archive.IdUsager = Auth.Usager.Id;
                    archive.NomFichier = envoie.Fichier;

                    if (tsk.Status == TaskStatus.Faulted || tsk.Status == TaskStatus.Canceled)
                    {
                        archive.EtatDuTransfert = Entites.FacturationEDI.Archive.Etat.error;
                        // On a fault, the task's Exception wraps the upload exception, so the
                        // inner message is the useful one.
                        archive.MsgErreur = tsk.Exception.InnerException != null ? tsk.Exception.InnerException.Message : string.Empty;

                        lock (this.token)
                        {
                            envoie.Etat = Langue.IsAnglais() == true ? "Error" : "Erreur";
                            envoie.MsgErreur = tsk.Exception.InnerException != null ? tsk.Exception.InnerException.Message : string.Empty;
                            envoie.Erreur = true;
                            // BeginInvoke queues the refresh on the grid's UI thread without
                            // waiting for it.
                            this.dgvBannieres.BeginInvoke((MethodInvoker)delegate
                            {
                                this.dgvBannieres.Refresh();
                            });
                        }
                    }
                    else
                    {
                        archive.EtatDuTransfert = Entites.FacturationEDI.Archive.Etat.succeed;

                        lock (this.token)
                        {
                            envoie.Etat = Langue.IsAnglais() ? "Sent" : "Envoyé";
                            envoie.Reussi = true;
                            this.dgvBannieres.BeginInvoke((MethodInvoker)delegate
                            {
                                this.dgvBannieres.Refresh();
                            });
                        }
                    }

                    // An archive record is written only when the entry carries invoice ids, and
                    // each id becomes one Detail row linked to archive.IdArchive.
                    if (envoie.IDsFactures != null)
                    {
                        try
                        {
                            using (Connexion cnn = new Connexion(true))
                            {
                                cnn.MySqlCommande.Connection.Open();
                                archive.Insert(cnn.MySqlCommande);

                                envoie.IDsFactures.ForEach((id) =>
                                {
                                    var detail = new Entites.FacturationEDI.Archive.Detail(0, archive.IdArchive, id);
                                    detail.Insert(cnn.MySqlCommande);
                                });

                                cnn.MySqlCommande.Connection.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Database errors are reported through the UI thread and do not change
                            // the entry's state in the grid.
                            this.dgvBannieres.BeginInvoke((MethodInvoker)delegate
                            {
                                MessageBox.Show(ex.Message, Langue.IsAnglais() == true ? "Error" : "Erreur");
                            });
                        }
                    }
                });
                tasks.Add(task);
            }

            try
            {
                // Waits only on the upload tasks, not on the continuations, so archiving may still
                // be running when the button is enabled. With an infinite timeout it returns true,
                // or throws if any upload faulted.
                if (Task.WaitAll(tasks.ToArray(), -1))
                {
                    this.btnTerminer.Enabled = true;
                    this.Cursor = Cursors.Default;
                }
            }
            catch (AggregateException)
            {
                this.btnTerminer.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// This is the only way to close the form, since the designer hides the control box.
        /// </summary>
        private void btnTerminer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only the state column is styled, based on the entry's flags in priority order: success,
        /// then error, then pending test.
        /// </summary>
        private void dgvBannieres_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.envoies.Count)
            {
                if (this.dgvBannieres.Columns[e.ColumnIndex].Name != "ColEtat")
                    return;

                EnvoieFtp envoie;
                lock (token)
                {
                    envoie = this.envoies[e.RowIndex];
                }

                // Each branch sets cell styles but never resets them. A cell keeps any earlier
                // style that a later branch does not override.
                if (envoie.Reussi == true)
                {
                    this.dgvBannieres.Rows[e.RowIndex].Cells["ColEtat"].Style.BackColor = Color.LightGreen;
                    this.dgvBannieres.Rows[e.RowIndex].Cells["ColEtat"].Style.SelectionBackColor = Color.LightGreen;
                    this.dgvBannieres.Rows[e.RowIndex].Cells["ColEtat"].Style.Font = this.bFont;
                }
                else if (envoie.Erreur == true)
                {
                    this.dgvBannieres.Rows[e.RowIndex].Cells["ColEtat"].Style.BackColor = Util.GetCouleurTextbox;
                    this.dgvBannieres.Rows[e.RowIndex].Cells["ColEtat"].Style.SelectionBackColor = Util.GetCouleurTextbox;

                    // An error with a message is underlined in link colour, because clicking it
                    // shows the message.
                    if (string.IsNullOrWhiteSpace(envoie.MsgErreur) == false)
                    {
                        this.dgvBannieres.Rows[e.RowIndex].Cells["ColEtat"].Style.Font = this.buFont;
                        this.dgvBannieres.Rows[e.RowIndex].Cells["ColEtat"].Style.ForeColor = SystemColors.HotTrack;
                        this.dgvBannieres.Rows[e.RowIndex].Cells["ColEtat"].Style.SelectionForeColor = SystemColors.HotTrack;
                    }
                    else
                        this.dgvBannieres.Rows[e.RowIndex].Cells["ColEtat"].Style.Font = this.bFont;
                }
                else if (envoie.TestTransmission == true)
                {
                    this.dgvBannieres.Rows[e.RowIndex].Cells["ColEtat"].Style.Font = this.buFont;
                    this.dgvBannieres.Rows[e.RowIndex].Cells["ColEtat"].Style.ForeColor = SystemColors.HotTrack;
                    this.dgvBannieres.Rows[e.RowIndex].Cells["ColEtat"].Style.SelectionForeColor = SystemColors.HotTrack;
                }
            }
        }

        /// <summary>
        /// Clicks act only on the state column. An error message takes precedence over the
        /// test-send prompt.
        /// </summary>
        private void dgvBannieres_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            EnvoieFtp envoie;

            if (e.RowIndex > -1 && e.RowIndex < this.envoies.Count)
            {
                if (this.dgvBannieres.Columns[e.ColumnIndex].Name != "ColEtat")
                    return;

                lock (token)
                {
                    envoie = this.envoies[e.RowIndex];
                }

                if (string.IsNullOrWhiteSpace(envoie.MsgErreur) == false)
                {
                    MessageBox.Show(envoie.MsgErreur, Langue.IsAnglais() == true ? "Error" : "Erreur");
                }
                else if (envoie.TestTransmission == true)
                {
                    string msg;
                    if (Langue.IsAnglais() == true)
                        msg = "Would you like to send a test file to " + envoie.Banniere + " ?";
                    else
                        msg = "Désirez-vous envoyer un fichier test à " + envoie.Banniere + " ?";

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    // Clearing the flag before sending means a second click on this cell no longer
                    // offers the test send.
                    envoie.TestTransmission = false;
                    envoie.Etat = Langue.IsAnglais() == true ? "Sending in progress" : "Envoie en cours";
                    this.dgvBannieres.Refresh();

                    Task task = Task.Run(() => this.Envoyer(envoie));
                    // Unlike the uploads started when the form is shown, this path writes no
                    // archive record and is not awaited.
                    task.ContinueWith((tsk) =>
                    {
                        if (tsk.Status == TaskStatus.Faulted || tsk.Status == TaskStatus.Canceled)
                        {
                            lock (this.token)
                            {
                                envoie.Etat = Langue.IsAnglais() == true ? "Error" : "Erreur";
                                envoie.MsgErreur = tsk.Exception.InnerException != null ? tsk.Exception.InnerException.Message : string.Empty;
                                envoie.Erreur = true;
                                this.dgvBannieres.BeginInvoke((MethodInvoker)delegate
                                {
                                    this.dgvBannieres.Refresh();
                                });
                            }
                        }
                        else
                        {
                            lock (this.token)
                            {
                                envoie.Etat = Langue.IsAnglais() ? "Sent" : "Envoyé";
                                envoie.Reussi = true;
                                this.dgvBannieres.BeginInvoke((MethodInvoker)delegate
                                {
                                    this.dgvBannieres.Refresh();
                                });
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Holds one transmission: display values, the local file, the group's FTP settings, the
        /// invoice ids to archive, and state flags updated from worker threads.
        /// </summary>
        public class EnvoieFtp
        {
            public string Banniere { get; set; }
            public string Fichier { get; set; }
            public string Path { get; set; }
            public string Etat { get; set; }
            public Entites.Parametre.Banniere ParamBanniere { get; set; }
            public bool Reussi { get; set; }
            public bool Erreur { get; set; }
            public bool TestTransmission { get; set; }
            public string MsgErreur { get; set; }
            public List<int> IDsFactures { get; set; }
            /// <summary>
            /// Appends "//" and the folder to the base URL when the folder is not blank. The grid
            /// shows this value and Envoyer uploads to it.
            /// </summary>
            public string GetUrlFtp
            {
                get
                {
                    string strUrl = this.ParamBanniere.URL;
                    if (string.IsNullOrWhiteSpace(this.ParamBanniere.Repertoire) == false)
                        strUrl += "//" + this.ParamBanniere.Repertoire;
                    return strUrl;
                }
            }
        }
    }
}
