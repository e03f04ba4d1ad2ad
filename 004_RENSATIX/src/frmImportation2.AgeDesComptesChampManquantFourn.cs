/*
 * Two data-migration routines on the import form, both signing in to Acomba through the shared
 * Data.acombax client before reading from it. AgeDesComptes asks the user for a cutoff date and
 * selects client entries still open at that date from the local MySQL database. It then checks
 * each against Acomba receivable entries and, when Acomba shows them settled, settles them locally
 * through a single payment record. MigrerChampManquantFourn walks the local suppliers, fills
 * payable, expense account, bank, payment mode, tax group, term and credit limit fields from the
 * matching Acomba supplier, and copies its contacts. Both report progress through SetMax,
 * SetProgress and SetQuantite.
 */
using Dapper;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Taxe;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        /// <summary>
        /// Settles local receivable entries that Acomba already shows as paid, as of a date the
        /// user types, so the local aging of accounts matches Acomba.
        /// </summary>
        private void AgeDesComptes()
        {
            // InputBox returns an empty string when the user cancels, which the next check treats
            // as "do nothing".
            var date = Microsoft.VisualBasic.Interaction.InputBox("Veuillez saisir la date de l'âge des comptes (yyyy-mm-dd)");

            if (string.IsNullOrWhiteSpace(date)) return;

            DateTime d;

            try
            {
                // Convert.ToDateTime parses with the current culture, so the prompt's yyyy-mm-dd
                // format is a suggestion rather than a requirement; text it cannot parse raises
                // FormatException, which is shown and ends the method.
                d = Convert.ToDateTime(date);
            }
            catch (FormatException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // The Acomba session must be opened before any Data.acombax.Read call in the loop
            // below.
            SetQuantite("Login AcombaX");

            Data.acombax.DevKey = "<ACOMBA_DEV_KEY>";

            Data.acombax.Login("supervisor", "<ACOMBA_PASSWORD>", new Entites.Parametre().SocieteAcomba);

            for (int iQuery = 0; iQuery < 1; iQuery++)
            {
                SetQuantite("Query Rensatix");

                // Montant is the entry's first control line on the receivable's account (credit
                // side when ins.type is 3, debit otherwise). Paye adds non-cancelled payment
                // details plus their discount dated on or before @date, and cash-gap amounts on
                // the linked invoice. The HAVING keeps only entries with a remaining balance; e.g.
                // Montant 100 with 60 paid is kept, 100 with 100 paid is dropped.
                string qtStd =
@"select ctrl.montant Montant, 
ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and date(p.date) <= date(@date) where dtl.idinscription_client = ins.idinscription_client) , 0) +
ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and date(ec2.date) <= date(@date) where ec.idfacture = f.idtransactions_facture),0)
Paye, d.iddevise IdDevise, d.iso_code Devise, ins.idfacture_a IdClient, c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, ins.idRecevable IdRecevable, r.description Recevable, ins.date Date, ins.numero NoInscription, ins.idinscription_client IdInscriptionClient, 0 TypeTransaction
from inscription_client as ins
left join transactions_facture as f on f.idtransactions_facture = ins.idfacture
join recevable as r on r.idrecevable = ins.idrecevable
join devise as d on d.iddevise = r.iddevise
join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1
join client_s as c on c.idclient = ins.idfacture_a
join province_s as p on p.idprovince = c.idprovince
where date(ins.date) <= date(@date)
group by ins.idinscription_client
having Montant - Paye <> 0
order by NumeroClient;";


                string qtBri =
