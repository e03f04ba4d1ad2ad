/*
 * Builds one ribbon submenu button per archived attachment, tagged with that attachment and
 * captioned with its name, plus a child "Open" button carrying the same tag. Double-clicking the
 * submenu and clicking its child both go to PiecesJointeClick, which reads the attachment from the
 * Tag. The icon comes from the image list, keyed by extension. After every button is added, the
 * ribbon is initialized and shown.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENSATIX
{
    public static partial class Methodes
    {
        // Pièces jointes archivées du contrôle RENSATIX d'un client, affichées comme celles des notes.
        public static void AjouterPieceJointe(List<Comptabilite.Client.ControleRensatixArchive.PieceJointe> lstPjs, DevExpress.XtraBars.Ribbon.RibbonControl ribbon, RibbonPageGroup pageGroup, ImageList imageList)
        {
            foreach (Comptabilite.Client.ControleRensatixArchive.PieceJointe pj in lstPjs)
            {
                // The name uses the 1-based position from IndexOf, so the third attachment gives
                // "PJ3". An entry equal to an earlier one reuses that earlier number.
                BarSubItem btnPieceJointe = new BarSubItem(ribbon.Manager, $"PJ{lstPjs.IndexOf(pj) + 1}");
                pageGroup.ItemLinks.Add(btnPieceJointe);
                btnPieceJointe.Tag = pj;
                btnPieceJointe.Caption = pj.Nom;
                btnPieceJointe.RibbonStyle = RibbonItemStyles.SmallWithText;
                btnPieceJointe.ItemDoubleClick += PiecesJointeClick;
                // ".docx" and ".xlsx" map to the ".doc" and ".xls" icon keys. Every other
                // extension, null included, passes through unchanged.
                string ext = pj.Extension == ".docx" ? ".doc" : pj.Extension == ".xlsx" ? ".xls" : pj.Extension;
                // A null extension, or one missing from the image list (".pdf", say), falls back
                // to the ".lnk" icon.
                btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(ext != null && imageList.Images.ContainsKey(ext) ? ext : ".lnk");

                BarButtonItem btnPieceJointeOuvrir = new BarButtonItem(ribbon.Manager, $"ouvrir{lstPjs.IndexOf(pj) + 1}");
                btnPieceJointe.ItemLinks.Add(btnPieceJointeOuvrir);
                btnPieceJointeOuvrir.Tag = pj;
                btnPieceJointeOuvrir.ImageIndex = 0;
                btnPieceJointeOuvrir.Caption = Langue.IsAnglais() ? "Open" : "Ouvrir";
                btnPieceJointeOuvrir.ItemClick += PiecesJointeClick;
            }
            ribbon.ForceInitialize();
            ribbon.Visible = true;
        }
    }
}
