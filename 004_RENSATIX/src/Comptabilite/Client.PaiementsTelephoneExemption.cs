/*
 * Builds the account-history view for a client: it adds WinForms ListView rows for payments not
 * yet sent to Acomba and adds up payment totals. It also adds up the Acomba discounts stored in
 * MySQL, and it defines the nested Telephone, Exemption and Activite types. paiementsEnCours works
 * on one transaction row that the caller has already added at index `row`. It appends rows for the
 * pending payments and rewrites that row's balance cell, and it adds to running totals that the
 * caller passes by ref. Telephone and Exemption each pair a method that opens its own Connexion
 * with an overload that runs on a MySqlCommand the caller supplies; those overloads neither open
 * nor close the connection. Activite turns its enums into English or French labels and builds
 * label arrays from the display enums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using WELMEVEX;
using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        #region methods
        /// <summary>
        /// Ajoute les paiements en cours (non transférés dans Acomba) au ListViewControl de RensatixHistorique
        /// </summary>
        /// <param name="idTransac"></param>
        /// <param name="noFacture"></param>
        /// <param name="total"></param>
        /// <param name="row"></param>
        /// <param name="totalPaiement"></param>
        /// <param name="lstViewRensatix"></param>
        private static void paiementsEnCours(int idTransac, string noFacture, decimal total, int row, ref decimal totalPaiement, ref decimal totalPaiementTrans, ListView lstViewRensatix)
        {
            // The transaction is loaded once; its Reference fills the description and the
            // transaction number of every payment row built below.
            Entites.Transaction transac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac, null, null, true);

            List<Entites.Transaction.Paiement> lstPaiements;
            // A non-blank invoice number takes precedence: payments are then looked up through
            // that invoice's id; otherwise they are looked up by the transaction id.
            if (!String.IsNullOrWhiteSpace(noFacture))
            {
                var facture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParNumero(noFacture);
                lstPaiements = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementsParFacture(facture.IdFacture);
            }
            else
                lstPaiements = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementsParTransac(idTransac);

            // The last payment is remembered so that the running balance is written only on the
            // row of the final payment. If that final payment already has an Acomba number, no row
            // is added for it, so no pending row shows a balance.
            Entites.Transaction.Paiement lastPaiement = null;
            if (lstPaiements.Count > 0)
                lastPaiement = lstPaiements.Last();

            // Every payment lowers `total`, whether or not it has been transferred, so the balance
            // shown always reflects all payments up to that point.
            foreach (var paiement in lstPaiements)
            {
                string dateTrans = paiement.Date.ToShortDateString();
                string type = "PAIEMENT";                
                string numF = noFacture;
                string description = RENSATIX.Langue.GetChaine("Ref") + " " + transac.Reference.ToString();
                string numTransac = transac.Reference.ToString();
                // The amount and the discount are both taken off. Example: total 100, a payment of
                // 30 with discount 2, then 50 with no discount, gives 68 and then 18.
                total -= paiement.Montant + (paiement.Escompte.HasValue ? paiement.Escompte.Value : 0m);
                decimal escompte = paiement.Escompte.HasValue ? paiement.Escompte.Value : 0m;

                // A blank NumeroAcomba marks a payment as still pending: only these get a visible
                // row and count toward totalPaiement. Transferred payments count toward
                // totalPaiementTrans only.
                if (String.IsNullOrWhiteSpace(paiement.NumeroAcomba))
                {
                    // A null ListView lets the caller compute the totals without drawing anything.
                    if (lstViewRensatix != null)
                    {
                        // The columns are: item text for the date, then subitems 1 to 6 for type,
                        // invoice, description, an empty debit, the credit (amount plus discount)
                        // and the balance. Index 6 is the balance cell that is rewritten after the
                        // loop.
                        ListViewItem row1 = new ListViewItem();
                        row1.Text = dateTrans;
                        row1.SubItems.Add(type);
                        row1.SubItems.Add(numF);
                        row1.SubItems.Add(description);
                        row1.SubItems.Add(string.Empty);
                        row1.SubItems.Add((paiement.Montant + (paiement.Escompte.HasValue ? paiement.Escompte.Value : 0m)).ToString("C"));
                        if (paiement.Equals(lastPaiement))
                            row1.SubItems.Add(total.ToString("C"));
                        else
                            row1.SubItems.Add(string.Empty);
                        // LightCoral is the colour used for every row still waiting for Acomba,
                        // here and in PaiementNonTransFactureTrans.
                        row1.BackColor = Color.LightCoral;
                        lstViewRensatix.Items.Add(row1);
                    }

                    // These totals are ref parameters, so they build up across calls. The caller
                    // must set them to zero before the first call.
                    totalPaiement += (paiement.Montant + (paiement.Escompte.HasValue ? paiement.Escompte.Value : 0m));
                }
                else
                    totalPaiementTrans += (paiement.Montant + (paiement.Escompte.HasValue ? paiement.Escompte.Value : 0m));
            }

            //Enlève le solde de la celule parce qu'il reste des paiements à envoyer dans Acomba.
            if (lstViewRensatix != null)
            {
                // This targets the transaction row at index `row`, which must already exist in the
                // list. If any payment is pending, that row's balance is cleared, because the
                // balance now appears on the last pending row. If all payments are transferred, it
                // shows the remaining total, e.g. 18 in the example above. With no payments, the
                // cell is left unchanged.
                if (lstPaiements.Count > 0 && lstPaiements.Count(x => String.IsNullOrWhiteSpace(x.NumeroAcomba)) > 0)
                    lstViewRensatix.Items[row].SubItems[6].Text = string.Empty;
                else if (lstPaiements.Count > 0 && lstPaiements.Count(x => String.IsNullOrWhiteSpace(x.NumeroAcomba)) == 0)
                    lstViewRensatix.Items[row].SubItems[6].Text = total.ToString("C");
            }
        }

        /// <summary>
        /// Récupère les paiements qui n'ont pas été transférés dans Acomba et dont les transactions ont aussi été transférées. 
        /// </summary>
        /// <param name="client"></param>
        /// <param name="lstViewRensatix"></param>
        /// <returns>Retourne le total des paiements</returns>
        private static decimal[] PaiementNonTransFactureTrans(Client client, ListView lstViewRensatix, bool inclureDepot)
        {
            // totalBalance adds up absolute amounts and totalTrans adds up signed amounts; both
            // are returned together at the end.
            decimal totalTrans = 0, totalBalance = 0;

            // The query is filtered by the client's id; inclureDepot is passed through to decide
            // whether deposit or sample entries are included.
            List<Entites.Transaction.Paiement> lstPaiements = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementNonTransFactureTrans(client.IdClient, inclureDepot);

            foreach (var p in lstPaiements)
            {
                Entites.Transaction transac = null;
                string dateTrans = p.Date.ToShortDateString();
                string type = string.Empty;
                string description = string.Empty;
                string numTrans = string.Empty;

                // An IdPaiement of -1 marks a sample or deposit entry. No transaction is loaded
                // for it, the description becomes "#" followed by the transaction id, and the
                // transaction-number variable stays empty.
                if (p.IdPaiement == -1) //Dépot / Échantillon gratuit
                {
                    if (Langue.IsAnglais())
                        type = "Sample";
                    else
                        type = "Échantillon";

                    description = $"#{p.IdTransaction}";
                }
                else  //Paiement normal
                {
                    // Regular payments load their transaction only to get its Reference for the
                    // description.
                    transac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(p.IdTransaction, null, null, true);

                    if (Langue.IsAnglais())
                        type = "Payment";
                    else
                        type = "Paiement";

                    description = RENSATIX.Langue.GetChaine("Ref") + " " + transac.Reference;
                    numTrans = transac.Reference.ToString();
                }

                // A null invoice id is sent to the lookup as 0.
                string numF = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetNumeroParIdFacture(p.IdFacture ?? 0);
                // The amount shown and added up is the payment plus its discount; a missing
                // discount counts as 0.
                decimal solde = p.Montant + (p.Escompte ?? 0m);

                if (lstViewRensatix != null)
                {
                    // This row has the same seven-column layout as the rows in paiementsEnCours,
                    // but its balance cell is always left empty.
                    ListViewItem row = new ListViewItem();
                    row.Text = dateTrans;
                    row.SubItems.Add(type);
                    row.SubItems.Add(numF);
                    row.SubItems.Add(description);
                    row.SubItems.Add(string.Empty);
                    row.SubItems.Add(solde.ToString("C"));
                    row.SubItems.Add(string.Empty);
                    row.BackColor = Color.LightCoral;
                    lstViewRensatix.Items.Add(row);
                }

                // Example: entries of 50 and -20 give totalBalance 70 and totalTrans 30.
                totalBalance += Math.Abs(solde);
                totalTrans += solde;
            }

            // Callers read the array by position: index 0 is the sum of absolute values and index
            // 1 is the signed sum.
            return new decimal[] { totalBalance, totalTrans };
        }

        /// <summary>
        /// Adds up the discounts of every payment-detail row that shares the given Acomba number
        /// and returns 0 when nothing matches.
        /// </summary>
        private decimal GetEscompteParPaiementAcomba(string acombaNumber)
        {
            using (Connexion cx = new Connexion(true))
            {
                MySqlCommand commande = cx.MySqlCommande;

                commande.Parameters.Add("@number", MySqlDbType.String).Value = acombaNumber;
                // ifnull turns null discounts into 0 before summing. If no row matches, SUM
                // returns NULL, and the IsDBNull check below keeps the result at 0.
                commande.CommandText = "select sum(ifnull(escompte, 0)) from transactions_paiement_detail where numero_acomba = @number;";

                commande.Connection.Open();
                var reader = commande.ExecuteReader();
                decimal escompte = 0m;
                if (reader.Read() && !reader.IsDBNull(0))
                    escompte = reader.GetDecimal(0);
                commande.Connection.Close();
                commande.Parameters.Clear();

                return escompte;
            }
        }

        /// <summary>
        /// A client phone number stored in client_s_telephone. IdTelephone is the row key; Insert
        /// assigns it, and Update and Delete select the row by it.
        /// </summary>
        public class Telephone
        {
            public int IdTelephone { get; set; }
            public int IdClient { get; set; }
            public string Numero { get; set; }
            public string Poste { get; set; }
            public Entites.Parametre.TypeTelephone TypeTelephone { get; set; }

            public Telephone(int idTel, int idClient, string num, string poste, Entites.Parametre.TypeTelephone typeTel)
            {
                IdTelephone = idTel;
                IdClient = idClient;
                Numero = num;
                Poste = poste;
                TypeTelephone = typeTel;
            }

            /// <summary>
            /// A blank extension is stored as NULL. The insert is positional: a null id lets the
            /// database generate the key, followed by client, number, extension and type in that
            /// order.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                if (string.IsNullOrWhiteSpace(Poste))
                    Poste = null;

                using (Connexion cx = new Connexion(database, address, true))
                {
                    MySqlCommand commande = cx.MySqlCommande;

                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                    commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                    // The TypeTelephone enum goes in as its integer value.
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;
                    commande.CommandText = "insert into client_s_telephone values(null, @idClient, @num, @poste, @type);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    // The generated key is copied back so that later Update or Delete calls on
                    // this object reach the new row.
                    IdTelephone = Convert.ToInt32(commande.LastInsertedId);
                }
            }

            /// <summary>
            /// Runs on the caller's command and connection, which must already be open; this lets
            /// several statements share one connection, for example within a transaction.
            /// Parameters are cleared afterwards so the same command can carry the next statement
            /// without duplicate names.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (string.IsNullOrWhiteSpace(Poste))
                    Poste = null;

                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;
                commande.CommandText = "insert into client_s_telephone values(null, @idClient, @num, @poste, @type);";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();

                IdTelephone = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Rewrites the number, extension and type of the row whose id equals IdTelephone;
            /// IdClient is never changed by an update.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                if (string.IsNullOrWhiteSpace(Poste))
                    Poste = null;

                using (Connexion cx = new Connexion(database, address, true))
                {
                    MySqlCommand commande = cx.MySqlCommande;

                    commande.Parameters.Add("@idTel", MySqlDbType.Int32).Value = IdTelephone;
                    commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                    commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;
                    commande.CommandText = "update client_s_telephone set numero = @num, poste = @poste, type = @type where idclient_telephone = @idTel;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same update on the caller's open command; parameters are cleared so the command can
            /// be reused.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                if (string.IsNullOrWhiteSpace(Poste))
                    Poste = null;

                commande.Parameters.Add("@idTel", MySqlDbType.Int32).Value = IdTelephone;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;
                commande.CommandText = "update client_s_telephone set numero = @num, poste = @poste, type = @type where idclient_telephone = @idTel;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes only the row keyed by IdTelephone.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion cx = new Connexion(database, address, true))
                {
                    MySqlCommand commande = cx.MySqlCommande;

                    commande.Parameters.Add("@idTel", MySqlDbType.Int32).Value = IdTelephone;
                    commande.CommandText = "delete from client_s_telephone where idclient_telephone = @idTel;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Delete on the caller's open command; the connection state is left to the caller.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idTel", MySqlDbType.Int32).Value = IdTelephone;
                commande.CommandText = "delete from client_s_telephone where idclient_telephone = @idTel;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// A client's tax exemption, keyed by the pair of tax id and client id. The key and the
        /// exemption number are read-only after construction. Taxe, DescriptionTaxe, Devise and
        /// Taux are set only by the longer constructor and are never written to the database here.
        /// </summary>
        public class Exemption
        {
            public int IdTaxe { get; }
            public int IdClient { get; }
            public string Taxe;
            public string DescriptionTaxe;
            public string Devise;
            public decimal Taux;
            public string NumeroExemption { get; }

            /// <summary>
            /// The short constructor holds just what Insert, Delete and Exist use.
            /// </summary>
            public Exemption(int idTaxe, int idClient, string numExem)
            {
                this.IdTaxe = idTaxe;
                this.IdClient = idClient;
                this.NumeroExemption = numExem;
            }

            /// <summary>
            /// The long constructor also carries the tax name, description, rate and currency, for
            /// display.
            /// </summary>
            public Exemption(int idTx, int idClient, string taxe, string descripTaxe, decimal taux, string devise, string numexemption)
            {
                this.IdTaxe = idTx;
                this.IdClient = idClient;
                this.Taxe = taxe;
                this.DescriptionTaxe = descripTaxe;
                this.Taux = taux;
                this.Devise = devise;
                this.NumeroExemption = numexemption;
            }

            /// <summary>
            /// Writes the three columns by position: tax id, client id and exemption number. Exist
            /// can be used first to check whether the pair already has a row.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion cx = new Connexion(database, address, true))
                {
                    MySqlCommand commande = cx.MySqlCommande;

                    commande.Parameters.Add("@idTaxe", MySqlDbType.Int32).Value = IdTaxe;
                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@num", MySqlDbType.String).Value = NumeroExemption;
                    commande.CommandText = "insert into client_s_exemption values(@idTaxe, @idClient, @num);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Insert on the caller's open command; parameters are cleared afterwards so the
            /// command can be reused.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idTaxe", MySqlDbType.Int32).Value = IdTaxe;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = NumeroExemption;
                commande.CommandText = "insert into client_s_exemption values(@idTaxe, @idClient, @num);";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes by the tax and client pair; the exemption number plays no part in the match.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion cx = new Connexion(database, address, true))
                {
                    MySqlCommand commande = cx.MySqlCommande;

                    commande.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxe;
                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    commande.CommandText = "delete from client_s_exemption where idtaxe = @idTx and idclient = @idClient;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns true when at least one row matches the tax and client pair, using its own
            /// connection.
            /// </summary>
            public bool Exist()
            {
                using (Connexion cx = new Connexion(true))
                {
                    MySqlCommand commande = cx.MySqlCommande;

                    commande.Parameters.Add("@idTaxe", MySqlDbType.Int32).Value = IdTaxe;
                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    commande.CommandText = "select * from client_s_exemption where idtaxe = @idTaxe and idclient = @idClient;";

                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();
                    var exist = reader.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return exist;
                }
            }

            /// <summary>
            /// The reader is disposed before returning because MySqlConnector allows only one open
            /// reader per connection, so the caller's command could not run its next statement
            /// otherwise.
            /// </summary>
            public bool Exist(MySqlCommand commande)
            {
                commande.Parameters.Add("@idTaxe", MySqlDbType.Int32).Value = IdTaxe;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.CommandText = "select * from client_s_exemption where idtaxe = @idTaxe and idclient = @idClient;";

                var reader = commande.ExecuteReader();
                var exist = reader.HasRows;
                reader.Dispose();
                commande.Parameters.Clear();

                return exist;
            }
        }

        public partial class Activite
        {
            public TypeVirtualMode TypeLigne;
            public int IdActivite { get; set; }
            public int IdTypeActivite { get; set; }
            public int IdClient { get; set; }
            public Category Categorie { get; set; }
            public Status Statut { get; set; }
            public DateTime DateModification { get; set; }
            public DateTime? DateDu { get; set; }
            public TypeActivite TypeAct { get; set; }
            public int IdUsager { get; set; }
            public string Details_note { get; set; }
            public int IdNote { get; set; }

            /// <summary>
            /// Constructor for activity rows linked to a transaction: the idtransaction argument is
            /// stored in IdTypeActivite, IdNote is set to 0 and DateDu stays null.
            /// </summary>
            public Activite(int idactivite, int idtransaction, int idclient, Category cat, Status stat, TypeActivite type, DateTime datemodif, int idusager)
            {
                IdActivite = idactivite;
                IdTypeActivite = idtransaction;
                IdClient = idclient;
                Categorie = cat;
                Statut = stat;
                TypeAct = type;
                DateModification = datemodif;
                IdUsager = idusager;
                IdNote = 0;
            }

            /// <summary>
            /// Constructor for note-style activities: it sets the details, due date and note id,
            /// while IdClient, Statut and IdTypeActivite keep their defaults.
            /// </summary>
            public Activite(int idactivite, DateTime? date, string details, TypeActivite typeactivite, int idusager, Category cat, int idnote)
            {
                IdActivite = idactivite;
                Details_note = details;
                DateDu = date;
                TypeAct = typeactivite;
                IdUsager = idusager;
                Categorie = cat;
                IdNote = idnote;
            }

            /// <summary>
            /// Only the id is set; every other property keeps its default.
            /// </summary>
            public Activite(int idactivite)
            {
                IdActivite = idactivite;
            }

            /// <summary>
            /// When isAnglais is null, the current interface language decides the labels. A type
            /// not handled here returns an empty string.
            /// </summary>
            public static string TypeActiviteString(TypeActivite type, bool? isAnglais = null)
            {
                if (isAnglais == null)
                    isAnglais = Langue.IsAnglais();

                switch (type)
                {
                    case TypeActivite.activiteGenerales:
                        return (bool)isAnglais ? "General activity" : "Activités générales";
                    case TypeActivite.transaction:
                        return (bool)isAnglais ? "Transaction" : "Transaction";
                    case TypeActivite.appelService:
                        return (bool)isAnglais ? "After-sales service" : "Service après-vente";
                    case TypeActivite.bonRetour:
                        return (bool)isAnglais ? "Merchandise return (supplier)" : "Bon de retour fournisseur";
                    case TypeActivite.bonRetourClient:
                        return (bool)isAnglais ? "Merchandise return (customer)" : "Bon de retour client";
                    case TypeActivite.echantillon:
                        return (bool)isAnglais ? "Sample" : "Échantillon";
                    case TypeActivite.boncommande:
                        return (bool)isAnglais ? "Purchase order" : "Bon d'achat";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Uses the same language rule as TypeActiviteString; categories not listed give an
            /// empty string.
            /// </summary>
            public static string TypeCategory(Category cat, bool? isAnglais = null)
            {
                if (isAnglais == null)
                    isAnglais = Langue.IsAnglais();

                switch (cat)
                {
                    case Category.note:
                        return (bool)isAnglais ? "Notes and attach." : "Notes et pjs";
                    case Category.suivi:
                        return (bool)isAnglais ? "Follow-up" : "Suivi";
                    case Category.rencontre:
                        return (bool)isAnglais ? "Appointment" : "Rendez-vous";
                    case Category.projet:
                        return (bool)isAnglais ? "Project" : "Projet";
                    case Category.appel:
                        return (bool)isAnglais ? "Call" : "Appel";
                    case Category.email:
                        return (bool)isAnglais ? "Email" : "Courriel";
                    case Category.nouveauLead:
                        return (bool)isAnglais ? "Lead" : "Lead";
                    case Category.tache:
                        return (bool)isAnglais ? "Task" : "Tâche";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Unlike the other label methods, an unlisted status returns the "select a status"
            /// prompt rather than an empty string.
            /// </summary>
            public static string TypeStatut(Status statut, bool? isAnglais = null)
            {
                if (isAnglais == null)
                    isAnglais = Langue.IsAnglais();

                switch (statut)
                {
                    case Status.nonSpecifie:
                        return (bool)isAnglais ? "No further action" : "Aucune action requise";
                    case Status.enCours:
                        return (bool)isAnglais ? "In progress" : "En cours";
                    case Status.actionRequise:
                        return (bool)isAnglais ? "Action required" : "Action requise";
                    case Status.prioritaire:
                        return (bool)isAnglais ? "Priority" : "Prioritaire";
                    case Status.arecontacter:
                        return (bool)isAnglais ? "To recontact" : "Contacter de nouveau";
                    case Status.complete:
                        return (bool)isAnglais ? "Completed" : "Complété";
                    case Status.annule:
                        return (bool)isAnglais ? "Canceled" : "Annulé";
                    case Status.enAttente:
                        return (bool)isAnglais ? "Pending" : "En attente";
                    case Status.reporter:
                        return (bool)isAnglais ? "Postponed" : "Reporté";
                    case Status.avenir:
                        return (bool)isAnglais ? "Coming" : "À venir";
                    case Status.entransit:
                        return (bool)isAnglais ? "In transit" : "En transit";
                    case Status.ouvert:
                        return (bool)isAnglais ? "Open" : "Ouvert";
                    case Status.avisera:
                        return (bool)isAnglais ? "Will advice" : "En avisera";
                    case Status.backorder:
                        return (bool)isAnglais ? "In backorder" : "En backorder";
                    case Status.reserve:
                        return (bool)isAnglais ? "Reserved at supplier's place" : "Réservé chez le fournisseur";
                    default:
                        return (bool)isAnglais ? "Select a status" : "Sélectionner un statut";
                }
            }

            /// <summary>
            /// Each label goes at the index equal to its enum value, so CategoryAfficher's values
            /// must run 0 to n-1 without gaps. Example: values 0, 1, 2 fill positions 0, 1, 2; a
            /// value of 5 in a three-member enum would be out of range. The cast to Category relies
            /// on both enums sharing numeric values.
            /// </summary>
            public static string[] GetCategoriesString()
            {
                var res = new string[Enum.GetNames(typeof(CategoryAfficher)).Length];
                foreach (CategoryAfficher child in Enum.GetValues(typeof(CategoryAfficher)))
                {
                    res[Convert.ToInt32(child)] = TypeCategory((Activite.Category)child);
                }

                return res;
            }

            /// <summary>
            /// A running index is used instead of the enum value, so CategorySuivi values can be
            /// any numbers. The array then follows Enum.GetValues order, which sorts by value.
            /// </summary>
            public static string[] GetCategoriesSuiviTostring()
            {
                var res = new string[Enum.GetNames(typeof(CategorySuivi)).Length];
                int index = 0;
                foreach (CategorySuivi child in Enum.GetValues(typeof(CategorySuivi)))
                {
                    res[index] = TypeCategory((Activite.Category)child);
                    index++;
                }

                return res;
            }

            /// <summary>
            /// Indexed by numeric value, like GetCategoriesString, so Status values must run 0 to
            /// n-1.
            /// </summary>
            public static string[] GetStatutString()
            {
                var res = new string[Enum.GetNames(typeof(Status)).Length];
                foreach (Status child in Enum.GetValues(typeof(Status)))
                {
                    res[Convert.ToInt32(child)] = TypeStatut(child);
                }

                return res;
            }
            
            /// <summary>
            /// StatusAfficher values are cast to Status by number and also used as indexes, so they
            /// must run 0 to n-1 and match Status's numbering.
            /// </summary>
            public static string[] GetStatutUpdateToString()
            {
                var res = new string[Enum.GetNames(typeof(StatusAfficher)).Length];
                foreach (StatusAfficher child in Enum.GetValues(typeof(StatusAfficher)))
                {
                    res[Convert.ToInt32(child)] = TypeStatut((Status)child);
                }

                return res;
            }

            /// <summary>
            /// A running index keeps the array compact even if StatusAfficherBonCommande uses
            /// scattered Status values.
            /// </summary>
            public static string[] GetStatutAvecBonCommandeToString()
            {
                var res = new string[Enum.GetNames(typeof(StatusAfficherBonCommande)).Length];
                int index = 0;
                foreach (StatusAfficherBonCommande child in Enum.GetValues(typeof(StatusAfficherBonCommande)))
                {
                    res[index] = TypeStatut((Status)child);
                    index++;
                }

                return res;
            }

            /// <summary>
            /// Indexed by value, so TypeActivite must run 0 to n-1.
            /// </summary>
            public static string[] GetTypeString()
            {
                var res = new string[Enum.GetNames(typeof(TypeActivite)).Length];
                foreach (TypeActivite child in Enum.GetValues(typeof(TypeActivite)))
                {
                    res[Convert.ToInt32(child)] = TypeActiviteString(child);
                }

                return res;
            }

            public string TypeActiviteMobile;
            public string StatutMobile;
            public string CategorieMobile;
            /// <summary>
            /// Formats DateDu as four-digit year, month and day separated by dashes, independent of
            /// culture; it is empty when no due date is set.
            /// </summary>
            public string DateActiviteMobileStr { get { return DateDu.HasValue ? DateDu.Value.ToString("yyyy-MM-dd") : string.Empty; } }
            public bool HasPieceJointe;
            public string ReferenceTransaction;
            public int IdUsager_rappel;
            public int IdUsager_Destination;
            public string Details, NomClient, Usager, DetailsRappel, TypeRappel, Usager_rappel;
            public string TypeTransaction;
            public DateTime? DateDuVm, DateRappel;
            public string Retard;
            public int Couleur;
            public int NbrSuivisNonCompletes;
            public string CouleurHtml;
        }
        #endregion
    }
}
