/*
 * Reads and writes accounting settings in a MySQL database through a Connexion helper: a
 * cash-drawer discrepancy on an accounting parameter row, and one row of per-user settings keyed
 * by an accounting parameter id and a user id. Usager's constructors select that row with select *
 * and copy its columns by position into read-only properties, or insert a default row when none
 * exists, so an object is never built without a matching row. Its update methods each write one
 * column back through their own connection, keyed by the same id pair the constructor stored. The
 * two constructors differ only in who owns the connection: one opens and closes its own, the other
 * works on a caller's open command.
 */
using System.Data;
using MySqlConnector;
using static System.Convert;
namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        #region classes
        public partial class Comptabilite
        {
            #region Methodes
            /// <summary>
            /// Writes the cash-drawer discrepancy to the parameter row whose id is IdParametre.
            /// Nothing is done when no row has that id: the update then affects zero rows and
            /// raises no error.
            /// </summary>
            public void UpdateEcartCaisse(decimal ecart)
            {
                // Each call builds its own Connexion and disposes it when the block ends, so this
                // method shares no connection or command with other calls.
                using (Connexion co = new Connexion(true))
                {
                    // The command comes from the Connexion with its connection not yet open; it is
                    // opened just before execution below.
                    var commande = co.MySqlCommande;
                    #region parametres
                    // IdParametre is read at call time, so the row updated is whichever id this
                    // object holds when the method runs.
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametre;
                    // Passed as a typed decimal parameter, so the amount is never formatted into
                    // the SQL text.
                    commande.Parameters.Add("@ecart", MySqlDbType.Decimal).Value = ecart;
                    #endregion
                    #region commande
                    // Only ecart_caisse is changed; the other columns of the row keep their
                    // values.
                    commande.CommandText = "update parametre_comptabilite set ecart_caisse = @ecart where idparametre_comptabilite = @id;";
                    #endregion
                    // The connection is open only around this one statement, so no connection
                    // stays open between calls.
                    commande.Connection.Open();
                    // The affected-row count is discarded, so the caller cannot tell whether a row
                    // was updated.
                    commande.ExecuteNonQuery();
                    // If ExecuteNonQuery throws, this Close and the Parameters.Clear below are
                    // skipped and the exception leaves the using block.
                    commande.Connection.Close();
                    // Clearing the parameters leaves the command ready for reuse with the same
                    // names; the command belongs to the Connexion disposed at the end of this
                    // block.
                    commande.Parameters.Clear();
                }
            }
            #endregion
            public partial class Usager
            {
                #region ChampsDepuisBD
                /// <summary>
                /// Together with IdUsager, this id forms the key of the row: every select, insert
                /// and update below filters on both columns together.
                /// </summary>
                public int IdParametreComptabilite { get; }
                /// <summary>
                /// Set from the constructor argument, not from the row read, so it is the same
                /// value used in the where clause.
                /// </summary>
                public int IdUsager { get; }
                /// <summary>
                /// The _c and _f settings come in pairs of the same enum types, and each member of
                /// a pair has its own column and its own update method.
                /// </summary>
                public TransfereSelon TransfereSelon_c { get; }
                public EcritureGenere EcritureGenere_c { get; }
                public TransfereSelon TransfereSelon_f { get; }
                public EcritureGenere EcritureGenere_f { get; }
                public TransfererSeulement TransfererSeulement_c { get; }
                /// <summary>
                /// Both model ids are 0 on a freshly inserted default row.
                /// </summary>
                public int IdModeleBilan { get; }
                public int IdModeleEtatDesResultats { get; }
                public TransfererSeulement TransfererSeulement_f { get; }
                /// <summary>
                /// Null both when the column is null and on a freshly created row.
                /// </summary>
                public string EmplacementFichierDepotDirect { get; }
                /// <summary>
                /// Both branch ids start at -1 on a default row, unlike the model ids, which start
                /// at 0.
                /// </summary>
                public int IdSuccursaleTransfertClient { get; }
                /// <summary>
                /// The boolean properties below come from integer flag columns; on a default row
                /// only RechercheEcritureComptablePeriodeOuverte is true.
                /// </summary>
                public bool PaiementGrouperParJour_transfertClient { get; }
                public bool RechercheEcritureComptablePeriodeOuverte { get; }
                public bool CourrielPersonnelAvisPaiement { get; }
                public bool CourrielPersonnelEtatCompte { get; }
                public bool CourrielPersonnelEntentePrixClient { get; }
                public int IdSuccursaleTransfertFournisseur { get; }
                public bool PaiementClientFiltrerParSuccursale { get; }
                public bool PaiementFournisseurFiltrerParSuccursale { get; }
                #endregion
                #region Constructeurs
                /// <summary>
                /// Loads one user's accounting settings under a given accounting parameter, opening
                /// its own connection. When no row exists for the pair, a row with default values
                /// is inserted and the same defaults are set on this object, so later updates
                /// always find a row to change.
                /// </summary>
                public Usager(int idParamCompta, int idUser)
                {
                    // The key is stored before any query because the parameters below are filled
                    // from these properties. It is kept whether the row is then found or created.
                    IdParametreComptabilite = idParamCompta;
                    IdUsager = idUser;
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        // The same two parameters serve the select and, when no row is found, the
                        // insert, so they are added once and cleared only at the end.
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        #endregion
                        #region commande
                        // Positions 0 and 1 hold the id and the user, which are already known, so
                        // reading below starts at position 2.
                        commande.CommandText = "select * from parametre_comptabilite_usager where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        // Opened here and closed near the end; an exception in between leaves the
                        // Close below unreached.
                        commande.Connection.Open();
                        // The reader is never disposed in the found branch; it is released only
                        // when the connection is closed or disposed.
                        var reader = commande.ExecuteReader();
                        // Only the first matching row is used; if several rows share the id pair,
                        // the others are ignored.
                        if (reader.Read())
                        {
                            #region GetParametre
                            // Small integers stored in the table become enum values by a plain
                            // cast; a stored number with no matching member is kept as is and
                            // raises no error.
                            this.TransfereSelon_c = (TransfereSelon)reader.GetInt16(2);
                            this.EcritureGenere_c = (EcritureGenere)reader.GetInt16(3);
                            this.TransfereSelon_f = (TransfereSelon)reader.GetInt16(4);
                            this.EcritureGenere_f = (EcritureGenere)reader.GetInt16(5);
                            this.TransfererSeulement_c = (TransfererSeulement)reader.GetInt16(6);
                            // The two model ids are read as 32-bit integers, while the enum and
                            // flag columns are read as 16-bit ones.
                            this.IdModeleBilan = reader.GetInt32(7);
                            this.IdModeleEtatDesResultats = reader.GetInt32(8);
                            this.TransfererSeulement_f = (TransfererSeulement)reader.GetInt16(9);
                            // The file location is the only nullable column read here; when it is
                            // null the property stays null.
                            if (!reader.IsDBNull(10))
                                this.EmplacementFichierDepotDirect = reader.GetString(10);
                            // A branch id of -1 is the value the default row writes; this code
                            // reads it like any other id.
                            this.IdSuccursaleTransfertClient = reader.GetInt32(11);
                            // Flags are stored as small integers; ToBoolean turns any nonzero
                            // value into true and 0 into false.
                            this.PaiementGrouperParJour_transfertClient = ToBoolean(reader.GetInt16(12));
                            this.RechercheEcritureComptablePeriodeOuverte = ToBoolean(reader.GetInt16(13));
                            this.CourrielPersonnelAvisPaiement = ToBoolean(reader.GetInt16(14));
                            this.CourrielPersonnelEtatCompte = ToBoolean(reader.GetInt16(15));
                            this.CourrielPersonnelEntentePrixClient = ToBoolean(reader.GetInt16(16));
                            // The supplier branch id sits at position 17, after the e-mail flags,
                            // not next to the client branch id at position 11.
                            this.IdSuccursaleTransfertFournisseur = reader.GetInt32(17);
                            this.PaiementClientFiltrerParSuccursale = ToBoolean(reader.GetInt16(18));
                            this.PaiementFournisseurFiltrerParSuccursale = ToBoolean(reader.GetInt16(19));
                            #endregion
                        }
                        else
                        {
                            // The reader must be disposed before the same connection runs the
                            // insert, because a connection accepts only one open data reader at a
                            // time.
                            reader.Dispose();
                            // The insert lists no column names, so its twenty values follow the
                            // table's column order: id, user, then transfere_selon_c = 1,
                            // ecriture_genere_c = 0, transfere_selon_f = 1, ecriture_genere_f = 0,
                            // transferer_seulement_c = 0, the two model ids = 0,
                            // transferer_seulement_f = 0, a null file location, client branch =
                            // -1, grouping per day = 0, open-period search = 1, the three e-mail
                            // flags = 0, supplier branch = -1 and the two branch filters = 0.
                            // Adding or reordering a column in the table breaks this statement.
                            commande.CommandText = "insert into parametre_comptabilite_usager values(@id, @idUser, 1, 0, 1, 0, 0, 0, 0, 0, null, -1, 0, 1,0,0,0,-1,0,0);";
                            // The @id and @idUser parameters still bound from the select fill the
                            // first two values, so the new row carries exactly the key that was
                            // searched for.
                            commande.ExecuteNonQuery();
                            // These assignments must match the values just inserted, so the object
                            // agrees with the new row; properties left unassigned keep their C#
                            // defaults (0, false, null), which are the same as the inserted zeros
                            // and null.
                            this.TransfereSelon_c = TransfereSelon.periode;
                            this.EcritureGenere_c = EcritureGenere.sommaire;
                            this.TransfereSelon_f = TransfereSelon.periode;
                            this.EcritureGenere_f = EcritureGenere.sommaire;
                            this.TransfererSeulement_c = Entites.Parametre.Comptabilite.Usager.TransfererSeulement.na;
                            this.TransfererSeulement_f = Entites.Parametre.Comptabilite.Usager.TransfererSeulement.na;
                            // -1 matches the twelfth value of the insert, which lands at position
                            // 11, the index read for this property when the row exists; a C# int
                            // would otherwise default to 0.
                            this.IdSuccursaleTransfertClient = -1;
                            // Likewise for the supplier branch: the eighteenth inserted value, at
                            // position 17.
                            this.IdSuccursaleTransfertFournisseur = -1;
                            // The open-period search flag is the only boolean set to 1 by the
                            // insert (its fourteenth value, position 13), so it is the only one
                            // assigned here.
                            this.RechercheEcritureComptablePeriodeOuverte = true;
                        }
                        // Runs after both branches and closes the connection that served either
                        // the read alone or the read followed by the insert.
                        commande.Connection.Close();
                        // Leaves the command without @id and @idUser, so a later use of the same
                        // command can add them again without a duplicate-name clash.
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Variant that works on a command supplied by the caller, whose connection must
                /// already be open; it neither opens nor closes the connection, so it can take part
                /// in the caller's ongoing work. Like the other constructor, it creates the user's
                /// row with default values when none exists.
                /// </summary>
                public Usager(MySqlCommand commande, int idParamCompta, int idUser)
                {
                    // As in the other constructor, the key is kept even when the row is created
                    // rather than found.
                    IdParametreComptabilite = idParamCompta;
                    IdUsager = idUser;
                    #region parametres
                    // These parameters are added to the caller's command and are cleared only at
                    // the end, so the command must not already hold @id or @idUser, and an
                    // exception before the end leaves them in place.
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    #endregion
                    #region commande
                    // This replaces whatever CommandText the caller had set; after the
                    // constructor, the command holds this select or the insert, not the caller's
                    // text.
                    commande.CommandText = "select * from parametre_comptabilite_usager where idparametre_comptabilite = @id and idusager = @idUser;";
                    #endregion
                    // Columns are read by position with select *, so positions 2 to 19 must follow
                    // the table's column order; a reordered or added column shifts every value
                    // below.
                    var reader = commande.ExecuteReader();
                    // Only the first row for the pair is read.
                    if (reader.Read())
                    {
                        #region GetParametre
                        // Same position-to-property mapping as the other constructor; a change to
                        // one mapping must be made in both.
                        this.TransfereSelon_c = (TransfereSelon)reader.GetInt16(2);
                        this.EcritureGenere_c = (EcritureGenere)reader.GetInt16(3);
                        this.TransfereSelon_f = (TransfereSelon)reader.GetInt16(4);
                        this.EcritureGenere_f = (EcritureGenere)reader.GetInt16(5);
                        this.TransfererSeulement_c = (TransfererSeulement)reader.GetInt16(6);
                        this.IdModeleBilan = reader.GetInt32(7);
                        this.IdModeleEtatDesResultats = reader.GetInt32(8);
                        this.TransfererSeulement_f = (TransfererSeulement)reader.GetInt16(9);
                        if (!reader.IsDBNull(10))
                            this.EmplacementFichierDepotDirect = reader.GetString(10);
                        this.IdSuccursaleTransfertClient = reader.GetInt32(11);
                        this.PaiementGrouperParJour_transfertClient = ToBoolean(reader.GetInt16(12));
                        this.RechercheEcritureComptablePeriodeOuverte = ToBoolean(reader.GetInt16(13));
                        this.CourrielPersonnelAvisPaiement = ToBoolean(reader.GetInt16(14));
                        this.CourrielPersonnelEtatCompte = ToBoolean(reader.GetInt16(15));
                        this.CourrielPersonnelEntentePrixClient = ToBoolean(reader.GetInt16(16));
                        this.IdSuccursaleTransfertFournisseur = reader.GetInt32(17);
                        this.PaiementClientFiltrerParSuccursale = ToBoolean(reader.GetInt16(18));
                        this.PaiementFournisseurFiltrerParSuccursale = ToBoolean(reader.GetInt16(19));
                        // Disposed inside the found branch so the caller's connection is free
                        // again once the constructor returns; the other branch disposes it before
                        // inserting.
                        reader.Dispose();
                        #endregion
                    }
                    else
                    {
                        reader.Dispose();
                        // Same statement as the insert of the other constructor; the two
                        // statements, and the default assignments that follow each, must stay in
                        // step.
                        commande.CommandText = "insert into parametre_comptabilite_usager values(@id, @idUser, 1, 0, 1, 0, 0, 0, 0, 0, null, -1, 0, 1,0,0,0,-1,0,0);";
                        // Runs on the caller's already open connection, with the @id and @idUser
                        // values still bound from the select.
                        commande.ExecuteNonQuery();
                        // Same default values as the other constructor, matching the row just
                        // inserted.
                        this.TransfereSelon_c = TransfereSelon.periode;
                        this.EcritureGenere_c = EcritureGenere.sommaire;
                        this.TransfereSelon_f = TransfereSelon.periode;
                        this.EcritureGenere_f = EcritureGenere.sommaire;
                        this.TransfererSeulement_c = Entites.Parametre.Comptabilite.Usager.TransfererSeulement.na;
                        this.TransfererSeulement_f = Entites.Parametre.Comptabilite.Usager.TransfererSeulement.na;
                        this.IdSuccursaleTransfertClient = -1;
                        this.IdSuccursaleTransfertFournisseur = -1;
                        this.RechercheEcritureComptablePeriodeOuverte = true;
                    }
                    // The connection is left open for the caller, and CommandText still holds this
                    // constructor's last statement.
                    commande.Parameters.Clear();
                }
                #endregion
                #region Methodes
                #region Update
                /// <summary>
                /// Each update method below writes one column of this user's row through its own
                /// connection and does not change the matching property on this object, which is
                /// read-only, so a new Usager must be loaded to see the saved value.
                /// </summary>
                public void UpdateTransfereSelon_c(TransfereSelon type)
                {
                    // Like every update in this region, the statement is keyed by the id pair
                    // stored at construction, so it changes the row the constructor read or
                    // created.
                    using (Connexion co = new Connexion(true))
                    {
                        // The command and connection are new for each call, so changing three
                        // settings means three separate open, execute and close cycles.
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        // The enum is sent as its underlying integer, the same number the
                        // constructors cast back when reading.
                        commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                        #endregion
                        #region commande
                        // If the row has been removed since construction, the update matches
                        // nothing and raises no error; the affected-row count is not checked.
                        commande.CommandText = "update parametre_comptabilite_usager set transfere_selon_c = @type where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        // As in the other methods, the connection is open only for this one
                        // statement; an exception skips the Close and Clear calls.
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Same pattern as UpdateTransfereSelon_c, writing the enum's number to
                /// ecriture_genere_c.
                /// </summary>
                public void UpdateEcritureGenere_c(EcritureGenere type)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set ecriture_genere_c = @type where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes transfere_selon_f; the TransfereSelon_f property of this object keeps the
                /// value it was loaded with.
                /// </summary>
                public void UpdateTransfereSelon_f(TransfereSelon type)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set transfere_selon_f = @type where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes ecriture_genere_f; only a Usager loaded afterwards sees the new value.
                /// </summary>
                public void UpdateEcritureGenere_f(EcritureGenere type)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set ecriture_genere_f = @type where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes transferer_seulement_c from the enum's number, in the same way as the
                /// other enum-valued updates.
                /// </summary>
                public void UpdateTransfererSeulement_c(TransfererSeulement type)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set transferer_seulement_c = @type where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes idmodele_bilan; the id is stored as given, with no lookup of the model it
                /// names.
                /// </summary>
                public void UpdateIdModeleBilan(int idModele)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        commande.Parameters.Add("@idMod", MySqlDbType.Int32).Value = idModele;
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set idmodele_bilan = @idMod where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes idmodele_etat_des_resultats; like the balance sheet model id, the value
                /// is stored as given.
                /// </summary>
                public void UpdateIdModeleEtatDesResultats(int idModele)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        // Sent as a 16-bit type while the balance sheet model id uses 32 bits;
                        // this id and the one read by the constructors are both int.
                        commande.Parameters.Add("@idMod", MySqlDbType.Int16).Value = idModele;
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set idmodele_etat_des_resultats = @idMod where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes transferer_seulement_f, the _f counterpart of
                /// UpdateTransfererSeulement_c.
                /// </summary>
                public void UpdateTransfererSeulement_f(TransfererSeulement type)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set transferer_seulement_f = @type where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes emplacement_fichier_depot_direct; any string, including an empty one, is
                /// stored as given.
                /// </summary>
                public void UpdateEmplacementFichierDepotDirect(string empl)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        // A null path is passed as is; the constructors read a null column back as
                        // a null property.
                        commande.Parameters.Add("@empl", MySqlDbType.String).Value = empl;
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set emplacement_fichier_depot_direct = @empl where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes idsuccursale_transfert_client; any int is accepted, including -1, the
                /// value a default row holds.
                /// </summary>
                public void UpdateIdSuccursaleTransfertClient(int idSuccursale)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set idsuccursale_transfert_client = @idSucc where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes idsuccursale_transfert_fournisseur, the supplier counterpart of
                /// UpdateIdSuccursaleTransfertClient.
                /// </summary>
                public void UpdateIdSuccursaleTransfertFournisseur(int idSuccursale)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set idsuccursale_transfert_fournisseur = @idSucc where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Writes paiement_grouper_par_jour_transfert_client; the row's other flags are
                /// left untouched.
                /// </summary>
                public void UpdatePaiementGrouperParJourTransfertClient(bool grouper)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        // true is stored as 1 and false as 0, matching the integer flags that the
                        // constructors read with ToBoolean.
                        commande.Parameters.Add("@grouper", MySqlDbType.Int16).Value = System.Convert.ToInt16(grouper);
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set paiement_grouper_par_jour_transfert_client = @grouper where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes recherche_ecriture_comptable_periode_ouverte, the flag that a default row
                /// holds as 1.
                /// </summary>
                public void UpdateRechercheEcritureComptablePeriodeOuverte(bool actif)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        // ToInt16 maps true to 1 and false to 0, so passing false turns off the
                        // value a default row starts with.
                        commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = System.Convert.ToInt16(actif);
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set recherche_ecriture_comptable_periode_ouverte = @actif where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes courriel_perso_avis_paiement; the method is named UpdateUtiliser… while
                /// the property it relates to is CourrielPersonnelAvisPaiement.
                /// </summary>
                public void UpdateUtiliserCourrielPersonnelAvisPaiement(bool valeur)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        // The parameter is named @value here, where the other flag methods use
                        // @grouper or @actif; each command is built fresh, so a name only has to
                        // match its own statement.
                        commande.Parameters.Add("@value", MySqlDbType.Int16).Value = System.Convert.ToInt16(valeur);
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set courriel_perso_avis_paiement = @value where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes courriel_perso_etat_compte with the same 1 or 0 encoding as the other
                /// flag updates.
                /// </summary>
                public void UpdateUtiliserCourrielPersonnelEtatDeCompte(bool valeur)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        commande.Parameters.Add("@value", MySqlDbType.Int16).Value = System.Convert.ToInt16(valeur);
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set courriel_perso_etat_compte = @value where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes courriel_perso_entente_prix_client with the same 1 or 0 encoding as the
                /// other flag updates.
                /// </summary>
                public void UpdateUtiliserCourrielPersonnelEntentePrixClient(bool valeur)
                {
                    using (Connexion co = new Connexion(true))
                    {
                        var commande = co.MySqlCommande;
                        #region parametres
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        commande.Parameters.Add("@value", MySqlDbType.Int16).Value = System.Convert.ToInt16(valeur);
                        #endregion
                        #region commande
                        commande.CommandText = "update parametre_comptabilite_usager set courriel_perso_entente_prix_client = @value where idparametre_comptabilite = @id and idusager = @idUser;";
                        #endregion
                        // As in every update here, the connection opens and closes around the
                        // single statement, and the parameters are cleared before the Connexion is
                        // disposed.
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                #endregion
                #endregion
            }
        }
        #endregion
    }
}
