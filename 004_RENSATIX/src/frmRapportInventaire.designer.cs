using System;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmRapportInventaire : QRibbonForm
    {
        void dgvMouvement_ColumnHeaderMouseClick(System.Object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var ascending = false;
                if (dgvMouvement.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascending = true;
                    dgvMouvement.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvMouvement.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                foreach (DataGridViewColumn col in dgvMouvement.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    else
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvMouvement.Columns[e.ColumnIndex].Name)
                {
                    case "ColProduit": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.Produit).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.Produit).ToList(); break;
                    case "ColStock": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.NumStck).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.NumStck).ToList(); break;
                    case "ColDescrip": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.Description).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.Description).ToList(); break;
                    case "ColUsagerMouvement": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.Usager).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.Usager).ToList(); break;
                    case "ColSucc": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.NumSuccursale).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.NumSuccursale).ToList(); break;
                    case "ColDateMouvement": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.DateMouvement).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.DateMouvement).ToList(); break;
                    case "ColTransation": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.NoTransaction).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.NoTransaction).ToList(); break;
                    case "ColCommentaireMouvement": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.Commentaire).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.Commentaire).ToList(); break;
                    case "ColModifie": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.ValeurModifie).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.ValeurModifie).ToList(); break;
                    case "ColProvenance": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.ProvenanceToString()).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.ProvenanceToString()).ToList(); break;
                    case "ColAction": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.ActionPoseToString()).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.ActionPoseToString()).ToList(); break;
                    case "ColEnMain": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.QteEnMain).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.QteEnMain).ToList(); break;
                    case "ColReserve": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.QteRes).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.QteRes).ToList(); break;
                    case "ColEnCommandeMouvement": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.QteComm).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.QteComm).ToList(); break;
                    case "ColCout": if (ascending) lstAffMouvement = lstAffMouvement.OrderBy(r => r.Cout).ToList(); else lstAffMouvement = lstAffMouvement.OrderByDescending(r => r.Cout).ToList(); break;
                }
                this.dgvMouvement.Rows.Clear();
                if (this.lstAffMouvement.Count > 0)
                {
                    this.dgvMouvement.Rows.Add(this.lstAffMouvement.Count);
                    this.dgvMouvement.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Éléments regénérés"
        private void btnGenererHistorique_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(dtpDu.txtDate.Text) || String.IsNullOrWhiteSpace(dtpAu.txtDate.Text))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "You must have entered your From - To period to be able to generate the report";
                else
                    message = "Vous devez obligatoirement avoir saisi votre période Du - Au pour pouvoir générer le rapport";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                if (String.IsNullOrWhiteSpace(txtProduit.Text) && String.IsNullOrWhiteSpace(dtpDu.txtDate.Text) && String.IsNullOrWhiteSpace(dtpAu.txtDate.Text) &&
                    String.IsNullOrWhiteSpace(txtUsager.Text) && String.IsNullOrWhiteSpace(txtReference.Text))
                    return;

                Cursor = Cursors.AppStarting;

                using (Connexion con = new Connexion(true))
                {
                    var cmd = con.MySqlCommande;
                    cmd.CommandText = "select mou.idmouvementinv, p.numero, stck.numero, p.descriptionfr, concat(u.prenom, '', u.nom), " +
                    "mou.datemouvement, mou.notransaction, mou.commentaire, mou.valeurmodifie, mou.provenance, mou.actionposee, mou.enmain, mou.reserve, " +
                    "mou.commande, mou.cout, mou.numsucc from mouvementinv as mou join produit as p on p.id = mou.idproduit join stock as stck on stck.id = mou.idstock " +
                    "join usager as u on u.id = mou.idusager where 1 = 1 ";

                    if (!String.IsNullOrWhiteSpace(txtProduit.Text))
                    {
                        var idProd = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParNumProduit(txtProduit.Text);
                        var numStck = 0;
                        try { numStck = Convert.ToInt32(txtProduit.Text); }
                        catch (FormatException) { }
                        catch (OverflowException) { }
                        
                        var idStck = 0; if (numStck > 1) idStck = RENSATIX.Entites.Stock.GetStockIdParNumero(numStck);

                        if (idProd > 0) cmd.CommandText += "and p.id = " + idProd.ToString() + " ";
                        if (idStck > 0) cmd.CommandText += "and stck.id = " + idStck.ToString() + " ";
                    }

                    if (!String.IsNullOrWhiteSpace(dtpDu.txtDate.Text))
                    {
                        cmd.Parameters.Add("@du", MySqlConnector.MySqlDbType.Date).Value = dtpDu.Date.Date;
                        cmd.CommandText += "and date(mou.datemouvement) >= date(@du) ";
                    }
                    if (!String.IsNullOrWhiteSpace(dtpAu.txtDate.Text))
                    {
                        cmd.Parameters.Add("@au", MySqlConnector.MySqlDbType.Date).Value = dtpAu.Date.Date;
                        cmd.CommandText += "and date(mou.datemouvement) <= date(@au) ";
                    }
                    if (cmbProvenance.SelectedIndex > 0)
                    {
                        cmd.CommandText += "and mou.provenance = " + ((int) RENSATIX.Entites.MouvementInv.ReturnProvParString(((string) cmbProvenance.SelectedItem))).ToString() + " ";
                    }
                    if (!String.IsNullOrWhiteSpace(txtUsager.Text))
                    {
                        var Usg = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text);
                        if (Usg != null)
                            cmd.CommandText += "and mou.idusager = " + Usg.Id.ToString() + " ";
                    }
                    if (cmbSuccursale.SelectedIndex > 0)
                    {
                        cmd.CommandText += "and mou.numsucc = " + Convert.ToInt32(cmbSuccursale.SelectedValue).ToString() + " ";
                    }
                    if (!String.IsNullOrWhiteSpace(txtReference.Text))
                    {
                        cmd.Parameters.Add("@ref", MySqlConnector.MySqlDbType.String).Value = txtReference.Text;
                        cmd.CommandText += "and mou.notransaction like @ref ";
                    }
                    if (cmbAction.SelectedIndex > 0)
                    {
                        cmd.CommandText += "and mou.actionposee = " + ((int) RENSATIX.Entites.MouvementInv.ReturnActionParString((string) cmbAction.SelectedItem)).ToString() + " ";
                    }

                    cmd.CommandText += "order by mou.datemouvement;";
                    
                    cmd.Connection.Open();
                    var read = cmd.ExecuteReader();

                    lstAffMouvement = new System.Collections.Generic.List<Entites.MouvementInv>();
                    while (read.Read())
                    {
                        var mou = new RENSATIX.Entites.MouvementInv(read.GetInt32(0));
                        mou.Produit = read.GetString(1); mou.NumStck = read.GetInt32(2);
                        mou.Description = read.GetString(3); mou.Usager = read.GetString(4);
                        mou.DateMouvement = read.GetDateTime(5); mou.NoTransaction = read.GetString(6);
                        mou.Commentaire = read.GetString(7); mou.ValeurModifie = read.GetFloat(8);
                        mou.ProvientDe = (RENSATIX.Entites.MouvementInv.Provenance) read.GetInt16(9);
                        mou.Changement = (RENSATIX.Entites.MouvementInv.ActionPosee) read.GetInt16(10);
                        mou.QteEnMain = read.GetFloat(11); mou.QteRes = read.GetFloat(12);
                        mou.QteComm = read.GetFloat(13); mou.Cout = read.GetFloat(14);
                        mou.NumSuccursale = read.GetInt32(15);
                        lstAffMouvement.Add(mou);
                    }
                    con.MySqlCommande.Connection.Close();
                    con.MySqlCommande.Parameters.Clear();
                }

                if (chkExclureActivitesSansIncidenceEnMain.Checked)
                    lstAffMouvement.RemoveAll(m => !m.IncidenceSurLaQteEnMain);
                this.dgvMouvement.Rows.Clear();
                if (this.lstAffMouvement.Count > 0)
                    this.dgvMouvement.Rows.Add(this.lstAffMouvement.Count);
                this.dgvMouvement.ClearSelection();
                Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
