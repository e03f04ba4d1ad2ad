/*
 * Lists every installation condition with a checkbox showing whether it is linked to the given
 * transaction line, then writes the checkbox states back to mesure_conditions_detail. The assign
 * handler reads the hidden id in column 0 and the checkbox in column 2 of each row, deleting the
 * link for unchecked rows and inserting it for checked ones over one shared connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.MesuresSurface;
using Qios.DevSuite.Components;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;    

namespace RENSATIX
{
    public partial class frmLstConditionsMesure : QRibbonForm
    {
        /// <summary>
        /// Transaction line whose condition links are shown and written; set once in the
        /// constructor.
        /// </summary>
        int idLigneTransaction;
        public frmLstConditionsMesure(int idLigneTransac)
        {
            InitializeComponent();
            ChargerTraduction();
            idLigneTransaction = idLigneTransac;
            // Runs only after the id is stored, because the checkbox values are looked up with it.
            Chargement();
        }

        private void Chargement()
        {
            List<Conditions> liste = Conditions.GetLstConditions();
            DataGridViewRow r;

            foreach (Conditions c in liste)
            {
                int i = dgvConditions.Rows.Add();
                r = dgvConditions.Rows[i];
                r.Cells[0].Value = c.IdConditions;

                // The checkbox starts checked when the link already exists for this line; the
                // assign handler later casts this cell to bool.
                r.Cells[2].Value = Conditions.Exist(c.IdConditions, idLigneTransaction);

                if (Langue.IsAnglais())
                    r.Cells[1].Value = c.NomAnglais;
                else
                    r.Cells[1].Value = c.Nom;
            }
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Installation requirements";
                qitmAnnuler.Title = "Cancel";
                qitmAttribuer.Title = "Assign";
                dgvConditions.Columns["ColNom"].HeaderText = "Requirement";
            }
        }

        private void frmLstConditionsMesure_Shown(object sender, EventArgs e)
        {
            // Removes the default selection of the first cell, so nothing looks picked when the
            // form opens.
            dgvConditions.ClearSelection();
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        private void qitmAttribuer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            MySqlConnection conn = new MySqlConnection(Util.GetConnectionString(null, true, null));
            MySqlCommand cmd = new MySqlCommand();

            cmd.Connection = conn;
            cmd.Parameters.Add("@idCond", MySqlDbType.Int32);
            cmd.Parameters.Add("@idLigne", MySqlDbType.Int32).Value = idLigneTransaction;

            conn.Open();

            // Commits a checkbox toggle still being edited; otherwise the last click would not yet
            // be in the cell value read below.
            if (dgvConditions.IsCurrentCellDirty)
                dgvConditions.EndEdit();
            
            for (int i = 0; i < dgvConditions.RowCount; i++)
            {
                cmd.Parameters["@idCond"].Value = (int)dgvConditions.Rows[i].Cells[0].Value;

                if (!(bool)dgvConditions.Rows[i].Cells[2].Value)
                    cmd.CommandText = "delete from mesure_conditions_detail where idmesure_conditions = @idCond and idlignetransaction = @idLigne;";
                else
                    cmd.CommandText = "insert into mesure_conditions_detail values(@idCond, @idLigne);";

                // A MySqlException on one row is ignored, so the remaining rows are still written
                // and the form still closes.
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (MySqlException) 
                {
                    // Rien a faire 
                }
            }
            conn.Close();

            cmd.Parameters.Clear();

            this.Cursor = Cursors.Default;

            this.Close();
        }
    }
}
