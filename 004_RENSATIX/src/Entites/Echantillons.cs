/*
 * Maps rows of the echantillons table and its child tables (echantillons_detail,
 * echantillons_paiement with its echantillons_paiement_gl lines, echantillons_reglement with its
 * echantillons_reglement_detail lines) to objects, and writes them back through MySqlConnector.
 * Many writes come in two forms. One takes no command and goes through the static connexion shared
 * by the whole class and its nested types, or opens a Connexion of its own. The other takes a
 * caller's MySqlCommand on an open connection, runs one statement and clears its parameters for
 * the next call. A sample row is written first and its id feeds detail and payment rows, whose ids
 * in turn feed GL and reglement lines. The sign of a payment's montant decides whether the deposit
 * methods or the Remboursement methods see it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class Echantillons
    {
        /// <summary>
        /// Because this field is static, the one command behind it is shared by every Echantillons
        /// instance, every nested Detail and Paiement object and all static getters. Parameters
        /// added by one call sit on that command until it is cleared, so calls that go through it
        /// must run one after another and never interleave.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// The member order fixes the numbers 0 and 1 that GetEchantillonPourMAJ casts from its
        /// computed type column. Reordering or inserting members changes how those rows are tagged.
        /// </summary>
        public enum MAJ
        {
            depot,
            retour
        }

        /// <summary>
        /// Set by the constructor, or by Insert(MySqlCommand) from the generated key. Insert() and
        /// Insert2 leave it as given, and Update and UpdateModePaiement use it as the row key.
        /// </summary>
        private int idEchantillon;
        private int idClient;
        private int idUsager;
        private int modePaiement;
        private int succursale;
        /// <summary>
        /// Only the constructor sets it, and neither Update overload writes it back, so the stored
        /// sortie stays as first inserted.
        /// </summary>
        private DateTime sortie;
        private string pieces;
        /// <summary>
        /// A value above zero together with an empty ACOMBA column puts the row in
        /// GetEchantillonPourMAJ as a depot entry.
        /// </summary>
        private decimal depot;
        /// <summary>
        /// A value above zero together with an empty ACOMBA_RETOUR column puts the row in
        /// GetEchantillonPourMAJ as a retour entry.
        /// </summary>
        private decimal mtnRemis;
        /// <summary>
        /// Stored as Int16 1 or 0 through Convert.ToInt16, and read back by the loaders with
        /// Convert.ToBoolean on the Int16.
        /// </summary>
        private bool appele;

        public int IdEchantillon
        {
            get { return idEchantillon; }
        }

        public int IdClient
        {
            get { return idClient; }
            set { idClient = value; }
        }

        public int IdUsager
        {
            get { return idUsager; }
            set { idUsager = value; }
        }

        public int ModePaiement
        {
            get { return modePaiement; }
            set { modePaiement = value; }
        }

        public DateTime Sortie
        {
            get { return sortie; }
        }

        public string Pieces
        {
            get { return pieces; }
            set { pieces = value; }
        }

        public decimal Depot
        {
            get { return depot; }
            set { depot = value; }
        }

        public decimal MtnRemis
        {
            get { return mtnRemis; }
            set { mtnRemis = value; }
        }

        public bool Appele
        {
            get { return appele; }
            set { appele = value; }
        }

        public int Succursale
        {
            get { return succursale; }
        }

        /// <summary>
        /// Takes only the fields that have no setter. The static loaders below set the remaining
        /// private fields directly on the new object, which they can do because they are members of
        /// the same class.
        /// </summary>
        public Echantillons(int idEchan, int idUser, DateTime sortie, int succ)
        {
            this.idEchantillon = idEchan;
            this.idUsager = idUser;
            this.sortie = sortie;
            this.succursale = succ;
        }

        /// <summary>
        /// Goes through the shared command and does not read the generated key back, so
        /// IdEchantillon keeps its constructor value. AttribuerIdApresCreation can fetch the
        /// highest id afterwards; Insert(MySqlCommand) sets the id itself.
        /// </summary>
        public void Insert()
        {
            connexion.Commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
            connexion.Commande.Parameters.Add("@sortie", MySqlDbType.Date).Value = sortie;
            connexion.Commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
            connexion.Commande.Parameters.Add("@pieces", MySqlDbType.String).Value = pieces;
            connexion.Commande.Parameters.Add("@depot", MySqlDbType.Decimal).Value = depot;
            connexion.Commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modePaiement;
            connexion.Commande.Parameters.Add("@remis", MySqlDbType.Decimal).Value = mtnRemis;
            connexion.Commande.Parameters.Add("@appele", MySqlDbType.Int16).Value = Convert.ToInt16(appele);
            connexion.Commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = succursale;
            // The statement names no columns, so the values must follow the table's column order
            // exactly. The leading null makes MySQL generate the auto-increment key.
            connexion.Commande.CommandText = "insert into echantillons values(null, @idClient, @sortie, @idUser, @pieces, @depot, @mode, @remis, @appele, @succ);";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs on a caller-supplied command, which must already have an open connection because
        /// nothing here opens one. Afterwards the parameters are cleared so the same command can
        /// take the next statement. The generated key is copied into idEchantillon, ready to be
        /// passed as the parent id of Detail and Paiement rows.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
            commande.Parameters.Add("@sortie", MySqlDbType.Date).Value = sortie;
            commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
            commande.Parameters.Add("@pieces", MySqlDbType.String).Value = pieces;
            commande.Parameters.Add("@depot", MySqlDbType.Decimal).Value = depot;
            commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modePaiement;
            commande.Parameters.Add("@remis", MySqlDbType.Decimal).Value = mtnRemis;
            commande.Parameters.Add("@appele", MySqlDbType.Int16).Value = Convert.ToInt16(appele);
            commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = succursale;
            commande.CommandText = "insert into echantillons values(null, @idClient, @sortie, @idUser, @pieces, @depot, @mode, @remis, @appele, @succ);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
            // LastInsertedId is a property of the command set by the last execution, so clearing
            // the parameters first does not affect it. Convert.ToInt32 throws OverflowException
            // for a key above Int32.MaxValue.
            idEchantillon = Convert.ToInt32(commande.LastInsertedId);
        }

        /// <summary>
        /// Rewrites every editable column of the row whose id equals idEchantillon. Sortie and
        /// succursale are left out of the set list, so they cannot change after insertion. If no
        /// row has that id, the statement matches nothing and no error is raised.
        /// </summary>
        public void Update()
        {
            connexion.Commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchantillon;
            connexion.Commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
            connexion.Commande.Parameters.Add("@pieces", MySqlDbType.String).Value = pieces;
            connexion.Commande.Parameters.Add("@depot", MySqlDbType.Decimal).Value = depot;
            connexion.Commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modePaiement;
            connexion.Commande.Parameters.Add("@remis", MySqlDbType.Decimal).Value = mtnRemis;
            connexion.Commande.Parameters.Add("@appele", MySqlDbType.Int16).Value = Convert.ToInt16(appele);
            connexion.Commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
            connexion.Commande.CommandText = "update echantillons set idclient = @idClient, pieces = @pieces, depot = @depot, mode_paiement = @mode, mtn_remis = @remis, appele = @appele, idusager = @idUser where idechantillons = @idEchan;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// The same full update on the caller's command, which must already be open. Parameters are
        /// cleared afterwards so the command can be reused.
        /// </summary>
        public void Update(MySqlCommand commande)
        {
            commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchantillon;
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
            commande.Parameters.Add("@pieces", MySqlDbType.String).Value = pieces;
            commande.Parameters.Add("@depot", MySqlDbType.Decimal).Value = depot;
            commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modePaiement;
            commande.Parameters.Add("@remis", MySqlDbType.Decimal).Value = mtnRemis;
            commande.Parameters.Add("@appele", MySqlDbType.Int16).Value = Convert.ToInt16(appele);
            commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
            commande.CommandText = "update echantillons set idclient = @idClient, pieces = @pieces, depot = @depot, mode_paiement = @mode, mtn_remis = @remis, appele = @appele,idusager = @idUser where idechantillons = @idEchan;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Writes only mode_paiement, through a Connexion of its own built from the optional
        /// database and address, instead of through the shared static command. The using block
        /// disposes the Connexion even if the query throws, in which case the explicit Close and
        /// Clear lines are skipped.
        /// </summary>
        public void UpdateModePaiement(string database = null, string address = null)
        {
            using (Connexion conn = new Connexion(database, address))
            {
                conn.MySqlCommande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchantillon;
                conn.MySqlCommande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modePaiement;
                conn.MySqlCommande.CommandText = "update echantillons set mode_paiement = @mode where idechantillons = @idEchan;";
                conn.MySqlCommande.Connection.Open();
                conn.MySqlCommande.ExecuteNonQuery();
                conn.MySqlCommande.Connection.Close();
                conn.MySqlCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Changes only mode_paiement on the caller's open command, so switching the payment mode
        /// leaves pieces, depot, mtn_remis and the other columns as stored.
        /// </summary>
        public void UpdateModePaiement(MySqlCommand commande)
        {
            commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchantillon;
            commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modePaiement;
            commande.CommandText = "update echantillons set mode_paiement = @mode where idechantillons = @idEchan;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Takes the highest idechantillons in the table as this sample's id. For that to be the
        /// row just written by Insert(), call it before any other row is added. On an empty table
        /// the scalar is DBNull and the (int) cast throws InvalidCastException.
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            connexion.Commande.CommandText = "select max(idechantillons) from echantillons;";
            // The connection is opened by hand here because ExecuteScalar is called on the raw
            // command rather than through connexion.ExecuteNonQuery or ExecuteReader.
            connexion.Ouvrir();
            idEchantillon = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
        }

        /// <summary>
        /// The same positional insert as Insert(), except that the current idEchantillon is bound
        /// as the first value instead of null, so the row is written under the id this object
        /// already holds rather than a generated one.
        /// </summary>
        public void Insert2()
        {
            connexion.Commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchantillon;
            connexion.Commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
            connexion.Commande.Parameters.Add("@sortie", MySqlDbType.Date).Value = sortie;
            connexion.Commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
            connexion.Commande.Parameters.Add("@pieces", MySqlDbType.String).Value = pieces;
            connexion.Commande.Parameters.Add("@depot", MySqlDbType.Decimal).Value = depot;
            connexion.Commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modePaiement;
            connexion.Commande.Parameters.Add("@remis", MySqlDbType.Decimal).Value = mtnRemis;
            connexion.Commande.Parameters.Add("@appele", MySqlDbType.Int16).Value = Convert.ToInt16(appele);
            connexion.Commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = succursale;
            connexion.Commande.CommandText = "insert into echantillons values(@idEchan, @idClient, @sortie, @idUser, @pieces, @depot, @mode, @remis, @appele, @succ);";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// One line of echantillons_detail, tied to a sample through idEchantillon. The retour date
        /// doubles as a state marker: every not-returned query in the outer class looks for lines
        /// whose retour equals 0001-01-01.
        /// </summary>
        public class Detail
        {
            private int idEchantillonDetail;
            private int idEchantillon;
            private int idUsagerRetour;
            private int succursaleRetour;
            private string produit;
            /// <summary>
            /// Stays at default(DateTime) until set. Bound as a Date parameter, that is written as
            /// 0001-01-01, the value the outer class's queries treat as not returned.
            /// </summary>
            private DateTime retour;

            public int IdEchantillonDetail
            {
                get { return idEchantillonDetail; }
            }

            public int IdEchantillon
            {
                get { return idEchantillon; }
            }

            public int IdUsagerRetour
            {
                get { return idUsagerRetour; }
                set { idUsagerRetour = value; }
            }

            public string Produit
            {
                get { return produit; }
                set { produit = value; }
            }

            public DateTime Retour
            {
                get { return retour; }
                set { retour = value; }
            }
            public int SuccursaleDeRetour
            {
                get { return succursaleRetour; }
                set { succursaleRetour = value; }
            }

            /// <summary>
            /// Whatever detail id is given here, either Insert overload overwrites it with the
            /// generated key.
            /// </summary>
            public Detail(int idEchanDtl, int idEchan)
            {
                this.idEchantillonDetail = idEchanDtl;
                this.idEchantillon = idEchan;
            }

            /// <summary>
            /// A positional insert with null for the key. Unlike the outer Insert(), it reads
            /// LastInsertedId from the shared command afterwards, so IdEchantillonDetail is set on
            /// both insert paths.
            /// </summary>
            public void Insert()
            {
                connexion.Commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchantillon;
                connexion.Commande.Parameters.Add("@produit", MySqlDbType.String).Value = produit;
                connexion.Commande.Parameters.Add("@retour", MySqlDbType.Date).Value = retour;
                connexion.Commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsagerRetour;
                connexion.Commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = succursaleRetour;
                connexion.Commande.CommandText = "insert into echantillons_detail values(null, @idEchan, @produit, @retour, @idUser, @succ);";
                connexion.ExecuteNonQuery();
                idEchantillonDetail = Convert.ToInt32(connexion.Commande.LastInsertedId);
            }

            /// <summary>
            /// Same insert on the caller's open command. Parameters are cleared before the
            /// generated key is copied into idEchantillonDetail.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchantillon;
                commande.Parameters.Add("@produit", MySqlDbType.String).Value = produit;
                commande.Parameters.Add("@retour", MySqlDbType.Date).Value = retour;
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsagerRetour;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = succursaleRetour;
                commande.CommandText = "insert into echantillons_detail values(null, @idEchan, @produit, @retour, @idUser, @succ);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                idEchantillonDetail = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Changes the product, return date, returning user and succ_retour of the row keyed by
            /// idEchantillonDetail. The parent sample id is not in the set list, so a line cannot
            /// be moved to another sample this way.
            /// </summary>
            public void Update()
            {
                connexion.Commande.Parameters.Add("@idEchanDtl", MySqlDbType.Int32).Value = idEchantillonDetail;
                connexion.Commande.Parameters.Add("@produit", MySqlDbType.String).Value = produit;
                connexion.Commande.Parameters.Add("@retour", MySqlDbType.Date).Value = retour;
                connexion.Commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsagerRetour;
                connexion.Commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = succursaleRetour;
                connexion.Commande.CommandText = "update echantillons_detail set produit = @produit, retour = @retour, idusager_retour = @idUser, succ_retour = @succ where idechantillons_detail = @idEchanDtl;";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Same update on the caller's open command, with the parameters cleared afterwards for
            /// reuse.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEchanDtl", MySqlDbType.Int32).Value = idEchantillonDetail;
                commande.Parameters.Add("@produit", MySqlDbType.String).Value = produit;
                commande.Parameters.Add("@retour", MySqlDbType.Date).Value = retour;
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsagerRetour;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = succursaleRetour;
                commande.CommandText = "update echantillons_detail set produit = @produit, retour = @retour, idusager_retour = @idUser, succ_retour = @succ where idechantillons_detail = @idEchanDtl;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Removes only this detail line. The parent sample and its other lines stay, and the
            /// id is written into the SQL text, so no parameter is added to the shared command.
            /// </summary>
            public void Delete()
            {
                connexion.Commande.CommandText = "delete from echantillons_detail where idechantillons_detail = " + idEchantillonDetail + ";";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// The same highest-id lookup as the outer AttribuerIdApresCreation, applied to
            /// echantillons_detail, with the same DBNull cast failure on an empty table.
            /// </summary>
            public void AttribuerIdApresCreation()
            {
                connexion.Commande.CommandText = "select max(idechantillons_detail) from echantillons_detail;";
                connexion.Ouvrir();
                idEchantillonDetail = (int)connexion.Commande.ExecuteScalar();
                connexion.Fermer();
            }
        }

        /// <summary>
        /// A row of echantillons_paiement. Above zero is what GetDepot, DepotTransfere and
        /// DeleteDepot work on; below zero is what GetLstRemboursement and RemboursementTransfere
        /// read; and the totals split their sums the same way. transfere and factureAcomba have no
        /// setters: inserts write 0 and an empty string, and only UpdateTransfere changes them in
        /// the database.
        /// </summary>
        public class Paiement
        {
            private int idEchantillonPaiement;
            private int idEchantillon;
            private int idModePaiement;
            private int idUsager;
            private int idSuccursale;
            private DateTime date;
            private decimal montant;
            private bool transfere;
            private string factureAcomba;

            public int IdEchantillonPaiement
            {
                get { return this.idEchantillonPaiement; }
            }

            public int IdEchantillon
            {
                get { return this.idEchantillon; }
            }

            public int IdUsager
            {
                get { return this.idUsager; }
            }

            public int IdSuccursale
            {
                get { return this.idSuccursale; }
            }

            public int IdModePaiement
            {
                get { return this.idModePaiement; }
                set { this.idModePaiement = value; }
            }

            public DateTime Date
            {
                get { return this.date; }
                set { this.date = value; }
            }

            public decimal Montant
            {
                get { return this.montant; }
                set { this.montant = value; }
            }

            public bool Transfere
            {
                get { return this.transfere; }
            }

            public string FactureAcomba
            {
                get { return factureAcomba; }
            }

            /// <summary>
            /// Written on insert. UpdateRecevableEtPeriode changes the stored value but not this
            /// property.
            /// </summary>
            public int IdRecevable { get; set; }

            public int IdPeriode { get; set; }

            /// <summary>
            /// Stored as Int16 0 or 1 through Convert.ToInt16.
            /// </summary>
            public bool ImpactGL { get; set; }

            /// <summary>
            /// Stored as Int16 0 or 1. InscrireAuGL sets the stored flag to 1 but leaves this
            /// property unchanged.
            /// </summary>
            public bool InscritGL { get; set; }

            /// <summary>
            /// The arguments follow the table's column order, which is the order the loaders read
            /// with ordinals 0 to 12. The terminal fields default to null, and the loaders fill
            /// them afterwards only when their columns are not NULL.
            /// </summary>
            public Paiement(int idEchanPaiement, int idEchan, DateTime date, int idModePaiement, decimal mtn, int idUser, bool trans, string factAcomba, int idSucc, int idRec, int idPer, bool impactGL, bool inscritGL, int? idterminalpaiement = null, string refidterminalpaiement = null)
            {
                this.idEchantillonPaiement = idEchanPaiement;
                this.idEchantillon = idEchan;
                this.date = date;
                this.idModePaiement = idModePaiement;
                this.montant = mtn;
                this.idUsager = idUser;
                this.transfere = trans;
                this.factureAcomba = factAcomba;
                this.idSuccursale = idSucc;
                this.IdRecevable = idRec;
                this.IdPeriode = idPer;
                this.ImpactGL = impactGL;
                this.InscritGL = inscritGL;
                this.IdTerminalPaiement = idterminalpaiement;
                this.RefIdTerminalPaiement = refidterminalpaiement;
            }

            /// <summary>
            /// The terminal fields are normalised on this object before binding: a terminal id of 0
            /// and a blank or whitespace reference both become null, so the columns get SQL NULL.
            /// For example, an IdTerminalPaiement of 0 and a RefIdTerminalPaiement of only spaces
            /// are stored as NULL, NULL, and both properties read null afterwards.
            /// </summary>
            public void Insert()
            {
                if (this.IdTerminalPaiement.HasValue && this.IdTerminalPaiement.Value == 0)
                    this.IdTerminalPaiement = null;

                if (string.IsNullOrWhiteSpace(this.RefIdTerminalPaiement))
                    this.RefIdTerminalPaiement = null;
                connexion.Commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchantillon;
                connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                connexion.Commande.Parameters.Add("@idModePaiement", MySqlDbType.Int32).Value = idModePaiement;
                connexion.Commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                connexion.Commande.Parameters.Add("@user", MySqlDbType.Int32).Value = idUsager;
                connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                connexion.Commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                connexion.Commande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                connexion.Commande.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToInt16(ImpactGL);
                connexion.Commande.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToInt16(InscritGL);
                connexion.Commande.Parameters.Add("@idterminalpaiement", MySqlDbType.Int32).Value = IdTerminalPaiement;
                connexion.Commande.Parameters.Add("@refidterminal", MySqlDbType.String).Value = RefIdTerminalPaiement;
                // transfere and facture_acomba are written as the literals 0 and '' whatever the
                // object holds, so every new payment starts as not transferred until
                // UpdateTransfere runs.
                connexion.Commande.CommandText = "insert into echantillons_paiement values(null, @idEchan, @date, @idModePaiement, @mtn, @user, 0, '', @idSucc, @idRec, @idPer, @impactGL, @inscritGL,@idterminalpaiement,@refidterminal);";
                connexion.ExecuteNonQuery();
                // The key is read back from the shared command right after the insert, so
                // IdEchantillonPaiement is usable as the parent id of GL lines and reglements.
                idEchantillonPaiement = Convert.ToInt32(connexion.Commande.LastInsertedId);
            }

            /// <summary>
            /// The caller-command version of Insert, with the same null normalisation. The command
            /// must already be open, and its parameters are cleared before the generated key is
            /// copied into idEchantillonPaiement.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (this.IdTerminalPaiement.HasValue && this.IdTerminalPaiement.Value == 0)
                    this.IdTerminalPaiement = null;

                if (string.IsNullOrWhiteSpace(this.RefIdTerminalPaiement))
                    this.RefIdTerminalPaiement = null;

                commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchantillon;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                commande.Parameters.Add("@idModePaiement", MySqlDbType.Int32).Value = idModePaiement;
                commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                commande.Parameters.Add("@user", MySqlDbType.Int32).Value = idUsager;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                commande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                commande.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToInt16(ImpactGL);
                commande.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToInt16(InscritGL);
                commande.Parameters.Add("@idterminalpaiement", MySqlDbType.Int32).Value = IdTerminalPaiement;
                commande.Parameters.Add("@refidterminal", MySqlDbType.String).Value = RefIdTerminalPaiement;
                commande.CommandText = "insert into echantillons_paiement values(null, @idEchan, @date, @idModePaiement, @mtn, @user, 0, '', @idSucc, @idRec, @idPer, @impactGL, @inscritGL,@idterminalpaiement,@refidterminal);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                idEchantillonPaiement = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Only idmode_paiement, montant and date change. The user, succursale, idrecevable,
            /// idperiode, the flags and the terminal columns keep their stored values.
            /// </summary>
            public void Update()
            {
                connexion.Commande.Parameters.Add("@idEchanPaiement", MySqlDbType.Int32).Value = idEchantillonPaiement;
                connexion.Commande.Parameters.Add("@idModePaiement", MySqlDbType.Int32).Value = idModePaiement;
                connexion.Commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                connexion.Commande.CommandText = "update echantillons_paiement set idmode_paiement = @idModePaiement, montant = @mtn, date = @date where idechantillons_paiement = @idechanPaiement;";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Same three-column update on the caller's open command, with the parameters cleared
            /// afterwards.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEchanPaiement", MySqlDbType.Int32).Value = idEchantillonPaiement;
                commande.Parameters.Add("@idModePaiement", MySqlDbType.Int32).Value = idModePaiement;
                commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                commande.CommandText = "update echantillons_paiement set idmode_paiement = @idModePaiement, montant = @mtn, date = @date where idechantillons_paiement = @idechanPaiement;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public int? IdTerminalPaiement { get; set; }

            public string RefIdTerminalPaiement { get; set; }

            /// <summary>
            /// Writes IdTerminalPaiement as it stands. The 0-to-null step that Insert applies is
            /// not done here, so a 0 set on the object reaches the column as 0.
            /// </summary>
            public void UpdateTerminalPaiement()
            {
                connexion.Commande.Parameters.Add("@idEchanPaiement", MySqlDbType.Int32).Value = idEchantillonPaiement;
                connexion.Commande.Parameters.Add("@idterminalpaiement", MySqlDbType.Int32).Value = IdTerminalPaiement;
                connexion.Commande.CommandText = "update echantillons_paiement set id_terminal_paiement = @idterminalpaiement where idechantillons_paiement = @idechanPaiement;";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Same terminal-id write on the caller's open command, with the parameters cleared for
            /// reuse.
            /// </summary>
            public void UpdateTerminalPaiement(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEchanPaiement", MySqlDbType.Int32).Value = idEchantillonPaiement;
                commande.Parameters.Add("@idterminalpaiement", MySqlDbType.Int32).Value = IdTerminalPaiement;
                commande.CommandText = "update echantillons_paiement set id_terminal_paiement = @idterminalpaiement where idechantillons_paiement = @idechanPaiement;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes RefIdTerminalPaiement as it stands, without the blank-to-null step that
            /// Insert applies.
            /// </summary>
            public void UpdateRefIdTerminalPaiement()
            {
                connexion.Commande.Parameters.Add("@idEchanPaiement", MySqlDbType.Int32).Value = idEchantillonPaiement;
                connexion.Commande.Parameters.Add("@ref_id", MySqlDbType.Int32).Value = RefIdTerminalPaiement;
                connexion.Commande.CommandText = "update echantillons_paiement set ref_id_terminalpaiement = @ref_id where idechantillons_paiement = @idechanPaiement;";
                connexion.ExecuteNonQuery();
            }

            public void UpdateRefIdTerminalPaiement(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEchanPaiement", MySqlDbType.Int32).Value = idEchantillonPaiement;
                commande.Parameters.Add("@ref_id", MySqlDbType.Int32).Value = RefIdTerminalPaiement;
                commande.CommandText = "update echantillons_paiement set ref_id_terminalpaiement = @ref_id where idechantillons_paiement = @idechanPaiement;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes only idmode_paiement through a Connexion of its own built from the optional
            /// database and address. The using block disposes it even if the query throws.
            /// </summary>
            public void UpdateModePaiement(string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    conn.MySqlCommande.Parameters.Add("@idEchanPaiement", MySqlDbType.Int32).Value = idEchantillonPaiement;
                    conn.MySqlCommande.Parameters.Add("@idModePaiement", MySqlDbType.Int32).Value = idModePaiement;
                    conn.MySqlCommande.CommandText = "update echantillons_paiement set idmode_paiement = @idModePaiement where idechantillons_paiement = @idechanPaiement;";
                    conn.MySqlCommande.Connection.Open();
                    conn.MySqlCommande.ExecuteNonQuery();
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same mode-only update on the caller's open command.
            /// </summary>
            public void UpdateModePaiement(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEchanPaiement", MySqlDbType.Int32).Value = idEchantillonPaiement;
                commande.Parameters.Add("@idModePaiement", MySqlDbType.Int32).Value = idModePaiement;
                commande.CommandText = "update echantillons_paiement set idmode_paiement = @idModePaiement where idechantillons_paiement = @idechanPaiement;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes the given ids to this payment's row through a Connexion of its own. The
            /// IdRecevable and IdPeriode properties keep their old values, so the object and the
            /// row differ until the payment is reloaded or the properties are set too.
            /// </summary>
            public void UpdateRecevableEtPeriode(int idRec, int idPer)
            {
                using (Connexion conn = new Connexion(true))
                {
                    conn.MySqlCommande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idEchantillonPaiement;
                    conn.MySqlCommande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;
                    conn.MySqlCommande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = idPer;
                    conn.MySqlCommande.CommandText = "update echantillons_paiement set idrecevable = @idRec, idperiode = @idPer where idechantillons_paiement = @idPmt;";
                    conn.MySqlCommande.Connection.Open();
                    conn.MySqlCommande.ExecuteNonQuery();
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes only the payment row. Its echantillons_paiement_gl lines are removed
            /// separately, by DeleteGL.
            /// </summary>
            public void Delete()
            {
                connexion.Commande.Parameters.Add("@idEchanPaiement", MySqlDbType.Int32).Value = idEchantillonPaiement;
                connexion.Commande.CommandText = "delete from echantillons_paiement where idechantillons_paiement = @idEchanPaiement;";
                connexion.ExecuteNonQuery();
            }

            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEchanPaiement", MySqlDbType.Int32).Value = idEchantillonPaiement;
                commande.CommandText = "delete from echantillons_paiement where idechantillons_paiement = @idEchanPaiement;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Removes every echantillons_paiement_gl line of this payment in one statement,
            /// through a Connexion of its own.
            /// </summary>
            public void DeleteGL()
            {
                using (Connexion conn = new Connexion(true))
                {
                    conn.MySqlCommande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idEchantillonPaiement;
                    conn.MySqlCommande.CommandText = "delete from echantillons_paiement_gl where idechantillons_paiement = @idPmt;";
                    conn.MySqlCommande.Connection.Open();
                    conn.MySqlCommande.ExecuteNonQuery();
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same removal of all GL lines of this payment, on the caller's open command.
            /// </summary>
            public void DeleteGL(MySqlCommand commande)
            {
                commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idEchantillonPaiement;
                commande.CommandText = "delete from echantillons_paiement_gl where idechantillons_paiement = @idPmt;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// The where clause matches on idechantillons rather than on the payment id. So
            /// inscrit_au_gl becomes 1 on every payment of the same sample, this one included,
            /// while the InscritGL property is left as it was.
            /// </summary>
            public void InscrireAuGL()
            {
                using (Connexion conn = new Connexion(true))
                {
                    conn.MySqlCommande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchantillon;
                    conn.MySqlCommande.CommandText = "update echantillons_paiement set inscrit_au_gl = 1 where idechantillons = @idEchan;";
                    conn.MySqlCommande.Connection.Open();
                    conn.MySqlCommande.ExecuteNonQuery();
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same sample-wide flag update on the caller's open command.
            /// </summary>
            public void InscrireAuGL(MySqlCommand commande)
            {
                commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchantillon;
                commande.CommandText = "update echantillons_paiement set inscrit_au_gl = 1 where idechantillons = @idEchan;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// One line of echantillons_paiement_gl for a payment: an account id, an Ordre value,
            /// an amount and a debit or credit side. The amount is private and set either as given
            /// by the constructor or through SetMontant, which signs it by side and account
            /// category; GetMontant can return it unsigned.
            /// </summary>
            public class GL
            {
                private decimal montant;

                public int IdDetail { get; }

                public int IdEchantillonPaiement { get; }

                public int IdCompte { get; }

                public int Ordre { get; }

                public EcritureComptable.Detail.DebitCredit EcritureDebitCredit { get; }

                /// <summary>
                /// mtn is stored exactly as given; only SetMontant applies the sign rule.
                /// </summary>
                public GL(int idDtl, int idEchanPmt, int idCompte, int ordre, decimal mtn, EcritureComptable.Detail.DebitCredit dbtCdt)
                {
                    this.IdDetail = idDtl;
                    this.IdEchantillonPaiement = idEchanPmt;
                    this.IdCompte = idCompte;
                    this.Ordre = ordre;
                    this.montant = mtn;
                    this.EcritureDebitCredit = dbtCdt;
                }

                /// <summary>
                /// Each call opens a Connexion of its own, so writing several lines this way uses
                /// one connection per line. The MySqlCommand overload puts them all on a single
                /// caller-held command.
                /// </summary>
                public void Insert()
                {
                    using (Connexion conn = new Connexion(true))
                    {
                        conn.MySqlCommande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdEchantillonPaiement;
                        conn.MySqlCommande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                        conn.MySqlCommande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                        conn.MySqlCommande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                        // The enum's numeric value is stored, so readers must cast the Int16 back
                        // to DebitCredit.
                        conn.MySqlCommande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value = (int)EcritureDebitCredit;
                        conn.MySqlCommande.CommandText = "insert into echantillons_paiement_gl values(null, @idPmt, @idCompte, @ordre, @mtn, @dbtCdt);";
                        conn.MySqlCommande.Connection.Open();
                        conn.MySqlCommande.ExecuteNonQuery();
                        conn.MySqlCommande.Connection.Close();
                        conn.MySqlCommande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Same line insert on the caller's open command, with the parameters cleared
                /// afterwards.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdEchantillonPaiement;
                    commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                    commande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value = (int)EcritureDebitCredit;
                    commande.CommandText = "insert into echantillons_paiement_gl values(null, @idPmt, @idCompte, @ordre, @mtn, @dbtCdt);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// With pos true it returns the magnitude, so a stored -75.00 comes back as 75.00.
                /// With pos false it returns the signed value as stored.
                /// </summary>
                public decimal GetMontant(bool pos)
                {
                    if (pos)
                        return Math.Abs(montant);
                    return montant;
                }

                /// <summary>
                /// The amount is kept positive when the side matches the category's normal side
                /// (debit for actif or depenses; credit for capitaux, passif or revenus) and at or
                /// below zero otherwise. For example, debit 100 on depenses gives 100, debit 100 on
                /// revenus gives -100, credit -40 on passif gives 40, and credit 40 on actif gives
                /// -40. A side that is neither debit nor credit leaves montant unchanged.
                /// </summary>
                public void SetMontant(decimal mtn, EcritureComptable.Detail.DebitCredit debitcredit, CompteGL.Categorie categorie)
                {
                    if (debitcredit == EcritureComptable.Detail.DebitCredit.debit)
                    {
                        if (categorie == CompteGL.Categorie.actif || categorie == CompteGL.Categorie.depenses)
                            montant = Math.Abs(mtn);
                        else
                        {
                            // Forces a value at or below zero: 100 becomes -100, while -100 and 0
                            // are kept as they are.
                            if (mtn > 0)
                                montant = mtn * -1;
                            else
                                montant = mtn;
                        }
                    }
                    else if (debitcredit == EcritureComptable.Detail.DebitCredit.credit)
                    {
                        // Every other category, such as actif or depenses, takes the negative
                        // branch below.
                        if (categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif || categorie == CompteGL.Categorie.revenus)
                            montant = Math.Abs(mtn);
                        else
                        {
                            if (mtn > 0)
                                montant = mtn * -1;
                            else
                                montant = mtn;
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the first payment of the sample with montant above zero, or null when there
            /// is none; any further positive rows the server returns are ignored. Columns are read
            /// by ordinals 0 to 14, so the table's column order must match the constructor's
            /// argument order.
            /// </summary>
            public static Paiement GetDepot(int idEchan)
            {
                connexion.Commande.Parameters.Add("@idechan", MySqlDbType.Int32).Value = idEchan;
                connexion.Commande.CommandText = "select * from echantillons_paiement where montant > 0 and idechantillons = @idechan;";
                MySqlDataReader reader = connexion.ExecuteReader();
                Paiement pmt = null;

                if (reader.Read())
                {
                    pmt = new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetInt32(3), reader.GetDecimal(4), reader.GetInt32(5), Convert.ToBoolean(reader.GetInt16(6)), reader.GetString(7), reader.GetInt32(8), reader.GetInt32(9), reader.GetInt32(10), Convert.ToBoolean(reader.GetInt16(11)), Convert.ToBoolean(reader.GetInt16(12)), null, null);
                    // The terminal columns can be NULL, and GetInt32 or GetString would throw on a
                    // NULL value, so each is assigned only after the IsDBNull check.
                    if (!reader.IsDBNull(13))
                        pmt.IdTerminalPaiement = reader.GetInt32(13);
                    if (!reader.IsDBNull(14))
                        pmt.RefIdTerminalPaiement = reader.GetString(14);
                }
                // Clearing after closing leaves the shared command without this call's @idechan
                // parameter for the next caller.
                connexion.Fermer();
                connexion.ViderParametres();
                return pmt;
            }

            /// <summary>
            /// Loads the payment with this id whatever the sign of its montant, with the same
            /// ordinal mapping and NULL checks as GetDepot; null when no row matches.
            /// </summary>
            public static Paiement GetRemboursement(int idEchanPaiement)
            {
                connexion.Commande.Parameters.Add("@idEchanPaiement", MySqlDbType.Int32).Value = idEchanPaiement;
                connexion.Commande.CommandText = "select * from echantillons_paiement where idechantillons_paiement = @idEchanPaiement;";
                MySqlDataReader reader = connexion.ExecuteReader();
                Paiement pmt = null;

                if (reader.Read())
                {
                    pmt = new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetInt32(3), reader.GetDecimal(4), reader.GetInt32(5), Convert.ToBoolean(reader.GetInt16(6)), reader.GetString(7), reader.GetInt32(8), reader.GetInt32(9), reader.GetInt32(10), Convert.ToBoolean(reader.GetInt16(11)), Convert.ToBoolean(reader.GetInt16(12)), null, null);
                    if (!reader.IsDBNull(13))
                        pmt.IdTerminalPaiement = reader.GetInt32(13);
                    if (!reader.IsDBNull(14))
                        pmt.RefIdTerminalPaiement = reader.GetString(14);
                }
                connexion.Fermer();
                connexion.ViderParametres();
                return pmt;
            }

            /// <summary>
            /// The deposit counts as transferred when its facture_acomba text is not blank. Only
            /// the first positive row is checked, and a sample with no positive payment gives
            /// false.
            /// </summary>
            public static bool DepotTransfere(int idEchan)
            {
                connexion.Commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchan;
                connexion.Commande.CommandText = "select facture_acomba from echantillons_paiement where idechantillons = @idEchan and montant > 0;";
                MySqlDataReader reader = connexion.ExecuteReader();
                bool acomba = false;
                if (reader.Read())
                {
                    if (!string.IsNullOrWhiteSpace(reader.GetString(0)))
                        acomba = true;
                }
                connexion.Fermer();
                connexion.ViderParametres();
                return acomba;
            }

            /// <summary>
            /// Mirror of DepotTransfere for negative amounts: true when the first negative row has
            /// non-blank facture_acomba text, false when there is no such row or its text is blank.
            /// </summary>
            public static bool RemboursementTransfere(int idEchan)
            {
                connexion.Commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchan;
                connexion.Commande.CommandText = "select facture_acomba from echantillons_paiement where idechantillons = @idEchan and montant < 0;";
                MySqlDataReader reader = connexion.ExecuteReader();
                bool acomba = false;
                if (reader.Read())
                {
                    if (!string.IsNullOrWhiteSpace(reader.GetString(0)))
                        acomba = true;
                }
                connexion.Fermer();
                connexion.ViderParametres();
                return acomba;
            }

            /// <summary>
            /// Keyed by the payment id, this sets transfere to 1 and stores the given text in
            /// facture_acomba. That text is what DepotTransfere and RemboursementTransfere read as
            /// the transferred marker.
            /// </summary>
            public static void UpdateTransfere(int idEchanPaiement, string factureAcomba)
            {
                connexion.Commande.Parameters.Add("@idEchanPaiement", MySqlDbType.Int32).Value = idEchanPaiement;
                connexion.Commande.Parameters.Add("@fact", MySqlDbType.String).Value = factureAcomba;
                connexion.Commande.CommandText = "update echantillons_paiement set transfere = 1, facture_acomba = @fact where idechantillons_paiement = @idEchanPaiement;";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Returns two sums of untransferred payments dated on or before the given day: index 0
            /// totals the negative amounts and index 1 the positive ones. An idSucc of 0 or below
            /// covers every succursale, while a positive one filters on idsuccursale. For example,
            /// untransferred rows of -20, 50 and 30 up to that day give {-20, 80}; a side with no
            /// rows has a NULL SUM and stays 0.
            /// </summary>
            public static decimal[] GetTotalNonTransfere(DateTime date, int idSucc)
            {
                // @idSucc is added only when the SQL text below refers to it, so both conditions
                // on idSucc must change together.
                if (idSucc > 0)
                    connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                // .Date drops the time of day here and date(date) drops it from the column, so
                // whole days are compared.
                connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                connexion.Commande.CommandText = "select (select sum(cast(montant as decimal(9,2))) from echantillons_paiement where transfere = 0 and montant < 0 and date(date) <= @date " +
                    (idSucc > 0 ? "and idsuccursale = @idSucc " : "") + "), (select sum(cast(montant as decimal(9,2))) from echantillons_paiement where transfere = 0 and montant > 0 and date(date) <= @date " +
                    (idSucc > 0 ? "and idsuccursale = @idSucc " : "") + ");";
                MySqlDataReader reader = connexion.ExecuteReader();
                decimal[] total = new decimal[2] { 0, 0 };
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        total[0] = reader.GetDecimal(0);
                    if (!reader.IsDBNull(1))
                        total[1] = reader.GetDecimal(1);
                }
                connexion.Fermer();
                return total;
            }

            /// <summary>
            /// The same two sums as GetTotalNonTransfere, limited to payments whose day equals the
            /// given day instead of every day up to it.
            /// </summary>
            public static decimal[] GetTotalNonTransfereParJour(DateTime date, int idSucc)
            {
                if (idSucc > 0)
                    connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                connexion.Commande.CommandText = "select (select sum(cast(montant as decimal(9,2))) from echantillons_paiement where transfere = 0 and montant < 0 and date(date) = @date " +
                    (idSucc > 0 ? "and idsuccursale = @idSucc " : "") + "), (select sum(cast(montant as decimal(9,2))) from echantillons_paiement where transfere = 0 and montant > 0 and date(date) = @date " +
                    (idSucc > 0 ? "and idsuccursale = @idSucc " : "") + ");";
                MySqlDataReader reader = connexion.ExecuteReader();
                decimal[] total = new decimal[2] { 0, 0 };
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        total[0] = reader.GetDecimal(0);
                    if (!reader.IsDBNull(1))
                        total[1] = reader.GetDecimal(1);
                }
                connexion.Fermer();
                return total;
            }

            /// <summary>
            /// Deletes every positive-amount payment of the sample, leaving negative and zero
            /// amounts in place.
            /// </summary>
            public static void DeleteDepot(int idEchan)
            {
                connexion.Commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchan;
                connexion.Commande.CommandText = "delete from echantillons_paiement where idechantillons = @idEchan and montant > 0;";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Same deposit deletion on the caller's open command, with the parameters cleared
            /// afterwards.
            /// </summary>
            public static void DeleteDepot(MySqlCommand commande, int idEchan)
            {
                commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchan;
                commande.CommandText = "delete from echantillons_paiement where idechantillons = @idEchan and montant > 0;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Returns all negative-amount payments of the sample in server order, with the same
            /// mapping and NULL checks as GetDepot. The list is empty, not null, when there are
            /// none.
            /// </summary>
            public static List<Paiement> GetLstRemboursement(int idEchan)
            {
                connexion.Commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchan;
                connexion.Commande.CommandText = "select * from echantillons_paiement where idechantillons = @idEchan and montant < 0;";
                MySqlDataReader reader = connexion.ExecuteReader();
                List<Paiement> lstPmt = new List<Paiement>();
                while (reader.Read())
                {
                    Paiement pmt = new Paiement(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetInt32(3), reader.GetDecimal(4), reader.GetInt32(5), Convert.ToBoolean(reader.GetInt16(6)), reader.GetString(7), reader.GetInt32(8), reader.GetInt32(9), reader.GetInt32(10), Convert.ToBoolean(reader.GetInt16(11)), Convert.ToBoolean(reader.GetInt16(12)), null, null);
                    if (!reader.IsDBNull(13))
                        pmt.IdTerminalPaiement = reader.GetInt32(13);
                    if (!reader.IsDBNull(14))
                        pmt.RefIdTerminalPaiement = reader.GetString(14);
                    lstPmt.Add(pmt);
                }
                connexion.Fermer();
                connexion.ViderParametres();
                return lstPmt;
            }
        }

        public partial class Reglement
        {
            /// <summary>
            /// Set only by the eleven-argument constructor. Insert does not write it to
            /// echantillons_reglement, so the value exists on the object only.
            /// </summary>
            public decimal Montant;

            /// <summary>
            /// Has a setter because Insert replaces it with the generated key; Delete and
            /// InscrireAuGL then key on it.
            /// </summary>
            public int IdReglement { get; set; }

            public int IdEchantillonPaiement { get; }

            public int IdPeriode { get; }

            public int IdModePaiement { get; }

            public DateTime Date { get; }

            public bool ImpactGL { get; }

            public bool InscritGL { get; }

            public int IdSuccursale { get; }

            public int? IdTerminalPaiement { get; set; }

            public string RefIdTerminalPaiement { get; set; }

            /// <summary>
            /// Links the reglement to a payment through idPmt; with this overload Montant stays 0.
            /// </summary>
            public Reglement(int idReglement, int idPmt, int idPer, int idMP, DateTime date, bool impactGL, bool inscritGL, int idSuccursale, int? idterminalpaiement, string refidterminalpaiement)
            {
                this.IdReglement = idReglement;
                this.IdEchantillonPaiement = idPmt;
                this.IdPeriode = idPer;
                this.IdModePaiement = idMP;
                this.Date = date;
                this.ImpactGL = impactGL;
                this.InscritGL = inscritGL;
                this.IdSuccursale = idSuccursale;
                this.IdTerminalPaiement = idterminalpaiement;
                this.RefIdTerminalPaiement = refidterminalpaiement;
            }

            /// <summary>
            /// Same as the other constructor, plus the object-only Montant.
            /// </summary>
            public Reglement(int idReglement, int idPmt, int idPer, int idMP, DateTime date, bool impactGL, bool inscritGL, int idSuccursale, int? idterminalpaiement, string refidterminalpaiement, decimal mtn)
            {
                this.IdReglement = idReglement;
                this.IdEchantillonPaiement = idPmt;
                this.IdPeriode = idPer;
                this.IdModePaiement = idMP;
                this.Date = date;
                this.ImpactGL = impactGL;
                this.InscritGL = inscritGL;
                this.IdSuccursale = idSuccursale;
                this.IdTerminalPaiement = idterminalpaiement;
                this.RefIdTerminalPaiement = refidterminalpaiement;
                this.Montant = mtn;
            }

            /// <summary>
            /// Applies the same terminal normalisation as Paiement.Insert, turning 0 and blank
            /// values into null on this object. It then runs a positional insert with null for the
            /// key on the caller's open command, and stores the generated key in IdReglement after
            /// the parameters are cleared.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (this.IdTerminalPaiement.HasValue && this.IdTerminalPaiement.Value == 0)
                    this.IdTerminalPaiement = null;

                if (string.IsNullOrWhiteSpace(this.RefIdTerminalPaiement))
                    this.RefIdTerminalPaiement = null;
                commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdEchantillonPaiement;
                commande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                commande.Parameters.Add("@idMP", MySqlDbType.Int32).Value = IdModePaiement;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
                commande.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToBoolean(ImpactGL);
                commande.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToBoolean(InscritGL);
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@idterminalpaiement", MySqlDbType.Int32).Value = IdTerminalPaiement;
                commande.Parameters.Add("@refidterminal", MySqlDbType.String).Value = RefIdTerminalPaiement;
                commande.CommandText = "insert into echantillons_reglement values(null, @idPmt, @idPer, @idMP, @date, @impactGL, @inscritGL, @idSucc,@idterminalpaiement,@refidterminal);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdReglement = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// One command text carries two statements: the reglement's detail lines are deleted
            /// first, then the reglement itself, so no echantillons_reglement_detail row is left
            /// pointing at a removed reglement.
            /// </summary>
            public void Delete()
            {
                using (Connexion conn = new Connexion(true))
                {
                    conn.MySqlCommande.Parameters.Add("@idReglement", MySqlDbType.Int32).Value = IdReglement;
                    conn.MySqlCommande.CommandText = "delete from echantillons_reglement_detail where idechantillons_reglement = @idReglement; delete from echantillons_reglement where idechantillons_reglement = @idReglement;";
                    conn.MySqlCommande.Connection.Open();
                    conn.MySqlCommande.ExecuteNonQuery();
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Unlike Paiement.InscrireAuGL, this keys on the reglement id, so only this row's
            /// inscrit_au_gl becomes 1; the InscritGL property keeps its value.
            /// </summary>
            public void InscrireAuGL()
            {
                using (Connexion conn = new Connexion(true))
                {
                    conn.MySqlCommande.Parameters.Add("@idReg", MySqlDbType.String).Value = IdReglement;
                    conn.MySqlCommande.CommandText = "update echantillons_reglement set inscrit_au_gl = 1 where idechantillons_reglement = @idReg;";
                    conn.MySqlCommande.Connection.Open();
                    conn.MySqlCommande.ExecuteNonQuery();
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same single-row flag update on the caller's open command.
            /// </summary>
            public void InscrireAuGL(MySqlCommand commande)
            {
                commande.Parameters.Add("@idReg", MySqlDbType.String).Value = IdReglement;
                commande.CommandText = "update echantillons_reglement set inscrit_au_gl = 1 where idechantillons_reglement = @idReg;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public partial class Detail
            {
                /// <summary>
                /// Same amount handling as Paiement.GL: set as given by the constructor, or signed
                /// by SetMontant.
                /// </summary>
                private decimal montant;

                public int IdDetail { get; }

                public int IdReglement { get; }

                public int IdCompte { get; }

                public int Ordre { get; }

                public EcritureComptable.Detail.DebitCredit EcritureDebitCredit { get; }

                /// <summary>
                /// mtn is kept exactly as passed; only SetMontant applies the sign rule.
                /// </summary>
                public Detail(int idDtl, int idReglement, int idCompte, int ordre, decimal mtn, EcritureComptable.Detail.DebitCredit dbtCdt)
                {
                    this.IdDetail = idDtl;
                    this.IdReglement = idReglement;
                    this.IdCompte = idCompte;
                    this.Ordre = ordre;
                    this.montant = mtn;
                    this.EcritureDebitCredit = dbtCdt;
                }

                /// <summary>
                /// Positional insert into echantillons_reglement_detail on the caller's open
                /// command. IdReglement must already hold the key set by Reglement.Insert for the
                /// line to point at an existing reglement.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idReglement", MySqlDbType.Int32).Value = IdReglement;
                    commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                    // The enum's numeric value is stored; readers cast the Int16 back to
                    // DebitCredit.
                    commande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value = (int)EcritureDebitCredit;
                    commande.CommandText = "insert into echantillons_reglement_detail values(null, @idReglement, @idCompte, @ordre, @mtn, @dbtCdt);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// With pos true it returns the magnitude, so -12.50 gives 12.50; with pos false it
                /// returns the signed value.
                /// </summary>
                public decimal GetMontant(bool pos)
                {
                    if (pos)
                        return Math.Abs(montant);
                    return montant;
                }

                /// <summary>
                /// Same sign rule as Paiement.GL.SetMontant. For example, debit 60 on capitaux
                /// gives -60, credit 60 on revenus gives 60, and an amount already at or below zero
                /// on the off side stays as it is.
                /// </summary>
                public void SetMontant(decimal mtn, EcritureComptable.Detail.DebitCredit debitcredit, CompteGL.Categorie categorie)
                {
                    if (debitcredit == EcritureComptable.Detail.DebitCredit.debit)
                    {
                        if (categorie == CompteGL.Categorie.actif || categorie == CompteGL.Categorie.depenses)
                            montant = Math.Abs(mtn);
                        else
                        {
                            if (mtn > 0)
                                montant = mtn * -1;
                            else
                                montant = mtn;
                        }
                    }
                    else if (debitcredit == EcritureComptable.Detail.DebitCredit.credit)
                    {
                        if (categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif || categorie == CompteGL.Categorie.revenus)
                            montant = Math.Abs(mtn);
                        else
                        {
                            if (mtn > 0)
                                montant = mtn * -1;
                            else
                                montant = mtn;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps columns by ordinal: 0 id, 1 client, 2 sortie, 3 user, 4 pieces, 5 depot, 6 mode, 7
        /// mtn_remis, 8 appele, 9 succursale. Returns null when no row has that id. The id is
        /// written into the SQL text, so nothing is added to the shared command.
        /// </summary>
        public static Echantillons GetEchantillonParId(int id)
        {
            connexion.Commande.CommandText = "select * from echantillons where idechantillons = " + id + ";";
            MySqlDataReader reader = connexion.ExecuteReader();
            Echantillons ec = null;
            if (reader.Read())
            {
                // The constructor takes user before sortie, the reverse of the column order, hence
                // ordinal 3 ahead of ordinal 2.
                ec = new Echantillons(reader.GetInt32(0), reader.GetInt32(3), reader.GetDateTime(2), reader.GetInt32(9));
                ec.idClient = reader.GetInt32(1);
                ec.pieces = reader.GetString(4);
                ec.depot = reader.GetDecimal(5);
                ec.modePaiement = reader.GetInt32(6);
                ec.mtnRemis = reader.GetInt32(7);
                ec.appele = Convert.ToBoolean(reader.GetInt16(8));
            }
            connexion.Fermer();
            return ec;
        }

        /// <summary>
        /// Returns every sample of the client in server order, built with the same ordinal mapping;
        /// the list is empty when the client has none.
        /// </summary>
        public static List<Echantillons> GetEchantillonParClient(int id)
        {
            connexion.Commande.CommandText = "select * from echantillons where idclient = " + id + ";";
            MySqlDataReader reader = connexion.ExecuteReader();
            List<Echantillons> ec = new List<Echantillons>();
            while (reader.Read())
            {
                ec.Add(new Echantillons(reader.GetInt32(0), reader.GetInt32(3), reader.GetDateTime(2), reader.GetInt32(9)));
                ec[ec.Count - 1].idClient = reader.GetInt32(1);
                ec[ec.Count - 1].pieces = reader.GetString(4);
                ec[ec.Count - 1].depot = reader.GetDecimal(5);
                ec[ec.Count - 1].modePaiement = reader.GetInt32(6);
                ec[ec.Count - 1].mtnRemis = reader.GetInt32(7);
                ec[ec.Count - 1].appele = Convert.ToBoolean(reader.GetInt16(8));
            }
            connexion.Fermer();
            return ec;
        }

        /// <summary>
        /// The join yields one row per detail line still at 0001-01-01, so a sample with two such
        /// lines appears twice in the list. Samples whose lines are all returned, or that have no
        /// lines, are left out.
        /// </summary>
        public static List<Echantillons> GetEchantillonNonRetourneParClient(int id)
        {
            connexion.Commande.CommandText = "select e.* from echantillons as e join echantillons_detail as dtl on dtl.idechantillons = e.idechantillons and dtl.retour = '0001-01-01' where e.idclient = " + id + ";";
            MySqlDataReader reader = connexion.ExecuteReader();
            List<Echantillons> ec = new List<Echantillons>();
            while (reader.Read())
            {
                ec.Add(new Echantillons(reader.GetInt32(0), reader.GetInt32(3), reader.GetDateTime(2), reader.GetInt32(9)));
                ec[ec.Count - 1].idClient = reader.GetInt32(1);
                ec[ec.Count - 1].pieces = reader.GetString(4);
                ec[ec.Count - 1].depot = reader.GetDecimal(5);
                ec[ec.Count - 1].modePaiement = reader.GetInt32(6);
                ec[ec.Count - 1].mtnRemis = reader.GetInt32(7);
                ec[ec.Count - 1].appele = Convert.ToBoolean(reader.GetInt16(8));
            }
            connexion.Fermer();
            return ec;
        }

        /// <summary>
        /// Two selections are stacked with UNION ALL: samples with depot above zero and an empty
        /// ACOMBA column, tagged 0, then samples with mtn_remis above zero and an empty
        /// ACOMBA_RETOUR column, tagged 1. A sample meeting both conditions appears twice, once per
        /// tag. Each entry is an object[] holding a MAJ and an Echantillons, so callers must cast
        /// both elements.
        /// </summary>
        public static List<object[]> GetEchantillonPourMAJ()
        {
            connexion.Commande.CommandText = "SELECT *, 0 type FROM echantillons WHERE ACOMBA = '' AND DEPOT > 0 UNION ALL SELECT *, 1 type FROM echantillons WHERE ACOMBA_RETOUR = '' AND MTN_REMIS > 0; ";
            MySqlDataReader reader = connexion.ExecuteReader();
            List<object[]> ec = new List<object[]>();
            while (reader.Read())
            {
                Echantillons echan = new Echantillons(reader.GetInt32(0), reader.GetInt32(3), reader.GetDateTime(2), reader.GetInt32(9));
                echan.idClient = reader.GetInt32(1);
                echan.pieces = reader.GetString(4);
                echan.depot = reader.GetDecimal(5);
                echan.modePaiement = reader.GetInt32(6);
                echan.mtnRemis = reader.GetInt32(7);
                echan.appele = Convert.ToBoolean(reader.GetInt16(8));
                // The tag follows the table's own columns at ordinal 12 and is cast to MAJ, so 0
                // gives depot and 1 gives retour.
                ec.Add(new object[] { (MAJ)reader.GetInt32(12), echan }); 
            }
            connexion.Fermer();
            return ec;
        }

        /// <summary>
        /// Returns true when the sample has at least one detail line whose retour is 0001-01-01.
        /// The subquery yields that line's id, or 0 through coalesce, and Convert.ToBoolean maps
        /// any nonzero id to true. When no sample has the given id, no row comes back and the
        /// initial true is returned.
        /// </summary>
        public static bool EchantillonNonRetourne(int id)
        {
            connexion.Commande.CommandText = "select coalesce((select dtl.idechantillons_detail from echantillons_detail as dtl where dtl.idechantillons = e.idechantillons and dtl.retour = '0001-01-01' limit 1), 0) from echantillons as e where e.idechantillons = " + id + ";";
            MySqlDataReader reader = connexion.ExecuteReader();
            bool nonretourne = true;
            if (reader.Read())
                nonretourne = Convert.ToBoolean(reader.GetInt32(0));
            connexion.Fermer();
            return nonretourne;
        }

        /// <summary>
        /// Finds the highest-id sample that has a matching client_s row and at least one unreturned
        /// detail line; null when none qualifies. The join can repeat a sample, but limit 1 keeps a
        /// single row.
        /// </summary>
        public static Echantillons GetDernierEchantillon()
        {
            connexion.Commande.CommandText = "select e.* from echantillons as e join client_s as c on c.idclient = e.idclient join echantillons_detail as dtl on dtl.idechantillons = e.idechantillons and dtl.retour = '0001-01-01' order by e.idechantillons desc limit 1;";
            MySqlDataReader reader = connexion.ExecuteReader();
            Echantillons ec = null;
            if (reader.Read())
            {
                ec = new Echantillons(reader.GetInt32(0), reader.GetInt32(3), reader.GetDateTime(2), reader.GetInt32(9));
                ec.idClient = reader.GetInt32(1);
                ec.pieces = reader.GetString(4);
                ec.depot = reader.GetDecimal(5);
                ec.modePaiement = reader.GetInt32(6);
                ec.mtnRemis = reader.GetInt32(7);
                ec.appele = Convert.ToBoolean(reader.GetInt16(8));
            }
            connexion.Fermer();
            return ec;
        }

        /// <summary>
        /// Counterpart of GetDernierEchantillon that returns the lowest qualifying id instead of
        /// the highest.
        /// </summary>
        public static Echantillons GetPremierEchantillon()
        {
            connexion.Commande.CommandText = "select e.* from echantillons as e join client_s as c on c.idclient = e.idclient join echantillons_detail as dtl on dtl.idechantillons = e.idechantillons and dtl.retour = '0001-01-01' order by e.idechantillons asc limit 1;";
            MySqlDataReader reader = connexion.ExecuteReader();
            Echantillons ec = null;
            if (reader.Read())
            {
                ec = new Echantillons(reader.GetInt32(0), reader.GetInt32(3), reader.GetDateTime(2), reader.GetInt32(9));
                ec.idClient = reader.GetInt32(1);
                ec.pieces = reader.GetString(4);
                ec.depot = reader.GetDecimal(5);
                ec.modePaiement = reader.GetInt32(6);
                ec.mtnRemis = reader.GetInt32(7);
                ec.appele = Convert.ToBoolean(reader.GetInt16(8));
            }
            connexion.Fermer();
            return ec;
        }

        /// <summary>
        /// Returns the next qualifying sample above idEchan, with the same filters as
        /// GetDernierEchantillon. Stepping with it skips samples that are fully returned or lack a
        /// client_s row, and it returns null past the last one.
        /// </summary>
        public static Echantillons GetEchantillonSuivant(int idEchan)
        {
            connexion.Commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchan;
            connexion.Commande.CommandText = "select e.* from echantillons as e join client_s as c on c.idclient = e.idclient join echantillons_detail as dtl on dtl.idechantillons = e.idechantillons and dtl.retour = '0001-01-01' where e.idechantillons > @idEchan order by e.idechantillons asc limit 1;";
            MySqlDataReader reader = connexion.ExecuteReader();
            Echantillons ec = null;
            if (reader.Read())
            {
                ec = new Echantillons(reader.GetInt32(0), reader.GetInt32(3), reader.GetDateTime(2), reader.GetInt32(9));
                ec.idClient = reader.GetInt32(1);
                ec.pieces = reader.GetString(4);
                ec.depot = reader.GetDecimal(5);
                ec.modePaiement = reader.GetInt32(6);
                ec.mtnRemis = reader.GetInt32(7);
                ec.appele = Convert.ToBoolean(reader.GetInt16(8));
            }
            connexion.Fermer();
            return ec;
        }

        /// <summary>
        /// Mirror of GetEchantillonSuivant going downwards: the highest qualifying id below
        /// idEchan, or null before the first.
        /// </summary>
        public static Echantillons GetEchantillonPrecedent(int idEchan)
        {
            connexion.Commande.Parameters.Add("@idEchan", MySqlDbType.Int32).Value = idEchan;
            connexion.Commande.CommandText = "select e.* from echantillons as e join client_s as c on c.idclient = e.idclient join echantillons_detail as dtl on dtl.idechantillons = e.idechantillons and dtl.retour = '0001-01-01' where e.idechantillons < @idEchan order by e.idechantillons desc limit 1;";
            MySqlDataReader reader = connexion.ExecuteReader();
            Echantillons ec = null;
            if (reader.Read())
            {
                ec = new Echantillons(reader.GetInt32(0), reader.GetInt32(3), reader.GetDateTime(2), reader.GetInt32(9));
                ec.idClient = reader.GetInt32(1);
                ec.pieces = reader.GetString(4);
                ec.depot = reader.GetDecimal(5);
                ec.modePaiement = reader.GetInt32(6);
                ec.mtnRemis = reader.GetInt32(7);
                ec.appele = Convert.ToBoolean(reader.GetInt16(8));
            }
            connexion.Fermer();
            return ec;
        }
    }
}
