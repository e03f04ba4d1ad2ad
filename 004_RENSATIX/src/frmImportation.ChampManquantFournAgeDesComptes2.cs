/*
 * Copies supplier and receivable data from Acomba, read through the AcombaX session in
 * Data.acombax, into the RENSATIX database, and reports progress through SetMax, SetProgress and
 * SetQuantite. The supplier migration loads the RENSATIX lookup lists once. For each RENSATIX
 * supplier, it reads the Acomba supplier with the same number, maps that supplier's linked records
 * onto RENSATIX ids by number or name, saves the supplier, then inserts one contact per Acomba
 * relationship. The aging step asks for a date and queries RENSATIX for client entries still open
 * at that date. For each entry, it looks up the Acomba AR entries with a matching number and
 * total, and records their paid amounts as details of one newly inserted payment.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using Dapper;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using static RENSATIX.Util;
using Parametre = RENSATIX.Entites.Parametre;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        /// <summary>
        /// Fills the missing supplier fields in RENSATIX from the matching Acomba supplier by
        /// number, then adds its contacts.
        /// </summary>
        private void MigrerChampManquantFourn()
        {
            // The Acomba company comes from SocieteAcomba of a new Parametre; this login has to
            // happen before any Data.acombax.Read below.
            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "YOUR_PASSWORD", new Parametre(null, null, true).SocieteAcomba);

            //Payables de RENSATIX
            List<Payable> payables = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(false);
            //Modes de paiement de RENSATIX
            List<ModePaiement> mpaies = Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);
            //Comptes GL de RENSATIX
            List<CompteGL> cgls = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
            //Groupes taxes de RENSATIX
            List<Taxe.Groupe> gtaxes = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(false, null, null);
            //Termes de paiement
            List<TermePaiement> tpaies = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement(null, null);

            //Je prends les fournisseurs de RENSATIX
            List<Fournisseur> fourn_surfas = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false, null, null, true);
            // Suppliers skipped by a continue below do not advance i, so the displayed count can
            // end below the total.
            int i = 0;
            SetMax(fourn_surfas.Count);
            foreach (Fournisseur fourn_surf in fourn_surfas)
            {
                //Je recherche les données complémentaires dans Acomba
                QueryParameters<Supplier> qsupp = new QueryParameters<Supplier>();
                // The supplier is matched on Number equal to the RENSATIX Numero. Each AddInclude
                // asks the read to return that related record, which the mapping below checks for
                // null.
                qsupp.AddWhere(s => s.Number == fourn_surf.Numero);
                qsupp.AddInclude(s => s.APAccountingSetup);
                qsupp.AddInclude(s => s.Account);
                qsupp.AddInclude(s => s.BankAccountNumber);
                qsupp.AddInclude(s => s.PaymentMode);
                qsupp.AddInclude(s => s.Contact);
                // The nested include loads the relationships that the contact loop below walks.
                qsupp.AddInclude(s => s.Contact.TargetRelationships);
                qsupp.AddInclude(s => s.TaxGroup);
                qsupp.AddInclude(s => s.APPaymentTerm);
                Supplier fourn_acomba = null;
                try
                {
                    // First throws when the read returns nothing; the empty catch leaves
                    // fourn_acomba null, so an unmatched supplier, or a failed read, is skipped
                    // without any message.
                    fourn_acomba = Data.acombax.Read(qsupp).ToList().First();
                }
                catch(Exception)
                { }
                if (fourn_acomba == null)
                    continue;
                //Je determine les propriétés avec les champs dans Acomba
                if (fourn_acomba.APAccountingSetup != null)
                {
                    // The payable is matched by Numero against the Acomba setup Number; if nothing
                    // matches, IdPayable keeps its current value.
                    Payable payable = payables.Find(p => p.Numero == fourn_acomba.APAccountingSetup.Number);
                    if (payable != null)
                        fourn_surf.IdPayable = payable.IdPayable;
                }
                if (fourn_acomba.Account != null)
                {
                    // The purchase account is matched the same way, by GL Numero against the
                    // Acomba account Number.
                    CompteGL cgl = cgls.Find(c => c.Numero == fourn_acomba.Account.Number);
                    if (cgl != null)
                        fourn_surf.IdCompteAchat = cgl.IdCompteGL;
                }
                if (fourn_acomba.BankAccountNumber != null)
                {
                    // The three bank fields are copied as they are, with no lookup.
                    fourn_surf.InstitutionDD = fourn_acomba.BankAccountNumber.InstitutionNumber;
                    fourn_surf.SuccursaleDD = fourn_acomba.BankAccountNumber.BranchNumber;
                    fourn_surf.CompteDD = fourn_acomba.BankAccountNumber.AccountNumber;
                }
                if (fourn_acomba.PaymentMode != null)
                {
                    // A mode matches on either Acomba name, Name_0 or Name_1; Find keeps the first
                    // RENSATIX mode that matches.
                    ModePaiement mpaie = mpaies.Find(m => m.Nom == fourn_acomba.PaymentMode.Name_0 || m.Nom == fourn_acomba.PaymentMode.Name_1);
                    if (mpaie != null)
                        fourn_surf.IdModePaiement = mpaie.IdModePaiement;
                }
                // Unlike the payable and account, a missing tax group clears the RENSATIX value
                // instead of leaving it unchanged.
                if (fourn_acomba.TaxGroup != null)
                    fourn_surf.IdTaxeGroupe = gtaxes.Find(gr => gr.Numero == fourn_acomba.TaxGroup.Number)?.IdGroupe;
                else
                    fourn_surf.IdTaxeGroupe = null;
                // For example, Acomba term "30" is first looked up as "30F" and then as "30". If
                // neither exists, the id becomes null, as it does when Acomba has no term.
                if (fourn_acomba.APPaymentTerm != null)
                {
                    //Je cherche d'abord le terme de paiement avec le suffix F
                    TermePaiement paie = tpaies.Find(t => t.Numero == fourn_acomba.APPaymentTerm.Number + "F");
                    if (paie != null)
                        fourn_surf.IdTermePaiement = paie.IdTermePaiement;
                    else
                        fourn_surf.IdTermePaiement = tpaies.Find(t => t.Numero == fourn_acomba.APPaymentTerm.Number)?.IdTermePaiement;
                }
                else
                    fourn_surf.IdTermePaiement = null;

                // The credit margin is copied unconditionally as the purchase limit.
                fourn_surf.LimiteAchat = fourn_acomba.CreditMargin;
                //On met à jour RENSATIX
                fourn_surf.UpdateMigration();
                // The supplier is saved before its contacts are inserted, and each contact is tied
                // to it through IdFournisseur. Only the relationship's SourceContactId is loaded,
                // so each contact is read separately.
                if (fourn_acomba.Contact != null && fourn_acomba.Contact.TargetRelationships != null)
                {
                    foreach (Relationship relationship in fourn_acomba.Contact.TargetRelationships)
                    {
                        QueryParameters<Contact> qc = new QueryParameters<Contact>();
                        qc.AddWhere(c => c.Id == relationship.SourceContactId);
                        Contact cc = null;
                        try
                        {
                            // As with the supplier read, a missing contact or a failed read leaves
                            // cc null, and that relationship is skipped.
                            cc = Data.acombax.Read(qc).ToList().First();
                        }
                        catch (Exception)
                        { }
                        if (cc == null)
                            continue;
                        string email = string.Empty;
                        // Only the first email is kept; when there is none, the empty string is
                        // stored.
                        if (cc.Emails.Count > 0)
                            email = cc.Emails.First().Address;
                        // Any relationship type other than the three cases below keeps the type
                        // aucun.
                        Parametre.TypeContact type = Parametre.TypeContact.aucun;
                        switch (relationship.TypeId)
                        {
                            case "RelationshipType.Owner":
                                type = Parametre.TypeContact.proprietaire;
                                break;
                            case "RelationshipType.Purchaser":
                                type = Parametre.TypeContact.achats;
                                break;
                            case "RelationshipType.SalesRepresentative":
                                type = Parametre.TypeContact.ventes;
                                break;
                        }
                        // An id of 0 marks a new contact. It is inserted without checking for an
                        // existing one.
                        Fournisseur.Contact contact = new Fournisseur.Contact(0, fourn_surf.IdFournisseur, cc.Name, cc.DefaultPhoneNumber, cc.DefaultPhoneExtension, email, type);
                        contact.Insert();
                    }
                }

                // The counter advances only for suppliers that reached this point.
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + "/" + fourn_surfas.Count.ToString());

            }
            // After every supplier is processed, rows still holding idpayable 0 are set to 1
            // directly in MySQL. The connection is opened and closed around this single command.
            using(Connexion db = new Connexion(true))
            {
                MySqlCommand command = db.MySqlCommande;
                command.CommandText = @"update fournisseur_s set idpayable = 1 where idpayable = 0;";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
            
        }
        /// <summary>
        /// Asks for a cutoff date and records, against one placeholder payment, the amounts Acomba
        /// shows as already paid on receivable entries still open in RENSATIX at that date.
        /// </summary>
        private void AgeDesComptes2()
        {
            //Je demande la date
            string s = Microsoft.VisualBasic.Interaction.InputBox("Veuillez saisir la date de l'âge des comptes (yyyy-mm-dd)", "", "");
            // InputBox returns an empty string on cancel, so cancelling stops here before any
            // login.
            if (string.IsNullOrWhiteSpace(s))
                return;
            DateTime date;
            try
            {
                // Convert.ToDateTime parses with the current culture; unparsable text shows the
                // error and returns.
                date = Convert.ToDateTime(s);
            }
            catch (FormatException f)
            {
                MessageBox.Show(f.Message);
                return;
            }

            // The status text shows which step is running while the long calls block.
            SetQuantite("Login AcombaX");
            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "YOUR_PASSWORD", new Parametre(null, null, true).SocieteAcomba);
            // Each pass loads one list of entries and attaches all of it to a payment created for
            // that pass.
            for (int j = 0; j < 1; j++)
            {
                SetQuantite("Query Rensatix");
                // Montant is the entry's first control line on the receivable account. The debit
                // or credit side is picked by ins.type: type 3 uses 1, and any other type uses 0.
                // Paye adds the non-cancelled payment details plus their discounts, and the
                // cash-discrepancy amounts of the linked invoice, all dated on or before @date.
                // For example, Montant 100 with a payment of 60 and a discount of 5 gives Paye 65,
                // so the entry is kept with 35 open. An entry whose Paye equals Montant is
                // dropped.
                string query = @"select ctrl.montant Montant,
ifnull((select sum(dtl.montant+ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl
join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and date(p.date) <= date(@date)
where dtl.idinscription_client = ins.idinscription_client),0)
+ifnull((select sum(ec.montant) from ecart_caisse_detail as ec
join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and date(ec2.date) <= date(@date)
where ec.idfacture = f.idtransactions_facture),0)
Paye,
d.iddevise IdDevise,
d.iso_code Devise,
ins.idfacture_a IdClient,
c.numero NumeroClient,
if (c.type_client = 1,
ifnull(c.nom, ''),
concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient,
c.adresse AdresseClient1,
concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2,
ins.idRecevable IdRecevable,
r.description Recevable,
ins.date Date,
ins.numero NoInscription,
ins.idinscription_client IdInscriptionClient,
0 TypeTransaction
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
                // This query has no date filter and no parameter. It keeps entries paid beyond
                // their amount in the amount's own direction. For example, Montant 100 with Paye
                // 120 is kept, and so is Montant -50 with Paye -70.
                string query2 = @"select
  ctrl.montant Montant,
  ifnull(
    (
      select
        sum(dtl.montant + ifnull(dtl.escompte, 0))
      from
        transactions_paiement_detail as dtl
        join transactions_paiement as p on p.idpaiement = dtl.idpaiement
        and p.annule is null
      where
        dtl.idinscription_client = ins.idinscription_client
    ),
    0
  ) Paye,
  d.iddevise IdDevise,
  d.iso_code Devise,
  ins.idfacture_a IdClient,
  c.numero NumeroClient,
  if (
    c.type_client = 1,
    ifnull(c.nom, ''),
    concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))
  ) NomClient,
  c.adresse AdresseClient1,
  concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2,
  ins.idRecevable IdRecevable,
  ins.idinscription_client IdInscriptionClient,
  ins.numero NoInscription
from
  inscription_client as ins
  join recevable as r on r.idrecevable = ins.idrecevable
  join devise as d on d.iddevise = r.iddevise
  join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client
  and ctrl.idcompte = r.idcompte_a_recevoir
  join client_s as c on c.idclient = ins.idfacture_a
  join province_s as p on p.idprovince = c.idprovince
group by
  ins.idinscription_client
having
  (Montant > 0
  and Paye > Montant)
  or (Montant < 0
  and Paye < Montant);";
                // The list stays null for any j other than 0 or 1, and the pass then continues
                // without work.
                List<RapportClient> lstInscription = null;
                using (IDbConnection cnx = new MySqlConnection(Util.GetConnectionString()))
                {
                    DynamicParameters dp = new DynamicParameters();
                    // Only the date part is sent, and the query also compares with date() on both
                    // sides, so times of day are ignored.
                    dp.Add("@date", date.Date, DbType.Date, ParameterDirection.Input);
                    // j selects the query: 0 runs query with the date parameter, and 1 runs query2
                    // without parameters.
                    if (j == 0)
                        lstInscription = cnx.Query<RapportClient>(query, dp).ToList();
                    else if (j == 1)
                        lstInscription = cnx.Query<RapportClient>(query2).ToList();
                }
                if (lstInscription == null)
                {
                    continue;
                }
                int i = 0;
                SetMax(lstInscription.Count);
                // One payment, labelled "Paiement fictif", is inserted per pass before the loop.
                // It is dated now and belongs to the current user, and every detail below points
                // at its IdPaiement. It is inserted even if no detail follows.
                Entites.Transaction.Paiement paiement = new Entites.Transaction.Paiement(0, 0, 0, 1, 0, null, 0, 1, false, DateTime.Now, Decimal.Zero, null, Decimal.Zero, null, 0, Auth.Usager.Id, Entites.Transaction.Paiement.Type.paiement, 0, "Paiement fictif", null, false, true, 0);
                paiement.Insert();
                foreach (RapportClient ins in lstInscription)
                {
                    QueryParameters<AREntry> q = new QueryParameters<AREntry>();
                    // Old entry numbers may carry up to five leading zeros that RENSATIX dropped,
                    // so each zero-padded form is tried. For example, "123" also matches "0123"
                    // through "00000123".
                    q.AddWhere(e => e.Number == ins.NoInscription ||
                                    e.Number == ins.NoInscription.Insert(0, "0") ||
                                    e.Number == ins.NoInscription.Insert(0, "00") ||
                                    e.Number == ins.NoInscription.Insert(0, "000") ||
                                    e.Number == ins.NoInscription.Insert(0, "0000") ||
                                    e.Number == ins.NoInscription.Insert(0, "00000"));
                    // The total must also equal the RENSATIX amount, so a padded number alone
                    // cannot pick up an unrelated entry.
                    q.AddWhere(e => e.Total == ins.Montant);
                    // The read returns every Acomba AR entry that meets both conditions, so
                    // several entries can add to one amount.
                    List<AREntry> entries = Data.acombax.Read(q).ToList();
                    //Je prends les comptes avec le montant inscrit et le numéro comme étant No inscription
                    if (ins.NoInscription == "0" || entries.Count(e => e.PaidAmount > 0) > 0)
                    {
                        //Je prends le montant déjà payé au besoin pour l'intégrer à RENSATIX
                        decimal paidAmount = 0;
                        entries.ForEach(e =>
                        {
                            // Credit entries count against the paid total. For example, an invoice
                            // paid 100 and a credit paid 40 give 60.
                            if (e.EntryType == "020_CREDIT")
                                paidAmount += (e.PaidAmount * -1);
                            else
                                paidAmount += e.PaidAmount;
                        });
                        // The detail ties the pass's payment to the RENSATIX entry through
                        // IdInscriptionClient, with the summed Acomba paid amount.
                        Entites.Transaction.Paiement.Detail dpaie = new Entites.Transaction.Paiement.Detail(0, paiement.IdPaiement, null, null, ins.IdInscriptionClient, paidAmount, null, null, null);
                        dpaie.Insert();
                    }
                    // Progress counts every entry in the list, including those that got no detail.
                    i++;
                    SetProgress(i);
                    SetQuantite(i.ToString() + "/" + lstInscription.Count.ToString());
                }
            }
        }
    }
}
