/*
 * Reads and writes payment rows of the encaissement table, and in some queries sample payments
 * from echantillons_paiement, through one static ConnexionMySQL. Each static method sets the
 * shared Commande's SQL text and parameters, then reads or executes it. Row readers build objects
 * by column position, so the 19-argument constructors depend on encaissement's column order. The
 * 20-argument constructor adds a type flag that union queries supply as a literal last column.
 * Saving looks the Id up first, then updates or inserts, and the remaining methods return counts,
 * sums or per-mode groupings of payments not yet transferred or cancelled.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    /// <summary>
    /// One payment row. Which fields are filled depends on the constructor used, so an instance
    /// built from a join or grouping query leaves the unrelated fields at their defaults.
    /// </summary>
    public class Paiement
    {
        /// <summary>
        /// The numeric values matter: the union queries append a literal 0 for encaissement rows
        /// and 1 for echantillons_paiement rows, and that column is cast straight to this enum.
        /// </summary>
        public enum TypeDePaiement
        {
            paiement,
            echantillon
        }

        /// <summary>
        /// Every static method uses this single instance and its Commande, setting CommandText and
        /// adding parameters on the same object, so calls must not overlap.
        /// </summary>
        static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Primary key of the encaissement row. For sample rows from the union queries it holds
        /// idechantillons_paiement instead.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Join key to transaction.Reference in the client and balance queries. Sample rows carry
        /// idechantillons here.
        /// </summary>
        public int Reference { get; set; }
        public DateTime DatePMT { get; set; }
        public string Facture { get; set; }
        /// <summary>
        /// Id of a modepaiement row, joined on modepaiement.idmodepaiement and used to group
        /// non-cheque totals per mode.
        /// </summary>
        public int ModePaiement { get; set; }
        public decimal Montant { get; set; }
        public int Usager { get; set; }
        /// <summary>
        /// Queries treat 0 as not yet transferred, and most reads keep only rows where it is 0.
        /// </summary>
        public int Transfere { get; set; }
        /// <summary>
        /// 0 means active. Most reads and all sums filter on annule = 0.
        /// </summary>
        public int Annule { get; set; }
        public string RaisonAnnulation { get; set; }
        /// <summary>
        /// Added to Montant in the total methods, which sum montant + escompte.
        /// </summary>
        public decimal Escompte { get; set; }
        public decimal EscompteModifie { get; set; }
        /// <summary>
        /// Holds encaissement's own column, or modepaiement.type (for example
        /// 'PaymentModeType.Check') when built by GetListePaiementImporterBalance.
        /// </summary>
        public string TypePaiement { get; set; }
        public int UsagerAnnulation { get; set; }
        /// <summary>
        /// Sample rows from the union queries get the placeholder '0001-01-01'.
        /// </summary>
        public DateTime DateAnnulation { get; set; }
        public string FactureAcomba { get; set; }
        /// <summary>
        /// Portion of the payment already applied. A payment is returned as floating while
        /// used_amount &lt; abs(montant). This is a public field, not a property.
        /// </summary>
        public decimal UsedAmount;
        /// <summary>
        /// Written on insert but absent from the UPDATE's SET list, so saving an existing payment
        /// keeps its stored branch.
        /// </summary>
        public int IdSuccursale { get; set; }
        /// <summary>
        /// Filled only by the client-list constructor, which puts transaction.id here instead of in
        /// Id.
        /// </summary>
        public int IdTransaction { get; set; }
        public string NoClient { get; set; }
        /// <summary>
        /// 0 means no linked cheque row. The balance import lists such cheque payments one by one
        /// and groups the others by this id.
        /// </summary>
        public int IdCheque { get; set; }
        /// <summary>
        /// Set only by the 20-argument constructor. Every other path leaves it at the enum default
        /// 0, which is paiement.
        /// </summary>
        public TypeDePaiement Type;

        public Paiement() { }

        /// <summary>
        /// Argument order follows encaissement's column order exactly, matching reader ordinals 0
        /// to 18. Type is left at paiement.
        /// </summary>
        public Paiement(int id, int reference, DateTime datePMT, string facture, int modePaiement, decimal montant, int usager, int transfere, int annule,
            string raisonAnnulation, decimal escompte, decimal escompteModifie, string typePaiement, int usagerAnnulation, DateTime dateAnnulation, string factureAcomba,
            decimal usedAmount, int idSuccursale, int idCheque)
        {
            this.Id = id;
            this.Reference = reference;
            this.DatePMT = datePMT;
            this.Facture = facture;
            this.ModePaiement = modePaiement;
            this.Montant = montant;
            this.Usager = usager;
            this.Transfere = transfere;
            this.Annule = annule;
            this.RaisonAnnulation = raisonAnnulation;
            this.Escompte = escompte;
            this.EscompteModifie = escompteModifie;
            this.TypePaiement = typePaiement;
            this.UsagerAnnulation = usagerAnnulation;
            this.DateAnnulation = dateAnnulation;
            this.FactureAcomba = factureAcomba;
            this.UsedAmount = usedAmount;
            this.IdSuccursale = idSuccursale;
            this.IdCheque = idCheque;
        }

        /// <summary>
        /// Used by GetListePaiementParClient. The first argument is transaction.id and goes to
        /// IdTransaction, so Id stays 0 on these objects.
        /// </summary>
        public Paiement(int id, string facture, int reference, decimal montant, string noClient, int idSuccursale,
            DateTime datePMT, decimal escompte, decimal usedAmount)
        {
            this.IdTransaction = id;
            this.Facture = facture;
            this.Reference = reference;
            this.Montant = montant;
            this.NoClient = noClient;
            this.IdSuccursale = idSuccursale;
            this.DatePMT = datePMT;
            this.Escompte = escompte;
            this.UsedAmount = usedAmount;
        }

        /// <summary>
        /// Used by the balance import: idPaiement is the payment mode id and lands in ModePaiement,
        /// typePaiement is modepaiement.type, and montant may be a per-mode or per-cheque sum
        /// rather than one payment.
        /// </summary>
        public Paiement(int id, int idPaiement, decimal montant, string noClient, string typePaiement)
        {
            this.Id = id;
            this.ModePaiement = idPaiement;
            this.Montant = montant;
            this.NoClient = noClient;
            this.TypePaiement = typePaiement;
        }

        /// <summary>
        /// Same as the full row constructor plus the type flag read from the union queries' last
        /// column.
        /// </summary>
        public Paiement(int id, int reference, DateTime datePMT, string facture, int modePaiement, decimal montant, int usager, int transfere, int annule,
            string raisonAnnulation, decimal escompte, decimal escompteModifie, string typePaiement, int usagerAnnulation, DateTime dateAnnulation, string factureAcomba,
            decimal usedAmount, int idSuccursale, int idCheque, TypeDePaiement type)
        {
            this.Id = id;
            this.Reference = reference;
            this.DatePMT = datePMT;
            this.Facture = facture;
            this.ModePaiement = modePaiement;
            this.Montant = montant;
            this.Usager = usager;
            this.Transfere = transfere;
            this.Annule = annule;
            this.RaisonAnnulation = raisonAnnulation;
            this.Escompte = escompte;
            this.EscompteModifie = escompteModifie;
            this.TypePaiement = typePaiement;
            this.UsagerAnnulation = usagerAnnulation;
            this.DateAnnulation = dateAnnulation;
            this.FactureAcomba = factureAcomba;
            this.UsedAmount = usedAmount;
            this.IdSuccursale = idSuccursale;
            this.IdCheque = idCheque;
            this.Type= type;
        }

        /// <summary>
        /// Returns every active, untransferred payment and every untransferred sample payment dated
        /// on or before the given day, each tagged with its Type.
        /// </summary>
        public static List<Paiement> GetListePaiementPourMAJ(DateTime date)
        {
            // Bound as MySqlDbType.Date and compared with date(), so only the day counts: a
            // payment at 23:59 on the cutoff day is included.
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;

            List<Paiement> lstPaiement = new List<Paiement>();
            
            // "SELECT *, 0" yields encaissement's 19 columns plus a 0 flag. The sample branch
            // lists 20 values to match, filling missing fields with 0, '' or '0001-01-01' and
            // ending with 1, so a sample row becomes Type echantillon.
            connexion.Commande.CommandText = "SELECT *, 0 FROM encaissement where Transfere = 0 and Annule = 0 and date(date) <= date(@date) " +
                "union all select idechantillons_paiement, idechantillons, date, '', idmode_paiement, montant, idusager, transfere, 0, '', 0, 0, '', 0, '0001-01-01', '', 0, idsuccursale, 0, 1 from echantillons_paiement where transfere = 0 and date(date) <= date(@date);";
            var reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                // Column 19 is the literal flag, read with GetInt16 and cast to the enum, so 0
                // becomes paiement and 1 becomes echantillon.
                Paiement paiement = new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetString(3), reader.GetInt32(4), reader.GetDecimal(5),
                    reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetString(9), reader.GetDecimal(10), reader.GetDecimal(11), reader.GetString(12),
                    reader.GetInt32(13), reader.GetDateTime(14), reader.GetString(15), reader.GetDecimal(16), reader.GetInt32(17), reader.GetInt32(18), (TypeDePaiement)reader.GetInt16(19));
                lstPaiement.Add(paiement);
            }
            connexion.Fermer();
            return lstPaiement;
        }

        /// <summary>
        /// Same selection as GetListePaiementPourMAJ, but the combined rows come back sorted.
        /// </summary>
        public static List<Paiement> GetListePaiementPourImpMAJ(DateTime date)
        {
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;

            List<Paiement> lstPaiement = new List<Paiement>();

            // The trailing ORDER BY applies to the whole union, using the first branch's column
            // names. Sample rows sort by their own date and by idechantillons_paiement, which sits
            // in the id position.
            connexion.Commande.CommandText = "SELECT *, 0 FROM encaissement where Transfere=0 and Annule=0 and date(date) <= date(@date) " +
                "union all select idechantillons_paiement, idechantillons, date, '', idmode_paiement, montant, idusager, transfere, 0, '', 0, 0, '', 0, '0001-01-01', '', 0, idsuccursale, 0, 1 from echantillons_paiement where transfere = 0 and date(date) <= date(@date) order by date, id;";
            var reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                Paiement paiement = new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetString(3), reader.GetInt32(4), reader.GetDecimal(5),
                    reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetString(9), reader.GetDecimal(10), reader.GetDecimal(11), reader.GetString(12),
                    reader.GetInt32(13), reader.GetDateTime(14), reader.GetString(15), reader.GetDecimal(16), reader.GetInt32(17), reader.GetInt32(18), (TypeDePaiement)reader.GetInt16(19));
                lstPaiement.Add(paiement);
            }
            connexion.Fermer();
            return lstPaiement;
        }
        /// <summary>
        /// Active payments for one transaction reference, oldest first. Transferred rows are
        /// included, and Type stays paiement because the 19-argument constructor is used.
        /// </summary>
        public static List<Paiement> GetListePaiementParReference(int cetteReference)
        {
            List<Paiement> lst = new List<Paiement>();

            connexion.Commande.Parameters.Add("@cetteReference", MySqlDbType.Int32).Value = cetteReference;
            connexion.Commande.CommandText = "SELECT * FROM encaissement where Reference = @cetteReference and annule = 0 order by date;";


            var reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                Paiement paiement = new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetString(3), reader.GetInt32(4), reader.GetDecimal(5),
                    reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetString(9), reader.GetDecimal(10), reader.GetDecimal(11), reader.GetString(12),
                    reader.GetInt32(13), reader.GetDateTime(14), reader.GetString(15), reader.GetDecimal(16), reader.GetInt32(17), reader.GetInt32(18));
                lst.Add(paiement);
            }

            connexion.Fermer();
            return lst;
        }
        /// <summary>
        /// Active payments recorded against one invoice number, oldest first, whether transferred
        /// or not.
        /// </summary>
        public static List<Paiement> GetListePaiementParFacture(string cetteFacture)
        {
            List<Paiement> lst = new List<Paiement>();

            connexion.Commande.Parameters.Add("@cetteFacture", MySqlDbType.String).Value = cetteFacture;
            connexion.Commande.CommandText = "SELECT * FROM encaissement where Facture = @cetteFacture and annule = 0 order by date;";


            var reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                Paiement paiement = new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetString(3), reader.GetInt32(4), reader.GetDecimal(5),
                    reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetString(9), reader.GetDecimal(10), reader.GetDecimal(11), reader.GetString(12),
                    reader.GetInt32(13), reader.GetDateTime(14), reader.GetString(15), reader.GetDecimal(16), reader.GetInt32(17), reader.GetInt32(18));
                lst.Add(paiement);
            }

            connexion.Fermer();
            return lst;
        }
        /// <summary>
        /// Payments on an invoice that are not fully applied. abs() lets negative amounts qualify
        /// by size: montant -50 with used_amount 20 is returned because 20 &lt; 50. Annule and
        /// Transfere are not filtered here.
        /// </summary>
        public static List<Paiement> GetListePaiementFlottantParFacture(string cetteFacture)
        {
            List<Paiement> lst = new List<Paiement>();

            connexion.Commande.CommandText = "SELECT * FROM encaissement where Facture = @cetteFacture and used_amount < abs(montant)";
            connexion.Commande.Parameters.Add("@cetteFacture", MySqlDbType.String);
            connexion.Commande.Parameters["@cetteFacture"].Value = cetteFacture;

            var reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                Paiement paiement = new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetString(3), reader.GetInt32(4), reader.GetDecimal(5),
                    reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetString(9), reader.GetDecimal(10), reader.GetDecimal(11), reader.GetString(12),
                    reader.GetInt32(13), reader.GetDateTime(14), reader.GetString(15), reader.GetDecimal(16), reader.GetInt32(17), reader.GetInt32(18));
                lst.Add(paiement);
            }

            connexion.Fermer();
            return lst;
        }

        /// <summary>
        /// Lists active, untransferred payments whose transaction's client number matches the
        /// pattern, one object per payment row joined to its transaction.
        /// </summary>
        public static List<Paiement> GetListePaiementParClient(string ceClient)
        {
            List<Paiement> lst = new List<Paiement>();

            // LIKE lets the caller pass % or _ wildcards. Without them it acts as an equality
            // test.
            connexion.Commande.CommandText = "select t.id, e.facture, e.reference, e.montant, t.noclient, e.idsuccursale, e.date, e.escompte, e.used_amount from transaction as t join encaissement as e on e.reference = t.reference and e.annule = 0 and e.transfere = 0 where t.noclient like @client;";
            connexion.Commande.Parameters.Add("@client", MySqlDbType.String).Value = ceClient;

            var reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                Paiement paiement = new Paiement(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetDecimal(3), reader.GetString(4), reader.GetInt32(5), reader.GetDateTime(6),
                    reader.GetDecimal(7), reader.GetDecimal(8));
                lst.Add(paiement);
            }

            connexion.Fermer();
            return lst;
        }

        /// <summary>
        /// Total paid on a reference, counting discounts as paid.
        /// </summary>
        public static decimal GetTotalPayeParReference(int reference)
        {
            connexion.Commande.Parameters.Add("@reference", MySqlDbType.Int32).Value = reference;
            // Example: two active rows of 100 + 5 and 50 + 0 give 155. Cancelled rows are ignored.
            connexion.Commande.CommandText = "select sum(montant + escompte) from encaissement where reference = @reference and annule = 0;";
            var reader = connexion.ExecuteReader();
            decimal montant = 0;
            // SUM over no matching rows yields NULL rather than no row, so the IsDBNull check
            // makes the result 0.
            if (reader.Read() && !reader.IsDBNull(0))
                montant = reader.GetDecimal(0);
            connexion.Fermer();
            return montant;
        }

        /// <summary>
        /// Total paid toward one invoice: rows carrying that invoice number plus rows of the same
        /// reference whose invoice field is the literal 'Dépôt'.
        /// </summary>
        public static decimal GetTotalPaiementParFacture(string cetteFacture, int reference)
        {
            connexion.Commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
            connexion.Commande.Parameters.Add("@fac", MySqlDbType.String).Value = cetteFacture;


            // Both conditions sit in one WHERE, so a row matching both is counted once. With no
            // rows the sum is NULL and the method returns 0.
            connexion.Commande.CommandText = "select sum(montant + escompte) from encaissement where annule = 0 and (facture = @fac or (reference = @ref and facture = 'Dépôt'));";
            var reader = connexion.ExecuteReader();
            decimal montant = 0;
            if (reader.Read() && !reader.IsDBNull(0))
                montant = reader.GetDecimal(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return montant;
        }

        /// <summary>
        /// Upserts by Id: if a row with ceDepot.Id exists it is updated, otherwise a new row is
        /// inserted with a database-generated Id (null in the first column).
        /// </summary>
        public static void EnregistrerPaiement(Paiement ceDepot)
        {
            // This lookup must run before any parameter is added, because GetPaiementParId clears
            // the shared command's parameter collection on entry.
            Paiement paiement = GetPaiementParId(ceDepot.Id);

            if (paiement != null)
            {
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@Reference", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@DatePMT", MySqlDbType.DateTime);
                connexion.Commande.Parameters.Add("@Facture", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@ModePaiement", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@Montant", MySqlDbType.Decimal);
                connexion.Commande.Parameters.Add("@Usager", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@Transfere", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@Annule", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@RaisonAnnulation", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@Escompte", MySqlDbType.Decimal);
                connexion.Commande.Parameters.Add("@EscompteModifie", MySqlDbType.Decimal);
                connexion.Commande.Parameters.Add("@TypePaiement", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@UsagerAnnulation", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@DateAnnulation", MySqlDbType.DateTime);
                connexion.Commande.Parameters.Add("@idCheque", MySqlDbType.Int32);

                connexion.Commande.Parameters["@id"].Value = ceDepot.Id;
                connexion.Commande.Parameters["@Reference"].Value = ceDepot.Reference;
                connexion.Commande.Parameters["@DatePMT"].Value = ceDepot.DatePMT;
                connexion.Commande.Parameters["@Facture"].Value = ceDepot.Facture;
                connexion.Commande.Parameters["@ModePaiement"].Value = ceDepot.ModePaiement;
                connexion.Commande.Parameters["@Montant"].Value = ceDepot.Montant;
                connexion.Commande.Parameters["@Usager"].Value = ceDepot.Usager;
                connexion.Commande.Parameters["@Transfere"].Value = ceDepot.Transfere;
                connexion.Commande.Parameters["@Annule"].Value = ceDepot.Annule;
                connexion.Commande.Parameters["@RaisonAnnulation"].Value = ceDepot.RaisonAnnulation;
                connexion.Commande.Parameters["@Escompte"].Value = ceDepot.Escompte;
                connexion.Commande.Parameters["@EscompteModifie"].Value = ceDepot.EscompteModifie;
                connexion.Commande.Parameters["@TypePaiement"].Value = ceDepot.TypePaiement;
                connexion.Commande.Parameters["@UsagerAnnulation"].Value = ceDepot.UsagerAnnulation;
                connexion.Commande.Parameters["@DateAnnulation"].Value = ceDepot.DateAnnulation;
                // These two are added and valued in one step, unlike the parameters above that
                // were declared first and assigned by name.
                connexion.Commande.Parameters.Add("@FactureAcomba", MySqlDbType.String).Value = ceDepot.FactureAcomba;
                connexion.Commande.Parameters.Add("@used", MySqlDbType.Decimal).Value = ceDepot.UsedAmount;
                connexion.Commande.Parameters["@idCheque"].Value = ceDepot.IdCheque;

                // Every column except the key and idsuccursale is overwritten from the object, so
                // fields the caller did not fill are written as their defaults.
                connexion.Commande.CommandText = "UPDATE encaissement SET Reference=@Reference,Date=@DatePMT,Facture=@Facture,ModePaiement=@ModePaiement,Montant=@Montant,Usager=@Usager,Transfere=@Transfere,Annule=@Annule,RaisonAnnulation=@RaisonAnnulation,Escompte=@Escompte,EscompteModifie=@EscompteModifie,TypePaiement=@TypePaiement,UsagerAnnulation=@UsagerAnnulation,DateAnnulation=@DateAnnulation,FactureAcomba=@FactureAcomba, used_amount = @used, idCheque = @idCheque WHERE Id = @id;";

                connexion.ExecuteNonQuery();
            }
            else
            {
                // Positional INSERT with 19 values, relying on encaissement's column order: null
                // for the key, then the same order the row constructors read.
                connexion.Commande.CommandText = "INSERT INTO encaissement VALUES(null,@Reference,@DatePMT,@Facture,@ModePaiement,@Montant,@Usager,@Transfere,@Annule,@RaisonAnnulation,@Escompte,@EscompteModifie,@TypePaiement,@UsagerAnnulation,@DateAnnulation,@FactureAcomba,@used, @idSucc, @idCheque);";

                connexion.Commande.Parameters.Add("@Reference", MySqlDbType.Int32).Value = ceDepot.Reference;
                connexion.Commande.Parameters.Add("@DatePMT", MySqlDbType.DateTime).Value = ceDepot.DatePMT;
                connexion.Commande.Parameters.Add("@Facture", MySqlDbType.String).Value = ceDepot.Facture;
                connexion.Commande.Parameters.Add("@ModePaiement", MySqlDbType.Int32).Value = ceDepot.ModePaiement;
                connexion.Commande.Parameters.Add("@Montant", MySqlDbType.Decimal).Value = ceDepot.Montant;
                connexion.Commande.Parameters.Add("@Usager", MySqlDbType.Int32).Value = ceDepot.Usager;
                connexion.Commande.Parameters.Add("@Transfere", MySqlDbType.Int32).Value = ceDepot.Transfere;
                connexion.Commande.Parameters.Add("@Annule", MySqlDbType.Int32).Value = ceDepot.Annule;
                connexion.Commande.Parameters.Add("@RaisonAnnulation", MySqlDbType.String).Value = ceDepot.RaisonAnnulation;
                connexion.Commande.Parameters.Add("@Escompte", MySqlDbType.Decimal).Value = ceDepot.Escompte;
                connexion.Commande.Parameters.Add("@EscompteModifie", MySqlDbType.Decimal).Value = ceDepot.EscompteModifie;
                connexion.Commande.Parameters.Add("@TypePaiement", MySqlDbType.String).Value = ceDepot.TypePaiement;
                connexion.Commande.Parameters.Add("@UsagerAnnulation", MySqlDbType.Int32).Value = ceDepot.UsagerAnnulation;
                connexion.Commande.Parameters.Add("@DateAnnulation", MySqlDbType.DateTime).Value = ceDepot.DateAnnulation;
                connexion.Commande.Parameters.Add("@FactureAcomba", MySqlDbType.String).Value = ceDepot.FactureAcomba;
                connexion.Commande.Parameters.Add("@used", MySqlDbType.Decimal).Value = ceDepot.UsedAmount;
                connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = ceDepot.IdSuccursale;
                connexion.Commande.Parameters.Add("@idCheque", MySqlDbType.Int32).Value = ceDepot.IdCheque;

                connexion.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Loads one payment by primary key, or returns null when none matches.
        /// </summary>
        public static Paiement GetPaiementParId(int id)
        {
            // Clearing first drops parameters left on the shared command, so only @id is bound
            // here.
            connexion.Commande.Parameters.Clear();
            connexion.Commande.CommandText = "SELECT * FROM encaissement WHERE Id = @id";

            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;

            var reader = connexion.ExecuteReader();

            Paiement paiement = null;

            if (reader.Read())
            {
                paiement = new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetString(3), reader.GetInt32(4), reader.GetDecimal(5),
                    reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetString(9), reader.GetDecimal(10), reader.GetDecimal(11), reader.GetString(12),
                    reader.GetInt32(13), reader.GetDateTime(14), reader.GetString(15), reader.GetDecimal(16), reader.GetInt32(17), reader.GetInt32(18));

                connexion.Fermer();
                return paiement;
            }
            else
            {
                connexion.Fermer();
                return null;
            }
        }

        /// <summary>
        /// Returns the first row whose factureacomba matches the LIKE pattern, or null. The query
        /// has no ORDER BY, so when several match, which one comes back is up to the database.
        /// </summary>
        public static Paiement GetPaiementParFactureAcomba(string acomba)
        {
            connexion.Commande.Parameters.Add("@acomba", MySqlDbType.String).Value = acomba;
            connexion.Commande.CommandText = "select * from encaissement where factureacomba like @acomba;";
            var reader = connexion.ExecuteReader();

            Paiement paiement = null;

            if (reader.Read())
            {
                paiement = new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetString(3), reader.GetInt32(4), reader.GetDecimal(5),
                    reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetString(9), reader.GetDecimal(10), reader.GetDecimal(11), reader.GetString(12),
                    reader.GetInt32(13), reader.GetDateTime(14), reader.GetString(15), reader.GetDecimal(16), reader.GetInt32(17), reader.GetInt32(18));
            }
            
            connexion.Fermer();
            connexion.ViderParametres();
            return paiement;
        }
        /// <summary>
        /// Returns the whole row with the highest Id, not just the id, or null when the table is
        /// empty.
        /// </summary>
        public static Paiement GetDernierPaiementId()
        {
            connexion.Commande.Parameters.Clear();
            connexion.Commande.CommandText = "SELECT * FROM encaissement ORDER BY Id DESC LIMIT 1";

            var reader = connexion.ExecuteReader();

            Paiement paiement = null;

            if (reader.Read())
            {
                paiement = new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetString(3), reader.GetInt32(4), reader.GetDecimal(5),
                    reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetString(9), reader.GetDecimal(10), reader.GetDecimal(11), reader.GetString(12),
                    reader.GetInt32(13), reader.GetDateTime(14), reader.GetString(15), reader.GetDecimal(16), reader.GetInt32(17), reader.GetInt32(18));
            }
            connexion.Fermer();
            return paiement;
        }

        /// <summary>
        /// Builds the list used for a branch balance: payments up to the given date that are not
        /// transferred, cancelled or cash, shaped by the 5-argument constructor.
        /// </summary>
        public static List<Paiement> GetListePaiementImporterBalance(int idSuccursale, DateTime date)
        {
            List<Paiement> lstRetour = new List<Paiement>();

            // Four branches. Cheque payments without a cheque row come out one row each. Cheque
            // payments linked to a cheque give one row per cheque with the cheque's montantCheque.
            // Other non-cash modes are summed per mode, and untransferred non-cash sample payments
            // are summed per mode with the client's numero as NoClient. In grouped branches the id
            // and client number come from one row of each group.
            connexion.Commande.CommandText = @"SELECT t1.Id, t1.ModePaiement, t1.Montant, t3.NoClient, t2.type " +
                                                                "FROM encaissement AS t1 INNER JOIN modepaiement AS t2 ON t1.ModePaiement = t2.idmodepaiement " +
                                                                "INNER JOIN transaction AS t3 ON t1.Reference = t3.Reference " +
                                                               "WHERE t1.Transfere = 0 AND t1.Annule = 0 AND t2.type = 'PaymentModeType.Check' AND t1.idsuccursale = @idSuccursale AND t1.idCheque = 0 AND t1.Date <= @date " +
                                                               "UNION ALL SELECT t1.Id, t1.ModePaiement, t4.montantCheque, t3.NoClient, t2.type " +
                                                               "FROM encaissement AS t1 INNER JOIN modepaiement AS t2 ON t1.ModePaiement = t2.idmodepaiement " +
                                                                "INNER JOIN transaction AS t3 ON t1.Reference = t3.Reference INNER JOIN cheque AS t4 ON t1.idCheque = t4.idCheque " +
                                                               "WHERE t1.Transfere = 0 AND t1.Annule = 0 AND t2.type = 'PaymentModeType.Check' AND t1.idsuccursale = @idSuccursale AND t1.idCheque != 0 AND t1.Date <= @date " +
                                                                "GROUP BY t1.idCheque " +
                                                               "UNION ALL SELECT t1.Id, t1.ModePaiement, SUM(t1.Montant), t3.NoClient,  t2.type " +
                                                               "FROM encaissement AS t1 INNER JOIN modepaiement AS t2 ON t1.ModePaiement = t2.idmodepaiement " +
                                                                "INNER JOIN transaction AS t3 ON t1.Reference = t3.Reference " +
                                                               "WHERE t1.Transfere = 0 AND t1.Annule = 0 AND t2.type != 'PaymentModeType.Cash' AND t2.type != 'PaymentModeType.Check' AND t1.idsuccursale = @idSuccursale AND t1.Date <= @date " +
                                                                "GROUP BY t2.idmodepaiement " +
                                                                "union all select e.idechantillons_paiement, e.idmode_paiement, sum(e.montant), c.numero, m.type from echantillons_paiement as e join echantillons as echan on echan.idechantillons = e.idechantillons " +
                                                                "join client as c on c.id = echan.idclient join modepaiement as m on m.idmodepaiement = e.idmode_paiement and m.type <> 'PaymentModeType.Cash' " +
                                                                "where e.transfere = 0 and e.idsuccursale = @idSuccursale and date(e.date) <= date(@date) group by m.idmodepaiement;";
            connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
            // Bound as DateTime, so the first three branches compare the full timestamp while the
            // sample branch compares days with date().
            connexion.Commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;

            var reader = connexion.ExecuteReader();

            while (reader.Read())
            {
                // Ordinal order matches the select list of all four branches: id, mode id, amount,
                // client number, type string.
                Paiement paiement = new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDecimal(2), reader.GetString(3), reader.GetString(4));

                lstRetour.Add(paiement);
            }

            connexion.Fermer();
            return lstRetour;
        }

        /// <summary>
        /// Counts active, untransferred payments that use the given mode. COUNT always returns one
        /// row, so the result is 0 when nothing matches.
        /// </summary>
        public static int GetPaiementNonTransfereParMode(int modePaiement)
        {
            connexion.Commande.Parameters.Add("@idMode", MySqlDbType.Int32).Value = modePaiement;
            connexion.Commande.CommandText = "select count(id) from encaissement where modepaiement = @idMode and transfere = 0 and annule = 0;";
            var reader = connexion.ExecuteReader();
            int retour = 0;
            if (reader.Read())
                retour = reader.GetInt32(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }

        /// <summary>
        /// Removes the modepaiement row whose idmodepaiement equals the argument. No encaissement
        /// row is touched.
        /// </summary>
        public static void Delete(int idPaiement)
        {
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idPaiement;
            connexion.Commande.CommandText = "delete from modepaiement where idmodepaiement = @id;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Splits the untransferred, active payments up to the given day into two totals of montant
        /// + escompte: index 0 for payments whose invoice has at least one detail_transaction line,
        /// index 1 for those with none.
        /// </summary>
        public static decimal[] GetTotalRecevableATransferer(DateTime date, int idSucc)
        {
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            // idSucc of 0 or less means all branches, and then neither the parameter nor the
            // filter below is added.
            if (idSucc > 0)
                connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
            // The first subquery joins to detail lines and groups by r.id, so several lines still
            // give one value. The second keeps the row only when the left join found no line. Each
            // payment is therefore non-null in exactly one column. Values are cast to
            // decimal(9,2).
            connexion.Commande.CommandText = "SELECT (select cast(r.montant + r.escompte as decimal(9,2)) from encaissement as r join detail_transaction as dtl on dtl.nofacture = r.facture where r.id = e.id group by r.id), " +
                "(select cast(r.montant + r.escompte as decimal(9, 2)) from encaissement as r left join detail_transaction as dtl on dtl.nofacture = r.facture where r.id = e.id and dtl.idlignetransaction is null) " +
                "from encaissement as e where e.Transfere = 0 and e.Annule = 0 and date(e.date) <= date(@date)";
            if (idSucc > 0)
                connexion.Commande.CommandText += " and idsuccursale = @idSucc";
            connexion.Commande.CommandText += ";";
            var reader = connexion.ExecuteReader();
            // Example: payment A of 100 + 0 whose invoice has three detail lines, and payment B of
            // 40 + 2 with none, give [100.00, 42.00]. No rows give [0, 0].
            decimal[] montant = new decimal[2];
            while (reader.Read())
            {
                // A NULL column means the payment belongs to the other total, so it is skipped
                // rather than read.
                if (!reader.IsDBNull(0))
                    montant[0] += reader.GetDecimal(0);
                if (!reader.IsDBNull(1))
                    montant[1] += reader.GetDecimal(1);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return montant;
        }

        /// <summary>
        /// Same split as GetTotalRecevableATransferer, but limited to payments dated exactly on the
        /// given day instead of on or before it.
        /// </summary>
        public static decimal[] GetTotalRecevableATransfererParJour(DateTime date, int idSucc)
        {
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            if (idSucc > 0)
                connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
            // date(e.date) = date(@date) keeps only that calendar day. The rest of the statement
            // matches the cumulative version, including the one-non-null-column-per-payment rule.
            connexion.Commande.CommandText = "SELECT (select cast(r.montant + r.escompte as decimal(9,2)) from encaissement as r join detail_transaction as dtl on dtl.nofacture = r.facture where r.id = e.id group by r.id), (select cast(r.montant + r.escompte as decimal(9, 2)) from encaissement as r left join detail_transaction as dtl on dtl.nofacture = r.facture where r.id = e.id and dtl.idlignetransaction is null) from encaissement as e where e.Transfere = 0 and e.Annule = 0 and date(e.date) = date(@date)";

            if (idSucc > 0)
                connexion.Commande.CommandText += " and idsuccursale = @idSucc";
            connexion.Commande.CommandText += ";";
            var reader = connexion.ExecuteReader();
            decimal[] montant = new decimal[2];
            while (reader.Read())
            {
                if (!reader.IsDBNull(0))
                    montant[0] += reader.GetDecimal(0);
                if (!reader.IsDBNull(1))
                    montant[1] += reader.GetDecimal(1);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return montant;
        }
    }
}
