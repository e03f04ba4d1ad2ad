/*
 * Helpers for reports and sales bookkeeping: they fill report parameters under a French name and
 * its English equivalent, render a stored verso terms layout to PDF bytes, append attached PDFs to
 * a document processor, bring an already open form forward, recompute a transaction's cost and
 * sale totals, and reserve a stock quantity across branches. The four profitability methods run
 * the same per-line calculation and then insert or update a profitability record. They differ only
 * in how they reach the data: the shared singleton connection, a caller's MySqlCommand, or an
 * explicit database and address. The reservation method walks an ordered branch list and draws
 * from a fixed sequence of sources until the requested quantity is covered.
 */
using DevExpress.Pdf;
using DevExpress.XtraReports.UI;
using MySqlConnector;
using RENSATIX.Comptabilite.XtraRapportFacturation;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace RENSATIX
{
    public static partial class Methodes
    {

        /// <summary>
        /// Writes value into the report parameter named name and, when that French name appears in
        /// the mapping below, also into the matching English-named parameter. One call therefore
        /// fills French and English layouts alike. A name the report lacks is skipped.
        /// </summary>
        private static void SetReportParameter(XtraReport report, string name, object value)
        {
            // A null value leaves both parameters untouched, so whatever default the layout
            // defines stays in place.
            if (value == null)
                return;

            DevExpress.XtraReports.Parameters.Parameter parametre = report.Parameters[name];
            // Assignment happens only when the lookup yields a parameter, so a layout missing this
            // name is not an error.
            if (parametre != null)
                parametre.Value = value;

            // Nom équivalent du paramètre dans les rapports en anglais
            string nomAnglais = string.Empty;
            // Names not listed here leave nomAnglais empty, so only the French parameter is set.
            // "Reference" maps to itself, so the same parameter is assigned a second time with the
            // same value.
            switch (name)
            {
                case "EntrepriseNom":
                    nomAnglais = "CompanyName";
                    break;
                case "EntrepriseAdresse":
                    nomAnglais = "CompanyAddress";
                    break;
                case "EntrepriseAdresse02":
                    nomAnglais = "CompanyAddress02";
                    break;
                case "EntrepriseTelephone":
                    nomAnglais = "CompanyPhone";
                    break;
                case "EntrepriseSiteWeb":
                    nomAnglais = "CompanyWebSite";
                    break;
                case "EntrepriseCourriel":
                    nomAnglais = "CompanyEmail";
                    break;
                case "NumeroFacture":
                    nomAnglais = "InvoiceNumber";
                    break;
                case "DateFacture":
                    nomAnglais = "InvoiceDate";
                    break;
                case "NoteFacturation":
                    nomAnglais = "BillingNote";
                    break;
                case "FacturerA":
                    nomAnglais = "BilledTo";
                    break;
                case "FacturerAAdresse":
                    nomAnglais = "BilledToAddress";
                    break;
                case "FacturerAAdresse02":
                    nomAnglais = "BilledToAddress02";
                    break;
                case "FacturerATelephone":
                    nomAnglais = "BilledToPhone";
                    break;
                case "Client":
                    nomAnglais = "Customer";
                    break;
                case "NumeroClient":
                    nomAnglais = "CustomerNumber";
                    break;
                case "CommandeClient":
                    nomAnglais = "CustomerOrder";
                    break;
                case "DateRequise":
                    nomAnglais = "RequiredDate";
                    break;
                case "ExpedierA":
                    nomAnglais = "ShippedTo";
                    break;
                case "ExpedierAAdresse":
                    nomAnglais = "ShippedToAddress";
                    break;
                case "ExpedierAAdresse02":
                    nomAnglais = "ShippedToAddress02";
                    break;
                case "ExpedierAAdresse03":
                    nomAnglais = "ShippedToAddress03";
                    break;
                case "Vendeur":
                    nomAnglais = "Salesperson";
                    break;
                case "ExpedierPar":
                    nomAnglais = "ShippedBy";
                    break;
                case "Reference":
                    nomAnglais = "Reference";
                    break;
                case "NumeroTaxe":
                    nomAnglais = "TaxNumber";
                    break;
                case "LicenceRBQ":
                    nomAnglais = "RBQLicence";
                    break;
                case "TermeDePaiement":
                    nomAnglais = "PaymentTerm";
                    break;
                case "LibellerTaxe01":
                    nomAnglais = "TaxLabel01";
                    break;
                case "LibellerTaxe02":
                    nomAnglais = "TaxLabel02";
                    break;
                case "MontantTaxe01":
                    nomAnglais = "TaxAmount01";
                    break;
                case "MontantTaxe02":
                    nomAnglais = "TaxAmount02";
                    break;
                case "APayer":
                    nomAnglais = "ToPay";
                    break;
                case "SousTotal":
                    nomAnglais = "Subtotal";
                    break;
                case "SousTotalAvantRetenue":
                    nomAnglais = "SubtotalBeforeHoldback";
                    break;
                case "TypeTransactionFr":
                    nomAnglais = "TransactionTypeFr";
                    break;
                case "TypeTransactionAn":
                    nomAnglais = "TransactionTypeEn";
                    break;
                case "LibellerDate":
                    nomAnglais = "DateLabel";
                    break;
                case "EntenteTransport":
                    nomAnglais = "TransportAgreement";
                    break;
            }

            // Runs only when a mapping was found; the English parameter is looked up separately
            // because a layout may define either name or both.
            if (!string.IsNullOrWhiteSpace(nomAnglais))
            {
                parametre = report.Parameters[nomAnglais];
                if (parametre != null)
                    parametre.Value = value;
            }
        }

        /// <summary>
        /// Loads the template identified by idConditionVenteVerso through the caller's command and
        /// renders its stored XML layout into PDF bytes. It returns null when there is no template
        /// or its file content is null or empty, so callers must treat null as "no verso page"
        /// rather than as an empty PDF.
        /// </summary>
        private static byte[] GenererPdfVerso(MySqlCommand commande, int idConditionVenteVerso)
        {
            Comptabilite.Template template = Singleton.GetInstance.GetDatabase2.GetTemplate.GetTemplate(commande, idConditionVenteVerso);

            if (template == null || template.Fichier == null || template.Fichier.Length == 0)
                return null;

            // The report object starts with the constructor's defaults; its layout is replaced
            // wholesale by the stored XML before export.
            XtraConditionsDeVenteVerso versoReport = new XtraConditionsDeVenteVerso(false);

            // The layout load is wrapped in DevExpress DeserializationSettings.InvokeTrusted so
            // the report accepts deserializing this stored layout. The stream is disposed inside
            // the action once loading ends.
            DevExpress.Utils.DeserializationSettings.InvokeTrusted(new Action(() =>
            {
                using (MemoryStream msLayout = new MemoryStream(template.Fichier))
                {
                    versoReport.LoadLayoutFromXml(msLayout, false);
                }
            }));

            // ToArray copies the whole buffer regardless of the stream position, so no rewind is
            // needed after ExportToPdf.
            using (MemoryStream msPdf = new MemoryStream())
            {
                versoReport.ExportToPdf(msPdf);
                return msPdf.ToArray();
            }
        }

        /// <summary>
        /// Appends each attachment's bytes to proc as a separate PDF document, in list order, so
        /// pages follow the order of pjs. Each File is expected to hold a complete PDF; an empty
        /// list leaves proc unchanged.
        /// </summary>
        private static void ConcatenerFormulaireStoreToPdf(PdfDocumentProcessor proc, List<Transaction.Detail.PJ> pjs)
        {
            foreach (Transaction.Detail.PJ pj in pjs)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // The bytes are copied into a fresh stream per attachment, and the stream is
                    // disposed after AppendDocument returns.
                    ms.Write(pj.File, 0, pj.File.Length);
                    ms.Flush();
                    // Writing leaves the position at the end; resetting it to zero lets
                    // AppendDocument read the document from its first byte.
                    ms.Position = 0;
                    proc.AppendDocument(ms);
                }
            }
        }

        /// <summary>
        /// Returns true when no open form is of type T. Otherwise it focuses the first such form,
        /// restores it if minimized, and returns false, so a caller opens a new instance only on
        /// true and avoids a second window of the same kind.
        /// </summary>
        public static bool EstUnique<T>()
        {
            bool unique = true;

            // Only the first matching form found in Application.OpenForms is brought forward; the
            // break stops the scan there.
            foreach (Form form in Application.OpenForms)
            {
                if (form is T)
                {
                    unique = false;
                    form.Focus();
                    if (form.WindowState == FormWindowState.Minimized)
                        form.WindowState = FormWindowState.Normal;
                    break;
                }
            }

            return unique;
        }

        /// <summary>
        /// Recomputes the profitability of transaction idTransac from its detail lines and saves it
        /// through the shared singleton database access. The null, null arguments select its
        /// default connection.
        /// </summary>
        public static void EnregistrerProfitabilite(int idTransac)
        {
            // All six totals start at zero, so a transaction with no detail lines is saved with
            // zeros everywhere.
            decimal coutInstallation = 0;
            decimal venteInstallation = 0;
            decimal coutTotal = 0;
            decimal venteTotal = 0;
            decimal coutSansTransport = 0;
            decimal venteSansTransport = 0;

            List<Transaction.Detail> lstDetails = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParTransac(idTransac, null, null);

            foreach (Transaction.Detail detail in lstDetails)
            {
                Produit prod = null;
                Categories categorie = null;

                // A line with no product id, or an id of zero or less, gets no product and so no
                // category; it then counts in the general totals rather than installation.
                if (detail.IdProduit.HasValue && detail.IdProduit.Value > 0)
                    prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit.Value, null, null, true, 0, null, null);

                // The category comes from the in-memory list LstCategories2, matched on the
                // product's categorie field. A product whose category is not in that list also
                // falls to the general totals.
                if (prod != null)
                    categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                // Missing quantity, cost, transport, price or discount are treated as zero, so a
                // line without a price adds nothing to sales.
                decimal qte = detail.QteVendue.HasValue ? detail.QteVendue.Value : 0;
                decimal cout = detail.Cout.HasValue ? detail.Cout.Value : 0;
                decimal transport = detail.ProvisionTransport.HasValue ? detail.ProvisionTransport.Value : 0;
                decimal prix = detail.Prix.HasValue ? detail.Prix.Value : 0;
                decimal escompte = detail.Escompte.HasValue ? detail.Escompte.Value : 0;

                // Installation lines feed only the two installation totals and their transport
                // provision is ignored; every other line feeds the four general totals.
                if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation)
                {
                    coutInstallation += Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                    // The discounted unit price is rounded to cents first, then multiplied by
                    // quantity and rounded again. For example, prix 19.99, escompte 0.15 gives
                    // 19.99 − 2.9985 = 16.9915 → 16.99, and qte 3 gives 50.97.
                    venteInstallation += Math.Round(qte * Math.Round(prix - prix * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // Cost includes the transport provision per unit. For example, qte 2, cout
                    // 5.25, transport 1.10 gives 12.70 here and 10.50 in coutSansTransport.
                    coutTotal += Math.Round(qte * (cout + transport), 2, MidpointRounding.AwayFromZero);
                    venteTotal += Math.Round(qte * Math.Round(prix - prix * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    coutSansTransport += Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                    // Transport is removed from the unit price before the discount is applied. For
                    // example, prix 20, transport 1.10, escompte 0.10 gives 18.90 − 1.89 = 17.01
                    // per unit, and qte 2 gives 34.02.
                    venteSansTransport += Math.Round(qte * Math.Round(prix - transport - (prix - transport) * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                }
            }

            // An existing record is looked up with idTransac and the current time. When none comes
            // back, a new one stamped now is inserted; otherwise the found record is updated with
            // the new totals.
            Transaction.Profitabilite profitabilite = Singleton.GetInstance.GetDatabase.GetFacturation.GetProfitabiliteParTransac(idTransac, DateTime.Now, null, null);

            if (profitabilite == null)
            {
                profitabilite = new Transaction.Profitabilite(idTransac, DateTime.Now, coutTotal, venteTotal, coutInstallation, venteInstallation, coutSansTransport, venteSansTransport);
                profitabilite.Insert(null, null);
            }
            else
            {
                profitabilite.UpdateProfitabilite(coutTotal, venteTotal, coutInstallation, venteInstallation, coutSansTransport, venteSansTransport, null, null);
            }
        }

        /// <summary>
        /// Same calculation as EnregistrerProfitabilite, but every read and write goes through the
        /// caller's command via GetDatabase2. The lines, products, lookup and save all run on the
        /// connection and any transaction that command carries.
        /// </summary>
        public static void EnregistrerProfitabilite2(MySqlCommand commande, int idTransac)
        {
            decimal coutInstallation = 0;
            decimal venteInstallation = 0;
            decimal coutTotal = 0;
            decimal venteTotal = 0;
            decimal coutSansTransport = 0;
            decimal venteSansTransport = 0;

            // The detail lines are read through the caller's command, so they reflect uncommitted
            // changes made earlier on that same command.
            List<Transaction.Detail> lstDetails = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParTransac(commande, idTransac);

            foreach (Transaction.Detail detail in lstDetails)
            {
                Produit prod = null;
                Categories categorie = null;

                if (detail.IdProduit.HasValue && detail.IdProduit.Value > 0)
                    prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, detail.IdProduit.Value);

                if (prod != null)
                    categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                decimal qte = detail.QteVendue.HasValue ? detail.QteVendue.Value : 0;
                decimal cout = detail.Cout.HasValue ? detail.Cout.Value : 0;
                decimal transport = detail.ProvisionTransport.HasValue ? detail.ProvisionTransport.Value : 0;
                decimal prix = detail.Prix.HasValue ? detail.Prix.Value : 0;
                decimal escompte = detail.Escompte.HasValue ? detail.Escompte.Value : 0;

                if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation)
                {
                    coutInstallation += Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                    venteInstallation += Math.Round(qte * Math.Round(prix - prix * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    coutTotal += Math.Round(qte * (cout + transport), 2, MidpointRounding.AwayFromZero);
                    venteTotal += Math.Round(qte * Math.Round(prix - prix * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    coutSansTransport += Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                    venteSansTransport += Math.Round(qte * Math.Round(prix - transport - (prix - transport) * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                }
            }

            // Lookup and save both reuse commande, so the record is written within the caller's
            // unit of work rather than on a separate connection.
            Transaction.Profitabilite profitabilite = Singleton.GetInstance.GetDatabase2.GetFacturation.GetProfitabiliteParTransac(commande, idTransac, DateTime.Now);

            if (profitabilite == null)
            {
                profitabilite = new Transaction.Profitabilite(idTransac, DateTime.Now, coutTotal, venteTotal, coutInstallation, venteInstallation, coutSansTransport, venteSansTransport);
                // Insert2 and UpdateProfitabilite2 take the command; their trailing null arguments
                // are passed through unchanged.
                profitabilite.Insert2(commande, null, null);
            }
            else
            {
                profitabilite.UpdateProfitabilite2(commande, coutTotal, venteTotal, coutInstallation, venteInstallation, coutSansTransport, venteSansTransport, null, null);
            }
        }

        /// <summary>
        /// Variant that builds its own GetDatabase and passes database and address to every call,
        /// so it can target a database other than the default. Categories come from lstCats
        /// supplied by the caller instead of the singleton list.
        /// </summary>
        public static void EnregistrerProfitabiliteMobile(int idTransac, List<Categories> lstCats, string database, string address)
        {
            GetDatabase db = new GetDatabase();

            decimal coutInstallation = 0;
            decimal venteInstallation = 0;
            decimal coutTotal = 0;
            decimal venteTotal = 0;
            decimal coutSansTransport = 0;
            decimal venteSansTransport = 0;

            // The line read uses the explicit database and address, like the product read, the
            // lookup and the save that follow.
            List<Transaction.Detail> lstDetails = db.GetFacturation.GetLstDetailParTransac(idTransac, database, address);

            foreach (Transaction.Detail detail in lstDetails)
            {
                Produit prod = null;
                Categories categorie = null;

                if (detail.IdProduit.HasValue && detail.IdProduit.Value > 0)
                    prod = db.GetProduit.GetProduitParId(detail.IdProduit.Value, database, address, true, 0, null, null);

                if (prod != null)
                    categorie = lstCats.Find(c => c.IdCategorie == prod.categorie);

                decimal qte = detail.QteVendue.HasValue ? detail.QteVendue.Value : 0;
                decimal cout = detail.Cout.HasValue ? detail.Cout.Value : 0;
                decimal transport = detail.ProvisionTransport.HasValue ? detail.ProvisionTransport.Value : 0;
                decimal prix = detail.Prix.HasValue ? detail.Prix.Value : 0;
                decimal escompte = detail.Escompte.HasValue ? detail.Escompte.Value : 0;

                if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation)
                {
                    coutInstallation += Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                    venteInstallation += Math.Round(qte * Math.Round(prix - prix * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    coutTotal += Math.Round(qte * (cout + transport), 2, MidpointRounding.AwayFromZero);
                    venteTotal += Math.Round(qte * Math.Round(prix - prix * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    coutSansTransport += Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                    venteSansTransport += Math.Round(qte * Math.Round(prix - transport - (prix - transport) * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                }
            }

            // Lookup and save use the same database and address as the reads, keeping the whole
            // computation on one target.
            Transaction.Profitabilite profitabilite = db.GetFacturation.GetProfitabiliteParTransac(idTransac, DateTime.Now, database, address);

            if (profitabilite == null)
            {
                profitabilite = new Transaction.Profitabilite(idTransac, DateTime.Now, coutTotal, venteTotal, coutInstallation, venteInstallation, coutSansTransport, venteSansTransport);
                profitabilite.Insert(database, address);
            }
            else
            {
                profitabilite.UpdateProfitabilite(coutTotal, venteTotal, coutInstallation, venteInstallation, coutSansTransport, venteSansTransport, database, address);
            }
        }

        /// <summary>
        /// Overload that reads and writes through the caller's command with its own GetDatabase2
        /// instance, and takes categories from lstCats rather than from the singleton.
        /// </summary>
        public static void EnregistrerProfitabiliteMobile(MySqlCommand commande, int idTransac, List<Categories> lstCats)
        {
            GetDatabase2 db = new GetDatabase2();

            decimal coutInstallation = 0;
            decimal venteInstallation = 0;
            decimal coutTotal = 0;
            decimal venteTotal = 0;
            decimal coutSansTransport = 0;
            decimal venteSansTransport = 0;

            // The lines and products are read through commande, like the lookup and save below, so
            // all work shares one connection.
            List<Transaction.Detail> lstDetails = db.GetFacturation.GetLstDetailParTransac(commande, idTransac);

            foreach (Transaction.Detail detail in lstDetails)
            {
                Produit prod = null;
                Categories categorie = null;

                if (detail.IdProduit.HasValue && detail.IdProduit.Value > 0)
                    prod = db.GetProduit.GetProduitParId(commande, detail.IdProduit.Value);

                if (prod != null)
                    categorie = lstCats.Find(c => c.IdCategorie == prod.categorie);

                decimal qte = detail.QteVendue.HasValue ? detail.QteVendue.Value : 0;
                decimal cout = detail.Cout.HasValue ? detail.Cout.Value : 0;
                decimal transport = detail.ProvisionTransport.HasValue ? detail.ProvisionTransport.Value : 0;
                decimal prix = detail.Prix.HasValue ? detail.Prix.Value : 0;
                decimal escompte = detail.Escompte.HasValue ? detail.Escompte.Value : 0;

                if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation)
                {
                    coutInstallation += Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                    venteInstallation += Math.Round(qte * Math.Round(prix - prix * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    coutTotal += Math.Round(qte * (cout + transport), 2, MidpointRounding.AwayFromZero);
                    venteTotal += Math.Round(qte * Math.Round(prix - prix * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    coutSansTransport += Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                    venteSansTransport += Math.Round(qte * Math.Round(prix - transport - (prix - transport) * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                }
            }

            // An existing record found through commande is updated; otherwise a new one is
            // inserted on the same command.
            Transaction.Profitabilite profitabilite = db.GetFacturation.GetProfitabiliteParTransac(commande, idTransac, DateTime.Now);

            if (profitabilite == null)
            {
                profitabilite = new Transaction.Profitabilite(idTransac, DateTime.Now, coutTotal, venteTotal, coutInstallation, venteInstallation, coutSansTransport, venteSansTransport);
                profitabilite.Insert2(commande, null, null);
            }
            else
            {
                profitabilite.UpdateProfitabilite2(commande, coutTotal, venteTotal, coutInstallation, venteInstallation, coutSansTransport, venteSansTransport, null, null);
            }
        }

        /// <summary>
        /// Reserves qteRes units of stock item idStck for transaction line idLigneTransac by
        /// inserting Priorite records drawn from branches in list order. It stops as soon as the
        /// quantity is covered; any remainder left after the last branch is not reserved anywhere.
        /// </summary>
        public static void EnregistrerPriorite(int idLigneTransac, decimal qteRes, int idStck, int idSucc)
        {
            List<Succursale> succursales = new List<Succursale>();

            // A positive idSucc starts the list with that single branch; otherwise every branch
            // whose statut is true is used, in the order of LstSuccursales.
            if (idSucc > 0)
                succursales.Add(Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc));
            else
                succursales = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);

            // Ajouter les entrepôts desservis, les entrepôts en premier
            if (idSucc > 0)
            {
                List<Succursale.EntrepotDesservi> lstEntrepots = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstEntrepotDesservi(idSucc, true, null, null);
                lstEntrepots.OrderBy(s => !s.EstEntrepot).ToList().ForEach(entrepot =>
                {
                    // A served location not present in LstSuccursales is skipped.
                    Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == entrepot.IdEntrepotDesservi);
                    if (succ != null)
                        succursales.Add(succ);
                });
            }

            // qteRestante only decreases; each reservation below subtracts what it books, and the
            // loops stop at zero.
            decimal qteRestante = qteRes;

            foreach (Succursale succursale in succursales)
            {
                GetDatabase.StructInventaire inventaire = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSuccSansLocSpeciaux(idStck, succursale.numero, true);
                GetDatabase.StructPriorite priorite = Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParStckEtSucc(idStck, succursale.numero);
                // This quantity depends only on the line, not on the branch, and is read again on
                // every pass of the loop.
                GetDatabase.StructDisponibleParCommande? dispoCommandeLigne = Singleton.GetInstance.GetDatabase.GetFacturation.GetQteDispoEnCommandeParIdLigneTransac(idLigneTransac);
                decimal qteDispoCommandeLigne = dispoCommandeLigne.HasValue ? dispoCommandeLigne.Value.Quantite : 0;

                decimal qteEnTransfert = 0;
                // In-transit quantity is queried only when more than one branch is active; with a
                // single active branch it stays zero.
                if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
                    qteEnTransfert = Singleton.GetInstance.GetDatabase.GetInventaire.GetQteEnTransfertParStckEtSucc(idStck, succursale.numero);

                // A branch is considered only when it has available inventory or in-transit
                // quantity not yet reserved. For example, 4 in transit with 4 already reserved and
                // nothing available skips it.
                if (inventaire.disponible > 0 || qteEnTransfert - priorite.entransfert > 0)
                {
                    decimal dispoEnMain = 0;
                    decimal dispoEnCommande = 0;
                    decimal dispoEnTransfert = 0;

                    // Each source's availability is its quantity minus what is already reserved,
                    // or zero when nothing is left. For example, enmain 10 with 4 reserved gives
                    // dispoEnMain 6.
                    if (inventaire.enmain > 0 && priorite.enmain < inventaire.enmain)
                        dispoEnMain = inventaire.enmain - priorite.enmain;

                    // The line's own order quantity is taken out of the order availability. For
                    // example, encommande 12, priorite.encommande 5 and a line quantity of 3 give
                    // 12 − 5 − 3 = 4. A non-positive result is never used because later checks
                    // require dispoEnCommande > 0.
                    if (inventaire.encommande > 0 && priorite.encommande - qteDispoCommandeLigne < inventaire.encommande)
                        dispoEnCommande = inventaire.encommande - priorite.encommande - qteDispoCommandeLigne;

                    if (qteEnTransfert > 0 && priorite.entransfert < qteEnTransfert)
                        dispoEnTransfert = qteEnTransfert - priorite.entransfert;

                    // Réservation sur la commande déjà liée à la ligne
                    if (qteDispoCommandeLigne > 0 && qteDispoCommandeLigne >= qteRestante)
                    {
                        Transaction.Priorite prioriteCommande = new Transaction.Priorite(0, idLigneTransac, succursale.numero, DateTime.Now, 0, qteRestante, Transaction.Priorite.ReserveSur.commande);
                        qteRestante = 0;
                        // The reservation is tied to the line's existing order line through the
                        // looked-up IdLigneCommande.
                        prioriteCommande.IdLigneCommande = dispoCommandeLigne.Value.IdLigneCommande;
                        prioriteCommande.InsertSansOrdre(idStck, true);
                    }
                    else if (qteDispoCommandeLigne > 0 && qteDispoCommandeLigne < qteRestante)
                    {
                        Transaction.Priorite prioriteCommande = new Transaction.Priorite(0, idLigneTransac, succursale.numero, DateTime.Now, 0, qteDispoCommandeLigne, Transaction.Priorite.ReserveSur.commande);
                        qteRestante -= qteDispoCommandeLigne;
                        prioriteCommande.IdLigneCommande = dispoCommandeLigne.Value.IdLigneCommande;
                        prioriteCommande.InsertSansOrdre(idStck, true);
                    }

                    // Réservation sur l'inventaire en main
                    if (qteRestante > 0 && dispoEnMain > 0 && dispoEnMain >= qteRestante)
                    {
                        Transaction.Priorite prioriteInventaire = new Transaction.Priorite(0, idLigneTransac, succursale.numero, DateTime.Now, 0, qteRestante, Transaction.Priorite.ReserveSur.inventaire);
                        qteRestante = 0;
                        prioriteInventaire.InsertSansOrdre(idStck, true);
                    }
                    else if (qteRestante > 0 && dispoEnMain > 0 && dispoEnMain < qteRestante)
                    {
                        Transaction.Priorite prioriteInventaire = new Transaction.Priorite(0, idLigneTransac, succursale.numero, DateTime.Now, 0, dispoEnMain, Transaction.Priorite.ReserveSur.inventaire);
                        qteRestante -= dispoEnMain;
                        prioriteInventaire.InsertSansOrdre(idStck, true);
                    }

                    // Réservation sur les transferts
                    if (qteRestante > 0 && dispoEnTransfert > 0)
                    {
                        List<GetDatabase.StructDisponibleParTransfert> lstDispoTransfert = Singleton.GetInstance.GetDatabase.GetFacturation.GetDisponibleParTransfert(idStck, succursale.numero, idLigneTransac);

                        foreach (GetDatabase.StructDisponibleParTransfert dispoTransfert in lstDispoTransfert)
                        {
                            if (dispoTransfert.Quantite >= qteRestante)
                            {
                                Transaction.Priorite prioriteTransfert = new Transaction.Priorite(0, idLigneTransac, succursale.numero, DateTime.Now, 0, qteRestante, Transaction.Priorite.ReserveSur.transfert);
                                qteRestante = 0;
                                prioriteTransfert.IdLigneTransfert = dispoTransfert.IdLigneTransfert;
                                prioriteTransfert.InsertSansOrdre(idStck, true);
                            }
                            else
                            {
                                Transaction.Priorite prioriteTransfert = new Transaction.Priorite(0, idLigneTransac, succursale.numero, DateTime.Now, 0, dispoTransfert.Quantite, Transaction.Priorite.ReserveSur.transfert);
                                qteRestante -= dispoTransfert.Quantite;
                                prioriteTransfert.IdLigneTransfert = dispoTransfert.IdLigneTransfert;
                                prioriteTransfert.InsertSansOrdre(idStck, true);
                            }

                            // Stops scanning transfer lines once the need is met, so later lines
                            // receive no zero-quantity records.
                            if (qteRestante <= 0)
                                break;
                        }
                    }

                    // Réservation sur les commandes fournisseurs
                    if (qteRestante > 0 && dispoEnCommande > 0)
                    {
                        List<GetDatabase.StructDisponibleParCommande> lstDispoCommande = Singleton.GetInstance.GetDatabase.GetFacturation.GetDisponibleParCommande(idStck, succursale.numero, idLigneTransac);

                        foreach (GetDatabase.StructDisponibleParCommande dispoCommande in lstDispoCommande)
                        {
                            if (dispoCommande.Quantite >= qteRestante)
                            {
                                Transaction.Priorite prioriteCommande = new Transaction.Priorite(0, idLigneTransac, succursale.numero, DateTime.Now, 0, qteRestante, Transaction.Priorite.ReserveSur.commande);
                                prioriteCommande.IdLigneCommande = dispoCommande.IdLigneCommande;
                                prioriteCommande.InsertSansOrdre(idStck, true);
                                qteRestante = 0;
                            }
                            else
                            {
                                Transaction.Priorite prioriteCommande = new Transaction.Priorite(0, idLigneTransac, succursale.numero, DateTime.Now, 0, dispoCommande.Quantite, Transaction.Priorite.ReserveSur.commande);
                                prioriteCommande.IdLigneCommande = dispoCommande.IdLigneCommande;
                                prioriteCommande.InsertSansOrdre(idStck, true);
                                qteRestante -= dispoCommande.Quantite;
                            }

                            if (qteRestante <= 0)
                                break;
                        }
                    }
                }

                // Once the branch has covered the quantity, no later branch is queried.
                if (qteRestante <= 0)
                    break;
            }
        }

    }
}
