/*
 * Adds database persistence for client contacts and client divisions, plus the row models used to
 * build client journals, ledgers and reports. Contact and Division write to MySQL tables through
 * parameterized commands. Each has an overload that runs on a command supplied by the caller,
 * which must already have an open connection, and overloads that open and dispose their own
 * Connexion. The TransfertClient nested classes and RapportClient mostly hold values set by their
 * callers. Their computed properties derive totals, ratios, balances, debit/credit splits and
 * bilingual labels, using either the global Langue.IsAnglais() setting or a per-client language.
 * InscriptionClient adds three constructors, each filling a different subset of its fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class Contact
        {
            /// <summary>
            /// Runs on the caller's command and never opens or closes its connection, so the caller
            /// must open it first; this lets several inserts share one connection or transaction.
            /// After the insert, IdContact is set from the command's LastInsertedId, so the object
            /// carries the key the database generated.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                // Blank or whitespace-only text such as "  " is replaced by null on the object
                // itself, so the row stores NULL rather than empty text and the caller sees the
                // normalized value afterwards.
                if (string.IsNullOrWhiteSpace(Telephone))
                    Telephone = null;

                if (string.IsNullOrWhiteSpace(Poste))
                    Poste = null;

                if (string.IsNullOrWhiteSpace(Courriel))
                    Courriel = null;

                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.Parameters.Add("@tel", MySqlDbType.String).Value = Telephone;
                commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
                // The enum is stored as its numeric value.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = Convert.ToInt32(TypeDeContact);
                // The insert has no column list, so the values must follow the table's column
                // order exactly. The leading null leaves the key for the database to generate.
                commande.CommandText = ("insert into client_s_contact values(null, @idClient, @nom, @tel, @poste, @courriel, @type);");
                commande.ExecuteNonQuery();
                // The parameters are cleared so a reused command starts the next call with an
                // empty collection before the same names are added again.
                commande.Parameters.Clear();

                //Récupérer l'Id
                IdContact = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Applies the same blank-to-null normalization as Insert, then rewrites every editable
            /// column of the row matching IdContact. IdClient is not part of the update, so a
            /// contact cannot be moved to another client this way. If no row matches, the statement
            /// affects zero rows and nothing reports it. Both arguments are passed unchanged to
            /// Connexion.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                if (string.IsNullOrWhiteSpace(Telephone))
                    Telephone = null;

                if (string.IsNullOrWhiteSpace(Poste))
                    Poste = null;

                if (string.IsNullOrWhiteSpace(Courriel))
                    Courriel = null;

                // The using block disposes the Connexion when the block exits, including when an
                // exception skips the Close call below.
                using (var connexion = new Connexion(database, address))
                {
                    var commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idContact", MySqlDbType.Int32).Value = IdContact;
                    commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                    commande.Parameters.Add("@tel", MySqlDbType.String).Value = Telephone;
                    commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                    commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = Convert.ToInt32(TypeDeContact);
                    commande.CommandText = ("update client_s_contact set nom = @nom, telephone = @tel, poste = @poste, courriel = @courriel, type = @type where idclient_contact = @idContact;");
                    // The connection is opened only around the single statement and closed right
                    // after it.
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes the row whose key equals IdContact. The in-memory object keeps its IdContact
            /// afterwards, so calling Update on it later matches no row.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    var commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdContact;
                    commande.CommandText = ("delete from client_s_contact where idclient_contact = @id;");
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }
        /// <summary>
        /// Links a client id to a division id. Only these two ids are persisted; the description
        /// fields are not written by either Insert.
        /// </summary>
        public class Division
        {
            /// <summary>
            /// DescriptionFr and DescriptionAn are plain fields that callers fill for display;
            /// neither Insert overload reads them.
            /// </summary>
            public string DescriptionFr;
            public string DescriptionAn;

            public int IdClient { get; }

            public int IdDivision { get; }

            /// <summary>
            /// Both ids are get-only, so a Division cannot be repointed after construction; build a
            /// new instance instead.
            /// </summary>
            public Division(int idClient, int idDivision)
            {
                IdClient = idClient;
                IdDivision = idDivision;
            }

            /// <summary>
            /// Sauvegarde une division dans la database.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // Opens its own connection for one insert. Use the command overload below to write
                // several divisions on a shared connection or transaction.
                using (var connexion = new Connexion(database, address))
                {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@idDiv", MySqlDbType.Int32).Value = IdDivision;
                    // Positional insert of exactly two values, client then division, with no
                    // generated key to read back.
                    commande.CommandText = ("insert into client_s_division values(@idClient, @idDiv);");
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same statement as the other overload, but on the caller's already-open command.
            /// Parameters are cleared so the caller can reuse the command.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@idDiv", MySqlDbType.Int32).Value = IdDivision;
                commande.CommandText = ("insert into client_s_division values(@idClient, @idDiv);");
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Groups the row models used for client transfer, journal and ledger listings. None of
        /// them touch the database except GrandLivre, through its account lookup.
        /// </summary>
        public class TransfertClient
        {
            /// <summary>
            /// One listing row for a client entry, either a detail line or a header line, as chosen
            /// by TypeDeLigne.
            /// </summary>
            public class Inscription
            {
                public string TypeVenteFr;
                public string TypeVenteAn;
                /// <summary>
                /// detail is the first member, so a new Inscription defaults to a detail line.
                /// </summary>
                public enum TypeLigne { detail, entete }

                public int IdInscription { get; set; }

                public int? IdFacture { get; set; }

                public string Numero { get; set; }

                public DateTime Date { get; set; }

                public string Reference { get; set; }

                public string NomClient { get; set; }

                public string NomVendeur { get; set; }

                public decimal? SousTotal { get; set; }

                public decimal? Taxe1 { get; set; }

                public decimal? Taxe2 { get; set; }

                public int IdRecevable { get; set; }

                public string Recevable { get; set; }

                public int IdDevise { get; set; }

                public string Devise { get; set; }

                public string CommandeClient { get; set; }

                public InscriptionClient.Type TypeInscription { get; set; }

                public decimal? MtnInscription { get; set; }

                /// <summary>
                /// Returns the English or French sale-type label according to the global language
                /// setting.
                /// </summary>
                public string TypeVente => Langue.IsAnglais() ? TypeVenteAn : TypeVenteFr;

                public decimal? Profit { get; set; }

                public decimal Total
                {
                    get
                    {
                        // Header lines, and any line tied to an invoice, add subtotal and both
                        // taxes, counting a null as 0. Other detail lines use MtnInscription when
                        // it is set and fall back to the same sum otherwise. Example: a detail
                        // line with SousTotal 100, Taxe1 5 and MtnInscription 50 gives 50 when
                        // IdFacture is null, but 105 when IdFacture is 7.
                        if (TypeDeLigne == TypeLigne.entete || IdFacture != null)
                            return (SousTotal != null ? SousTotal.Value : 0) + (Taxe1 != null ? Taxe1.Value : 0) + (Taxe2 != null ? Taxe2.Value : 0);
                        else
                            if (MtnInscription != null)
                            return MtnInscription.Value;
                        else
                            return (SousTotal != null ? SousTotal.Value : 0) + (Taxe1 != null ? Taxe1.Value : 0) + (Taxe2 != null ? Taxe2.Value : 0);
                    }
                }

                public string TypeInscriptionToString => InscriptionClient.TypeToString(TypeInscription);

                public TypeLigne TypeDeLigne { get; set; }

                public int IdProvince { get; set; }

                public string NomProvinceFr { get; set; }

                public string NomProvinceAn { get; set; }

                public string DescriptionTaxe { get; set; }

                public string GetProvinceToString
                {
                    get
                    {
                        // IdProvince 0 is treated as "no tax group", and a fixed message is
                        // returned instead of the province names, which may be empty in that case.
                        if (IdProvince == 0)
                            return Langue.IsAnglais() ? "No tax group detected" : "Aucun groupe de taxe détecté";

                        return Langue.IsAnglais() ? NomProvinceAn : NomProvinceFr;
                    }
                }
            }

            /// <summary>
            /// One general-ledger listing row for a client entry, tagged with the module it came
            /// from through ModuleClient.
            /// </summary>
            public class InscriptionGL
            {
                public int IdInscription { get; set; }

                public EcritureComptable.TypeInscription TypeInscriptionAff { get; set; }

                public int? IdRecevable { get; set; }

                public string Recevable { get; set; }

                public int? IdDevise { get; set; }

                public string Devise { get; set; }

                public string Numero { get; set; }

                public DateTime Date { get; set; }

                public string NomClient { get; set; }

                public string NumeroCompte { get; set; }

                public string Compte { get; set; }

                public decimal? Montant { get; set; }

                /// <summary>
                /// Unlike Inscription, entete is the first member here, so a new InscriptionGL
                /// defaults to a header line.
                /// </summary>
                public enum TypeLigne { entete, detail }

                public TypeLigne TypeDeLigne { get; set; }

                public enum Module { transaction, paiementEtEscomptePaiement, echantillon, reglementDepot, reglementEchantillon, gainEtPerte, fournisseur, ecartCaisse }

                public Module ModuleClient { get; set; }

                public string ModuleClientToString
                {
                    get
                    {
                        // Maps each module to a bilingual label. fournisseur has no case, so it
                        // yields an empty string, as does any value outside the enum.
                        switch (ModuleClient)
                        {
                            case Module.echantillon:
                                return Langue.IsAnglais() ? "Sample" : "Échantillon";
                            case Module.gainEtPerte:
                                return Langue.IsAnglais() ? "Gains and losses on exchange rate" : "Gains et pertes sur taux de change";
                            case Module.paiementEtEscomptePaiement:
                                return Langue.IsAnglais() ? "Payment and Prompt Payment discount" : "Paiement et escompte prompt paiement";
                            case Module.reglementEchantillon:
                                return Langue.IsAnglais() ? "Settlement on sample" : "Règlement sur échantillon";
                            case Module.reglementDepot:
                                return Langue.IsAnglais() ? "Settlement on deposit" : "Règlement sur dépôt";
                            case Module.transaction:
                                // The same word serves both languages, so no language check is
                                // made.
                                return "Transaction";
                            case Module.ecartCaisse:
                                return Langue.IsAnglais() ? "Cash discrepancy" : "Écart de caisse";
                            default:
                                return string.Empty;
                        }
                    }
                }

                public int? IdReglement { get; set; }

                public int IdCompte { get; set; }

                public int Ordre { get; set; }

                public decimal? ExchangeRate { get; set; }

                public string Facture { get; set; }

                public string Commentaire { get; set; }

                public int IdSucc { get; set; }
            }

            /// <summary>
            /// One sales-journal row per product line, holding sale and cost amounts with their GL
            /// accounts and optional category.
            /// </summary>
            public class JournalVente
            {
                public int IdInscription { get; set; }

                public int IdCategorie { get; set; }

                public string CodeCategorie { get; set; }

                public string NoFacture { get; set; }

                public string Produit { get; set; }

                public int? Stock { get; set; }

                public string StockToString
                {
                    get
                    {
                        // Only a quantity above 1 is shown. Null, 0 and 1 all give an empty
                        // string, because a lifted comparison with null is false.
                        return (Stock > 1 ? Stock.ToString() : string.Empty);
                    }
                }

                public string GLVente { get; set; }

                public decimal? Vendant { get; set; }

                public string GLAchat { get; set; }

                public decimal? Coutant { get; set; }

                public string DescriptionFrCategorie { get; set; }

                public string DescriptionAnCategorie { get; set; }

                public string CategorieToString
                {
                    get
                    {
                        // A category id of 0 or below means no category and gives an empty string.
                        // Otherwise the result looks like "CODE - description", with the
                        // description in the current language.
                        if (!(IdCategorie > 0))
                            return string.Empty;

                        return $"{CodeCategorie} - {(Langue.IsAnglais() ? DescriptionAnCategorie : DescriptionFrCategorie)}";
                    }
                }

                public int? IdRecevable { get; set; }

                public string Recevable { get; set; }

                public int? IdDevise { get; set; }

                public string Devise { get; set; }

                /// <summary>
                /// entete is the first member, so a new JournalVente defaults to a header line.
                /// </summary>
                public enum TypeLigne { entete, detail, recevable }

                public TypeLigne TypeDeLigne { get; set; }

                /// <summary>
                /// Sale minus cost, with either amount counting as 0 when null.
                /// </summary>
                public decimal Profit => (Vendant.HasValue ? Vendant.Value : 0) - (Coutant.HasValue ? Coutant.Value : 0);

                public decimal Markup
                {
                    get
                    {
                        // Profit divided by cost, guarded against division by zero. Example:
                        // Vendant 150 and Coutant 100 give 50 / 100 = 0.5. With a null or zero
                        // cost, a positive sale gives 1 and anything else gives 0.
                        if (Coutant != null && Coutant.Value != 0)
                            return Profit / Coutant.Value;
                        else
                            if (Vendant > 0)
                            return 1;
                        else
                            return 0;
                    }
                }

                public decimal GrossProfit
                {
                    get
                    {
                        // Profit divided by sale, guarded the same way. Example: Vendant 150 and
                        // Coutant 100 give 50 / 150, about 0.3333. With a null or zero sale, a
                        // positive cost gives 1 and anything else gives 0.
                        if (Vendant != null && Vendant.Value != 0)
                            return Profit / Vendant.Value;
                        else
                            if (Coutant > 0)
                            return 1;
                        else
                            return 0;
                    }
                }
            }

            /// <summary>
            /// One listing row for a client payment. TotalPaiement adds the discount to the amount
            /// paid, so Montant 95 with Escompte 5 gives 100, and a null discount counts as 0.
            /// </summary>
            public class Paiement
            {
                public int? IdPaiement { get; set; }

                public Entites.Transaction.Paiement.Type? TypePaiement { get; set; }

                public string Facture { get; set; }

                public string Reference { get; set; }

                public DateTime DateRef { get; set; }

                public string Client { get; set; }

                public string NomClient { get; set; }

                public decimal Montant { get; set; }

                public decimal? Escompte { get; set; }

                public DateTime DatePaye { get; set; }

                public int IdModePaiement { get; set; }

                public string ModePaiement { get; set; }

                public string Usager { get; set; }

                public int IdRecevable { get; set; }

                public string Recevable { get; set; }

                public int IdDevise { get; set; }

                public string Devise { get; set; }

                public int? IdTransaction { get; set; }

                public decimal TotalPaiement => Montant + (Escompte.HasValue ? Escompte.Value : 0);

                public string TypePaiementToString => Entites.Transaction.Paiement.TypeToString(TypePaiement);

                /// <summary>
                /// detail is the first member, so a new Paiement defaults to a detail line.
                /// </summary>
                public enum TypeLigne { detail, entete, autre }

                public TypeLigne TypeDeLigne { get; set; }

                public int DividerHeight { get; set; }
            }

            /// <summary>
            /// One general-ledger row per account. Debit and Credit split the signed Montant
            /// according to the account, which is loaded on demand.
            /// </summary>
            public class GrandLivre
            {
                private CompteGL compte;

                public int IdRecevable { get; set; }

                public string Recevable { get; set; }

                public int IdCompte { get; set; }

                public string NoCompte { get; set; }

                public string Compte { get; set; }

                public decimal Montant { get; set; }

                public decimal TotalDebit { get; set; }

                public decimal TotalCredit { get; set; }

                public decimal DeviseEtrangere { get; set; }

                public int IdDevise { get; set; }

                public string Devise { get; set; }

                public CompteGL GetCompte
                {
                    get
                    {
                        // The account is fetched through the shared singleton database only while
                        // the cache is null. A found account is reused on every later access, even
                        // if IdCompte changes afterwards. If the lookup returns null, the next
                        // access queries again.
                        compte ??= RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(IdCompte);

                        return compte;
                    }
                }

                public enum TypeLigne { detail, entete, total }

                public TypeLigne TypeDeLigne { get; set; }

                public decimal? Debit
                {
                    get
                    {
                        // GetDebitCredit decides the side from the amount and the account. On the
                        // debit side the absolute value is returned, so a negative Montant still
                        // prints as a positive debit; otherwise the column is empty.
                        if (MethodesComptabilite.GetDebitCredit(Montant, GetCompte) == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit)
                            return Math.Abs(Montant);
                        else
                            return null;
                    }
                }

                public decimal? Credit
                {
                    get
                    {
                        // Mirror of Debit: Credit holds the absolute amount only when the side is
                        // credit. It makes its own GetDebitCredit call and shares only the cached
                        // account with Debit.
                        if (MethodesComptabilite.GetDebitCredit(Montant, GetCompte) == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit)
                            return Math.Abs(Montant);
                        else
                            return null;
                    }
                }

                public decimal? DeviseEtrangerePourImp
                {
                    get
                    {
                        // A foreign-currency amount of exactly 0 becomes null, so that column
                        // stays empty rather than showing 0.
                        if (DeviseEtrangere != 0)
                            return DeviseEtrangere;
                        else
                            return null;
                    }
                }

                public decimal? DeviseDefault { get; set; }

                public int IdSucc { get; set; }
            }
        }

        /// <summary>
        /// One row of a client report such as a statement, aging report or payment list. It carries
        /// the amounts, client, seller, project and holdback data that its label properties format.
        /// </summary>
        public class RapportClient
        {
            public int IdInscriptionClient { get; set; }
            public string Reference { get; set; }
            public string CommandeClient { get; set; }

            public DateTime Date { get; set; }

            public DateTime DateReference { get; set; }

            public Client.InscriptionClient.Type? TypeInscription { get; set; }

            public Entites.Transaction.Paiement.Type? TypePaiement { get; set; }

            public int IdTermePaiement { get; set; }

            public string DescriptionTermePaiement { get; set; }

            public decimal Montant { get; set; }

            public decimal? Escompte { get; set; }

            /// <summary>
            /// Amount left after the payment and discount are removed. Example: Montant 1000, Paye
            /// 600 and Escompte 20 give 1000 - 620 = 380; a null discount counts as 0.
            /// </summary>
            public decimal Solde => Montant - (Paye + (Escompte.HasValue ? Escompte.Value : 0));

            public decimal Paye { get; set; }

            public int IdTransactionFacture { get; set; }

            public int IdFacture { get; set; }

            public int IdDevise { get; set; }

            public string Devise { get; set; }

            public int IdClient { get; set; }

            public string NumeroClient { get; set; }

            public string NomClient { get; set; }

            public string AdresseClient1 { get; set; }

            public string AdresseClient2 { get; set; }

            public int IdRecevable { get; set; }

            public string Recevable { get; set; }

            public string NumeroVendeur { get; set; }

            public string Vendeur { get; set; }

            public string CleTri { get; set; }

            public enum Type { transaction, depot, paiement, echantillon, soldePrecedent, ecartCaisse }

            public enum Rapports { etatDeCompte, ageDesComptes, releveClient, listeDesClients, listeDesFactures, listeDesPaiements, appelsService, retenueContractuelle}

            public enum InclusionAgeDesComptes { seulementFacture, seulementDepot, tous }

            public enum TriePar { numero, nom, numeroVendeur, cleTri, banniere }

            public Type TypeTransaction { get; set; }

            public string TypeInscriptionToString
            {
                get
                {
                    // Uses the client's language from LangueClient, not the global setting, and
                    // returns an empty string when the entry type is null.
                    if(TypeInscription != null)
                        return InscriptionClient.TypeToString(TypeInscription.Value, LangueClient);

                    return string.Empty;
                }
            }

            public string TypePaiementToString
            {
                get
                {
                    if(TypePaiement != null)
                        return Entites.Transaction.Paiement.TypeToString(TypePaiement.Value);

                    return string.Empty;
                }
            }

            public string TypeTransactionToString
            {
                get
                {
                    // Only the deposit label follows LangueClient; every other label follows the
                    // global Langue.IsAnglais(). An English client's report in a French session
                    // therefore shows "Deposit" beside French labels.
                    switch (TypeTransaction)
                    {
                        case Type.depot:
                            return LangueClient == Entites.Parametre.Langue.anglais ? "Deposit" : "Dépôt";
                        case Type.transaction:
                            return "Transaction";
                        case Type.paiement:
                            return Langue.IsAnglais() ? "Payment" : "Paiement";
                        case Type.echantillon:
                            return Langue.IsAnglais() ? "Sample" : "Échantillon";
                        case Type.soldePrecedent:
                            return Langue.IsAnglais() ? "Previous balance" : "Solde précédent";
                        case Type.ecartCaisse:
                            return Langue.IsAnglais() ? "Balance Discrepancy" : "Écart de caisse";
                        default:
                            return string.Empty;
                    }
                }
            }

            public Entites.Parametre.Langue LangueClient { get; set; }

            public decimal Retenue { get; set; }

            public int IdProjet { get; set; }

            /// <summary>
            /// When a client language is given, only Langue.anglais gives English and any other
            /// value gives French. Without one, the global setting decides. Values outside the enum
            /// give an empty string in both branches.
            /// </summary>
            public static string RapportsToString(Rapports rapport, Entites.Parametre.Langue? langueDuClient = null)
            {
                if (langueDuClient != null)
                {
                    switch (rapport)
                    {
                        case Rapports.ageDesComptes:
                            return langueDuClient == Entites.Parametre.Langue.anglais ? "Accounts aging" : "Âge des comptes";
                        case Rapports.etatDeCompte:
                            return langueDuClient == Entites.Parametre.Langue.anglais ? "Account statement" : "État de compte";
                        case Rapports.releveClient:
                            return langueDuClient == Entites.Parametre.Langue.anglais ? "Customer statement" : "Relevé client";
                        case Rapports.listeDesClients:
                            return langueDuClient == Entites.Parametre.Langue.anglais ? "List of customers" : "Liste des clients";
                        case Rapports.listeDesFactures:
                            return langueDuClient == Entites.Parametre.Langue.anglais ? "List of invoices" : "Liste des factures";
                        case Rapports.listeDesPaiements:
                            return langueDuClient == Entites.Parametre.Langue.anglais ? "List of payments" : "Liste des paiements";
                        case Rapports.appelsService:
                            return langueDuClient == Entites.Parametre.Langue.anglais ? "Service Calls" : "Appels de service";
                        case Rapports.retenueContractuelle:
                            return langueDuClient == Entites.Parametre.Langue.anglais ? "Contractual Holdback" : "Retenue contractuelle";
                        default:
                            return string.Empty;
                    }
                }
                else
                {
                    switch (rapport)
                    {
                        case Rapports.ageDesComptes:
                            return Langue.IsAnglais() ? "Accounts aging" : "Âge des comptes";
                        case Rapports.etatDeCompte:
                            return Langue.IsAnglais() ? "Account statement" : "État de compte";
                        case Rapports.releveClient:
                            return Langue.IsAnglais() ? "Customer statement" : "Relevé client";
                        case Rapports.listeDesClients:
                            return Langue.IsAnglais() ? "List of customers" : "Liste des clients";
                        case Rapports.listeDesFactures:
                            return Langue.IsAnglais() ? "List of invoices" : "Liste des factures";
                        case Rapports.listeDesPaiements:
                            return Langue.IsAnglais() ? "List of payments" : "Liste des paiements";
                        case Rapports.appelsService:
                            return Langue.IsAnglais() ? "Service Calls" : "Appels de service";
                        case Rapports.retenueContractuelle:
                            return Langue.IsAnglais() ? "Contractual Holdback" : "Retenue contractuelle";
                        default:
                            return string.Empty;
                    }
                }
            }

            /// <summary>
            /// "No projects" or "Aucun projet" is returned only when IdProjet is 0 and NomProjet is
            /// blank. In every other case NomProjet is returned as is, even when it is empty.
            /// </summary>
            public string NomProjetToString => (IdProjet == 0 && string.IsNullOrWhiteSpace(NomProjet) ? Langue.IsAnglais() ? "No projects" : "Aucun projet" : NomProjet);

            public string NumeroProjet { get; set; }

            public string NomProjet { get; set; }

            public string NomClientToString => NomClient.ToLowerFirstLetterCapitalize();

            public string NomVendeurToString => Vendeur.ToLowerFirstLetterCapitalize();

            public string IdReference { get; set; }

            public int Annee => Date.Year;

            public int Mois => Date.Month;

            public bool Flag { get; set; }

            public decimal RetenueMontant { get; set; }

            public decimal RetenuePourcentage { get; set; }

            /// <summary>
            /// Appends the holdback to the payment-term description when RetenueMontant is
            /// non-zero. The " - " separator is added only if a description exists. The word
            /// "Holdback" or "Retenue" follows LangueClient, the amount uses the current culture's
            /// currency format, and the percentage comes from Methodes.PourcentageToString. A zero
            /// holdback returns DescriptionTermePaiement unchanged, null included.
            /// </summary>
            public string TermePaiementToString
            {
                get
                {
                    string retour = DescriptionTermePaiement;

                    if (RetenueMontant != 0)
                    {
                        if (!string.IsNullOrWhiteSpace(retour))
                            retour += " - ";

                        retour += (LangueClient == Entites.Parametre.Langue.anglais ? "Holdback " : "Retenue ") + RetenueMontant.ToString("C") + " (" + Methodes.PourcentageToString(RetenuePourcentage) + ")";
                    }

                    return retour;
                }
            }
        }

        public partial class InscriptionClient
        {
            /// <summary>
            /// Public fields filled by callers for lists and printouts; the constructors set only
            /// Client, Facture, Recevable, IsoCode, IdTransaction and IdDevise among them.
            /// </summary>
            public string Client, Facture, Recevable, TermePaiement, IsoCode, StrRetenue, Reference;

            public decimal Montant, Paye, EscompteSuggere, RetenueMonetaire, MontantTaxable, MontantFacture;

            public decimal? RetenuePrc, SousTotal;

            public int? IdTransaction;

            public int IdDevise, IdTaxeGroupe, IdMultiTransaction;

            public bool Selectionner;
            public int IdInscriptionClient { get; set; }

            public int Numero { get; set; }

            public int IdClient { get; set; }

            public int? IdFacture { get; set; }

            public int IdPeriode { get; set; }

            public int? IdTermePaiement { get; set; }

            public int IdFactureA { get; set; }

            public int IdRecevable { get; set; }

            public DateTime Date { get; set; }

            public string Description { get; set; }

            /// <summary>
            /// Get-only and set only by the full constructor, so entries built with the other two
            /// constructors always report false here.
            /// </summary>
            public bool ImpactAuGL { get; }

            public bool InscritAuGL { get; }

            public decimal? ExchangeRate { get; set; }

            public Type TypeInscription { get; set; }

            public bool Renverser { get; set; }

            public int IdSuccursale { get; set; }

            /// <summary>
            /// Full constructor that sets every identifying, accounting and GL flag property,
            /// including the two get-only GL flags.
            /// </summary>
            public InscriptionClient(int idIns, int num, int idClient, int? idFact, int idPer, int? idTerme, int idFactA, int idRec, DateTime date, string descrip, bool impactAuGL, bool inscritAuGL, decimal? exchRate, Type type, bool renverser, int idSuccursale)
            {
                IdInscriptionClient = idIns;
                Numero = num;
                IdClient = idClient;
                IdFacture = idFact;
                IdPeriode = idPer;
                IdTermePaiement = idTerme;
                IdFactureA = idFactA;
                IdRecevable = idRec;
                Date = date;
                Description = descrip;
                ImpactAuGL = impactAuGL;
                InscritAuGL = inscritAuGL;
                ExchangeRate = exchRate;
                TypeInscription = type;
                Renverser = renverser;
                IdSuccursale = idSuccursale;
            }

            /// <summary>
            /// Amount minus payments already recorded, with no discount taken into account.
            /// Example: Montant 1000 and Paye 400 give 600.
            /// </summary>
            public decimal Solde { get => Montant - Paye; }

            //Pour l'impression d'un échéancier
            public decimal NouveauSolde => Montant - Paye - (PaiementEnCours + EscompteEnCours);

            public string StrNumero { get; set; }

            /// <summary>
            /// PaiementEnCours and EscompteEnCours are the payment and discount being entered now;
            /// NouveauSolde subtracts both from Solde. Example: Montant 1000, Paye 400,
            /// PaiementEnCours 500 and EscompteEnCours 10 give 90.
            /// </summary>
            public decimal PaiementEnCours { get; set; }

            public decimal EscompteEnCours { get; set; }

            /// <summary>
            /// Display constructor that sets names and labels. Montant and Paye stay 0, so Solde is
            /// 0 for entries built this way.
            /// </summary>
            public InscriptionClient(int idIns, string client, int num, DateTime date, string descrip, string fact, string rec, Type type)
            {
                IdInscriptionClient = idIns;
                Client = client;
                Numero = num;
                Date = date;
                Description = descrip;
                Facture = fact;
                Recevable = rec;
                TypeInscription = type;
            }

            /// <summary>
            /// Constructor for balance and payment screens. The number arrives as text in
            /// StrNumero, so Numero stays 0. Montant and Paye are set here, so Solde and
            /// NouveauSolde give real values.
            /// </summary>
            public InscriptionClient(int idIns, string num, DateTime date, Type type, int? idTerme, decimal mtn, decimal paye, int? idFact, int? idTransac, int idDevise, string isoCode)
            {
                IdInscriptionClient = idIns;
                StrNumero = num;
                Date = date;
                TypeInscription = type;
                IdTermePaiement = idTerme;
                Montant = mtn;
                Paye = paye;
                IdFacture = idFact;
                IdTransaction = idTransac;
                IdDevise = idDevise;
                IsoCode = isoCode;
            }
        }
    }
}
