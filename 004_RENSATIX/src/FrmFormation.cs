/*
 * Shows a help and training window made of two grids: a one-row link bar at the top and a
 * virtual-mode list of training entries below it. The constructor styles both grids and fills the
 * link bar. It then builds lstMenus in the display language and creates one dgvMenu row per entry.
 * The grid pulls each row's icon and text from lstMenus by row index through CellValueNeeded, and
 * CellFormatting styles the row by entry type. Clicking an entry that has an address opens it
 * through the shell. Clicking Tutorials or References in the bar scrolls to the matching heading
 * and starts a background task that makes it blink; that task shares the flashing flag, guarded by
 * token, with CellFormatting.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Properties;

#endregion

namespace RENSATIX
{
    /// <summary>
    /// Ribbon-styled form whose menu grid has no content of its own: lstMenus is the one source,
    /// its order is the row order, and any row index coming from dgvMenu indexes it directly.
    /// </summary>
    public class frmFormation : QRibbonForm
    {
        /// <summary>
        /// One entry of the training list: its display text, an optional address to open, an
        /// optional icon and its level. The two flags mark the headings that the link bar scrolls
        /// to.
        /// </summary>
        public class Menu
        {
            /// <summary>
            /// Level of an entry. It decides the row height in InsererMenu, and the font, padding
            /// and bullet prefix in the grid events.
            /// </summary>
            public enum Type
            {
                /// <summary>
                /// Section heading: no address, its own icon, an 18-point bold font and a 55-pixel
                /// minimum row height.
                /// </summary>
                menu,
                /// <summary>
                /// Topic under a heading, indented 25 pixels, with a 35-pixel minimum row height.
                /// </summary>
                sousMenu,
                /// <summary>
                /// Detail under a topic, indented 45 pixels and shown with a leading bullet
                /// character; it has no minimum height of its own.
                /// </summary>
                bulletPoint
            }

            /// <summary>
            /// Written to ColMenu unchanged, or after a bullet and a space for bulletPoint entries.
            /// </summary>
            public string Texte { get; }

            /// <summary>
            /// Address passed to Process.Start on click. Null or whitespace makes the entry
            /// unclickable, gives it no film icon and keeps the plain, non-underlined font.
            /// </summary>
            public string Lien { get; }

            /// <summary>
            /// Icon for ColImage. When null, an entry with an address falls back to the film icon,
            /// and an entry without one shows an empty cell.
            /// </summary>
            public Image Image { get; }

            public Type TypeDeMenu { get; }

            public bool Clicked { get; set; }

            /// <summary>
            /// Set on the references heading. Both dgvLiens_CellClick and CellFormatting locate it
            /// with List.Find, which returns the first match, so only the first flagged entry is
            /// ever targeted.
            /// </summary>
            public bool References { get; set; }

            /// <summary>
            /// Set on the sales heading, which is the one the Tutorials link jumps to. It is looked
            /// up with List.Find in the same way as References.
            /// </summary>
            public bool ModuleDesVentes { get; set; }

            /// <summary>
            /// Both flags default to false. Callers pass them, by position or by name, only on the
            /// heading they mark.
            /// </summary>
            public Menu(string txt, string lien, Image img, Type type, bool references = false, bool moduleDesVentes = false)
            {
                Texte = txt;
                Lien = lien;
                Image = img;
                TypeDeMenu = type;
                References = references;
                ModuleDesVentes = moduleDesVentes;
            }
        }

        #region Variables privées
        /// <summary>
        /// Built by InsererMenu. All three dgvMenu handlers index it and check bounds against its
        /// Count, so it must exist before the grid gets any rows.
        /// </summary>
        private List<Menu> lstMenus;
        /// <summary>
        /// These fonts are created once in the constructor and handed to CellFormatting on every
        /// paint, so no font is allocated per cell. The plain and underlined pairs differ only in
        /// style.
        /// </summary>
        private Font fMenu;
        private Font fsousMenu;
        private Font fSousMenuLink;
        private Font fBulletPoint;
        private Font fBulletPointLink;
        /// <summary>
        /// Lock object guarding flashing, which is written by the thread-pool task in FlashingMenu
        /// and read on the UI thread in CellFormatting.
        /// </summary>
        private object token;
        /// <summary>
        /// True while a heading blinks. CellFormatting then leaves the flagged headings' fore color
        /// alone, so the color that FlashingMenu placed in the cell's own style shows through.
        /// </summary>
        private bool flashing;
        #endregion

        #region Contrôles
        private QRibbonCaption qcAPropos;
        /// <summary>
        /// Virtual-mode grid with ColImage and ColMenu. It stores no values; it asks for them
        /// through CellValueNeeded each time a cell is shown.
        /// </summary>
        private CustomCtrl.CustomDataGridView dgvMenu;
        /// <summary>
        /// Fills the form below the caption and hosts both grids and the rule. The constructor
        /// paints it in the same blue later used for heading text.
        /// </summary>
        private Flickering.CustomPanel customPanel1;
        private DataGridViewImageColumn ColImage;
        private DataGridViewTextBoxColumn ColMenu;
        /// <summary>
        /// One-row bar whose six columns alternate icon and text: indexes 0 and 1 for FAQ, 2 and 3
        /// for tutorials, 4 and 5 for references. InsererLien writes the text by those indexes.
        /// </summary>
        private CustomCtrl.CustomDataGridView dgvLiens;
        /// <summary>
        /// Two-pixel-high, 3D-bordered label placed at the top of dgvMenu, where it serves as a
        /// horizontal rule under the link bar.
        /// </summary>
        private Label label1;
        private DataGridViewImageColumn ColImg01;
        private DataGridViewTextBoxColumn ColFAQ;
        private DataGridViewImageColumn ColImg02;
        private DataGridViewTextBoxColumn ColTutoriels;
        private DataGridViewImageColumn ColImg03;
        private DataGridViewTextBoxColumn ColReference;
        /// <summary>
        /// Container for the designer's non-control components, released in Dispose.
        /// </summary>
        private IContainer components = null;
        #endregion

        #region Constructeur
        /// <summary>
        /// The order of steps matters. InitializeComponent creates the grids and then styling is
        /// applied. InsererLien fills the bar, and InsererMenu builds lstMenus before it adds rows,
        /// because adding rows is what lets the virtual grid start asking for values.
        /// </summary>
        public frmFormation()
        {
            InitializeComponent();

            // Created before any blinking task can start, since FlashingMenu and CellFormatting
            // both lock on it.
            token = new object();

            //--> Customize interface:
            customPanel1.BackColor = Color.FromArgb(66, 119, 171);

            // An empty style replaces the designer's alternate-row color, so every row keeps the
            // default background instead of striping.
            dgvMenu.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            // Selection colors are copied from the normal colors so that a selected row looks
            // unselected. Clicking only opens links and gives no visible highlight.
            dgvMenu.DefaultCellStyle.SelectionBackColor = dgvMenu.DefaultCellStyle.BackColor;
            dgvMenu.DefaultCellStyle.SelectionForeColor = dgvMenu.DefaultCellStyle.ForeColor;

            // The same selection masking is applied to the link bar, so clicking FAQ, Tutorials or
            // References leaves no highlighted row.
            dgvLiens.DefaultCellStyle.SelectionBackColor = dgvLiens.DefaultCellStyle.BackColor;
            dgvLiens.DefaultCellStyle.SelectionForeColor = dgvLiens.DefaultCellStyle.ForeColor;

            // Sizes are in points: 18 bold for headings, 12 for topics and 10 for details. The
            // underlined twins are used only when the entry has an address.
            fMenu = new Font("Segoe UI", 18, FontStyle.Bold);
            fsousMenu = new Font("Segoe UI", 12, FontStyle.Regular);
            fSousMenuLink = new Font("Segoe UI", 12, FontStyle.Underline);
            fBulletPoint = new Font("Segoe UI", 10, FontStyle.Regular);
            fBulletPointLink = new Font("Segoe UI", 10, FontStyle.Underline);
            //<-- Customize interface:

            InsererLien();
            // Must run before the form is shown. Without it lstMenus stays null, and every grid
            // handler would fail on its Count check.
            InsererMenu();

            // Only the window title is switched here. Item texts are chosen inside InsererLien and
            // InsererMenu by the same language test.
            if (Langue.IsAnglais())
                Text = "Support && Training";
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Insère les liens
        /// </summary>
        private void InsererLien()
        {
            // Rows.Add() returns the new row's index, 0 here because the bar starts empty. A
            // 60-pixel minimum matches the bar's 60-pixel height, so the single row fills it.
            int i = dgvLiens.Rows.Add();
            dgvLiens.Rows[i].MinimumHeight = 60;

            // In French the FAQ text is set. In English both FAQ columns are hidden and only
            // tutorials and references remain, so the ColFAQ click case can only run in French.
            if (!Langue.IsAnglais())
                dgvLiens.Rows[i].Cells[1].Value = "FOIRE AUX QUESTIONS";
            else
            {
                dgvLiens.Columns[0].Visible = false; // On cache l'image de l'aide
                dgvLiens.Columns[1].Visible = false; // On cache la FAQ
            }

            // Column 3 is ColTutoriels and column 5 is ColReference. The image columns get their
            // icons from the column settings, so no value is written to them here.
            dgvLiens.Rows[i].Cells[3].Value =
                (Langue.IsAnglais() ? "TUTORIALS" : "TUTORIELS");

            dgvLiens.Rows[i].Cells[5].Value =
                (Langue.IsAnglais() ? "REFERENCES" : "RÉFÉRENCES");
        }

        /// <summary>
        /// Insère un menu et un lien dans la collection des menus et ajoute dans dgv MENUS
        /// </summary>
        private void InsererMenu()
        {
            // A fresh list on each call, with entries appended in display order, because row i of
            // dgvMenu shows lstMenus[i].
            lstMenus = new List<Menu>();

            // The two language branches are written separately and differ in both entries and
            // count. No row number is the same across languages, so the link bar finds its targets
            // through the flags instead.
            if (Langue.IsAnglais())
            {
                // First heading, flagged moduleDesVentes, so the Tutorials link scrolls here. Like
                // every heading, it has an icon and no address.
                lstMenus.Add(new Menu("SALES MODULE (64:37)", null, Resources.cash_stack, Menu.Type.menu, moduleDesVentes: true));
                // Topic with an address and no image: it shows the film icon and the underlined
                // link font, and it opens on click.
                lstMenus.Add(new Menu("Complete process of a transaction (from quotation to shipping as well as invoicing)", @"https://drive.google.com/file/d/1vUrfapjtL09GvyERnkBGIAG1WaHIl1nb/view?usp=sharing", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Interaction between departments", @"https://drive.google.com/file/d/1OZVJeJ9I53mf-aeYGYUqMnt9cxmlyLE4/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Creating a quote", @"https://drive.google.com/file/d/1OGTTRxL6VnoomZlkOWGEIAIYWlQ-GEq_/view?usp=share_link", null, Menu.Type.sousMenu));
                // Bullets without an address are plain text. Only list order ties them to the
                // topic above.
                lstMenus.Add(new Menu("Find a customer", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Create a customer", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Required date", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Delivery address", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Comments", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Add an attachment", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Customer tab", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Note tab", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Projects management", null, null, Menu.Type.bulletPoint));

                // A new topic starts a new group: the bullets that follow belong to it purely by
                // position.
                lstMenus.Add(new Menu("Quotation to purchase agreement", @"https://drive.google.com/file/d/1J6ube2pOyxRRigtcjneeTYIG1s0Y2hKl/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Reserve in inventory: select and validate each retail line", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Validate the different fields", null, null, Menu.Type.bulletPoint));

                lstMenus.Add(new Menu("Purchase Agreement", @"https://drive.google.com/file/d/1TzpDqd4_RY_JlVMvYQb-nHfIs0qZdiGa/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Search for purchase agreements", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Validate the required date", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Customer order number", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Delivery address", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Create a request for measure to be taken", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Select and send your orders to the order desk", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Definition of status", null, null, Menu.Type.bulletPoint));
                // Bullets can also carry an address; they are then underlined and clickable, just
                // like topics.
                lstMenus.Add(new Menu("Priority Management", @"https://drive.google.com/file/d/1xGvY_3iEQ4MrrBElCWo0Z4NUN2J8nNjP/view?usp=share_link", null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Profitability", @"https://drive.google.com/file/d/1cFXNknFbG_LGl4BH3HPzmvLi4fGrWB-m/view?usp=share_link", null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Other functionalities", @"https://drive.google.com/file/d/1j71b5uXnWFAlb2kP6Gkfoz-RIbWL5lLI/view?usp=share_link", null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Stock Returns & Refund", @"https://drive.google.com/file/d/1WQNrZxAI0oLmrGy8XO_x42ORkM1DxMAt/view?usp=share_link", null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Right Click Operations", @"https://drive.google.com/file/d/1zkcZS9JW8sI5CJEPhfcWbgDreFK_9Mt9/view?usp=share_link", null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Billing Type (global, progressive, flat rate)", @"https://drive.google.com/file/d/1YZ_61_KP10k13HW67XY3lsowkj9pPO1A/view?usp=share_link", null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Related Transaction", @"https://drive.google.com/file/d/13RyayNA2pvl_IH11KS1o4_Za8T2YlqzU/view?usp=share_link", null, Menu.Type.bulletPoint));

                // Topic with no bullets under it; the next topic follows directly.
                lstMenus.Add(new Menu("Cash Sales & Pickup", @"https://drive.google.com/file/d/13RyayNA2pvl_IH11KS1o4_Za8T2YlqzU/view?usp=share_link", null, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("Transaction Schedule", @"https://drive.google.com/file/d/1RQx-7iuMhoefVAY9dLpS0pXho9CsHOea/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Schedule a transaction", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Edit a transaction", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Postpone a transaction", null, null, Menu.Type.bulletPoint));

                lstMenus.Add(new Menu("Delivery / Installation Slip", @"https://drive.google.com/file/d/1qcxX_JbOOsygR2Vd-j0r_UY5KFBzQk0Q/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Select the retail lines to deliver", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Select the type of slip", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Select the service provider and the date", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Deliver everything or modify the quantities and select the location", null, null, Menu.Type.bulletPoint));

                lstMenus.Add(new Menu("Samples", @"https://drive.google.com/file/d/1O9jt9U2ex7DMF6ChBil7_qO4R_PSoVgl/view?usp=share_link", null, Menu.Type.sousMenu));                
                lstMenus.Add(new Menu("Transaction List", @"https://drive.google.com/file/d/17GDU5vhBLrd-d9KUSuJzo9UTRRoQctKU/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Installation Price", @"https://drive.google.com/file/d/1v2NqCQsYJ-OD2ZIr9pt91T7MoewXl_ta/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Products on order", @"https://drive.google.com/file/d/1u8JBfbHsccLqN4m6-bIskCLc4xzUsc1S/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Return of merchandise from warehouse", @"https://drive.google.com/file/d/1Pg7-pXf7W7gwKgBG_JR-igR_axZE13W4/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Project Management", @"https://drive.google.com/file/d/18rraFbeazlNRwrCQG-eo6pGycuKsN2q2/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Multiple Quotation", @"https://drive.google.com/file/d/1zvSskwGw6S6pmIFLZepTCF8O9MG36dvi/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Consultation of Inventory", @"https://drive.google.com/file/d/1_NDvq0Tc34dkvXXiNNUBU2k_RVUzcClw/view?usp=share_link", null, Menu.Type.sousMenu));

                // Each heading starts a new section with its own icon. Its null address makes it
                // unclickable.
                lstMenus.Add(new Menu("CRM MODULE (10:36)", null, Resources.group, Menu.Type.menu));
                lstMenus.Add(new Menu("Settings", @"https://drive.google.com/file/d/12-GAR7rlnl1jbYTlapyNRB-d0vdFa5iG/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Activities Dashboard", @"https://drive.google.com/file/d/1yMAPjupdNusaFM-1iGo8Cu9rGIBOybqh/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Add an Activity", @"https://drive.google.com/file/d/1d4eTx4K4d0Bgbxcuse65ctx5J40rMmUQ/view?usp=share_link", null, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("INVENTORY MODULE (19:43)", null, Resources.tapis, Menu.Type.menu));
                lstMenus.Add(new Menu("Inventory Adjustment", @"https://drive.google.com/file/d/16FLxuWC17xY2s4o38c5I4uJrVMZe-fXt/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Ceramic Category", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Conversion factor", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Private brand", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Number of units & Square feet per box", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Merchandise Return to Supplier", @"https://drive.google.com/file/d/1_V_WHTMxSaiW91BNojAnN6gtuI7suIsm/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Purchase Order", @"https://drive.google.com/file/d/1cbw4XG8v64pe8ORFij-grnWF0EePpd9u/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Receipt of Merchandise", @"https://drive.google.com/file/d/1jSQ15vcLPLTHvo4DkK7vZR7_ELWdYDQ1/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Code Creation", @"https://drive.google.com/file/d/1n97w0ZmpzqH6sU9FuwXTRVZrkP79_o0w/view?usp=share_link", null, Menu.Type.sousMenu));                
                lstMenus.Add(new Menu("Data Entry", @"https://drive.google.com/file/d/1LJChuxUAH1pX6fFabjNbdfWbpLIFLgI8/view?usp=share_link", null, Menu.Type.sousMenu));

                // Added only when the supplier or internal catalog module is active in the shared
                // settings. When it is skipped, every later entry moves up one row, which is
                // harmless because nothing refers to rows by a fixed number.
                if (Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif)
                    lstMenus.Add(new Menu("Product catalog and orders synchronization - Retailer", @"https://docs.google.com/document/d/1mWRjqMSEA9E47_RJSnsZkhx_Y3m6dZZh6_qR6jZOiGU/edit?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));

                // Likewise, added only when the distributed catalog module is active, and it
                // shifts later rows the same way.
                if (Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                    lstMenus.Add(new Menu("Product catalog and orders synchronization - Supplier", @"https://docs.google.com/document/d/1mUMv2pyJIIdDV-9NZffe06-kK__lDnWAjh5tMGysc1k/edit?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));

                // A topic with its own image keeps that image in ColImage instead of the film
                // icon, even though it has an address.
                lstMenus.Add(new Menu("Set of products", @"https://drive.google.com/file/d/127AaDUPqxlaKnaNTUkV7Xz6tyIqsSULt/view?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Truck Inventory", @"https://drive.google.com/file/d/127uCZmCLAYdK9bbVYJd9FMhMP1Fg02a0/view?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("WAREHOUSE MANAGEMENT MODULE (14:22)", null, Resources.forklift, Menu.Type.menu));
                lstMenus.Add(new Menu("Shipping Dashboard", @"https://drive.google.com/file/d/1l4-UlKi97auOVa0eFBHy8U6unb5FJOtO/view?usp=sharing", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Merchandise Return to Warehouse", @"https://drive.google.com/file/d/1nfrA8EVOPwIK0xRlNQbYypvQJdpNGmb5/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Routing Sheet", @"https://drive.google.com/file/d/1YyVjOnPc7lDi9qz_UqEzrXQZo-CJ2jTV/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Location Management", @"https://drive.google.com/file/d/1SOAYbYq8SgzKPRGXwNderLqD7pP_ucLe/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Agenda Management", @"https://drive.google.com/file/d/1t1WZZxlkrcKqdxWr7CQ0v13YibyeBFmR/view?usp=share_link", null, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("CUSTOMER MODULE (14:13)", null, Resources.Client, Menu.Type.menu));
                lstMenus.Add(new Menu("Service Call", @"https://drive.google.com/file/d/1MmBd-1zCsMD6OeGlAG0t6W0AdbPiy7EC/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Entry", @"https://drive.google.com/file/d/1m2fZQbLIslG1aGygDFrhLCYbe8Pm5cdt/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Payment", @"https://drive.google.com/file/d/1dfGuo6vxX5bik6xTfpm7t3kD_9WnBqfT/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Balance Discrepancy", @"https://drive.google.com/file/d/1q5-cTABnOFllB_EbMnDc7Wh5a6pYA30B/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("General Ledger Transfer", @"https://drive.google.com/file/d/1jvotRfXKZwu_7ZOzkKorAtboxGFHWd7n/view?usp=share_link", null, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("SUPPLIER MODULE (19:28)", null, Resources.reseller_account_template, Menu.Type.menu));
                lstMenus.Add(new Menu("Supplier Record", @"https://drive.google.com/file/d/1Ah46LP7PmF1VcFWe0zz5mgGqQGTfhJ26/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Supplier Invoice", @"https://drive.google.com/file/d/1W7iTRhOU9iR-vlS7MsPzbPxCzXYdfxlS/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Service Provider Invoice", @"https://drive.google.com/file/d/10rc7ZhJF-6so5Rl5Hg2a_a-kLmUmkAOP/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Credit", @"https://drive.google.com/file/d/12Vvv-0L_kTDsZ-JY0tJWvR2wLzx0de9V/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Entry", @"https://drive.google.com/file/d/1Cj6C6yNP0hyxre4s6I3x7Y2oWrhjj7qX/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Payment", @"https://drive.google.com/file/d/1M2O51U9qAV4AEuVJvxXoGluu4KR_Z2Jg/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("General Ledger Transfer", @"https://drive.google.com/file/d/1aPAgyhZOzUdOxtzZvXNS-djRBrmpEOnB/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Procedure for sending direct deposit", @"https://docs.google.com/document/d/1D_KoduFrxUCuM3bAyhx0ih6i80bRcT1ynhIiME4WQgM/edit?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("ACCOUNTING MODULE (18:35)", null, Resources.table_money, Menu.Type.menu));
                lstMenus.Add(new Menu("General Ledger", @"https://drive.google.com/file/d/1Uw4x4UZlaq1KCzDhXcSUwZpoBE90ERNI/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Accounting Entry & Check", @"https://drive.google.com/file/d/1M1r7E5-Mwy7e8C-1pJPW5eYL-6_CCqaD/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Taxes", @"https://drive.google.com/file/d/1YSZx5U0Y73uKZhDYoFWuMqveHhs4IeAF/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Payment Term", @"https://drive.google.com/file/d/1B9CP-KhRDJabGTZ-UFbNhUZDEo1bGwoi/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Bank Reconciliation", @"https://drive.google.com/file/d/1-YACxpbpb4o5BKro5RFPzOR9MNW6GF-a/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Fiscal Year & Period", @"https://drive.google.com/file/d/1hvfoERZcVtd38s8zy24KHBXsoGVCpDJ7/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Financial Reports", @"https://drive.google.com/file/d/1iw-NPMrmSlaZjZyyQlrgHAzA338BjfnS/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Entry Search", @"https://drive.google.com/file/d/18V3hZz8sdp1vTk-ksFiq_9lJmamNJDBz/view?usp=share_link", null, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("SETTINGS (31:22)", null, Resources.gear_in, Menu.Type.menu));
                lstMenus.Add(new Menu("System", @"https://drive.google.com/file/d/14ibby9J3h_Ppyu5unpMkKV7lEyJzbrTM/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("User", @"https://drive.google.com/file/d/1vl3xa9vau-0tOQHIdOGCvP8z3bKQFakR/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Product Category", @"https://drive.google.com/file/d/16dXr-IqOlOn5gCpL8IW8O9y-CFtPaQNn/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Customer Discount", @"https://drive.google.com/file/d/18zBAUdsxL-WGM04QQRu_5NQW2Vk3W7Bw/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Data Table", @"https://drive.google.com/file/d/1oJN2w457OK6BbkuspEbPxztpIJ4-HXKI/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Location Creation", @"https://drive.google.com/file/d/1Q28SjYbpYMTPk9DVQlMdD88-6_AKcttj/view?usp=share_link", null, Menu.Type.sousMenu));

                // References heading, flagged by the fifth positional argument. The References
                // link in the bar scrolls here and makes it blink.
                lstMenus.Add(new Menu("REFERENCES", null, Resources.education, Menu.Type.menu, true));
                lstMenus.Add(new Menu("Rensatix Manual", @"https://drive.google.com/file/d/1QVZvIIEv1JxUXnn6aUtCOqPz_y8h8Ws4/view?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Access the Web Application (Android).pdf", @"https://docs.google.com/document/d/1pjAu9ngSzfoiJFUkAbam8BBpPo6YydPhZlWZQwWbq4E/edit?usp=share_link", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Access the Web Application (IOS).pdf", @"https://docs.google.com/document/d/1i0_1b44B4oqnnmeSF50k_A4kQIdMU4RFJQ_JnbCH6KY/edit?usp=share_link", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Installation Procedure Mac.pdf", @"https://docs.google.com/document/d/1hw0CwQfGK6ZjOW5kzrr_q8rWdE7zMhUTN_uD5ZWN508/edit?usp=share_link", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Diagram of Interaction Between Departments for a Customer Sale", @"https://drive.google.com/file/d/1ARHo6IVluEbr-VUcBAPw7iIZq5Jb22Oy/view?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));

                // Heading with neither flag, so no link in the bar targets it.
                lstMenus.Add(new Menu("REFERENCES NEW CUSTOMER", null, Resources.group_add, Menu.Type.menu));
                lstMenus.Add(new Menu("Getting Started with Rensatix App", @"https://drive.google.com/file/d/17dI3Ib_aIF6ATcGkqWMnNMCDb6dgPVif/view?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Are you really ready ? Check list to be completed before the official launch of your company to Rensatix.", @"https://drive.google.com/file/d/1T0OjO7NmiBK2gllVau7PeRpfOOtRQptt/view?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));
            }
            else
            {
                // French sales heading, flagged the same way as its English counterpart, so
                // Tutorials works in both languages.
                lstMenus.Add(new Menu("MODULE DES VENTES (69:10)", null, Resources.cash_stack, Menu.Type.menu, moduleDesVentes: true));
                lstMenus.Add(new Menu("Processus complet d'une transaction (de la soumission à l'expédition ainsi que la facturation)", @"https://drive.google.com/file/d/1PxWHzlpi_K_2xR40TcmwOijArfKvmz5X/view?usp=sharing", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Interaction entre les départements pour une vente client", @"https://drive.google.com/file/d/1WwAc0u5eVKJnjvDS_-fDDpLCibTlF7RS/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Création d'une soumission", @"https://drive.google.com/file/d/15t6TBT1PaoR-51Nuqy2Y_ayAVYDzazLr/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Rechercher un client", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Créer un client", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Date requise", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Adresse de livraison", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Commentaires", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Ajout d'une pièce jointe", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Onglet « Client »", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Onglet « Note »", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Gestion des projets", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Transfert d'une soumission à bon de vente", @"https://drive.google.com/file/d/1NUxtO1xGnhxo697RFkcIoPgwpmmYnHcb/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Réserver dans l'inventaire : sélectionner et valider chaque ligne de détail", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Valider les différents champs", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Bon de vente", @"https://drive.google.com/file/d/18vPeNHQU_nb8P0FjVQCzkMa_TJifIN8d/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Recherche de bons de vente", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Valider la date requise", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Numéro de commande du client", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Adresse de livraison", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Création d'une requête pour mesure à prendre", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Sélectionner et envoyer vos commandes au bureau des commandes", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Définition des statuts", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Gestion des priorités", @"https://drive.google.com/file/d/16HLhu6_u8I9ORSOEiHwQDuXDQ84V__WP/view?usp=share_link", null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Gestion de la profitabilité", @"https://drive.google.com/file/d/15moeTHoRYBUii6TTRWP_zTM1bWPAeND4/view?usp=share_link", null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Autres fonctionnalités", @"https://drive.google.com/file/d/1RBbgDMbPxjnmn-vQuEdT1yoCSnlog0Td/view?usp=share_link", null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Retour de stock et crédit dans une facture", @"https://drive.google.com/file/d/1-YObfUX5UnTFWvYXjnzvmAv052-9Nrpv/view?usp=share_link", null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Explication des « Right Click »", @"https://drive.google.com/file/d/1rvCBDVzbc2A-GftKZWorpOuz49xDtcHC/view?usp=share_link", null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Mode de facturation (globale, progressive, forfaitaire)", @"https://drive.google.com/file/d/1TShFUqdYpuf_F2x4emacuoKnHbRoPKZs/view?usp=share_link", null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Transaction associée", @"https://drive.google.com/file/d/1VHaxQfvnVbR4ysc9cEduB2zP0u239Mo_/view?usp=share_link", null, Menu.Type.bulletPoint));

                lstMenus.Add(new Menu("Facture directe et bon de cueillette", @"https://drive.google.com/file/d/1caC-2sBDWvdmdsuFlfw08MxN4oZ-VJvW/view?usp=share_link", null, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("Gestion de l'agenda", @"https://drive.google.com/file/d/1JqXP0wfVKRClLfphEnQXtrj3_-9jUQYp/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Céduler une transaction", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Modifier une transaction", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Reporter une transaction", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Création d'un bon de livraison", @"https://drive.google.com/file/d/1f1a1kvu330IVpTfZrItqil6TfySlmvoC/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Sélectionner les lignes de détail à livrer", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Sélectionner le type de bon de livraison", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Sélectionner le fournisseur de service et la date", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Livrer tout ou modifier les quantités et sélectionner la localisation", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Prêt d'échantillon", @"https://drive.google.com/file/d/1W-ovsvIzQpTWqSjH9Yf6113LmO3JHBh4/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Liste des transactions", @"https://drive.google.com/file/d/1ge_Wcush-2gTDTPybESizKCT_oB_0UdF/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Liste de prix", @"https://drive.google.com/file/d/115n7fVcsqTakl5AcF463T54cAIHfHh6K/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Prix des installations", @"https://drive.google.com/file/d/1XxhOUMYJdidzgkt6LsPblMfdaiv5DefV/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Produits en commande", @"https://drive.google.com/file/d/1x97i42FgEC78VlDChDtICusOkwpZWwNb/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Retour de marchandise à l'entrepôt", @"https://drive.google.com/file/d/1AtChgDVmdv7RGeghGgxou72p8Gu86AAv/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Gestion de projet", @"https://drive.google.com/file/d/1VvXZ6K1DxorISkh81oNdg3MGaaPxDLPe/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Soumission multiple", @"https://drive.google.com/file/d/1gm_klXjrNM2bgdtpphv7vDSmH_1-a1No/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Consultation de l'inventaire", @"https://drive.google.com/file/d/1Q1N3B0Q3_aGOwke21QOnCNFtl86DVHus/view?usp=share_link", null, Menu.Type.sousMenu));

                // The French CRM section holds four topics where the English one holds three, one
                // example of why row positions differ between languages.
                lstMenus.Add(new Menu("MODULE CRM (18:49)", null, Resources.group, Menu.Type.menu));
                lstMenus.Add(new Menu("Paramètres CRM", @"https://drive.google.com/file/d/1xgheD10rn3eIjfgHpq_45G08_-CheZwF/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Tableau de bord des activités", @"https://drive.google.com/file/d/1qP6BaO98OimIRQuIXUXR5iULM64Y30CA/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Ajouter une activité", @"https://drive.google.com/file/d/1Br128PWNlp7CXFnz_4gHkyUMr8Cxw7bI/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Ajouter un rendez-vous", @"https://drive.google.com/file/d/1XgP_RlPocSKXfjVyeIlRaNuMoYtFBCMq/view?usp=share_link", null, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("MODULE DE L'INVENTAIRE (33:10)", null, Resources.tapis, Menu.Type.menu));
                lstMenus.Add(new Menu("Ajustement de l'inventaire", @"https://drive.google.com/file/d/13z6fYH_58kO3EKnkrjcqjB9u-cuWuVlr/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Catégorie céramique", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Facteur de conversion", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Marque privée", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Nombre d'unité & Pied carré par boîte", null, null, Menu.Type.bulletPoint));
                lstMenus.Add(new Menu("Bon de retour au fournisseur", @"https://drive.google.com/file/d/1-LunXgs-pmFkZOC5kFlbU0M9KVWfhAWx/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Bon de commande", @"https://drive.google.com/file/d/1-kgoLLRDfn8GdeYKiq5A61gpf6PFqJ2X/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Réception de marchandise", @"https://drive.google.com/file/d/1bGSqditTBa8LGmJmHZmGkZv12zG5K7DX/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Rapport de l'inventaire", @"https://drive.google.com/file/d/10hEbsqRwAD_97gnJtoTZI7fA-4dnWfqR/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Créations des codes", @"https://drive.google.com/file/d/1GmXd14sF1k1D3e-WThDvpqw3rDEs1mh7/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Entrée des données", @"https://drive.google.com/file/d/1Y11NZ21Vm-5yfWcmZeHQXKZs8Q5nJVEb/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Prise de l'inventaire", @"https://drive.google.com/file/d/1_CSSRFEePWtCwAfjZTxLqhVi8QErjN9H/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Boutique en ligne", @"https://drive.google.com/file/d/1qrhDUiwKFJ1DCeQ_RZaJeq72IpJl87lo/view?usp=share_link", null, Menu.Type.sousMenu));

                // Same module test as the English branch, guarding the French retailer catalog
                // document.
                if (Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif)
                    lstMenus.Add(new Menu("Catalogue de produits et synchronisation des commandes - Détaillant", @"https://docs.google.com/document/d/1--K5MdnSMXk2-2ZDKpr6b9VLljv2nAh_RHtt7j3Qu6I/edit?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));

                // Shown only when the distributed catalog module is active, matching the English
                // branch.
                if (Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                    lstMenus.Add(new Menu("Catalogue de produits et synchronisation des commandes - Distributeur", @"https://docs.google.com/document/d/1ixraJt1WEZ42ewbOgP7ZsRHCQY8zX7YuURW1ffl1Eh0/edit?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("Ensemble de produits", @"https://drive.google.com/file/d/11jR0PVe6W2ddImeOoi0uxyRGbLN5wn_j/view?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Inventaire camion", @"https://drive.google.com/file/d/11jqNbz9Bt_2Jsd4y2Hl3gXABVuehHn0i/view?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("MODULE GESTION DE L'ENTREPÔT (16:13)", null, Resources.forklift, Menu.Type.menu));
                lstMenus.Add(new Menu("Tableau de bord des expéditions", @"https://drive.google.com/file/d/1EMauN8BR51f2zo6IvuXVte4wkUboiNKB/view?usp=sharing", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Retour de marchandise", @"https://drive.google.com/file/d/1AILSi72xMGbGYze8svvqG7u45_ATOW_n/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Feuille de route", @"https://drive.google.com/file/d/1yELWzNj9epEtqWmwVAWeOi02VQzocxnV/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Gestion des localisations", @"https://drive.google.com/file/d/1gFtLq2VEIOAHrbjHCl3WN429wHK251Cb/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Gestion de l'agenda", @"https://drive.google.com/file/d/18tlTxhx_aC86FlJ3bqI5GAMRfT6H_hQ4/view?usp=share_link", null, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("MODULE CLIENT (5:48)", null, Resources.Client, Menu.Type.menu));
                lstMenus.Add(new Menu("Appel de service", @"https://drive.google.com/file/d/14HvvgUozaWacoH1esB6LouoqVpiHG5RB/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Inscription", @"https://drive.google.com/file/d/1UIn5CzsgdFI1-bdqkUA6aTBTNAnyLfl8/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Paiement", @"https://drive.google.com/file/d/1nEM9vJGer5Oe4I933gU3u54_ssRi1BPp/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Écart de caisse", @"https://drive.google.com/file/d/1NAomx_CSDMdERj8Xa2uKBx88769BzGLX/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Transfert au Grand Livre", @"https://drive.google.com/file/d/1972uxUgDerrhdlF7sdCU6KNi-n-pURsf/view?usp=share_link", null, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("MODULE FOURNISSEUR (22:29)", null, Resources.reseller_account_template, Menu.Type.menu));
                lstMenus.Add(new Menu("Fiche fournisseur", @"https://drive.google.com/file/d/1pI45ngEvcQdQNP1UrKoQyq7tDeQj1q52/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Facture fournisseur", @"https://drive.google.com/file/d/1HK-IfkNB1s3m_byLG0Af_ZgR3mdnRi1C/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Facture fournisseur de service", @"https://drive.google.com/file/d/1aPilhMB9uOLoPD50BZZ6D9fXiOXrNNv6/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Crédit", @"https://drive.google.com/file/d/1R3fav4nnofeKFTedOnZYqsn_Z2dym1dW/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Inscription", @"https://drive.google.com/file/d/1mIr0jGFg7O0QlBcCcOEl4N5cVqHPt_CG/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Paiement", @"https://drive.google.com/file/d/17zqlKLctG627G2VCHy-cX4BXh-dFO3gs/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Transfert au Grand Livre", @"https://drive.google.com/file/d/1Zcht1S95q0KFRSVzXRGnEUC-gO6PXWfm/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Procédure pour l'envoie de dépôt direct", @"https://docs.google.com/document/d/1Jd3Mp-6Bo6pU5_GcjmpHzq6pdLqmmBXsgMkByIey-q0/edit?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("MODULE COMPTABLE (18:58)", null, Resources.table_money, Menu.Type.menu));
                lstMenus.Add(new Menu("Grand Livre", @"https://drive.google.com/file/d/1GX4ZRy1djj7jEjkPYKmotyrc2rLFyN2U/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Écriture comptable & Chèque", @"https://drive.google.com/file/d/14j-tq3goxGJsxG7fOg1dge4twE0CA-77/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Taxes", @"https://drive.google.com/file/d/1levw015wByPNMhQVxvx_SpXhnTgQsSYZ/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Termes de paiement", @"https://drive.google.com/file/d/1Tz2-YneYRi4N7YbQMWMhvvdBO1jVIJXj/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Conciliation bancaire", @"https://drive.google.com/file/d/1_2JtnP7ogkV_9j_3pN8kTlwFg3I9UUMq/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Exercice financier & Période", @"https://drive.google.com/file/d/1Z3xB0d3ypcvxiNZRhzCbnW-Q2AVdpLF8/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Rapports financiers", @"https://drive.google.com/file/d/1-AmPDpJRv4AHTx1aXNNecv82YInK2s2J/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Recherche de transactions", @"https://drive.google.com/file/d/1mXoA9XtH1-rsTOFx3CIhXelu2LPuIJJw/view?usp=share_link", null, Menu.Type.sousMenu));

                lstMenus.Add(new Menu("PARAMÈTRES (32:24)", null, Resources.gear_in, Menu.Type.menu));
                lstMenus.Add(new Menu("Système", @"https://drive.google.com/file/d/1HsWp0OIUALgbTq_4EcTWr8zjoH6n0YMa/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Usager", @"https://drive.google.com/file/d/1quiCApUaXelDl3Rof0-7S4B2SM8DPSsi/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Catégorie de produits", @"https://drive.google.com/file/d/1STyvqlJ09AsxW9KHcJuP_MWJZI67ZXNu/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Rabais client", @"https://drive.google.com/file/d/1hf_2WUps0ldEBcUXkTh_DjKfWozHNTKq/view?usp=share_link", null, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Table des données", @"https://drive.google.com/file/d/11wBeLiixx7Bf07ra7n6NNwAqzJb-PkVo/view?usp=share_link", null, Menu.Type.sousMenu));
                // This French topic carries the document icon, so ColImage shows it instead of the
                // film icon.
                lstMenus.Add(new Menu("Création des étiquettes", @"https://drive.google.com/file/d/11YIsc8cinaWBqWudZ5bcqCaqDRLn25DH/view", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Création des localisations", @"https://drive.google.com/file/d/1YvD0uUh8Mn9FfAAelql2ac0BulGIjaDC/view?usp=share_link", null, Menu.Type.sousMenu));

                // French references heading, flagged true by position so the References link finds
                // it.
                lstMenus.Add(new Menu("RÉFÉRENCES", null, Resources.education, Menu.Type.menu, true));
                lstMenus.Add(new Menu("Guide Rensatix", @"https://drive.google.com/file/d/1auJt4OnWZowTMTDeEBQakXtG2tlMrJA4/view?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Se connecter à l'application web (Android)", @"https://docs.google.com/document/d/1TjI2Yw5ZfVsb0NYo5tXnY45FGivNGJUgPjfmloCmIZM/edit?usp=share_link", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Se connecter à l'application web (IOS)", @"https://docs.google.com/document/d/1qgaBdic_CIlxDWC7bGvZHgg0WsYV_CifyoH28xRrKgo/edit?usp=share_link", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Procédure installation sur Mac", @"https://drive.google.com/file/d/1374Frm7B0AJ1wwW0kRBVTtFdFM_gVq7E/view?usp=share_link", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Diagramme de l'interaction entre les départements pour une vente client", @"https://drive.google.com/file/d/1Nkw5MiXdoRPzS0t81yrpZSqifvluk3lP/view?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));

                // Unflagged heading that closes the French list.
                lstMenus.Add(new Menu("RÉFÉRENCES NOUVEAU CLIENT", null, Resources.group_add, Menu.Type.menu));
                lstMenus.Add(new Menu("Mise en marche de votre application Rensatix", @"https://docs.google.com/document/d/1RLycWDQizyn8K_jr-bHMSwvR9n7i3Dtw1hhTWUMJR74/edit?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));
                lstMenus.Add(new Menu("Êtes-vous vraiment prêt? Check liste à compléter avant le départ officiel de votre entreprise vers Rensatix.", @"https://docs.google.com/document/d/1KYMutA173zmBYVxagEuWXRJAJO8GXsdZHKP19keaq8s/edit?usp=sharing", Resources.file_extension_pdf, Menu.Type.sousMenu));
            }

            // Rows.Add(int) adds that many empty rows in one call. In virtual mode their content
            // comes from CellValueNeeded, so only the count and heights are set here.
            dgvMenu.Rows.Add(lstMenus.Count);
            // Rows were created one-for-one with lstMenus, so RowCount equals lstMenus.Count and
            // each i indexes both.
            for (int i = 0; i < dgvMenu.RowCount; i++)
            {
                Menu m = lstMenus[i];
                switch (m.TypeDeMenu)
                {
                    // Heading rows need room for the 18-point font plus the 25-pixel top padding
                    // from CellFormatting, and topics get 35. Bullet rows have no case, so they
                    // keep the default and size to their content through AutoSizeRowsMode
                    // AllCells.
                    case Menu.Type.menu:
                        dgvMenu.Rows[i].MinimumHeight = 55;
                        break;

                    case Menu.Type.sousMenu:
                        dgvMenu.Rows[i].MinimumHeight = 35;
                        break;
                }
            }
        }

        /// <summary>
        /// Permet de faire clignoter le menu.
        /// </summary>
        /// <param name="rowIndex">Numéro de la ligne du la dgv </param>
        private void FlashingMenu(int rowIndex)
        {
            // The flag is raised under the lock before the first color change is queued. Any
            // repaint in between already skips the blue override on the flagged headings.
            lock (token)
            {
                flashing = true;
            }

            // Three passes about 700 ms apart, roughly 2.1 s in all. The method is started with
            // Task.Run, so these sleeps do not block the window.
            for (int i = 0; i < 3; i++)
            {
                // Grid styles may only be touched on the UI thread. Each change is therefore
                // posted with BeginInvoke, which queues the delegate and returns at once.
                BeginInvoke(new MethodInvoker(() =>
                {
                    // Writes the cell's own Style, which CellFormatting leaves in place while
                    // flashing is true. The expression picks red when i is even and the heading
                    // blue when i is odd, and SelectionForeColor takes the same value so a
                    // selected row blinks too.
                    dgvMenu.Rows[rowIndex].Cells[1].Style.ForeColor = (i % 2 > 0 ? Color.FromArgb(66, 119, 171) : Color.Red);
                    dgvMenu.Rows[rowIndex].Cells[1].Style.SelectionForeColor = (i % 2 > 0 ? Color.FromArgb(66, 119, 171) : Color.Red);
                    // Repaints the whole form inside the queued delegate, so each color is drawn
                    // before the task's next sleep ends.
                    this.Refresh();
                }));

                Thread.Sleep(700);
            }

            // Lowering the flag lets CellFormatting force the blue fore color again on the next
            // paint, which covers whatever color the last pass left in the cell style.
            flashing = false;

            // Queued after the color changes, so it runs after them. It repaints with flashing
            // false and restores the normal heading look.
            BeginInvoke(new MethodInvoker(() => { Refresh(); }));
        }

        #endregion

        #region Events
        /// <summary>
        /// Virtual-mode value source: the grid asks for each shown cell, and the value comes from
        /// lstMenus[e.RowIndex] by column name.
        /// </summary>
        private void dgvMenu_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Skips the header row (-1) and any index past the list, so a request outside the rows
            // InsererMenu created returns with no value.
            if (e.RowIndex <= -1 || !(e.RowIndex < lstMenus.Count)) return;

            Menu m = lstMenus[e.RowIndex];
            switch (dgvMenu.Columns[e.ColumnIndex].Name)
            {
                // Order of precedence: the entry's own image, then the film icon for an entry with
                // an address, then nothing. ColImage's NullValue of null makes that last case show
                // blank rather than a placeholder.
                case "ColImage":
                    if (m.Image != null)
                    {
                        e.Value = m.Image;
                        // Leaving the switch here skips the film fallback, so an explicit image
                        // always wins.
                        break;
                    }

                    if (!string.IsNullOrWhiteSpace(m.Lien))
                        e.Value = Resources.film;
                    break;

                case "ColMenu":
                    // For example, the bullet "Comments" is shown as "• Comments", while headings
                    // and topics show their text as is.
                    if (m.TypeDeMenu == Menu.Type.bulletPoint)
                        e.Value = string.Format("• {0}", m.Texte);
                    else
                        e.Value = m.Texte;
                    break;
            }
        }

        /// <summary>
        /// Runs for each cell paint and changes only e.CellStyle, the style used for that one
        /// paint. Entry type and address decide font, padding and color.
        /// </summary>
        private void dgvMenu_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstMenus.Count)) return;

            Menu m = lstMenus[e.RowIndex];
            switch (dgvMenu.Columns[e.ColumnIndex].Name)
            {
                // Rows without an address keep ColImage's bottom-center alignment. Rows with one
                // move the icon to the bottom right.
                case "ColImage":
                    // Lorsqu'il y a un lien
                    if (!string.IsNullOrWhiteSpace(m.Lien))
                        e.CellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                    break;

                case "ColMenu":
                    switch (m.TypeDeMenu)
                    {
                        case Menu.Type.menu:
                            // Reads flashing under the same lock FlashingMenu takes when it raises
                            // the flag.
                            lock (token)
                            {
                                // The 25-pixel top padding pushes heading text down and leaves
                                // space above each section inside the 55-pixel row.
                                e.CellStyle.Font = fMenu;
                                e.CellStyle.Padding = new Padding(0, 25, 0, 0);

                                // Si c'est l'élément sur lequel on a cliqué
                                // ou que l'élément n'a pas été cliqué
                                if ((flashing && e.RowIndex == lstMenus.IndexOf(lstMenus.Find((Menu x) => x.References))) ||
                                    (flashing && e.RowIndex == lstMenus.IndexOf(lstMenus.Find((Menu x) => x.ModuleDesVentes))))
                                { }
                                else
                                {
                                    // Applied to every heading unless flashing is true and the row
                                    // is one of the two flagged headings. Find followed by IndexOf
                                    // gives each flagged row, or -1 when no entry is flagged,
                                    // which matches no row.
                                    e.CellStyle.ForeColor = Color.FromArgb(66, 119, 171);
                                    e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                                }
                            }
                            break;

                        case Menu.Type.sousMenu:
                            // Topics are indented 25 pixels and lowered 15. An address switches
                            // them to the underlined font in the system hot-track color, and
                            // SelectionForeColor follows so the color holds on a selected row.
                            e.CellStyle.Padding = new Padding(25, 15, 0, 0);
                            if (!string.IsNullOrWhiteSpace(m.Lien))
                            {
                                e.CellStyle.Font = fSousMenuLink;
                                e.CellStyle.ForeColor = SystemColors.HotTrack;
                                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                            }
                            else
                                e.CellStyle.Font = fsousMenu;
                            break;

                        case Menu.Type.bulletPoint:
                            // Bullets are indented 45 pixels, 20 more than topics, with no top
                            // padding, so they sit just under their topic. Linked bullets get the
                            // same hot-track treatment as topics.
                            e.CellStyle.Padding = new Padding(45, 0, 0, 0);
                            if (!string.IsNullOrWhiteSpace(m.Lien))
                            {
                                e.CellStyle.Font = fBulletPointLink;
                                e.CellStyle.ForeColor = SystemColors.HotTrack;
                                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                            }
                            else
                                e.CellStyle.Font = fBulletPoint;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// CellContentClick fires only when the click lands on a cell's content, text or image, and
        /// not on the empty rest of the cell.
        /// </summary>
        private void dgvMenu_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same bounds guard as the other handlers, so header clicks and indexes past the list
            // are ignored.
            if (e.RowIndex <= -1 || !(e.RowIndex < lstMenus.Count)) return;

            Menu m = lstMenus[e.RowIndex];
            // Entries without an address ignore the click. Headings always end here, because each
            // one is built with a null address.
            if (String.IsNullOrWhiteSpace(m.Lien)) return;
            try
            {
                // With a single string argument, the shell opens the address in the program
                // registered for it.
                Process.Start(m.Lien);
            }
            catch (Exception ex)
            {
                // A failure to open is shown as the exception message, and the form stays open.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The link bar uses CellClick, so a click anywhere in the cell counts. The column name
        /// picks the action, and the image columns match no case, so they do nothing.
        /// </summary>
        private void dgvLiens_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Guards against header clicks and indexes outside the bar's single row.
            if (e.RowIndex <= -1 || !(e.RowIndex < dgvLiens.RowCount)) return;

            switch (dgvLiens.Columns[e.ColumnIndex].Name)
            {
                case "ColReference":
                    // The references heading is found by flag rather than by row number, since its
                    // position depends on the language and on which catalog entries were added.
                    Menu row = lstMenus.Find((Menu m) => m.References);
                    // Makes the heading the first row shown in the grid, so its blinking happens
                    // in view.
                    dgvMenu.FirstDisplayedScrollingRowIndex = lstMenus.IndexOf(row);
                    // Refresh repaints synchronously, so the scrolled view is on screen before the
                    // pause.
                    Refresh();
                    // Sleeps 500 ms on the UI thread, holding the new view still before blinking
                    // starts.
                    Thread.Sleep(500);
                    // Blinking runs on a thread-pool task so its sleeps leave the window free. The
                    // lambda captures row and works out its index again when it runs.
                    Task.Run(() => FlashingMenu(lstMenus.IndexOf(row)));
                    break;

                case "ColTutoriels":
                    // Reuses the local row declared in the ColReference section, since all switch
                    // sections share one scope; here it is set to the sales heading.
                    row = lstMenus.Find((Menu m) => m.ModuleDesVentes);
                    dgvMenu.FirstDisplayedScrollingRowIndex = lstMenus.IndexOf(row);
                    Refresh();
                    Thread.Sleep(500);
                    Task.Run(() => FlashingMenu(lstMenus.IndexOf(row)));
                    break;

                case "ColFAQ":
                    try
                    {
                        // This column is hidden in English, so the support page is opened only
                        // from the French view.
                        Process.Start("http://www.rensatix.com/support");
                    }
                    catch (Exception ex)
                    {
                        // Unlike the menu grid's error box, this one gets a caption in the current
                        // language.
                        MessageBox.Show(ex.Message, (Langue.IsAnglais() ? "Error" : "Erreur"));
                    }
                    break;
            }
        }
        #endregion

        #region Désigner de Visual Studio
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only the designer's non-control components. Child controls are
            // disposed by base.Dispose through the form's control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called, whatever disposing is, so the base form releases its own resources.
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormation));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            qcAPropos = new QRibbonCaption();
            customPanel1 = new Flickering.CustomPanel();
            label1 = new Label();
            dgvMenu = new CustomCtrl.CustomDataGridView();
            ColImage = new DataGridViewImageColumn();
            ColMenu = new DataGridViewTextBoxColumn();
            dgvLiens = new CustomCtrl.CustomDataGridView();
            ColImg01 = new DataGridViewImageColumn();
            ColFAQ = new DataGridViewTextBoxColumn();
            ColImg02 = new DataGridViewImageColumn();
            ColTutoriels = new DataGridViewTextBoxColumn();
            ColImg03 = new DataGridViewImageColumn();
            ColReference = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)qcAPropos).BeginInit();
            customPanel1.SuspendLayout();
            ((ISupportInitialize)dgvMenu).BeginInit();
            ((ISupportInitialize)dgvLiens).BeginInit();
            SuspendLayout();
            // 
            // qcAPropos
            // 
            qcAPropos.Location = new Point(0, 0);
            qcAPropos.Name = "qcAPropos";
            qcAPropos.Size = new Size(1005, 28);
            qcAPropos.TabIndex = 30;
            qcAPropos.Text = "Support && Formation";
            // 
            // customPanel1
            // 
            customPanel1.Controls.Add(label1);
            customPanel1.Controls.Add(dgvMenu);
            customPanel1.Controls.Add(dgvLiens);
            customPanel1.Dock = DockStyle.Fill;
            customPanel1.Location = new Point(0, 28);
            customPanel1.Name = "customPanel1";
            customPanel1.Padding = new Padding(15, 0, 0, 0);
            customPanel1.Size = new Size(1005, 736);
            customPanel1.TabIndex = 31;
            // 
            // label1
            // 
            label1.BorderStyle = BorderStyle.Fixed3D;
            label1.Location = new Point(18, 58);
            label1.Name = "label1";
            label1.Size = new Size(985, 2);
            label1.TabIndex = 1;
            label1.Text = "label1";
            // 
            // dgvMenu
            // 
            dgvMenu.AllowUserToAddRows = false;
            dgvMenu.AllowUserToDeleteRows = false;
            dgvMenu.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientInactiveCaption;
            dgvMenu.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvMenu.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvMenu.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvMenu.BackgroundColor = SystemColors.ButtonHighlight;
            dgvMenu.BorderStyle = BorderStyle.None;
            dgvMenu.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvMenu.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvMenu.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvMenu.ColumnHeadersVisible = false;
            dgvMenu.Columns.AddRange(new DataGridViewColumn[] { ColImage, ColMenu });
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvMenu.DefaultCellStyle = dataGridViewCellStyle3;
            dgvMenu.EnableHeadersVisualStyles = false;
            dgvMenu.GridColor = SystemColors.ButtonHighlight;
            dgvMenu.Location = new Point(15, 58);
            dgvMenu.MultiSelect = false;
            dgvMenu.Name = "dgvMenu";
            dgvMenu.ReadOnly = true;
            dgvMenu.RowHeadersVisible = false;
            dgvMenu.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvMenu.Size = new Size(990, 678);
            dgvMenu.TabIndex = 0;
            dgvMenu.TabStop = false;
            dgvMenu.VirtualMode = true;
            dgvMenu.CellContentClick += dgvMenu_CellContentClick;
            dgvMenu.CellFormatting += dgvMenu_CellFormatting;
            dgvMenu.CellValueNeeded += dgvMenu_CellValueNeeded;
            // 
            // ColImage
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.BottomCenter;
            dataGridViewCellStyle4.NullValue = null;
            ColImage.DefaultCellStyle = dataGridViewCellStyle4;
            ColImage.HeaderText = "Image";
            ColImage.Name = "ColImage";
            ColImage.ReadOnly = true;
            ColImage.Width = 90;
            // 
            // ColMenu
            // 
            ColMenu.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColMenu.HeaderText = "Menu";
            ColMenu.Name = "ColMenu";
            ColMenu.ReadOnly = true;
            // 
            // dgvLiens
            // 
            dgvLiens.AllowUserToAddRows = false;
            dgvLiens.AllowUserToDeleteRows = false;
            dgvLiens.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = SystemColors.GradientInactiveCaption;
            dgvLiens.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            dgvLiens.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvLiens.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvLiens.BackgroundColor = SystemColors.ButtonHighlight;
            dgvLiens.BorderStyle = BorderStyle.None;
            dgvLiens.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = SystemColors.Window;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            dgvLiens.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            dgvLiens.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvLiens.ColumnHeadersVisible = false;
            dgvLiens.Columns.AddRange(new DataGridViewColumn[] { ColImg01, ColFAQ, ColImg02, ColTutoriels, ColImg03, ColReference });
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = SystemColors.Window;
            dataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = SystemColors.HotTrack;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            dgvLiens.DefaultCellStyle = dataGridViewCellStyle7;
            dgvLiens.EnableHeadersVisualStyles = false;
            dgvLiens.GridColor = SystemColors.ButtonHighlight;
            dgvLiens.Location = new Point(15, 0);
            dgvLiens.MultiSelect = false;
            dgvLiens.Name = "dgvLiens";
            dgvLiens.ReadOnly = true;
            dgvLiens.RowHeadersVisible = false;
            dgvLiens.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvLiens.Size = new Size(990, 60);
            dgvLiens.TabIndex = 0;
            dgvLiens.TabStop = false;
            dgvLiens.CellClick += dgvLiens_CellClick;
            // 
            // ColImg01
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.NullValue = resources.GetObject("dataGridViewCellStyle7.NullValue");
            ColImg01.DefaultCellStyle = dataGridViewCellStyle8;
            ColImg01.HeaderText = "Img 01";
            ColImg01.Image = Resources.help;
            ColImg01.Name = "ColImg01";
            ColImg01.ReadOnly = true;
            // 
            // ColFAQ
            // 
            ColFAQ.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = SystemColors.HotTrack;
            dataGridViewCellStyle9.Padding = new Padding(10, 0, 0, 0);
            ColFAQ.DefaultCellStyle = dataGridViewCellStyle9;
            ColFAQ.HeaderText = "FAQ";
            ColFAQ.Name = "ColFAQ";
            ColFAQ.ReadOnly = true;
            // 
            // ColImg02
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.NullValue = resources.GetObject("dataGridViewCellStyle9.NullValue");
            ColImg02.DefaultCellStyle = dataGridViewCellStyle10;
            ColImg02.HeaderText = "Img 02";
            ColImg02.Image = (Image)resources.GetObject("ColImg02.Image");
            ColImg02.Name = "ColImg02";
            ColImg02.ReadOnly = true;
            // 
            // ColTutoriels
            // 
            ColTutoriels.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = SystemColors.HotTrack;
            dataGridViewCellStyle11.Padding = new Padding(10, 0, 0, 0);
            ColTutoriels.DefaultCellStyle = dataGridViewCellStyle11;
            ColTutoriels.HeaderText = "Tutoriels";
            ColTutoriels.Name = "ColTutoriels";
            ColTutoriels.ReadOnly = true;
            // 
            // ColImg03
            // 
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.NullValue = resources.GetObject("dataGridViewCellStyle11.NullValue");
            ColImg03.DefaultCellStyle = dataGridViewCellStyle12;
            ColImg03.HeaderText = "Img03";
            ColImg03.Image = (Image)resources.GetObject("ColImg03.Image");
            ColImg03.Name = "ColImg03";
            ColImg03.ReadOnly = true;
            // 
            // ColReference
            // 
            ColReference.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle13.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = SystemColors.HotTrack;
            dataGridViewCellStyle13.Padding = new Padding(10, 0, 0, 0);
            ColReference.DefaultCellStyle = dataGridViewCellStyle13;
            ColReference.HeaderText = "Référence";
            ColReference.Name = "ColReference";
            ColReference.ReadOnly = true;
            // 
            // frmFormation
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1005, 764);
            Controls.Add(customPanel1);
            Controls.Add(qcAPropos);
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "frmFormation";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Support && Formation";
            ((ISupportInitialize)qcAPropos).EndInit();
            customPanel1.ResumeLayout(false);
            ((ISupportInitialize)dgvMenu).EndInit();
            ((ISupportInitialize)dgvLiens).EndInit();
            ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
