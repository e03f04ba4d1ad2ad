/*
 * Builds the general-ledger report and checks T5018 XML files against a set of schemas, plus a
 * small client-name helper. GetGrandLivre loads the detailed ledger rows, inserts an
 * opening-balance row ahead of each account's rows, and can replace transfer rows with their
 * per-client archive details before passing the list to the report and generating it.
 * T5018Validator loads each schema from storage into one schema set and streams the XML file
 * through a validating reader. Every schema or validation message lands in the static
 * xml_warnings_and_errors field, which the validator clears first and returns at the end.
 */
using System;
using RENSATIX.Comptabilite.XtraRapportComptabilite;
using Microsoft.VisualBasic;
using RENSATIX.Rapports;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Entites;
using System.Xml.Serialization;
using System.IO;
using Newtonsoft.Json;
using DevExpress.XtraPrinting;
using Dapper;
using System.Dynamic;
using System.Windows.Forms;
using Svg;
using System.Xml;
using System.ComponentModel;
using ClosedXML.Excel;
using static RENSATIX.Entites.GetDatabase.Fournisseur;

namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {
        /// <summary>
        /// Returns the generated report. Opening balances are only added when both periods are
        /// given or when the previous exercise is still open. Transfer expansion and the final sort
        /// only happen when affDetailTransfert is true; otherwise the rows keep the order returned
        /// by GetLstComptesDetailles.
        /// </summary>
        public static XtraComptesDetailles GetGrandLivre(ReportHeader header, Exercice exer, Exercice exercicePrecedent, DateTime? date, Exercice.Periode periodeDe, Exercice.Periode periodeA, string compteDe, string compteA, bool affDescriptionGL, bool pageBreak = false, bool affDetailTransfert = false, bool affDevises = false, int typeEcriture = -1, int idSuccursale = 0)
        {
            header.Title = Comptabilite.RapportsToString(Comptabilite.Rapports.grandLivre).ToUpper();
            header.IdSuccursale = idSuccursale;
            List<CompteGL.Transaction> listeComptesDetailles = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstComptesDetailles(exer, date, periodeDe, periodeA, compteDe, compteA, typeEcriture, idSuccursale);

            if (periodeDe != null && periodeA != null)
            {
                // Looks up the period whose Ordre is one below periodeDe in the same exercise. Its
                // Fin becomes the date of the opening row.
                var periodePrecedente = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(periodeDe.IdExercice, periodeDe.Ordre - 1);

                // GroupBy buffers the whole source when enumeration starts, so inserting into
                // listeComptesDetailles inside this loop does not disturb the iteration.
                foreach (var pair in listeComptesDetailles.GroupBy(c => c.IdCompteGL))
                {
                    CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(pair.Key);

                    decimal solde;
                    // Revenue and expense accounts start from zero when the previous period
                    // belongs to another exercise than periodeDe. Every other case sums the
                    // earlier periods of the current exercise.
                    if (periodePrecedente.IdExercice != periodeDe.IdExercice && (compte.CategorieDuCompte == CompteGL.Categorie.revenus || compte.CategorieDuCompte == CompteGL.Categorie.depenses))
                        solde = 0m;
                    else
                    {
                        var periodesDeBalance = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstDetailDeBalance(pair.Key, periodeDe.IdExercice, null, null, false, idSuccursale);

                        // Keeps only periods before the start of the range. For example, with
                        // periodeDe.Ordre = 4, periods 1 to 3 remain and their GetCourant values
                        // are summed.
                        periodesDeBalance.RemoveAll(d => d.Ordre >= periodeDe.Ordre);

                        solde = periodesDeBalance.Sum(d => d.GetCourant());
                    }

                    // Balance-sheet accounts also carry over the previous exercise's balance while
                    // that exercise is not closed. Revenue and expense accounts never take this
                    // carry-over.
                    if (exercicePrecedent != null)
                        if (!exercicePrecedent.Fermer)
                            if (compte.CategorieDuCompte != CompteGL.Categorie.revenus && compte.CategorieDuCompte != CompteGL.Categorie.depenses)
                                solde += Singleton.GetInstance.GetDatabase.GetCompteGL.GetSoldeParCompte(compte.IdCompteGL, exercicePrecedent, null, idSuccursale: idSuccursale);

                    // GetDebitCredit picks the column for the balance. If it returns neither side,
                    // both Debit and Credit stay at their default.
                    var typeGL = GetDebitCredit(solde, compte);
                    CompteGL.Transaction transaction = new CompteGL.Transaction();

                    if (typeGL == EcritureComptable.Detail.DebitCredit.credit)
                        transaction.Credit = solde;
                    else if (typeGL == EcritureComptable.Detail.DebitCredit.debit)
                        transaction.Debit = solde;

                    transaction.IdCompteGL = pair.Key;
                    transaction.NumeroCompteGL = pair.ToList().First().NumeroCompteGL;
                    // Uses the end of the previous exercise when the looked-up period has Ordre 0
                    // and a previous exercise exists; otherwise uses the end of the previous
                    // period.
                    transaction.Date = periodePrecedente.Ordre == 0 && exercicePrecedent != null ? exercicePrecedent.Fin : periodePrecedente.Fin;
                    transaction.Description = Langue.IsAnglais() ? "Previous balance" : "Solde précédent";
                    // Period 0 puts this row ahead of any positive period when the list is sorted
                    // later.
                    transaction.Periode = 0;

                    // Inserts before the account's first row, so each account's opening balance is
                    // printed first.
                    var index = listeComptesDetailles.IndexOf(listeComptesDetailles.First(c => c.IdCompteGL == pair.Key));
                    listeComptesDetailles.Insert(index, transaction);
                }
                
            }
            else if (exercicePrecedent != null && !exercicePrecedent.Fermer)
            {
                // No period range given: only balance-sheet accounts get an opening row, taken
                // from the unclosed previous exercise and dated at its end.
                foreach (var pair in listeComptesDetailles.GroupBy(c => c.IdCompteGL))
                {
                    CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(pair.Key);

                    if (compte.CategorieDuCompte == CompteGL.Categorie.revenus || compte.CategorieDuCompte == CompteGL.Categorie.depenses)
                        continue;

                    decimal solde = Singleton.GetInstance.GetDatabase.GetCompteGL.GetSoldeParCompte(pair.Key, exercicePrecedent, null, idSuccursale: idSuccursale);

                    var typeGL = GetDebitCredit(solde, Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(pair.Key));
                    CompteGL.Transaction transaction = new CompteGL.Transaction();

                    if (typeGL == EcritureComptable.Detail.DebitCredit.credit)
                        transaction.Credit = solde;
                    else if (typeGL == EcritureComptable.Detail.DebitCredit.debit)
                        transaction.Debit = solde;

                    transaction.IdCompteGL = pair.Key;
                    transaction.NumeroCompteGL = pair.ToList().First().NumeroCompteGL;
                    transaction.Date = exercicePrecedent.Fin;
                    transaction.Description = Langue.IsAnglais() ? "Previous balance" : "Solde précédent";
                    transaction.Periode = 0;

                    var index = listeComptesDetailles.IndexOf(listeComptesDetailles.First(c => c.IdCompteGL == pair.Key));
                    listeComptesDetailles.Insert(index, transaction);
                }
            }

            if (affDetailTransfert)
            {
                // FindAll returns a separate list, so rows can be removed from
                // listeComptesDetailles while this list is iterated.
                var listeTransfert = listeComptesDetailles.FindAll(c => c.IdArchive != null && c.IdArchive > 0);

                foreach (var transfert in listeTransfert)
                {
                    var index = listeComptesDetailles.IndexOf(transfert);
                    listeComptesDetailles.RemoveAt(index);

                    var compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(transfert.IdCompteGL);
                    // Keeps only the archive details posted to the same account as the transfer
                    // row being replaced.
                    var listeDetail = Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstDtlArchive(transfert.IdArchive.Value).FindAll(a => a.IdCompteGL == transfert.IdCompteGL);

                    foreach (var detailClient in listeDetail)
                    {
                        CompteGL.Transaction transaction = new CompteGL.Transaction();
                        transaction.IdCompteGL = transfert.IdCompteGL;
                        transaction.NumeroCompteGL = transfert.NumeroCompteGL;
                        transaction.NumeroTransaction = transfert.NumeroTransaction;
                        transaction.DescriptionGL = transfert.DescriptionGL;
                        transaction.Description = detailClient.Client;
                        transaction.Periode = transfert.Periode;
                        transaction.Date = detailClient.Date;
                        transaction.IdArchive = transfert.IdArchive;

                        var typeGL = GetDebitCredit(detailClient.Montant, compte);

                        // Anything GetDebitCredit does not classify as debit goes to Credit.
                        if (typeGL == EcritureComptable.Detail.DebitCredit.debit)
                            transaction.Debit = detailClient.Montant;
                        else
                            transaction.Credit = detailClient.Montant;

                        // Every detail is inserted at the removed row's position, so each insert
                        // pushes the earlier ones down. The sort that follows restores a stable
                        // order.
                        listeComptesDetailles.Insert(index, transaction);
                    }

                }

                // Orders by account number, then period (opening rows at 0 first), date and
                // transaction number.
                listeComptesDetailles = listeComptesDetailles.OrderBy(c => c.NumeroCompteGL)
                                    .ThenBy(c => c.Periode)
                                    .ThenBy(c => c.Date)
                                    .ThenBy(c => c.NumeroTransaction)
                                    .ToList();
            }

            XtraComptesDetailles Bal = new XtraComptesDetailles(header, listeComptesDetailles, affDescriptionGL);
            
            // PageBreak and RemoveColumnDevise change the layout, so both run before
            // CreateDocument builds the pages.
            if (pageBreak)
                Bal.PageBreak();

            if (!affDevises)
                Bal.RemoveColumnDevise();

            Bal.CreateDocument();

            return Bal;
        }

        public static string GetNomClient(Client client)
        {
            // Companies show only Nom; other client types show "Prenom Nom" with one space.
            return client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
        }

        #region T5018 Validator

        // Schémas XML de l'ARC (T619 / T5018) conservés dans le stockage Google Cloud.
        private const string T5018_VALIDATOR_BUCKET = "rensatix-storage";
        /// <summary>
        /// Schema file names, each fetched from the bucket above and added to the schema set in the
        /// order listed in T5018Validator.
        /// </summary>
        private const string T5018_VALIDATOR_XML_XSD = "xml.xsd";
        private const string T5018_VALIDATOR_STANDARD_DATA_TYPES_XSD = "standarddatatypes.xsd";
        private const string T5018_VALIDATOR_CRA_COMMON_STRUCTURES_XSD = "cracommonstructures.xsd";
        private const string T5018_VALIDATOR_LEMM_COMMON_TYPES_XSD = "lemmcommontypes.xsd";
        private const string T5018_VALIDATOR_SIMPLE_XSD = "simple.xsd";
        private const string T5018_VALIDATOR_T5018_XSD = "T5018.xsd";
        private const string T5018_VALIDATOR_COMPLEX_CUSTOM_XSD = "complex_custom.xsd";
        private const string T5018_VALIDATOR_t619_t5018_XSD = "T619_T5018.xsd";
        /// <summary>
        /// Shared by T5018Validator and XmlValidationEventHandler: cleared at the start of each
        /// validation, appended by every event, and returned at the end.
        /// </summary>
        private static string xml_warnings_and_errors;

        public static string T5018Validator(string xml_filepath)
        {
            xml_warnings_and_errors = string.Empty;

            XmlReaderSettings validatorSettings = new XmlReaderSettings();

            // Each schema gets its own memory stream, disposed once XmlSchema.Read has parsed it.
            // Schema read errors go to the same handler as validation messages.
            using (MemoryStream msT619_T5018 = new MemoryStream())
            {
                Methodes.DownloadFileFromBucket(msT619_T5018, T5018_VALIDATOR_BUCKET, T5018_VALIDATOR_XML_XSD);
                validatorSettings.Schemas.Add(System.Xml.Schema.XmlSchema.Read(msT619_T5018, new System.Xml.Schema.ValidationEventHandler(XmlValidationEventHandler)));
            }

            using (MemoryStream msT619_T5018 = new MemoryStream())
            {
                Methodes.DownloadFileFromBucket(msT619_T5018, T5018_VALIDATOR_BUCKET, T5018_VALIDATOR_STANDARD_DATA_TYPES_XSD);
                validatorSettings.Schemas.Add(System.Xml.Schema.XmlSchema.Read(msT619_T5018, new System.Xml.Schema.ValidationEventHandler(XmlValidationEventHandler)));
            }

            using (MemoryStream msT619_T5018 = new MemoryStream())
            {
                Methodes.DownloadFileFromBucket(msT619_T5018, T5018_VALIDATOR_BUCKET, T5018_VALIDATOR_CRA_COMMON_STRUCTURES_XSD);
                validatorSettings.Schemas.Add(System.Xml.Schema.XmlSchema.Read(msT619_T5018, new System.Xml.Schema.ValidationEventHandler(XmlValidationEventHandler)));
            }

            using (MemoryStream msT619_T5018 = new MemoryStream())
            {
                Methodes.DownloadFileFromBucket(msT619_T5018, T5018_VALIDATOR_BUCKET, T5018_VALIDATOR_LEMM_COMMON_TYPES_XSD);
                validatorSettings.Schemas.Add(System.Xml.Schema.XmlSchema.Read(msT619_T5018, new System.Xml.Schema.ValidationEventHandler(XmlValidationEventHandler)));
            }

            using (MemoryStream msT619_T5018 = new MemoryStream())
            {
                Methodes.DownloadFileFromBucket(msT619_T5018, T5018_VALIDATOR_BUCKET, T5018_VALIDATOR_SIMPLE_XSD);
                validatorSettings.Schemas.Add(System.Xml.Schema.XmlSchema.Read(msT619_T5018, new System.Xml.Schema.ValidationEventHandler(XmlValidationEventHandler)));
            }

            using (MemoryStream msT619_T5018 = new MemoryStream())
            {
                Methodes.DownloadFileFromBucket(msT619_T5018, T5018_VALIDATOR_BUCKET, T5018_VALIDATOR_T5018_XSD);
                validatorSettings.Schemas.Add(System.Xml.Schema.XmlSchema.Read(msT619_T5018, new System.Xml.Schema.ValidationEventHandler(XmlValidationEventHandler)));
            }

            using (MemoryStream msT619_T5018 = new MemoryStream())
            {
                Methodes.DownloadFileFromBucket(msT619_T5018, T5018_VALIDATOR_BUCKET, T5018_VALIDATOR_COMPLEX_CUSTOM_XSD);
                validatorSettings.Schemas.Add(System.Xml.Schema.XmlSchema.Read(msT619_T5018, new System.Xml.Schema.ValidationEventHandler(XmlValidationEventHandler)));
            }

            using (MemoryStream msT619_T5018 = new MemoryStream())
            {
                Methodes.DownloadFileFromBucket(msT619_T5018, T5018_VALIDATOR_BUCKET, T5018_VALIDATOR_t619_t5018_XSD);
                validatorSettings.Schemas.Add(System.Xml.Schema.XmlSchema.Read(msT619_T5018, new System.Xml.Schema.ValidationEventHandler(XmlValidationEventHandler)));
            }

            validatorSettings.ValidationType = ValidationType.Schema;
            // Also honours schemas declared inline or through schemaLocation in the XML, and
            // reports warnings as well as errors.
            validatorSettings.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ProcessInlineSchema;
            validatorSettings.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ProcessSchemaLocation;
            validatorSettings.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings;
            validatorSettings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(XmlValidationEventHandler);
            // Compile resolves the references between the eight schemas before any document is
            // read.
            validatorSettings.Schemas.Compile();


            // FileMode.Open throws if the file does not exist.
            using (FileStream objFileStream = new FileStream(xml_filepath, FileMode.Open))
            {
                XmlReader xmlReader = XmlReader.Create(objFileStream, validatorSettings);
                // Validation happens as the reader advances, so reading to the end checks the
                // whole document; each problem raises XmlValidationEventHandler.
                while (xmlReader.Read()) { }
            }


            // An empty string means no schema or validation message was raised.
            return xml_warnings_and_errors;
        }


        /// <summary>
        /// The first message is stored as-is; later ones are preceded by a blank line. For example,
        /// "Error : a" then "Warning : b" gives "Error : a", two newlines, "Warning : b".
        /// </summary>
        private static void XmlValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(xml_warnings_and_errors))
                xml_warnings_and_errors = e.Severity.ToString() + " : " + e.Message;
            else
            {
                xml_warnings_and_errors += Environment.NewLine;
                xml_warnings_and_errors += Environment.NewLine;
                xml_warnings_and_errors += e.Severity.ToString() + " : " + e.Message;
            }
        }
        #endregion

        public struct stExchangeRate
        {
            public decimal Rate;
            public DateTime LastRefreshed;
        }
    }
}
