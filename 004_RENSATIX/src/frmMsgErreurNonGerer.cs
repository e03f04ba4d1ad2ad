using Qios.DevSuite.Components.Ribbon;
using System;
using System.Diagnostics;
using System.IO;

namespace RENSATIX
{
    /// <summary>
    /// Message d'erreur selon le type de problème; pour t5018Xml, detail est le fichier des erreurs,
    /// que le bouton ouvre.
    /// </summary>
    public partial class frmMsgErreurNonGerer : QRibbonForm
    {
        public enum TypeDeMsg { unhandledException, debalancementTransfert, fermetureAnneeFinanciere, t5018Xml, refundShopify }

        string detail;

        public frmMsgErreurNonGerer(TypeDeMsg type, string detail = "")
        {
            InitializeComponent();
            this.detail = detail;
            bool an = Langue.IsAnglais();
            switch (type)
            {
                case TypeDeMsg.debalancementTransfert:
                    lblMessage.Text = an ? "The transfer is unbalanced: total debits and credits differ. Nothing was transferred." : "Le transfert est débalancé : le total des débits et des crédits diffère. Rien n'a été transféré.";
                    break;
                case TypeDeMsg.fermetureAnneeFinanciere:
                    lblMessage.Text = an ? "Entries of this fiscal year have no branch. The year cannot be closed." : "Des écritures de cet exercice n'ont pas de succursale. L'exercice ne peut pas être fermé.";
                    break;
                case TypeDeMsg.t5018Xml:
                    lblMessage.Text = an ? "The T5018 file has errors. They are listed in:\n" + detail : "Le fichier T5018 contient des erreurs. Elles sont listées dans :\n" + detail;
                    break;
                case TypeDeMsg.refundShopify:
                    lblMessage.Text = an ? "The online store refused the refund. Nothing was recorded." : "La boutique en ligne a refusé le remboursement. Rien n'a été enregistré.";
                    break;
                default:
                    lblMessage.Text = an ? "An unexpected error occurred." : "Une erreur inattendue est survenue.";
                    break;
            }
            btnOuvrir.Visible = type == TypeDeMsg.t5018Xml && File.Exists(detail);
        }

        private void btnOuvrir_Click(object sender, EventArgs e)
        {
            Process.Start(detail);
        }
    }
}
