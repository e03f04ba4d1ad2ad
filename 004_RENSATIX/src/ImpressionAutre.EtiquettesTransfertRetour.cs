/*
 * Draws two label layouts onto a print page with GDI+: a transfer label for a transfer between
 * warehouses and a return label for a returned product. Each method takes the PrintPageEventArgs
 * of one page and paints with its Graphics. Most lines are centred across the page width and
 * placed on a vertical grid built from the heights of a 14 pt base font and a 20 pt bold title
 * font. The transfer label reads the instance fields strNumero and transfert, and the return label
 * reads retourProduit, so these must be set before the page is printed. Text is English when
 * Langue.IsAnglais() is true and French otherwise. The footer shows the company name unless
 * division billing supplies a division name.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;

namespace RENSATIX
{
    #region Régions
    #region ImpressionAutre

    /// <summary>
    /// Classe qui impression des documents autre directement au PrintDocument
    /// </summary>
    public partial class ImpressionAutre : PrintDocument
    {
        #region Méthodes relatives aux événements d'impression

        /// <summary>
        /// Fonction d'impression de l'étiquette de transfert d'un transfert inter-entrepot
        /// </summary>
        /// <param name="ev"></param>
        private void EtiquetteTransfert(PrintPageEventArgs ev)
        {
            // Récupère l'objet graphics pour faire les impressions
            Graphics g = ev.Graphics;

            // Création des pinceaux, polices d'écriture
            Font FontBase = new Font("Segoe UI", 14);
            // FontTitre.Height is a layout unit: the date, barcode and company lines below are
            // placed at multiples of it plus multiples of FontBase.Height, so changing either font
            // size moves those lines.
            Font FontTitre = new Font("Segoe UI", 20, FontStyle.Bold);
            // The 48 pt font is used only for the transfer number, drawn at y = 45 just under the
            // header at y = 10.
            Font FontGros = new Font("Segoe UI", 48, FontStyle.Bold);
            Pen PenBlackLine = new Pen(Color.Black);
            SolidBrush brushBlack = new SolidBrush(Color.Black);
            SolidBrush brushWhite = new SolidBrush(Color.White);
            StringFormat FormatAlignCenter = new StringFormat();

            // With rectangles as wide as the page, center alignment centres each line horizontally
            // whatever the label width.
            FormatAlignCenter.Alignment = StringAlignment.Center;

            // Écriture du header
            if (Langue.IsAnglais())
            {
                g.DrawString("Transfer label", FontTitre, brushBlack, new Rectangle(0, 10, ev.PageBounds.Width, FontTitre.Height), FormatAlignCenter);
            }
            else
            {
                g.DrawString("Étiquette de transfert", FontTitre, brushBlack, new Rectangle(0, 10, ev.PageBounds.Width, FontTitre.Height), FormatAlignCenter);
            }

            // Impression du code du transfert en gros
            g.DrawString(strNumero, FontGros, brushBlack, new Rectangle(0, 45, ev.PageBounds.Width, FontGros.Height), FormatAlignCenter);

            // Écrit le nom de la succursale de départ
            string strFrom = "FROM :";
            // The labels default to English and are switched to French just below, so one language
            // test covers both labels.
            string strTo = "TO :";

            if (!Langue.IsAnglais())
            {
                strFrom = "DE :";
                strTo = "À :";
            }

            // Resolves the departure branch id of the transfer to a display name through the
            // database singleton.
            string strSuccursaleFrom = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(transfert.IdSuccursaleDepart, null, null);
            // The cast truncates the measured width, and the 5 pixel pad leaves room for the lost
            // fraction.
            int intFrom = (int)g.MeasureString(strSuccursaleFrom, FontBase).Width + 5;
            int intText = (int)g.MeasureString(strFrom, FontBase).Width + 5;

            // The label column takes the wider of the two labels, so FROM and TO share one width.
            // When TO is wider, its raw width is used without the pad. For example, FROM measuring
            // 48 gives intText 53; a TO of 30 keeps 53, and a TO of 60 would make it 60.
            if (intText < (int)g.MeasureString(strTo, FontBase).Width)
            {
                intText = (int)g.MeasureString(strTo, FontBase).Width;
            }

            StringFormat FormatAlignGauche = new StringFormat();
            FormatAlignGauche.Alignment = StringAlignment.Near;

            // Worked placement: with a page width of 800, intFrom 200 and intText 53, the
            // right-aligned label fills x 272 to 325 and the branch name fills x 325 to 525. The
            // name block is therefore centred on 425, 25 pixels right of page centre, and the
            // label ends exactly where the name begins. Both sit at y = 30 + 6 × FontBase.Height.
            StringFormat FormatAlignDroite = new StringFormat();
            FormatAlignDroite.Alignment = StringAlignment.Far;

            // Écrit le « From :  » en étant aligné à droite
            g.DrawString(strFrom, FontBase, brushBlack, new Rectangle((ev.PageBounds.Width / 2) - (intFrom / 2) + 25 - intText, 30 + FontBase.Height * 5 + FontBase.Height, intText, FontBase.Height), FormatAlignDroite);

            // Écrit la succursale de départ de façon alignée à gauche, ce qui permet d'avoir un texte visuellement centré mais 
            // le « From :  » aligné à droite
            g.DrawString(strSuccursaleFrom, FontBase, brushBlack, new Rectangle((ev.PageBounds.Width / 2) - (intFrom / 2) + 25, 30 + FontBase.Height * 5 + FontBase.Height, intFrom, FontBase.Height), FormatAlignGauche);

            // Écrit la date de transfert
            if (Langue.IsAnglais())
                g.DrawString("Transfer date : ".ToUpper() + transfert.Date.ToLongDateString().ToUpper(), FontBase, brushBlack, new Rectangle(0, 30 + FontTitre.Height * 4 + FontTitre.Height + FontBase.Height * 9, ev.PageBounds.Width, FontBase.Height), FormatAlignCenter);
            else
                g.DrawString("Date de transfert : ".ToUpper() + transfert.Date.ToLongDateString().ToUpper(), FontBase, brushBlack, new Rectangle(0, 30 + FontTitre.Height * 4 + FontTitre.Height + FontBase.Height * 9, ev.PageBounds.Width, FontBase.Height), FormatAlignCenter);

            // The barcode font is loaded from the params folder under the application base
            // directory on every call. LoadFontFamily hands back a collection through its out
            // parameter, which overwrites the one created here.
            PrivateFontCollection pri = new PrivateFontCollection();
            FontFamily fa = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + "params\\FREE3OF9.TTF", out pri);
            // The number is drawn wrapped in asterisks, the start and stop characters that 3-of-9
            // barcode fonts expect. It goes at y = 30 + 7 × FontTitre.Height + 9 ×
            // FontBase.Height, two title heights below the date row, and the company name follows
            // directly under the barcode height.
            Font barCodeFont = new Font(fa, 64);

            // Écrit le étoiles Dit "*" en avant et après
            g.DrawString("*" + strNumero + "*", barCodeFont, brushBlack, new Rectangle(0, 30 + FontTitre.Height * 6 + FontTitre.Height + FontBase.Height * 9, ev.PageBounds.Width, barCodeFont.Height), FormatAlignCenter);

            // The footer defaults to the company name. It can change only when the transfer is
            // tied to a transaction and billing by division is enabled.
            Entites.Parametre.InfoCompagnie compagnie = new Entites.Parametre.InfoCompagnie(null, null, true);
            string nomCompagnie = compagnie.Nom;
            Entites.Division div = null;

            // Récupère l'information de division dans la transaction
            if (transfert.IdTransaction > 0 && Entites.Singleton.GetInstance.Parametre.FacturationParDivision)
            {
                // The division comes from the transaction linked to the transfer, not from the
                // transfer itself.
                Entites.Transaction t = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(transfert.IdTransaction, null, null, true);
                // A transaction without a division keeps the company name.
                div = t.IdDivision.HasValue ? Entites.Singleton.GetInstance.GetDatabase.GetDivision.GetDivisionParID(t.IdDivision.Value, null, null) : null;

                // A division name replaces the company name only when its ImprimerNomSurDocument
                // flag is set.
                if (div != null && div.ImprimerNomSurDocument) nomCompagnie = div.Nom;
            }

            // Écrit le nom de la compagnie
            g.DrawString(nomCompagnie, FontBase, brushBlack, new Rectangle(0, 30 + FontTitre.Height * 6 + FontTitre.Height + FontBase.Height * 9 + barCodeFont.Height, ev.PageBounds.Width, FontBase.Height), FormatAlignCenter);
        }

        /// <summary>
        /// Fonction d'impression de l'étiquette de retour entrepot
        /// </summary>
        /// <param name="ev"></param>
        private void EtiquetteRetourEntrepot(PrintPageEventArgs ev)
        {
            // Récupère l'objet graphics pour faire les impressions
            Graphics g = ev.Graphics;

            // Création des pinceaux, polices d'écriture
            Font FontBase = new Font("Segoe UI", 14);
            Font FontTitre = new Font("Segoe UI", 20, FontStyle.Bold);
            // The reference font is 54 pt here instead of the 48 pt used for the transfer number.
            // The rest of the grid matches the transfer label.
            Font FontGros = new Font("Segoe UI", 54, FontStyle.Bold);
            Pen PenBlackLine = new Pen(Color.Black);
            SolidBrush brushBlack = new SolidBrush(Color.Black);
            SolidBrush brushWhite = new SolidBrush(Color.White);
            StringFormat FormatAlignCenter = new StringFormat();

            FormatAlignCenter.Alignment = StringAlignment.Center;

            // The return record is fetched by retourProduit.IdRetour and supplies the customer,
            // the date and the link to the original transaction. The customer, product and
            // quantity are then drawn at y = 30 + 6, 8 and 10 base heights. The product rectangle
            // is two base heights tall, so a long product description can wrap onto a second line.
            Entites.Notification.Retour retour = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetRetour(retourProduit.IdRetour, null, null);

            // Écriture du header
            if (Langue.IsAnglais())
            {
                g.DrawString("Return label", FontTitre, brushBlack, new Rectangle(0, 10, ev.PageBounds.Width, FontTitre.Height), FormatAlignCenter);
            }
            else
            {
                g.DrawString("Étiquette de retour", FontTitre, brushBlack, new Rectangle(0, 10, ev.PageBounds.Width, FontTitre.Height), FormatAlignCenter);
            }

            // Récupérer la transaction d'origine du retour 
            Entites.Transaction transaction = null;

            // The original transaction is loaded only when the return holds a positive id. Without
            // it, both the large reference and the barcode are left off, and the footer falls back
            // to the company name.
            if (retour.IdTransaction.HasValue && retour.IdTransaction.Value > 0)
                transaction = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(retour.IdTransaction.Value, null, null, true);

            // Impression du code de la transaction de retour en gros
            if (transaction != null) g.DrawString(transaction.Reference.ToString(), FontGros, brushBlack, new Rectangle(0, 45, ev.PageBounds.Width, FontGros.Height), FormatAlignCenter);

            // Écrit le nom du client
            g.DrawString(retour.Client, FontBase, brushBlack, new Rectangle(0, 30 + FontBase.Height * 5 + FontBase.Height, ev.PageBounds.Width, FontBase.Height), FormatAlignCenter);

            // Écrit le nom du p s et le # prod
            g.DrawString(retourProduit.StrProduit, FontBase, brushBlack, new Rectangle(0, 30 + FontBase.Height * 5 + FontBase.Height + (FontBase.Height * 2), ev.PageBounds.Width, FontBase.Height * 2), FormatAlignCenter);

            // Écrit la quantité à retourner avec l'unité de mésure
            if (Langue.IsAnglais())
                g.DrawString(string.Format("QUANTITY : {0} {1}", Methodes.DecimalToString(retourProduit.Quantite), retourProduit.UM), FontBase, brushBlack, new Rectangle(0, 30 + FontBase.Height * 5 + FontBase.Height + (FontBase.Height * 4), ev.PageBounds.Width, FontBase.Height), FormatAlignCenter);

            else
                g.DrawString(string.Format("QUANTITÉ : {0} {1}", Methodes.DecimalToString(retourProduit.Quantite), retourProduit.UM), FontBase, brushBlack, new Rectangle(0, 30 + FontBase.Height * 5 + FontBase.Height + (FontBase.Height * 4), ev.PageBounds.Width, FontBase.Height), FormatAlignCenter);

            // Récupère le vendeur
            Entites.Usager vendeur = null;
            // The salesperson comes from the user recorded on the return. When no such record
            // exists, vendeur stays null and the salesperson line is skipped.
            Entites.Notification.Retour.Usager retourUsager = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetRetourUsagerVendeurParIdRetour(retour.IdRetour, null, null);

            // A null AUsager is passed to the user lookup as 0 rather than skipping the lookup.
            if (retourUsager != null) vendeur = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(retourUsager.AUsager ?? 0, null, null, true);

            // Écrit la date de retour
            if (Langue.IsAnglais())
            {
                // The return date sits at y = 30 + 5 × FontTitre.Height + 9 × FontBase.Height, the
                // same row as the transfer date. The long date follows the current culture's
                // pattern and is uppercased with the label.
                g.DrawString("Return date : ".ToUpper() + retour.Date.ToLongDateString().ToUpper(), FontBase, brushBlack, new Rectangle(0, 30 + FontTitre.Height * 4 + FontTitre.Height + FontBase.Height * 9, ev.PageBounds.Width, FontBase.Height), FormatAlignCenter);

                if (vendeur != null)
                {
                    // The salesperson line sits one title height below the date, with first and
                    // last names trimmed of surrounding whitespace.
                    g.DrawString(string.Format("Salesperson : {0} {1}", vendeur.Prenom.Trim(), vendeur.Nom.Trim()), FontBase, brushBlack, new Rectangle(0, 30 + FontTitre.Height * 5 + FontTitre.Height + FontBase.Height * 9, ev.PageBounds.Width, FontBase.Height), FormatAlignCenter);
                }
            }
            else
            {
                g.DrawString("Date de retour : ".ToUpper() + retour.Date.ToLongDateString().ToUpper(), FontBase, brushBlack, new Rectangle(0, 30 + FontTitre.Height * 4 + FontTitre.Height + FontBase.Height * 9, ev.PageBounds.Width, FontBase.Height), FormatAlignCenter);

                if (vendeur != null)
                {
                    g.DrawString(string.Format("Vendeur : {0} {1}", vendeur.Prenom.Trim(), vendeur.Nom.Trim()), FontBase, brushBlack, new Rectangle(0, 30 + FontTitre.Height * 5 + FontTitre.Height + FontBase.Height * 9, ev.PageBounds.Width, FontBase.Height), FormatAlignCenter);
                }
            }

            PrivateFontCollection pri = new PrivateFontCollection();
            // The barcode font is loaded the same way as for the transfer label, once per printed
            // page.
            FontFamily fa = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + "params\\FREE3OF9.TTF", out pri);
            Font barCodeFont = new Font(fa, 64);

            // Écrit le étoiles Dit "*" en avant et après

            if (transaction != null)
            {
                // The barcode carries the same transaction reference shown in large type. It sits
                // one title height below the salesperson row, so that space stays reserved even
                // when no salesperson is printed.
                g.DrawString("*" + transaction.Reference.ToString() + "*", barCodeFont, brushBlack, new Rectangle(0, 30 + FontTitre.Height * 6 + FontTitre.Height + FontBase.Height * 9, ev.PageBounds.Width, barCodeFont.Height), FormatAlignCenter);
            }

            Entites.Parametre.InfoCompagnie compagnie = new Entites.Parametre.InfoCompagnie(null, null, true);
            string nomCompagnie = compagnie.Nom;
            Entites.Division div = null;

            // A division is looked up only when there is a transaction with a division id and
            // billing by division is enabled. Otherwise div stays null.
            if (transaction != null && transaction.IdDivision.HasValue && Entites.Singleton.GetInstance.Parametre.FacturationParDivision) div = Entites.Singleton.GetInstance.GetDatabase.GetDivision.GetDivisionParID(transaction.IdDivision.Value, null, null);

            // As on the transfer label, the division name is used only when its
            // ImprimerNomSurDocument flag is set.
            if (div != null && div.ImprimerNomSurDocument) nomCompagnie = div.Nom;

            // Écrit le nom de la compagnie
            g.DrawString(nomCompagnie, FontBase, brushBlack, new Rectangle(0, 30 + FontTitre.Height * 6 + FontTitre.Height + FontBase.Height * 9 + barCodeFont.Height, ev.PageBounds.Width, FontBase.Height), FormatAlignCenter);
        }

        #endregion
    }
    #endregion
    #endregion
}
