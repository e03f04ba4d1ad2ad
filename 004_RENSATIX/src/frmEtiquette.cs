/*
 * Lets the user pick a label template, a printer and a number of copies, then prints or previews
 * stock labels built with DevExpress XtraReports. Each constructor stores a different mix of
 * stock, location or reception data. The Print handler chooses its branch from whichever of those
 * fields is non-null, checking locStock first, then lstReceptionLoc, then lstLocStck. The
 * imprimantes and listeModeles lists run parallel to the two combo boxes, so each combo's
 * SelectedIndex indexes its list directly, and an empty string or a null entry stands in when no
 * printer or template exists. In warehouse-return mode nothing is printed here; the chosen printer
 * and copy count are handed back through the public PrinterSettings field.
 */
using RENSATIX.Entites;
using RENSATIX.Etiquettes;
using DevExpress.XtraReports.UI;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace RENSATIX
{
    public partial class frmEtiquette : QRibbonForm
    {
        /// <summary>
        /// Printer names in the same order as the cboImprimantes items, so
        /// cboImprimantes.SelectedIndex indexes this list. It holds a single String.Empty entry
        /// when no printer is installed, and that empty name is what the Print and View checks
        /// reject.
        /// </summary>
        List<String> imprimantes = new List<string>();
        /// <summary>
        /// Templates in the same order as the cboModeles items. It holds a single null entry when
        /// the database returns none, which the Print, View and printer-selection code test for.
        /// </summary>
        List<ModeleEtiquette> listeModeles = new List<ModeleEtiquette>();
        /// <summary>
        /// Stock whose labels are printed by the single-stock, reception and multi-location paths,
        /// and the stock shown by the preview.
        /// </summary>
        Stock stockAImprimer;
        /// <summary>
        /// Location used by the single-stock and list-of-stock paths and by the preview; when it is
        /// set, it selects the first branch of btnValider_Click.
        /// </summary>
        LocalisationStock locStock;
        Transaction.Detail detailTransaction;
        /// <summary>
        /// Reception locations. When this is set and locStock is null, one label set is printed per
        /// entry, or one set without a location when the list is empty.
        /// </summary>
        List<ReceptionLoc> lstReceptionLoc;
        /// <summary>
        /// Stocks printed one after another at locStock. The list starts empty, so the single-stock
        /// branch is taken unless the List&lt;Stock&gt; constructor replaced it.
        /// </summary>
        List<Stock> lstImpression = new List<Stock>();
        /// <summary>
        /// Stock locations; one label set is printed per entry when neither locStock nor
        /// lstReceptionLoc is set.
        /// </summary>
        List<LocalisationStock> lstLocStck;
        /// <summary>
        /// Only the AppelePar constructor assigns this; the other constructors leave the default
        /// localisationStock.
        /// </summary>
        AppelePar appelePar;
        /// <summary>
        /// Read after the form closes. It is null after Cancel and is filled with the chosen
        /// printer and copy count only by the Print button in warehouse-return mode.
        /// </summary>
        public PrinterSettings PrinterSettings;

        /// <summary>
        /// Transaction line id passed to every GenerateParameter call; it stays 0 when the caller
        /// gives none.
        /// </summary>
        int idlignetransaction = 0;

        /// <summary>
        /// Tells the first constructor which caller opened the form; only retourEntrepot changes
        /// behaviour in this class.
        /// </summary>
        public enum AppelePar
        {
            localisationStock,
            retourEntrepot
        }

        /// <summary>
        /// Opens the form without any stock data. The Print button therefore prints nothing through
        /// this constructor and, in warehouse-return mode, only records the printer and copy
        /// choice.
        /// </summary>
        public frmEtiquette(AppelePar appelePar)
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the labels and buttons whose texts
            // it replaces.
            ChargerTraduction();

            this.appelePar = appelePar;

            listeModeles = Singleton.GetInstance.GetDatabase.GetEtiquette.GetLstModeleEtiquettes();
            foreach (var modele in listeModeles) { cboModeles.Items.Add(modele.NomModele); }

            // The printer list is filled before any template is selected. Setting
            // cboModeles.SelectedIndex below raises SelectedIndexChanged, and
            // SetImprimantePourModele then needs printer names to search.
            RafraichirImprimantes();
            if (cboImprimantes.Items.Count != 0)
            {
                cboImprimantes.SelectedIndex = 0;
            }
            else
            {
                // With no printer installed, a message item is shown and an empty string is added
                // to imprimantes at the same index. This keeps both lists aligned, and the empty
                // string later blocks printing with an error.
                cboImprimantes.Items.Add(Langue.GetChaine("ErreurImprimante"));
                imprimantes.Add(String.Empty);
                cboImprimantes.SelectedIndex = 0;
            }
            if (cboModeles.Items.Count != 0)
            {
                cboModeles.SelectedIndex = 0;
            }
            else
            {
                // With no template, a message item is paired with a null entry in listeModeles.
                // The null makes SetImprimantePourModele skip its work and makes Print and View
                // report an invalid template.
                cboModeles.Items.Add(Langue.GetChaine("ErreurAucunModele"));
                listeModeles.Add(null);
                cboModeles.SelectedIndex = 0;
            }

            // Warehouse-return mode only needs a printer and a copy count, so template choice,
            // template creation and preview are hidden. The template combo is also disabled so its
            // selection cannot change.
            if (this.appelePar == AppelePar.retourEntrepot)
            {
                label2.Visible = false;
                cboModeles.Visible = false;
                cboModeles.Enabled = false;
                btnNouveauModele.Visible = false;
                btnVisionner.Visible = false;
            }
        }

        /// <summary>
        /// Prints labels for one stock at one location. lstImpression stays empty, so Print takes
        /// the single-stock branch of the locStock path.
        /// </summary>
        public frmEtiquette(Stock s, LocalisationStock loc, int idlignetransac = 0)
        {
            InitializeComponent();
            ChargerTraduction();

            listeModeles = new List<ModeleEtiquette>();
            listeModeles = Singleton.GetInstance.GetDatabase.GetEtiquette.GetLstModeleEtiquettes();
            foreach (var modele in listeModeles) { cboModeles.Items.Add(modele.NomModele); }

            idlignetransaction = idlignetransac;
            stockAImprimer = s; 
            locStock = loc;

            RafraichirImprimantes();
            if (cboImprimantes.Items.Count != 0)
            {
                cboImprimantes.SelectedIndex = 0;
            }
            else
            {
                cboImprimantes.Items.Add(Langue.GetChaine("ErreurImprimante"));
                imprimantes.Add(String.Empty);
                cboImprimantes.SelectedIndex = 0;
            }
            if (cboModeles.Items.Count != 0)
            {
                cboModeles.SelectedIndex = 0;
            }
            else
            {
                cboModeles.Items.Add(Langue.GetChaine("ErreurAucunModele"));
                listeModeles.Add(null);
                cboModeles.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Prints one label set per reception location for the given stock. locStock stays null, so
        /// Print reaches the reception branch as long as lst is not null.
        /// </summary>
        public frmEtiquette(Stock s,List<ReceptionLoc> lst, Transaction.Detail dtlTransac, int idlignetransac = 0)
        {
            InitializeComponent();
            ChargerTraduction();

            listeModeles = new List<ModeleEtiquette>();
            listeModeles = Singleton.GetInstance.GetDatabase.GetEtiquette.GetLstModeleEtiquettes();
            foreach (var modele in listeModeles) { cboModeles.Items.Add(modele.NomModele); }

            idlignetransaction = idlignetransac;
            lstReceptionLoc = lst;
            stockAImprimer = s;
            detailTransaction = dtlTransac;

            RafraichirImprimantes();
            if (cboImprimantes.Items.Count != 0)
            {
                cboImprimantes.SelectedIndex = 0;
            }
            else
            {
                cboImprimantes.Items.Add(Langue.GetChaine("ErreurImprimante"));
                imprimantes.Add(String.Empty);
                cboImprimantes.SelectedIndex = 0;
            }
            if (cboModeles.Items.Count != 0)
            {
                cboModeles.SelectedIndex = 0;
            }
            else
            {
                cboModeles.Items.Add(Langue.GetChaine("ErreurAucunModele"));
                listeModeles.Add(null);
                cboModeles.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Prints one label set per stock location. locStock and lstReceptionLoc stay null, so
        /// Print reaches the lstLocStck branch.
        /// </summary>
        public frmEtiquette(Stock s, List<LocalisationStock> lstLoc, int idlignetransac = 0)
        {
            InitializeComponent();
            ChargerTraduction();

            listeModeles = new List<ModeleEtiquette>();
            listeModeles = Singleton.GetInstance.GetDatabase.GetEtiquette.GetLstModeleEtiquettes();
            foreach (var modele in listeModeles) { cboModeles.Items.Add(modele.NomModele); }

            idlignetransaction = idlignetransac;
            lstLocStck = lstLoc;
            stockAImprimer = s;

            RafraichirImprimantes();
            if (cboImprimantes.Items.Count != 0)
            {
                cboImprimantes.SelectedIndex = 0;
            }
            else
            {
                cboImprimantes.Items.Add(Langue.GetChaine("ErreurImprimante"));
                imprimantes.Add(String.Empty);
                cboImprimantes.SelectedIndex = 0;
            }
            if (cboModeles.Items.Count != 0)
            {
                cboModeles.SelectedIndex = 0;
            }
            else
            {
                cboModeles.Items.Add(Langue.GetChaine("ErreurAucunModele"));
                listeModeles.Add(null);
                cboModeles.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Prints one label set per stock in lst, all at the same location. The list must hold at
        /// least one item: its first entry becomes stockAImprimer for the preview, and lst[0]
        /// throws on an empty list.
        /// </summary>
        public frmEtiquette(List<Stock> lst, LocalisationStock loc, int idlignetransac = 0)
        {
            InitializeComponent();
            ChargerTraduction();

            listeModeles = new List<ModeleEtiquette>();
            listeModeles = Singleton.GetInstance.GetDatabase.GetEtiquette.GetLstModeleEtiquettes();
            foreach (var modele in listeModeles) { cboModeles.Items.Add(modele.NomModele); }

            idlignetransaction = idlignetransac;
            lstImpression = lst;
            stockAImprimer = lst[0];
            locStock = loc;

            RafraichirImprimantes();
            if (cboImprimantes.Items.Count != 0)
            {
                cboImprimantes.SelectedIndex = 0;
            }
            else
            {
                cboImprimantes.Items.Add(Langue.GetChaine("ErreurImprimante"));
                imprimantes.Add(String.Empty);
                cboImprimantes.SelectedIndex = 0;
            }
            if (cboModeles.Items.Count != 0)
            {
                cboModeles.SelectedIndex = 0;
            }
            else
            {
                cboModeles.Items.Add(Langue.GetChaine("ErreurAucunModele"));
                listeModeles.Add(null);
                cboModeles.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Replaces the French designer texts with English ones when the interface language is
        /// English; in French the designer texts are kept.
        /// </summary>
        public void ChargerTraduction()
        {
            if(Langue.IsAnglais())
            {
                Text = "Printing";
                label2.Text = "Choose a template";
                label1.Text = "Choose a printer";
                label3.Text = "Number of copies";
                btnAnnuler.Text = "Cancel";
                btnVisionner.Text = "View";
                btnNouveauModele.Text = "New template";
                btnValider.Text = "Print";
            }
        }

        /// <summary>
        /// Fills the printer combo and imprimantes from the printers installed on this machine, in
        /// the same order, so that their indexes match.
        /// </summary>
        private void RafraichirImprimantes()
        {
            cboImprimantes.Items.Clear();
            // On ajoute les imprimantes disponibles
            foreach (String printer in PrinterSettings.InstalledPrinters)
            {
                cboImprimantes.Items.Add(printer);
                imprimantes.Add(printer);
            }
        }

        void btnAnnuler_Click(object sender, EventArgs e)
        {
            // Leaving the public field null tells code that reads it after the form closes that no
            // printer was chosen.
            PrinterSettings = null;
            Close();
        }

        private void btnNouveauModele_Click(object sender, EventArgs e)
        {
            // On instancie la nouvelle instance de ModeleEtiquette
            Etiquettes.frmModeleEtiquette frm = new Etiquettes.frmModeleEtiquette();
            // The template editor is shown without waiting, and this form closes at once.
            // Templates are loaded only in the constructors, so a template saved in the editor
            // appears only in a form opened afterwards.
            frm.Show();

            // On ferme la fenetre actuelle
            Close();
        }

        /// <summary>
        /// Prints labels for whichever data the constructor stored, trying locStock, then
        /// lstReceptionLoc, then lstLocStck. The form closes on every path, including after an
        /// error message. Each report's document is created once and then printed copies.Value
        /// times; for example, 3 copies and two stocks in lstImpression send six print jobs.
        /// </summary>
        void btnValider_Click(object sender, EventArgs e)
        {
            if (locStock != null)
            {
                // An empty printer name or a null template is a constructor placeholder; printing
                // needs a real printer and a real template.
                if (imprimantes[cboImprimantes.SelectedIndex] != "" && listeModeles[cboModeles.SelectedIndex] != null)
                {
                    PrinterSettings ps = new PrinterSettings();
                    ps.PrinterName = imprimantes[cboImprimantes.SelectedIndex];

                    // On récupère le modèle sélectionné
                    ModeleEtiquette etiquette = listeModeles[cboModeles.SelectedIndex];

                    // lstImpression has items only when the List<Stock> constructor was used;
                    // otherwise it stays empty and the single stockAImprimer is printed.
                    if (lstImpression.Count > 0)
                    {
                        foreach (Stock s in lstImpression)
                        {
                            // On génère le paramètre du modèle
                            ReportEtiquette.Parameter parametre = ReportEtiquette.Parameter.GenerateParameter(s, locStock , idlignetransaction);

                            // On instancie l'impression
                            XtraReport report;
                            // English templates use ReportEtiquetteAn and French ones
                            // ReportEtiquette. The same EstAnglais test later picks the cast
                            // before setModele, so the two tests must stay in step.
                            if (etiquette.EstAnglais)
                                report = new ReportEtiquetteAn(etiquette.HeightUnit, etiquette.WidthUnit, etiquette.DimensionMesure, parametre);
                            else
                                report = new ReportEtiquette(etiquette.HeightUnit, etiquette.WidthUnit, etiquette.DimensionMesure, parametre);

                            // Templates whose IdModele is not positive keep the layout the report
                            // constructor builds from height, width and unit; only those with a
                            // positive id have their stored Fichier loaded.
                            if (etiquette.IdModele > 0)
                            {
                                // On charge le fichier du rapport
                                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(etiquette.Fichier))
                                {

                                    try
                                    {
                                        // The stored layout is first read as XML; if that throws,
                                        // the fallback below reads the same bytes with LoadLayout.
                                        report.LoadLayoutFromXml(stream, false);
                                    }
                                    catch
                                    {
                                        // The failed XML read may have moved the stream position,
                                        // so the stream is rewound before LoadLayout reads it
                                        // again from the start.
                                        stream.Position = 0;
                                        report.LoadLayout(stream);
                                    }
                                }

                                // On associe le bon nom
                                report.DisplayName = etiquette.NomModele;
                            }

                            // On associe le modele de document
                            if (etiquette.EstAnglais)
                                ((ReportEtiquetteAn)report).setModele();
                            else
                                ((ReportEtiquette)report).setModele();

                            report.PrinterName = ps.PrinterName;

                            // The document is generated once here and then sent to the printer
                            // again for each copy.
                            report.CreateDocument();

                            // The designer sets the copies minimum to 1, so at least one print is
                            // sent; a value of 2 runs the loop twice.
                            decimal cop = copies.Value;
                            while (cop > 0)
                            {
                                report.Print(ps.PrinterName);
                                cop--;
                            }
                        }
                    }
                    else
                    {
                        // Single-stock branch: one label set for stockAImprimer at locStock.
                        decimal cop = copies.Value;
                        // On génère le paramètre du modèle
                        ReportEtiquette.Parameter parametre = ReportEtiquette.Parameter.GenerateParameter(stockAImprimer, locStock, idlignetransaction);

                        // On instancie l'impression
                        XtraReport report;
                        if (etiquette.EstAnglais)
                            report = new ReportEtiquetteAn(etiquette.HeightUnit, etiquette.WidthUnit, etiquette.DimensionMesure, parametre);
                        else
                            report = new ReportEtiquette(etiquette.HeightUnit, etiquette.WidthUnit, etiquette.DimensionMesure, parametre);

                        if (etiquette.IdModele > 0)
                        {
                            // On charge le fichier du rapport
                            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(etiquette.Fichier))
                            {

                                try
                                {
                                    report.LoadLayoutFromXml(stream, false);
                                }
                                catch
                                {
                                    stream.Position = 0;
                                    report.LoadLayout(stream);
                                }
                            }

                            // On associe le bon nom
                            report.DisplayName = etiquette.NomModele;
                        }

                        // On associe le modele de document
                        if (etiquette.EstAnglais)
                            ((ReportEtiquetteAn)report).setModele();
                        else
                            ((ReportEtiquette)report).setModele();

                        report.PrinterName = ps.PrinterName;

                        report.CreateDocument();

                        while (cop > 0)
                        {
                            report.Print(ps.PrinterName);
                            cop--;
                        }
                    }
                }
                else if (imprimantes[cboImprimantes.SelectedIndex] == "")
                {
                    // The first failing check decides the message, so an invalid printer is
                    // reported even when the template is also invalid.
                    MessageBox.Show("L'imprimante selectionnée est invalide.", "Erreur d'impression.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (listeModeles[cboModeles.SelectedIndex] == null)
                {
                    MessageBox.Show("Le modèle selectionné est invalide.", "Erreur d'impression.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (lstReceptionLoc != null)
            {
                // Each reception entry is matched to its LocalisationStock by location id and
                // stock id, and a separate label set is printed for that match.
                if (lstReceptionLoc.Count > 0)
                {
                    foreach (ReceptionLoc rl in lstReceptionLoc)
                    {
                        // Printer and template are checked again for each reception entry, so an
                        // invalid choice shows one message per entry.
                        if (imprimantes[cboImprimantes.SelectedIndex] != "" && listeModeles[cboModeles.SelectedIndex] != null)
                        {
                            PrinterSettings ps = new PrinterSettings();
                            ps.PrinterName = imprimantes[cboImprimantes.SelectedIndex];

                            decimal cop = copies.Value;
                            // On génère le paramètre du modèle
                            ReportEtiquette.Parameter parametre = ReportEtiquette.Parameter.GenerateParameter(stockAImprimer, LocalisationStock.GetLocalisationStockParLocalisationetStock(rl.IdLocalisation, stockAImprimer.id), idlignetransaction);

                            // On récupère le modèle sélectionné
                            ModeleEtiquette etiquette = listeModeles[cboModeles.SelectedIndex];

                            // On instancie l'impression
                            XtraReport report;
                            if (etiquette.EstAnglais)
                                report = new ReportEtiquetteAn(etiquette.HeightUnit, etiquette.WidthUnit, etiquette.DimensionMesure, parametre);
                            else
                                report = new ReportEtiquette(etiquette.HeightUnit, etiquette.WidthUnit, etiquette.DimensionMesure, parametre);

                            if (etiquette.IdModele > 0)
                            {
                                // On charge le fichier du rapport
                                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(etiquette.Fichier))
                                {

                                    try
                                    {
                                        report.LoadLayoutFromXml(stream, false);
                                    }
                                    catch
                                    {
                                        stream.Position = 0;
                                        report.LoadLayout(stream);
                                    }
                                }

                                // On associe le bon nom
                                report.DisplayName = etiquette.NomModele;
                            }

                            // On associe le modele de document
                            if (etiquette.EstAnglais)
                                ((ReportEtiquetteAn)report).setModele();
                            else
                                ((ReportEtiquette)report).setModele();

                            report.PrinterName = ps.PrinterName;

                            report.CreateDocument();

                            while (cop > 0)
                            {
                                report.Print(ps.PrinterName);
                                cop--;
                            }
                        }
                        else if (imprimantes[cboImprimantes.SelectedIndex] == "")
                        {
                            MessageBox.Show("L'imprimante selectionnée est invalide.", "Erreur d'impression.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (listeModeles[cboModeles.SelectedIndex] == null)
                        {
                            MessageBox.Show("Le modèle selectionné est invalide.", "Erreur d'impression.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    // With no reception entries, a single label set is printed using a
                    // LocalisationStock built from the stock id and zeros rather than one read
                    // from the database.
                    if (imprimantes[cboImprimantes.SelectedIndex] != "" && listeModeles[cboModeles.SelectedIndex] != null)
                    {
                        PrinterSettings ps = new PrinterSettings();
                        ps.PrinterName = imprimantes[cboImprimantes.SelectedIndex];

                        // On génère le paramètre du modèle sans localisation
                        ReportEtiquette.Parameter parametre = ReportEtiquette.Parameter.GenerateParameter(stockAImprimer, new LocalisationStock(stockAImprimer.id, 0, 0m), idlignetransaction);

                        // On instancie l'impression
                        XtraReport report;

                        // On récupère le modèle sélectionné
                        ModeleEtiquette etiquette = listeModeles[cboModeles.SelectedIndex];

                        if (etiquette.EstAnglais)
                            report = new ReportEtiquetteAn(etiquette.HeightUnit, etiquette.WidthUnit, etiquette.DimensionMesure, parametre);
                        else
                            report = new ReportEtiquette(etiquette.HeightUnit, etiquette.WidthUnit, etiquette.DimensionMesure, parametre);

                        if (etiquette.IdModele > 0)
                        {
                            // On charge le fichier du rapport
                            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(etiquette.Fichier))
                            {

                                try
                                {
                                    report.LoadLayoutFromXml(stream, false);
                                }
                                catch
                                {
                                    stream.Position = 0;
                                    report.LoadLayout(stream);
                                }
                            }

                            // On associe le bon nom
                            report.DisplayName = etiquette.NomModele;
                        }

                        // On associe le modele de document
                        if (etiquette.EstAnglais)
                            ((ReportEtiquetteAn)report).setModele();
                        else
                            ((ReportEtiquette)report).setModele();

                        report.PrinterName = ps.PrinterName;

                        report.CreateDocument();

                        decimal cop = copies.Value;
                        while (cop > 0)
                        {
                            report.Print(ps.PrinterName);
                            cop--;
                        }
                    }
                    else if (imprimantes[cboImprimantes.SelectedIndex] == "")
                    {
                        MessageBox.Show("L'imprimante selectionnée est invalide.", "Erreur d'impression.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (listeModeles[cboModeles.SelectedIndex] == null)
                    {
                        MessageBox.Show("Le modèle selectionné est invalide.", "Erreur d'impression.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else if (lstLocStck != null)
            {
                // One label set per stock location, each built from the same stockAImprimer and
                // the current entry. Validation repeats for each entry, as in the reception
                // branch.
                foreach (LocalisationStock lst in lstLocStck)
                {
                    if (imprimantes[cboImprimantes.SelectedIndex] != "" && listeModeles[cboModeles.SelectedIndex] != null)
                    {
                        PrinterSettings ps = new PrinterSettings();
                        ps.PrinterName = imprimantes[cboImprimantes.SelectedIndex];

                        decimal cop = copies.Value;
                        // On génère le paramètre du modèle
                        ReportEtiquette.Parameter parametre = ReportEtiquette.Parameter.GenerateParameter(stockAImprimer, lst, idlignetransaction);

                        // On récupère le modèle sélectionné
                        ModeleEtiquette etiquette = listeModeles[cboModeles.SelectedIndex];

                        // On instancie l'impression
                        XtraReport report;
                        if (etiquette.EstAnglais)
                            report = new ReportEtiquetteAn(etiquette.HeightUnit, etiquette.WidthUnit, etiquette.DimensionMesure, parametre);
                        else
                            report = new ReportEtiquette(etiquette.HeightUnit, etiquette.WidthUnit, etiquette.DimensionMesure, parametre);

                        if (etiquette.IdModele > 0)
                        {
                            // On charge le fichier du rapport
                            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(etiquette.Fichier))
                            {

                                try
                                {
                                    report.LoadLayoutFromXml(stream, false);
                                }
                                catch
                                {
                                    stream.Position = 0;
                                    report.LoadLayout(stream);
                                }
                            }

                            // On associe le bon nom
                            report.DisplayName = etiquette.NomModele;
                        }

                        // On associe le modele de document
                        if (etiquette.EstAnglais)
                            ((ReportEtiquetteAn)report).setModele();
                        else
                            ((ReportEtiquette)report).setModele();

                        report.PrinterName = ps.PrinterName;

                        report.CreateDocument();

                        while (cop > 0)
                        {
                            report.Print(ps.PrinterName);
                            cop--;
                        }
                    }
                    else if (imprimantes[cboImprimantes.SelectedIndex] == "")
                    {
                        MessageBox.Show("L'imprimante selectionnée est invalide.", "Erreur d'impression.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (listeModeles[cboModeles.SelectedIndex] == null)
                    {
                        MessageBox.Show("Le modèle selectionné est invalide.", "Erreur d'impression.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            // In warehouse-return mode the chosen printer and copy count are handed back through
            // PrinterSettings. Copies ranges from 1 to the NumericUpDown default maximum of 100,
            // so the short cast keeps its value.
            if (appelePar == AppelePar.retourEntrepot)
            {
                PrinterSettings = new PrinterSettings();
                // With no printer installed, this copies the empty placeholder name.
                PrinterSettings.PrinterName = imprimantes[cboImprimantes.SelectedIndex];
                PrinterSettings.Copies = (short)copies.Value;
            }

            Close();
        }

        /// <summary>
        /// Selects the template whose id is stored as ModeleDefaut of SuccursaleActive, matched by
        /// name, then picks the printer. Setting SelectedItem raises SelectedIndexChanged only when
        /// the name matches an item and changes the selection. SetImprimantePourModele is therefore
        /// also called directly, so the printer is chosen even when no default template is found.
        /// </summary>
        private void frmEtiquette_Load(object sender, EventArgs e)
        {
            ModeleEtiquette modeleDefaut = Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParId(Singleton.GetInstance.SuccursaleActive.ModeleDefaut);
            if (modeleDefaut!=null)
                cboModeles.SelectedItem = modeleDefaut.NomModele;

            SetImprimantePourModele();
        }

        /// <summary>
        /// Builds the same report as printing, for stockAImprimer at locStock, and opens it in
        /// frmPrint instead of sending it to a printer. No PrinterName or copy count is applied,
        /// yet the selected printer must still be a real one for the preview to open.
        /// </summary>
        private void btnVisionner_Click(object sender, EventArgs e)
        {
            if (imprimantes[cboImprimantes.SelectedIndex] != "" && listeModeles[cboModeles.SelectedIndex] != null)
            {
                // On récupère le modèle sélectionné
                ModeleEtiquette etiquette = listeModeles[cboModeles.SelectedIndex];

                // On passe en mode wait
                Cursor = Cursors.AppStarting;

                // On génère le paramètre du modèle
                ReportEtiquette.Parameter parametre = ReportEtiquette.Parameter.GenerateParameter(stockAImprimer, locStock, idlignetransaction);

                // On instancie l'impression
                XtraReport report;
                if(etiquette.EstAnglais)
                    report = new ReportEtiquetteAn(etiquette.HeightUnit, etiquette.WidthUnit, etiquette.DimensionMesure, parametre);
                else
                    report = new ReportEtiquette(etiquette.HeightUnit, etiquette.WidthUnit, etiquette.DimensionMesure, parametre);

                if (etiquette.IdModele > 0)
                {
                    // On charge le fichier du rapport
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream(etiquette.Fichier))
                    {

                        try
                        {
                            report.LoadLayoutFromXml(stream, false);
                        }
                        catch
                        {
                            stream.Position = 0;
                            report.LoadLayout(stream);
                        }
                    }

                    // On associe le bon nom
                    report.DisplayName = etiquette.NomModele;
                }

                // On associe le modele de document
                if(etiquette.EstAnglais)
                    ((ReportEtiquetteAn)report).setModele();
                else
                    ((ReportEtiquette)report).setModele();

                report.CreateDocument();

                // frmPrint is shown without waiting, so the cursor returns to normal as soon as
                // the preview window appears.
                frmPrint frm = new frmPrint(report);
                frm.Show();

                // On redonne la main à l'utilisateur
                Cursor = Cursors.Default;
            }
            else if(imprimantes[cboImprimantes.SelectedIndex] == "")
            {
                MessageBox.Show("L'imprimante selectionnée est invalide.", "Erreur d'impression.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if(listeModeles[cboModeles.SelectedIndex] == null)
            {
                MessageBox.Show("Le modèle selectionné est invalide.", "Erreur d'impression.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on every template change, including the selections made in the constructors and in
        /// frmEtiquette_Load.
        /// </summary>
        private void cboModeles_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetImprimantePourModele();
        }

        /// <summary>
        /// Chooses the printer for the current template. The label printer stored for the active
        /// branch and user comes first, then the template's ImprimanteDefaut, then the first entry.
        /// The user id is the counter user's when Auth.UsagerComptoir is set, otherwise
        /// Auth.Usager's.
        /// </summary>
        private void SetImprimantePourModele()
        {
            // listeModeles[0] is null only when the constructor added the no-template placeholder;
            // in that case the printer selection is left unchanged.
            if (listeModeles[0] != null)
            {
                string imprimantedefaut = Singleton.GetInstance.GetDatabase.GetSuccursale
                    .GetImprimanteEtiquetteDefaut(Singleton.GetInstance.SuccursaleActive.numero, 
                    Auth.UsagerComptoir == null ? Auth.Usager.Id : Auth.UsagerComptoir.Id);
                
                int indexImprimante = -1;
                // A blank or missing stored name skips this search and leaves -1, so the
                // template's own printer is tried next.
                if(!string.IsNullOrWhiteSpace(imprimantedefaut))
                    indexImprimante = imprimantes.FindIndex(foo => foo != null && foo.Equals(imprimantedefaut));

                if (indexImprimante == -1)
                {
                    // FindIndex returns -1 when no name matches. string.Equals compares exactly,
                    // so a name that differs only in letter case is not found.
                    indexImprimante = imprimantes.FindIndex(foo => foo != null && foo.Equals(listeModeles[cboModeles.SelectedIndex].ImprimanteDefaut));
                }

                if (indexImprimante != -1)
                {
                    cboImprimantes.SelectedIndex = indexImprimante;
                }
                else
                {
                    // Falls back to the first entry, which is the placeholder when no printer is
                    // installed.
                    cboImprimantes.SelectedIndex = 0;
                }
            }
        }
    }
}
