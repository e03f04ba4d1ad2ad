/*
 * Asks for a cutoff date, finds client receivable entries whose control amount minus what was paid
 * by that date is not zero, and records the open balance of the ones settled in Data.acombax
 * against one new payment. The parsed date feeds the query's @date parameter. The Data.acombax
 * login comes before the loop because each returned row is looked up there. One Paiement is
 * inserted before the rows are walked, and its IdPaiement ties every Detail inserted in the loop
 * to it. SetMax, SetProgress and SetQuantite report progress as rows are handled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Dapper;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        private void AgeDesComptes()
        {
            // An empty or blank answer ends the method before any login or query.
            string s = Microsoft.VisualBasic.Interaction.InputBox("Veuillez saisir la date de l'âge des comptes (yyyy-mm-dd)");
            if (string.IsNullOrWhiteSpace(s))
                return;
            DateTime date;
            try
            {
                // Convert.ToDateTime parses with the current culture, so the yyyy-mm-dd hint is
                // not enforced. Unparseable text raises FormatException, whose message is shown
                // before returning.
                date = Convert.ToDateTime(s);
            }
            catch (FormatException x)
            {
                MessageBox.Show(x.Message);
                return;
            }

            SetQuantite("Login AcombaX");
            Data.acombax.DevKey = "<ACOMBAX_DEV_KEY>";
            Data.acombax.Login("supervisor", "<ACOMBA_PASSWORD>", new RENSATIX.Entites.Parametre().SocieteAcomba);

            // type picks which query runs. It is incremented at the end of each pass, or early
            // when no list was read.
            int type = 0;
            while (type < 1)
            {
                SetQuantite("Query Rensatix");
                // Montant is the order-1 control line on the receivable's account; ins.type 3
                // takes debit_credit 1, any other type takes 0. Paye adds non-cancelled payment
                // details plus their discounts dated up to @date, plus cash-discrepancy amounts on
                // the linked invoice dated up to @date. Example: Montant 100, one payment of 60
                // with a discount of 5 and no discrepancy gives Paye 65, so the row is kept
                // because 100 - 65 is not zero.
                string sql1 = "select ctrl.montant Montant, ifnull((select sum(dtl.montant+ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and date(p.date) <= date(@date) where dtl.idinscription_client = ins.idinscription_client) , 0) " +
                    "+ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and date(ec2.date) <= date(@date) where ec.idfacture = f.idtransactions_facture),0) Paye," +
                    "d.iddevise IdDevise, d.iso_code Devise, ins.idfacture_a IdClient, c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, ins.idRecevable IdRecevable, r.description Recevable, " +
                    "ins.date Date, ins.numero NoInscription, ins.idinscription_client IdInscriptionClient, 0 TypeTransaction from inscription_client as ins left join transactions_facture as f on f.idtransactions_facture = ins.idfacture join recevable as r on r.idrecevable = ins.idrecevable join devise as d on d.iddevise = r.iddevise " +
                    "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1 join client_s as c on c.idclient = ins.idfacture_a join province_s as p on p.idprovince = c.idprovince " +
                    "where date(ins.date) <= date(@date) " +
                    "group by ins.idinscription_client having Montant - Paye <> 0 " +
                    "order by NumeroClient;";   //0

                string sql2 = "select ctrl.montant Montant, ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idinscription_client = ins.idinscription_client) , 0) Paye, " +
                    "d.iddevise IdDevise, d.iso_code Devise, ins.idfacture_a IdClient, c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, " +
                    "ins.idRecevable IdRecevable, ins.idinscription_client IdInscriptionClient, ins.numero NoInscription from inscription_client as ins join recevable as r on r.idrecevable = ins.idrecevable join devise as d on d.iddevise = r.iddevise " +
                    "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir join client_s as c on c.idclient = ins.idfacture_a join province_s as p on p.idprovince = c.idprovince " +
                    "group by ins.idinscription_client having(Montant > 0 and Paye > Montant) or(Montant < 0 and Paye < Montant);";    //1

                List<RapportClient> lst = null;
                using (IDbConnection cnn = new MySqlConnector.MySqlConnection(Util.GetConnectionString()))
                {
                    var param = new Dapper.DynamicParameters();
                    // date.Date drops the time part so the parameter lines up with the date(...)
                    // comparisons in the SQL.
                    param.Add("@date", date.Date, DbType.Date, ParameterDirection.Input);
                    if (type == 0)
                        lst = cnn.Query<RapportClient>(sql1, param).ToList();
                    else if (type == 1)
                        lst = cnn.Query<RapportClient>(sql2, null).ToList();
                }
                // lst stays null when type matches neither query, so type is advanced and the pass
                // is skipped.
                if (lst == null)
                {
                    type++;
                    continue;
                }

                int n = 0;
                SetMax(lst.Count);

                // A single payment dated now and tied to the current user is inserted before the
                // rows are walked, so its IdPaiement exists for every detail.
                RENSATIX.Entites.Transaction.Paiement paiement = new RENSATIX.Entites.Transaction.Paiement(0, 0, 0, 1, 0, null, 0, 1, false, DateTime.Now, 0m, null, 0m, null, 0, Auth.Usager.Id, RENSATIX.Entites.Transaction.Paiement.Type.paiement, 0, "Paiement fictif", null, false, true, 0);
                paiement.Insert();

                foreach (RapportClient ins in lst)
                {
                    var queryParameters = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.AREntry>();
                    // Entry numbers may carry up to five leading zeros, so "123" matches "123",
                    // "0123" and so on up to "00000123".
                    queryParameters.AddWhere(q => q.Number == ins.NoInscription ||
                        q.Number == ins.NoInscription.Insert(0, "0") ||
                        q.Number == ins.NoInscription.Insert(0, "00") ||
                        q.Number == ins.NoInscription.Insert(0, "000") ||
                        q.Number == ins.NoInscription.Insert(0, "0000") ||
                        q.Number == ins.NoInscription.Insert(0, "00000"));
                    queryParameters.AddWhere(q => q.Total == ins.Montant);
                    var lstEntries = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.AREntry>(queryParameters).ToList();
                    // When no entries match, Count never calls the lambda, so lstEntries[0] is not
                    // read. A NoInscription of "0" short-circuits the check and always gets a
                    // detail.
                    if (ins.NoInscription == "0" || lstEntries.Count(e => e.PaidAmount == Math.Abs(lstEntries[0].Total)) > 0)
                    {
                        // The detail links this inscription to the shared payment for the row's
                        // Solde.
                        RENSATIX.Entites.Transaction.Paiement.Detail paiementDetail = new RENSATIX.Entites.Transaction.Paiement.Detail(0, paiement.IdPaiement, null, null, ins.IdInscriptionClient, ins.Solde);
                        paiementDetail.Insert();
                    }
                    n++;
                    SetProgress(n);
                    SetQuantite(n.ToString() + "/" + lst.Count.ToString());
                }
                type++;
            }
        }
    }
}
