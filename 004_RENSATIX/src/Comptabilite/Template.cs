/*
 * Reads and writes report templates as rows of template_impression_devexpress, and drives the
 * DevExpress designer that edits them. A Template holds one row: name, type, default-display slot,
 * language, optional user id and the layout bytes. Its instance methods bind parameters on a
 * MySqlCommand, either from a connection they create or from one the caller passes, and several
 * first batch a statement that moves any other row in the same slot and type back to 0.
 * CreateReportDesingTool sets up a designer and attaches the caller's handler to each loaded
 * design panel. SaveCommandHandler, added to a panel from that hook, takes over Save (compressed
 * XML into the table) and Save As (a layout file on disk).
 */
using System;
using MySqlConnector;
using System.Collections.Generic;
using System.Windows.Forms;
using RENSATIX.Comptabilite.XtraRapportFacturation;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Model;
using System.Runtime.Caching;
using System.IO;
using DevExpress.Entity.Model;
using DevExpress.XtraReports.UserDesigner.Native;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// One template row held in memory. IdTemplate stays at whatever the constructor received until
    /// Insert replaces it with the new row's key.
    /// </summary>
    public class Template
    {
        /// <summary>
        /// Key used in the where clause of every update, delete and GetBlob; Insert overwrites it
        /// with LastInsertedId.
        /// </summary>
        public int IdTemplate { get; set; }
        public string Nom { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// Stored in the type column as its integer position, so the member order fixes stored
        /// values: chequeFournisseur is 0, etatDeCompteClient 3, avisPaiementFourn 4,
        /// ententeDePrixClient 6. Reordering or inserting members would change what existing rows
        /// mean.
        /// </summary>
        public enum Type
        {
            chequeFournisseur
            , chequeEcritureComptable
            , conditionsDeVente
            , etatDeCompteClient
            , avisPaiementFourn
            , conditionsDeVenteVerso
            , ententeDePrixClient
            , demandeService
            , impressionTransaction
        }
        public Type TypeDeTemplate { get; set; }
        
        /// <summary>
        /// Stored in the affichage column as its integer position, so autre is 0, soumission 1,
        /// bonDeVente 2, facture 3. The reset statements write affichage = 0, which puts the
        /// displaced row back to autre.
        /// </summary>
        public enum AffichageParDefault
        {
            autre                        
            , soumission                 
            , bonDeVente                 
            , facture
            , defaut                     
            , impressionPapierSeulement
        }
        public AffichageParDefault AffichageDefault { get; set; }
        /// <summary>
        /// Written to the lang column through Convert.ToInt16.
        /// </summary>
        public Entites.Parametre.Langue Langue { get; set; }
        /// <summary>
        /// Layout bytes for fichier_bin; Save fills it with compressed layout XML, and GetBlob
        /// loads it from the table.
        /// </summary>
        public byte[] Fichier { get; set; }
        /// <summary>
        /// Kept only for etatDeCompteClient, avisPaiementFourn and ententeDePrixClient; Insert
        /// turns it into null for any other type or when it is 0.
        /// </summary>
        public int? IdUsager { get; set; }
        /// <summary>
        /// Page and rich-text size limits applied to conditionsDeVente layouts by Save and SaveAs;
        /// CONDITION_VENTE_HEIGHT below is the matching height.
        /// </summary>
        public static int CONDITION_VENTE_WIDTH = 535;
        public static int CONDITION_VENTE_HEIGHT = 110;
        /// <summary>
        /// Leaves Fichier null, so the layout must be set or loaded with GetBlob before it is
        /// written.
        /// </summary>
        public Template(int idTemplate, string nom, string path, Type type, AffichageParDefault aff, Entites.Parametre.Langue langue, int? idusager)
        {
            IdTemplate = idTemplate;
            Nom = nom;
            Path = path;
            TypeDeTemplate = type;
            AffichageDefault = aff;
            Langue = langue;
            IdUsager = idusager;
        }
        public Template( int idTemplate, string nom, string path, Type type, AffichageParDefault aff, Entites.Parametre.Langue langue, byte[] file, int? idusager )
        {
            IdTemplate = idTemplate;
            Nom = nom;
            Path = path;
            TypeDeTemplate = type;
            AffichageDefault = aff;
            Langue = langue;
            Fichier = file;
            IdUsager = idusager;
        }
        /// <summary>
        /// Opens its own connection and sends one batch: an optional reset of the previous default,
        /// then the insert. For example, facture with etatDeCompteClient and IdUsager 7 first sets
        /// affichage to 0 where affichage = 3, type = 3 and idusager = 7, then inserts the new row.
        /// </summary>
        public void Insert( string database = null, string ip = null )
        {
            // Normalizes IdUsager before it is bound, so the @idusager parameter and the user
            // filter below both see the null.
            if( IdUsager == 0 || ( TypeDeTemplate != Type.etatDeCompteClient && TypeDeTemplate != Type.avisPaiementFourn && TypeDeTemplate != Type.ententeDePrixClient ) )
                IdUsager = null;
            using (Connexion connection = new Connexion(database, ip, true))
            {
                MySqlCommand commande = connection.MySqlCommande;
                commande.Parameters.Add("@nom", MySqlDbType.VarChar).Value = Nom;
                commande.Parameters.Add("@path", MySqlDbType.VarChar).Value = Path;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeTemplate;
                commande.Parameters.Add("@aff", MySqlDbType.Int16).Value = (int)AffichageDefault;
                commande.Parameters.Add("@lang", MySqlDbType.Int16).Value = Convert.ToInt16(Langue);
                commande.Parameters.Add("@file",MySqlDbType.Blob).Value = Fichier;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                // Only a slot other than autre is unique, so a template saved as autre leaves
                // existing defaults untouched and the batch holds just the insert.
                if(AffichageDefault != AffichageParDefault.autre)
                {
                    //on renome l'ancien a non default
                    commande.CommandText = "update template_impression_devexpress set affichage = 0 where affichage = @aff and type = @type ";                    
                    // Per-user types reset only that user's default; every other type resets the
                    // slot across all users, so one user's default replaces another's.
                    if ( ( TypeDeTemplate == Type.etatDeCompteClient || TypeDeTemplate == Type.avisPaiementFourn || TypeDeTemplate == Type.ententeDePrixClient  ) && IdUsager != null)
                    {
                        commande.CommandText += " and idusager = @idusager;";
                    }
                    else
                    {
                        commande.CommandText += ";";
                    }
                }
                // Values are positional, so this list must follow the table's column order; the
                // null key lets the table assign the id.
                commande.CommandText += "insert into template_impression_devexpress values (null, @nom, @path, @type, @aff, @lang,@file,@idusager);";
                
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                // The insert is the last statement of the batch, so LastInsertedId is the new
                // row's key.
                IdTemplate = Convert.ToInt32( commande.LastInsertedId );
                commande.Connection.Close();

                // Clears the parameters so the same names can be added again if the command is
                // reused.
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Same batch as the other overload but on the caller's command, which must already have an
        /// open connection. When the slot is autre the insert is appended to the command's current
        /// text, so any text left on it runs again.
        /// </summary>
        public void Insert( MySqlCommand commande )
        {
            if (IdUsager == 0 || (TypeDeTemplate != Type.etatDeCompteClient && TypeDeTemplate != Type.avisPaiementFourn && TypeDeTemplate != Type.ententeDePrixClient))
                IdUsager = null;
            commande.Parameters.Add("@nom", MySqlDbType.VarChar).Value = Nom;
            commande.Parameters.Add("@path", MySqlDbType.VarChar).Value = Path;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeTemplate;
            commande.Parameters.Add("@aff", MySqlDbType.Int16).Value = (int)AffichageDefault;
            commande.Parameters.Add("@lang", MySqlDbType.Int16).Value = Convert.ToInt16(Langue);
            commande.Parameters.Add("@file", MySqlDbType.Blob).Value = Fichier;
            commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
            if (AffichageDefault != AffichageParDefault.autre)
            {
                //on renome l'ancien a non default
                commande.CommandText = "update template_impression_devexpress set affichage = 0 where affichage = @aff and type = @type ";
                if ((TypeDeTemplate == Type.etatDeCompteClient || TypeDeTemplate == Type.avisPaiementFourn || TypeDeTemplate == Type.ententeDePrixClient) && IdUsager != null)
                {
                    commande.CommandText += " and idusager = @idusager;";
                }
                else
                {
                    commande.CommandText += ";";
                }
            }
            commande.CommandText += "insert into template_impression_devexpress values (null, @nom, @path, @type, @aff, @lang,@file,@idusager);";
            
            commande.ExecuteNonQuery();
            IdTemplate = Convert.ToInt32(commande.LastInsertedId);
            // Only the parameters are cleared; CommandText keeps this batch.
            commande.Parameters.Clear();
        }

        public void UpdateAffichageDefaultEtFichier()
        {
            using (Connexion connection = new Connexion(true))
            {
                MySqlCommand commande = connection.MySqlCommande;
                // @type and @idusager feed only the reset statement; the final update matches on
                // @id alone.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTemplate;
                commande.Parameters.Add("@aff", MySqlDbType.Int16).Value = (int)AffichageDefault;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeTemplate;
                commande.Parameters.Add("@file",MySqlDbType.Blob).Value = Fichier;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                if (AffichageDefault != AffichageParDefault.autre)
                {
                    //on renome l'ancien a non default
                    commande.CommandText = "update template_impression_devexpress set affichage = 0 where affichage = @aff and type = @type ";
                    if( ( TypeDeTemplate== Type.etatDeCompteClient || TypeDeTemplate == Type.avisPaiementFourn || TypeDeTemplate == Type.ententeDePrixClient ) && IdUsager != null )
                    {
                        commande.CommandText += " and idusager = @idusager;";
                    }
                    else
                    {
                        commande.CommandText += ";";
                    }
                }
                // Name, path, language and user are left unchanged; only affichage and fichier_bin
                // are rewritten.
                commande.CommandText += "update template_impression_devexpress set affichage = @aff, fichier_bin = @file where idtemplate = @id;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Like UpdateAffichageDefaultEtFichier but on the given database and address, and it
        /// leaves fichier_bin as stored.
        /// </summary>
        public void UpdateAffichageDefault( string database = null, string ip = null )
        {
            using (Connexion connection = new Connexion(database, ip, true))
            {
                MySqlCommand commande = connection.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTemplate;
                commande.Parameters.Add("@aff", MySqlDbType.Int16).Value = (int)AffichageDefault;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeTemplate;
                commande.Parameters.Add("@file",MySqlDbType.Blob).Value = Fichier;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                if (AffichageDefault != AffichageParDefault.autre)
                {
                    //on renome l'ancien a non default
                    commande.CommandText = "update template_impression_devexpress set affichage = 0 where affichage = @aff and type = @type ";
                    if ((TypeDeTemplate == Type.etatDeCompteClient || TypeDeTemplate == Type.avisPaiementFourn || TypeDeTemplate == Type.ententeDePrixClient ) && IdUsager != null)
                    {
                        commande.CommandText += " and idusager = @idusager;";
                    }
                    else
                    {
                        commande.CommandText += ";";
                    }
                }
                commande.CommandText += "update template_impression_devexpress set affichage = @aff where idtemplate = @id;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Replaces only fichier_bin for IdTemplate, on its own connection.
        /// </summary>
        public void UpdateFichier( string database = null, string ip = null )
        {
            using (Connexion connection = new Connexion(database, ip, true))
            {
                MySqlCommand commande = connection.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTemplate;
                commande.Parameters.Add("@file",MySqlDbType.Blob).Value = Fichier;

                commande.CommandText += "update template_impression_devexpress set fichier_bin = @file where idtemplate = @id;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Runs on the caller's open command. The update is appended to the command's current text,
        /// so any statements still on it run again in the same batch.
        /// </summary>
        public void UpdateFichier( MySqlCommand commande )
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTemplate;
            commande.Parameters.Add("@file", MySqlDbType.Blob).Value = Fichier;

            commande.CommandText += "update template_impression_devexpress set fichier_bin = @file where idtemplate = @id;";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Writes IdUsager as it stands, without the normalization Insert applies, so a null clears
        /// the column and a 0 is stored as 0.
        /// </summary>
        public void UpdateIdUsager()
        {
            using (Connexion connection = new Connexion(true))
            {
                MySqlCommand commande = connection.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTemplate;
                commande.Parameters.Add("@iduser", MySqlDbType.Int32).Value = IdUsager;
                commande.CommandText += "update template_impression_devexpress set idusager = @iduser where idtemplate = @id;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Removes the row with IdTemplate; no other row is changed, so a deleted default leaves
        /// its slot empty.
        /// </summary>
        public void Delete( string database = null, string ip = null )
        {
            using (Connexion connection = new Connexion(database, ip, true))
            {
                MySqlCommand commande = connection.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTemplate;

                commande.CommandText = "delete from template_impression_devexpress where idtemplate = @id;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Needs a command with an open connection. Fichier is left unchanged when no row matches
        /// or when fichier_bin is null.
        /// </summary>
        public void GetBlob(MySqlCommand commande)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTemplate;
            commande.CommandText = "select fichier_bin from template_impression_devexpress where idtemplate = @id;";

            MySqlDataReader lecteur = commande.ExecuteReader();
            if (lecteur.Read())
            {
                if (!lecteur.IsDBNull(0)) Fichier = ((byte[])lecteur[0]);
            }
            // The reader is disposed before returning, because the connection cannot run another
            // command while a reader is open on it.
            lecteur.Dispose();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Builds a designer for the report with the toolbox and report explorer hidden, and New,
        /// Save As, Load and Open hidden from the menus, so layouts are saved through Save. The
        /// binding settings go on Settings.Default, which applies to every designer opened
        /// afterwards in the process.
        /// </summary>
        public static ReportDesignTool CreateReportDesingTool(XtraReport report, DesignerLoadedEventHandler designerLoadedEventHandler)
        {
            ReportDesignTool tool = new ReportDesignTool(report);
            DevExpress.XtraReports.Configuration.Settings.Default.UserDesignerOptions.DataBindingMode = DataBindingMode.Expressions;
            DevExpress.XtraReports.Configuration.Settings.Default.UserDesignerOptions.ConvertBindingsToExpressions = DevExpress.XtraReports.UI.PromptBoolean.Yes;
            tool.DesignForm.SetWindowVisibility(DevExpress.XtraReports.UserDesigner.DesignDockPanelType.ToolBox, false);
            tool.DesignForm.SetWindowVisibility(DevExpress.XtraReports.UserDesigner.DesignDockPanelType.ReportExplorer, false);
               
            tool.DesignForm.DesignMdiController.SetCommandVisibility(ReportCommand.NewReport, CommandVisibility.None);
            tool.DesignForm.DesignMdiController.SetCommandVisibility(ReportCommand.SaveFileAs, CommandVisibility.None);
            tool.DesignForm.DesignMdiController.SetCommandVisibility(ReportCommand.LoadFile, CommandVisibility.None);
            tool.DesignForm.DesignMdiController.SetCommandVisibility(ReportCommand.Open, CommandVisibility.None);
            
            // The handler is called each time a design panel loads, which lets the caller attach
            // its command handler to that panel.
            tool.DesignForm.DesignMdiController.DesignPanelLoaded += new DesignerLoadedEventHandler(designerLoadedEventHandler.Invoke);
            return tool;
        }
        /// <summary>
        /// Designer command handler that redirects Save and Save As for one template type and
        /// language. Save and SaveAs use the panel, so the instance that acts on commands must have
        /// one.
        /// </summary>
        public class SaveCommandHandler : ICommandHandler
        {
            private XRDesignPanel panel;
            private Type typeDeTemplate;
            private Entites.Parametre.Langue langue;
            /// <summary>
            /// panel may be omitted for an instance used only for mdiController_DesignPanelLoaded,
            /// which builds a new handler holding the real panel.
            /// </summary>
            public SaveCommandHandler( Type typeTemplate , Entites.Parametre.Langue lang, XRDesignPanel panel = null)
            {
                this.panel = panel;
                this.typeDeTemplate = typeTemplate;
                langue = lang;
            }
            /// <summary>
            /// SaveFileAs goes to SaveAs; any other command the designer passes here, in practice
            /// SaveFile, goes to Save.
            /// </summary>
            public void HandleCommand(ReportCommand command, object[] args)
            {

                if (command == ReportCommand.SaveFileAs)
                {
                    this.SaveAs();
                    return;
                }
                else
                {
                   this.Save(); 
                }
                
            }
            public bool CanHandleCommand(ReportCommand command, ref bool useNextHandler)
            {
                // True for every other command, so the designer hands those to its next handler;
                // the method returns true only for SaveFile and SaveFileAs.
                useNextHandler = command != ReportCommand.SaveFile && command != ReportCommand.SaveFileAs;
                return !useNextHandler;
            }

            /// <summary>
            /// Adds a new handler per loaded panel, carrying this instance's template type and
            /// language.
            /// </summary>
            public void mdiController_DesignPanelLoaded(object sender, DesignerLoadedEventArgs e)
            {
                DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel =
                    (DevExpress.XtraReports.UserDesigner.XRDesignPanel)sender;

                designPanel.AddCommandHandler(new Template.SaveCommandHandler(typeDeTemplate, langue, designPanel));
            }

            /// <summary>
            /// Asks for a name and default slot, then saves the layout under that name for the
            /// current user. A row found by name, type and Auth.Usager.Id is updated; otherwise a
            /// new row is inserted.
            /// </summary>
            private void Save()
            {
                List<frmTemplate.Filter> extensions = new List<frmTemplate.Filter>();
                extensions.Add(new frmTemplate.Filter("xml", "XML format"));
                frmTemplate frmTemplate = new frmTemplate(extensions, panel.Report.DisplayName, typeDeTemplate);
                frmTemplate.ShowDialog();

                // Cancel leaves the report and the database untouched.
                if ( frmTemplate.DialogResult_ == frmTemplate.DialogResult.cancel) return;

                // Clamps the conditions layout, for example a 600-wide box becomes 535 and an
                // 80-high box stays 80, then fixes the detail band and page to 535 by 110. If the
                // report is not XtraConditionsDeVente the exception is ignored and the layout is
                // saved unchanged.
                if (typeDeTemplate == Type.conditionsDeVente)
                {
                    try
                    {
                        XtraConditionsDeVente xtraConditions = ((XtraConditionsDeVente)panel.Report);

                        if (xtraConditions.GetRichTextBox().WidthF > CONDITION_VENTE_WIDTH) xtraConditions.GetRichTextBox().WidthF = CONDITION_VENTE_WIDTH;
                        if (xtraConditions.GetRichTextBox().HeightF > CONDITION_VENTE_HEIGHT) xtraConditions.GetRichTextBox().HeightF = CONDITION_VENTE_HEIGHT;
                        xtraConditions.GetDetail().HeightF = CONDITION_VENTE_HEIGHT;

                        xtraConditions.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;
                        xtraConditions.PageHeight = CONDITION_VENTE_HEIGHT;
                        xtraConditions.PageWidth = CONDITION_VENTE_WIDTH;
                    }
                    catch (Exception) { /*do nothing*/ }
                }
                panel.Cursor = Cursors.AppStarting;

                panel.Report.DisplayName = frmTemplate.NomFichier;
                // The designer is marked saved before the database write, so a failure below still
                // leaves the panel shown as saved.
                panel.ReportState = DevExpress.XtraReports.UserDesigner.ReportState.Saved;

                Template template = Entites.Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplateParNomEtType(frmTemplate.NomFichier, typeDeTemplate, Auth.Usager.Id);

                // A new row starts with key 0 and an empty path; Insert assigns the real key and
                // drops the user id for types that do not keep one.
                if (template == null)
                {
                    template = new Template(0, frmTemplate.NomFichier, string.Empty, typeDeTemplate, frmTemplate.AffichageParDefault,
                        langue, Auth.Usager.Id);

                    using (MemoryStream memo = new MemoryStream())
                    {
                        // The layout is written to memory as XML and compressed with
                        // Methodes.CompressByteArray before it goes into fichier_bin.
                        panel.Report.SaveLayoutToXml(memo);
                        template.Fichier = Methodes.CompressByteArray(memo.ToArray());
                    }
                    
                    template.Insert();
                }
                else
                {
                    // For an existing row only the slot and layout change, so the stored language
                    // and user stay as they were.
                    template.AffichageDefault = frmTemplate.AffichageParDefault;
                    using (MemoryStream memo = new MemoryStream())
                    {
                        panel.Report.SaveLayoutToXml(memo);
                        template.Fichier = Methodes.CompressByteArray(memo.ToArray());
                    }
                    template.UpdateAffichageDefaultEtFichier();
                }
                panel.Cursor = Cursors.Default;
            }

            /// <summary>
            /// Writes the uncompressed layout XML to a chosen file; the database is not touched.
            /// </summary>
            private void SaveAs()
            {
                SaveFileDialog tool = new SaveFileDialog();
                tool.Filter = "Report Layout Files (*.repx)|*.repx";
                if (RENSATIX.Langue.IsAnglais()) tool.Title = "Save a template"; else tool.Title = "Sauvegarder un modèle";

                if (tool.ShowDialog().Equals(DialogResult.Cancel)) return;
                // A blank file name ends the save without writing.
                if (String.IsNullOrWhiteSpace(tool.FileName)) return;

                if (typeDeTemplate == Type.conditionsDeVente)
                {
                    try
                    {
                        XtraConditionsDeVente xtraConditions = ((XtraConditionsDeVente)panel.Report);

                        if (xtraConditions.GetRichTextBox().WidthF > CONDITION_VENTE_WIDTH) xtraConditions.GetRichTextBox().WidthF = CONDITION_VENTE_WIDTH;
                        if (xtraConditions.GetRichTextBox().HeightF > CONDITION_VENTE_HEIGHT) xtraConditions.GetRichTextBox().HeightF = CONDITION_VENTE_HEIGHT;
                        xtraConditions.GetDetail().HeightF = CONDITION_VENTE_HEIGHT;

                        xtraConditions.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;
                        xtraConditions.PageHeight = CONDITION_VENTE_HEIGHT;
                        xtraConditions.PageWidth = CONDITION_VENTE_WIDTH;
                    }
                    catch (Exception) { /*do nothing*/ }
                }

                panel.Cursor = Cursors.AppStarting;
                panel.Report.SaveLayoutToXml(tool.FileName);
                panel.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Folder name for a template type; conditionsDeVente and conditionsDeVenteVerso share one
        /// folder, and any type without a case returns an empty string.
        /// </summary>
        public static string FolderName( Type type )
        {
            switch (type)
            {
                case Type.chequeFournisseur:
                    return "cheque_fournisseur";

                case Type.chequeEcritureComptable:
                    return "cheque_ecriture";

                case Type.conditionsDeVente:
                case Type.conditionsDeVenteVerso:
                    return "Conditions_vente";

                case Type.etatDeCompteClient:
                    return "etat_compte_client";
                    
                case Type.avisPaiementFourn:
                    return "avis_paiement_fournisseur";
            }

            return string.Empty;
        }

        /// <summary>
        /// Label for a slot in the current interface language; defaut and impressionPapierSeulement
        /// have no case and return an empty string.
        /// </summary>
        public static string AffichageParDefaultToString(AffichageParDefault aff) 
        {
            switch (aff)
            {
                case AffichageParDefault.autre:
                    return RENSATIX.Langue.IsAnglais() ? "Other" : "Autre";

                case AffichageParDefault.soumission:
                    return RENSATIX.Langue.IsAnglais() ? "Quotation" : "Soumission";

                case AffichageParDefault.bonDeVente:
                    return RENSATIX.Langue.IsAnglais() ? "Purchase agreement" : "Bon de vente";

                case AffichageParDefault.facture:
                    return RENSATIX.Langue.IsAnglais() ? "Invoice" : "Facture";
            }
            return string.Empty;
        }
    }
}
