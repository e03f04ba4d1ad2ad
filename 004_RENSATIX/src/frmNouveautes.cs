/*
 * Shows a scrollable list of release notes in a single grid window, in English or French. The
 * constructor styles the grid and creates five shared fonts, then calls InsererNouveautes. That
 * method fills lstMenus with one header entry, then release lines, each followed by its bullet
 * lines; the mix depends on the language and on two configuration flags. It then adds one grid row
 * per entry. The grid runs in virtual mode and holds no data itself: dgvMenu_CellValueNeeded and
 * dgvMenu_CellFormatting read lstMenus by row index to supply each cell's text, icon, font and
 * padding, and dgvMenu_CellContentClick opens an entry's link. Because row index and list index
 * must match, lstMenus is built completely before any row is added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Flickering;

namespace RENSATIX
{
    /// <summary>
    /// Ribbon-style form whose only content is the lstMenus entries. The grid, panel and caption it
    /// hosts are created in InitializeComponent. The constructor then overrides part of their
    /// styling and loads the entries.
    /// </summary>
    public class frmNouveautes : QRibbonForm
    {
        #region Constructeur

        /// <summary>
        /// Ordered entries backing the virtual grid: entry i is drawn in row i. The three grid
        /// handlers index it by row and check the row index against its Count before reading. It is
        /// assigned only in InsererNouveautes, so that method must run before the grid asks for any
        /// cell.
        /// </summary>
        List<Menu> lstMenus;

        /// <summary>
        /// Fonts picked per entry kind in dgvMenu_CellFormatting. fMenu is for the header,
        /// fsousMenu or fSousMenuLink for release lines without or with a link, and fBulletPoint or
        /// fBulletPointLink for bullets without or with a link. One shared instance per kind means
        /// no font is allocated each time the grid formats a cell, which it does on every paint.
        /// </summary>
        Font fMenu, fsousMenu, fSousMenuLink, fBulletPoint, fBulletPointLink;

        /// <summary>
        /// Order matters here. InitializeComponent must run first because every later statement
        /// touches dgvMenu or customPanel1. The fonts must exist before InsererNouveautes adds
        /// rows, because from then on the grid may format cells, and dgvMenu_CellFormatting reads
        /// these font fields.
        /// </summary>
        public frmNouveautes()
        {
            InitializeComponent();

            // The same blue as the header text in dgvMenu_CellFormatting. The panel has 15 pixels
            // of left padding and the grid fills the rest, so this colour shows as a strip along
            // the grid's left edge.
            customPanel1.BackColor = Color.FromArgb(66, 119, 171);

            // Replaces the designer's alternating-row style, whose back colour was
            // GradientInactiveCaption, with an empty style. Alternate rows then fall back to the
            // default cell style's Window background instead of being striped.
            dgvMenu.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            // The selection colours copy the normal ones, so clicking a row leaves no visible
            // highlight, even though the grid selects full rows. dgvMenu_CellFormatting does the
            // same for the cells it recolours, so selection stays invisible there too.
            dgvMenu.DefaultCellStyle.SelectionBackColor = dgvMenu.DefaultCellStyle.BackColor;
            dgvMenu.DefaultCellStyle.SelectionForeColor = dgvMenu.DefaultCellStyle.ForeColor;

            // Header font, 18 pt bold. Header rows also get a 55-pixel minimum height in
            // InsererNouveautes, which leaves room for this size plus the 25-pixel top padding.
            fMenu = new Font("Segoe UI", 18, FontStyle.Bold);
            // Plain 12-pt font for release lines that have no link, such as the update lines with
            // their own icon.
            fsousMenu = new Font("Segoe UI", 12);
            // Underlined variant for release lines that carry a link. Together with the HotTrack
            // colour set in dgvMenu_CellFormatting, it makes the line look like a hyperlink.
            fSousMenuLink = new Font("Segoe UI", 12, FontStyle.Underline);
            // Plain 10-pt font for ordinary bullets, two points smaller than release lines so
            // bullets read as detail under them.
            fBulletPoint = new Font("Segoe UI", 10);
            // Underlined 10-pt variant, used only for bullets that carry their own link, such as
            // the two under the CRM release line.
            fBulletPointLink = new Font("Segoe UI", 10, FontStyle.Underline);

            // Only the window title is switched here. Every other English string comes from the
            // English branch of InsererNouveautes, which tests the same Langue.IsAnglais() call.
            // The caption control keeps the text set in InitializeComponent.
            if (Langue.IsAnglais()) Text = "New Features";

            // Builds the entries and the grid rows. It comes last so that the grid and fonts it
            // depends on are ready.
            InsererNouveautes();
        }

        #endregion


        #region Méthodes Privées

        /// <summary>
        /// Builds lstMenus and creates the matching grid rows. Entries are added in display order,
        /// newest release first: one header, then each release line followed by its bullets. A
        /// bullet belongs to a release only because it comes after it in the list, so an Add placed
        /// in the wrong spot moves that bullet under another release. The English and French
        /// branches are separate lists that hold different numbers of entries and releases, so the
        /// row count depends on the language.
        /// </summary>
        private void InsererNouveautes()
        {
            // Copies SynchronisationProduitRegroupement; only an exact true sets it. When it stays
            // false, extra release sections are listed in both languages, and for some French
            // releases a variant with one more first bullet is chosen.
            Boolean utiliserRegroupement = false;
            // Both branches only copy the flag; the else branch writes the false that was already
            // there. Comparing with true means any other value, including null if the property is
            // nullable, counts as false.
            if (Entites.Singleton.GetInstance.SynchronisationProduitRegroupement == true)
            {
                utiliserRegroupement = true;
            }
            else
            {
                utiliserRegroupement = false;
            }


            // A fresh list each call, so the list holds only the entries added by the branch
            // below.
            lstMenus = new List<Menu>();


            // Chooses one of two hard-coded lists. Nothing is shared between them, so a release
            // added to one branch must be typed into the other as well.
            if (Langue.IsAnglais())
            {
                #region engish

                // The only entry of the header kind. It becomes row 0 with the newspaper icon,
                // blue 18-pt bold text and a 55-pixel minimum height. It has no date or version,
                // so those two cells stay empty.
                lstMenus.Add(new Menu("NEW FEATURES",
                    null, Properties.Resources.newspaper, null, null, Menu.Type.menu));

                //--------------------------------------

                lstMenus.Add(new Menu("Official launch of Rensatix 8.0",
                    null, null, new DateTime(2026, 11, 16), "7.300", Menu.Type.sousMenu));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v297.pdf",
                    "https://drive.google.com/file/d/12BdT9-RY2lRIeS47-onbILsVl1B_wSV9/view?usp=sharing", null, new DateTime(2026, 06, 29), "7.297", Menu.Type.sousMenu));

                // A bullet with no link, image, date or version. dgvMenu_CellValueNeeded shows
                // only its text with a leading dot and leaves the icon, date and version cells
                // empty. Its null link also makes clicking it do nothing.
                lstMenus.Add(new Menu("Custom transaction printing",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Bullets get no minimum height in the loop at the end of this method, so their
                // rows take whatever height the grid's all-cells auto-sizing gives them.
                lstMenus.Add(new Menu("Automatic management of surcharge fees for transactions",
                null, null, null, null, Menu.Type.bulletPoint));

                // Still under the 7.297 line, which is the most recent release line added before
                // it. The separator comments have no effect; only the order of Add calls groups
                // rows.
                lstMenus.Add(new Menu("Printing of the pickup sheet revamped and addition of the weight",
                null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v291.pdf",
                    "https://drive.google.com/file/d/1YeAYW2yPaelhygDHieKB2fpaUJEmk9tL/view?usp=sharing", null, new DateTime(2025, 11, 25), "7.291", Menu.Type.sousMenu));

                // First bullet of the 7.291 release. The two spaces after the colon are drawn as
                // typed, because the grid changes nothing in the text apart from the bullet
                // prefix.
                lstMenus.Add(new Menu("Project management:  Now possible to set up automatic reminder notifications for incomplete tasks and observations",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The grid's default cell style has WrapMode set to False. A long bullet like this
                // therefore stays on one line, and any part wider than the Menu column is not
                // shown; it does not make the row taller.
                lstMenus.Add(new Menu("Several significant changes and improvements have been made to project management. Please refer to the new features document to learn about the improvements that have been made",
                   null, null, null, null, Menu.Type.bulletPoint));

                // The Menu column is AutoSizeMode Fill. Its width is whatever the grid has left
                // after the 90-, 110- and 70-pixel image, date and version columns, which limits
                // how much of a long bullet can show.
                lstMenus.Add(new Menu("Product catalog: You now have access to the product catalog, as well as order synchronization with the supplier IP CÉRAMIQUE",
                  null, null, null, null, Menu.Type.bulletPoint));

                // Nothing sorts the entries, so bullets within a release appear exactly in the
                // order these Add calls are written.
                lstMenus.Add(new Menu("Product management table: Now possible to update product properties from an Excel sheet",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A short bullet like this one fits on one line inside the Menu column.
                lstMenus.Add(new Menu("Product management table: Now possible to update prices using a percentage",
                  null, null, null, null, Menu.Type.bulletPoint));

                // An ordinary bullet in the 7.291 group; the date and version cells of its row
                // stay empty.
                lstMenus.Add(new Menu("Ability to configure users with subcontractor licenses",
                  null, null, null, null, Menu.Type.bulletPoint));

                // Another plain bullet; with a null link, dgvMenu_CellContentClick returns at its
                // link check for this row.
                lstMenus.Add(new Menu("New settings and user permissions have been added, allowing you to better manage punch",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A closing pointer bullet. It has no link of its own, so clicking it does
                // nothing; the linked document opens from the 7.291 release line above, which
                // holds the link.
                lstMenus.Add(new Menu("*** See the new features document for all new features ***",
                   null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Hotfixes && Optimization", 
                    null, null, new DateTime(2025, 08, 18), "7.285", Menu.Type.sousMenu));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v283.pdf",
                    "https://drive.google.com/file/d/1Yi-aUw0LPDeHepC22eJFQGgzgG9PbzdS/view?usp=sharing", null, new DateTime(2025, 08, 11), "7.283", Menu.Type.sousMenu));

                // Curly quotes and the slash are ordinary characters in a C# string; only straight
                // double quotes need escaping in this list. The text is long enough to exceed the
                // Menu column width.
                lstMenus.Add(new Menu("Installation management will now be called “Allocate hours / Subcontracting”. Changes have been made to facilitate the allocation of hours and quantities among your employees/subcontractors",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the 7.283 release; the next Add starts the 7.276 release.
                lstMenus.Add(new Menu("It will now be possible in the POS to select the desired products in the cart to apply a discount",
                   null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v276.pdf",
                    "https://drive.google.com/file/d/1EKQxhOY-SW5aPI7iNaBXTyw__0oLxdcs/view?usp=sharing", null, new DateTime(2025, 06, 23), "7.276", Menu.Type.sousMenu));

                // First of fourteen bullets for the 7.276 release, all plain text and none
                // clickable.
                lstMenus.Add(new Menu("A new more modern schedule with more features",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet placed second in the 7.276 group; its position decides where it
                // appears.
                lstMenus.Add(new Menu("Possibility to optimize existing routing sheets and generate new ones automatically in the new schedule",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Same shape as the other bullets: text only, type bulletPoint.
                lstMenus.Add(new Menu("Transaction dashboard offering a different view to keep track of your transactions",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet; the repeated word in the text is shown as typed.
                lstMenus.Add(new Menu("Possibility to create service request requests to your subcontractors",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.276 group.
                lstMenus.Add(new Menu("Product management table (web) for batch management of prices and promotions",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Curly quotes in the text display as typed.
                lstMenus.Add(new Menu("New “Order All” function added to supplier purchase orders",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Another long bullet, subject to the same single-line limit as the others.
                lstMenus.Add(new Menu("Possibility to configure customized supplier price agreements by product, taking into account a new “MSRP” field",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.276 group.
                lstMenus.Add(new Menu("Management of contractual holdback in receivables and payables",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.276 group.
                lstMenus.Add(new Menu("Add expenses to transactions",
                   null, null, null, null, Menu.Type.bulletPoint));

                // The distributor qualifier here is only text. Unlike the bullets added inside
                // GetModuleDistributeurActif checks further down, this one is shown whatever that
                // flag returns.
                lstMenus.Add(new Menu("For distributors only: Possibility to change a customer's buying group with an effective date",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.276 group.
                lstMenus.Add(new Menu("Modification to the method for configuring customer price agreements",
                 null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.276 group.
                lstMenus.Add(new Menu("The PIN will now be used by default to authorize various actions throughout the system",
                null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.276 group.
                lstMenus.Add(new Menu("The basic Windows 10 and 11 outlook can now be configured to send emails",
                   null, null, null, null, Menu.Type.bulletPoint));

                // The closing pointer of the 7.276 group, again with no link; the document opens
                // from the release line.
                lstMenus.Add(new Menu("*** Please refer to the new features document for more news and details ***",
                  null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v273.pdf",
                    "https://drive.google.com/file/d/1D_lqEbJOI3xWboTEg7_MvfqvsO4bt-Cq/view?usp=sharing", null, new DateTime(2025, 01, 07), "7.273", Menu.Type.sousMenu));

                // First of fourteen bullets for the 7.273 release.
                lstMenus.Add(new Menu("New partnership with Monark Solutions bringing you a new payment-taking feature integrated into Rensatix.",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.273 group.
                lstMenus.Add(new Menu("The supplier product catalog is now accessible to all",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.273 group.
                lstMenus.Add(new Menu("View the product catalog of 2 new suppliers: Les planchers Québois and Céramique Etna",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.273 group.
                lstMenus.Add(new Menu("Project management revamped (web application only)",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.273 group.
                lstMenus.Add(new Menu("New web-only feature allowing users to punch in, out and break times",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A long bullet that is drawn on one line like the others.
                lstMenus.Add(new Menu("Timesheet: New web-only feature to track and record the precise times at which your employees start and end their working day",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.273 group.
                lstMenus.Add(new Menu("Work in progress: new report accessible from the Accounting menu, Management report button.",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.273 group.
                lstMenus.Add(new Menu("Now possible to produce T5018s in Xml format, which you can then upload to the ARC web portal",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.273 group.
                lstMenus.Add(new Menu("Customer reports: Now possible to filter or group customer account aging and statement by project",
                 null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.273 group.
                lstMenus.Add(new Menu("Customer reports: Now possible to filter the List of invoices, List of payments and Customer Statement reports by project",
                  null, null, null, null, Menu.Type.bulletPoint));

                // Another text-only distributor qualifier, shown whether or not the distributor
                // flag is set.
                lstMenus.Add(new Menu("For distributors only, it is now possible to sort and filter the Customer List by Buying group / Region",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.273 group.
                lstMenus.Add(new Menu("Inventory turnover report: The Product, Stock, Product Description and Comment columns have been added to the Inventory Turnover Report printout",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.273 group.
                lstMenus.Add(new Menu("You can now view and process your notifications, reminders and activities in the web application",
                  null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the 7.273 group; the blank lines and separator after it have no
                // effect on the display.
                lstMenus.Add(new Menu("Added a new setting that determines what data to sync in the “SKU” field of the Shopify product sheet",
                 null, null, null, null, Menu.Type.bulletPoint));


                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v271.pdf",
                   "https://drive.google.com/file/d/1zR1bXX_-xkV-YlDaSBdfxUgsgcS_Dojw/view?usp=sharing", null, new DateTime(2024, 09, 04), "7.271", Menu.Type.sousMenu));

                // First of four bullets under the 7.271 release line.
                lstMenus.Add(new Menu("Configuring referral and rebate agreements",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.271 group.
                lstMenus.Add(new Menu("Assign a referent to a transaction",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Curly quotes in the text display as typed.
                lstMenus.Add(new Menu("Employee record accessible from the “Settings” menu",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Last of the four 7.271 bullets.
                lstMenus.Add(new Menu("Filter transaction list by branch",
                  null, null, null, null, Menu.Type.bulletPoint));


                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v270.pdf",
                   "https://drive.google.com/file/d/1a4itqxNwYd10rwrlVCTRZVsW_5C5YfJH/view?usp=sharing", null, new DateTime(2024, 06, 24), "7.270", Menu.Type.sousMenu));

                // First of eight bullets for the 7.270 release.
                lstMenus.Add(new Menu("Weekly schedule, display of installer absences and blocked days",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.270 group.
                lstMenus.Add(new Menu("Transaction schedule, adding related transaction schedule",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.270 group.
                lstMenus.Add(new Menu("Return of sample, selection of reimbursement branch (multi branch)",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.270 group.
                lstMenus.Add(new Menu("Cancel a merchandise return without crediting the purchase agreement",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.270 group.
                lstMenus.Add(new Menu("Web application, addition of the customer record / CRM",
                  null, null, null, null, Menu.Type.bulletPoint));

                // This bullet holds two sentences. Since rows do not wrap, both share one line.
                lstMenus.Add(new Menu("Added new sort fields for products. Showroom Location, Type of sale, Country of Origin, Manufacturer and Importer.",
                null, null, null, null, Menu.Type.bulletPoint));

                // The dollar sign is literal text; this string is not used with String.Format.
                lstMenus.Add(new Menu("Supplier purchase order at $0 cost",
                 null, null, null, null, Menu.Type.bulletPoint));

                // Last of the eight 7.270 bullets.
                lstMenus.Add(new Menu("Automatic email communication, modern authentication management for Office365 accounts",
               null, null, null, null, Menu.Type.bulletPoint));


                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v269.pdf",
                   "https://drive.google.com/file/d/1mSNqURe52-nmt4zUQgpfH4psDh5fs-0I/view?usp=sharing", null, new DateTime(2024, 04, 1), "7.269", Menu.Type.sousMenu));

                // The escaped quotes become straight double quotes in the displayed text.
                lstMenus.Add(new Menu("New mandatory \"Employee type\" field in the user sheet",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Second and last bullet of the 7.269 release.
                lstMenus.Add(new Menu("Now possible to prepare and receive transfer slips and preparation slips in the web application",
                   null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Update",
                    null, Properties.Resources.update, new DateTime(2024, 03, 06), "7.268", Menu.Type.sousMenu));

                // The release line above it has the update icon and no link. It is drawn in the
                // plain release font with the default colour, and clicking it opens nothing. This
                // bullet is its only detail.
                lstMenus.Add(new Menu("Optimization & Bug fixes",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v267.pdf",
                    "https://drive.google.com/file/d/143yOMmeBTmajp5MzUHqqNrck7byZ4ZEX/view?usp=sharing", null, new DateTime(2024, 03, 04), "7.267", Menu.Type.sousMenu));

                // First of eleven bullets for the 7.267 release.
                lstMenus.Add(new Menu("Redirection of transaction notifications",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.267 group.
                lstMenus.Add(new Menu("Schedule filtered by type of installer",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.267 group.
                lstMenus.Add(new Menu("Inventory turnover per user",
                null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes around the column and report names are shown as plain quote
                // marks.
                lstMenus.Add(new Menu("Added \"Quantity Sold\" column to \"Inventory List\" report",
                null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes around the filter name are shown as plain quote marks.
                lstMenus.Add(new Menu("Sales report, added \"Customer Type\" filter and sorting properties",
                null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes around the tab name are shown as plain quote marks.
                lstMenus.Add(new Menu("\"Direct deposit\" tab of the supplier record now blocked",
                null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes around the checkbox label are shown as plain quote marks.
                lstMenus.Add(new Menu("Commission report, addition of a checkbox \"Include transport/delivery costs\"",
                null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.267 group.
                lstMenus.Add(new Menu("Customer and supplier reports filtered by branch",
                null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.267 group.
                lstMenus.Add(new Menu("Change in the customer aging accounts sorted by salesperson",
                null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes around the report name are shown as plain quote marks.
                lstMenus.Add(new Menu("New \"Contacts and Emails\" Report",
                null, null, null, null, Menu.Type.bulletPoint));

                // The closing pointer of the 7.267 group; the document is reached through the
                // release line's link.
                lstMenus.Add(new Menu("All the details in the new features document",
               null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v266.pdf",
                    "https://drive.google.com/file/d/1GOlU5N_hMzDkjQEyUrl33tRnMtk_agoI/view?usp=sharing", null, new DateTime(2023, 12, 20), "7.266", Menu.Type.sousMenu));

                // First of four bullets for the 7.266 release.
                lstMenus.Add(new Menu("Configuration of showroom locations for preparation slips",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.266 group.
                lstMenus.Add(new Menu("New shipping method “DELIVERY HOLD ON DOCK CARRIER ” in the purchase order",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.266 group.
                lstMenus.Add(new Menu("Filter by category in supplier product catalog",
                null, null, null, null, Menu.Type.bulletPoint));

                // Last of the four 7.266 bullets.
                lstMenus.Add(new Menu("Import items from the supplier catalog in the creation of codes and data entry form",
                null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v265.pdf",
                   "https://drive.google.com/file/d/1gBEuDocWNFAaNfo8YtBJug_ZJXemL1LS/view?usp=sharing", null, new DateTime(2023, 11, 27), "7.265", Menu.Type.sousMenu));

                // First of fifteen bullets for the 7.265 release, the largest group in the English
                // list. The extra leading spaces in the source do not affect the entry.
                lstMenus.Add(new Menu("Revamped preparation slip",
                     null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.265 group.
                lstMenus.Add(new Menu("Creation of preparation slip in the web application",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.265 group.
                lstMenus.Add(new Menu("Creation of immediate pick-up given by the warehouse in the purchase order",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.265 group.
                lstMenus.Add(new Menu("Configuration of overstock and priority locations for preparation slips",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A short bullet; rows like this stay at the auto-sized height for one 10-pt line.
                lstMenus.Add(new Menu("Warehouse management",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.265 group.
                lstMenus.Add(new Menu("Configuration of Shopify order tracking email sending",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.265 group.
                lstMenus.Add(new Menu("Daily update of prices and promotions in Shopify",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.265 group.
                lstMenus.Add(new Menu("Shipping mode mandatory in the purchase order",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.265 group.
                lstMenus.Add(new Menu("Shipping comment on purchase order",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.265 group.
                lstMenus.Add(new Menu("Configuration of tax free products in the product record",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.265 group.
                lstMenus.Add(new Menu("Set up supplier codes for the same product",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.265 group.
                lstMenus.Add(new Menu("Configuration of supplier agreement costs and prices for a product",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.265 group.
                lstMenus.Add(new Menu("Inter-branch transfer on reserved products",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.265 group.
                lstMenus.Add(new Menu("Post an accounting entry in the desired branch (multi-branches only)",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the fifteen 7.265 bullets.
                lstMenus.Add(new Menu("Reverse supplier and customer payments",
                    null, null, null, null, Menu.Type.bulletPoint));


                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v261.pdf",
                    "https://drive.google.com/file/d/11LPgPoH7BwrL574tmNXl2YrnPvjzekJG/view?usp=sharing", null, new DateTime(2023, 11, 8), "7.261", Menu.Type.sousMenu));

                // The same text is added again as the first bullet of the 7.260 release below.
                // Each release lists its own bullets, and nothing removes repeated text.
                lstMenus.Add(new Menu("You can now configure PROSOL to consult its product catalog and synchronize your orders.",
                     null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.261 group.
                lstMenus.Add(new Menu("Minor adjustments to the calculation of available credit",
                     null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Minor adjustments to the \"Late Payment\" verification",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Last of the four 7.261 bullets.
                lstMenus.Add(new Menu("Now possible to configure an additional delay for the \"Late payment\" verification",
                   null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v260.pdf",
                    "https://drive.google.com/file/d/1opaKKDcZFO9NljpkFuRpUbbe2gDbiIsZ/view?usp=sharing", null, new DateTime(2023, 10, 16), "7.260", Menu.Type.sousMenu));

                // First of ten bullets for the 7.260 release.
                lstMenus.Add(new Menu("You can now configure PROSOL to consult its product catalog and synchronize your orders.",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.260 group.
                lstMenus.Add(new Menu("Credit authorization has been improved to allow more flexibility and control of the credit granted",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A two-sentence bullet drawn on a single line; the curly quotes are literal.
                lstMenus.Add(new Menu("Sales report, now possible to group and filter by format and province. From now on, the “Quantity sold” column is displayed at all times when requested.",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.260 group.
                lstMenus.Add(new Menu("The visual of the credit authorization window has been improved",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.260 group.
                lstMenus.Add(new Menu("Customer notes that are displayed when invoicing are now also displayed when taking a payment",
                   null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes around the window name are shown as plain quote marks.
                lstMenus.Add(new Menu("Addition of the \"Payment\" window in the counter cash / sale station interface",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.260 group.
                lstMenus.Add(new Menu("Now possible to modify a purchase agreement linked to a Shopify sale",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.260 group.
                lstMenus.Add(new Menu("Now possible to modify the category of a product from the product sheet",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes around both report names are shown as plain quote marks.
                lstMenus.Add(new Menu("\"Discrepancy due to inventory audit\" and \"Inventory audit checklist\" report, now possible to sort and / or group the report",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Last of the ten 7.260 bullets.
                lstMenus.Add(new Menu("Now possible to filter by supplier when synchronizing your products in your online store",
                    null, null, null, null, Menu.Type.bulletPoint));



                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v259.pdf",
                    "https://drive.google.com/file/d/1zST_7B-qTX0iZOqpAbTkrMLxO3_eCYiS/view?usp=sharing", null, new DateTime(2023, 8, 30), "7.259", Menu.Type.sousMenu));

                // First of five bullets for the 7.259 release; long enough to exceed the Menu
                // column.
                lstMenus.Add(new Menu("Benefit now from consulting the product catalog and synchronizing your purchase orders from the following suppliers: Tapis Beaver, Pavigrès, Cerodem and Prosol (Coming soon).",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.259 group.
                lstMenus.Add(new Menu("New option for the cost of products imported into purchase agreements and cash sales (take the last paid cost)",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("In the window \"List of transactions\", addition of the column \"Total paid\" to the table of transactions and the printing of the list of transactions has been revamped",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.259 group.
                lstMenus.Add(new Menu("When printing the supplier purchase order, display of the number of boxes and units ordered for each product where applicable (e.g. sold by the box)",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Last of the five 7.259 bullets; its escaped quotes are shown as plain quote
                // marks.
                lstMenus.Add(new Menu("Product sheet: new field to manage the control of the quantity sold \"Sold in multiples of\"",
                  null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Update",
                    null, Properties.Resources.update, new DateTime(2023, 7, 17), "7.258", Menu.Type.sousMenu));

                // The only bullet of the 7.258 update line. Update lines have no link and no
                // document to open.
                lstMenus.Add(new Menu("Bugfix",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Update",
                    null, Properties.Resources.update, new DateTime(2023, 7, 13), "7.257", Menu.Type.sousMenu));

                // The only bullet of the 7.257 update line.
                lstMenus.Add(new Menu("Added sales of the day in the report \"Daily transactions\" (Invoice, credit and purchase agreement billed)",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v256.pdf",
                    Entites.Singleton.GetInstance.GetModuleDistributeurActif ? "https://drive.google.com/file/d/1WI4H0uMKi0g97qsAuzsnXVZd_iJ0vxW8/view?usp=sharing" : "https://drive.google.com/file/d/1nDihDl-YeKYRy1_E6ZXd1SuHIRJnX7Po/view?usp=sharing", null, new DateTime(2023, 7, 10), "7.256", Menu.Type.sousMenu));

                // The 7.256 release line above picks one of two link strings from
                // GetModuleDistributeurActif, so distributor and other setups open different
                // documents. The six bullets from here on are shown in both setups.
                lstMenus.Add(new Menu("Invoice of goods or installation now accounted for in purchase accounts associated with product categories",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.256 group.
                lstMenus.Add(new Menu("Report preparation slips issued, prepared and partially shipped, now possible to generate it according to the desired date",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.256 group.
                lstMenus.Add(new Menu("Inventory valuation report, add inventory value of unshipped Products",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.256 group.
                lstMenus.Add(new Menu("Beginning of the test phase of the product catalog and synchronization of orders to suppliers",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.256 group.
                lstMenus.Add(new Menu("Management tool for supplier orders in progress",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last shared 7.256 bullet. The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Edit quantity after ordering, added the \"Decrease quantity sold\" function",
                  null, null, null, null, Menu.Type.bulletPoint));

                // Distributor-only bullets. They are added right after the shared ones, so they
                // still fall under the 7.256 line. With the flag off the group has six bullets;
                // with it on, nine.
                if (Entites.Singleton.GetInstance.GetModuleDistributeurActif == true)
                {
                    // Added only when the distributor module flag is true.
                    lstMenus.Add(new Menu("Will advise status, backorder and shipping date per item in the transaction",
                   null, null, null, null, Menu.Type.bulletPoint));

                    // Added only when the distributor module flag is true.
                    lstMenus.Add(new Menu("Confirm the customer's order in the transaction",
                    null, null, null, null, Menu.Type.bulletPoint));

                    // Last conditional bullet; the curly and escaped quotes display as typed.
                    lstMenus.Add(new Menu("New tool \"Orders received from customers\" to process purchase agreement",
                        null, null, null, null, Menu.Type.bulletPoint));
                }

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v255.pdf",
                    "https://drive.google.com/file/d/1dndVzs_zJF_J_t18s91IL-LbJ1JFDASQ/view?usp=share_link", null, new DateTime(2023, 5, 15), "7.255", Menu.Type.sousMenu));

                // First of eight bullets for the 7.255 release. The extra leading spaces in the
                // source have no effect.
                lstMenus.Add(new Menu("New feature: Edit after ordering",
                     null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.255 group.
                lstMenus.Add(new Menu("Save a date when refunding a sample return",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Addition of the \"Client of the transaction\" field to the printing of the transaction",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Addition of the field \"Preparation slip\" in the tooltip of the weekly schedule",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Long bullet, kept on a single line like the rest.
                lstMenus.Add(new Menu("Possible to separate some windows from the main application to allow them to be moved to a second screen (floating window)",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.255 group.
                lstMenus.Add(new Menu("Dashboard - CRM: Visualize your sales figures according to product collection, style and format",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.255 group.
                lstMenus.Add(new Menu("Generate stock numbers from the inventory audit",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the eight 7.255 bullets.
                lstMenus.Add(new Menu("Shipping dashboard 100% web-based",
                  null, null, null, null, Menu.Type.bulletPoint));



                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v254.pdf",
                   "https://drive.google.com/file/d/1yymDVAcBaZvtl68pGn7mnL5HCSYAqeEf/view?usp=share_link", null, new DateTime(2023, 3, 21), "7.254", Menu.Type.sousMenu));

                // First of two bullets for the 7.254 release. The next bullet continues this
                // sentence.
                lstMenus.Add(new Menu("Now possible to print the name, logo and coordinates of the divisions on the different Rensatix document headers",
                    null, null, null, null, Menu.Type.bulletPoint));

                // This row continues the sentence from the previous bullet. Rows never wrap, so
                // the text is split into two entries, and this one still gets its own dot prefix.
                lstMenus.Add(new Menu("(quotation, purchase agreement, invoice, purchase order, preparation slip and more)",
                   null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Update",
                    null, Properties.Resources.update, new DateTime(2023, 2, 23), "7.253", Menu.Type.sousMenu));

                // First of two bullets under the 7.253 update line.
                lstMenus.Add(new Menu("Optimization & Bug fixes",
                  null, null, null, null, Menu.Type.bulletPoint));

                // Second 7.253 bullet. Update lines can carry real feature text, not only fix
                // notes.
                lstMenus.Add(new Menu("Now possible to add a photo when processing preparation slips in the web app (Shipping dashboard)",
                  null, null, null, null, Menu.Type.bulletPoint));


                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v252.pdf",
                    Entites.Singleton.GetInstance.GetModuleDistributeurActif ? "https://drive.google.com/file/d/1KnoWSTu9eYROnTgKoJqR5E9-EB7MDHcX/view?usp=share_link" : "https://drive.google.com/file/d/1Iaotn20jfRYvISbDBSRxtyuGjS7bG0SX/view?usp=share_link", null, new DateTime(2023, 2, 14), "7.252", Menu.Type.sousMenu));


                // The 7.252 release line above chooses its link from the distributor flag, like
                // the 7.256 line. The five bullets that follow are shared by both setups.
                lstMenus.Add(new Menu("Relocate the returned quantity directly from the \"Return Merchandise to Warehouse\" window",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.252 group.
                lstMenus.Add(new Menu("Addition of the number of boxes and pieces to the printing of a customer transaction",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.252 group.
                lstMenus.Add(new Menu("Sends preparation slips by email",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.252 group.
                lstMenus.Add(new Menu("Multi-branch management of merchandise returns",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last shared 7.252 bullet. The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("\"Inventory Audit\" report, addition of \"Dye lot\" column",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                if (Entites.Singleton.GetInstance.GetModuleDistributeurActif == true)
                {
                    // These distributor-only rows come after a separator comment but before the
                    // 7.250 line. In the grid they therefore sit at the end of the 7.252 group,
                    // because only the order of Add calls decides the group.
                    lstMenus.Add(new Menu("New Feature, Customer Merchandise Return",
                   null, null, null, null, Menu.Type.bulletPoint));

                    // Second and last distributor-only bullet of this block.
                    lstMenus.Add(new Menu("Sales report, now possible to exclude shipping costs from the report",
                   null, null, null, null, Menu.Type.bulletPoint));
                }

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v250.pdf",
                    "https://drive.google.com/file/d/15Cf2-I05bTOHk1G1uRi-vV7Iow91Ziya/view?usp=share_link", null, new DateTime(2023, 1, 12), "7.250", Menu.Type.sousMenu));

                // First of five bullets for the 7.250 release.
                lstMenus.Add(new Menu("Switching Stock from the Shipping Dashboard",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.250 group.
                lstMenus.Add(new Menu("Customer Shipping Address",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.250 group.
                lstMenus.Add(new Menu("Display of total weight on preparation slips and shipping dashboard",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The ampersand here is a single character and displays as typed.
                lstMenus.Add(new Menu("Mail Application by Computer & Mail Application Configuration Optimization",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The closing pointer of the 7.250 group; it has no link.
                lstMenus.Add(new Menu("For more new features, consult the document for this purpose",
                   null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Update",
                    null, Properties.Resources.update, new DateTime(2022, 12, 18), "7.249", Menu.Type.sousMenu));

                // First bullet under the 7.249 update line.
                lstMenus.Add(new Menu("Bugfix",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Second bullet under the 7.249 update line.
                lstMenus.Add(new Menu("Optimization",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A single-line conditional Add. With the distributor flag off, the 7.249 group
                // ends after two bullets; with it on, it has three.
                if (Entites.Singleton.GetInstance.GetModuleDistributeurActif == true) lstMenus.Add(new Menu("Possible to sell by pieces even if the product is checked \"Sold by the box\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Update",
                    null, Properties.Resources.update, new DateTime(2022, 12, 02), "7.248", Menu.Type.sousMenu));

                // First of seven bullets for the 7.248 update line. Like other update lines, it
                // has an icon but no document link.
                lstMenus.Add(new Menu("Shipping Dashboard, layout modification of the various window controls",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.248 group; the escaped quotes are shown as plain quote
                // marks.
                lstMenus.Add(new Menu("Shipping Dashboard, Addition of the column \"Customer order\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.248 group; the escaped quotes are shown as plain quote
                // marks.
                lstMenus.Add(new Menu("Shipping Dashboard, Possible to filter by customer order (from the \"keywords\" field)",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.248 group; the escaped quotes are shown as plain quote
                // marks.
                lstMenus.Add(new Menu("Shipping Dashboard, Addition of the button \"Show preparation slips to prepared\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.248 group; the escaped quotes are shown as plain quote
                // marks.
                lstMenus.Add(new Menu("Shipping Dashboard, Addition of the button \"Show preparation slips ready to ship\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.248 group.
                lstMenus.Add(new Menu("For preparation slips of type \"Delivery\", it is no longer necessary to select a service provider",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the seven 7.248 bullets.
                lstMenus.Add(new Menu("Main table of transactions, addition of the column \"Customer order\"",
                    null, null, null, null, Menu.Type.bulletPoint));


                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v247.pdf",
                    "https://drive.google.com/file/d/1Q3K-sYkU_VLr5rKYoz3TkbKnY8Ygu70d/view?usp=share_link", null, new DateTime(2022, 11, 23), "7.247", Menu.Type.sousMenu));

                // First of three bullets for the 7.247 release.
                lstMenus.Add(new Menu("Product sheet, addition of the \"Thickness\" field",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.247 group.
                lstMenus.Add(new Menu("Product import, addition of \"Weight\" and \"Thickness\" fields to the Excel import template",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the three 7.247 bullets; long enough to run past the Menu column.
                lstMenus.Add(new Menu("Dashboard of shipments, possibility of modifying the location chosen by the seller during the preparation / shipment of the preparation orders",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Update",
                    null, Properties.Resources.update, new DateTime(2022, 11, 07), "7.245", Menu.Type.sousMenu));

                // The only bullet of the 7.245 update line.
                lstMenus.Add(new Menu("Bug fixes and optimization",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Update",
                    null, Properties.Resources.update, new DateTime(2022, 10, 01), "7.244", Menu.Type.sousMenu));

                // The only bullet of the 7.244 update line; the text repeats the previous group's,
                // which nothing prevents.
                lstMenus.Add(new Menu("Bug fixes and optimization",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v243.pdf",
                    "https://drive.google.com/file/d/1PoFWoJzznO57CB6y7Wf_xZ6eHL17aU6g/view?usp=sharing", null, new DateTime(2022, 9, 19), "7.243", Menu.Type.sousMenu));

                // First of eight bullets for the 7.243 release.
                lstMenus.Add(new Menu("Replacement of Altex forms for those of the \"July 2022 Altex\" update",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.243 group.
                lstMenus.Add(new Menu("Added new forms for store orders",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.243 group.
                lstMenus.Add(new Menu("Now possible to copy store order form",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.243 group; the escaped quotes are shown as plain quote
                // marks.
                lstMenus.Add(new Menu("Online Sales : Synchronize options (called \"Variant\" in Shopify), Labels with QR Codes",
                 null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.243 group.
                lstMenus.Add(new Menu("Category setting : Do not include order quantities for online sales",
                null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.243 group.
                lstMenus.Add(new Menu("Category setting : Keep products in online catalog",
                null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.243 group.
                lstMenus.Add(new Menu("Create batch orders from the Min/Max report",
                null, null, null, null, Menu.Type.bulletPoint));

                // Last of the eight 7.243 bullets.
                lstMenus.Add(new Menu("Sending payment notices, account statements, customer price agreements by email: Option to use the user's email as sender",
                null, null, null, null, Menu.Type.bulletPoint));



                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v241.pdf",
                    "https://drive.google.com/file/d/1PBoBcNw7kYmm7JTj2T2BjD2kvE1KxJt0/view?usp=sharing", null, new DateTime(2022, 7, 13), "7.241", Menu.Type.sousMenu));

                // First of five bullets for the 7.241 release.
                lstMenus.Add(new Menu("Product sheet, New field \"Unit Cost + Provision\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.241 group.
                lstMenus.Add(new Menu("Promotional discount",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.241 group.
                lstMenus.Add(new Menu("\"Inventory List\" report, new \"Unit Cost + Provision\" and \"Total Cost + Provision\" columns",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.241 group.
                lstMenus.Add(new Menu("\"Inventory Evaluation\" Report, Group by Supplier",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the five 7.241 bullets.
                lstMenus.Add(new Menu("\"Inventory Evaluation\" report, New parameter \"Include transport provision in the calculation\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v239.pdf",
                    "https://drive.google.com/file/d/1P2_JKKPB4TvoG9AN_nm3CvZiiK3EmAmP/view?usp=sharing", null, new DateTime(2022, 6, 17), "7.239", Menu.Type.sousMenu));

                // First of two bullets for the 7.239 release.
                lstMenus.Add(new Menu("Changing the layout of the paper and pdf transaction",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Second and last 7.239 bullet.
                lstMenus.Add(new Menu("In a transaction, the seller must now validate the retail price for all products that are not in stock",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Update",
                    null, Properties.Resources.update, new DateTime(2022, 6, 7), "7.238", Menu.Type.sousMenu));

                // The only bullet under the 7.238 update line.
                lstMenus.Add(new Menu("Bugfixes & Optimization",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v235.pdf",
                    "https://drive.google.com/file/d/1OcxcfIZD1k-4Q8htzI1jzTn0cwoI9z1i/view?usp=sharing", null, new DateTime(2022, 5, 16), "7.235", Menu.Type.sousMenu));

                // First of seven bullets for the 7.235 release.
                lstMenus.Add(new Menu("Customer price agreement (formerly customer discount) completely revamped with new features",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.235 group.
                lstMenus.Add(new Menu("Default currency in the supplier file",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.235 group.
                lstMenus.Add(new Menu("Purchase order in foreign currency",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.235 group.
                lstMenus.Add(new Menu("New supplier type: Carrier",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.235 group.
                lstMenus.Add(new Menu("Conversion in square meter to the supplier purchase order",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.235 group.
                lstMenus.Add(new Menu("Enter supplier invoice in foreign currency",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the seven 7.235 bullets.
                lstMenus.Add(new Menu("Enter supplier payment in foreign currency",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Update",
                    null, Properties.Resources.update, new DateTime(2022, 4, 18), "7.212", Menu.Type.sousMenu));

                // The only bullet under the 7.212 update line.
                lstMenus.Add(new Menu("Bugfixes",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v8.42.pdf",
                    "https://drive.google.com/file/d/1-Y1DpPLKlS7iNMQ54s78-dS1rqZwpSXK/view?usp=sharing", null, new DateTime(2022, 1, 24), "7.8.42", Menu.Type.sousMenu));

                // First of four bullets for the 7.8.42 release. The version strings are shown as
                // typed and never parsed, so mixed formats like this one and 7.235 sit side by
                // side.
                lstMenus.Add(new Menu("Important - Several minor additions and improvements in the CRM",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.8.42 group.
                lstMenus.Add(new Menu("Nomad web licenses",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.8.42 group.
                lstMenus.Add(new Menu("View the licenses used by the application in real time",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the four 7.8.42 bullets.
                lstMenus.Add(new Menu("Optimizations & Bug fixes",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v8.35.pdf",
                    "https://drive.google.com/file/d/12FBmyBLC7M4QQkbJoP1b9A-Jk2HY8RpE/view?usp=sharing", null, new DateTime(2021, 11, 01), "7.8.35", Menu.Type.sousMenu));

                // First of eight bullets for the 7.8.35 release.
                lstMenus.Add(new Menu("Important - Change in the way stocks are generated during supplier purchase order",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.8.35 group.
                lstMenus.Add(new Menu("Important - From now on, the retail price of products generating stock numbers will be the same for all stocks for the same product",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.8.35 group.
                lstMenus.Add(new Menu("Important - Automatic update",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.8.35 group.
                lstMenus.Add(new Menu("Important - Change to be considered regarding the use of the user PIN",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.8.35 group.
                lstMenus.Add(new Menu("Blinds & Shades order form",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.8.35 group.
                lstMenus.Add(new Menu("Synchronization to Shopify e-commerce",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.8.35 group.
                lstMenus.Add(new Menu("Set of products and truck inventory",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the eight 7.8.35 bullets.
                lstMenus.Add(new Menu("DrataRa Report",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Update",
                    null, Properties.Resources.update, new DateTime(2021, 8, 15), "7.8.22", Menu.Type.sousMenu));

                // The only bullet under the 7.8.22 update line.
                lstMenus.Add(new Menu("Optimizations & Bug fixes",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Update",
                    null, Properties.Resources.update, new DateTime(2021, 5, 15), "7.7.12", Menu.Type.sousMenu));

                // The only bullet under the 7.7.12 update line.
                lstMenus.Add(new Menu("Optimizations & Bug fixes",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                if (!utiliserRegroupement)
                {
                    // Extra release section listed only when grouping synchronisation is off. It
                    // has the same version string as the next section, so two rows show 7.7.11,
                    // and each opens its own document.
                    lstMenus.Add(new Menu("New features-Rensatix7.0_v7.11_fl.pdf",
                    "https://drive.google.com/file/d/1Jx9mpO8If97UQYcsn2L_3McSOcqO0HsK/view?usp=sharing", null, new DateTime(2021, 2, 22), "7.7.11", Menu.Type.sousMenu));

                    // Shown only when utiliserRegroupement is false, like the rest of this block.
                    lstMenus.Add(new Menu("Lock the cost and the price for banner updates",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in the conditional 7.7.11 section.
                    lstMenus.Add(new Menu("Synchronize banner updates manually",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in the conditional 7.7.11 section.
                    lstMenus.Add(new Menu("Filter withdrawn and discontinued products in the inventory search",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // Last bullet of the conditional 7.7.11 section.
                    lstMenus.Add(new Menu("Miscellaneous ...",
                        null, null, null, null, Menu.Type.bulletPoint));
                }

                //--------------------------------------

                lstMenus.Add(new Menu("New features-Rensatix7.0_v7.11.pdf",
                    "https://drive.google.com/file/d/1lRP5I3VHgK97awKKJVg5A4Sr3vj0kcYy/view?usp=sharing", null, new DateTime(2021, 2, 22), "7.7.11", Menu.Type.sousMenu));
                // First of thirteen bullets for the unconditional 7.7.11 section, which every
                // setup shows.
                lstMenus.Add(new Menu("Creation of label templates revamped",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.7.11 group.
                lstMenus.Add(new Menu("Processing of installation / delivery slips",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.7.11 group.
                lstMenus.Add(new Menu("Automatic creation of routing sheets when shipping",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.7.11 group.
                lstMenus.Add(new Menu("Optimization of the inventory audit plus new features",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.7.11 group.
                lstMenus.Add(new Menu("Postpone related dates",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes around the report name are shown as plain quote marks.
                lstMenus.Add(new Menu("Report \"List of inventory\" : group by location",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.7.11 group.
                lstMenus.Add(new Menu("Enter quantity by the box or by unit quantity",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.7.11 group.
                lstMenus.Add(new Menu("Consultation of available stocks in the purchase order form",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.7.11 group.
                lstMenus.Add(new Menu("Import the contact information of a customer / supplier in the Accounting entry form",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes around the report name are shown as plain quote marks.
                lstMenus.Add(new Menu("Financial report \"General Ledger\" : detailed summary transfers",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.7.11 group.
                lstMenus.Add(new Menu("Printing the private brand (quotation, purchase agreement, invoice)",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.7.11 group.
                lstMenus.Add(new Menu("Person in charge of purchase orders by product categories",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.7.11 group.
                lstMenus.Add(new Menu("Sub-categories for the online shop",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the 7.7.11 group.
                lstMenus.Add(new Menu("Miscellaneous ...",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                if (!utiliserRegroupement)
                {
                    // With grouping synchronisation off, this variant of the 6.5 section is used.
                    // It has one more first bullet than the else-branch variant. Both carry the
                    // same version but different links, and exactly one of the two is ever listed.
                    lstMenus.Add(new Menu("New features-Rensatix7.0_v6.5_fl.pdf",
                        "https://drive.google.com/file/d/1RNFYYZzOcFVsyydRJ1gR-0bWet0eakig/view?usp=sharing", null, new DateTime(2020, 9, 21), "7.6.5", Menu.Type.sousMenu));

                    // The bullet that only this variant has.
                    lstMenus.Add(new Menu("Banner update History",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // From here on, the bullets match the else-branch variant.
                    lstMenus.Add(new Menu("Budget Cost Quotation",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both 6.5 variants.
                    lstMenus.Add(new Menu("Employee & Hourly rate",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both 6.5 variants.
                    lstMenus.Add(new Menu("Processing of installation / delivery slips",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both 6.5 variants.
                    lstMenus.Add(new Menu("Routing Sheet",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // Last bullet of this 6.5 variant.
                    lstMenus.Add(new Menu("Miscellaneous ...",
                        null, null, null, null, Menu.Type.bulletPoint));
                }
                else
                {
                    // The 6.5 variant used when grouping synchronisation is on; it starts directly
                    // with the shared bullets.
                    lstMenus.Add(new Menu("New features-Rensatix7.0_v6.5.pdf",
                        "https://drive.google.com/file/d/1_6y7VTopps8zmaRNUE9vAJYer8DXH-2C/view?usp=sharing", null, new DateTime(2020, 9, 21), "7.6.5", Menu.Type.sousMenu));

                    // First of five bullets in this variant.
                    lstMenus.Add(new Menu("Budget Cost Quotation",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this 6.5 variant.
                    lstMenus.Add(new Menu("Employee & Hourly rate",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this 6.5 variant.
                    lstMenus.Add(new Menu("Processing of installation / delivery slips",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this 6.5 variant.
                    lstMenus.Add(new Menu("Routing Sheet",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // Last bullet of this 6.5 variant.
                    lstMenus.Add(new Menu("Miscellaneous ...",
                        null, null, null, null, Menu.Type.bulletPoint));
                }

                //--------------------------------------

                lstMenus.Add(new Menu("New features -RensatixMobile7.0_v2.0.pdf",
                    "https://drive.google.com/file/d/11hR0rWG56hS4XQWZWa57FgjRN-s9eu9w/view?usp=sharing", null, new DateTime(2020, 8, 17), "2.0", Menu.Type.sousMenu));

                //--------------------------------------

                lstMenus.Add(new Menu("New Features-Rensatix7.0_v5.3.pdf",
                    "https://drive.google.com/file/d/1fJD6IQgY4BL7iGYlzB7r0YfCpTxkMF9r/view?usp=sharing", null, new DateTime(2020, 8, 17), "7.5.3", Menu.Type.sousMenu));

                // The mobile 2.0 release line just above has no bullets of its own, so this row
                // and the four after it belong to the 7.5.3 line added right before them.
                lstMenus.Add(new Menu("Revamped inventory report",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.5.3 group.
                lstMenus.Add(new Menu("Liquidation price, Number of box / pallet and Sold in one lot of",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.5.3 group.
                lstMenus.Add(new Menu("Reception : Receive everything",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.5.3 group.
                lstMenus.Add(new Menu("Reverse the invoice and then copy it to the customer's account of your choice",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the 7.5.3 group.
                lstMenus.Add(new Menu("Miscellaneous ...",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("CRM Rensatix 7.0",
                    null, null, new DateTime(2020, 2, 12), "7.2.17", Menu.Type.sousMenu));

                // Bullets can carry links too. These two under the CRM line have one, so they show
                // the PDF icon, render underlined in HotTrack blue and open their target when
                // clicked. The CRM line itself has neither link nor image, so it shows no icon and
                // does nothing when clicked.
                lstMenus.Add(new Menu("Watch the promotional video",
                    "https://drive.google.com/file/d/1Rxum6AF1iFUom-GtNrUMzvJcYswDnl1a/view?usp=sharing", null, null, null, Menu.Type.bulletPoint));

                // Second linked bullet. The icon comes from the link alone, so it is the PDF icon
                // whatever the target is.
                lstMenus.Add(new Menu("Consult the official release",
                    "https://drive.google.com/file/d/1TUtK6Y87N-N7jp2e-MU1Ol5HahJ5Vrpe/view?usp=sharing", null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New Features-Rensatix7.0_v2.17.pdf",
                    "https://drive.google.com/file/d/1q_bAtMKSRyYfteKbOiLJCVZXi7qrNlPi/view?usp=sharing", null, new DateTime(2020, 2, 12), "7.2.17", Menu.Type.sousMenu));

                // First of six bullets for the 7.2.17 release. This release shares its version
                // with the CRM line just above, so two consecutive lines show 7.2.17.
                lstMenus.Add(new Menu("Removal of the report tab",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.2.17 group.
                lstMenus.Add(new Menu("Sales module controlled by division",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.2.17 group.
                lstMenus.Add(new Menu("Quotation grid design tool",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.2.17 group.
                lstMenus.Add(new Menu("Consult the schedules of your other companies",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.2.17 group.
                lstMenus.Add(new Menu("Printing of the terms of sale on the back",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the 7.2.17 group.
                lstMenus.Add(new Menu("Miscellaneous ...",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New Features-Rensatix7.0_v1.7.pdf",
                    "https://drive.google.com/file/d/1H9NkjyT7GklgFEbFs0GBcLsjmLKcKgGM/view?usp=sharing", null, new DateTime(2019, 9, 26), "7.1.7", Menu.Type.sousMenu));

                // First of seven bullets for the 7.1.7 release. The French branch's matching group
                // has eight.
                lstMenus.Add(new Menu("Important information about future Rensatix updates",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.7 group.
                lstMenus.Add(new Menu("New email application - Thunderbird",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.7 group.
                lstMenus.Add(new Menu("Online store",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.7 group.
                lstMenus.Add(new Menu("New Parameters - Sales Module",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.7 group.
                lstMenus.Add(new Menu("New Parameters - Supplier module",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.7 group.
                lstMenus.Add(new Menu("New Parameters - Reports & Sends Account Statements by Email",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the English 7.1.7 group.
                lstMenus.Add(new Menu("New Parameters - Accounting module",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features -Rensatix7.0_v1.6.pdf",
                    "https://drive.google.com/file/d/1kpLoupantnjv79QlGw61XVFma7UVe1Ct/view?usp=sharing", null, new DateTime(2019, 6, 26), "7.1.6", Menu.Type.sousMenu));

                // In English the 7.1.6 section is unconditional. The French branch instead chooses
                // between two variants using utiliserRegroupement.
                lstMenus.Add(new Menu("Balance Sheet & Income Statement - Grouping",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.6 group.
                lstMenus.Add(new Menu("Exclude from Payable and Cost Locked in Transaction",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.6 group.
                lstMenus.Add(new Menu("Customer & Supplier Contact",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.6 group.
                lstMenus.Add(new Menu("Print Batch Checks",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.6 group.
                lstMenus.Add(new Menu("Supplier Payments Search",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.6 group.
                lstMenus.Add(new Menu("Customer & Supplier Payment",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.6 group.
                lstMenus.Add(new Menu("Supplier Invoice",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.6 group.
                lstMenus.Add(new Menu("Customer Entries, Supplier Invoice, Supplier Credit, Supplier Entries",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.6 group.
                lstMenus.Add(new Menu("Notification Merchandise Return to Process",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.6 group.
                lstMenus.Add(new Menu("Customer Accounts Aging",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.6 group.
                lstMenus.Add(new Menu("List of Customers Report",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.6 group.
                lstMenus.Add(new Menu("Supplier Statement Report",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the 7.1.6 group.
                lstMenus.Add(new Menu("Customer Account Statement",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("New features -Rensatix7.0_v1.5.pdf",
                    "https://drive.google.com/file/d/1jNINCme8f0yjPBDVK81qGETuPmjx12gn/view?usp=sharing", null, new DateTime(2019, 4, 25), "7.1.5", Menu.Type.sousMenu));

                // The English 7.1.5 section is also unconditional, unlike its French counterpart.
                lstMenus.Add(new Menu("Shipping Dashboard",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.5 group.
                lstMenus.Add(new Menu("Lock the Price",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.5 group.
                lstMenus.Add(new Menu("General Ledger Transfer",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.5 group.
                lstMenus.Add(new Menu("Bank Reconciliation",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.5 group.
                lstMenus.Add(new Menu("Trial Balance",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.5 group.
                lstMenus.Add(new Menu("Account Statement & Payement Notice sent by Email",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The same text also appears under 7.1.6; nothing removes repeats across releases.
                lstMenus.Add(new Menu("Supplier Invoice",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.5 group.
                lstMenus.Add(new Menu("Direct Deposit to Supplier",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes around the report name are shown as plain quote marks.
                lstMenus.Add(new Menu("New Supplier Report \"Discounts Allowed\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes around the report name are shown as plain quote marks.
                lstMenus.Add(new Menu("New Financial Report \"General Ledger\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.5 group.
                lstMenus.Add(new Menu("Account Statement (customer)",
                       null, null, null, null, Menu.Type.bulletPoint));

                // Last English entry. The English list stops at 7.1.5, while the French branch
                // goes on to earlier releases, so the French grid has more rows.
                lstMenus.Add(new Menu("Customer Statement group by Transaction",
                   null, null, null, null, Menu.Type.bulletPoint));

                #endregion
            }
            else
            {
                #region français

                // French header entry, with the same icon, font and height as the English one.
                // Only the text differs.
                lstMenus.Add(new Menu("NOUVEAUTÉS",
                    null, Properties.Resources.newspaper, null, null, Menu.Type.menu));

                //--------------------------------------

                lstMenus.Add(new Menu("Lancement officiel de Rensatix 8.0",
                    null, null, new DateTime(2026, 11, 16), "7.300", Menu.Type.sousMenu));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v297.pdf",
                    "https://drive.google.com/file/d/1LwX7DryynBzs2ydQraWGNIpQybx9j13S/view?usp=sharing", null, new DateTime(2026, 06, 29), "7.297", Menu.Type.sousMenu));

                // First of three bullets under the French 7.297 line. Its link is a different
                // string from the English one, chosen by branch rather than by any flag.
                lstMenus.Add(new Menu("Impression personnalisée des transactions",
                   null, null, null, null, Menu.Type.bulletPoint));

                // The double space inside the text is drawn as typed.
                lstMenus.Add(new Menu("Gestion automatique des frais de surcharge  sur les transactions",
                null, null, null, null, Menu.Type.bulletPoint));

                // Last of the three French 7.297 bullets.
                lstMenus.Add(new Menu("Impression de la feuille de ramassage revampée et ajout du poid",
                null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v291.pdf",
                    "https://drive.google.com/file/d/1ENXAxGms_remSpXjcMKUZpJGKIDXgstA/view?usp=sharing", null, new DateTime(2025, 11, 25), "7.291", Menu.Type.sousMenu));

                // First of eight bullets for the French 7.291 release, matching the English
                // group's count.
                lstMenus.Add(new Menu("Gestion de projets:  Possibilité de paramétrer des notifications de rappel automatiques sur des tâches et observations non complétées",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A long bullet that is cut off at the Menu column's edge because rows do not
                // wrap.
                lstMenus.Add(new Menu("Plusieurs changements et améliorations importants ont été effectués dans la gestion de projet. Veuillez consulter le document de nouveautés pour prendre connaissances des améliorations apportées",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.291 group.
                lstMenus.Add(new Menu("Catalogue de produits: Vous avez désormais accès au catalogue de produits, ainsi qu'à la synchronisation de commandes chez le fournisseur IP CÉRAMIQUE",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.291 group.
                lstMenus.Add(new Menu("Tableau de gestion de produits: Possibilité de mettre à jour des propriétés d'un produit à partir d'un gabarit Excel",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.291 group.
                lstMenus.Add(new Menu("Tableau de gestion de produits: Possibilité de faire des modifications de prix en pourcentage",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.291 group.
                lstMenus.Add(new Menu("Possibilité de configurer des utilisateurs avec des licences sous-traitants",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.291 group.
                lstMenus.Add(new Menu("De nouveaux paramètres et permission usagers ont été ajoutés vous permettant une meilleure gestion des poinçons",
                  null, null, null, null, Menu.Type.bulletPoint));

                // Closing pointer bullet without a link; the document opens from the release line
                // above.
                lstMenus.Add(new Menu("*** Consulter le document de nouveautés pour toutes les nouveautés ***",
                   null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Correction && Optimisation",
                    null, null, new DateTime(2025, 08, 18), "7.285", Menu.Type.sousMenu));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v283.pdf",
                    "https://drive.google.com/file/d/1bCYLZs0c8xPg5f0ZKYyasJ9-X1kU7tfe/view?usp=sharing", null, new DateTime(2025, 08, 11), "7.283", Menu.Type.sousMenu));

                // The French guillemets are ordinary characters and display as typed.
                lstMenus.Add(new Menu("La gestion des installations sera désormais appelé « Octroie des heures / Sous-traitance ». Des modifications ont été apportées afin de faciliter l'octroie des heures et des quantités à vos employés / sous-traitants",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the French 7.283 group.
                lstMenus.Add(new Menu("Il sera désormais possible dans le POS de sélectionner les produits désirés dans le panier pour y appliquer un escompte",
                   null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v276.pdf",
                    "https://drive.google.com/file/d/1EsTTd6YulEtWuLQlwPYoTjk0Q8fptZ-r/view?usp=sharing", null, new DateTime(2025, 06, 23), "7.276", Menu.Type.sousMenu));

                // First of fourteen bullets for the French 7.276 release.
                lstMenus.Add(new Menu("Nouvel horaire plus moderne vous offrant plus de fonctionnalités",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.276 group.
                lstMenus.Add(new Menu("Possibilité d'optimiser des feuilles de routes existantes et générer de nouvelles feuilles de routes automatiquement dans le nouvel horaire",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.276 group.
                lstMenus.Add(new Menu("Tableau de bord des transactions offrant une vue différente pour assurer le suivis de vos transactions",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.276 group.
                lstMenus.Add(new Menu("Possibilité de faire des requêtes de demandes de service à vos sous-traitants",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.276 group.
                lstMenus.Add(new Menu("Tableau de gestion des produits (web) permettant une gestion en batch de vos prix et promotions",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.276 group.
                lstMenus.Add(new Menu("Ajout d'une nouvelle fonction « Commander tout » dans le bon de commande fournisseur",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The doubled space in the text is drawn as typed.
                lstMenus.Add(new Menu("Possibilité  de configurer des ententes de prix fournisseur personnalisées par produit qui tient compte d'un nouveau champ « PDSF »",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.276 group.
                lstMenus.Add(new Menu("Gestion de la retenue contractuelle dans les recevables et payables",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.276 group.
                lstMenus.Add(new Menu("Possibilité d'ajouter des dépenses aux transactions",
                   null, null, null, null, Menu.Type.bulletPoint));

                // As in English, the distributor qualifier is only text; the row is always shown.
                lstMenus.Add(new Menu("Pour distributeur seulement: Possibilité de changer la bannière d'un client avec une date d'entrée en vigueur",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.276 group.
                lstMenus.Add(new Menu("Modification à la méthode pour configurer les ententes de prix client",
                 null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.276 group.
                lstMenus.Add(new Menu("Le NIP sera désormais utilisé par défaut pour autoriser diverses actions à travers le système",
                null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.276 group.
                lstMenus.Add(new Menu("Le outlook intégré à Windows 10 et 11 peut désormais être configuré pour l'envoi par courriel",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Closing pointer bullet of the French 7.276 group.
                lstMenus.Add(new Menu("*** Veuillez consulter le document des nouveautés pour plus de nouveautés et de détails ***",
                  null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v273.pdf",
                    "https://drive.google.com/file/d/1zYkUJB-zDHBSzCJWQpm4Ft4nrC0ELycI/view?usp=sharing", null, new DateTime(2025, 01, 07), "7.273", Menu.Type.sousMenu));

                // First of fourteen bullets for the French 7.273 release.
                lstMenus.Add(new Menu("Nouveau partenariat avec Monark Solutions offrant la prise de paiement intégrée à Rensatix",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.273 group.
                lstMenus.Add(new Menu("Le catalogue de produits fournisseur est désormais accessible pour tous",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.273 group.
                lstMenus.Add(new Menu("Consulter le catalogue de produits de 2 nouveaux fournisseurs: Les planchers Québois et Céramique Etna",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.273 group.
                lstMenus.Add(new Menu("La gestion de projet a été revampée (application web seulement)",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.273 group.
                lstMenus.Add(new Menu("Poinçon: nouvelle fonctionnalité web permettant à vos utilisateurs de pointer leur arrivée, départ ainsi que leurs pauses",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.273 group.
                lstMenus.Add(new Menu("Feuille de temps: Nouvelle fonctionnalité web seulement permettant de suivre et consigner les heures précises de vos employés",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.273 group.
                lstMenus.Add(new Menu("Nouveau rapport « Travaux en cours » accessible à partir du menu «Comptabilité», bouton « Rapport de gestion »",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.273 group.
                lstMenus.Add(new Menu("Maintenant possible de produire les T5018 en format Xml téléversable sur le portail web de l'ARC",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.273 group.
                lstMenus.Add(new Menu("Rapports client: Possible de filtrer ou grouper par projet l'âge des comptes client ainsi que l'état de compte",
                 null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.273 group.
                lstMenus.Add(new Menu("Rapports client: Possible de filtrer par projet les rapports Liste des factures, Liste des paiements et Relevé client",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.273 group.
                lstMenus.Add(new Menu("Pour les distributeurs seulement, il est maintenant possible de trier et filtrer la Liste des clients par Bannière / Région",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.273 group.
                lstMenus.Add(new Menu("Rapport mouvement inventaire: Les colonnes Produit, Stock, Description produit et Commentaire ont été ajoutés à l’impression du rapport de mouvement de l’inventaire",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.273 group.
                lstMenus.Add(new Menu("Vous pouvez désormais consulter et traiter vos notifications, rappels et activités directement dans l’application web.",
                  null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the French 7.273 group.
                lstMenus.Add(new Menu("Ajout d’un nouveau paramètre qui détermine les données à synchroniser dans le champ “SKU” de la fiche produit Shopify",
                 null, null, null, null, Menu.Type.bulletPoint));


                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v271.pdf",
                   "https://drive.google.com/file/d/1HXrefY28ZyTVUBB4EknQ8qwuR0nDsAdz/view?usp=sharing", null, new DateTime(2024, 09, 04), "7.271", Menu.Type.sousMenu));

                // First of four bullets for the French 7.271 release.
                lstMenus.Add(new Menu("Configuration des ententes de référencement et ristourne",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.271 group.
                lstMenus.Add(new Menu("Associer un référent à une transaction",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.271 group.
                lstMenus.Add(new Menu("Fiche employé accessible à partir du menu « Paramètres »",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Last of the four French 7.271 bullets.
                lstMenus.Add(new Menu("Filtrer la liste des transactions par succursale",
                  null, null, null, null, Menu.Type.bulletPoint));


                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v270.pdf",
                   "https://drive.google.com/file/d/1jioiwTJ-N0E0XIOj-A3f5Jfk8r_pf-2m/view?usp=drive_link", null, new DateTime(2024, 06, 24), "7.270", Menu.Type.sousMenu));

                // First of eight bullets for the French 7.270 release.
                lstMenus.Add(new Menu("Horaire hebdommadaire, affichage des absences des installateurs et journées bloquées",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.270 group.
                lstMenus.Add(new Menu("Horaire de la transaction, ajout de l'horaire des transactions associées",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.270 group.
                lstMenus.Add(new Menu("Retour d'échantillon, sélection de la succursale du remboursement (multi succursale)",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.270 group.
                lstMenus.Add(new Menu("Annuler un retour de marchandise sans créditer le dossier",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.270 group.
                lstMenus.Add(new Menu("Application web, ajout de la fiche client / CRM",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.270 group.
                lstMenus.Add(new Menu("Ajout de nouveaux champs de tri pour les produits. Emplacement sur le plancher, Type de vente, Pays d'origine, Fabricant et Importateur",
                null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.270 group.
                lstMenus.Add(new Menu("Bon de commande fournisseur à 0 $",
                 null, null, null, null, Menu.Type.bulletPoint));

                // Last of the eight French 7.270 bullets.
                lstMenus.Add(new Menu("Courriel des envoies automatiques, gestion de l'authentification moderne pour les comptes Office365",
               null, null, null, null, Menu.Type.bulletPoint));


                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v269.pdf",
                   "https://drive.google.com/file/d/1oUNhEBXBwn7Rnq4wzuTSR86e5AGRB6Y_/view?usp=sharing", null, new DateTime(2024, 04, 1), "7.269", Menu.Type.sousMenu));

                // First of two bullets for the French 7.269 release.
                lstMenus.Add(new Menu("Nouveau champ obligatoire « Type employé » dans la fiche usager",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Second and last French 7.269 bullet.
                lstMenus.Add(new Menu("Maintenant possible de préparer et réceptionner les bons de transfert et bons préparation dans l'application web",
                   null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Mise à jour",
                    null, Properties.Resources.update, new DateTime(2024, 03, 06), "7.268", Menu.Type.sousMenu));

                // The only bullet under the French 7.268 update line, which shows the update icon
                // instead of a PDF link.
                lstMenus.Add(new Menu("Optimisation & Correction de bugs",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v267.pdf",
                    "https://drive.google.com/file/d/1IEakOOxdIavAT5qtTnWpxYwDrvCg9May/view?usp=sharing", null, new DateTime(2024, 03, 04), "7.267", Menu.Type.sousMenu));

                // First of eleven bullets for the French 7.267 release.
                lstMenus.Add(new Menu("Redirection des notifications d'une transaction",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.267 group.
                lstMenus.Add(new Menu("Horaire filtré par type d'installateur",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.267 group.
                lstMenus.Add(new Menu("Mouvement d'inventaire par usager",
                null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Ajout de la colonne \"Quantité vendue\" pour le rapport \"Liste de l'inventaire\"",
                null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Rapport des ventes, ajout du filtre \"Type de client\" et de propriétés de tri",
                null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Onglet \"Dépôt direct\" de la fiche fournisseur maintenant bloqué",
                null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Rapport des commissions, ajout d’une case \"Inclure les frais de transport / livraison\"",
                null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.267 group.
                lstMenus.Add(new Menu("Rapports client et fournisseur filtrés par succursale",
                null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.267 group.
                lstMenus.Add(new Menu("Changement à l'âge des comptes client trié par vendeur",
                null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Nouveau rapport \"Contacts et courriels\"",
                null, null, null, null, Menu.Type.bulletPoint));

                // Closing pointer of the French 7.267 group.
                lstMenus.Add(new Menu("Tous les détails dans le document de nouveautés",
               null, null, null, null, Menu.Type.bulletPoint));


                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v266.pdf",
                    "https://drive.google.com/file/d/1tiHosa_N7ex0kFNYuM1Q13tro-N8SASD/view?usp=sharing", null, new DateTime(2023, 12, 20), "7.266", Menu.Type.sousMenu));

                // First of four bullets for the French 7.266 release.
                lstMenus.Add(new Menu("Configuration des localisations salle de montre (showroom) pour les bons de préparation",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.266 group.
                lstMenus.Add(new Menu("Nouveau mode d'expéditon « LIVRAISON HOLD ON DOCK TRANSPORTEUR » dans le bon de commande",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.266 group.
                lstMenus.Add(new Menu("Filtrer par la catégorie dans le catalogue de produits fournisseur",
                null, null, null, null, Menu.Type.bulletPoint));

                // Last of the four French 7.266 bullets.
                lstMenus.Add(new Menu("Importer les produits du catalogue fournisseur à partir de la création des codes et l'entrée des données",
                null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v265.pdf",
                   "https://drive.google.com/file/d/1piRn2Qs6rzaXtVIt5liT6JwZIG-LCdM-/view?usp=sharing", null, new DateTime(2023, 11, 27), "7.265", Menu.Type.sousMenu));

                // First of fifteen bullets for the French 7.265 release.
                lstMenus.Add(new Menu("Bon de préparation revampé",
                     null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Création des bons de préparation dans l'application web",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Création de cueillette immédiate remise et préparée par l’entrepôt directement dans le bon de vente",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Configuration des localisations overstock et prioritaire pour les bons de préparation",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Gestion des entrepôts",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Configuration de l'envoi courriel de suivis des commandes Shopify",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Mise à jour journalière des prix et promotions dans Shopify",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Mode d'expédition obligatoire dans le bon de commande",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Commentaire d'expédition sur le bon de commande",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Configuration des produits non taxable dans la fiche produit",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Configuration des codes fournisseur pour le même produit",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Configuration des coûts et prix d'entente fournisseur pour un produit",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Transfert inter succursale sur des produits réservés",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.265 group.
                lstMenus.Add(new Menu("Comptabiliser une inscription comptable dans la succursale désirée (multi-succursales seulement)",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the fifteen French 7.265 bullets.
                lstMenus.Add(new Menu("Renversement des paiements fournisseur et client",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v261.pdf",
                    "https://drive.google.com/file/d/1rzvyl059IwUPMG3aMqcbDX7YvMibELsF/view?usp=sharing", null, new DateTime(2023, 11, 8), "7.261", Menu.Type.sousMenu));

                // As in English, this text opens both the 7.261 and the 7.260 groups.
                lstMenus.Add(new Menu("Vous pouvez configurer dès maintenant le fournisseur PROSOL afin de consulter son catalogue de produits et synchroniser vos bons de commande dans leur système.",
                     null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.261 group.
                lstMenus.Add(new Menu("Ajustements mineurs du calcul du crédit disponible",
                     null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Ajustements mineurs de la vérification \"Paiement en retard\"",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Last of the four French 7.261 bullets.
                lstMenus.Add(new Menu("Maintenant possible de configurer un délai supplémentaire à la vérification \"Paiement en retard\"",
                   null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v260.pdf",
                    "https://drive.google.com/file/d/1w3doExgH7YqHhTtIpM9coYvPZbkf8toW/view?usp=sharing", null, new DateTime(2023, 10, 16), "7.260", Menu.Type.sousMenu));

                // First of ten bullets for the French 7.260 release.
                lstMenus.Add(new Menu("Vous pouvez configurer dès maintenant le fournisseur PROSOL afin de consulter son catalogue de produits et synchroniser vos bons de commande dans leur système.",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.260 group.
                lstMenus.Add(new Menu("L'autorisation de crédit a été améliorée pour permettre plus de flexibilité et de contrôle du crédit accordé",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A two-sentence bullet drawn on a single line.
                lstMenus.Add(new Menu("Rapport des ventes, maintenant possible de grouper et filtrer par format et province. Dorénavant, la colonne \"Quantité vendue\" s'affiche en tout temps lorsque demandé.",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.260 group.
                lstMenus.Add(new Menu("Le visuel de la fenêtre d'autorisation de crédit a été amélioré",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.260 group.
                lstMenus.Add(new Menu("Les notes client qui s'affichent à la facturation maintenant s'affichent aussi lors de la prise d'un paiement",
                   null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Ajout de la fenêtre \"Paiement\" dans l'interface comptoir / caisse",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.260 group.
                lstMenus.Add(new Menu("Maintenant possible de modifier un bon de vente lié à une vente Shopify",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.260 group.
                lstMenus.Add(new Menu("Maintenant possible de modifier la catégorie d'un produit à même la fiche produit",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes around both report names are shown as plain quote marks.
                lstMenus.Add(new Menu("Rapport \"Écart dû à la prise d'inventaire\" et \"Prise de l'inventaire\", maintenant possible de trier et ou grouper le rapport",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Last of the ten French 7.260 bullets.
                lstMenus.Add(new Menu("Maintenant possible de filtrer par fournisseur lors de la synchronisation de vos produits dans votre boutique en ligne",
                    null, null, null, null, Menu.Type.bulletPoint));



                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v259.pdf",
                    "https://drive.google.com/file/d/1CLkPzEOyrbuKjNuQPhjjOCuXgWEkkun-/view?usp=sharing", null, new DateTime(2023, 8, 30), "7.259", Menu.Type.sousMenu));

                // First of five bullets for the French 7.259 release.
                lstMenus.Add(new Menu("Bénéficier dès maintenant de la consultation du catalogue de produits et de la synchronisation de vos bons de commandes des fournisseurs suivants: Tapis Beaver, Pavigrès, Cerodem et Prosol (À venir prochainement).",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.259 group.
                lstMenus.Add(new Menu("Nouvelle option pour le coût des produits importé dans les bons de vente et factures directe (prendre le dernier coût payé)",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Dans la fenêtre \"Liste des transactions\", ajout de la colonne \"Total payé\" au tableau des transactions et l'impression de la liste des transactions a été retouchée",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.259 group.
                lstMenus.Add(new Menu("À l'impression du bon de commande fournisseur, affichage du nombre de boîtes et d'unités commandés pour chaque produits où cela s'applique (ex : vendu à la boîte)",
                   null, null, null, null, Menu.Type.bulletPoint));

                // Last of the five French 7.259 bullets.
                lstMenus.Add(new Menu("Fiche produit: nouveau champ pour gérer le contrôle de la quantié vendue « Se vend en multiple de »",
                  null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v256.pdf",
                    Entites.Singleton.GetInstance.GetModuleDistributeurActif ? "https://drive.google.com/file/d/1FuKaVojVPz-wgGEqtAEk4WAvE--C0g16/view?usp=sharing" : "https://drive.google.com/file/d/1gnCGycmhUcKra399xqBlTGY4AipLpVLa/view?usp=sharing", null, new DateTime(2023, 7, 10), "7.256", Menu.Type.sousMenu));

                // The French branch has no entries for the 7.258 and 7.257 updates, so the 7.256
                // line follows 7.259 directly. Its six shared bullets are also ordered differently
                // from the English ones.
                lstMenus.Add(new Menu("Rapport Bons de préparation émis, préparés et partiellement expédiés, maintenant possible de le générer selon la date désirée",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.256 group.
                lstMenus.Add(new Menu("Rapport Évaluation de l'inventaire, ajout de la valeur en inventaire des produits non expédiés",
                    null, null, null, null, Menu.Type.bulletPoint));

                // This bullet is third here but first in the English group; each branch keeps its
                // own order.
                lstMenus.Add(new Menu("Comptabiliser une facture d’achat de marchandise ou d’installation dans les comptes d'achat associés aux catégories de produit",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.256 group.
                lstMenus.Add(new Menu("Début de la phase test du catalogue de produits et synchronisation des commandes aux fournisseurs",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.256 group.
                lstMenus.Add(new Menu("Outil de gestion des commandes fournisseur en cours",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last shared bullet of the French 7.256 group.
                lstMenus.Add(new Menu("Modifier la quantité après avoir commandé, ajout de la fonction \"Diminuer la quantité vendue\"",
                  null, null, null, null, Menu.Type.bulletPoint));

                // Distributor-only bullets, placed so they stay under the French 7.256 line; the
                // group grows from six to nine rows when the flag is true.
                if (Entites.Singleton.GetInstance.GetModuleDistributeurActif == true)
                {
                    // Added only when the distributor module flag is true.
                    lstMenus.Add(new Menu("Statut Avisera, backorder et date d’expédition par produit dans la transaction",
                   null, null, null, null, Menu.Type.bulletPoint));

                    // Added only when the distributor module flag is true.
                    lstMenus.Add(new Menu("Confirmer la commande du client dans la transaction",
                    null, null, null, null, Menu.Type.bulletPoint));

                    // Last conditional bullet of the French 7.256 group.
                    lstMenus.Add(new Menu("Nouvel outil « Commandes reçues des clients » pour traiter les bons de vente en cours",
                        null, null, null, null, Menu.Type.bulletPoint));
                }


                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v255.pdf",
                    "https://drive.google.com/file/d/1OhAQoYDvn3YfokCjuz-ScD73g8grBs7B/view?usp=share_link", null, new DateTime(2023, 5, 15), "7.255", Menu.Type.sousMenu));

                // First of eight bullets for the French 7.255 release.
                lstMenus.Add(new Menu("Nouvelle fonctionnalité : Modifié après avoir commandé",
                 null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.255 group.
                lstMenus.Add(new Menu("Enregistrer une date lors du remboursement d'un retour d'échantillon",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Ajout du champ \"Client de la transaction\" à l'impression de la transaction",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Ajout du champ \"Bon de préparation\" dans l'info bulle de l'horaire hebdomadaire",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.255 group.
                lstMenus.Add(new Menu("Possible de séparer certaines fenêtres de l’application principale afin de permettre de les déplacer sur un deuxième écran (fenêtre flottante)",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.255 group.
                lstMenus.Add(new Menu("Tableau de bord - CRM: Visualiser vos chiffres de ventes selon la collection, le style et le format des produits",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.255 group.
                lstMenus.Add(new Menu("Générer des numéros de stock à partir de la prise d'inventaire",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the eight French 7.255 bullets.
                lstMenus.Add(new Menu("Tableau de bord des expéditions 100% web",
                  null, null, null, null, Menu.Type.bulletPoint));



                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v254.pdf",
                   "https://drive.google.com/file/d/1AVLOXdTENx2mFDaCglMSxyr63TY__Wen/view?usp=share_link", null, new DateTime(2023, 3, 21), "7.254", Menu.Type.sousMenu));

                // The sentence continues on the next bullet, because rows do not wrap.
                lstMenus.Add(new Menu("Maintenant possible d'imprimer le nom, le logo et les coordonnées des divisions sur les différentes entêtes de document Rensatix",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Continuation row of the previous bullet, shown with its own dot prefix.
                lstMenus.Add(new Menu("(soumission, bon de vente, facture, bon de commande, bon de préparation et plus)",
                   null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Mise à jour",
                    null, Properties.Resources.update, new DateTime(2023, 2, 23), "7.253", Menu.Type.sousMenu));

                // First of two bullets under the French 7.253 update line.
                lstMenus.Add(new Menu("Optimisation & Correction de bugs",
                  null, null, null, null, Menu.Type.bulletPoint));

                // Second French 7.253 bullet.
                lstMenus.Add(new Menu("Maintenant possible d'ajouter une photo à partir du traitement des bons de préparation web (tableau de bord des expéditions)",
                  null, null, null, null, Menu.Type.bulletPoint));


                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v252.pdf",
                    Entites.Singleton.GetInstance.GetModuleDistributeurActif ? "https://drive.google.com/file/d/1KI_mN4dLkaT55VtgQzZ_fRbhhR1ihW3S/view?usp=share_link" : "https://drive.google.com/file/d/1DmGqaInfYVM247Y_87Qd5aNhrC4-Q9Ou/view?usp=share_link", null, new DateTime(2023, 2, 14), "7.252", Menu.Type.sousMenu));


                // First shared bullet of the French 7.252 group, whose release line picks its link
                // from the distributor flag.
                lstMenus.Add(new Menu("Relocaliser la quantité retournée directement de la fenêtre \"Retour de marchandise à l'entrepôt\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.252 group.
                lstMenus.Add(new Menu("Ajout du nombre de boîte et morceau à l'impression d'une transaction client",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.252 group.
                lstMenus.Add(new Menu("Envoie par courriel des bons de préparation",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.252 group.
                lstMenus.Add(new Menu("Gestion multi-succursales des retours de marchandise",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Rapport \"Prise de l'inventaire\", ajout de la colonne \"Lot de teinture\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                if (Entites.Singleton.GetInstance.GetModuleDistributeurActif == true)
                {
                    // Like the English block, these distributor-only rows end up at the bottom of
                    // the 7.252 group, because they are added before the next release line.
                    lstMenus.Add(new Menu("Nouvelle fonctionnalité, bon de retour client",
                   null, null, null, null, Menu.Type.bulletPoint));

                    // Second distributor-only bullet of this block.
                    lstMenus.Add(new Menu("Rapport des ventes, maintenant possible d'exclure les frais de transport du rapport",
                   null, null, null, null, Menu.Type.bulletPoint));
                }

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v250.pdf",
                    "https://drive.google.com/file/d/14sG8-3fsFHZyK-cFEK6F-LRYLNNy4b4Q/view?usp=share_link", null, new DateTime(2023, 1, 12), "7.250", Menu.Type.sousMenu));

                // First of five bullets for the French 7.250 release.
                lstMenus.Add(new Menu("Changement de stock à partir du tableau de bord des expéditions",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.250 group.
                lstMenus.Add(new Menu("Adresse d'expédition client",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.250 group.
                lstMenus.Add(new Menu("Affichage du poid total sur les bons de préparation et le tableau de bord des expéditions",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.250 group.
                lstMenus.Add(new Menu("Application de messagerie par poste & Optimisation de la configuration de l'application de messagerie",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Closing pointer of the French 7.250 group.
                lstMenus.Add(new Menu("Pour plus de nouveautés consulter le document à cet effet ...",
                   null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Mise à jour",
                    null, Properties.Resources.update, new DateTime(2022, 12, 18), "7.249", Menu.Type.sousMenu));

                // First bullet under the French 7.249 update line.
                lstMenus.Add(new Menu("Correction de bugs",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Second bullet under the French 7.249 update line.
                lstMenus.Add(new Menu("Optimisation",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Single-line conditional Add: a third 7.249 bullet only with the distributor flag
                // on.
                if (Entites.Singleton.GetInstance.GetModuleDistributeurActif == true) lstMenus.Add(new Menu("Possible de vendre aux morceaux même si le produit est coché \"Se vend à la boîte\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Mise à jour",
                    null, Properties.Resources.update, new DateTime(2022, 12, 02), "7.248", Menu.Type.sousMenu));

                // First of seven bullets for the French 7.248 update line.
                lstMenus.Add(new Menu("Tableau de bord des expéditions, modification de la disposition des différents contrôles de la fenêtre",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Tableau de bord des expéditions, ajout de la colonne \"Commande client\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Tableau de bord des expéditions, possible de filtrer par la commande client (à partir du champ \"mots clé\")",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Tableau de bord des expéditions, ajout du bouton \"Afficher les bons de préparation à préparer\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Tableau de bord des expéditions, ajout du bouton \"Afficher les bons de préparation prêt à partir\"",
                    null, null, null, null, Menu.Type.bulletPoint));

                // The escaped quotes are shown as plain quote marks.
                lstMenus.Add(new Menu("Pour les bons de préparation de type \"Livraison\", il n'est plus nécessaire de sélectionner un fournisseur de service",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the seven French 7.248 bullets.
                lstMenus.Add(new Menu("Tableau principal des transactions, ajout de la colonne \"Commande client\"",
                    null, null, null, null, Menu.Type.bulletPoint));


                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v247.pdf",
                    "https://drive.google.com/file/d/1Q5let43hicFHffNYpAShwjvyAYDSxZdg/view?usp=share_link", null, new DateTime(2022, 11, 23), "7.247", Menu.Type.sousMenu));

                // First of three bullets for the French 7.247 release.
                lstMenus.Add(new Menu("Fiche produit, ajout du champ « Épaisseur »",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.247 group.
                lstMenus.Add(new Menu("Importation de produit, ajout des champs « Poid » et « Épaisseur » au gabarit Excel d'importation",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the three French 7.247 bullets.
                lstMenus.Add(new Menu("Tableau de bord des expéditions, possibilité de modifier la localisation choisi par le vendeur lors de la préparation / expédition des bons de préparation",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Mise à jour",
                    null, Properties.Resources.update, new DateTime(2022, 11, 07), "7.245", Menu.Type.sousMenu));

                // The only bullet under the French 7.245 update line.
                lstMenus.Add(new Menu("Correction de bugs et optimisation",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Mise à jour",
                    null, Properties.Resources.update, new DateTime(2022, 10, 01), "7.244", Menu.Type.sousMenu));

                // The only bullet under the French 7.244 update line.
                lstMenus.Add(new Menu("Correction de bugs et optimisation",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v243.pdf",
                    "https://drive.google.com/file/d/1PjGXVfxY34q0twMzh8-plM9kk6faG1Bn/view?usp=sharing", null, new DateTime(2022, 9, 19), "7.243", Menu.Type.sousMenu));

                // First of eight bullets for the French 7.243 release.
                lstMenus.Add(new Menu("Remplacement des formulaires Altex pour ceux de la mise à jour « juillet 2022 Altex »",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.243 group.
                lstMenus.Add(new Menu("Ajout de nouveaux formulaires pour les commandes de store",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.243 group.
                lstMenus.Add(new Menu("Maintenant possible de copier un formulaire de commande de store",
                  null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.243 group.
                lstMenus.Add(new Menu("Boutique en ligne : Synchroniser des options (appelé « Variant » dans Shopify), Étiquettes avec QR Code",
                 null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.243 group.
                lstMenus.Add(new Menu("Paramètre de catégorie : Ne pas inclure les quantités en commande à la vente en ligne",
                null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.243 group.
                lstMenus.Add(new Menu("Paramètre de catégorie : Garder les produits dans le catalogue en ligne",
                null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.243 group.
                lstMenus.Add(new Menu("Créer des commandes en batch à partir du rapport Min/Max",
                null, null, null, null, Menu.Type.bulletPoint));

                // Last of the eight French 7.243 bullets.
                lstMenus.Add(new Menu("Envoi des avis de paiement, état de compte, entente de prix client par courriel: Option d'utiliser le courriel de l'usager comme expéditeur",
                null, null, null, null, Menu.Type.bulletPoint));



                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v241.pdf",
                    "https://drive.google.com/file/d/1P7HIZptxUEE9JB9NciqDybI06kq5pCAW/view?usp=sharing", null, new DateTime(2022, 7, 13), "7.241", Menu.Type.sousMenu));

                // First of five bullets for the French 7.241 release.
                lstMenus.Add(new Menu("Fiche de produit, nouveau champ « Coût + Provision unitaire »",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.241 group.
                lstMenus.Add(new Menu("Escompte promotionnel",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.241 group.
                lstMenus.Add(new Menu("Rapport « Liste de l'inventaire », nouvelles colonnes « Coût + Provision unitaire » et « Coût + Provision total »",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.241 group.
                lstMenus.Add(new Menu("Rapport « Évaluation de l'inventaire », grouper par fournisseur",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the five French 7.241 bullets.
                lstMenus.Add(new Menu("Rapport « Évaluation de l'inventaire », nouveau paramètre « Inclure la provision de transport dans le calcul d'évaluation »",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v239.pdf",
                    "https://drive.google.com/file/d/1OtN4FGzNVLB1EWYdWEtTmsqSXB4ameit/view?usp=sharing", null, new DateTime(2022, 6, 17), "7.239", Menu.Type.sousMenu));

                // First of two bullets for the French 7.239 release.
                lstMenus.Add(new Menu("Modification de la mise en page de la transaction papier et pdf",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Second and last French 7.239 bullet.
                lstMenus.Add(new Menu("Dans une transaction, le vendeur doit maintenant valider le prix de détail pour tous les produits qui ne sont pas en stock",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Mise à jour",
                    null, Properties.Resources.update, new DateTime(2022, 6, 7), "7.238", Menu.Type.sousMenu));

                // The only bullet under the French 7.238 update line.
                lstMenus.Add(new Menu("Correction de bugs & Optimisation",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v235.pdf",
                    "https://drive.google.com/file/d/1OWcepefiUx4VhtTgisaRJ8thN-039-O-/view?usp=sharing", null, new DateTime(2022, 5, 16), "7.235", Menu.Type.sousMenu));

                // First of seven bullets for the French 7.235 release.
                lstMenus.Add(new Menu("Entente de prix client (anciennement rabais client) complètement revampé avec nouvelles fonctionnalités",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.235 group.
                lstMenus.Add(new Menu("Devise par défaut dans la fiche du fournisseur",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.235 group.
                lstMenus.Add(new Menu("Commande fournisseur en devise étrangère",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.235 group.
                lstMenus.Add(new Menu("Nouveau type fournisseur : Transporteur",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.235 group.
                lstMenus.Add(new Menu("Conversion en mètre carré à la commande fournisseur",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.235 group.
                lstMenus.Add(new Menu("Saisie de facture fournisseur en devise étrangère",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the seven French 7.235 bullets.
                lstMenus.Add(new Menu("Saisie de paiement fournisseur en devise étrangère",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Mise à jour",
                    null, Properties.Resources.update, new DateTime(2022, 4, 18), "7.212", Menu.Type.sousMenu));

                // The only bullet under the French 7.212 update line.
                lstMenus.Add(new Menu("Correction de bugs",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v8.42.pdf",
                    "https://drive.google.com/file/d/1-eKqsEQucoaRcaEKEJxby9fRS2lv-d6o/view?usp=sharing", null, new DateTime(2022, 1, 24), "7.8.42", Menu.Type.sousMenu));

                // First of four bullets for the French 7.8.42 release. In this branch the sections
                // that follow are not in the same order as in English; rows appear in the order of
                // these Add calls.
                lstMenus.Add(new Menu("Important - Plusieurs ajouts et améliorations mineurs dans le fonctionnement du CRM",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.8.42 group.
                lstMenus.Add(new Menu("Licences nomade web",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.8.42 group.
                lstMenus.Add(new Menu("Consultation des licences utilisées par l'application en temps réel",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the four French 7.8.42 bullets.
                lstMenus.Add(new Menu("Optimisations & Corrections de bug",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Mise à jour",
                    null, Properties.Resources.update, new DateTime(2021, 8, 15), "7.8.22", Menu.Type.sousMenu));

                // The only bullet of the French update line that shows version 7.8.22 at this
                // position.
                lstMenus.Add(new Menu("Optimisations & Corrections de bug",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Mise à jour",
                    null, Properties.Resources.update, new DateTime(2021, 5, 15), "7.7.12", Menu.Type.sousMenu));

                // The only bullet of the French update line that shows version 7.7.12 at this
                // position.
                lstMenus.Add(new Menu("Optimisations & Corrections de bug",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------
                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v8.35.pdf",
                     "https://drive.google.com/file/d/11nLJPhwiRucecO16dtBiZgF3EnmldhTv/view?usp=sharing", null, new DateTime(2021, 11, 01), "7.8.35", Menu.Type.sousMenu));

                // First of eight bullets for the French 7.8.35 release.
                lstMenus.Add(new Menu("Important - Changement dans la façon dont les stocks sont générés lors du bon de commande fournisseur",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.8.35 group.
                lstMenus.Add(new Menu("Important - Dorénavant, le prix de détail des produits générant des numéros de stock sera identique pour tous les stocks dans un même produit.",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.8.35 group.
                lstMenus.Add(new Menu("Important - Mise à jour automatique",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.8.35 group.
                lstMenus.Add(new Menu("Important - Changement à considérer quant à l'utilisation du NIP usager",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.8.35 group.
                lstMenus.Add(new Menu("Formulaire de commande store",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.8.35 group.
                lstMenus.Add(new Menu("Synchronisation au e-commerce Shopify",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.8.35 group.
                lstMenus.Add(new Menu("Ensemble de produits et inventaire camion",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the eight French 7.8.35 bullets.
                lstMenus.Add(new Menu("Rapport DrataRa",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Mise à jour",
                    null, Properties.Resources.update, new DateTime(2021, 8, 15), "7.8.22", Menu.Type.sousMenu));

                // The only bullet of the French update line that shows version 7.8.22 at this
                // position.
                lstMenus.Add(new Menu("Optimisations & Corrections de bug",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Mise à jour",
                    null, Properties.Resources.update, new DateTime(2021, 5, 15), "7.7.12", Menu.Type.sousMenu));

                // The only bullet of the French update line that shows version 7.7.12 at this
                // position.
                lstMenus.Add(new Menu("Optimisations & Corrections de bug",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                if (!utiliserRegroupement)
                {
                    // French counterpart of the extra 7.7.11 section, listed only when grouping
                    // synchronisation is off.
                    lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v7.11_fl.pdf",
                    "https://drive.google.com/file/d/1lYLUFpioXkijifiOVPR-nG0r0GoRjI-6/view?usp=sharing", null, new DateTime(2021, 2, 22), "7.7.11", Menu.Type.sousMenu));

                    // Shown only when utiliserRegroupement is false.
                    lstMenus.Add(new Menu("Geler le coût et le prix des mises à jour du regroupement",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in the conditional French 7.7.11 section.
                    lstMenus.Add(new Menu("Synchronisation manuelle des mises à jours du regroupement",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in the conditional French 7.7.11 section.
                    lstMenus.Add(new Menu("Filtrer les produits retirés et discontinués dans la recherche de l'inventaire",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // Last bullet of the conditional French 7.7.11 section.
                    lstMenus.Add(new Menu("Autres ...",
                        null, null, null, null, Menu.Type.bulletPoint));
                }

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v7.11.pdf",
                    "https://drive.google.com/file/d/1w_USL9kd4bJdAHG_09Y7p-bWPLoc4Bz3/view?usp=sharing", null, new DateTime(2021, 2, 22), "7.7.11", Menu.Type.sousMenu));

                // First of thirteen bullets for the unconditional French 7.7.11 section.
                lstMenus.Add(new Menu("Création des modèles d’étiquette revampé",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.7.11 group.
                lstMenus.Add(new Menu("Traitement des bons de livraison / installation",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.7.11 group.
                lstMenus.Add(new Menu("Création automatique des feuilles de route",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.7.11 group.
                lstMenus.Add(new Menu("Optimisation de la prise de l'inventaire plus nouvelles fonctionnalités",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.7.11 group.
                lstMenus.Add(new Menu("Report des dates connexes",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.7.11 group.
                lstMenus.Add(new Menu("Rapport « Liste de l'inventaire » : grouper par localisation",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.7.11 group.
                lstMenus.Add(new Menu("Saisi des quantités par boîte ou quantité unitaire",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.7.11 group.
                lstMenus.Add(new Menu("Consultation des stocks disponible dans les bons de commande",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.7.11 group.
                lstMenus.Add(new Menu("Importer les coordonnées d’un client / fournisseur dans Écriture comptable",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.7.11 group.
                lstMenus.Add(new Menu("Rapport financier « Grand livre » : affichage des détails des transferts sommaire",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.7.11 group.
                lstMenus.Add(new Menu("Impression de la marque privée (soumission, bon de vente et facture)",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.7.11 group.
                lstMenus.Add(new Menu("Responsable des commandes par catégories de produit",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.7.11 group.
                lstMenus.Add(new Menu("Sous-catégories pour la boutique en ligne",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the French 7.7.11 group.
                lstMenus.Add(new Menu("Autres ...",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                if (!utiliserRegroupement)
                {
                    // French 6.5 variant for grouping synchronisation off. Like the English one,
                    // it adds one first bullet that the other variant lacks.
                    lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v6.5_fl.pdf",
                        "https://drive.google.com/file/d/1IKcL6hxAcF64vDMGLtKVe1ZX_0_FlzAl/view?usp=sharing", null, new DateTime(2020, 9, 21), "7.6.5", Menu.Type.sousMenu));

                    // The bullet that only this variant has.
                    lstMenus.Add(new Menu("Historique des mises à jour du regroupement",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // From here on, the bullets match the other French 6.5 variant.
                    lstMenus.Add(new Menu("Coût budget soumission",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 6.5 variants.
                    lstMenus.Add(new Menu("Taux horaire & Heures octroyés",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 6.5 variants.
                    lstMenus.Add(new Menu("Traitement des bons d'installation / livraison",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 6.5 variants.
                    lstMenus.Add(new Menu("Feuille de route",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // Last bullet of this French 6.5 variant.
                    lstMenus.Add(new Menu("Autres ...",
                        null, null, null, null, Menu.Type.bulletPoint));
                }
                else
                {
                    // French 6.5 variant used when grouping synchronisation is on.
                    lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v6.5.pdf",
                        "https://drive.google.com/file/d/1QAyYXN5MJcHfmwq2PAHGSP7WTHMJN8Hd/view?usp=sharing", null, new DateTime(2020, 9, 21), "7.6.5", Menu.Type.sousMenu));

                    // First of five bullets in this variant.
                    lstMenus.Add(new Menu("Coût budget soumission",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 6.5 variant.
                    lstMenus.Add(new Menu("Taux horaire & Heures octroyés",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 6.5 variant.
                    lstMenus.Add(new Menu("Traitement des bons d'installation / livraison",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 6.5 variant.
                    lstMenus.Add(new Menu("Feuille de route",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // Last bullet of this French 6.5 variant.
                    lstMenus.Add(new Menu("Autres ...",
                        null, null, null, null, Menu.Type.bulletPoint));
                }

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-RensatixMobile7.0_v2.0.pdf",
                    "https://drive.google.com/file/d/17DOQf0Kihq71wNc6dRROxMuPr0f-wMgX/view?usp=sharing", null, new DateTime(2020, 8, 17), "2.0", Menu.Type.sousMenu));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v5.3.pdf",
                    "https://drive.google.com/file/d/1HAM3ob8tfTpaRaZfwnwtqW37LqzFrhRs/view?usp=sharing", null, new DateTime(2020, 8, 17), "7.5.3", Menu.Type.sousMenu));

                // The French mobile 2.0 line just above has no bullets, so these five belong to
                // the 7.5.3 line.
                lstMenus.Add(new Menu("Rapport de l'inventaire revampé",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.5.3 group.
                lstMenus.Add(new Menu("Prix de liquidation, Nombre de boîte / palette et Se vend en un lot de",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.5.3 group.
                lstMenus.Add(new Menu("Réceptionner tout",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.5.3 group.
                lstMenus.Add(new Menu("Renverser la facture et puis la copier dans le compte du client de votre choix",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the French 7.5.3 group.
                lstMenus.Add(new Menu("Autres ...",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("CRM Rensatix 7.0",
                    null, null, new DateTime(2020, 2, 12), "7.2.17", Menu.Type.sousMenu));

                // Linked bullet under the French CRM line. It gets the PDF icon, link styling and
                // click handling, while the CRM line itself stays inert.
                lstMenus.Add(new Menu("Consulter le vidéo promotionnel",
                    "https://drive.google.com/file/d/1VVbKxom6-asIMCPIKMG6v6dTQkwH7-Bo/view?usp=sharing", null, null, null, Menu.Type.bulletPoint));

                // Second linked bullet under the French CRM line.
                lstMenus.Add(new Menu("Consulter le communiqué officiel",
                    "https://drive.google.com/file/d/1kxhdMfkp04Y3xzv6fWLITADKR_Cjp1T2/view?usp=sharing", null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v2.17.pdf",
                    "https://drive.google.com/file/d/1hcA3nmD84fS2-L-nv54--ql_fPo_cHr2/view?usp=sharing", null, new DateTime(2020, 2, 12), "7.2.17", Menu.Type.sousMenu));

                // First of six bullets for the French 7.2.17 release.
                lstMenus.Add(new Menu("Retrait de l'onglet rapport",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.2.17 group.
                lstMenus.Add(new Menu("Contrôle des divisions",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.2.17 group.
                lstMenus.Add(new Menu("Outil de conception de la grille de soumission",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.2.17 group.
                lstMenus.Add(new Menu("Consulter l'horaire de vos autres compagnies",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.2.17 group.
                lstMenus.Add(new Menu("Impression des conditions de vente au verso",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the French 7.2.17 group.
                lstMenus.Add(new Menu("Autres ...",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v1.7.pdf",
                    "https://drive.google.com/file/d/1O1irBVhYhC7DlkaGcU_XM94SpLfT6dvx/view?usp=sharing", null, new DateTime(2019, 9, 26), "7.1.7", Menu.Type.sousMenu));

                // First of eight bullets for the French 7.1.7 release, one more than the English
                // group.
                lstMenus.Add(new Menu("Information importante sur les futurs mises à jour Rensatix",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A bullet with no English counterpart; the two branches' groups are not kept
                // identical.
                lstMenus.Add(new Menu("Formation & Vidéos",
                   null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.1.7 group.
                lstMenus.Add(new Menu("Nouvelle application de messagerie - Thunderbird",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.1.7 group.
                lstMenus.Add(new Menu("Boutique en ligne",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.1.7 group.
                lstMenus.Add(new Menu("Nouveaux paramètres - Module des ventes",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.1.7 group.
                lstMenus.Add(new Menu("Nouveaux paramètres - Module fournisseur",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.1.7 group.
                lstMenus.Add(new Menu("Nouveaux paramètres - Rapport & Envoie des états de compte",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last bullet of the French 7.1.7 group.
                lstMenus.Add(new Menu("Nouveaux paramètres - Module comptabilité",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                if (!utiliserRegroupement)
                {
                    // French 7.1.6 variant for grouping synchronisation off. It has the same
                    // version as the else-branch variant but a different link and one more first
                    // bullet; only one of the two is ever listed.
                    lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v1.6.pdf",
                        "https://drive.google.com/file/d/13f8Dj9-5a0myc7AvIjBRQMf3Mg1dfW7J/view?usp=sharing", null, new DateTime(2019, 6, 26), "7.1.6", Menu.Type.sousMenu));

                    // The bullet that only this variant has; the rest of the group matches the
                    // other branch.
                    lstMenus.Add(new Menu("Optimisation de l'importation Solvaria",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.6 variants.
                    lstMenus.Add(new Menu("Bilan & État des résultats - Regroupement",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.6 variants.
                    lstMenus.Add(new Menu("Exclure du payable et coût gelé dans la transaction",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.6 variants.
                    lstMenus.Add(new Menu("Contact client & fournisseur",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.6 variants.
                    lstMenus.Add(new Menu("Impression des chèques en lot",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.6 variants.
                    lstMenus.Add(new Menu("Recherche des paiements fournisseur",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.6 variants.
                    lstMenus.Add(new Menu("Paiement client & fournisseur",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.6 variants.
                    lstMenus.Add(new Menu("Facture fournisseur",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.6 variants.
                    lstMenus.Add(new Menu("Inscription client, facture fournisseur, crédit fournisseur et inscription fournisseur",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.6 variants.
                    lstMenus.Add(new Menu("Notification retour de marchandise à traiter",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.6 variants.
                    lstMenus.Add(new Menu("Âge des comptes client",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.6 variants.
                    lstMenus.Add(new Menu("Rapport Liste des clients",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.6 variants.
                    lstMenus.Add(new Menu("Rapport Relevé fournisseur",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // Last bullet of this French 7.1.6 variant.
                    lstMenus.Add(new Menu("État de compte client",
                       null, null, null, null, Menu.Type.bulletPoint));
                }
                else
                {
                    // French 7.1.6 variant for grouping synchronisation on; it starts directly
                    // with the shared bullets.
                    lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v1.6.pdf",
                        "https://drive.google.com/file/d/1UP2e5BpVUWZ49VDOx_fUcbYui8GJHJ29/view?usp=sharing", null, new DateTime(2019, 6, 26), "7.1.6", Menu.Type.sousMenu));

                    // First of thirteen bullets in this variant.
                    lstMenus.Add(new Menu("Bilan & État des résultats - Regroupement",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.6 variant.
                    lstMenus.Add(new Menu("Exclure du payable et coût gelé dans la transaction",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.6 variant.
                    lstMenus.Add(new Menu("Contact client & fournisseur",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.6 variant.
                    lstMenus.Add(new Menu("Impression des chèques en lot",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.6 variant.
                    lstMenus.Add(new Menu("Recherche des paiements fournisseur",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.6 variant.
                    lstMenus.Add(new Menu("Paiement client & fournisseur",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.6 variant.
                    lstMenus.Add(new Menu("Facture fournisseur",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.6 variant.
                    lstMenus.Add(new Menu("Inscription client, facture fournisseur, crédit fournisseur et inscription fournisseur",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.6 variant.
                    lstMenus.Add(new Menu("Notification retour de marchandise à traiter",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.6 variant.
                    lstMenus.Add(new Menu("Âge des comptes client",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.6 variant.
                    lstMenus.Add(new Menu("Rapport Liste des clients",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.6 variant.
                    lstMenus.Add(new Menu("Rapport Relevé fournisseur",
                       null, null, null, null, Menu.Type.bulletPoint));

                    // Last bullet of this French 7.1.6 variant.
                    lstMenus.Add(new Menu("État de compte client",
                       null, null, null, null, Menu.Type.bulletPoint));
                }

                //--------------------------------------

                if (!utiliserRegroupement)
                {
                    // French 7.1.5 variant for grouping synchronisation off, built like the 7.1.6
                    // pair: one more first bullet and its own link.
                    lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v1.5.pdf",
                        "https://drive.google.com/file/d/1GCgPFYLHsszdgzzAo6VnIQj8Uj2dNyTP/view?usp=sharing", null, new DateTime(2019, 4, 25), "7.1.5", Menu.Type.sousMenu));

                    // The bullet that only this variant has.
                    lstMenus.Add(new Menu("Optimisation de l'importation Solvaria",
                    null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.5 variants.
                    lstMenus.Add(new Menu("Tableau de bord des expéditions",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.5 variants.
                    lstMenus.Add(new Menu("Geler le prix",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.5 variants.
                    lstMenus.Add(new Menu("Transfert au grand livre",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.5 variants.
                    lstMenus.Add(new Menu("Conciliation bancaire",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.5 variants.
                    lstMenus.Add(new Menu("Balance de vérification",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.5 variants.
                    lstMenus.Add(new Menu("État de compte & Avis de paiement envoyé par courriel",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.5 variants.
                    lstMenus.Add(new Menu("Facture fournisseur",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.5 variants.
                    lstMenus.Add(new Menu("Dépôt direct au fournisseur",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.5 variants.
                    lstMenus.Add(new Menu("Nouveau rapport fournisseur « Escomptes permis »",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.5 variants.
                    lstMenus.Add(new Menu("Nouveau rapport financier « Grand livre »",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet shared by both French 7.1.5 variants.
                    lstMenus.Add(new Menu("État de compte (client)",
                           null, null, null, null, Menu.Type.bulletPoint));

                    // Last bullet of this French 7.1.5 variant.
                    lstMenus.Add(new Menu("Relevé client groupé par transaction",
                       null, null, null, null, Menu.Type.bulletPoint));
                }
                else
                {
                    // French 7.1.5 variant for grouping synchronisation on.
                    lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v1.5.pdf",
                        "https://drive.google.com/file/d/1Bb6c_rLLAiKgB0A_82v_3gq3VMho0L-E/view?usp=sharing", null, new DateTime(2019, 4, 25), "7.1.5", Menu.Type.sousMenu));

                    // First of thirteen bullets in this variant.
                    lstMenus.Add(new Menu("Tableau de bord des expéditions",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.5 variant.
                    lstMenus.Add(new Menu("Geler le prix",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.5 variant.
                    lstMenus.Add(new Menu("Transfert au grand livre",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.5 variant.
                    lstMenus.Add(new Menu("Conciliation bancaire",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.5 variant.
                    lstMenus.Add(new Menu("Balance de vérification",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.5 variant.
                    lstMenus.Add(new Menu("État de compte & Avis de paiement envoyé par courriel",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.5 variant.
                    lstMenus.Add(new Menu("Facture fournisseur",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.5 variant.
                    lstMenus.Add(new Menu("Dépôt direct au fournisseur",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.5 variant.
                    lstMenus.Add(new Menu("Nouveau rapport fournisseur « Escomptes permis »",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.5 variant.
                    lstMenus.Add(new Menu("Nouveau rapport financier « Grand livre »",
                        null, null, null, null, Menu.Type.bulletPoint));

                    // A plain bullet in this French 7.1.5 variant.
                    lstMenus.Add(new Menu("État de compte (client)",
                           null, null, null, null, Menu.Type.bulletPoint));

                    // Last bullet of this French 7.1.5 variant.
                    lstMenus.Add(new Menu("Relevé client groupé par transaction",
                       null, null, null, null, Menu.Type.bulletPoint));
                }

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v1.4.pdf",
                    "https://drive.google.com/file/d/1c0rpFa_QkcOgWC-5EsYm0yjpfO7hSKXc/view?usp=sharing", null, new DateTime(2019, 3, 19), "7.1.4", Menu.Type.sousMenu));

                // From here on, the releases exist only in the French branch, which is why French
                // users see more rows.
                lstMenus.Add(new Menu("Frais de retour",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.1.4 group.
                lstMenus.Add(new Menu("Envoie des factures avec l'état de compte",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.1.4 group.
                lstMenus.Add(new Menu("Optimisation du tableau de bord des expéditions",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the French 7.1.4 group.
                lstMenus.Add(new Menu("Optimisation des préparations et expéditions",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the five 7.1.4 bullets.
                lstMenus.Add(new Menu("Céduler plusieurs fournisseurs de service",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v1.3.pdf",
                    "https://drive.google.com/file/d/1pj6ssckasUQ1ALL8JEG8ob_LKmyq2a0E/view?usp=sharing", null, new DateTime(2019, 2, 27), "7.1.3", Menu.Type.sousMenu));

                // First of ten bullets for the 7.1.3 release.
                lstMenus.Add(new Menu("Relevé client",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.3 group.
                lstMenus.Add(new Menu("Liste des clients",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.3 group.
                lstMenus.Add(new Menu("Liste des factures client",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.3 group.
                lstMenus.Add(new Menu("Liste des paiements client",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.3 group.
                lstMenus.Add(new Menu("Relevé fournisseur",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.3 group.
                lstMenus.Add(new Menu("Liste des fournisseurs",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.3 group.
                lstMenus.Add(new Menu("Liste des factures fournisseur",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.3 group.
                lstMenus.Add(new Menu("Liste des paiements fournisseur",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.3 group.
                lstMenus.Add(new Menu("Envoie des données comptables",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last of the ten 7.1.3 bullets.
                lstMenus.Add(new Menu("Impression de la charte des comptes au grand livre",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v1.2.pdf",
                    "https://drive.google.com/file/d/10M2mzYdfjI9owCQJICForx_og9mPgfeU/view?usp=sharing", null, new DateTime(2019, 1, 22), "7.1.2", Menu.Type.sousMenu));

                // First of two bullets for the 7.1.2 release.
                lstMenus.Add(new Menu("État des résultats & Bilan",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Second and last 7.1.2 bullet.
                lstMenus.Add(new Menu("Exercice financier & Période",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0_v1.1.pdf",
                    "https://drive.google.com/file/d/1uyahX2_0xnyG5l2EjmDRDf2zmiLwHxOs/view?usp=sharing", null, new DateTime(2018, 12, 18), "7.1.1", Menu.Type.sousMenu));

                // The only bullet of the 7.1.1 release.
                lstMenus.Add(new Menu("Commande fournisseur de service & Attribution des heures employé",
                    null, null, null, null, Menu.Type.bulletPoint));

                //--------------------------------------

                lstMenus.Add(new Menu("Nouveautes-Rensatix7.0.pdf",
                    "https://drive.google.com/file/d/1fVYLrHEAjZ6DGzbAD-K_DiIfh9D4acFu/view?usp=sharing", null, new DateTime(2018, 11, 26), "7.1.0", Menu.Type.sousMenu));

                // First of three bullets under the oldest release line, version 7.1.0.
                lstMenus.Add(new Menu("Inscription fournisseur",
                    null, null, null, null, Menu.Type.bulletPoint));

                // A plain bullet in the 7.1.0 group.
                lstMenus.Add(new Menu("Impression d'une facture / crédit à partir de la fenêtre « Inscription client »",
                    null, null, null, null, Menu.Type.bulletPoint));

                // Last entry of the French list and therefore the grid's last row in French.
                lstMenus.Add(new Menu("Retenue contractuelle (client)",
                    null, null, null, null, Menu.Type.bulletPoint));

                #endregion
            }

            // Creates lstMenus.Count empty rows in one call. In virtual mode the grid stores no
            // values; it asks dgvMenu_CellValueNeeded for each cell instead. Rows.Add(int) rejects
            // a count below one, but both branches start with the header entry, so the count is
            // always at least one.
            dgvMenu.Rows.Add(lstMenus.Count);

            // RowCount equals lstMenus.Count here because AllowUserToAddRows is false, so there is
            // no extra new-row line, and the rows were just added to the grid. The loop therefore
            // reads every entry exactly once.
            for (int i = 0; i < dgvMenu.RowCount; i++)
            {
                // Same index as the row, which is the mapping every handler depends on.
                var m = lstMenus[i];

                // Only header and release rows get a height floor: 55 pixels for the header and 35
                // for each release line, matching the extra top padding and larger fonts
                // dgvMenu_CellFormatting gives them. Bullets match no case and keep their
                // auto-sized height. Example: entry 0 is the header, so row 0 gets 55, and a
                // release line at index 1 gets 35.
                switch (m.TypeDeMenu)
                {
                    case Menu.Type.menu:
                        dgvMenu.Rows[i].MinimumHeight = 55;
                        break;
                    case Menu.Type.sousMenu:
                        dgvMenu.Rows[i].MinimumHeight = 35;
                        break;
                }
            }
        }

        #endregion

        #region Evenements

        /// <summary>
        /// Closes the window. The form only displays fixed entries, so there is nothing to save
        /// first.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Evenements - DataGridView

        /// <summary>
        /// Supplies each cell's value on demand, because VirtualMode is on and the rows hold
        /// nothing. The index check keeps the lookup inside lstMenus. Cells given no value stay
        /// null: the image column shows that as blank because its NullValue is null, and the text
        /// columns show an empty cell. Columns are matched by Name, so renaming a column in the
        /// designer leaves it blank.
        /// </summary>
        private void dgvMenu_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // RowIndex is -1 for header cells, which are hidden but still possible; the upper
            // bound rejects any row past the list.
            if (e.RowIndex > -1 && e.RowIndex < lstMenus.Count)
            {
                // Entry whose data fills this cell; the same row always reads the same entry.
                var m = lstMenus[e.RowIndex];

                // Matches the Name strings set in InitializeComponent, not the field names.
                switch (dgvMenu.Columns[e.ColumnIndex].Name)
                {
                    // An explicit image wins: update lines show their update icon. Otherwise any
                    // entry with a non-blank link gets the PDF icon, whatever the link points to.
                    // Example: the CRM video bullet has a link and no image, so it shows the PDF
                    // icon. Entries with neither show nothing.
                    case "ColImage":
                        if (m.Image != null) e.Value = m.Image;
                        else if (!String.IsNullOrWhiteSpace(m.Lien)) e.Value = Properties.Resources.file_extension_pdf;
                        break;
                    // Only bullets are changed: they get a dot and a space in front. Example:
                    // "Bugfix" becomes "• Bugfix". Header and release lines show Texte unchanged.
                    case "ColMenu":
                        switch (m.TypeDeMenu)
                        {
                            case Menu.Type.bulletPoint:
                                e.Value = String.Format("• {0}", m.Texte);
                                break;
                            default:
                                e.Value = m.Texte;
                                break;
                        }
                        break;
                    // ToShortDateString follows the current culture, so the same entry can read
                    // differently on differently configured systems. Entries without a date, the
                    // header and all bullets, leave the cell empty.
                    case "ColDate":
                        if (m.Date.HasValue) e.Value = m.Date.Value.ToShortDateString();
                        break;
                    // Blank or null versions leave the cell empty. Version strings are shown as
                    // typed, e.g. 7.8.42 next to 7.235, and are never parsed or compared.
                    case "ColVersion":
                        if (!String.IsNullOrWhiteSpace(m.Version)) e.Value = m.Version;
                        break;
                }
            }
        }

        /// <summary>
        /// Per-cell styling, raised each time the grid formats a cell for display. Changes go into
        /// e.CellStyle for this one cell and nothing carries over between calls, so each entry kind
        /// must set everything it needs every time. Only the image and menu columns are restyled;
        /// date and version keep the 12-pt column style from the designer.
        /// </summary>
        private void dgvMenu_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Same row bounds check as in dgvMenu_CellValueNeeded, for the same reason.
            if (e.RowIndex > -1 && e.RowIndex < lstMenus.Count)
            {
                var m = lstMenus[e.RowIndex];

                switch (dgvMenu.Columns[e.ColumnIndex].Name)
                {
                    // The column default is BottomCenter. Cells that will show an icon, because of
                    // an image or a link, move to BottomRight, pushing the icon toward the Menu
                    // column. Empty cells keep the default, which draws nothing either way.
                    case "ColImage":
                        if (m.Image != null || !String.IsNullOrWhiteSpace(m.Lien))
                            e.CellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                        break;
                    case "ColMenu":
                        switch (m.TypeDeMenu)
                        {
                            // Header row: bold 18-pt font in the same blue as the panel, with 25
                            // pixels of top padding. SelectionForeColor is copied so selecting the
                            // row leaves the colour unchanged.
                            case Menu.Type.menu:
                                e.CellStyle.Font = fMenu;
                                e.CellStyle.ForeColor = Color.FromArgb(66, 119, 171);
                                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                                e.CellStyle.Padding = new Padding(0, 25, 0, 0);
                                break;
                            // Release lines are indented 25 pixels and padded 15 from the top. A
                            // line with a link looks like a hyperlink, underlined and in the
                            // HotTrack colour. One without, such as an update line, uses the plain
                            // 12-pt font and the grid's default text colour.
                            case Menu.Type.sousMenu:
                                e.CellStyle.Padding = new Padding(25, 15, 0, 0);
                                if (!String.IsNullOrWhiteSpace(m.Lien))
                                {
                                    e.CellStyle.Font = fSousMenuLink;
                                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                                    e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                                }
                                else e.CellStyle.Font = fsousMenu;
                                break;
                            // Bullets are indented 45 pixels, 20 more than release lines, and have
                            // no top padding. The link test is the same blank check the click
                            // handler uses, so an entry looks clickable exactly when clicking it
                            // opens something.
                            case Menu.Type.bulletPoint:
                                e.CellStyle.Padding = new Padding(45, 0, 0, 0);
                                if (!String.IsNullOrWhiteSpace(m.Lien))
                                {
                                    e.CellStyle.Font = fBulletPointLink;
                                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                                    e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                                }
                                else e.CellStyle.Font = fBulletPoint;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Opens an entry's link. The grid raises this when the content of any cell is clicked, so
        /// the icon and the text of a linked row both lead here.
        /// </summary>
        private void dgvMenu_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same row bounds check as the other handlers; a click on a hidden header cell has
            // RowIndex -1 and is ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstMenus.Count)
            {
                var m = lstMenus[e.RowIndex];

                // Entries without a link, such as plain bullets, update lines and the header, do
                // nothing.
                if (String.IsNullOrWhiteSpace(m.Lien)) return;

                // Process.Start receives the link string itself and leaves opening it to the
                // operating system.
                try
                {
                    Process.Start(m.Lien);
                }
                catch (Exception ex)
                {
                    // Any failure to start a handler is shown as the exception message and
                    // otherwise ignored, so a failed link leaves the form open and usable.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        #endregion

        /// <summary>
        /// Caption bar across the top of the ribbon form. Its text is set only in
        /// InitializeComponent, unlike the form's Text, which the constructor switches for English.
        /// </summary>
        private QRibbonCaption qcAPropos;
        /// <summary>
        /// Panel that fills the area under the caption. Its 15-pixel left padding and the blue
        /// background set in the constructor form the coloured margin beside the grid.
        /// </summary>
        private CustomPanel customPanel1;
        /// <summary>
        /// Virtual-mode grid. InsererNouveautes creates its rows, and the three cell handlers
        /// supply everything shown in them.
        /// </summary>
        private CustomDataGridView dgvMenu;
        /// <summary>
        /// The handlers identify the four columns by their Name strings (ColImage, ColMenu,
        /// ColDate, ColVersion), so those strings, not these fields, must stay in step with the
        /// switch statements.
        /// </summary>
        private DataGridViewImageColumn ColImage;
        private DataGridViewTextBoxColumn ColMenu;
        private DataGridViewTextBoxColumn ColDate;
        private DataGridViewTextBoxColumn ColVersion;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container only when one exists, then lets the base form dispose
        /// the rest, including the caption and panel added to Controls and the grid inside the
        /// panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: a 28-pixel caption on top and, below it, a panel filling the rest
        /// that holds the grid with 15 pixels of left padding. The grid is read-only, hides row and
        /// column headers, selects whole rows, sizes rows to all their cells, and runs in virtual
        /// mode with the three cell handlers attached. Its alternating style is replaced in the
        /// constructor. The columns are image (90 pixels), menu (fills the rest), date (110 pixels)
        /// and version (70 pixels).
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmNouveautes));
            this.qcAPropos = new QRibbonCaption();
            this.customPanel1 = new CustomPanel();
            this.dgvMenu = new CustomDataGridView();
            this.ColImage = new DataGridViewImageColumn();
            this.ColMenu = new DataGridViewTextBoxColumn();
            this.ColDate = new DataGridViewTextBoxColumn();
            this.ColVersion = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.qcAPropos)).BeginInit();
            this.customPanel1.SuspendLayout();
            ((ISupportInitialize)(this.dgvMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // qcAPropos
            // 
            this.qcAPropos.Location = new Point(0, 0);
            this.qcAPropos.Name = "qcAPropos";
            this.qcAPropos.Size = new Size(1005, 28);
            this.qcAPropos.TabIndex = 30;
            this.qcAPropos.Text = "Nouveautés";
            // 
            // customPanel1
            // 
            this.customPanel1.Controls.Add(this.dgvMenu);
            this.customPanel1.Dock = DockStyle.Fill;
            this.customPanel1.Location = new Point(0, 28);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Padding = new Padding(15, 0, 0, 0);
            this.customPanel1.Size = new Size(1005, 736);
            this.customPanel1.TabIndex = 32;
            // 
            // dgvMenu
            // 
            this.dgvMenu.AllowUserToAddRows = false;
            this.dgvMenu.AllowUserToDeleteRows = false;
            this.dgvMenu.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientInactiveCaption;
            this.dgvMenu.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMenu.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvMenu.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvMenu.BorderStyle = BorderStyle.None;
            this.dgvMenu.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvMenu.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMenu.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMenu.ColumnHeadersVisible = false;
            this.dgvMenu.Columns.AddRange(new DataGridViewColumn[] {
            this.ColImage,
            this.ColMenu,
            this.ColDate,
            this.ColVersion});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgvMenu.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvMenu.Dock = DockStyle.Fill;
            this.dgvMenu.EnableHeadersVisualStyles = false;
            this.dgvMenu.GridColor = SystemColors.ButtonHighlight;
            this.dgvMenu.Location = new Point(15, 0);
            this.dgvMenu.MultiSelect = false;
            this.dgvMenu.Name = "dgvMenu";
            this.dgvMenu.ReadOnly = true;
            this.dgvMenu.RowHeadersVisible = false;
            this.dgvMenu.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMenu.Size = new Size(990, 736);
            this.dgvMenu.TabIndex = 0;
            this.dgvMenu.TabStop = false;
            this.dgvMenu.VirtualMode = true;
            this.dgvMenu.CellContentClick += new DataGridViewCellEventHandler(this.dgvMenu_CellContentClick);
            this.dgvMenu.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvMenu_CellFormatting);
            this.dgvMenu.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvMenu_CellValueNeeded);
            // 
            // ColImage
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.BottomCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.ColImage.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColImage.HeaderText = "Image";
            this.ColImage.Name = "ColImage";
            this.ColImage.ReadOnly = true;
            this.ColImage.Width = 90;
            // 
            // ColMenu
            // 
            this.ColMenu.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColMenu.HeaderText = "Menu";
            this.ColMenu.Name = "ColMenu";
            this.ColMenu.ReadOnly = true;
            // 
            // ColDate
            // 
            dataGridViewCellStyle5.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ColDate.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 110;
            // 
            // ColVersion
            // 
            dataGridViewCellStyle6.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ColVersion.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColVersion.HeaderText = "Version";
            this.ColVersion.Name = "ColVersion";
            this.ColVersion.ReadOnly = true;
            this.ColVersion.Width = 70;
            // 
            // frmNouveautes
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1005, 764);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.qcAPropos);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmNouveautes";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Nouveautés";
            ((ISupportInitialize)(this.qcAPropos)).EndInit();
            this.customPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvMenu)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Description of one grid row, created only in InsererNouveautes. Which of link, image,
        /// date and version are set decides how the row looks and behaves: the handlers test Image
        /// for null, Lien and Version for blank, and Date for a value. All properties except
        /// Clicked are get-only and fixed by the constructor.
        /// </summary>
        public class Menu
        {
            /// <summary>
            /// Display text. Bullets get a dot prefix when shown; header and release lines show it
            /// unchanged.
            /// </summary>
            public String Texte { get; }
            /// <summary>
            /// Target handed to Process.Start on click. Null or whitespace means the row shows no
            /// PDF icon, gets no link styling and ignores clicks.
            /// </summary>
            public String Lien { get; }
            /// <summary>
            /// Icon for the image column. When set, it replaces the PDF icon that a link alone
            /// would bring.
            /// </summary>
            public Image Image { get; }
            /// <summary>
            /// Null for the header and bullets; when set, shown as a short date in the current
            /// culture.
            /// </summary>
            public DateTime? Date { get; }
            /// <summary>
            /// Free-form version label shown as typed. Null or blank leaves the version cell empty.
            /// </summary>
            public String Version { get; }
            /// <summary>
            /// Selects the row's height floor, indentation, font and whether the bullet prefix is
            /// added.
            /// </summary>
            public Type TypeDeMenu { get; }

            public Boolean Clicked { get; set; }

            /// <summary>
            /// The parameters map one to one onto the properties, with no checks. A null link
            /// simply makes the row inert, and a null text leaves the menu cell empty, or shows
            /// only the dot for a bullet.
            /// </summary>
            public Menu(String txt, String lien, Image img, DateTime? date, String version, Type type)
            {
                Texte = txt;
                Lien = lien;
                Image = img;
                Date = date;
                Version = version;
                TypeDeMenu = type;
            }

            /// <summary>
            /// The three row kinds. The handlers switch on these values by name and never use their
            /// numeric values.
            /// </summary>
            public enum Type
            {
                /// <summary>
                /// Top heading row; the only entry of this kind is the first entry of each branch.
                /// </summary>
                menu,
                /// <summary>
                /// Release line. Bullets after it, up to the next release line, are shown as its
                /// details.
                /// </summary>
                sousMenu,
                /// <summary>
                /// Detail row under the preceding release line, shown with a dot prefix and a
                /// 45-pixel indent.
                /// </summary>
                bulletPoint
            }
        }
    }
}
