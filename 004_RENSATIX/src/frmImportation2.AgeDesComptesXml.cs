/*
 * Builds an aged-receivables XML report as of a date the user enters. Open entries are read from
 * the MySQL database with Dapper, and each one is matched against the receivables held by
 * `Data.acombax`. Entries that match are written as `Inscription` elements under a `Query` root
 * and saved to a file the user picks. The `SetQuantite`, `SetMax` and `SetProgress` calls report
 * each stage and row count on the form. The login must come before the per-entry `Read` calls.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using Dapper;
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        private void AgeDesComptes_Xml()
        {
            // An empty or blank answer, including a cancelled prompt, ends the method before
            // anything else runs.
            var datefin = "";
            datefin = Microsoft.VisualBasic.Interaction.InputBox("Veuillez saisir la date de l'âge des comptes (yyyy-mm-dd)", "", "", -1, -1);

            if (string.IsNullOrWhiteSpace(datefin)) return;

            DateTime dt;

            try
            {
                // `Convert.ToDateTime` parses with the current culture, so it may accept formats
                // other than the one the prompt asks for; any `FormatException` is shown to the
                // user and ends the method.
                dt = Convert.ToDateTime(datefin);
            }
            catch (FormatException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            SetQuantite("Login AcombaX");
            Data.acombax.DevKey = "<ACOMBAX_DEV_KEY>";
            // This login has to succeed before the loop, because every entry in the loop calls
            // `Data.acombax.Read`.
            Data.acombax.Login("supervisor", "<ACOMBAX_PASSWORD>", new Parametre().SocieteAcomba);

            // `typeTransaction` picks the query for each pass: 0 runs `selectFac` with the date
            // and 1 runs `selectCreditAv`, and it only advances after a file has been saved.
            var typeTransaction = 0;
            while (typeTransaction < 1)
            {
                SetQuantite("Query Rensatix");
                // `Paye` sums payment details plus their discounts for payments that are not
                // cancelled and are dated on or before `@date`, and adds cash-discrepancy amounts
                // for the linked invoice. For example, an amount of 100 with a payment of 60 and a
                // discount of 5 gives `Paye` 65, and the row is kept because 100 - 65 is not 0.
                // The `ctrl` join takes the receivable-account line with order 1, and uses the
                // credit side when `ins.type` is 3.
                var selectFac = "select ctrl.montant Montant, " +
                    "ifnull((select sum(dtl.montant + ifnull(dtl.escompte,0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and date(p.date) <= date(@date) where dtl.idinscription_client = ins.idinscription_client) , 0) +" +
                        "ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and date(ec2.date) <= date(@date) where ec.idfacture = f.idtransactions_facture),0) Paye, " +
                    "d.iddevise IdDevise, d.iso_code Devise, " +
                    "ins.idfacture_a IdClient, c.numero NumeroClient, if(c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, " +
                    "ins.idRecevable IdRecevable, r.description Recevable, ins.date Date, ins.numero NoInscription, 0 TypeTransaction " +
                    "from inscription_client as ins " +
                    "left join transactions_facture as f on f.idtransactions_facture = ins.idfacture " +
                    "join recevable as r on r.idrecevable = ins.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if(ins.type = 3, 1, 0) and ctrl.ordre = 1 " +
                    "join client_s as c on c.idclient = ins.idfacture_a " +
                    "join province_s as p on p.idprovince = c.idprovince " +
                    "where date(ins.date) <= date(@date) " +
                    "group by ins.idinscription_client " +
                    "having Montant - Paye <> 0 " +
                    "order by NumeroClient;";

                // This query has no date filter and takes no parameters. It keeps entries whose
                // payments go past their amount in the same sign, for example an amount of 50 with
                // 80 paid, or -50 with -80 paid.
                var selectCreditAv = "select ctrl.montant Montant, " +
                    "ifnull((select sum(dtl.montant + ifnull(dtl.escompte,0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idinscription_client = ins.idinscription_client) , 0) Paye, " +
                    "d.iddevise IdDevise, d.iso_code Devise, " +
                    "ins.idfacture_a IdClient, c.numero NumeroClient, if(c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, " +
                    "ins.idRecevable IdRecevable, ins.idinscription_client IdInscriptionClient, ins.numero NoInscription " +
                    "from inscription_client as ins " +
                    "join recevable as r on r.idrecevable = ins.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir " +
                    "join client_s as c on c.idclient = ins.idfacture_a " +
                    "join province_s as p on p.idprovince = c.idprovince " +
                    "group by ins.idinscription_client " +
                    "having (Montant > 0 and Paye > Montant) or (Montant < 0 and Paye < Montant);";

                List<RapportClient> rensatixQuery = null;

                using (var db = new MySqlConnection(Util.GetConnectionString()))
                {
                    var vm = new DynamicParameters();
                    // `dt.Date` drops the time part, which matches the `date()` comparisons in the
                    // SQL.
                    vm.Add("@date", dt.Date, DbType.Date, ParameterDirection.Input);

                    if (typeTransaction == 0)
                        rensatixQuery = db.Query<RapportClient>(selectFac, vm).ToList();
                    else if (typeTransaction == 1)
                        rensatixQuery = db.Query<RapportClient>(selectCreditAv).ToList();
                }

                // The list stays null only when `typeTransaction` is neither 0 nor 1.
                if (rensatixQuery == null) return;

                var i = 0;

                SetMax(rensatixQuery.Count);

                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                XmlDeclaration xmldecl;
                // `DocumentElement` is still null here, so `InsertBefore` puts the declaration
                // into the empty document first, and the `Query` root is then added after it.
                xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                XmlElement root = xmldoc.DocumentElement;
                xmldoc.InsertBefore(xmldecl, root);
                xmldoc.AppendChild(xmldoc.CreateElement(string.Empty, "Query", string.Empty));

                foreach (var ins in rensatixQuery)
                {
                    {
                        var filter = new QueryParameters<AREntry>();
                        // Entry numbers are matched with up to five leading zeros, so "123"
                        // matches "123", "0123" and so on up to "00000123". The client number and
                        // the total must also be equal.
                        filter.AddWhere(e => (e.Number == ins.NoInscription) || (e.Number == ins.NoInscription.Insert(0, "0")) || (e.Number == ins.NoInscription.Insert(0, "00")) || (e.Number == ins.NoInscription.Insert(0, "000")) || (e.Number == ins.NoInscription.Insert(0, "0000")) || (e.Number == ins.NoInscription.Insert(0, "00000")));
                        filter.AddWhere(e => e.Customer.Number == ins.NumeroClient);
                        filter.AddWhere(e => (e.Total == ins.Montant));

                        var lstEntries = Data.acombax.Read(filter).ToList();
                        // An entry is written when its number is "0", or when a matched entry's
                        // paid amount equals the absolute total of the first match. On an empty
                        // list, `Count` runs no predicate, so `lstEntries[0]` is never read.
                        if (ins.NoInscription == "0" || lstEntries.Count(e => (e.PaidAmount == Math.Abs(lstEntries[0].Total))) > 0)
                        {
                            XmlElement inscr = xmldoc.CreateElement(string.Empty, "Inscription", string.Empty);
                            XmlElement NoInscription = xmldoc.CreateElement(string.Empty, "NoInscription", string.Empty);
                            NoInscription.InnerText = ins.NoInscription;
                            XmlElement Date = xmldoc.CreateElement(string.Empty, "Date", string.Empty);
                            // The date uses the current culture's short format, while the amounts
                            // below use the invariant culture, so their decimal separator is
                            // always a period.
                            Date.InnerText = ins.Date.ToShortDateString();
                            XmlElement Montant = xmldoc.CreateElement(string.Empty, "Montant", string.Empty);
                            Montant.InnerText = ins.Montant.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            XmlElement Paiement = xmldoc.CreateElement(string.Empty, "Paiement", string.Empty);
                            Paiement.InnerText = ins.Paye.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            XmlElement Solde = xmldoc.CreateElement(string.Empty, "Solde", string.Empty);
                            Solde.InnerText = ins.Solde.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            XmlElement NoClient = xmldoc.CreateElement(string.Empty, "NoClient", string.Empty);
                            NoClient.InnerText = ins.NumeroClient;

                            inscr.AppendChild(NoInscription);
                            inscr.AppendChild(Date);
                            inscr.AppendChild(Montant);
                            inscr.AppendChild(Paiement);
                            inscr.AppendChild(Solde);
                            inscr.AppendChild(NoClient);
                            // The child elements go into the `Inscription` element in a fixed
                            // order: number, date, amount, payment, balance, client.
                            xmldoc.DocumentElement.AppendChild(inscr);
                        }
                    }
                    // The counter advances for every entry, written or not, so progress reaches
                    // the full query count.
                    i++;
                    SetProgress(i);
                    SetQuantite(i.ToString() + "/" + rensatixQuery.Count.ToString());
                }

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Xml Files | *.xml";

                // Cancelling the save dialog ends the whole method without writing the document
                // and without advancing `typeTransaction`.
                if (saveFileDialog.ShowDialog().Equals(DialogResult.Cancel)) return;
                xmldoc.Save(saveFileDialog.FileName);

                typeTransaction++;
            }
        }
    }
}
