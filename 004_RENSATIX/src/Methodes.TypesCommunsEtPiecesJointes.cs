using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Condition sur la quantité pour GetProduitStock / GetProduitStock2.
        /// </summary>
        public enum TypeDeRecherche
        {
            AucuneCondition,
            SeulementAvecQteDispo,
            QtEnMains,
            ProduitAvecUnePossibiliteDenregistrementNegatif
        }

        /// <summary>
        /// Montant saisi qui fait foi dans DeterminerMargeProfit : le coût (le prix en découle) ou le prix (le coût en découle).
        /// </summary>
        public enum MontantValide
        {
            cout,
            prix
        }

        /// <summary>
        /// Résultat de CalculDeLaQuantite : boîtes entières et unités restantes.
        /// </summary>
        public struct stCalcul
        {
            public decimal Boite;
            public decimal Unite;
        }

        /// <summary>
        /// Ligne de transaction (et installation détaillée, s'il y a lieu) dont le coût d'installation est à confirmer.
        /// </summary>
        public struct stGestionInstallation
        {
            public int IdLigneTransaction;
            public int? IdInstallationDetaille;

            public stGestionInstallation(int idLigneTransaction, int? idInstallationDetaille = null)
            {
                IdLigneTransaction = idLigneTransaction;
                IdInstallationDetaille = idInstallationDetaille;
            }
        }

        /// <summary>
        /// Ce que GetInstructionsTelechargement lit du fichier de mise à jour.
        /// </summary>
        public struct InstructionsTelechargement
        {
            public string ExecutablePath, ExecutablePathx64, ExecutableName, ExecutableNamex64, UserDownloadPath, UserDownloadPathx64;
        }

        /// <summary>
        /// Fichier texte du bucket rensatix-update : version publiée, puis chemins des exécutables 64 et 32 bits.
        /// </summary>
        public const string URL_FTP_TEXT_FILE = "version.txt";

        // Entropie de ProtectedData, la même pour EncryptString et DecryptString.
        private static readonly byte[] entropy = Encoding.Unicode.GetBytes("RENSATIX");

        // Police des entêtes de ListView_DrawColumnHeader.
        private static readonly Font bfont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);

        /// <summary>
        /// Petits caractères du pied des rapports et impressions; sans langue, celle de l'usager.
        /// </summary>
        public static string ReportFooterFinePrints(Entites.Parametre.Langue? langue = null)
        {
            bool anglais = langue.HasValue ? langue.Value == Entites.Parametre.Langue.anglais : Langue.IsAnglais();
            return anglais ? $"RENSATIX - Printed on {DateTime.Now:yyyy-MM-dd HH:mm}" : $"RENSATIX - Imprimé le {DateTime.Now:yyyy-MM-dd HH:mm}";
        }

        /// <summary>
        /// Ouvre la pièce jointe d'un bouton : un fichier local (Tag = chemin) ou une pièce jointe lue de la base, écrite au dossier temporaire.
        /// </summary>
        private static void PiecesJointeClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string chemin = e.Item.Tag as string;
                string nom = null; byte[] contenu = null;
                if (e.Item.Tag is CRM.VmHistoriqueCourriel.PieceJointe pjc) { nom = pjc.Nom; contenu = pjc.PieceJointe_Blob; }
                else if (e.Item.Tag is Comptabilite.Client.Note.PieceJointe pjn) { nom = pjn.Nom; contenu = pjn.PieceJointe_Blob; }
                else if (e.Item.Tag is Comptabilite.Client.ControleRensatixArchive.PieceJointe pja) { nom = pja.Nom; contenu = pja.PieceJointe_Blob; }
                if (contenu != null)
                {
                    chemin = Path.Combine(Path.GetTempPath(), Path.GetFileName(nom));
                    File.WriteAllBytes(chemin, contenu);
                }
                if (!string.IsNullOrWhiteSpace(chemin))
                    Process.Start(chemin);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Retire du groupe (Tag du bouton) la pièce jointe dont le bouton fait partie.
        /// </summary>
        private static void RetirerPieceJointe(object sender, ItemClickEventArgs e)
        {
            RibbonPageGroup groupe = (RibbonPageGroup)e.Item.Tag;
            BarItemLink lien = groupe.ItemLinks.FirstOrDefault(l => l.Item is BarSubItem pj && pj.ItemLinks.Any(x => x.Item == e.Item));
            if (lien != null)
                groupe.ItemLinks.Remove(lien);
        }
    }
}
