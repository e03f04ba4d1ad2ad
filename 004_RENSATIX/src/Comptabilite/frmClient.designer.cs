namespace RENSATIX.Comptabilite
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid;
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;

    public partial class frmClient
    {
        #region Evenements

        private void btnForwardEmail_Click(object sender, EventArgs e)
        {
            if (!devExpressComponentsInitialized) return;
            if (htr == null) return;

            RENSATIX.Entites.Parametre.PlatformeCourriel platEnvoi = RENSATIX.Entites.Parametre.PlatformeCourriel.usager;
            string[] lst = Methodes.LireFichierCourriel();
            if (!string.IsNullOrWhiteSpace(lst[0]))
            {
                Enum.TryParse(lst[1], out platEnvoi);
            }
            if (platEnvoi == Entites.Parametre.PlatformeCourriel.outlook365)
            {
                this.Cursor = Cursors.AppStarting;
                Microsoft.Office.Interop.Outlook.Application o = new Microsoft.Office.Interop.Outlook.Application();
                Microsoft.Office.Interop.Outlook._MailItem mail = (Microsoft.Office.Interop.Outlook._MailItem)o.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                mail.HTMLBody = replaceBody(richEditHtml.HtmlText);
                mail.Subject = !string.IsNullOrWhiteSpace(htr.Sujet) && (htr.Sujet.Length < 3 || htr.Sujet.Substring(0, 3).ToUpper() != "RE:") ? "RE: " + htr.Sujet : htr.Sujet;
                foreach (CRM.VmHistoriqueCourriel.PieceJointe pj in lstPjsGlobal)
                {
                    if (htr.CorpsHtml.Contains("cid:" + pj.Nom)) continue;
                    string chemin = CheminPieceJointe(pj.Nom);
                    if (chemin == null) continue;
                    if (System.IO.File.Exists(chemin)) continue;
                    System.IO.File.WriteAllBytes(chemin, pj.PieceJointe_Blob);
                    mail.Attachments.Add(chemin, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, Type.Missing, Type.Missing);
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        System.IO.File.Delete(chemin);
                    });
                }
                this.Cursor = Cursors.Default;
                mail.Display();
            }
        }

        private static string CheminPieceJointe(string nom)
        {
            string fichier = System.IO.Path.GetFileName(nom ?? string.Empty);
            if (string.IsNullOrWhiteSpace(fichier) || fichier == "." || fichier == "..") return null;
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fichier);
        }

        private void dgvNotesShow_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstNoteCategories.Count) return;
            Client.Note noteCourante = lstNoteCategories[e.RowIndex];
            if (dgvNotesShow.Columns[e.ColumnIndex].Name == ColFact.Name)
            {
                if (noteCourante.EstSignature) return;
                noteCourante.AfficherFacturation = noteCourante.AfficherFacturation ? false : true;
                noteCourante.Update(null, null, true);
                string message = "Enregistré!";
                if (Langue.IsAnglais()) message = "Saved!";
                MessageBox.Show(message, "Attention");
            }
        }

        private void dgvNotesShow_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!(e.RowIndex > -1 && e.RowIndex < lstNoteCategories.Count)) return;

            if (dgvNotesShow.Columns[e.ColumnIndex].Name == ColFact.Name)
            {
                if (lstNoteCategories[e.RowIndex].EstSignature) return;
                dgvNotesShow.EndEdit();
            }
        }

        private void cmbContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTblCourriels(false);
        }
        private void txtCourriel_TextChanged(object sender, EventArgs e)
        {
            txtCourriel.Modified = true;
        }

        private void btnReplyAll_Click(object sender, EventArgs e)
        {
            if (!devExpressComponentsInitialized) return;
            if (htr == null) return;

            RENSATIX.Entites.Parametre.PlatformeCourriel platEnvoi = RENSATIX.Entites.Parametre.PlatformeCourriel.usager;
            string[] lst = Methodes.LireFichierCourriel();
            if (!string.IsNullOrWhiteSpace(lst[0]))
            {
                Enum.TryParse(lst[1], out platEnvoi);
            }
            if (platEnvoi == Entites.Parametre.PlatformeCourriel.outlook365)
            {
                this.Cursor = Cursors.AppStarting;
                Microsoft.Office.Interop.Outlook.Application o = new Microsoft.Office.Interop.Outlook.Application();
                Microsoft.Office.Interop.Outlook._MailItem mail = (Microsoft.Office.Interop.Outlook._MailItem)o.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                mail.To = htr.EmailEnvoyeur + "; " + htr.Recipients + "; " + htr.CCs;
                mail.HTMLBody = replaceBody(richEditHtml.HtmlText);
                mail.Subject = !string.IsNullOrWhiteSpace(htr.Sujet) && (htr.Sujet.Length < 3 || htr.Sujet.Substring(0, 3).ToUpper() != "RE:") ? "RE: " + htr.Sujet : htr.Sujet;
                foreach (CRM.VmHistoriqueCourriel.PieceJointe pj in lstPjsGlobal)
                {
                    if (htr.CorpsHtml.Contains("cid:" + pj.Nom)) continue;
                    string chemin = CheminPieceJointe(pj.Nom);
                    if (chemin == null) continue;
                    if (System.IO.File.Exists(chemin)) continue;
                    System.IO.File.WriteAllBytes(chemin, pj.PieceJointe_Blob);
                    mail.Attachments.Add(chemin, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, Type.Missing, Type.Missing);
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        System.IO.File.Delete(chemin);
                    });
                }
                this.Cursor = Cursors.Default;
                mail.Display();
            }
        }

        private void dgvNotesShow_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e != null && (e.RowIndex <= -1 || e.RowIndex >= lstNoteCategories.Count)) return;
            Client.Note noteCourante = lstNoteCategories[e.RowIndex];

            if (dgvNotesShow.Columns[e.ColumnIndex].Name == ColMessage.Name)
            {
                if (noteCourante.EstSignature)
                {
                    e.CellStyle.Font = fNote;
                    e.CellStyle.ForeColor = System.Drawing.SystemColors.HotTrack;
                }
            }
        }

        private void customTabCtrl1_SelectedIndexChanging(object sender, Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventArgs args)
        {
            if (constructeurEnCours != null &&
                (customTabCtrl1.TabPages[args.NewSelectedIndex] == tabHistoriqueCourriels || customTabCtrl1.TabPages[args.NewSelectedIndex] == tabNote))
            {
                if (!devExpressComponentsInitialized)
                {
                    Cursor = Cursors.AppStarting;
                    InitializeDevExpressComponent();
                    ChargementControlDevexpress();
                    Cursor = Cursors.Default;
                }
            }
        }

        #endregion
    }
}
