/*
 * Builds a DevExpress XtraReport for one sales document and returns it without printing it. The
 * document comes from an invoice id, a transaction, a client inscription or a multi-transaction.
 * The method loads a stored or standard layout, then fills the layout's named parameters section
 * by section: header, document type, bill-to, ship-to, terms and totals. Every database lookup
 * goes through one GetDatabase2 instance on the shared MySqlCommand. Once the parameters are set,
 * it scans the layout's bands for the detail table, the footer rich texts, the payment table and
 * the signature boxes, and alters them. In most sections a positive idFacture is checked first,
 * then transaction, inscription and multiTransaction, in that order.
 */
using System;using System.Collections.Generic;using System.Data.OleDb;using System.Windows.Forms;using System.IO;using CrystalDecisions.Windows.Forms;using CrystalDecisions.Shared;using System.Security.Cryptography;using System.Runtime.InteropServices;using System.Drawing;using System.Globalization;using System.Windows;using System.Diagnostics;using System.Runtime;using System.Threading;using System.Linq;using System.Xml;using System.Text;using System.Windows.Media;using System.Xml.Linq;using iTextSharp.text.pdf.parser;using System.Security.Cryptography.X509Certificates;using iTextSharp.text.pdf;using System.Text.RegularExpressions;using MySqlConnector;using DevExpress.XtraEditors;using System.Net;using System.Web.UI;using Svg;using System.Collections;
using System.ComponentModel;
using System.Data.Common;
using CsvHelper;
using Google.Cloud.Storage.V1;
using jSignature.Tools;
using iTextSharp.text;
using Org.BouncyCastle.Utilities;
using Svg.Transforms;
using ClosedXML.Excel;
using iTextSharp.text.xml;
using DevExpress.CodeParser;
using RENSATIX.Comptabilite;
using System.Diagnostics.Eventing.Reader;
using System.Linq.Expressions;
using System.Dynamic;
using System.Text.Json;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraRichEdit;
using System.Resources;
using DevExpress.XtraScheduler;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using RENSATIX.Entites;
using RENSATIX.Rapports;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Exactly one of transaction, inscription or multiTransaction is expected to identify the
        /// client, since the client is read without a null check further down. A positive idFacture
        /// makes the stored invoice supply the number, totals, bill-to, ship-to and payments. An
        /// idFacture of -5 adds the pro forma watermark, and for a multi-transaction it also
        /// switches the labels to invoice. impQte, impPrix and impDossierClient blank the matching
        /// detail columns, and impDossierClient also skips totals and payments.
        /// </summary>
        public static DevExpress.XtraReports.UI.XtraReport ImprimerTransactionGenererXtraReport(MySqlCommand commande, List<Entites.Transaction.Detail> details, bool impQte, bool impPrix, bool impDossierClient, bool impSeulementGroupe, int idConditionVente, Entites.Transaction transaction, int idFacture, RENSATIX.Comptabilite.Client.InscriptionClient inscription, List<Entites.EntentePrixClient.Client> ententes_produit, List<Entites.EntentePrixClient.Categorie> ententes_categorie, bool simpleInterLigne, bool moduleDistributeurActif, Entites.Succursale succActive, bool impPapier, Entites.Transaction.MultiTransaction multiTransaction)
        {
            // This single lookup object serves every query in the method, and each query uses the
            // caller's command, so they all share its connection.
            GetDatabase2 GetDb = new GetDatabase2();
            // The settings loaded here supply the tax numbers, the license, the surcharge product
            // id, the company-name switch and the division billing switch used below.
            Entites.Parametre param = new Parametre(commande);
            Comptabilite.Client client_de_transaction = null;
            // The client is searched in the order transaction, inscription, multi-transaction. It
            // is used to build the detail DTOs and to pick the language of the "not an invoice"
            // note and of the holdback message. If no source is given, it stays null.
            if (transaction != null)
                client_de_transaction = GetDb.GetClient.GetClientParId(commande, transaction.IdClient);
            else if (inscription != null)
                client_de_transaction = GetDb.GetClient.GetClientParId(commande, inscription.IdClient);
            else if (multiTransaction != null)
                client_de_transaction = GetDb.GetClient.GetClientParId(commande, multiTransaction.IdClient);
            // One DTO is built per detail, in the same order as the details. The list is later set
            // as the report's DataSource, so each DTO is one printed row, and the cell handlers
            // cast the current row back to this type.
            List<MobileRensatix.Models.FactureDetailDto> listeDetails = new List<MobileRensatix.Models.FactureDetailDto>();
            foreach (var d in details)
                listeDetails.Add(MobileRensatix.Models.FactureDetailDto.FromDetail(commande, d, param, transaction, client_de_transaction, ententes_produit, ententes_categorie, impQte, moduleDistributeurActif));

            //Template
            List<Comptabilite.Template> templates = GetDb.GetTemplate.GetLstTemplatesParType(commande, Comptabilite.Template.Type.impressionTransaction, 0);
            // Template choice runs in three steps. When impPapier is set, the paper-only template
            // is tried first. If none is found, the default template is used. If that is also
            // missing, a layout is built from the standard .repx file. A template taken from the
            // database needs GetBlob to fill Fichier before that array is loaded below.
            Comptabilite.Template template = null;
            if(impPapier)
                template = templates.Find(t => t.AffichageDefault == Comptabilite.Template.AffichageParDefault.impressionPapierSeulement);
            if (template == null) //Mettre le Template par defaut s'il n'a pas était trouver quand u Template specificque a été demander
                template = templates.Find(t => t.AffichageDefault == Comptabilite.Template.AffichageParDefault.defaut);//Template défaut
            if (template == null) //s'il n'y a pas de template par defaut on va se composer une TEMPLATE PAR DEFAUT
            {
                // The fallback layout is read from TemplateFactureStandard.repx in the
                // application's params folder. It is saved back to XML bytes and wrapped in a
                // Template with id 0, so the loading step below can treat it exactly like a stored
                // template.
                DevExpress.XtraReports.UI.XtraReport xtra_template = new DevExpress.XtraReports.UI.XtraReport();
#pragma warning disable
                DevExpress.Utils.DeserializationSettings.InvokeTrusted(() => { xtra_template.LoadLayoutFromXml(AppDomain.CurrentDomain.BaseDirectory + @"\params\TemplateFactureStandard.repx"); });
#pragma warning restore
                using (MemoryStream stream = new MemoryStream())
                {
                    // This serialized layout becomes template.Fichier, which is the byte array the
                    // report loads from next.
                    xtra_template.SaveLayoutToXml(stream);
                    template = new Comptabilite.Template(0, "TemplateFactureStandard", "", Comptabilite.Template.Type.impressionTransaction, Comptabilite.Template.AffichageParDefault.defaut, Parametre.Langue.francais, stream.ToArray(), null);
                }
            }
            else
                template.GetBlob(commande);

            //Rapport
            DevExpress.XtraReports.UI.XtraReport report = new DevExpress.XtraReports.UI.XtraReport();
#pragma warning disable
            // Every later change, whether parameters, bands or handlers, is made to this report
            // instance. Loading therefore has to come before all of them.
            DevExpress.Utils.DeserializationSettings.InvokeTrusted(() => {
                using (MemoryStream mem = new MemoryStream(template.Fichier))
                {
                    report.LoadLayoutFromXml(mem, false);
                }
            });
#pragma warning restore

            //En-tête
            System.Drawing.Image logo = null;
            // The active branch's logo is decompressed and converted to an Image. Any error in
            // that conversion is swallowed and leaves logo null, and the report then prints
            // without a logo.
            try
            {
                if (succActive.LogoCompagnie != null)
                {
                    logo = (System.Drawing.Image)new ImageConverter().ConvertFrom(DeCompressByteArray(succActive.LogoCompagnie));
                }
            }
            catch
            {
            }

            // Only the name comes from the transaction's own branch, and it falls back to the
            // active branch when the transaction is absent or its branch is not found. The
            // address, city line, phone and web site always come from the active branch.
            Entites.Succursale succX = transaction != null ? GetDb.GetSuccursale.GetSuccursaleParId(commande, transaction.IdSuccursale) : succActive;
            if (succX == null)
                succX = succActive;
            // This company information supplies the e-mail address and, when ImpNomSociete is set,
            // the company name that replaces the branch name.
            var infoCompagnie = new Parametre.InfoCompagnie(commande);
            Comptabilite.Province provinceSuccursale = GetDb.GetProvince.GetProvinceParId(commande, succActive.IdProvince);
            string entrepriseNom = succX.nom;
            string entrepriseAdresse = succActive.adresse;
            // The second address line has the form "City, ProvinceName PostalCode". The province
            // name is looked up from the active branch's province id.
            string entrepriseAdresse02 = string.Format("{0}, {1} {2}", succActive.Ville, provinceSuccursale.NomAn, succActive.CodePostal);
            string entrepriseTelephone = succActive.GetTelephonePrincipal2(commande);
            string entrepriseSiteWeb = succActive.SiteWeb;
            string entrepriseCourriel = infoCompagnie.Courriel;
            if (param.ImpNomSociete)
                entrepriseNom = infoCompagnie.Nom;
            Entites.Division division = null;
            // A division is used only when a transaction is given, division billing is enabled in
            // the settings, and the transaction carries a division id.
            if (transaction != null && param.FacturationParDivision && transaction.IdDivision.HasValue)
                division = GetDb.GetDivision.GetDivisionParID(commande, transaction.IdDivision.Value);
            // Each division field replaces the branch value only when it is not blank. The name is
            // replaced only if ImprimerNomSurDocument is set. The city line is rebuilt piece by
            // piece, and each missing part falls back to the branch's part. The division logo is
            // converted outside the try block, so a failure there reaches the caller.
            if (division != null)
            {
                Comptabilite.Province province = null;
                if (division.IdProvince.HasValue && division.IdProvince.Value > 0)
                    province = GetDb.GetProvince.GetProvinceParId(commande, division.IdProvince.Value);
                if (division.ImprimerNomSurDocument)
                    entrepriseNom = division.Nom;
                if (!string.IsNullOrWhiteSpace(division.Adresse))
                    entrepriseAdresse = division.Adresse;
                entrepriseAdresse02 = string.Format("{0}, {1} {2}", !string.IsNullOrWhiteSpace(division.Ville) ? division.Ville : succActive.Ville,
                    province != null ? province.NomAn : provinceSuccursale.NomAn, !string.IsNullOrWhiteSpace(division.CodePostal) ? division.CodePostal : succActive.CodePostal);
                if (!string.IsNullOrWhiteSpace(division.SiteWeb))
                    entrepriseSiteWeb = division.SiteWeb;
                if (!string.IsNullOrWhiteSpace(division.Courriel))
                    entrepriseCourriel = division.Courriel;
                // The division's first phone number, if it has any, replaces the branch phone.
                List<Entites.Division.Telephone> lstTelDiv = GetDb.GetDivision.GetLstTelephonesParDivision(commande, division.IdDivision);
                if (lstTelDiv.Count > 0)
                    entrepriseTelephone = lstTelDiv[0].Numero;
                if (division.Logo != null && division.Logo.Length > 0)
                    logo = (System.Drawing.Image)new ImageConverter().ConvertFrom(DeCompressByteArray(division.Logo));
            }
            // The logo goes only into picture boxes placed directly in the first page header band.
            // Only boxes that have neither an image source nor an image URL receive it, so a
            // template's own fixed picture is kept. The loop stops after the first page header.
            if (logo != null)
            {
                foreach (Band band in report.Bands)
                {
                    if (band is DevExpress.XtraReports.UI.PageHeaderBand)
                    {
                        var pageHeader = (DevExpress.XtraReports.UI.PageHeaderBand)band;
                        foreach (XRControl controle in pageHeader.Controls)
                        {
                            if (controle is XRPictureBox)
                            {
                                var pictureBoxLogo = (XRPictureBox)controle;
                                if (pictureBoxLogo.ImageSource == null && string.IsNullOrWhiteSpace(pictureBoxLogo.ImageUrl))
                                {
                                    pictureBoxLogo.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(logo);
                                }
                            }
                        }
                        break;
                    }
                }
            }

            // These names must match the parameter names used in the layout's expressions. The
            // order of these calls has no effect.
            SetReportParameter(report, "EntrepriseNom", entrepriseNom);
            SetReportParameter(report, "EntrepriseAdresse", entrepriseAdresse);
            SetReportParameter(report, "EntrepriseAdresse02", entrepriseAdresse02);
            SetReportParameter(report, "EntrepriseTelephone", entrepriseTelephone);
            SetReportParameter(report, "EntrepriseSiteWeb", entrepriseSiteWeb);
            SetReportParameter(report, "EntrepriseCourriel", entrepriseCourriel);

            //N° transaction (Date de transaction ou date du jour)
            string numero_transaction = string.Empty;
            // The date label stays "Date" unless the invoice path or the -5 multi-transaction path
            // switches it to the bilingual invoice label.
            DateTime? date_transaction = null;
            string libeller_date = "Date";
            string noteFacturation = string.Empty;
            string typeTransactionFr = string.Empty;
            string typeTransactionAn = string.Empty;

            //Factures
            if (idFacture > 0)
            {
                // On the invoice path, the number, date and note come from the stored invoice. The
                // invoice's own totals decide its type: a subtotal of -50.00 prints "Note de
                // crédit"/"Credit note", and 0 or more prints "Facture"/"Invoice".
                Entites.Transaction.Facture facture = GetDb.GetFacturation.GetFactureParId(commande, idFacture);
                if (facture != null)
                {
                    numero_transaction = facture.Numero;
                    date_transaction = facture.Date;
                    libeller_date = "Facture/Invoice date";
                    noteFacturation = facture.Note ?? string.Empty;
                    var tots = GetDb.GetFacturation.GetTotauxPourFacture(commande, facture.Numero);
                    if (tots.soustotal < 0)
                    {
                        typeTransactionFr = "Note de crédit";
                        typeTransactionAn = "Credit note";
                    }
                    else
                    {
                        typeTransactionFr = "Facture";
                        typeTransactionAn = "Invoice";
                    }
                }
            }
            else if (transaction != null)
            {
                // If StrFacture is null or blank, the transaction's Reference number is printed
                // instead.
                numero_transaction = transaction.StrFacture ?? string.Empty;
                if (string.IsNullOrWhiteSpace(numero_transaction))
                    numero_transaction = transaction.Reference.ToString();
                date_transaction = transaction.DateTransaction;
                // Each transaction type maps to a French and English title. Any type not listed
                // here leaves both titles empty.
                if (transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission)
                {
                    typeTransactionFr = "Soumission";
                    typeTransactionAn = "Quotation";
                }
                else if (transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
                {
                    typeTransactionFr = "Bon de vente";
                    typeTransactionAn = "Purchase agreement";
                }
                else if (transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.facture || transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)
                {
                    // idFacture is at most zero inside this branch, because a positive value took
                    // the invoice branch above. So 0 gives the "Dossier global" title with a
                    // not-an-invoice note, and a negative value such as -5 gives "Facture".
                    if (idFacture == 0)
                    {
                        typeTransactionAn = "Overall agreement";
                        typeTransactionFr = "Dossier global";
                        // The note's language follows the transaction's client looked up at the
                        // top of the method.
                        noteFacturation = client_de_transaction.LangueDuClient == Parametre.Langue.anglais ? "This is not an invoice" : "Ceci n'est pas une facture";
                    }
                    else
                    {
                        typeTransactionFr = "Facture";
                        typeTransactionAn = "Invoice";
                    }
                }
                else if (transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.annule)
                {
                    typeTransactionFr = "Annulé";
                    typeTransactionAn = "Canceled";
                }
            }
            else if (inscription != null)
            {
                // Inscriptions print their sequence number. A credit inscription is titled as a
                // credit note, and every other type as an invoice.
                numero_transaction = inscription.Numero.ToString();
                date_transaction = inscription.Date;
                if (inscription.TypeInscription == Comptabilite.Client.InscriptionClient.Type.credit)
                {
                    typeTransactionFr = "Note de crédit";
                    typeTransactionAn = "Credit note";
                }
                else 
                {
                    typeTransactionFr = "Facture";
                    typeTransactionAn = "Invoice";
                }
            }
            else if (multiTransaction != null)
            {
                // A multi-transaction is titled as a purchase agreement. For idFacture -5, the
                // number is blanked and the titles switch to invoice, which matches the pro forma
                // watermark added at the end.
                numero_transaction = multiTransaction.Reference.ToString();
                date_transaction = multiTransaction.DateTransaction;
                typeTransactionFr = "Bon de vente";
                typeTransactionAn = "Purchase agreement";
                if (idFacture == -5)
                {
                    numero_transaction = string.Empty;
                    libeller_date = "Facture/Invoice date";
                    typeTransactionFr = "Facture";
                    typeTransactionAn = "Invoice";
                }
            }

            // DateFacture is passed as null when no source supplied a date.
            SetReportParameter(report, "NumeroFacture", numero_transaction);
            SetReportParameter(report, "DateFacture", date_transaction);
            SetReportParameter(report, "NoteFacturation", noteFacturation);
            SetReportParameter(report, "TypeTransactionFr", typeTransactionFr);
            SetReportParameter(report, "TypeTransactionAn", typeTransactionAn);
            SetReportParameter(report, "LibellerDate", libeller_date);

            //Client
            Comptabilite.Client client = null;
            // client is the document's own customer. client_plein is the bill-to party. For
            // transactions and multi-transactions, it is the invoice's bill-to record when
            // idFacture is positive, otherwise the client's IdFacturerA client when that id is
            // positive. For inscriptions, it is always looked up from IdFactureA.
            Comptabilite.Client client_plein = null;
            if (transaction != null)
            {
                client = GetDb.GetClient.GetClientParId(commande, transaction.IdClient);
                if (idFacture > 0) 
                    client_plein = GetDb.GetFacturation.GetFactureAParIdFacture(commande, idFacture);
                else if(client != null && client.IdFacturerA.HasValue && client.IdFacturerA.Value > 0)
                    client_plein = GetDb.GetClient.GetClientParId(commande, client.IdFacturerA.Value);
            }
            else if (inscription != null)
            {
                client = GetDb.GetClient.GetClientParId(commande, inscription.IdClient);
                client_plein = GetDb.GetClient.GetClientParId(commande, inscription.IdFactureA);
            }
            else if (multiTransaction != null)
            {
                client = GetDb.GetClient.GetClientParId(commande, multiTransaction.IdClient);
                if (idFacture > 0)
                    client_plein = GetDb.GetFacturation.GetFactureAParIdFacture(commande, idFacture);
                else if (client != null && client.IdFacturerA.HasValue && client.IdFacturerA.Value > 0)
                    client_plein = GetDb.GetClient.GetClientParId(commande, client.IdFacturerA.Value);
            }
            // A company prints only its Nom. A person prints Prenom and Nom, trimmed so that a
            // missing first name leaves no leading space. These client fields are also the last
            // fallback for the ship-to address. Since client is dereferenced here without a check,
            // it must have been found.
            string nomComplet = (client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom).Trim();
            string adresse = client.Adresse ?? string.Empty;
            // The line has the form "City (ProvinceName), PostalCode". The province name is
            // fetched by id.
            string adresse_2 = string.Format("{0} ({1}), {2}", client.Ville, GetDb.GetProvince.GetNomProvinceParId(commande, client.IdProvince), client.CodePostal);
            string telephone = string.Empty;
            // Only the first phone number in the client's list is printed. The value stays empty
            // when the list is empty.
            List<Comptabilite.Client.Telephone> lstTel = GetDb.GetClient.GetLstTelephonesParClient(commande, client.IdClient);
            if (lstTel.Count > 0)
                telephone = lstTel[0].Numero;

            Comptabilite.Client fact = client_plein ?? client; //Soit le client lui-même ou le client à facturer

            string factureA = string.Empty;
            string factureA_adresse = string.Empty;
            string factureA_adresse_2 = string.Empty;
            string factureA_telephone = string.Empty;
            string factureA_client = string.Empty;
            string factureA_num_client = string.Empty;
            bool istransAngl = false;

            if (fact != null)
            {
                // The bill-to party's language, not the document client's, later picks the French
                // or English transport agreement text.
                istransAngl = fact.LangueDuClient == Parametre.Langue.anglais;
                factureA = (fact.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? fact.Nom : fact.Prenom + " " + fact.Nom).Trim();
                factureA_adresse = fact.Adresse ?? string.Empty;
                factureA_adresse_2 = string.Format("{0} ({1}), {2}", fact.Ville, GetDb.GetProvince.GetNomProvinceParId(commande, fact.IdProvince), fact.CodePostal);
                List<Comptabilite.Client.Telephone> lstTelFactA = GetDb.GetClient.GetLstTelephonesParClient(commande, fact.IdClient);
                if (lstTelFactA.Count > 0)
                    factureA_telephone = lstTelFactA[0].Numero;
                factureA_num_client = fact.Numero ?? string.Empty;
            }
            // The Client parameter always shows the document's own customer, even when billing
            // goes to another client. NumeroClient, by contrast, shows the bill-to party's number.
            if (client != null)
                factureA_client = (client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom).Trim();

            SetReportParameter(report, "FacturerA", factureA);
            SetReportParameter(report, "FacturerAAdresse", factureA_adresse);
            SetReportParameter(report, "FacturerAAdresse02", factureA_adresse_2);
            SetReportParameter(report, "FacturerATelephone", factureA_telephone);
            SetReportParameter(report, "Client", factureA_client);
            SetReportParameter(report, "NumeroClient", factureA_num_client);

            //Reference de transaction
            string expedierVers = string.Empty;
            DateTime? dateRequise = null;
            string expedieA = string.Empty;
            string expedieA_2 = string.Empty;
            string expedieA_3 = string.Empty;
            string expedieA_4 = string.Empty;
            string vendeur = string.Empty;
            string expedierPar = string.Empty;
            string reference = string.Empty;

            // Inscriptions fill none of these fields, so their order, required date, ship-to,
            // seller, carrier and reference parameters print empty.
            if (transaction != null || multiTransaction != null)
            {
                if (transaction != null)
                {
                    // For a transaction, the customer order, required date, carrier, reference and
                    // seller are all read here. A multi-transaction supplies only the customer
                    // order and the reference.
                    expedierVers = transaction.CommandeClient ?? string.Empty;
                    dateRequise = transaction.DateRequise;
                    expedierPar = transaction.ExpediePar ?? string.Empty;
                    reference = transaction.Reference.ToString();
                    // The seller's full name comes from the transaction's seller user. It stays
                    // empty if that user is not found.
                    Entites.Usager usager_transaction = GetDb.GetUsager.GetUsagerParId(commande, transaction.IdUsagerVendeur);
                    if (usager_transaction != null)
                        vendeur = usager_transaction.NomComplet();
                }
                else if (multiTransaction != null)
                {
                    expedierVers = multiTransaction.CommandeClient ?? string.Empty;
                    reference = multiTransaction.Reference.ToString();
                }

                //Expédier vers (Expediera)
                Entites.Transaction.Facture.Adresse adresseFacture = null;
                if (idFacture > 0)
                    adresseFacture = GetDb.GetFacturation.GetAdresseFacture(commande, idFacture);
                if (idFacture > 0 && adresseFacture != null)
                {
                    expedieA = adresseFacture.Adresse1 ?? string.Empty;
                    expedieA_2 = adresseFacture.Adresse2 ?? string.Empty;
                    expedieA_3 = adresseFacture.Adresse3 ?? string.Empty;
                    expedieA_4 = adresseFacture.Adresse4 ?? string.Empty;
                }
                else if (transaction != null && (transaction.ExpedieA1 != null || transaction.ExpedieA2 != null))
                {
                    expedieA = transaction.ExpedieA1 ?? string.Empty;
                    expedieA_2 = transaction.ExpedieA2 ?? string.Empty;
                    expedieA_3 = transaction.ExpedieA3 ?? string.Empty;
                    expedieA_4 = transaction.ExpedieA4 ?? string.Empty;
                }
                else if (multiTransaction != null &&  (multiTransaction.ExpedieA1 != null || multiTransaction.ExpedieA2 != null))
                {
                    expedieA = multiTransaction.ExpedieA1 ?? string.Empty;
                    expedieA_2 = multiTransaction.ExpedieA2 ?? string.Empty;
                    expedieA_3 = multiTransaction.ExpedieA3 ?? string.Empty;
                }
                else
                {
                    // None of the other sources had a ship-to, so the client's own contact block
                    // built above is reused.
                    expedieA = nomComplet;
                    expedieA_2 = adresse;
                    expedieA_3 = adresse_2;
                    expedieA_4 = telephone;
                }
            }
            SetReportParameter(report, "CommandeClient", expedierVers);
            SetReportParameter(report, "DateRequise", dateRequise);
            SetReportParameter(report, "ExpedierA", expedieA);
            SetReportParameter(report, "ExpedierAAdresse", expedieA_2);
            SetReportParameter(report, "ExpedierAAdresse02", expedieA_3);
            SetReportParameter(report, "ExpedierAAdresse03", expedieA_4);

            SetReportParameter(report, "Vendeur", vendeur);
            SetReportParameter(report, "ExpedierPar", expedierPar);
            SetReportParameter(report, "Reference", reference);

            //Autres
            string numeroTaxe = string.Format("{0} {1}", param.NumeroTPS, param.NumeroTVQ).Trim();
            string licence = param.LicenceRBQ ?? string.Empty;
            string terme = string.Empty;
            Comptabilite.TermePaiement termePaie = null;
            Comptabilite.Recevable recev = null;
            // The payment term is searched in order: the document's own term, then the client's
            // term, then the receivable's default term. The receivable loaded here is reused by
            // the inscription totals. A multi-transaction gets no term.
            if (transaction != null)
            {
                if (transaction.IdTermePaiement.HasValue)
                    termePaie = GetDb.GetTermePaiement.GetTermePaiementParId(commande, transaction.IdTermePaiement.Value);
                else if (client != null && client.IdTermePaiement.HasValue)
                    termePaie = GetDb.GetTermePaiement.GetTermePaiementParId(commande, client.IdTermePaiement.Value);
                if (termePaie == null)
                {
                    recev = GetDb.GetRecevable.GetRecevableParId(commande, transaction.IdRecevable);
                    if (recev != null)
                        termePaie = GetDb.GetTermePaiement.GetTermePaiementParId(commande, recev.IdTermePaiementDefaut);
                }
            }else if (inscription != null)
            {
                if (inscription.IdTermePaiement.HasValue)
                    termePaie = GetDb.GetTermePaiement.GetTermePaiementParId(commande, inscription.IdTermePaiement.Value);
                else if (client != null && client.IdTermePaiement.HasValue)
                    termePaie = GetDb.GetTermePaiement.GetTermePaiementParId(commande, client.IdTermePaiement.Value);
                if (termePaie == null)
                {
                    recev = GetDb.GetRecevable.GetRecevableParId(commande, inscription.IdRecevable);
                    if (recev != null)
                        termePaie = GetDb.GetTermePaiement.GetTermePaiementParId(commande, recev.IdTermePaiementDefaut);
                }
            }
            // When no term is found anywhere, TermeDePaiement prints empty.
            if (termePaie != null)
                terme = termePaie.Description;

            SetReportParameter(report, "NumeroTaxe", numeroTaxe);
            SetReportParameter(report, "LicenceRBQ", licence);
            SetReportParameter(report, "TermeDePaiement", terme);

            //Totaux
            string taxe1Libeller = string.Empty;
            string taxe2Libeller = string.Empty;
            decimal taxe1Total = 0;
            decimal taxe2Total = 0;
            decimal totalAPayer = 0;
            decimal soustotal = 0;
            decimal soustotal_avant_ret = 0;
            decimal paiementrecu = 0;
            decimal surcharge = 0;
            // Only the dynamic holdback calculation sets these two values. They later rewrite the
            // "subtotal before holdback" label in the report footer.
            bool isTauxCompose = false;
            string messageSupTauxCompose = string.Empty;

            // With impDossierClient set, this whole block is skipped. All amounts and the
            // surcharge stay 0, so the subtotal, taxes and amount due print as zero.
            if (!impDossierClient)
            {
                if (idFacture > 0)
                {
                    // On the invoice path, the payments against the invoice are subtracted later
                    // from the total due. The subtotal, taxes and labels come from the values
                    // stored on the invoice, not from a recalculation.
                    paiementrecu = GetDb.GetPaiementClient.GetTotalPayeParFacture(commande, idFacture);

                    Entites.Transaction.Facture facture = GetDb.GetFacturation.GetFactureParId(commande, idFacture);
                    if (facture != null)
                    {
                        var tots = new Entites.GetDatabase.StructTotaux(facture.SousTotal, facture.Taxe1, facture.Taxe2, facture.LibelleTaxe1, facture.LibelleTaxe2);
                        taxe1Libeller = tots.libelleTaxe1 ?? string.Empty;
                        taxe2Libeller = tots.libelleTaxe2 ?? string.Empty;
                        taxe1Total = tots.taxe1;
                        taxe2Total = tots.taxe2;
                        soustotal = tots.soustotal;
                        // A holdback is handled only when the invoice's RetenueContractuelle rate
                        // is above zero. The amount is then obtained in one of three ways: from
                        // the multi-transaction lines, from a dynamic calculation, or from a
                        // holdback line stored on the invoice.
                        if (facture.RetenueContractuelle.HasValue && facture.RetenueContractuelle.Value > 0)
                        {
                            if(multiTransaction != null) //Vérifie le montant de retenue dans la multitransaction
                            {
                                // The holdback is the sum of TotalAFacturer over the lines flagged
                                // RetenueContractuelle. For example, a subtotal of 1000.00 with
                                // 100.00 flagged gives 900.00 before holdback. A sum of 0 leaves
                                // the value at 0, and the related labels then stay hidden.
                                decimal retenue = GetDb.GetMultiTransaction.GetDetailsPourAffichage(commande, multiTransaction.IdMultiTransaction)
                                    .Where(d => d.RetenueContractuelle).Sum(d => d.TotalAFacturer);
                                if(retenue != 0)
                                    soustotal_avant_ret = tots.soustotal - retenue;
                            }
                            else if(!GetDb.GetFacturation.RetenueAppliquerSurFacture(commande, idFacture)) //Calcule dynamique de la retenu en % contractuel
                            {
                                // The holdback is the subtotal times the rate, rounded to cents.
                                // For example, 1000.00 at 0.10 gives 100.00. Each tax of the
                                // transaction's group is then rounded separately on that amount:
                                // at 0.05 and 0.09975 this gives 5.00 and 9.98, so the message
                                // shows 114.98. This path reads transaction.IdTaxeGroupe and the
                                // transaction client's language, so it needs a transaction.
                                var sstretenu = Math.Round(tots.soustotal * facture.RetenueContractuelle.Value, 2, MidpointRounding.AwayFromZero);
                                decimal taux = 0;
                                var grpTx = GetDb.GetTaxe.GetGroupeParId(commande, transaction.IdTaxeGroupe);
                                if (grpTx != null)
                                {
                                    foreach (Comptabilite.Taxe taxe in grpTx.LstTaxes)
                                    {
                                        taux += Math.Round(sstretenu * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                                    }
                                }
                                if (client_de_transaction.LangueDuClient == Parametre.Langue.anglais)
                                    messageSupTauxCompose = string.Format("Eligible for contractual holdback : {0:C} * {1:P} + {2:C} (tx) = {3}", tots.soustotal, facture.RetenueContractuelle.Value, taux, (sstretenu + taux).ToString("C"));
                                else
                                    messageSupTauxCompose = string.Format("Admissible à la retenue contractuelle : {0:C} * {1:P} + {2:C} (tx) = {3}", tots.soustotal, facture.RetenueContractuelle.Value, taux, (sstretenu + taux).ToString("C"));
                                // soustotal_avant_ret stays 0 on this path. The footer scan
                                // therefore reaches its isTauxCompose branch and shows the message
                                // instead of the two standard holdback labels.
                                isTauxCompose = true;
                            }else //La retenué est maintenant enregistré sur la factures ecflrie01
                            {
                                // The holdback line stored on the invoice is worth its sold
                                // quantity times its price. For example, 1 × 250.00 taken from a
                                // 2000.00 subtotal gives 1750.00 before holdback.
                                var ecflrie = GetDb.GetFacturation.GetRetenueParFacture(commande, idFacture);
                                if(ecflrie != null && ecflrie.Prix.HasValue)
                                {
                                    var valRetenu = ecflrie.QteVendue.Value * ecflrie.Prix.Value;
                                    soustotal_avant_ret = tots.soustotal - valRetenu;
                                }
                            }
                        }
                        // This total is computed before any payment is subtracted. Payments are
                        // deducted only when the APayer parameter is set.
                        totalAPayer = soustotal + taxe1Total + taxe2Total;
                    }
                }
                else if (transaction != null)
                {
                    // For a transaction without a positive idFacture, the totals are calculated
                    // from its lines. Tax exemptions are applied afterwards by zeroing the
                    // matching tax.
                    paiementrecu = GetDb.GetPaiementClient.GetTotalPayeParTransac(commande, transaction.IdTransaction);

                    //Les transactions qui ne sont pas terminé ou facturer calcul de taxe dynamique
                    var tots = GetDb.GetFacturation.GetTotaux(commande, transaction.IdTransaction);
                    // An exemption matches by comparing the tax abbreviation with a label. If it
                    // equals the first label, tax 1 is zeroed; otherwise, if it equals the second
                    // label, tax 2 is zeroed. The client's exemptions are checked first, then the
                    // receivable's.
                    var lstexempt = GetDb.GetClient.GetLstExemptionParClient(commande, transaction.IdClient);
                    foreach (Comptabilite.Client.Exemption exempt in lstexempt)
                    {
                        Comptabilite.Taxe taxe = GetDb.GetTaxe.GetTaxeParId(commande, exempt.IdTaxe);
                        if (taxe.Abreviation == tots.libelleTaxe1)
                            tots.taxe1 = 0;
                        else if (taxe.Abreviation == tots.libelleTaxe2)
                            tots.taxe2 = 0;
                    }
                    var lstexemptRecev = GetDb.GetRecevable.GetLstExemptionParRecevable(commande, transaction.IdRecevable);
                    foreach (Comptabilite.Recevable.Exemption exempt in lstexemptRecev)
                    {
                        Comptabilite.Taxe taxe = GetDb.GetTaxe.GetTaxeParId(commande, exempt.IdTaxe);
                        if (taxe.Abreviation == tots.libelleTaxe1)
                            tots.taxe1 = 0;
                        else if (taxe.Abreviation == tots.libelleTaxe2)
                            tots.taxe2 = 0;
                    }
                    taxe1Libeller = tots.libelleTaxe1 ?? string.Empty;
                    taxe2Libeller = tots.libelleTaxe2 ?? string.Empty;
                    taxe1Total = tots.taxe1;
                    taxe2Total = tots.taxe2;
                    soustotal = tots.soustotal;
                    totalAPayer = soustotal + taxe1Total + taxe2Total;
                }
                else if(multiTransaction != null)//Multitransactions représente des factures (ici result est le montant à facturer)
                {
                    // A multi-transaction's totals are built from zero. The subtotal comes from
                    // the lines, and the two taxes come from its tax group.
                    Entites.GetDatabase.StructTotaux result = new Entites.GetDatabase.StructTotaux();
                    //reinitiliser le result avant le foreach
                    foreach (var d in GetDb.GetMultiTransaction.GetDetailsPourAffichage(commande, multiTransaction.IdMultiTransaction))
                    {
                        // In transactions mode, each line adds its TotalAFacturer. In the billing
                        // modes, each line's amount is rebuilt from its price, its discount and
                        // the billed quantity or percentage.
                        if (multiTransaction.Mode == Entites.Transaction.MultiTransaction.ModeTransaction.transactions)
                        {
                            result.soustotal += d.TotalAFacturer;
                        }
                        else if (d.ModeFacturation == Entites.Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
                        {
                            // Here Escompte is a fraction. For example, Prix 10.00 with Escompte
                            // 0.15 gives a unit price of 10.00 − 1.50 = 8.50, and a billed
                            // quantity of 3 adds 25.50.
                            decimal prixReelEsc = d.Prix - Math.Round(d.Prix * d.Escompte, 2, MidpointRounding.AwayFromZero);
                            result.soustotal += Math.Round(d.QuantiteFacturer * prixReelEsc, 2, MidpointRounding.AwayFromZero);
                        }
                        else if (d.ModeFacturation == Entites.Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
                        {
                            // QuantiteFacturer holds a percentage of the sold total. For example,
                            // a unit price of 8.50 with 10 sold gives 85.00, and 40 adds 0.40 ×
                            // 85.00 = 34.00, with each step rounded to cents.
                            decimal prixReelEsc = d.Prix - Math.Round(d.Prix * d.Escompte, 2, MidpointRounding.AwayFromZero);
                            decimal totvente = Math.Round(d.QuantiteVendue * prixReelEsc, 2, MidpointRounding.AwayFromZero);
                            decimal taux = d.QuantiteFacturer / 100;
                            result.soustotal += Math.Round(taux * totvente, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    // If the group's tax list is not loaded, it is fetched first. Only the first
                    // two taxes are used, and each is applied to the subtotal alone. For example,
                    // 100.00 at 0.05 and 0.09975 gives 5.00 and 9.98, since 9.975 rounds away from
                    // zero.
                    Comptabilite.Taxe.Groupe groupe = GetDb.GetTaxe.GetGroupeParId(commande, multiTransaction.IdGroupeTaxe);
                    if (groupe.LstTaxes == null)
                        groupe.GetLstTaxe(commande);
                    for (int i = 0; i < 2; i++)
                    {
                        if (i == 0 && groupe.LstTaxes.Count > 0)
                        {
                            result.taxe1 = Math.Round(result.soustotal * groupe.LstTaxes[0].Taux, 2, MidpointRounding.AwayFromZero);
                            result.libelleTaxe1 = groupe.LstTaxes[0].Abreviation;
                        }
                        else if (i == 1 && groupe.LstTaxes.Count > 1)
                        {
                            result.taxe2 = Math.Round(result.soustotal * groupe.LstTaxes[1].Taux, 2, MidpointRounding.AwayFromZero);
                            result.libelleTaxe2 = groupe.LstTaxes[1].Abreviation;
                        }
                    }
                    var lstexempt = GetDb.GetClient.GetLstExemptionParClient(commande, multiTransaction.IdClient);
                    foreach (Comptabilite.Client.Exemption exempt in lstexempt)
                    {
                        Comptabilite.Taxe taxe = GetDb.GetTaxe.GetTaxeParId(commande, exempt.IdTaxe);
                        if (taxe.Abreviation == result.libelleTaxe1)
                            result.taxe1 = 0;
                        else if (taxe.Abreviation == result.libelleTaxe2)
                            result.taxe2 = 0;
                    }
                    // The receivable exemptions are looked up through the client's IdRecevable,
                    // because a multi-transaction supplies no receivable of its own here.
                    var lstexemptRecev = GetDb.GetRecevable.GetLstExemptionParRecevable(commande, client.IdRecevable);
                    foreach (Comptabilite.Recevable.Exemption exempt in lstexemptRecev)
                    {
                        Comptabilite.Taxe taxe = GetDb.GetTaxe.GetTaxeParId(commande, exempt.IdTaxe);
                        if (taxe.Abreviation == result.libelleTaxe1)
                            result.taxe1 = 0;
                        else if (taxe.Abreviation == result.libelleTaxe2)
                            result.taxe2 = 0;
                    }
                    taxe1Libeller = result.libelleTaxe1 ?? string.Empty;
                    taxe2Libeller = result.libelleTaxe2 ?? string.Empty;
                    taxe1Total = result.taxe1;
                    taxe2Total = result.taxe2;
                    soustotal = result.soustotal;
                    totalAPayer = soustotal + taxe1Total + taxe2Total;
                }
                else if (inscription != null)
                {
                    // For an inscription, the totals are rebuilt from its accounting lines. Lines
                    // posted to a tax's collected account become taxes, and all other lines make
                    // up the subtotal.
                    paiementrecu = GetDb.GetPaiementClient.GetTotalPayeParInscription(commande, inscription.IdInscriptionClient);
                    if (recev == null)
                        recev = GetDb.GetRecevable.GetRecevableParId(commande, inscription.IdRecevable);
                    var lstDetailsIns = GetDb.GetInscriptionClient.GetLstDetailParInscription(commande, inscription.IdInscriptionClient);
                    var lstTaxes = GetDb.GetTaxe.GetLstTaxe(commande);

                    decimal sub_total = 0;
                    decimal sub_total_debit = 0;
                    decimal sub_total_credit = 0;
                    decimal tps = 0;
                    decimal tvq = 0;
                    Dictionary<int, decimal> montantsTaxes = new Dictionary<int, decimal>();

                    // Accounts are collected in a dictionary keyed by the collected-tax account,
                    // so several lines on the same account add up together.
                    foreach (var d in lstDetailsIns)
                    {
                        // Lines with Ordre 1 are left out of both the subtotal and the taxes.
                        if (d.Ordre == 1)
                            continue;
                        // A line counts as a tax when its account is some tax's collected account,
                        // and either that account was already seen or fewer than two tax accounts
                        // have been seen. A third distinct tax account therefore falls into the
                        // subtotal. Tax amounts are read with GetMontant(false), and other amounts
                        // with GetMontant(true).
                        if (lstTaxes.Any(t => t.IdComptePercue == d.IdCompte) && (montantsTaxes.ContainsKey(d.IdCompte) || montantsTaxes.Count < 2))
                        {
                            if (montantsTaxes.ContainsKey(d.IdCompte))
                                montantsTaxes[d.IdCompte] += d.GetMontant(false);
                            else
                                montantsTaxes.Add(d.IdCompte, d.GetMontant(false));
                        }
                        else
                        {
                            if (d.EcritureDebitCredit == Comptabilite.EcritureComptable.Detail.DebitCredit.debit)
                                sub_total_debit += d.GetMontant(true);
                            else if (d.EcritureDebitCredit == Comptabilite.EcritureComptable.Detail.DebitCredit.credit)
                                sub_total_credit += d.GetMontant(true);
                        }
                    }
                    // The subtotal is credits minus debits. For example, 500.00 in credits and 0
                    // in debits gives 500.00.
                    sub_total = sub_total_credit - sub_total_debit;
                    soustotal = sub_total;

                    Comptabilite.Taxe.Groupe groupeTaxe = null;
                    if(inscription.IdTaxeGroupe>0)
                        groupeTaxe = GetDb.GetTaxe.GetGroupeParId(commande, inscription.IdTaxeGroupe);
                    // Within the inscription's tax group, the tax with Ordre 1 fills the first tax
                    // and its label, and Ordre 2 fills the second. Each matched account is removed
                    // so the loop below does not count it again.
                    if(groupeTaxe != null)
                    {
                        foreach (var t in groupeTaxe.LstTaxes)
                        {
                            if (montantsTaxes.ContainsKey(t.IdComptePercue))
                            {
                                if (t.Ordre == 1)
                                {
                                    tps += montantsTaxes[t.IdComptePercue];
                                    taxe1Libeller = t.Abreviation;
                                }
                                else if (t.Ordre == 2)
                                {
                                    tvq += montantsTaxes[t.IdComptePercue];
                                    taxe2Libeller = t.Abreviation;
                                }

                                montantsTaxes.Remove(t.IdComptePercue);
                            }
                        }
                    }
                    // Accounts the group did not place are taken in the dictionary's enumeration
                    // order. The first is added to tax 1, and every later one is added to tax 2,
                    // whose label is overwritten each time.
                    int rangTaxe = 1;
                    foreach (var pair in montantsTaxes)
                    {
                        Comptabilite.Taxe taxe = lstTaxes.Find(f => f.IdComptePercue == pair.Key);
                        if (rangTaxe == 1)
                        {
                            tps += pair.Value;
                            if (taxe != null)
                                taxe1Libeller = taxe.Abreviation;
                        }
                        else
                        {
                            tvq += pair.Value;
                            if (taxe != null)
                                taxe2Libeller = taxe.Abreviation;
                        }
                        rangTaxe++;
                    }
                    taxe1Total = tps;
                    taxe2Total = tvq;

                    totalAPayer = sub_total + taxe1Total + taxe2Total;
                }

                // Only the first detail whose product is the configured surcharge product is used.
                // Here Escompte is a percent, and nulls count as 0. For example, Prix 20.00 with
                // Escompte 10 gives 18.00, and a quantity of 2 gives 36.00.
                Entites.Transaction.Detail detail_sorcharge = details.Find(d => d.IdProduit.HasValue && d.IdProduit.Value == param.IdProduitSurchargeAchat);
                if (detail_sorcharge != null)
                {
                    surcharge = Math.Round((detail_sorcharge.Prix ?? 0) - (detail_sorcharge.Prix ?? 0) * ((detail_sorcharge.Escompte ?? 0) / 100), 2, MidpointRounding.AwayFromZero) * ((detail_sorcharge.QteVendue.HasValue ? detail_sorcharge.QteVendue.Value : 0));
                }
            }

            SetReportParameter(report, "Surcharge", surcharge);
            SetReportParameter(report, "LibellerTaxe01", taxe1Libeller);
            SetReportParameter(report, "LibellerTaxe02", taxe2Libeller);
            SetReportParameter(report, "MontantTaxe01", taxe1Total);
            SetReportParameter(report, "MontantTaxe02", taxe2Total);
            // The amount due is the total less payments received. For example, 1149.75 − 200.00
            // prints 949.75. The surcharge stays inside this amount.
            SetReportParameter(report, "APayer", totalAPayer - paiementrecu);
            // The surcharge is taken out of both subtotals and passed as its own parameter, so the
            // layout can print it on a separate line.
            SetReportParameter(report, "SousTotal", soustotal - surcharge);
            SetReportParameter(report, "SousTotalAvantRetenue", soustotal_avant_ret - surcharge);

            // For a quotation, APayer is set a second time, now to the text "N/A", which replaces
            // the amount set above.
            if (transaction != null && transaction.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission)
                SetReportParameter(report, "APayer", "N/A");

            //Entente de transport
            if (moduleDistributeurActif && transaction != null)
            {
                // The frequency text is chosen in the bill-to party's language and passed through
                // ToLowerFirstLetterCapitalize. It is set only when a transport record exists.
                Entites.Transaction.Transport transport = GetDb.GetFacturation.GetTransportPourAffichage(commande, transaction.IdTransaction);
                if (transport != null)
                    SetReportParameter(report, "EntenteTransport", ToLowerFirstLetterCapitalize(istransAngl ? transport.FrequenceAn : transport.FrequenceFr));
            }

            //Liste des Articles et Autres options
            report.DataSource = listeDetails;
            // These fields hold what the band scan finds. The detail table is the first table in
            // the detail band. Each footer control is the last control of its kind in its band,
            // because later matches overwrite earlier ones.
            DevExpress.XtraReports.UI.XRTable table_detail = null;
            DevExpress.XtraReports.UI.XRRichText condition_vente_tb = null,
            condition_vente_pied = null;
            DevExpress.XtraReports.UI.XRTable pied_table = null;
            DevExpress.XtraReports.UI.XRPictureBox pied_sign = null,
            pic_sign_sig = null;
            // The report's bands are scanned once. Page header labels are shown, the detail band's
            // height is set, and the footer controls are collected for the changes that follow.
            foreach (Band band in report.Bands)
            {
                if (band is DevExpress.XtraReports.UI.PageHeaderBand)
                {
                    var pgheader = (DevExpress.XtraReports.UI.PageHeaderBand)band;
                    foreach (var panel in pgheader.AllControls<DevExpress.XtraReports.UI.XRPanel>())
                    {
                        foreach (var controle in panel.Controls)
                        {
                            // The transport agreement label is found only among controls placed
                            // directly inside panels of the page header. It is made visible only
                            // when the distributor module is active.
                            if (moduleDistributeurActif && controle is DevExpress.XtraReports.UI.XRLabel && ((DevExpress.XtraReports.UI.XRLabel)controle).Name == "lblEntTransport")
                            {
                                ((DevExpress.XtraReports.UI.XRLabel)controle).Visible = true;
                            }
                        }
                    }
                }
                else if (band is DevExpress.XtraReports.UI.DetailBand)
                {
                    var detail = (DevExpress.XtraReports.UI.DetailBand)band;
                    // Unless single spacing is requested, each detail row is 75 units tall.
                    if (!simpleInterLigne)
                        detail.HeightF = 75;
                    foreach (var it in detail.Controls)
                        if (it is DevExpress.XtraReports.UI.XRTable)
                        {
                            table_detail = (DevExpress.XtraReports.UI.XRTable)it;
                            break;
                        }
                }
                else if (band is DevExpress.XtraReports.UI.PageFooterBand)
                {
                    // In the page footer, the rich text is the slot for the conditions of sale,
                    // and the picture box is the slot for the signature.
                    var pg_footer_band = (DevExpress.XtraReports.UI.PageFooterBand)band;
                    foreach (var iz in pg_footer_band.Controls)
                    {
                        if (iz is DevExpress.XtraReports.UI.XRRichText)
                            condition_vente_tb = (DevExpress.XtraReports.UI.XRRichText)iz;
                        else if (iz is DevExpress.XtraReports.UI.XRPictureBox)
                            pied_sign = (DevExpress.XtraReports.UI.XRPictureBox)iz;
                    }
                }
                else if (band is DevExpress.XtraReports.UI.ReportFooterBand)
                {
                    // The "before holdback" labels are shown when an amount before holdback
                    // exists. Otherwise, on the dynamic holdback path, only the caption label is
                    // widened by 90 and given the calculation message. Both checks are in one
                    // else-if chain, so at most one of them applies to each label.
                    var report_footer_band = (DevExpress.XtraReports.UI.ReportFooterBand)band;
                    foreach (var ic in report_footer_band.Controls)
                    {
                        if (ic is DevExpress.XtraReports.UI.XRRichText)
                            condition_vente_pied = (DevExpress.XtraReports.UI.XRRichText)ic;
                        else if (ic is DevExpress.XtraReports.UI.XRTable)
                            pied_table = (DevExpress.XtraReports.UI.XRTable)ic;
                        else if (ic is DevExpress.XtraReports.UI.XRPictureBox)
                            pic_sign_sig = (DevExpress.XtraReports.UI.XRPictureBox)ic;
                        else if (soustotal_avant_ret != 0 && ic is DevExpress.XtraReports.UI.XRLabel && (((DevExpress.XtraReports.UI.XRLabel)ic).Name == "lblLibellerSTavantRetenue" || ((DevExpress.XtraReports.UI.XRLabel)ic).Name == "lblSTAvantRetenue"))
                        {
                            ((DevExpress.XtraReports.UI.XRLabel)ic).Visible = true;
                        }
                        else if (isTauxCompose && ic is DevExpress.XtraReports.UI.XRLabel && ((DevExpress.XtraReports.UI.XRLabel)ic).Name == "lblLibellerSTavantRetenue")
                        {
                            ((DevExpress.XtraReports.UI.XRLabel)ic).WidthF += 90;
                            ((DevExpress.XtraReports.UI.XRLabel)ic).Text = messageSupTauxCompose;
                            ((DevExpress.XtraReports.UI.XRLabel)ic).Visible = true;
                        }
                    }
                }
            }

            // Columns are hidden by clearing a cell's bindings and text. A cell matches only when
            // a binding's trimmed expression is exactly the bracketed field name, so "[Prix]"
            // matches but "[Prix] * 2" does not.
            if (table_detail != null)
            {
                foreach (var row_ in table_detail.Controls)
                {
                    if (row_ is DevExpress.XtraReports.UI.XRTableRow)
                    {
                        foreach (DevExpress.XtraReports.UI.XRTableCell cell in ((DevExpress.XtraReports.UI.XRTableRow)row_).Cells)
                        {
                            // When quantities are not printed, both the sold and shipped quantity
                            // cells are blanked on every row.
                            if (!impQte && (cell.ExpressionBindings.Count(b => b.Expression.Trim() == "[QteVendue]") > 0 || cell.ExpressionBindings.Count(b => b.Expression.Trim() == "[QteExpedie]") > 0))
                            {
                                cell.ExpressionBindings.Clear();
                                cell.Text = "";
                            }
                            if (!impPrix && (cell.ExpressionBindings.Count(b => b.Expression.Trim() == "[PrixVente]") > 0 || cell.ExpressionBindings.Count(b => b.Expression.Trim() == "[Prix]") > 0 ||
                                cell.ExpressionBindings.Count(b => b.Expression.Trim() == "[PrixRegulier]") > 0 || cell.ExpressionBindings.Count(b => b.Expression.Trim() == "[Escompte]") > 0 ||
                                cell.ExpressionBindings.Count(b => b.Expression.Trim() == "[Entente]") > 0))
                            {
                                cell.ExpressionBindings.Clear();
                                cell.Text = "";
                            }
                            if (impDossierClient && cell.ExpressionBindings.Count(b => b.Expression.Trim() == "[Total]") > 0)
                            {
                                cell.ExpressionBindings.Clear();
                                cell.Text = "";
                            }
                            //changer couleur des rangés
                            cell.BeforePrint += (s, e) =>
                            {
                                // The same cell control prints every row. Its colors are therefore
                                // reset to black on white before each row, so a yellow or red row
                                // does not carry its colors into the next one.
                                var crnt_cell = (DevExpress.XtraReports.UI.XRTableCell)s;
                                var dta = ((MobileRensatix.Models.FactureDetailDto)crnt_cell.Report.GetCurrentRow());
                                if (dta == null)
                                    return;
                                crnt_cell.ForeColor = System.Drawing.Color.Black;
                                crnt_cell.BackColor = System.Drawing.Color.White;
                                // Group title and group total rows get a yellow background, unless
                                // only groups are being printed. Holdback lines are printed in red
                                // text instead.
                                if (!impSeulementGroupe && (dta.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.titreGroupe || dta.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.totalGroupe))
                                {
                                    crnt_cell.BackColor = System.Drawing.Color.Yellow;
                                }
                                else if (dta.RetenueContractuelle)
                                {
                                    crnt_cell.ForeColor = System.Drawing.Color.Red;
                                }
                            };
                            cell.EvaluateBinding += (s, e) =>
                            {
                                // This handler runs for each bound value of each row, reading the
                                // current DTO. It can replace the printed value without changing
                                // the data.
                                var crnt_cell = (DevExpress.XtraReports.UI.XRTableCell)s;
                                var dta = ((MobileRensatix.Models.FactureDetailDto)crnt_cell.Report.GetCurrentRow());
                                if (dta == null)
                                    return;
                                // When prices are hidden, line totals are blanked, but group
                                // totals still print.
                                if (!impPrix && e.Binding.DataMember == "Total" && dta.TypeLigne != Entites.Transaction.Detail.TypeDeLigne.totalGroupe)
                                    e.Value = null;
                                // Ordinary lines stop here. The steps below reshape only group
                                // title and group total rows.
                                if (dta.TypeLigne != Entites.Transaction.Detail.TypeDeLigne.titreGroupe  && dta.TypeLigne != Entites.Transaction.Detail.TypeDeLigne.totalGroupe)
                                    return;
                                if (dta.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.totalGroupe && e.Binding.DataMember == "Total")
                                {
                                    return;
                                }
                                else if (dta.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.totalGroupe && e.Binding.DataMember == "Description")
                                {
                                    // On a group total row, the description is printed as "TOTAL "
                                    // followed by the group name in capitals. For example,
                                    // "Cabinets" prints "TOTAL CABINETS".
                                    string note = string.Format("TOTAL {0}", dta.Description.ToUpper());
                                    e.Value = note;
                                }
                                else if (e.Binding.DataMember != "Description")
                                    e.Value = null;
                            };
                        }
                    }
                }
            }
            //Condition de vente et signature
            if (idConditionVente > 0 && (condition_vente_tb != null || condition_vente_pied != null))
            {
                // The conditions of sale come from the first rich text in the template with this
                // id. That template must contain such a control, because its RTF is read without a
                // check.
                Comptabilite.Template template_ = GetDb.GetTemplate.GetTemplate(commande, idConditionVente);
                var xtraCondV = new Comptabilite.XtraRapportFacturation.XtraConditionsDeVente(false);
                using (MemoryStream stream = new MemoryStream(template_.Fichier))
                {
                    xtraCondV.LoadLayoutFromXml(stream, false);
                }
                DevExpress.XtraReports.UI.XRRichText rtf_condition = null;
                foreach (var c in xtraCondV.AllControls<DevExpress.XtraReports.UI.XRRichText>())
                {
                    rtf_condition = c;
                    break;
                }
                if (condition_vente_tb != null)
                {
                    // The RTF is injected as a quoted string expression evaluated on BeforePrint.
                    // Single quotes are doubled to escape them inside the literal, so "l'acheteur"
                    // becomes "l''acheteur".
                    condition_vente_tb.ExpressionBindings.Add(new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Rtf", string.Format("'{0}'", rtf_condition.Rtf.Replace("'", "''"))));
                }
                if (condition_vente_pied != null)
                {
                    condition_vente_pied.ExpressionBindings.Add(new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Rtf", string.Format("'{0}'", rtf_condition.Rtf.Replace("'", "''"))));
                }
            }
            else
            {
#pragma warning disable
                // With no conditions of sale, both rich texts are emptied so that any RTF left in
                // the layout does not print.
                if (condition_vente_tb != null)
                {
                    condition_vente_tb.NullValueText = "";
                    condition_vente_tb.Rtf = null;
                }
                if (condition_vente_pied != null)
                {
                    condition_vente_pied.NullValueText = "";
                    condition_vente_pied.Rtf = null;
                }
#pragma warning restore
            }
            //Tableau de paiement
            List<Entites.Transaction.Paiement> lstPaie = new List<Entites.Transaction.Paiement>();
            // Payments follow the same order of sources as the totals. A multi-transaction lists
            // none, and with impDossierClient the list stays empty.
            if (!impDossierClient)
            {
                if (idFacture > 0)
                    lstPaie = GetDb.GetPaiementClient.GetLstPaiementsParFacture(commande, idFacture);
                else if (transaction != null)
                    lstPaie = GetDb.GetPaiementClient.GetLstPaiementsParTransac(commande, transaction.IdTransaction);
                else if (inscription != null)
                    lstPaie = GetDb.GetPaiementClient.GetLstPaiementsParInscriptionClient(commande, inscription.IdInscriptionClient);
            }

            // Payments are printed in date order. The first payment fills the template's first
            // row, and each later payment is inserted below the current last row. Each cell
            // receives a quoted literal: the lowercased payment mode, the short date, and the
            // amount in currency format. Rows with fewer cells simply receive fewer values.
            if (pied_table != null && lstPaie.Count > 0)
            {
                int jj = 0;
                foreach (var p in lstPaie.OrderBy(p => p.Date))
                {
                    string nomMode = string.Empty;
                    Comptabilite.ModePaiement mode = GetDb.GetModePaiement.GetModePaiementParId(commande, p.IdModePaiement);
                    if (mode != null)
                        nomMode = mode.Nom;

                    DevExpress.XtraReports.UI.XRTableRow rw;
                    // The first row is reused rather than inserted, so a single payment takes no
                    // extra space.
                    if (jj == 0)
                        rw = pied_table.Rows[0];
                    else
                        rw = pied_table.InsertRowBelow(pied_table.Rows[pied_table.Rows.Count - 1]);
                    if (rw.Cells.Count > 0)
                        rw.Cells[0].ExpressionBindings.Add(new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", string.Format("'{0}'", nomMode.ToLower())));
                    if (rw.Cells.Count > 1)
                        rw.Cells[1].ExpressionBindings.Add(new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", string.Format("'{0}'", p.Date.ToShortDateString())));
                    if (rw.Cells.Count > 2)
                        rw.Cells[2].ExpressionBindings.Add(new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", string.Format("'{0}'", p.Montant.ToString("C"))));
                    jj++;
                }
            }

            //Signature
            string dataX = string.Empty;
            string dataY = string.Empty;
            if (transaction != null)
            {
                // The signature is stored as two values, but only the first one is drawn.
                object[] vals = GetDb.GetFacturation.GetSignatureTransactionParIdTransaction(commande, transaction.IdTransaction);
                dataX = Convert.ToString(vals[0]);
                dataY = Convert.ToString(vals[1]);
            }

            //Affichage du jSignature
            if (!string.IsNullOrWhiteSpace(dataX) && (pied_sign != null || pic_sign_sig != null))
            {
                //extraire de la base les données Data/DataX/DataY 
                Base30Converter bc = new Base30Converter();
                // The jSignature base30 data is decoded into stroke paths. These become SVG text,
                // which the Svg library renders to a bitmap, saved as PNG bytes and converted back
                // to an Image. The same image goes to both signature boxes.
                var pathy = bc.GetData(dataX);

                //passer les donnéesen format SVG
                string svgString1 = SVGConverter.ToSVG(pathy);

                //Convertir données SVG en IMAGE
                var memstrm = new MemoryStream(Encoding.ASCII.GetBytes(svgString1));
#pragma warning disable
                // The finally block only disposes the SVG source stream. An error while rendering
                // is not caught here and reaches the caller.
                try
                {
                    var svgDocument = SvgDocument.Open<SvgDocument>(memstrm, (Dictionary<string, string>)null);
                    using (MemoryStream image = new MemoryStream())
                    {
                        svgDocument.Draw().Save(image, System.Drawing.Imaging.ImageFormat.Png);
                        System.Drawing.Image img = (System.Drawing.Image)new ImageConverter().ConvertFrom(image.ToArray());

                        if (pied_sign != null)
                            pied_sign.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(img);
                        if (pic_sign_sig != null)
                            pic_sign_sig.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(img);
                    }
                }
#pragma warning restore
                finally
                {
                    if (memstrm != null)
                        memstrm.Dispose();
                }
            }
            // For idFacture -5, a red diagonal watermark is drawn in front of the page content.
            // Its text depends on the client's language: English clients see "PRO FORMA" and all
            // others "PROFORMA".
            if (idFacture == -5)
            {
                var waterMark = new DevExpress.XtraPrinting.Drawing.Watermark();
                waterMark.Text = client.LangueDuClient == Parametre.Langue.anglais ? "PRO FORMA" : "PROFORMA";
                waterMark.TextTransparency = 155;
                waterMark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                waterMark.TextPosition = DevExpress.XtraPrinting.Drawing.WatermarkPosition.InFront;
                waterMark.ForeColor = System.Drawing.Color.Red;
                waterMark.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 56F);
                report.Watermarks.Add(waterMark);
            }
            // The report is returned fully prepared, and the caller decides whether to preview,
            // print or export it.
            return report;
        }
    }
}
