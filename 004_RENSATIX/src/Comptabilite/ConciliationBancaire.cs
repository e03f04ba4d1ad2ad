/*
 * Stores bank reconciliations and their detail lines in MySQL. A ConciliationBancaire header is
 * built either from stored values or, for the reconciliation screen, from a number, a date and
 * account labels. Insert gives it the next sequence number and its generated key, which
 * UpdateSoldeEtDepot, DeleteDetail and Delete then use to address the row. Detail rows link to a
 * header through IdConciliation and to source records through nullable ids. AffConciliation
 * carries one displayed line of the screen and has its own Delete for a single detail row. Each
 * database method opens and closes its connection inside its own using block.
 */
using System;
using System.Linq;
using System.Data.Common;
using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    public class ConciliationBancaire
    {
        /// <summary>
        /// Key of the header row. UpdateSoldeEtDepot, DeleteDetail and Delete all filter on it, so
        /// it must hold the stored key before they run, either from the first constructor or after
        /// Insert.
        /// </summary>
        public int IdConciliationBancaire { get; set; }
        public int IdCompteBancaire { get; }
        /// <summary>
        /// Insert overwrites this with the highest stored number plus one.
        /// </summary>
        public int Numero { get; set; }
        public DateTime Date { get; }
        public decimal SoldeReleveBancaire { get; set; }
        public decimal DepotEnCirculation { get; set; }

        // RESPONSE ECRAN CONCILIATION
        public string NumeroCompte;
        /// <summary>
        /// NumeroCompte, Compte and Devise are filled only by the second constructor, for display.
        /// </summary>
        public string Compte;
        public string Devise;
        public ConciliationBancaire(int idConciliation, int idCompteBancaire, int num, DateTime date, decimal solde, decimal depot) 
        {
            this.IdConciliationBancaire = idConciliation;
            this.IdCompteBancaire = idCompteBancaire;
            this.Numero = num;
            this.Date = date;
            this.SoldeReleveBancaire = solde;
            this.DepotEnCirculation = depot;
        }

        /// <summary>
        /// Display constructor: IdCompteBancaire, the key, the balance and the deposit keep their
        /// default zero values.
        /// </summary>
        public ConciliationBancaire(int num, DateTime date, string numeroCompte, string compte, string dev)
        {
            this.Numero = num;
            this.Date = date;
            this.NumeroCompte = numeroCompte;
            this.Compte = compte;
            this.Devise = dev;
        }

        /// <summary>
        /// Reserves the next reconciliation number, inserts the header row and copies the
        /// server-generated key back into IdConciliationBancaire.
        /// </summary>
        public void Insert()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Connection.Open();
                // The select ... for update and the insert share one transaction, so the lock on
                // the highest-numbered row holds until Commit and two concurrent inserts cannot
                // read the same number.
                using (MySqlTransaction transaction = cmd.Connection.BeginTransaction())
                {
                    string sql = "select numero from conciliation_bancaire order by numero desc limit 1 for update;";
                    using (MySqlCommand com = new MySqlCommand(sql, cmd.Connection, transaction))
                    {
                        object result = com.ExecuteScalar();
                        // ExecuteScalar gives null when the table has no rows. Numero then keeps
                        // its current value, so a header built with 0 gets number 1.
                        if (result != null)
                            this.Numero = Convert.ToInt32(result);
                    }
                    // Example: if the highest stored number is 41, this header gets 42.
                    this.Numero++;
                    // Values are positional, so their order must follow the table's columns. The
                    // leading null lets the server generate the key that LastInsertedId returns
                    // below.
                    sql = "insert into conciliation_bancaire values(null, @idCompte, @num, @date, @solde, @depot);";
                    using (MySqlCommand sc = new MySqlCommand(sql, cmd.Connection, transaction))
                    {
                        sc.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = this.IdCompteBancaire;
                        sc.Parameters.Add("@num", MySqlDbType.Int32).Value = this.Numero;
                        // .Date drops the time of day before storing.
                        sc.Parameters.Add("@date", MySqlDbType.Date).Value = this.Date.Date;
                        sc.Parameters.Add("@solde", MySqlDbType.Decimal).Value = this.SoldeReleveBancaire;
                        sc.Parameters.Add("@depot", MySqlDbType.Decimal).Value = this.DepotEnCirculation;
                        sc.ExecuteNonQuery();
                        this.IdConciliationBancaire = Convert.ToInt32(sc.LastInsertedId);
                    }
                    
                    // If an exception skips Commit, disposing the transaction rolls back both the
                    // lock and the inserted row.
                    transaction.Commit();
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Rewrites only the statement balance and the outstanding deposit of the row matching
        /// IdConciliationBancaire. Number, date and account stay as stored.
        /// </summary>
        public void UpdateSoldeEtDepot()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdConciliationBancaire;
                cmd.Parameters.Add("@solde", MySqlDbType.Decimal).Value = this.SoldeReleveBancaire;
                cmd.Parameters.Add("@depot", MySqlDbType.Decimal).Value = this.DepotEnCirculation;
                cmd.CommandText = "update conciliation_bancaire set solde_releve_bancaire = @solde, depot_circulation = @depot where idconciliation_bancaire = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Removes every detail line of this reconciliation and keeps the header row.
        /// </summary>
        public void DeleteDetail()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idCon", MySqlDbType.Int32).Value = this.IdConciliationBancaire;
                cmd.CommandText = "delete from conciliation_bancaire_detail where idconciliation = @idCon;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();

            }
        }

        /// <summary>
        /// Both deletes run from one command text, detail lines first, so no line is left pointing
        /// at a removed header.
        /// </summary>
        public void Delete()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idCon", MySqlDbType.Int32).Value = this.IdConciliationBancaire;
                cmd.CommandText = "delete from conciliation_bancaire_detail where idconciliation = @idCon; delete from conciliation_bancaire where idconciliation_bancaire = @idCon;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        #region Class Detail
        /// <summary>
        /// One stored line of a reconciliation. It is tied to its header by IdConciliation and
        /// optionally to payment, settlement, entry, supplier or deposit records through the
        /// nullable ids.
        /// </summary>
        public class Detail
        {
            public int IdDetail { get; set; }
            public int IdConciliation { get; }
            public int? IdEchantillonPaiementGL { get; set; }
            public int? IdEchantillonReglementDetail { get; set; }
            public int? IdEcritureComptableDetail { get; set; }
            public int? IdFournisseurPaiement { get; set; }
            public int? IdTransactionPaiementGL { get; set; }
            public int? IdTransactionReglementDepot { get; set; }
            public bool NestPlusEnCirculation { get; set; }
            public int? IdFournisseurFacture { get; set; }
            public decimal? Montant { get; set; }
            public EcritureComptable.Detail.DebitCredit DebitCredit { get; set; }
            /// <summary>
            /// Only the line key and the parent id are set here. Links, amount, direction and the
            /// circulation flag are assigned through properties before Insert.
            /// </summary>
            public Detail(int idDtl, int idConciliation)
            {
                this.IdDetail = idDtl;
                this.IdConciliation = idConciliation;
            }

            /// <summary>
            /// Any link id that is zero or negative is first turned into null. For example,
            /// IdFournisseurPaiement = 0 becomes null, so "no link" always reaches the insert as
            /// null rather than as a placeholder number.
            /// </summary>
            public void Insert()
            {
                if (this.IdEchantillonPaiementGL != null && this.IdEchantillonPaiementGL <= 0)
                    this.IdEchantillonPaiementGL = null;

                if (this.IdEchantillonReglementDetail != null && this.IdEchantillonReglementDetail <= 0)
                    this.IdEchantillonReglementDetail = null;

                if (this.IdEcritureComptableDetail != null && this.IdEcritureComptableDetail <= 0)
                    this.IdEcritureComptableDetail = null;

                if (this.IdFournisseurPaiement != null && this.IdFournisseurPaiement <= 0)
                    this.IdFournisseurPaiement = null;

                if (this.IdTransactionPaiementGL != null && this.IdTransactionPaiementGL <= 0)
                    this.IdTransactionPaiementGL = null;

                if (this.IdTransactionReglementDepot != null && this.IdTransactionReglementDepot <= 0)
                    this.IdTransactionReglementDepot = null;

                if (this.IdFournisseurFacture != null && this.IdFournisseurFacture <= 0)
                    this.IdFournisseurFacture = null;

                // A zero amount also becomes null, so an amount of 0 and no amount are written the
                // same way.
                if (this.Montant != null && this.Montant == 0)
                    this.Montant = null;


                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@idConciliation", MySqlDbType.Int32).Value = this.IdConciliation;
                    cmd.Parameters.Add("@IdEchantillonPaiementGL", MySqlDbType.Int32).Value = this.IdEchantillonPaiementGL;
                    cmd.Parameters.Add("@IdEchantillonReglementDetail", MySqlDbType.Int32).Value = this.IdEchantillonReglementDetail;
                    cmd.Parameters.Add("@IdEcritureComptableDetail", MySqlDbType.Int32).Value = this.IdEcritureComptableDetail;
                    cmd.Parameters.Add("@IdFournisseurPaiement", MySqlDbType.Int32).Value = this.IdFournisseurPaiement;
                    cmd.Parameters.Add("@IdTransactionPaiementGL", MySqlDbType.Int32).Value = this.IdTransactionPaiementGL;
                    cmd.Parameters.Add("@IdTransactionReglementDepot", MySqlDbType.Int32).Value = this.IdTransactionReglementDepot;
                    // The flag is written as 0 or 1.
                    cmd.Parameters.Add("@nestPlusEnCirculation", MySqlDbType.Int16).Value = Convert.ToInt16(this.NestPlusEnCirculation);
                    cmd.Parameters.Add("@idFournisseurFacture", MySqlDbType.Int32).Value = this.IdFournisseurFacture;
                    cmd.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = this.Montant;
                    // The enum is written as its integer value.
                    cmd.Parameters.Add("@dbtcdt", MySqlDbType.Int16).Value = (int)this.DebitCredit;
                    // Positional values: the parameter order must match the column order of
                    // conciliation_bancaire_detail, with null first for the generated key.
                    cmd.CommandText = "insert into conciliation_bancaire_detail values(null, @idConciliation, @IdEchantillonPaiementGL, @IdEchantillonReglementDetail, @IdEcritureComptableDetail, @IdFournisseurPaiement, @IdTransactionPaiementGL, @IdTransactionReglementDepot, @nestPlusEnCirculation, @idFournisseurFacture,@mtn,@dbtcdt);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }
        #endregion

        #region class AffConciliation
        /// <summary>
        /// One line of the reconciliation screen. It holds reference ids, the key of its stored
        /// detail row and display values, and GroupeEnCirculation selects the heading it is printed
        /// under.
        /// </summary>
        public class AffConciliation
        {
            public enum GroupeCirculation
            {
                paiement,
                ecriture,
                depot,
                remboursement
            }
            // ID REFERENCE
            public int IdEcriture { get; set; }
            public int IdDetail { get; set; }

            // INFO CONCILIATION BANCAIRE DETAIL
            public int IdDetailConciliationBancaire { get; set; }

            // INFO BONNE ECRITURE
            public EcritureComptable.Module Module { get; set; }
            public EcritureComptable.TypeEcritureComptable TypeEcriture { get; set; }
            public EcritureComptable.TypeInscription TypeInscription { get; set; }
            public DateTime Date { get; set; }

            // AFFICHAGE
            public string Numero { get; set; }
            public string Cheque { get; set; }
            public string Description { get; set; }
            public decimal Montant { get; set; }
            public string ModePaiement { get; set; }
            public EcritureComptable.Detail.DebitCredit DebitCredit { get; set; }
            public bool ChequeAnnule { get; set; }
            public bool NestPlusEnCirculation { get; set; }
            public int IdPeriode { get; set; }
            public int IdExercice { get; set; }
            public GroupeCirculation GroupeEnCirculation { get; set; }

            public AffConciliation()
            { }

            /// <summary>
            /// Heading for this line's own group, taken from GroupeImpressionToString.
            /// </summary>
            public string GroupeALImpressionToString
            {
                get { return GroupeImpressionToString(GroupeEnCirculation); }
            }

            /// <summary>
            /// Returns the English or French heading depending on Langue.IsAnglais(). A value
            /// outside the four members gives an empty string.
            /// </summary>
            public static string GroupeImpressionToString(GroupeCirculation groupe)
            {
                switch (groupe)
                {
                    case GroupeCirculation.ecriture:
                        return Langue.IsAnglais() ? "Outstanding Entries" : "Écritures en circulation";
                    case GroupeCirculation.paiement:
                        return Langue.IsAnglais() ? "Outstanding Payments" : "Paiements en circulation";
                    case GroupeCirculation.depot:
                        return Langue.IsAnglais() ? "Outstanding Deposits" : "Dépôts en circulation";
                    case GroupeCirculation.remboursement:
                        return Langue.IsAnglais() ? "Reimbursement" : "Remboursement";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Deletes only the detail row named by IdDetailConciliationBancaire. The header and
            /// the other lines stay in place.
            /// </summary>
            public void Delete()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdDetailConciliationBancaire;
                    cmd.CommandText = "delete from conciliation_bancaire_detail where idconciliation_bancaire_detail = @id;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }
        #endregion

    }
}
