/*
 * Runs one-off data migration and reporting steps for the import form, each reporting progress
 * through SetMax, SetProgress and SetQuantite. MigrerFactureNonTransfere finds invoices that have
 * no numero_acomba value and no client entry, generates a client entry for each, then links
 * payment detail rows to those entries with one SQL update. MigrerGenererGlPaiement generates
 * payment entries first for migration payments, then for sample payments, moving each sample
 * payment to the default receivable and its date's period beforehand. AgeDesComptes_Xml asks for a
 * cutoff date, lists client entries still open at that date, keeps those confirmed as paid in the
 * external ledger, and saves them as XML.
 */
using iText.Kernel.Geom;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Dapper;
using ShopifySync;
using System.Globalization;
using WELMEVEX.Acomba.PocoContext;
using Microsoft.VisualBasic;


namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        private void MigrerFactureNonTransfere()
        {
            var lstIdFactureNonTransferee = new List<int>();
            var i = 0;
            using (var connection = new Connexion(true))
            {
                // The left join with the null test on idinscription_client keeps only invoices
                // that no client entry points to yet.
                connection.MySqlCommande.CommandText = "select f.idtransactions_facture from transactions_facture as f left join inscription_client as ins on ins.idfacture = f.idtransactions_facture where f.numero_acomba is null and ins.idinscription_client is null;";
                connection.MySqlCommande.Connection.Open();
                MySqlDataReader r = connection.MySqlCommande.ExecuteReader();
                while (r.Read()) lstIdFactureNonTransferee.Add(r.GetInt32(0));
                connection.MySqlCommande.Connection.Close();
            }

            i = 0;
            // The maximum is the number of invoices found, so the bar is full once the last one is
            // processed.
            SetMax(lstIdFactureNonTransferee.Count);
            foreach (int id in lstIdFactureNonTransferee)
            {
                var f = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(id);
                // The transaction is looked up from the invoice's IdTransaction, and both are
                // handed to GenererInscriptionClient.
                var t = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(f.IdTransaction);
                MethodesComptabilite.GenererInscriptionClient(t, f, null);

                i += 1;
                SetProgress(i);
                // The counter text reads like "3/10" after the third of ten invoices.
                SetQuantite(i.ToString() + "/" + lstIdFactureNonTransferee.Count.ToString());
            }

            using (var connection = new Connexion(true))
            {
                // This runs after every entry has been generated, so the new entries get linked
                // too; it sets idinscription_client on every payment detail row whose invoice has
                // an entry, not only on rows touched in this run.
                connection.MySqlCommande.CommandText = "update transactions_paiement_detail as dtl join transactions_facture as f on f.idtransactions_facture = dtl.idfacture join inscription_client as ins on ins.idfacture = f.idtransactions_facture set dtl.idinscription_client = ins.idinscription_client; ";
                connection.MySqlCommande.Connection.Open();
                connection.MySqlCommande.ExecuteNonQuery();
                connection.MySqlCommande.Connection.Close();
            }
        }

        private void MigrerGenererGlPaiement()
        {
            // Built once and shared by both loops; the sample loop takes IdRecevableDefaut from
            // it.
            var parametres = new Parametre.Comptabilite(null, null);
            var lstPaiements = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementsMigration();
            var lstPaiementsEchantillon = Singleton.GetInstance.GetDatabase.GetEchantillon.GetLstEchantillonsPaiement();
            var i = 0;

            // The counter i carries on across both loops, so with 40 payments and 10 samples the
            // maximum is 50 and the first sample moves the bar to 41.
            SetMax(lstPaiements.Count + lstPaiementsEchantillon.Count);
            foreach (var p in lstPaiements)
            {
                // The payment mode is looked up by mode and receivable ids, and its IdCompteGL
                // selects the GL account passed to the generator.
                var v = Singleton.GetInstance.GetDatabase.GetRecevable.GetModePaiementParIdMPEtIdRec(p.IdModePaiement, p.IdRecevable);
                var c = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(v.IdCompteGL);

                MethodesComptabilite.GenererInscriptionPaiementClient(p, parametres, c, null);

                i += 1;
                SetProgress(i);
                SetQuantite(i.ToString() + "/" + (lstPaiements.Count + lstPaiementsEchantillon.Count).ToString());
            }
            foreach (var paiement in lstPaiementsEchantillon)
            {
                if (paiement.Transfere)
                    paiement.InscrireAuGL();

                var periodedate = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(paiement.Date);
                // The in-memory IdRecevable is set as well as stored through
                // UpdateRecevableEtPeriode, so the object given to the generator carries the same
                // receivable and period as the database.
                paiement.IdRecevable = parametres.IdRecevableDefaut;
                paiement.UpdateRecevableEtPeriode(parametres.IdRecevableDefaut, periodedate.IdPeriode);

                // Each sample payment gets its own connection, opened before the call because the
                // generator receives only the command.
                var connection = new Connexion(true);
                connection.MySqlCommande.Connection.Open();
                MethodesComptabilite.GenererInscriptionPaiementEchantillonClient(connection.MySqlCommande, paiement);
                connection.MySqlCommande.Connection.Close();
                connection.Dispose();

                i += 1;
                SetProgress(i);
                SetQuantite(i.ToString() + "/" + (lstPaiements.Count + lstPaiementsEchantillon.Count).ToString());
            }
        }

        private void AgeDesComptes_Xml()
        {
            var saisie = Interaction.InputBox("Veuillez saisir la date de l'âge des comptes (yyyy-mm-dd)");
            // InputBox returns an empty string when the user cancels, so cancelling or leaving it
            // blank ends the report.
            if (string.IsNullOrWhiteSpace(saisie)) return;

            DateTime dt;
            try
            {
                // Convert.ToDateTime parses with the current culture; text it cannot read raises
                // FormatException, whose message is shown before leaving.
                dt = Convert.ToDateTime(saisie);
            }
            catch (FormatException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // The ledger session is opened before the query because every row returned triggers a
            // ledger read.
            SetQuantite("Login AcombaX");
            Data.acombax.DevKey = "<ACOMBA_DEV_KEY>";
            Data.acombax.Login("supervisor", "<ACOMBA_PASSWORD>", new Parametre(null, null, true).SocieteAcomba);

            for (int i = 0; i < 1; i++)
            {
                SetQuantite("Query Rensatix");
                // Montant is the receivable-account line with ordre 1 of each entry, with
                // debit_credit 1 for type 3 entries and 0 otherwise. Paye adds payment detail
                // amounts plus discounts from non-cancelled payments dated on or before the
                // cutoff, plus cash discrepancy amounts for the entry's invoice up to the same
                // date. Rows where Montant - Paye is zero are dropped; for example Montant 100
                // with a payment of 60 and a discount of 5 gives Paye 65 and stays, with 35 open.
                var queryXml = "select ctrl.montant Montant, ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and date(p.date) <= date(@date) where dtl.idinscription_client = ins.idinscription_client) , 0) +ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and date(ec2.date) <= date(@date) where ec.idfacture = f.idtransactions_facture),0) Paye, d.iddevise IdDevise, d.iso_code Devise, ins.idfacture_a IdClient, c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, ins.idRecevable IdRecevable, r.description Recevable, ins.date Date, ins.numero NoInscription, 0 TypeTransaction from inscription_client as ins left join transactions_facture as f on f.idtransactions_facture = ins.idfacture join recevable as r on r.idrecevable = ins.idrecevable join devise as d on d.iddevise = r.iddevise join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1 join client_s as c on c.idclient = ins.idfacture_a join province_s as p on p.idprovince = c.idprovince where date(ins.date) <= date(@date) group by ins.idinscription_client having Montant - Paye <> 0 order by NumeroClient;";
                var queryXml2 = "select ctrl.montant Montant, ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idinscription_client = ins.idinscription_client) , 0) Paye, d.iddevise IdDevise, d.iso_code Devise, ins.idfacture_a IdClient, c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, ins.idRecevable IdRecevable, ins.idinscription_client IdInscriptionClient, ins.numero NoInscription from inscription_client as ins join recevable as r on r.idrecevable = ins.idrecevable join devise as d on d.iddevise = r.iddevise join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir join client_s as c on c.idclient = ins.idfacture_a join province_s as p on p.idprovince = c.idprovince group by ins.idinscription_client having(Montant > 0 and Paye > Montant) or(Montant < 0 and Paye < Montant);";

                List<RapportClient> donnees = null;
                using (MySqlConnector.MySqlConnection connexion = new MySqlConnector.MySqlConnection(Util.GetConnectionString(null, true)))
                {
                    DynamicParameters parmetres = new DynamicParameters();
                    // Bound as a date only, and the query also applies date() to both sides, so
                    // the time of day never affects the cutoff.
                    parmetres.Add("@date", dt.Date, DbType.Date, ParameterDirection.Input);
                    if (i == 0)
                        donnees = connexion.Query<RapportClient>(queryXml, parmetres).ToList();
                    else if (i == 1)
                        donnees = connexion.Query<RapportClient>(queryXml2).ToList();
                }
                if (donnees == null)
                    continue;

                var j = 0;
                SetMax(donnees.Count);
                XmlDocument docXml = new XmlDocument();
                XmlDeclaration xmldecl;
                XmlElement root;
                xmldecl = docXml.CreateXmlDeclaration("1.0", "UTF-8", null);
                root = docXml.DocumentElement;
                // DocumentElement is still null here, and InsertBefore with a null reference node
                // appends, so the declaration becomes the first node and the Query element added
                // next becomes the root.
                docXml.InsertBefore(xmldecl, root);
            
                docXml.AppendChild(docXml.CreateElement(string.Empty, "Query", string.Empty));

                foreach (var factureclient in donnees)
                {
                    { var ins = factureclient;
                        var parametresAcomba = new WELMEVEX.QueryParameters<AREntry>();
                        // Ledger numbers may carry up to five leading zeros, so entry "1234" also
                        // matches "01234" through "000001234"; further filters on customer number
                        // and total are added next.
                        parametresAcomba.AddWhere(q =>
                       q.Number == ins.NoInscription ||
                       q.Number == ins.NoInscription.Insert(0, "0") ||
                       q.Number == ins.NoInscription.Insert(0, "00") ||
                       q.Number == ins.NoInscription.Insert(0, "000") ||
                       q.Number == ins.NoInscription.Insert(0, "0000") ||
                       q.Number == ins.NoInscription.Insert(0, "00000"));
                        parametresAcomba.AddWhere(q => q.Customer.Number == ins.NumeroClient);
                        parametresAcomba.AddWhere(q => q.Total == ins.Montant);
                        var lstEntries = Data.acombax.Read<AREntry>(parametresAcomba).ToList();

                        // An entry is written when its number is "0", or when any matched ledger
                        // entry has a PaidAmount equal to the absolute Total of the first match,
                        // so a first match with Total -50 qualifies when some match has PaidAmount
                        // 50. The || short-circuits, so lstEntries is not indexed for number "0".
                        if (ins.NoInscription == "0" || lstEntries.Count(e => e.PaidAmount == Math.Abs(lstEntries[0].Total)) > 0)
                        {

                            var inscription = docXml.CreateElement(string.Empty, "Inscription", string.Empty);

                            var No = docXml.CreateElement(string.Empty, "NoInscription", string.Empty);
                            No.InnerText = ins.NoInscription;

                            var date = docXml.CreateElement(string.Empty, "Date", string.Empty);
                            // The date uses the current culture's short format, while the amounts
                            // below use the invariant culture so their decimal separator is always
                            // a period.
                            date.InnerText = Convert.ToString(ins.Date.ToShortDateString());

                            var montant = docXml.CreateElement(string.Empty, "Montant", string.Empty);
                            montant.InnerText = Convert.ToString(ins.Montant.ToString(CultureInfo.InvariantCulture));

                            var paiement = docXml.CreateElement(string.Empty, "Paiement", string.Empty);
                            paiement.InnerText = Convert.ToString(ins.Paye.ToString(CultureInfo.InvariantCulture));

                            var solde = docXml.CreateElement(string.Empty, "Solde", string.Empty);
                            // Solde is read from the report row as is, not computed from Montant
                            // and Paye here.
                            solde.InnerText = Convert.ToString(ins.Solde.ToString(CultureInfo.InvariantCulture));

                            var client = docXml.CreateElement(string.Empty, "NoClient", string.Empty);
                            client.InnerText = Convert.ToString(ins.NumeroClient);




                            inscription.AppendChild(No);
                            inscription.AppendChild(date);
                            inscription.AppendChild(montant);
                            inscription.AppendChild(paiement);
                            inscription.AppendChild(solde);
                            inscription.AppendChild(client);

                            // Each qualifying entry becomes one Inscription child of the Query
                            // root.
                            docXml.DocumentElement.AppendChild(inscription);
                        }
                    }

                    // Progress advances for every row read, including rows left out of the XML.
                    j += 1;
                    SetProgress(j);
                    SetQuantite($"{j}/{donnees.Count}");
                }

                // The save dialog appears only after every row has been checked; cancelling
                // discards the document without writing anything.
                SaveFileDialog ofdXml = new SaveFileDialog();                
                if (ofdXml.ShowDialog().Equals(DialogResult.Cancel))
                    return;

                docXml.Save(ofdXml.FileName);
            }
        }

    }
}
