/*
 * Stores label templates in the modele_etiquette MySQL table and connects them to the DevExpress
 * report designer and to printing. A ModeleEtiquette holds the template's size, default printer,
 * unit, language flag and its layout as XML bytes in Fichier. CreateReportDesingTool prepares a
 * designer with some panels and band commands hidden, and SaveCommandHandler takes over its save
 * commands. On save, the handler measures the detail band, normalises barcodes, writes the layout
 * into Fichier and then calls Insert or Update depending on IdModele. ImprimerEtiquette later
 * rebuilds a report from Fichier, HeightUnit and WidthUnit and sends it to a printer.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.Configuration;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting.BarCode;
using static RENSATIX.Etiquettes.ReportEtiquette;
using static RENSATIX.Entites.Parametre;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;

namespace RENSATIX.Etiquettes
{
    /// <summary>
    /// Représente un modèle d'étiquette.
    /// </summary>
    public class ModeleEtiquette : PrintDocument
    {
        /// <summary>
        /// Représente les différentes dimensions des étiquettes.
        /// </summary>
        public enum Dimension
        {
            /// <summary>
            /// Centimètre.
            /// </summary>
            cm,

            /// <summary>
            /// Millimètre.
            /// </summary>
            mm,

            /// <summary>
            /// Pouce.
            /// </summary>
            pouce
        }

        /// <summary>
        /// Chaine de caractères représentant les dimensions.
        /// </summary>
        public string DimensionString;

        /// <summary>
        /// Identifiant unique du modèle.
        /// </summary>
        public int IdModele { get; set; }

        /// <summary>
        /// Nom du modèle.
        /// </summary>
        public string NomModele { get; set; }

        /// <summary>
        /// Largeur de l'étiquette.
        /// </summary>
        public decimal Largeur { get; set; }

        /// <summary>
        /// Longueur de l'étiquette.
        /// </summary>
        public decimal Longueur { get; set; }

        /// <summary>
        /// Imprimante par défaut associée au modèle.
        /// </summary>
        public string ImprimanteDefaut { get; set; }

        /// <summary>
        /// Dimension utilisée pour les mesures.
        /// </summary>
        public Dimension DimensionMesure { get; set; }

        /// <summary>
        /// Fichier contenant le design de l'étiquette.
        /// </summary>
        public byte[] Fichier { get; set; }

        /// <summary>
        /// Indicateur de langue anglaise.
        /// </summary>
        public bool EstAnglais { get; set; }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ModeleEtiquette"/> avec les paramètres spécifiés.
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="nom">NomModele.</param>
        /// <param name="largeur">Largeur.</param>
        /// <param name="longueur">Longueur.</param>
        /// <param name="imprimante">ImprimanteDefaut.</param>
        /// <param name="dim">Dimension.</param>
        /// <param name="file">Fichier.</param>
        /// <param name="langue">Langue.</param>
        public ModeleEtiquette(int id, string nom, decimal largeur, decimal longueur, string imprimante, Dimension dim, byte[] file, bool langue)
        {
            IdModele = id;
            NomModele = nom;
            Largeur = largeur;
            Longueur = longueur;
            ImprimanteDefaut = imprimante;
            DimensionMesure = dim;
            Fichier = file;
            // Longueur comes first, then Largeur, then the unit, so longueur 5, largeur 2.5 and cm
            // give "5 X 2.5 (cm)". Decimal ToString follows the current culture, so a French
            // culture shows "2,5". Only this constructor sets DimensionString; the other two leave
            // it null.
            DimensionString = longueur.ToString() + " X " + largeur.ToString() + " (" + GetDimensionToString(dim) + ")";
            EstAnglais = langue;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ModeleEtiquette"/>.
        /// </summary>
        public ModeleEtiquette()
        {
            // An id of 0 marks a template that is not yet stored, so the designer's Save path
            // calls Insert instead of Update. The language flag is taken from the current
            // interface language.
            IdModele = 0;
            EstAnglais = Langue.IsAnglais();
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ModeleEtiquette"/> avec les paramètres spécifiés.
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="nom">NomModele.</param>
        public ModeleEtiquette(int id, string nom)
        {
            // Only the id and name are set here. EstAnglais stays false, DimensionString stays
            // null and the sizes stay zero.
            IdModele = id;
            NomModele = nom;
        }

        /// <summary>
        /// Largeur en unité.
        /// </summary>
        /// <returns>Largeur.</returns>
        public int WidthUnit { get; set; }
        /// <summary>
        /// Hauteur en unité.
        /// </summary>
        /// <returns>Hauteur.</returns>
        public int HeightUnit { get; set; }

        /// <summary>
        /// Insère le modèle dans la base de données.
        /// </summary>
        public void Insert()
        {
            // Insert and Delete use the default connection, while Update can be pointed at another
            // database and address.
            using (Connexion c = new Connexion(true))
            {
                MySqlConnector.MySqlCommand command = c.MySqlCommande;

                // Each value goes in as a typed parameter. Parameters.Clear below empties the
                // collection after the call.
                command.Parameters.Add("@nom", MySqlConnector.MySqlDbType.VarChar).Value = NomModele;
                command.Parameters.Add("@larg", MySqlConnector.MySqlDbType.Decimal).Value = Largeur;
                command.Parameters.Add("@long", MySqlConnector.MySqlDbType.Decimal).Value = Longueur;
                command.Parameters.Add("@imprimante", MySqlConnector.MySqlDbType.VarChar).Value = ImprimanteDefaut;
                // The enum is stored as its number, so cm is 0, mm is 1 and pouce is 2. Reordering
                // the enum would change the meaning of stored rows.
                command.Parameters.Add("@dimension", MySqlConnector.MySqlDbType.Int16).Value = (int)DimensionMesure;
                command.Parameters.Add("@file", MySqlConnector.MySqlDbType.LongBlob).Value = Fichier;
                // The language flag becomes 1 for English and 0 for French.
                command.Parameters.Add("@langue", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(EstAnglais);

                // The statement is appended to whatever text the command already holds. Passing
                // null as the first column lets the database supply the id that is read back
                // below.
                command.CommandText += "insert into modele_etiquette values (null, @nom, @larg, @long, @imprimante, @dimension, @file,@langue);";

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();

                // IdModele is set from the command's last inserted id. Once it is above 0, later
                // saves from the designer go through Update instead of inserting a new row.
                IdModele = Convert.ToInt32(command.LastInsertedId);
            }
        }

        /// <summary>
        /// Met à jour le modèle dans la base de données.
        /// </summary>
        /// <param name="database">Nom de la base de données. La valeur par défaut est null.</param>
        /// <param name="address">Adresse de la base de données. La valeur par défaut est null.</param>
        public void Update(string database = null, string address = null)
        {
            // Unlike Insert, this statement does not write the language column, so the stored
            // language stays as it was when the row was inserted.
            using (Connexion c = new Connexion(database, address, true))
            {
                MySqlConnector.MySqlCommand command = c.MySqlCommande;

                command.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdModele;
                command.Parameters.Add("@nom", MySqlConnector.MySqlDbType.VarChar).Value = NomModele;
                command.Parameters.Add("@larg", MySqlConnector.MySqlDbType.Decimal).Value = Largeur;
                command.Parameters.Add("@long", MySqlConnector.MySqlDbType.Decimal).Value = Longueur;
                command.Parameters.Add("@imprimante", MySqlConnector.MySqlDbType.VarChar).Value = ImprimanteDefaut;
                command.Parameters.Add("@dimension", MySqlConnector.MySqlDbType.Int16).Value = (int)DimensionMesure;
                command.Parameters.Add("@file", MySqlConnector.MySqlDbType.LongBlob).Value = Fichier;

                // The row is matched on IdModele, so an id of 0 or an id that is not stored
                // changes no row and raises no error.
                command.CommandText += "update modele_etiquette set nommodele = @nom, largeur = @larg, longueur = @long, imprimantedefaut = @imprimante, dimension = @dimension, fichier = @file where idmodele = @id;";

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Supprime le modèle de la base de données.
        /// </summary>
        public void Delete()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlConnector.MySqlCommand command = c.MySqlCommande;

                command.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdModele;
                // Assignment replaces any existing command text, whereas Insert and Update append
                // to it.
                command.CommandText = "delete from modele_etiquette where idmodele = @id;";

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Crée un modèle d'étiquette par défaut.
        /// </summary>
        public static void CreerModeleDefaut(string database = null, string address = null)
        {
            // The company's language setting, not the current interface language, decides which
            // script runs.
            InfoCompagnie infoCompagnie = new InfoCompagnie(database, address);
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(RENSATIX.Util.GetConnectionString(database, true, address)))
            {
                // French runs etiquette_fr.sql. Any other language value runs etiquette_an.sql.
                if(infoCompagnie.Langue == Parametre.Langue.francais)
                {
                    // The path is relative to the process's working directory, and the whole file
                    // runs as a single command.
                    string fileScript = File.ReadAllText(".\\Scripts\\etiquette_fr.sql");
                    MySqlConnector.MySqlCommand com = connection.CreateCommand();
                    com.CommandText += fileScript;
                    com.Connection.Open();
                    com.ExecuteNonQuery();
                    com.Connection.Close();
                    com.Parameters.Clear();
                }
                else
                {
                    string fileScript = File.ReadAllText(".\\Scripts\\etiquette_an.sql");
                    MySqlConnector.MySqlCommand com = connection.CreateCommand();
                    com.CommandText += fileScript;
                    com.Connection.Open();
                    com.ExecuteNonQuery();
                    com.Connection.Close();
                    com.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Convertit une dimension en chaîne de caractères.
        /// </summary>
        /// <param name="d">Dimension à convertir en chaîne de caractères.</param>
        /// <returns>La représentation en chaîne de caractères de la dimension.</returns>
        public static string GetDimensionToString(Dimension d)
        {
            // Pouce is translated using the interface language at the time of the call, not the
            // template's EstAnglais flag. A value outside the enum gives an empty string.
            switch (d)
            {
                case Dimension.cm:
                    return "cm";
                case Dimension.mm:
                    return "mm";
                case Dimension.pouce:
                    return Langue.IsAnglais() ? "Inch" : "Pouce";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Crée une instance de ReportDesignTool.
        /// </summary>
        /// <param name="report">XtraReport.</param>
        /// <param name="designerLoadedEventHandler">DesignerLoadedEventHandler</param>
        /// <returns>Une instance de ReportDesignTool.</returns>
        public static ReportDesignTool CreateReportDesingTool(XtraReport report, DesignerLoadedEventHandler designerLoadedEventHandler)
        {
            ReportDesignTool tool = new ReportDesignTool(report);
            // These options are set on the shared Settings.Default, so they apply to every
            // designer opened afterwards in the process, not only this one.
            Settings.Default.UserDesignerOptions.DataBindingMode = DataBindingMode.Expressions;
            Settings.Default.UserDesignerOptions.ConvertBindingsToExpressions = DevExpress.XtraReports.UI.PromptBoolean.True;

            // The field list and report explorer are hidden. The commands below also stop the user
            // from editing page header, footer and margin bands or removing the margins and report
            // footer, so only the bands the label uses stay editable.
            tool.DesignForm.SetWindowVisibility(DesignDockPanelType.FieldList, false);
            tool.DesignForm.SetWindowVisibility(DesignDockPanelType.ReportExplorer, false);
            tool.DesignForm.DesignMdiController.SetCommandVisibility(ReportCommand.EditPageFooter, CommandVisibility.None);
            tool.DesignForm.DesignMdiController.SetCommandVisibility(ReportCommand.EditPageHeader, CommandVisibility.None);
            tool.DesignForm.DesignMdiController.SetCommandVisibility(ReportCommand.EditTopMargin, CommandVisibility.None);
            tool.DesignForm.DesignMdiController.SetCommandVisibility(ReportCommand.RemoveTopMarginBand, CommandVisibility.None);
            tool.DesignForm.DesignMdiController.SetCommandVisibility(ReportCommand.EditBottomMargin, CommandVisibility.None);
            tool.DesignForm.DesignMdiController.SetCommandVisibility(ReportCommand.RemoveBottomMarginBand, CommandVisibility.None);
            tool.DesignForm.DesignMdiController.SetCommandVisibility(ReportCommand.RemoveReportFooter, CommandVisibility.None);
            // The supplied handler runs each time a design panel loads.
            // SaveCommandHandler.mdiController_DesignPanelLoaded has the matching signature and
            // installs the save handling on that panel.
            tool.DesignForm.DesignMdiController.DesignPanelLoaded += designerLoadedEventHandler.Invoke;

            return tool;
        }

        /// <summary>
        /// Gestionnaire de commande pour la sauvegarde des modèles d'étiquette.
        /// </summary>
        public class SaveCommandHandler : DevExpress.XtraReports.UserDesigner.ICommandHandler
        {
            /// <summary>
            /// This can be null. mdiController_DesignPanelLoaded registers a new handler that
            /// carries the loaded panel, and that handler is the one that runs Save and SaveAs.
            /// </summary>
            private XRDesignPanel panel;
            private ModeleEtiquette Modele;
            private Form formulaire;

            /// <summary>
            /// Initialise une instance de la classe SaveCommandHandler.
            /// </summary>
            /// <param name="modele">Modèle d'étiquette.</param>
            /// <param name="panel">Panneau de conception de rapport.</param>
            public SaveCommandHandler(ModeleEtiquette modele, XRDesignPanel panel = null)
            {
                // The panel defaults to null, so an instance built with only a template can serve
                // as the event source. Every handler it creates shares the same ModeleEtiquette,
                // so saves update that one object.
                this.panel = panel;
                Modele = modele;
            }

            /// <summary>
            /// Gère une commande.
            /// </summary>
            /// <param name="command">Commande.</param>
            /// <param name="args">Arguments de la commande.</param>
            public void HandleCommand(ReportCommand command, object[] args)
            {
                // Every other command reaching here goes to Save. CanHandleCommand only accepts
                // SaveFile and SaveAs, so in practice that means SaveFile.
                if (command == ReportCommand.SaveAs)
                {
                    SaveAs();
                }
                else
                {
                    Save();
                }
            }

            /// <summary>
            ///     Savoir si un gestionnaire sait comment gérer la commande spécifiée.
            /// </summary>
            /// <param name="command">Commande que le gestionnaire vérifie.</param>
            /// <param name="useNextHandler">
            ///     Une valeur "false" à imposer à l'utilisation des gestionnaires suivants pour la commande spécifiée.
            /// </param>
            /// <returns>The value "true", si un gestionnaire sait comment gérer la commande; The value "false", si non. Dans ce cas, la commande est envoyée au gestionnaire suivant. S'il n'y a pas de gestionnaire suivant, la logique par défaut est utilisée.</returns>
            public bool CanHandleCommand(ReportCommand command, ref bool useNextHandler)
            {
                // This handler takes only SaveFile and SaveAs and leaves other commands to later
                // handlers. HandleCommand sends SaveAs to SaveAs() and SaveFile to Save().
                useNextHandler = !(command == ReportCommand.SaveFile || command == ReportCommand.SaveAs);

                // True exactly when the command is SaveFile or SaveAs.
                return !useNextHandler;
            }
            /// <summary>
            /// Gère le chargement du panneau de conception de rapport.
            /// </summary>
            /// <param name="sender">Objet déclencheur de l'événement.</param>
            /// <param name="e">Arguments de l'événement.</param>
            public void mdiController_DesignPanelLoaded(object sender, DesignerLoadedEventArgs e)
            {
                // The sender is cast to XRDesignPanel. The new handler gets this panel so that
                // Save can read its report.
                XRDesignPanel designPanel = (XRDesignPanel)sender;
                designPanel.AddCommandHandler(new SaveCommandHandler(Modele, designPanel));
                // From now on, each component added in the designer passes through
                // Panel_ComponentAdded.
                designPanel.ComponentAdded += Panel_ComponentAdded;
            }

            private void Panel_ComponentAdded(object sender, System.ComponentModel.Design.ComponentEventArgs e)
            {
                // A barcode added in the designer starts as Code 39 Extended with no checksum, a
                // fixed module of 1 and hidden text. Save applies the same Code 39 setup to
                // existing barcodes, except that it resets the module only on templates that are
                // not yet stored.
                if (e.Component is DevExpress.XtraReports.UI.XRBarCode barCode)
                {
                    barCode.AutoModule = false;
                    barCode.Symbology = new Code39ExtendedGenerator();
                    barCode.Symbology.CalcCheckSum = false;
                    barCode.KeepTogether = true;
                    barCode.ShowText = false;
                    barCode.Alignment = TextAlignment.MiddleCenter;
                    barCode.Module = 1f;
                }
            }

            private void Save()
            {
                // The busy cursor is set back to Default at the end of the method.
                panel.Cursor = Cursors.AppStarting;
                float heightF = 0;
                XtraReport report;
                // The panel's report is cast first to the class matching EstAnglais, and to the
                // other label class if that cast throws. If neither cast works, the exception
                // reaches the caller.
                if (Modele.EstAnglais)
                {
                    try
                    {
                        report = (ReportEtiquetteAn)panel.Report;
                        heightF = ((ReportEtiquetteAn)report).GetDetail().HeightF;
                    }
                    catch
                    {
                        report = (ReportEtiquette)panel.Report;
                        heightF = ((ReportEtiquette)report).GetDetail().HeightF;
                    }
                }
                else
                {
                    try
                    {
                        report = (ReportEtiquette)panel.Report;
                        heightF = ((ReportEtiquette)report).GetDetail().HeightF;
                    }
                    catch
                    {
                        report = (ReportEtiquetteAn)panel.Report;
                        heightF = ((ReportEtiquetteAn)report).GetDetail().HeightF;
                    }
                }

                // Both sizes are compared with the values last saved on this object. On a fresh
                // template both start at 0, so any non-zero size shows the warning. The message is
                // only a notice and the save continues.
                if ((Modele.HeightUnit != (int)heightF) || (Modele.WidthUnit != report.PageWidth))
                {
                    XtraMessageBox.Show(Langue.IsAnglais()? "The tag size has been changed." : "Les dimensions du modèle ont été modifiées.", "Attention");
                }
                // The stored height and the page height come from the detail band's height, cut
                // down to an integer. A band 250.7 high gives HeightUnit 250 and PageHeight 250.
                Modele.HeightUnit = (int)heightF;
                Modele.WidthUnit = report.PageWidth;
                // A custom paper kind keeps the page at exactly the label size.
                report.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;
                report.PageHeight = Modele.HeightUnit;



                // Largeur is derived from the band height and Longueur from the page width, each
                // rounded to 2 places with midpoint rounding away from zero. With height 250.7 and
                // width 400, cm gives Largeur 2.51 and Longueur 4.00. The unrounded float height
                // is used here, not the truncated HeightUnit.
                if (Modele.DimensionMesure == Dimension.cm)
                {
                    Modele.Largeur = Math.Round(Convert.ToDecimal(heightF / 100f), 2, MidpointRounding.AwayFromZero);
                    float width = ((float)report.PageWidth) / 100f;
                    Modele.Longueur = Math.Round(Convert.ToDecimal(width), 2, MidpointRounding.AwayFromZero);
                }
                else if (Modele.DimensionMesure == Dimension.mm)
                {
                    // Dividing by 10 instead of 100 gives millimetres. The same height 250.7 and
                    // width 400 give Largeur 25.07 and Longueur 40.00.
                    Modele.Largeur = Math.Round(Convert.ToDecimal(heightF / 10f), 2, MidpointRounding.AwayFromZero);
                    float width = ((float)report.PageWidth) / 10f;
                    Modele.Longueur = Math.Round(Convert.ToDecimal(width), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // Pouce, and any other value, uses the same divisor of 100 as cm, so 250.7 and
                    // 400 give 2.51 and 4.00.
                    Modele.Largeur = Math.Round(Convert.ToDecimal(heightF / 100f), 2, MidpointRounding.AwayFromZero);
                    float width = ((float)report.PageWidth) / 100f;
                    Modele.Longueur = Math.Round(Convert.ToDecimal(width), 2, MidpointRounding.AwayFromZero);
                }

                // The exact-type check skips controls whose type derives from XRBarCode, and only
                // plain XRBarCode controls are normalised.
                IEnumerable<XRBarCode> barCodes = report.AllControls<XRBarCode>().Where(c => c.GetType() == typeof(XRBarCode));

                foreach (XRBarCode barCode in barCodes)
                {
                    // Code 39 and QR barcodes keep their family. Data Matrix barcodes are left
                    // exactly as designed. Any other symbology is turned into Code 39 Extended.
                    if (barCode.Symbology is Code39ExtendedGenerator || barCode.Symbology is Code39Generator || barCode.Symbology is QRCodeGenerator)
                    {
                        if (barCode.Symbology is Code39ExtendedGenerator || barCode.Symbology is Code39Generator)
                        {
                            barCode.AutoModule = false;
                            // The module is reset to 1 only for templates that are not yet stored.
                            // Stored templates keep the width the user set.
                            if (Modele.IdModele == 0)
                                barCode.Module = 1f;
                            // Plain Code 39 is also replaced by Code 39 Extended with no checksum,
                            // so saved templates hold a single Code 39 variant.
                            barCode.Symbology = new Code39ExtendedGenerator();
                            barCode.Symbology.CalcCheckSum = false;
                        }
                        else
                        {
                            ((QRCodeGenerator)barCode.Symbology).CompactionMode = QRCodeCompactionMode.Numeric;
                        }
                        // The design-time text is cleared from Code 39 and QR barcodes before the
                        // layout is saved.
                        barCode.Text = string.Empty;
                    }
                    else if (barCode.Symbology is DataMatrixGenerator || barCode.Symbology is DataMatrixGS1Generator)
                    {
                        continue;
                    }
                    else
                    {
                        barCode.AutoModule = false;
                        if (Modele.IdModele == 0)
                            barCode.Module = 1f;
                        barCode.Symbology = new Code39ExtendedGenerator();
                        barCode.Symbology.CalcCheckSum = false;
                        barCode.Text = string.Empty;
                    }
                }

                // The layout is serialised after the size and barcode changes, so Fichier holds
                // the adjusted report.
                using (MemoryStream stream = new MemoryStream())
                {
                    report.SaveLayoutToXml(stream);
                    Modele.Fichier = stream.ToArray();
                    // The id decides between updating the existing row and inserting a new one.
                    // Insert stores the current interface language and fills IdModele, so the next
                    // save updates that row.
                    if (Modele.IdModele > 0)
                    {
                        Modele.Update();
                    }
                    else
                    {
                        Modele.EstAnglais = Langue.IsAnglais();
                        Modele.Insert();
                    }
                }
                panel.Report.DisplayName = Modele.NomModele;
                // Marking the report as saved clears the designer's unsaved-changes state.
                panel.ReportState = ReportState.Saved;
                panel.Cursor = Cursors.Default;
            }

            /// <summary>
            /// This follows the same steps as Save. It first asks for a .repx file and, after
            /// writing to the database, also writes the layout to that file.
            /// </summary>
            private void SaveAs()
            {
                panel.Cursor = Cursors.AppStarting;
                XtraReport report;
                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();

                dialog.Filter = "Report Layout Files (*.repx)|*.repx";

                if (Langue.IsAnglais())
                    dialog.Title = "Save tag"; 
                else
                    dialog.Title = "Sauvegarder l'étiquette";   
                

                // Cancel, or an empty or blank file name, restores the cursor and returns before
                // anything is measured or saved.
                if (dialog.ShowDialog().Equals(System.Windows.Forms.DialogResult.Cancel))
                {
                    panel.Cursor = Cursors.Default;
                    return;
                }

                if (string.IsNullOrWhiteSpace(dialog.FileName))
                {
                    panel.Cursor = Cursors.Default;
                    return;
                }
                float heightF = 0;
                if (Modele.EstAnglais)
                {
                    try
                    {
                        report = (ReportEtiquetteAn)panel.Report;
                        heightF = ((ReportEtiquetteAn)report).GetDetail().HeightF;
                    }
                    catch
                    {
                        report = (ReportEtiquette)panel.Report;
                        heightF = ((ReportEtiquette)report).GetDetail().HeightF;
                    }
                }
                else
                {
                    try
                    {
                        report = (ReportEtiquette)panel.Report;
                        heightF = ((ReportEtiquette)report).GetDetail().HeightF;
                    }
                    catch
                    {
                        report = (ReportEtiquetteAn)panel.Report;
                        heightF = ((ReportEtiquetteAn)report).GetDetail().HeightF;
                    }
                }
                // The size warning, the size update and the conversion to the template's unit are
                // the same as in Save, with the same example numbers.
                if ((Modele.HeightUnit != (int)heightF) || (Modele.WidthUnit != report.PageWidth))
                {
                    XtraMessageBox.Show(Langue.IsAnglais() ? "The tag size has been changed." : "Les dimensions du modèle ont été modifiées.", "Attention");
                }
                Modele.HeightUnit = (int)heightF;
                Modele.WidthUnit = report.PageWidth;
                report.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;
                report.PageHeight = Modele.HeightUnit;


                if (Modele.DimensionMesure == Dimension.cm)
                {
                    Modele.Largeur = Math.Round(Convert.ToDecimal(heightF / 100f), 2, MidpointRounding.AwayFromZero);
                    float width = ((float)report.PageWidth) / 100f;
                    Modele.Longueur = Math.Round(Convert.ToDecimal(width), 2, MidpointRounding.AwayFromZero);
                }
                else if (Modele.DimensionMesure == Dimension.mm)
                {
                    Modele.Largeur = Math.Round(Convert.ToDecimal(heightF / 10f), 2, MidpointRounding.AwayFromZero);
                    float width = ((float)report.PageWidth) / 10f;
                    Modele.Longueur = Math.Round(Convert.ToDecimal(width), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    Modele.Largeur = Math.Round(Convert.ToDecimal(heightF / 100f), 2, MidpointRounding.AwayFromZero);
                    float width = ((float)report.PageWidth) / 100f;
                    Modele.Longueur = Math.Round(Convert.ToDecimal(width), 2, MidpointRounding.AwayFromZero);
                }

                // The barcodes are normalised the same way as in Save, so the exported file and
                // the stored bytes hold the same layout.
                IEnumerable<XRBarCode> barCodes = report.AllControls<XRBarCode>().Where(c => c.GetType() == typeof(XRBarCode));

                foreach (XRBarCode barCode in barCodes)
                {
                    if (barCode.Symbology is Code39ExtendedGenerator || barCode.Symbology is Code39Generator || barCode.Symbology is QRCodeGenerator)
                    {
                        if (barCode.Symbology is Code39ExtendedGenerator || barCode.Symbology is Code39Generator)
                        {
                            barCode.AutoModule = false;
                            if (Modele.IdModele == 0)
                                barCode.Module = 1f;
                            barCode.Symbology = new Code39ExtendedGenerator();
                            barCode.Symbology.CalcCheckSum = false;
                        }
                        else
                        {
                            ((QRCodeGenerator)barCode.Symbology).CompactionMode = QRCodeCompactionMode.Numeric;
                        }
                        barCode.Text = string.Empty;
                    }
                    else if (barCode.Symbology is DataMatrixGenerator || barCode.Symbology is DataMatrixGS1Generator)
                    {
                        continue;
                    }
                    else
                    {
                        barCode.AutoModule = false;
                        if (Modele.IdModele == 0)
                            barCode.Module = 1f;
                        barCode.Symbology = new Code39ExtendedGenerator();
                        barCode.Symbology.CalcCheckSum = false;
                        barCode.Text = string.Empty;
                    }
                }

                // The database write comes first. If Insert or Update throws, no .repx file is
                // written.
                using (MemoryStream stream = new MemoryStream())
                {
                    report.SaveLayoutToXml(stream);
                    Modele.Fichier = stream.ToArray();
                    if (Modele.IdModele > 0)
                    {
                        Modele.Update();
                    }
                    else
                    {
                        Modele.EstAnglais = Langue.IsAnglais();
                        Modele.Insert();
                    }
                    // The file is written from the report itself rather than from the bytes above,
                    // using the same XML layout format.
                    report.SaveLayoutToXml(dialog.FileName);
                }
                panel.Report.DisplayName = Modele.NomModele;
                panel.ReportState = ReportState.Saved;
                panel.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Imprime une étiquette à partir d'un modèle et des informations fournies.
        /// </summary>
        /// <param name="stockAImprimer">Le stock à imprimer. Ne doit pas être nul.</param>
        /// <param name="locStock">La localisation du stock. Doit être nulle ou une localisation valide.</param>
        /// <param name="modele">Le modèle d'étiquette. Peut être nul.</param>
        /// <param name="nomimprimante">Le nom de l'imprimante. Ne doit pas être nul.</param>
        public static void ImprimerEtiquette(Stock stockAImprimer, LocalisationStock locStock, ModeleEtiquette modele, string nomimprimante)
        {
            // A null template returns without printing and without any message.
            if (modele == null)
                return;
            // The data for the label is built from the stock item and its location. The third
            // argument is passed as 0.
            ReportEtiquette.Parameter parameter = ReportEtiquette.Parameter.GenerateParameter(stockAImprimer, locStock, 0);
            XtraReport report;
            // The report class is chosen by the template's language flag and built from the stored
            // unit sizes and measurement unit, so HeightUnit and WidthUnit must already be set.
            if (modele.EstAnglais)
                report = new ReportEtiquetteAn(modele.HeightUnit, modele.WidthUnit, modele.DimensionMesure, parameter);
            else
                report = new ReportEtiquette(modele.HeightUnit, modele.WidthUnit, modele.DimensionMesure, parameter);
            // A template with an id above 0 gets its stored layout. With an id of 0, the layout
            // built by the constructor is printed.
            if (modele.IdModele > 0)
            {
                using (MemoryStream stream = new MemoryStream(modele.Fichier))
                {
                     // The stored file is first read as XML layout. If that throws, it is read
                     // again from the start with the generic loader.
                     try
                    {
                        report.LoadLayoutFromXml(stream, false);
                    }
                    catch
                    {
                        // The stream is rewound because the first read may have advanced it. If
                        // the second load also fails, the exception reaches the caller.
                        stream.Position = 0;
                        report.LoadLayout(stream);
                    }
                }
                report.DisplayName = modele.NomModele;
            }
            // The cast always matches the class created above. setModele runs after any stored
            // layout has been loaded.
            if (modele.EstAnglais)
                ((ReportEtiquetteAn)report).setModele();
            else
                ((ReportEtiquette)report).setModele();
            // The printer name is set on the report and also passed to PrintAsync, which prints
            // without showing a preview.
            report.PrinterName = nomimprimante;
            report.PrintAsync(nomimprimante);
        }
    }
}
