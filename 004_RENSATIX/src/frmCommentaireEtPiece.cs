/*
 * Edits a note and a list of room names for a cut detail, both passed in and exposed back through
 * public fields. Rooms picked in frmPieces are appended to Pieces with a " - " separator. The
 * delete button removes the last room by splitting the displayed text on '-'. Pieces changes as
 * soon as a room is added or removed, while DetailCoupe changes only on Confirm; Cancel closes
 * without restoring Pieces.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmCommentaireEtPiece : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Rooms joined by " - " and kept in step with txtPiece, which is read-only, so only add
        /// and delete change it.
        /// </summary>
        public string Pieces;
        public string DetailCoupe;
        public frmCommentaireEtPiece(string pieces , string detailsCoupe)
        {
            this.InitializeComponent();
            this.ChargerTraduction();
            this.Pieces = pieces;
            this.DetailCoupe = detailsCoupe;
            this.txtPiece.Text = Pieces;
            this.txtCommentaire.Text = DetailCoupe;
        }

        private void ChargerTraduction()
        {
            if(Langue.IsAnglais())
            {
                this.Text = "Note and rooms";
                this.label1.Text = "Note / Details";
                this.label2.Text = "Rooms";
            }
        }

        private void qitmAjouterPiece_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmPieces frmPieces = new frmPieces();
            frmPieces.ShowDialog();
            // A blank choice from frmPieces means nothing was picked, so the list is left
            // unchanged.
            if (!string.IsNullOrWhiteSpace(frmPieces.PieceSelectionnee))
            {
                // For example, an empty list plus "Salon" gives "Salon", and adding "Cuisine" then
                // gives "Salon - Cuisine".
                if (string.IsNullOrWhiteSpace(this.Pieces))
                    this.Pieces = frmPieces.PieceSelectionnee;
                else
                    this.Pieces = this.Pieces + " - " + frmPieces.PieceSelectionnee;

                this.txtPiece.Text = Pieces;
            }
        }

        private void qitmConfirmer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The only place DetailCoupe is updated; closing by Cancel keeps the value passed to
            // the constructor.
            this.DetailCoupe = this.txtCommentaire.Text.Trim();
            this.Close();
        }

        private void btnSupprimerPiece_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtPiece.Text))
                return;

            // With no separator there is a single room, so deleting clears the whole list.
            if (!this.txtPiece.Text.Contains('-'))
            {
                this.txtPiece.ResetText();
                this.Pieces = string.Empty;
            }
            else
            {
                // Rebuilds the text from every segment but the last. For example, "Salon - Cuisine
                // - Bureau" splits into three parts, parts 0 and 1 are rejoined as "Salon -
                // Cuisine", and the loop returns at part 2.
                var item = this.txtPiece.Text.Split('-');
                this.txtPiece.ResetText();
                for (int i = 0; i < item.Length; i++)
                {
                    if (i == item.Length - 1)
                        return;

                    if (i == 0)
                        this.txtPiece.Text = item[i].Trim();
                    else
                        this.txtPiece.Text += " - " + item[i].Trim();

                    this.Pieces = this.txtPiece.Text;
                }
            }
        }

        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }
    }
}