@"select ctrl.montant Montant, 
ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idinscription_client = ins.idinscription_client) , 0) Paye, d.iddevise IdDevise, d.iso_code Devise, ins.idfacture_a IdClient, c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, ins.idRecevable IdRecevable, ins.idinscription_client IdInscriptionClient, ins.numero NoInscription
from inscription_client as ins
join recevable as r on r.idrecevable = ins.idrecevable
join devise as d on d.iddevise = r.iddevise
join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir
join client_s as c on c.idclient = ins.idfacture_a
join province_s as p on p.idprovince = c.idprovince
group by ins.idinscription_client
having (Montant > 0 and Paye > Montant) or (Montant < 0 and Paye < Montant);";

                List<RapportClient> lstClient = null;

                using (IDbConnection db = new MySqlConnection(Util.GetConnectionString()))
                {
                    DynamicParameters dyn = new DynamicParameters();

                    // Only the date part is sent, and the SQL compares with date(...), so
                    // everything on the cutoff day itself counts as on or before it.
                    dyn.Add("@date", d.Date, DbType.Date, ParameterDirection.Input);

                    if (iQuery == 0)
                        lstClient = db.Query<RapportClient>(qtStd, dyn).ToList();
                    else if (iQuery == 1)
                        lstClient = db.Query<RapportClient>(qtBri).ToList();
                }

                // A null list means no query matched this pass, so no payment record is created
                // for it.
                if (lstClient == null) continue;

                int count = 0;

                SetMax(lstClient.Count);

                // One payment record labelled "Paiement fictif" is created per pass and inserted
                // before the loop, because each detail below needs its IdPaiement.
                Entites.Transaction.Paiement p = new Entites.Transaction.Paiement(0, 0, 0, 1, 0, null, 0, 1, false, DateTime.Now, 0, null, 0, null, 0, Auth.Usager.Id, Entites.Transaction.Paiement.Type.paiement, 0, "Paiement fictif", null, false, true, 0);

                p.Insert();

                foreach (var ins in lstClient)
                {
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.AREntry> buildEntries = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.AREntry>();
                    // Acomba numbers may carry leading zeros, so the local number is tried as is
                    // and padded with one to five zeros; e.g. "123" also matches "0123" through
                    // "00000123".
                    buildEntries.AddWhere(q =>
                    q.Number == ins.NoInscription ||

                    q.Number == ins.NoInscription.Insert(0, "0") ||
                    q.Number == ins.NoInscription.Insert(0, "00") ||
                    q.Number == ins.NoInscription.Insert(0, "000") ||
                    q.Number == ins.NoInscription.Insert(0, "0000") ||
                    q.Number == ins.NoInscription.Insert(0, "00000"));
                    // Both AddWhere conditions must hold: the number has to match and the Acomba
                    // total must equal the local Montant.
                    buildEntries.AddWhere(q => q.Total == ins.Montant);

                    var lstEntries = Data.acombax.Read(buildEntries).ToList();

                    // An entry numbered "0" is settled without checking Acomba. Otherwise it is
                    // settled when any returned entry has a paid amount equal to the absolute
                    // total of the first one; with no entries returned, Count evaluates nothing
                    // and yields 0, so nothing is inserted.
                    if (ins.NoInscription == "0" || lstEntries.Count(e => e.PaidAmount == Math.Abs(lstEntries[0].Total)) > 0)
                    {
                        // The detail attaches this entry's Solde to the shared payment, which
                        // makes the entry count as paid in later balance queries.
                        Entites.Transaction.Paiement.Detail pd = new Entites.Transaction.Paiement.Detail(0, p.IdPaiement, null, null, ins.IdInscriptionClient, ins.Solde);
                        pd.Insert();
                    }

                    count++;

                    // Progress is reported after every entry, whether or not a detail was
                    // inserted.
                    SetProgress(count);
                    SetQuantite(count.ToString() + "/" + lstClient.Count.ToString());
                }
            }
        }

        /// <summary>
        /// Completes supplier records already in the local database with fields read from the
        /// Acomba supplier that has the same number, then adds that supplier's Acomba contacts as
        /// local contacts.
        /// </summary>
        private void MigrerChampManquantFourn()
        {
            Data.acombax.DevKey = "<ACOMBA_DEV_KEY>";

            Data.acombax.Login("supervisor", "<ACOMBA_PASSWORD>", new Entites.Parametre().SocieteAcomba);

            // The lookup lists are loaded once up front, so each supplier is matched in memory
            // rather than through extra database calls.
            List<Comptabilite.Payable> lstPayable = Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(false);
            List<Comptabilite.ModePaiement> lstModePaiement = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);
            List<Comptabilite.CompteGL> lstCompteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
            List<Comptabilite.Taxe.Groupe> lstTaxeGroupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(false);
            List<Comptabilite.TermePaiement> lstTermePaiement = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement();

            List<Comptabilite.Fournisseur> lstFournSurf = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(true);

            int count = 0;
            SetMax(lstFournSurf.Count);
            foreach (var fourn_surf in lstFournSurf)
            {
                WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Supplier> buildFourn = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Supplier>();
                // The includes load the related Acomba records in the same read; any that come
                // back null are skipped by the checks below.
                buildFourn.AddWhere(x => x.Number == fourn_surf.Numero);
                buildFourn.AddInclude(x => x.APAccountingSetup);
                buildFourn.AddInclude(x => x.Account);
                buildFourn.AddInclude(x => x.BankAccountNumber);
                buildFourn.AddInclude(x => x.PaymentMode);
                buildFourn.AddInclude(x => x.Contact);
                buildFourn.AddInclude(x => x.Contact.TargetRelationships);
                buildFourn.AddInclude(x => x.TaxGroup);
                buildFourn.AddInclude(x => x.APPaymentTerm);

                WELMEVEX.Acomba.PocoContext.Supplier fourn_acomba = null;

                try
                {
                    // First throws when Acomba has no supplier with this number; the empty catch
                    // leaves fourn_acomba null so the supplier is skipped.
                    fourn_acomba = Data.acombax.Read(buildFourn).First();
                }
                catch (Exception) { }

                if (fourn_acomba == null)
                    continue;

                //Account Payable
                if (fourn_acomba.APAccountingSetup != null)
                {
                    // When no local payable matches, IdPayable keeps its current value; the tax
                    // group and term fields instead become null when Acomba has none.
                    var payable = lstPayable.Find(p => p.Numero == fourn_acomba.APAccountingSetup.Number);

                    if (payable != null)
                        fourn_surf.IdPayable = payable.IdPayable;
                }

                //Expense Account
                if (fourn_acomba.Account != null)
                {
                    var compte = lstCompteGL.Find(c => c.Numero == fourn_acomba.Account.Number);

                    if (compte != null)
                        fourn_surf.IdCompteAchat = compte.IdCompteGL;
                }

                //Compte DD
                if (fourn_acomba.BankAccountNumber != null)
                {
                    fourn_surf.InstitutionDD = fourn_acomba.BankAccountNumber.InstitutionNumber;
                    fourn_surf.SuccursaleDD = fourn_acomba.BankAccountNumber.BranchNumber;
                    fourn_surf.CompteDD = fourn_acomba.BankAccountNumber.AccountNumber;
                }

                //Mode de paiement
                if (fourn_acomba.PaymentMode != null)
                {
                    // A payment mode matches on either of Acomba's two name fields.
                    var mode = lstModePaiement.Find(m => m.Nom == fourn_acomba.PaymentMode.Name_0 || m.Nom == fourn_acomba.PaymentMode.Name_1);

                    if (mode != null)
                        fourn_surf.IdModePaiement = mode.IdModePaiement;
                }

                //Groupe de taxes
                if (fourn_acomba.TaxGroup != null)
                    fourn_surf.IdTaxeGroupe = lstTaxeGroupe.Find(gr => gr.Numero == fourn_acomba.TaxGroup.Number)?.IdGroupe;
                else
                    fourn_surf.IdTaxeGroupe = null;

                //Terme de paiement
                if (fourn_acomba.APPaymentTerm != null)
                {
                    // A local term whose number is the Acomba number plus "F" takes priority; e.g.
                    // Acomba term 30 first looks for "30F", then for "30".
                    var terme = lstTermePaiement.Find(t => t.Numero == fourn_acomba.APPaymentTerm.Number + "F");

                    if (terme != null)
                        fourn_surf.IdTermePaiement = terme.IdTermePaiement;
                    else
                        fourn_surf.IdTermePaiement = lstTermePaiement.Find(t => t.Numero == fourn_acomba.APPaymentTerm.Number)?.IdTermePaiement;
                }
                else
                    fourn_surf.IdTermePaiement = null;

                //Credit margin
                fourn_surf.LimiteAchat = fourn_acomba.CreditMargin;

                // The supplier is saved before its contacts are inserted, and it is saved even
                // when none of the lookups matched.
                fourn_surf.UpdateMigration();

                //Contacts
                if (fourn_acomba.Contact != null)
                {
                    if (fourn_acomba.Contact.TargetRelationships != null)
                    {
                        foreach (var relationship in fourn_acomba.Contact.TargetRelationships)
                        {
                            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Contact> buildContact = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Contact>();
                            // Each relationship only carries the source contact's id, so the
                            // contact itself needs its own read, and a failed read skips just that
                            // relationship.
                            buildContact.AddWhere(c => c.Id == relationship.SourceContactId);

                            WELMEVEX.Acomba.PocoContext.Contact contact = null;

                            try
                            {
                                contact = Data.acombax.Read(buildContact).First();
                            }
                            catch (Exception) { }

                            if (contact == null) continue;

                            string courriel = string.Empty;

                            // Only the contact's first email address is kept; with none, the email
                            // stays empty.
                            if (contact.Emails.Count > 0) courriel = contact.Emails.First().Address;

                            Entites.Parametre.TypeContact type = Entites.Parametre.TypeContact.aucun;

                            // Relationship types not listed here leave the contact type as aucun.
                            switch (relationship.TypeId)
                            {
                                case "RelationshipType.Owner": type = Entites.Parametre.TypeContact.proprietaire; break;
                                case "RelationshipType.Purchaser": type = Entites.Parametre.TypeContact.achats; break;
                                case "RelationshipType.SalesRepresentative": type = Entites.Parametre.TypeContact.ventes; break;
                            }

                            // A new contact row is inserted on every pass, including for suppliers
                            // that already have contacts.
                            Comptabilite.Fournisseur.Contact ct = new Comptabilite.Fournisseur.Contact(0, fourn_surf.IdFournisseur, contact.Name, contact.DefaultPhoneNumber, contact.DefaultPhoneExtension, courriel, type);

                            ct.Insert();
                        }
                    }
                }

                count++;

                SetProgress(count);
                SetQuantite(count.ToString() + "/" + lstFournSurf.Count.ToString());
            }

            // After all suppliers are processed, any supplier still holding idpayable 0 is given
            // idpayable 1 in one statement.
            using (Connexion db = new Connexion(true))
            {
                MySqlCommand myCommand = db.MySqlCommande;
                myCommand.CommandText = "update fournisseur_s set idpayable = 1 where idpayable = 0;";

                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
                myCommand.Connection.Close();
            }
        }
    }
}
