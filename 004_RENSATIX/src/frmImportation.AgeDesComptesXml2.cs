/*
 * Builds an XML report comparing client receivables that stay unpaid as of a date the user enters
 * with matching receivable entries read from Acomba through WELMEVEX. The method asks for the date
 * and logs in to Acomba, which must happen before any Read call. It then loads the open
 * inscriptions from MySQL with Dapper and looks up each one in Acomba. Only inscriptions numbered
 * "0", or with at least one Acomba entry showing a positive paid amount, are written out. Progress
 * goes through SetMax, SetProgress and SetQuantite, and the file is saved where the user picks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Data.SqlClient;
using Dapper;
using Google.Apis.Storage.v1.Data;
using MySqlConnector;
using Entites = RENSATIX.Entites.Parametre;
using WELMEVEX;
using System.Xml;
using ClosedXML.Excel;
using ControlesRensatix;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {

        private void AgeDesComptes_Xml2()
        {
            // The dialog gives back an empty string when the user cancels or enters nothing, so
            // the next check quietly ends the import.
            var dateDesComptes = Microsoft.VisualBasic.Interaction.InputBox("Veuillez saisir la date de l'âge des comptes (yyyy-mm-dd)", "", "", -1, -1);
            if (string.IsNullOrWhiteSpace(dateDesComptes))
                return;
            DateTime dt;
            try
            {
                // Convert.ToDateTime parses with the current culture, so the suggested yyyy-mm-dd
                // form parses, and other forms the culture accepts do too. Bad text raises the
                // FormatException handled below.
                dt = Convert.ToDateTime(dateDesComptes);
            }
            catch (System.FormatException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            SetQuantite("Login AcombaX");
            Data.acombax.DevKey = "<ACOMBA_DEV_KEY>";
            // The login has to succeed before the loop, because every Data.acombax.Read below uses
            // this session.
            Data.acombax.Login("supervisor", "<ACOMBA_PASSWORD>", new Entites.Parametre().SocieteAcomba);

            SetQuantite("Query Rensatix");
            // For each inscription up to the date, Montant is its receivable-account control line.
            // Paye is the payments up to the date, discounts included, plus any cash-discrepancy
            // amounts on the linked invoice. The left join keeps inscriptions that have no
            // invoice, and their discrepancy part becomes 0 through ifnull. Only rows where
            // Montant differs from Paye are returned.
            string query = "select ctrl.montant Montant" +
", ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) " +
"from transactions_paiement_detail as dtl join transactions_paiement as p " +
"on p.idpaiement = dtl.idpaiement and p.annule is null and date(p.date) <= date(@date) where dtl.idinscription_client = ins.idinscription_client) , 0) " +
"+ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and date(ec2.date) <= date(@date) where ec.idfacture = f.idtransactions_facture),0) Paye" +
", d.iddevise IdDevise, d.iso_code Devise, ins.idfacture_a IdClient, c.numero NumeroClient" +
", " +
"if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) " +
"NomClient" +
", c.adresse AdresseClient1" +
", concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
", ins.idRecevable IdRecevable, r.description Recevable, ins.date Date, ins.numero NoInscription, 0 TypeTransaction from inscription_client as ins left join transactions_facture as f on f.idtransactions_facture = ins.idfacture " +
"join recevable as r on r.idrecevable = ins.idrecevable " +
"join devise as d on d.iddevise = r.iddevise " +
"join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1 " +
"join client_s as c on c.idclient = ins.idfacture_a " +
"join province_s as p on p.idprovince = c.idprovince " +
"where date(ins.date) <= date(@date) " +
"group by ins.idinscription_client " +
"having Montant - Paye <> 0 " +
"order by NumeroClient;";

            string query2 = "select ctrl.montant Montant, ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) " +
"from transactions_paiement_detail as dtl join transactions_paiement as p " +
"on p.idpaiement = dtl.idpaiement and p.annule is null " +
"where dtl.idinscription_client = ins.idinscription_client) , 0) " +
"Paye" +
", d.iddevise IdDevise, d.iso_code Devise, ins.idfacture_a IdClient, c.numero NumeroClient" +
", " +
"if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) " +
"NomClient" +
", c.adresse AdresseClient1" +
", concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
", ins.idRecevable IdRecevable, ins.idinscription_client IdInscriptionClient, ins.numero NoInscription from inscription_client as ins " +
"join recevable as r on r.idrecevable = ins.idrecevable " +
"join devise as d on d.iddevise = r.iddevise " +
"join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir " +
"join client_s as c on c.idclient = ins.idfacture_a " +
"join province_s as p on p.idprovince = c.idprovince " +
"group by ins.idinscription_client " +
"having(Montant > 0 and Paye > Montant) or(Montant < 0 and Paye < Montant);";

            List<RapportClient> lisFacture = null;

            for (int ii = 0; ii < 1; ii++)
            {
                // The connection is disposed as soon as the rows are loaded into the list, so the
                // Acomba lookups below do not hold it open.
                using (IDbConnection con = new MySqlConnection(Util.GetConnectionString()))
                {

                    DynamicParameters parameters = new DynamicParameters();
                    // Only the date part is sent, matching the date() comparisons in the query.
                    parameters.Add("@date", dt.Date, DbType.Date, ParameterDirection.Input, null, null, null);
                    if (ii == 0)
                        lisFacture = SqlMapper.Query<RapportClient>(con, query, parameters).ToList();
                    else if(ii == 1)
                        lisFacture = SqlMapper.Query<RapportClient>(con, query2).ToList();
                }
                
                if (lisFacture == null)
                    continue;

                int i = 0;
                // The progress bar goes from 0 to the number of open inscriptions, whether or not
                // each one ends up in the file.
                SetMax(lisFacture.Count);
                XmlDocument doc = new XmlDocument();


                XmlDeclaration xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                // DocumentElement is still null here, so InsertBefore adds the declaration as the
                // first node. The Query root is then added after it.
                XmlElement root = doc.DocumentElement;
                doc.InsertBefore(xmldecl, root);
                doc.AppendChild(doc.CreateElement(string.Empty, "Query", string.Empty));
                foreach (var ins in lisFacture)
                {
                    var p = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.AREntry>();
                    // Acomba numbers may carry up to five leading zeros. For example, inscription
                    // "123" matches "123", "0123" and so on up to "00000123".
                    p.AddWhere(q => q.Number == ins.NoInscription ||
                    q.Number == ins.NoInscription.Insert(0, "0") ||
                    q.Number == ins.NoInscription.Insert(0, "00") ||
                    q.Number == ins.NoInscription.Insert(0, "000") ||
                    q.Number == ins.NoInscription.Insert(0, "0000") ||
                    q.Number == ins.NoInscription.Insert(0, "00000")
                    
                    );
                    // The client number and the exact total must also match, so an entry with the
                    // same number but another amount is not picked up.
                    p.AddWhere(q => q.Customer.Number == ins.NumeroClient);
                    p.AddWhere(q => q.Total == ins.Montant);
                    var transactions = Data.acombax.Read(p).ToList();


                    // Inscriptions numbered "0" are always written. Any other inscription is
                    // written only if at least one matched Acomba entry has PaidAmount above zero.
                    if(ins.NoInscription == "0" || transactions.Count(e => e.PaidAmount > 0) > 0)
                    {
                        XmlElement inscription = doc.CreateElement(string.Empty, "Inscription", string.Empty);

                        XmlElement NoInscription = doc.CreateElement(string.Empty, "NoInscription", string.Empty);
                        NoInscription.InnerText = ins.NoInscription;

                        XmlElement date = doc.CreateElement(string.Empty, "Date", string.Empty);
                        // ToShortDateString uses the current culture, so the date format in the
                        // file depends on the machine. The amounts below use the invariant culture
                        // and always have a '.' decimal point.
                        date.InnerText = ins.Date.ToShortDateString();

                        XmlElement montant = doc.CreateElement(string.Empty, "Montant", string.Empty);
                        montant.InnerText = ins.Montant.ToString(CultureInfo.InvariantCulture);

                        XmlElement paiement = doc.CreateElement(string.Empty, "Paiement", string.Empty);
                        paiement.InnerText = ins.Paye.ToString(CultureInfo.InvariantCulture);

                        // Solde holds the net paid amount in Acomba, not Montant minus Paye.
                        // Credit entries count as negative: a 50 payment and a 20 credit give 30.
                        decimal paidAmount = 0;
                        transactions.ForEach(e =>
                        {
                            if (e.EntryType == "020_CREDIT")
                                paidAmount += e.PaidAmount * -1;
                            else
                                paidAmount += e.PaidAmount;
                        });

                        XmlElement solde = doc.CreateElement(string.Empty, "Solde", string.Empty);
                        solde.InnerText = paidAmount.ToString(CultureInfo.InvariantCulture);

                        XmlElement client = doc.CreateElement(string.Empty, "NoClient", string.Empty);
                        client.InnerText = ins.NumeroClient;

                        inscription.AppendChild(NoInscription);
                        inscription.AppendChild(date);
                        inscription.AppendChild(montant);
                        inscription.AppendChild(paiement);
                        inscription.AppendChild(solde);
                        inscription.AppendChild(client);
                        // Each element is added under the Query root in the order the rows came
                        // back, which is by client number.
                        doc.DocumentElement.AppendChild(inscription);
                    }
                    i++;
                    SetProgress(i);
                    // The status reads like "12/340" after each inscription, including the skipped
                    // ones.
                    SetQuantite($"{i}/{lisFacture.Count}");
                }
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                // Cancelling here drops the whole document that was built, and nothing is written.
                if (saveFileDialog.ShowDialog().Equals(DialogResult.Cancel)) return;
                doc.Save(saveFileDialog.FileName);
            }
        }

    }
}
