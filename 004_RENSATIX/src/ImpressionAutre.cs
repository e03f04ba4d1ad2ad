/*
 * Prints several kinds of documents through one PrintDocument subclass. Each constructor stores
 * the printer settings and the data one document kind needs, and OnPrintPage, called by the
 * printing framework once per page, switches on the stored ObjetImprime value to draw that kind's
 * header, body and footer. Kinds that can span pages keep their position in instance fields
 * between calls and report through HasMorePages whether another page follows. The profitability
 * report reads its rows from a DataGridView, using the grid's current row as its page cursor, and
 * ends with a totals block built from amounts the constructor computes up front.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using ControlesRensatix;
using Microsoft.VisualBasic;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class ImpressionAutre : PrintDocument
    {

        int j;

        /// <summary>
        /// Selects which branch of OnPrintPage draws each page; every constructor except the
        /// parameterless one sets it.
        /// </summary>
        ObjetImprime typeObjet;//c'est quoi l'objet à imprimer
        public ObjetImprime TypeObjet
        {
            get { return typeObjet; }
            set { typeObjet = value; }
        }
        /// <summary>
        /// Taken from ps.PrinterName by the constructor that also takes numero, retour and texte,
        /// and from the string argument by the overloads that take a printer name; the other
        /// overloads leave it null.
        /// </summary>
        public string printer { get; set; }//nom du écrane d'impression
        DateTime dateDebut;
        DateTime dateFin;
        /// <summary>
        /// For RabaisClient, a non-empty value makes OnPrintPage call DetailRabaisClient instead of
        /// DetailRabais.
        /// </summary>
        public string texte { get; set; }//même affaire

        /// <summary>
        /// DetailProfitabilite also adds one here each time it ends a page.
        /// </summary>
        public int laPage = 0;//pour les appels de service multi pages
        /// <summary>
        /// Copied from e.HasMorePages after the multi-page kinds, so it is true while more pages
        /// follow; the Reparation and Requisition footers print only when it is false.
        /// </summary>
        public bool dernierePage = true;
        public string ceSuivi = "";



        //le printerSetting et le printDocument sont pour les rapports!!!

        RENSATIX.Entites.Notification.Retour.Produit retourProduit;

        bool inclureExtra = false;

        int PageIndex = 1;
        int numero = 0;
        string strNumero = null;
        string NumClient = null;
        int triHoraire = 0;
        int retour = 0;
        int IdFourniS = 0;
        int NumVendeur = 0;
        /// <summary>
        /// Stays 1 unless the (objet, printer, laSuccursale) constructor sets it.
        /// </summary>
        int intSuccursale = 1;

        int leCentre = 0;
        /// <summary>
        /// Sets the width of the gray band behind odd profitability rows (largeur - 24); it starts
        /// at 0 here.
        /// </summary>
        int largeur = 0;
        int basDePage = 0;
        /// <summary>
        /// Passed by reference to DetailLocalisation, so whatever that method leaves in it carries
        /// over to the next page.
        /// </summary>
        int compteur = 0;
        int occRendu = 0;

        RENSATIX.Entites.Transaction transaction;
        RENSATIX.Entites.Transfert transfert;
        /// <summary>
        /// Source of the profitability rows; its current cell also marks where the next page
        /// resumes.
        /// </summary>
        DataGridView dgvProfitabilite;
        RENSATIX.Entites.Requisitions requiEtiquette = null;

        RENSATIX.Entites.Livraisons livraison = null;

        #region Var Profitabilité
        /// <summary>
        /// Formatted texts for the totals block; they stay empty until DetailProfitabilite reaches
        /// the last grid row.
        /// </summary>
        string lblCoutInstallationsProf;
        string lblProfitInstallationsProf;
        string lblPrixInstallationsProf;
        string lblPourceInstallations;
        string lblCoutMateriauxProf;
        string lblProfitMateriauxProf;
        string lblPrixMateriauxProf;
        string lblPourceMateriaux;
        string lblPrixTotalProf;
        string lblCoutTotalProf;
        string lblProfitTotalProf;
        string lblTotalPourceProf;
        string lblMargeBruteProf;

        /// <summary>
        /// Amounts and percentages computed once in the profitability constructor and only
        /// formatted later.
        /// </summary>
        double dblCoutInstallationsProf = 0;
        double dblProfitInstallationsProf = 0;
        double dblPrixInstallationsProf = 0;
        double dblPourceInstallations = 0;
        double dblCoutMateriauxProf = 0;
        double dblProfitMateriauxProf = 0;
        double dblPrixMateriauxProf = 0;
        double dblPourceMateriaux = 0;
        double dblPrixTotalProf = 0;
        double dblCoutTotalProf = 0;
        double dblProfitTotalProf = 0;
        double dblTotalPourceProf = 0;
        double dblMargeBruteProf = 0;
        #endregion

        /// <summary>
        /// Set only by the delivery constructor, where it defaults to 0.
        /// </summary>
        decimal nbrePalette = 0;

        public ImpressionAutre() : base()
        {
        }

        /// <summary>
        /// Keeps the given PrinterSettings and copies its printer name into printer, along with the
        /// numero, retour and texte that the page methods read.
        /// </summary>
        public ImpressionAutre(ObjetImprime objet, PrinterSettings ps, int numero, int retour, string texte)
        {
            this.numero = numero;
            this.retour = retour;
            this.PrinterSettings = ps;
            printer = ps.PrinterName;
            typeObjet = objet;
            this.texte = texte;
        }

        /// <summary>
        /// Takes a printer name instead of PrinterSettings and records the branch number in
        /// intSuccursale.
        /// </summary>
        public ImpressionAutre(ObjetImprime objet, string printer, int laSuccursale)
        {
            this.printer = printer;
            typeObjet = objet;
            intSuccursale = laSuccursale;
        }

        /// <summary>
        /// Builds the profitability report: it stores the grid and transaction and computes every
        /// total and percentage before printing starts.
        /// </summary>
        public ImpressionAutre(ObjetImprime objet, PrintDocument printer, DataGridView t, Transaction ts, double coutMateriaux, double prixMateriaux,
            double coutInstallations, double prixInstallations, bool inclureExtra)
        {
            // Copies both the printer settings and the default page setup from the caller's
            // document, so the report prints on the same printer with the same page settings.
            this.PrinterSettings = printer.PrinterSettings;
            this.DefaultPageSettings = printer.DefaultPageSettings;
            dgvProfitabilite = t;
            // DetailProfitabilite starts each page at CurrentRow.Index, so this resets the report
            // to row 0. It also requires the grid to hold at least one row.
            dgvProfitabilite.CurrentCell = dgvProfitabilite.Rows[0].Cells[0];
            typeObjet = objet;
            transaction = ts;
            this.inclureExtra = inclureExtra;

            dblCoutMateriauxProf = coutMateriaux;
            dblPrixMateriauxProf = prixMateriaux;
            dblCoutInstallationsProf = coutInstallations;
            dblPrixInstallationsProf = prixInstallations;
            // Profit is price minus cost, worked out separately for materials and for
            // installations.
            dblProfitMateriauxProf = prixMateriaux - coutMateriaux;
            dblProfitInstallationsProf = prixInstallations - coutInstallations;
            dblPrixTotalProf = prixInstallations + prixMateriaux;
            dblCoutTotalProf = coutInstallations + coutMateriaux;
            dblProfitTotalProf = dblPrixTotalProf - dblCoutTotalProf;
            // Markups are profit over cost as percentages, rounded to 2 decimals with halves going
            // away from zero. For example, materials costing 80 and priced 100 give 20 / 80 * 100
            // = 25.00, and installations costing 50 and priced 70 give 40.00.
            dblPourceMateriaux = Math.Round(((prixMateriaux - coutMateriaux) / coutMateriaux) * 100, 2, MidpointRounding.AwayFromZero);
            dblPourceInstallations = Math.Round(((prixInstallations - coutInstallations) / coutInstallations) * 100, 2, MidpointRounding.AwayFromZero);
            // Whole-job profit over cost. With the figures above, price 170, cost 130 and profit
            // 40 give 40 / 130 * 100 = 30.769, rounded to 30.77; this value is printed on the
            // "Markup %" row.
            dblMargeBruteProf = Math.Round(((dblPrixTotalProf - dblCoutTotalProf) / dblCoutTotalProf) * 100, 2, MidpointRounding.AwayFromZero);
            // Profit over price. With the same figures, 40 / 170 * 100 = 23.529, rounded to 23.53;
            // this value is printed on the "Gross margin %" row.
            dblTotalPourceProf = Math.Round((dblProfitTotalProf / dblPrixTotalProf) * 100, 2, MidpointRounding.AwayFromZero);

            // Blank until the last page formats the amounts into them.
            lblCoutInstallationsProf = "";
            lblProfitInstallationsProf = "";
            lblPrixInstallationsProf = "";
            lblPourceInstallations = "";
            lblCoutMateriauxProf = "";
            lblProfitMateriauxProf = "";
            lblPrixMateriauxProf = "";
            lblPourceMateriaux = "";
            lblPrixTotalProf = "";
            lblCoutTotalProf = "";
            lblProfitTotalProf = "";
            lblTotalPourceProf = "";
            lblMargeBruteProf = "";
        }

        /// <summary>
        /// Stores the client, IdFourniS, salesperson, sort, retour and date range values with the
        /// printer name, for the kinds whose page methods filter on them.
        /// </summary>
        public ImpressionAutre(ObjetImprime objet, string printer, string NumClient, int IdFourniS, int NumVendeur, int triHoraire, int retour, string texte, DateTime dateDebut, DateTime dateFin)
        {
            this.triHoraire = triHoraire;
            this.NumClient = NumClient;
            this.NumVendeur = NumVendeur;
            this.IdFourniS = IdFourniS;
            this.retour = retour;
            this.printer = printer;
            typeObjet = objet;
            this.texte = texte;
            this.dateDebut = dateDebut;
            this.dateFin = dateFin;
        }

        /// <summary>
        /// Keeps the requisition whose label is to be printed.
        /// </summary>
        public ImpressionAutre(ObjetImprime objet, PrinterSettings ps, Requisitions req)
        {
            typeObjet = objet;
            this.PrinterSettings = ps;
            this.requiEtiquette = req;
        }

        public ImpressionAutre(ObjetImprime objet, PrinterSettings ps, int numero)
        {
            typeObjet = objet;
            this.PrinterSettings = ps;
            this.numero = numero;
        }

        /// <summary>
        /// Reads livraison.Numero right away, so livraison must not be null; nbrePalette is 0 when
        /// omitted.
        /// </summary>
        public ImpressionAutre(ObjetImprime objet, PrinterSettings ps, Livraisons livraison, Transaction transac, decimal nbrePalette = 0)
        {
            typeObjet = objet;
            this.PrinterSettings = ps;

            this.livraison = livraison;
            strNumero = livraison.Numero;
            transaction = transac;
            this.nbrePalette = nbrePalette;
        }

        /// <summary>
        /// Reads transfert.Numero right away, so transfert must not be null.
        /// </summary>
        public ImpressionAutre(ObjetImprime objet, PrinterSettings ps, Transfert transfert)
        {
            typeObjet = objet;
            this.PrinterSettings = ps;
            this.strNumero = transfert.Numero;
            this.transfert = transfert;
        }

        public ImpressionAutre(ObjetImprime objet, PrinterSettings ps, RENSATIX.Entites.Notification.Retour.Produit retour)
        {
            typeObjet = objet;
            PrinterSettings = ps;
            retourProduit = retour;
        }

        /// <summary>
        /// The framework calls this for each page while HasMorePages stays true. Kinds that never
        /// set HasMorePages here end after one page unless the methods they call set it.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // Sous Mono, l'imprimante place le texte en points quelle que soit l'unité de la page, mais en découpe le
            // rectangle dans cette unité : on dessine en points, à l'échelle des centièmes de pouce de la page.
            if (System.Type.GetType("Mono.Runtime") != null)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                // A factor of 0.72 converts hundredths of an inch to points: a coordinate of 100
                // page units (one inch) lands at 72 points.
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            // Raises the PrintPage event for any attached handlers before the drawing below.
            base.OnPrintPage(e);
            switch (typeObjet)
            {
                case ObjetImprime.Echantillon:
                    EnteteEchantillon(e, numero);
                    DetailEchantillon(e, numero);
                    break;
                case ObjetImprime.RabaisClient:
                    EnteteRabais(e, texte);
                    if (texte != "")
                        DetailRabaisClient(e, texte);
                    else
                        DetailRabais(e);
                    break;
                case ObjetImprime.AppelService:
                    EnteteAppelService(e, numero);
                    // The value DetailAppelService returns decides whether another page is
                    // requested.
                    e.HasMorePages = DetailAppelService(e, numero);
                    dernierePage = e.HasMorePages;
                    break;
                case ObjetImprime.Reparation:
                    EnteteReparation(e);
                    DetailReparation(e);
                    // Reads HasMorePages as the calls above left it, so the footer goes only on
                    // the final page.
                    dernierePage = e.HasMorePages;
                    if (!dernierePage)
                        PiedReparation(e);
                    break;
                case ObjetImprime.Requisition:
                    // Same order as Reparation: header, body, then the footer only on the final
                    // page.
                    EnteteRequisition2(e);
                    DetailRequisition(e);
                    dernierePage = e.HasMorePages;
                    if (!dernierePage)
                        PiedRequisition(e);
                    break;
                case ObjetImprime.Horaire:
                    // This kind has no separate header call; its detail method decides whether
                    // another page follows.
                    e.HasMorePages = DetailHoraireDate(e);
                    dernierePage = e.HasMorePages;
                    break;
                case ObjetImprime.Profitabilite:
                    // The landscape header and footer frame each profitability page, and the rows
                    // come between the two profitability methods.
                    EnteteLandscape(e);
                    EnteteProfitabilite(e);
                    e.HasMorePages = DetailProfitabilite(e);
                    PiedDePageLandscape(e);
                    dernierePage = e.HasMorePages;
                    break;
                case ObjetImprime.Localisation:
                    EnteteLocalisation(e);
                    // compteur goes by reference, so the position reached on this page is kept for
                    // the next call.
                    DetailLocalisation(e, ref compteur);
                    dernierePage = e.HasMorePages;
                    break;
                case ObjetImprime.rma:
                    EtiquetteDeRetour(e);
                    break;
                case ObjetImprime.etiRetour:
                    EtiquetteRetourEntrepot(e);
                    break;
            }

            // Both label kinds skip the common footer; every other value of typeObjet, including
            // one that matches no case above, gets Pied.
            if (typeObjet != ObjetImprime.rma && typeObjet != ObjetImprime.etiRetour)
                Pied(e);
        }

        #region Profitabilité
        /// <summary>
        /// Draws the two-line column header starting 7 line heights down. Vertical lines at x 545
        /// and 800 split the original values (545 to 800) from the modifiable ones (right of 800),
        /// matching the lines drawn beside each row.
        /// </summary>
        void EnteteProfitabilite(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fontCourrier = new Font("Times New Roman", 11);
            Font fontCourrier1 = new Font("Times New Roman", 10);
            SolidBrush steelBrush = new SolidBrush(Color.Black);
            SolidBrush steelBrush2 = new SolidBrush(Color.LightGray);
            // Right-to-left direction makes each string end at the right edge of its rectangle,
            // which right-aligns the numeric column titles.
            StringFormat format = new StringFormat(StringFormatFlags.DirectionRightToLeft);
            Pen pen = new Pen(Color.Black);
            int curY = (fontCourrier.Height * 7);
            g.DrawLine(pen, 545, curY, 545, curY + (fontCourrier.Height * 2));
            g.DrawLine(pen, 800, curY, 800, curY + (fontCourrier.Height * 2));

            g.DrawString("Valeurs originales", fontCourrier1, steelBrush, new Rectangle(610, curY, 140, fontCourrier.Height));
            g.DrawString("Valeurs modifiables", fontCourrier1, steelBrush, new Rectangle(870, curY, 140, fontCourrier.Height));

            curY += fontCourrier.Height;
            g.DrawString("Description", fontCourrier1, steelBrush, new Rectangle(70, curY, 190, fontCourrier.Height));
            g.DrawString("Quantité", fontCourrier1, steelBrush, new Rectangle(290, curY, 88, fontCourrier.Height), format);
            g.DrawString("Coût", fontCourrier1, steelBrush, new Rectangle(370, curY, 88, fontCourrier.Height), format);
            g.DrawString("Coût total", fontCourrier1, steelBrush, new Rectangle(450, curY, 88, fontCourrier.Height), format);
            g.DrawString("Prix", fontCourrier1, steelBrush, new Rectangle(545, curY, 88, fontCourrier.Height), format);
            g.DrawString("%", fontCourrier1, steelBrush, new Rectangle(625, curY, 88, fontCourrier.Height), format);
            g.DrawString("Total", fontCourrier1, steelBrush, new Rectangle(705, curY, 88, fontCourrier.Height), format);
            g.DrawString("Prix", fontCourrier1, steelBrush, new Rectangle(800, curY, 88, fontCourrier.Height), format);
            g.DrawString("%", fontCourrier1, steelBrush, new Rectangle(880, curY, 88, fontCourrier.Height), format);
            g.DrawString("Total", fontCourrier1, steelBrush, new Rectangle(960, curY, 88, fontCourrier.Height), format);
        }
        /// <summary>
        /// Draws grid rows from the current row down the page. It returns true while another page
        /// is needed and false once the last row and the totals block are printed. Printing moves
        /// the grid's current cell forward, and that current cell is the only record of where the
        /// next page resumes.
        /// </summary>
        bool DetailProfitabilite(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fontCourrier = new Font("Times New Roman", 11);
            Font fontCourrier1 = new Font("Times New Roman", 10);
            SolidBrush steelBrush = new SolidBrush(Color.Black);
            SolidBrush steelBrush2 = new SolidBrush(Color.LightGray);
            // Rows start just below the header block.
            double curY = 155 + fontCourrier.Height;
            DataGridViewRow dgvr = new DataGridViewRow();
            DetailTransaction dt = new DetailTransaction();
            Pen pen = new Pen(Color.Black);
            StringFormat format = new StringFormat(StringFormatFlags.DirectionRightToLeft);

            int i = dgvProfitabilite.CurrentRow.Index;
            while (i < dgvProfitabilite.Rows.Count)
            {
                // nb multiplies the line height given to the row and to its vertical lines: 1
                // normally, or 2 when cell 12 holds text.
                int nb = 1;
                dgvr = dgvProfitabilite.Rows[i];

                string compare = dgvr.Cells[12].Value.ToString();
                if (compare != "")
                {
                    nb++;
                }

                Categorie cat = null;

                if (dt != null)
                {
                    if (dt.Produit != null)
                    {
                        cat = Categorie.GetCategorieParId(dt.Produit.categorie);
                    }
                    // Rows with an odd grid index get a light gray band, so bands alternate with
                    // white rows.
                    if (dgvr.Index % 2 != 0)
                    {
                        g.FillRectangle(steelBrush2, new Rectangle(26, (int)curY, largeur - 24, fontCourrier.Height));
                    }
                    // Cell 0 must hold an int; the cast throws on any other value.
                    g.DrawString(((int)dgvr.Cells[0].Value).ToString(), fontCourrier1, steelBrush, new Rectangle(28, (int)curY, 50, fontCourrier.Height));//code
                    g.DrawString(dgvr.Cells[1].Value.ToString(), fontCourrier1, steelBrush, new Rectangle(70, (int)curY, 210, fontCourrier.Height));//description
                    if (dt != null)
                    {
                        g.DrawLine(pen, 545, (float)(int)curY, 545, (int)curY + (fontCourrier.GetHeight() * nb)); //ligne verticale
                        g.DrawLine(pen, 800, (float)(int)curY, 800, (int)curY + (fontCourrier.GetHeight() * nb)); //ligne verticale de droite


                        // The cell order differs from the column order: cost total is cell 6,
                        // price cell 5, % cell 8 and total cell 7, while cells 9 to 11 fill the
                        // modifiable group.
                        g.DrawString(Methodes.DecimalToString(Methodes.champDecimal(dgvr.Cells[2].Value.ToString())), fontCourrier1, steelBrush, new Rectangle(290, (int)curY, 88, fontCourrier.Height), format); //quantité
                        g.DrawString(Methodes.champDouble(dgvr.Cells[3].Value.ToString()).ToString("N2") + "$", fontCourrier1, steelBrush, new Rectangle(370, (int)curY, 88, fontCourrier.Height), format);//cout
                        g.DrawString(Methodes.champDouble(dgvr.Cells[6].Value.ToString()).ToString("N2") + "$", fontCourrier1, steelBrush, new Rectangle(450, (int)curY, 88, fontCourrier.Height), format);//Cout total
                        g.DrawString(Methodes.champDouble(dgvr.Cells[5].Value.ToString()).ToString("N2") + "$", fontCourrier1, steelBrush, new Rectangle(545, (int)curY, 88, fontCourrier.Height), format);//prix
                        g.DrawString(Methodes.champDouble(dgvr.Cells[8].Value.ToString()).ToString("N2") + "%", fontCourrier1, steelBrush, new Rectangle(625, (int)curY, 88, fontCourrier.Height), format);//pourcentage
                        g.DrawString(Methodes.champDouble(dgvr.Cells[7].Value.ToString()).ToString("N2") + "$", fontCourrier1, steelBrush, new Rectangle(705, (int)curY, 88, fontCourrier.Height), format);//prix total
                        g.DrawString(Methodes.champDouble(dgvr.Cells[9].Value.ToString()).ToString("N2") + "$", fontCourrier1, steelBrush, new Rectangle(800, (int)curY, 88, fontCourrier.Height), format);//prix
                        g.DrawString(Methodes.champDouble(dgvr.Cells[10].Value.ToString()).ToString("N2") + "%", fontCourrier1, steelBrush, new Rectangle(880, (int)curY, 88, fontCourrier.Height), format);//pourcentage
                        g.DrawString(Methodes.champDouble(dgvr.Cells[11].Value.ToString()).ToString("N2") + "$", fontCourrier1, steelBrush, new Rectangle(960, (int)curY, 88, fontCourrier.Height), format);//prix total
                    }

                    // The last row is drawn: the loop ends with the current cell still on that
                    // row, which the test after the loop uses to move on to the totals.
                    if (dgvr.Index == dgvProfitabilite.Rows.Count - 1)
                    {
                        laPage++;
                        break;
                    }

                    // Advances the shared cursor before the page-break tests, so a break leaves
                    // the next page starting at the row after the one just drawn.
                    int indexProchaine = dgvProfitabilite.CurrentRow.Index + 1;
                    dgvProfitabilite.CurrentCell = dgvProfitabilite.Rows[indexProchaine].Cells[0];

                    // Ends the page early when the next row is the last one and would reach past
                    // 590, leaving that row for the next page. For example, with a 17-unit line,
                    // curY 580 plus 17 gives 597, which is greater than 590.
                    if (curY + (fontCourrier.GetHeight() * nb) > 590 && dgvProfitabilite.CurrentRow.Index == dgvProfitabilite.Rows.Count - 1)
                    {
                        laPage++;
                        break;
                    }
                    else if (curY > (670 + fontCourrier.GetHeight()))
                    {
                        // Ends the page once curY has passed 670 plus one line height; the cursor
                        // already points at the following row.
                        laPage++;
                        break;
                    }
                    else
                    {
                        // Moves down one or two line heights, matching nb.
                        curY += (fontCourrier.GetHeight() * nb);
                    }
                }
                i++;

            }

            // True only when the cursor sits on the last row; any earlier break returns true so
            // that another page is printed.
            if (dgvProfitabilite.CurrentRow.Index == dgvProfitabilite.Rows.Count - 1)
            {
                if (dt != null)
                {
                    // Requests another page when two more lines below the last row's top would
                    // pass 590. For example, with a 17-unit line, curY 570 plus 34 gives 604, so
                    // the method returns true.
                    if (curY + (fontCourrier.GetHeight() * 2) > 590)
                        return true;

                    // C2 formats amounts as currency in the current culture; N2 gives percentages
                    // two decimals, and " %" is appended when they are drawn.
                    lblCoutMateriauxProf = dblCoutMateriauxProf.ToString("C2");
                    lblProfitMateriauxProf = dblProfitMateriauxProf.ToString("C2");
                    lblPrixMateriauxProf = dblPrixMateriauxProf.ToString("C2");
                    lblPourceMateriaux = dblPourceMateriaux.ToString("N2");
                    lblCoutInstallationsProf = dblCoutInstallationsProf.ToString("C2");
                    lblProfitInstallationsProf = dblProfitInstallationsProf.ToString("C2");
                    lblPrixInstallationsProf = dblPrixInstallationsProf.ToString("C2");
                    lblPourceInstallations = dblPourceInstallations.ToString("N2");
                    lblCoutTotalProf = dblCoutTotalProf.ToString("C2");
                    lblProfitTotalProf = dblProfitTotalProf.ToString("C2");
                    lblPrixTotalProf = dblPrixTotalProf.ToString("C2");
                    lblTotalPourceProf = dblTotalPourceProf.ToString("N2");
                    lblMargeBruteProf = dblMargeBruteProf.ToString("N2");

                    // The totals block sits at a fixed position below y 640, in three groups whose
                    // right edges are pos1, pos2 and pos3.
                    int depY = 640;
                    int pos1 = 410;
                    int pos2 = 720;
                    int pos3 = 1030;

                    // This local texte shadows the texte property, so the measuring below leaves
                    // the property unchanged.
                    string texte = "";
                    int MaxLen = 0;

                    // Only the captions depend on the language; the amounts drawn afterwards are
                    // the same in both branches.
                    if (Langue.IsAnglais())
                    {
                        g.DrawString("Cost materials : ", fontCourrier1, steelBrush, new Rectangle(150, (int)(depY + (fontCourrier.GetHeight() * 2)), 250, fontCourrier.Height));
                        g.DrawString("Price materials : ", fontCourrier1, steelBrush, new Rectangle(150, (int)(depY + (fontCourrier.GetHeight() * 3)), 250, fontCourrier.Height));
                        g.DrawString("Profit materials : ", fontCourrier1, steelBrush, new Rectangle(150, (int)(depY + (fontCourrier.GetHeight() * 4)), 250, fontCourrier.Height));
                        g.DrawString("Markup % materials : ", fontCourrier1, steelBrush, new Rectangle(150, (int)(depY + (fontCourrier.GetHeight() * 5)), 250, fontCourrier.Height));
                        g.DrawString("Cost installations : ", fontCourrier1, steelBrush, new Rectangle(460, (int)(depY + (fontCourrier.GetHeight() * 2)), 250, fontCourrier.Height));
                        g.DrawString("Price installations : ", fontCourrier1, steelBrush, new Rectangle(460, (int)(depY + (fontCourrier.GetHeight() * 3)), 250, fontCourrier.Height));
                        g.DrawString("Profit installations : ", fontCourrier1, steelBrush, new Rectangle(460, (int)(depY + (fontCourrier.GetHeight() * 4)), 250, fontCourrier.Height));
                        g.DrawString("Markup % installations : ", fontCourrier1, steelBrush, new Rectangle(460, (int)(depY + (fontCourrier.GetHeight() * 5)), 250, fontCourrier.Height));
                        g.DrawString("Total cost : ", fontCourrier1, steelBrush, new Rectangle(770, (int)(depY + (fontCourrier.GetHeight() * 2)), 250, fontCourrier.Height));
                        g.DrawString("Total price : ", fontCourrier1, steelBrush, new Rectangle(770, (int)(depY + (fontCourrier.GetHeight() * 3)), 250, fontCourrier.Height));
                        g.DrawString("Profit : ", fontCourrier1, steelBrush, new Rectangle(770, (int)(depY + (fontCourrier.GetHeight() * 4)), 250, fontCourrier.Height));
                        g.DrawString("Gross margin % : ", fontCourrier1, steelBrush, new Rectangle(770, (int)(depY + (fontCourrier.GetHeight() * 5)), 250, fontCourrier.Height));
                        g.DrawString("Markup % : ", fontCourrier1, steelBrush, new Rectangle(770, (int)(depY + (fontCourrier.GetHeight() * 6)), 250, fontCourrier.Height));
                    }
                    else
                    {
                        g.DrawString("Coût matériaux : ", fontCourrier1, steelBrush, new Rectangle(150, (int)(depY + (fontCourrier.GetHeight() * 2)), 250, fontCourrier.Height));
                        g.DrawString("Prix matériaux : ", fontCourrier1, steelBrush, new Rectangle(150, (int)(depY + (fontCourrier.GetHeight() * 3)), 250, fontCourrier.Height));
                        g.DrawString("Profits matériaux : ", fontCourrier1, steelBrush, new Rectangle(150, (int)(depY + (fontCourrier.GetHeight() * 4)), 250, fontCourrier.Height));
                        g.DrawString("Majoration % matériaux : ", fontCourrier1, steelBrush, new Rectangle(150, (int)(depY + (fontCourrier.GetHeight() * 5)), 250, fontCourrier.Height));
                        g.DrawString("Coût installations : ", fontCourrier1, steelBrush, new Rectangle(460, (int)(depY + (fontCourrier.GetHeight() * 2)), 250, fontCourrier.Height));
                        g.DrawString("Prix installations : ", fontCourrier1, steelBrush, new Rectangle(460, (int)(depY + (fontCourrier.GetHeight() * 3)), 250, fontCourrier.Height));
                        g.DrawString("Profits installations : ", fontCourrier1, steelBrush, new Rectangle(460, (int)(depY + (fontCourrier.GetHeight() * 4)), 250, fontCourrier.Height));
                        g.DrawString("Majoration % installations : ", fontCourrier1, steelBrush, new Rectangle(460, (int)(depY + (fontCourrier.GetHeight() * 5)), 250, fontCourrier.Height));
                        g.DrawString("Coût total : ", fontCourrier1, steelBrush, new Rectangle(770, (int)(depY + (fontCourrier.GetHeight() * 2)), 250, fontCourrier.Height));
                        g.DrawString("Prix total : ", fontCourrier1, steelBrush, new Rectangle(770, (int)(depY + (fontCourrier.GetHeight() * 3)), 250, fontCourrier.Height));
                        g.DrawString("Profits : ", fontCourrier1, steelBrush, new Rectangle(770, (int)(depY + (fontCourrier.GetHeight() * 4)), 250, fontCourrier.Height));
                        g.DrawString("Marge brute % : ", fontCourrier1, steelBrush, new Rectangle(770, (int)(depY + (fontCourrier.GetHeight() * 5)), 250, fontCourrier.Height));
                        g.DrawString("Majoration % : ", fontCourrier1, steelBrush, new Rectangle(770, (int)(depY + (fontCourrier.GetHeight() * 6)), 250, fontCourrier.Height));
                    }

                    texte = lblCoutMateriauxProf;
                    // Right-aligns each amount on pos1 by starting its rectangle at pos1 minus the
                    // width that largeurTexte returns for the string.
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    g.DrawString(lblCoutMateriauxProf, fontCourrier1, steelBrush, new Rectangle(pos1 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 2)), 250, fontCourrier.Height));

                    texte = lblPrixMateriauxProf;
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    g.DrawString(lblPrixMateriauxProf, fontCourrier1, steelBrush, new Rectangle(pos1 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 3)), 250, fontCourrier.Height));

                    texte = lblProfitMateriauxProf;
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    g.DrawString(lblProfitMateriauxProf, fontCourrier1, steelBrush, new Rectangle(pos1 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 4)), 250, fontCourrier.Height));

                    texte = lblPourceMateriaux + " %";
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    g.DrawString(lblPourceMateriaux + " %", fontCourrier1, steelBrush, new Rectangle(pos1 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 5)), 250, fontCourrier.Height));

                    texte = lblCoutInstallationsProf;
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    // The installation amounts line up on pos2 in the same way.
                    g.DrawString(lblCoutInstallationsProf, fontCourrier1, steelBrush, new Rectangle(pos2 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 2)), 250, fontCourrier.Height));

                    texte = lblPrixInstallationsProf;
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    g.DrawString(lblPrixInstallationsProf, fontCourrier1, steelBrush, new Rectangle(pos2 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 3)), 250, fontCourrier.Height));

                    texte = lblProfitInstallationsProf;
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    g.DrawString(lblProfitInstallationsProf, fontCourrier1, steelBrush, new Rectangle(pos2 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 4)), 250, fontCourrier.Height));

                    texte = lblPourceInstallations + " %";
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    g.DrawString(lblPourceInstallations + " %", fontCourrier1, steelBrush, new Rectangle(pos2 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 5)), 250, fontCourrier.Height));

                    texte = lblCoutTotalProf;
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    // The whole-job amounts line up on pos3 in the same way.
                    g.DrawString(lblCoutTotalProf, fontCourrier1, steelBrush, new Rectangle(pos3 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 2)), 250, fontCourrier.Height));

                    texte = lblPrixTotalProf;
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    g.DrawString(lblPrixTotalProf, fontCourrier1, steelBrush, new Rectangle(pos3 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 3)), 250, fontCourrier.Height));

                    texte = lblProfitTotalProf;
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    g.DrawString(lblProfitTotalProf, fontCourrier1, steelBrush, new Rectangle(pos3 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 4)), 250, fontCourrier.Height));

                    // Row 5 of the right group, captioned gross margin, shows dblTotalPourceProf,
                    // which is profit over price.
                    texte = lblTotalPourceProf + " %";
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    g.DrawString(lblTotalPourceProf + " %", fontCourrier1, steelBrush, new Rectangle(pos3 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 5)), 250, fontCourrier.Height));

                    // Row 6, captioned markup, shows dblMargeBruteProf, which is profit over cost.
                    texte = lblMargeBruteProf + " %";
                    MaxLen = largeurTexte(texte, fontCourrier, ev.Graphics);
                    g.DrawString(lblMargeBruteProf + " %", fontCourrier1, steelBrush, new Rectangle(pos3 - MaxLen, (int)(depY + (fontCourrier.GetHeight() * 6)), 250, fontCourrier.Height));

                }


                // The last row and the totals are printed, so no further page is requested.
                return false;
            }
            else
            {
                return true;
            }

        }

        #endregion
    }
}
