/*
 * Models one row of the transactions table, along with extra fields used only for display in the
 * client portal and on preparation or pick slips. The three constructors each fill a different
 * subset of fields. Both Insert overloads first turn placeholder values (default dates, empty
 * strings, false, zero or negative ids) into null on the object itself, then write every persisted
 * property in a positional insert and copy the generated key back into IdTransaction.
 * RetirerProjet relies on that key, so it should only run once IdTransaction holds the row's id,
 * set either by Insert or by a constructor.
 */
using ControlesRensatix;
using MySqlConnector;
using static ShopifySync.Synchronisation;
using System;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        /// <summary>
        /// The database key: Insert overwrites it with the generated id, and RetirerProjet uses it
        /// in its where clause.
        /// </summary>
        public int IdTransaction { get; set; }
        public int Reference { get; set; }
        public int IdSuccursale { get; set; }
        public int IdUsagerVendeur { get; set; }
        public int? IdTypeVente { get; set; }
        public int IdClient { get; set; }
        /// <summary>
        /// Written as its integer value into a 16-bit parameter, so the enum values must fit the
        /// column.
        /// </summary>
        public TypeDeTransaction TypeTransaction { get; set; }
        public DateTime DateTransaction { get; set; }
        /// <summary>
        /// Insert treats a value whose date is the default DateTime (year 1, January 1) as unset
        /// and stores null instead.
        /// </summary>
        public DateTime? DateRequise { get; set; }
        public string StrFacture { get; set; }
        public string ExpedieA1 { get; set; }
        public string ExpedieA2 { get; set; }
        public string ExpedieA3 { get; set; }
        public string ExpedieA4 { get; set; }
        public string ExpediePar { get; set; }
        public string CommandeClient { get; set; }
        /// <summary>
        /// Insert changes false to null, so from Insert the column only ever receives 1 or null,
        /// never 0.
        /// </summary>
        public bool? CueilletteImprime { get; set; }
        public bool? TransportGere { get; set; }
        public bool? ProfitSurTransport { get; set; }
        /// <summary>
        /// Only exactly 0 is cleared to null by Insert; a negative value is written as it is,
        /// unlike the other optional ids, which are cleared when zero or below.
        /// </summary>
        public int? IdProjetContracteur { get; set; }
        public int? NbrePorte { get; set; }
        /// <summary>
        /// Held as a signed long but sent as an unsigned 64-bit parameter; Insert clears values of
        /// zero or below to null first.
        /// </summary>
        public long? IdCommandeEnLigne { get; set; }
        public int IdRecevable { get; set; }
        public int? IdTermePaiement { get; set; }
        public int IdTaxeGroupe { get; set; }
        public int? IdDivision { get; set; }
        public bool Avisera { get; set; }
        public string NumeroAutorisationTelnoTor { get; set; }
        /// <summary>
        /// Insert writes its integer value into a 16-bit parameter.
        /// </summary>
        public Boutique BoutiqueDeLaCommandeEnLigne { get; set; }
        public bool CommandeConfirme { get; set; }
        public int? IdUsagerNotifRedirection { get; set; }
        public int? IdReferenceClient { get; set; }
        public int? IdBanniere { get; set; }
        public int? IdEntiteImporte { get; set; }
        /// <summary>
        /// Indique si la transaction doit être poinconnee en utilisant la liste des posts des secteurs de poinconnage.
        /// </summary>
        public bool DoitSePoinconnerDansLaZoneGPS { get; set; }

        // Gestion portail client
        public DateTime? DateFacture, DateReq;
        /// <summary>
        /// These portal fields are not part of the insert; only the first two constructors fill
        /// some of them (Client, Vendeur, NumeroAcomba, and CommandeFS in the second one).
        /// </summary>
        public string Client, Vendeur, NumeroAcomba, CommandeFS, CourrielClient, Statut, ModeLivraison, Commentaire;
        public string TotalTransaction, StrTypeTransaction, StrDateFacture, StrDateTransaction;
        public decimal? SousTotal, SousTotalTaxable;
        /// <summary>
        /// Set only by the two wide constructors; Insert never reads it.
        /// </summary>
        public TypeRecherche TypeDeRecherche;
        public bool InscritGL, PayeEnEntier; // Si la transaction a été inscrite à la GL.
        /// <summary>
        /// In-memory display state that starts collapsed; it is never persisted.
        /// </summary>
        public bool Expanded = false;
        public bool DemandeAnnulation;
        public bool DemandeModification;
        public string Details;

        // Utilisé dans le portail client gravure pour l'affichage de la date dans l'historique des transactions
        public DateTime? DateActivite;
        public int? IdCommandeClient;

        // Gestion bon preparation/Cueillette
        public TypeLigne TypeDeLigne;
        /// <summary>
        /// The quantities and unit here, along with TypeDeLigne and StatutDeLaCommande, are neither
        /// set by any constructor nor written by Insert, so whoever fills them is responsible for
        /// them.
        /// </summary>
        public decimal QteExpedie;
        public decimal QtePrepare;
        public decimal QteVendue;
        public int IdUniteMesure;
        public StatutCommande StatutDeLaCommande;
        /// <summary>
        /// Constructeur vide.
        /// </summary>
        public Transaction() { }

        /// <summary>
        /// Builds a search-result row keyed by Reference, and is the only constructor that sets
        /// InscritGL and IdDivision. The delivery text livreA goes into ExpedieA1 and the date
        /// datefact into DateFacture.
        /// </summary>
        public Transaction(int idTransac, int reference, DateTime dateTransac, string fact, DateTime? datefact, string client, string vendeur, decimal? st, TypeDeTransaction type, string livreA, int idGrtaxe,
            string numAcom, TypeRecherche typeRecherche, bool inscritGL, int? idDivision)
        {
            IdTransaction = idTransac;
            Reference = reference;
            DateTransaction = dateTransac;
            StrFacture = fact;
            DateFacture = datefact;
            Client = client;
            Vendeur = vendeur;
            SousTotal = st;
            TypeTransaction = type;
            ExpedieA1 = livreA;
            IdTaxeGroupe = idGrtaxe;
            NumeroAcomba = numAcom;
            TypeDeRecherche = typeRecherche;
            InscritGL = inscritGL;
            IdDivision = idDivision;
        }

        /// <summary>
        /// Same as the reference-based constructor, but it carries the order number in CommandeFS.
        /// Reference therefore stays 0, InscritGL stays false and IdDivision stays null.
        /// </summary>
        public Transaction(int idTransac, string commandeFS, DateTime dateTransac, string fact, DateTime? datefact, string client, string vendeur, decimal? st, TypeDeTransaction type, string livreA, int idGrtaxe,
            string numAcom, TypeRecherche typeRecherche)
        {
            IdTransaction = idTransac;
            CommandeFS = commandeFS;
            DateTransaction = dateTransac;
            StrFacture = fact;
            DateFacture = datefact;
            Client = client;
            Vendeur = vendeur;
            SousTotal = st;
            TypeTransaction = type;
            ExpedieA1 = livreA;
            IdTaxeGroupe = idGrtaxe;
            NumeroAcomba = numAcom;
            TypeDeRecherche = typeRecherche;
        }

        /// <summary>
        /// Minimal form carrying only the keys, the type and the date; all optional columns stay
        /// null or default until set.
        /// </summary>
        public Transaction(int idTransac, int reference, int idSucc, int idUsagerVendeur, int idClient, TypeDeTransaction type, DateTime dateTransac)
        {
            IdTransaction = idTransac;
            Reference = reference;
            IdSuccursale = idSucc;
            IdUsagerVendeur = idUsagerVendeur;
            IdClient = idClient;
            TypeTransaction = type;
            DateTransaction = dateTransac;
        }

        /// <summary>
        /// Opens its own connection through Connexion with the given database and address, inserts
        /// the row, then sets IdTransaction. The normalization below permanently changes this
        /// object's properties, not just the values sent to the database.
        /// </summary>
        public void Insert(string database = null, string address = null)
        {
            // For example, a DateRequise left at default(DateTime) (0001-01-01) becomes null here,
            // so the column is stored as NULL rather than as that date.
            if (DateRequise != null && DateRequise.Value.Date == new DateTime(1,1,1).Date)
                DateRequise = null;
            // Only exact empty strings are cleared for the shipping and order fields;
            // whitespace-only text is kept. NumeroAutorisationTelnoTor, by contrast, is cleared
            // when it is whitespace-only.
            if (ExpedieA1 == string.Empty)
                ExpedieA1 = null;
            if (ExpedieA2 == string.Empty)
                ExpedieA2 = null;
            if (ExpedieA3 == string.Empty)
                ExpedieA3 = null;
            if (ExpedieA4 == string.Empty)
                ExpedieA4 = null;
            if (ExpediePar == string.Empty)
                ExpediePar = null;
            if (CommandeClient == string.Empty)
                CommandeClient = null;
            // Makes the cueilletteImp branch below send null instead of 0.
            if (CueilletteImprime == false)
                CueilletteImprime = null;
            if (IdProjetContracteur == 0)
                IdProjetContracteur = null;
            // Door count, terms, division, notification user, client reference, banner and
            // imported entity all become null when they are zero or negative.
            if (NbrePorte != null && NbrePorte <= 0)
                NbrePorte = null;
            if (IdCommandeEnLigne != null && IdCommandeEnLigne <= 0)
                IdCommandeEnLigne = null;
            if (IdTermePaiement != null && IdTermePaiement <= 0)
                IdTermePaiement = null;
            if (IdDivision != null && IdDivision <= 0) IdDivision = null;
            if (string.IsNullOrWhiteSpace(NumeroAutorisationTelnoTor)) NumeroAutorisationTelnoTor = null;
            if (IdUsagerNotifRedirection != null && IdUsagerNotifRedirection <= 0)
                IdUsagerNotifRedirection = null;
            if (IdReferenceClient != null && IdReferenceClient <= 0)
                IdReferenceClient = null;
            if (IdBanniere != null && IdBanniere <= 0)
                IdBanniere = null;
            if (IdEntiteImporte != null && IdEntiteImporte <= 0)
                IdEntiteImporte = null;
            // The Connexion is disposed when the using block ends, including when the insert
            // throws.
            using (Connexion connexion = new Connexion(database, address)) // Connexion à la BD
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = Reference;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@idUserVendeur", MySqlDbType.Int32).Value = IdUsagerVendeur;
                commande.Parameters.Add("@idTypeVente", MySqlDbType.Int32).Value = IdTypeVente;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                // The enum is cast to int for a 16-bit column type.
                commande.Parameters.Add("@typeTransac", MySqlDbType.Int16).Value = (int)TypeTransaction;
                commande.Parameters.Add("@dateTransac", MySqlDbType.Date).Value = DateTransaction;
                commande.Parameters.Add("@dateRequise", MySqlDbType.Date).Value = DateRequise;
                commande.Parameters.Add("@fact", MySqlDbType.String).Value = StrFacture;
                commande.Parameters.Add("@expA1", MySqlDbType.String).Value = ExpedieA1;
                commande.Parameters.Add("@expA2", MySqlDbType.String).Value = ExpedieA2;
                commande.Parameters.Add("@expA3", MySqlDbType.String).Value = ExpedieA3;
                commande.Parameters.Add("@expA4", MySqlDbType.String).Value = ExpedieA4;
                commande.Parameters.Add("@expPar", MySqlDbType.String).Value = ExpediePar;
                commande.Parameters.Add("@commClient", MySqlDbType.String).Value = CommandeClient;
                commande.Parameters.Add("@idProj", MySqlDbType.Int32).Value = IdProjetContracteur;
                commande.Parameters.Add("@porte", MySqlDbType.Int32).Value = NbrePorte;
                commande.Parameters.Add("@idCommEnLigne", MySqlDbType.UInt64).Value = IdCommandeEnLigne;
                commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                commande.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
                commande.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxeGroupe;
                commande.Parameters.Add("@idDiv", MySqlDbType.Int32).Value = IdDivision;
                commande.Parameters.Add("@numAutorisationTelnoTor", MySqlDbType.String).Value = NumeroAutorisationTelnoTor;
                commande.Parameters.Add("@boutiqueCommandeEnLigne", MySqlDbType.Int16).Value = (int)BoutiqueDeLaCommandeEnLigne;
                // Convert.ToInt16 on a bool gives 1 for true and 0 for false.
                commande.Parameters.Add("@commandeconfirme", MySqlDbType.Int16).Value = Convert.ToInt16(CommandeConfirme);
                commande.Parameters.Add("@idusagernotif", MySqlDbType.Int32).Value = IdUsagerNotifRedirection;
                commande.Parameters.Add("@idref_client", MySqlDbType.Int32).Value = IdReferenceClient;
                commande.Parameters.Add("@idbanniere", MySqlDbType.Int32).Value = IdBanniere;
                commande.Parameters.Add("@identite_importe", MySqlDbType.Int32).Value = IdEntiteImporte;
                commande.Parameters.Add("@poinconner_dans_zonegps", MySqlDbType.Int16).Value = DoitSePoinconnerDansLaZoneGPS;
                // Since false was already turned into null above, this branch only sees true (sent
                // as 1) or null.
                if (CueilletteImprime != null)
                    commande.Parameters.Add("@cueilletteImp", MySqlDbType.Int16).Value = Convert.ToInt16(CueilletteImprime);
                else
                    commande.Parameters.Add("@cueilletteImp", MySqlDbType.Int16).Value = null;
                // Positional insert: the values must follow the table's column order exactly. The
                // leading null lets the database assign the key. The two literal nulls after
                // @cueilletteImp and the literal 0 after @idDiv fill columns that have no property
                // here. Any added or reordered column needs this list, and the one in the other
                // overload, updated together.
                commande.CommandText = "insert into transactions values(null, @ref, @idSucc, @idUserVendeur, @idTypeVente, @idClient, @typeTransac, @dateTransac, @dateRequise, @fact, " +
                                       "@expA1, @expA2, @expA3, @expA4, @expPar, @commClient, @cueilletteImp, null, null, @idProj, @porte, @idCommEnLigne, @idRec, @idTerme, @idTx, @idDiv,0,@numAutorisationTelnoTor, @boutiqueCommandeEnLigne,@commandeconfirme,@idusagernotif,@idref_client,@idbanniere,@identite_importe, @poinconner_dans_zonegps);";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                // Clearing the parameters leaves the shared command reusable; it only happens if
                // ExecuteNonQuery did not throw.
                commande.Parameters.Clear();
                commande.Connection.Close();
                // LastInsertedId is a long holding the generated key; the cast assumes that key
                // fits in an int.
                IdTransaction = (int)commande.LastInsertedId;
            }
        }

        /// <summary>
        /// Runs the same normalization and insert on a command the caller supplies. The caller owns
        /// the connection: it must already be open and is neither opened nor closed here, so
        /// several operations can share it.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {
            // Same placeholder-to-null rules as the other overload; both must be kept identical so
            // both paths store the same values.
            if (DateRequise != null && DateRequise.Value.Date == new DateTime(1, 1, 1).Date)
                DateRequise = null;
            if (ExpedieA1 == string.Empty)
                ExpedieA1 = null;
            if (ExpedieA2 == string.Empty)
                ExpedieA2 = null;
            if (ExpedieA3 == string.Empty)
                ExpedieA3 = null;
            if (ExpedieA4 == string.Empty)
                ExpedieA4 = null;
            if (ExpediePar == string.Empty)
                ExpediePar = null;
            if (CommandeClient == string.Empty)
                CommandeClient = null;
            if (CueilletteImprime == false)
                CueilletteImprime = null;
            if (IdProjetContracteur == 0)
                IdProjetContracteur = null;
            if (NbrePorte != null && NbrePorte <= 0)
                NbrePorte = null;
            if (IdCommandeEnLigne != null && IdCommandeEnLigne <= 0)
                IdCommandeEnLigne = null;
            if (IdTermePaiement != null && IdTermePaiement <= 0)
                IdTermePaiement = null;
            if (IdDivision != null && IdDivision <= 0) IdDivision = null;
            if (string.IsNullOrWhiteSpace(NumeroAutorisationTelnoTor)) NumeroAutorisationTelnoTor = null;
            if (IdUsagerNotifRedirection != null && IdUsagerNotifRedirection <= 0)
                IdUsagerNotifRedirection = null;
            if (IdReferenceClient != null && IdReferenceClient <= 0)
                IdReferenceClient = null;
            if (IdBanniere != null && IdBanniere <= 0)
                IdBanniere = null;
            if (IdEntiteImporte != null && IdEntiteImporte <= 0)
                IdEntiteImporte = null;
            // Parameters are added to the caller's command and removed only after a successful
            // execute; if ExecuteNonQuery throws, they stay on that command.
            commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = Reference;
            commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
            commande.Parameters.Add("@idUserVendeur", MySqlDbType.Int32).Value = IdUsagerVendeur;
            commande.Parameters.Add("@idTypeVente", MySqlDbType.Int32).Value = IdTypeVente;
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
            commande.Parameters.Add("@typeTransac", MySqlDbType.Int16).Value = (int)TypeTransaction;
            commande.Parameters.Add("@dateTransac", MySqlDbType.Date).Value = DateTransaction;
            commande.Parameters.Add("@dateRequise", MySqlDbType.Date).Value = DateRequise;
            commande.Parameters.Add("@fact", MySqlDbType.String).Value = StrFacture;
            commande.Parameters.Add("@expA1", MySqlDbType.String).Value = ExpedieA1;
            commande.Parameters.Add("@expA2", MySqlDbType.String).Value = ExpedieA2;
            commande.Parameters.Add("@expA3", MySqlDbType.String).Value = ExpedieA3;
            commande.Parameters.Add("@expA4", MySqlDbType.String).Value = ExpedieA4;
            commande.Parameters.Add("@expPar", MySqlDbType.String).Value = ExpediePar;
            commande.Parameters.Add("@commClient", MySqlDbType.String).Value = CommandeClient;
            commande.Parameters.Add("@idProj", MySqlDbType.Int32).Value = IdProjetContracteur;
            commande.Parameters.Add("@porte", MySqlDbType.Int32).Value = NbrePorte;
            commande.Parameters.Add("@idCommEnLigne", MySqlDbType.UInt64).Value = IdCommandeEnLigne;
            commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
            commande.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
            commande.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxeGroupe;
            commande.Parameters.Add("@idDiv", MySqlDbType.Int32).Value = IdDivision;
            commande.Parameters.Add("@numAutorisationTelnoTor", MySqlDbType.String).Value = NumeroAutorisationTelnoTor;
            commande.Parameters.Add("@boutiqueCommandeEnLigne", MySqlDbType.Int16).Value = (int)BoutiqueDeLaCommandeEnLigne;
            commande.Parameters.Add("@commandeconfirme", MySqlDbType.Int16).Value = Convert.ToInt16(CommandeConfirme);
            commande.Parameters.Add("@idusagernotif", MySqlDbType.Int32).Value = IdUsagerNotifRedirection;
            commande.Parameters.Add("@idref_client", MySqlDbType.Int32).Value = IdReferenceClient;
            commande.Parameters.Add("@idbanniere", MySqlDbType.Int32).Value = IdBanniere;
            commande.Parameters.Add("@identite_importe", MySqlDbType.Int32).Value = IdEntiteImporte;
            commande.Parameters.Add("@poinconner_dans_zonegps", MySqlDbType.Int16).Value = DoitSePoinconnerDansLaZoneGPS;
            if (CueilletteImprime != null)
                commande.Parameters.Add("@cueilletteImp", MySqlDbType.Int16).Value = Convert.ToInt16(CueilletteImprime);
            else
                commande.Parameters.Add("@cueilletteImp", MySqlDbType.Int16).Value = null;
            // Must list the same columns in the same order as the SQL in the other overload.
            commande.CommandText = "insert into transactions values(null, @ref, @idSucc, @idUserVendeur, @idTypeVente, @idClient, @typeTransac, @dateTransac, @dateRequise, @fact, " +
                                   "@expA1, @expA2, @expA3, @expA4, @expPar, @commClient, @cueilletteImp, null, null, @idProj, @porte, @idCommEnLigne, @idRec, @idTerme, @idTx, @idDiv,0,@numAutorisationTelnoTor, @boutiqueCommandeEnLigne,@commandeconfirme, @idusagernotif, @idref_client, @idbanniere,@identite_importe, @poinconner_dans_zonegps);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
            // Sets the new key on this object, just like the other overload.
            IdTransaction = (int)commande.LastInsertedId;
        }

        /// <summary>
        /// Met à null le champs IdProjet_Contracteur dans la ligne de l'idtransaction.
        /// </summary>
        public void RetirerProjet()
        {
            // Runs on its own connection, keyed only on IdTransaction, so that id must already
            // match an existing row. Only the database column is cleared; IdProjetContracteur on
            // this object keeps its current value.
            using (Connexion connexion = new Connexion(true)) // Connexion à la BD
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.CommandText = "update transactions set idprojet_contracteur = null where idtransactions = @idTransac;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
    }
}
