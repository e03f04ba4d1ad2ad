/*
 * Reads and writes one fixed settings row (id 1) of the `parametre_en_ligne` table in MySQL, and
 * the per-process email templates of `parametre_en_ligne_courriel`. Each constructor runs the same
 * `select` and copies the row's 35 columns by position into the object's properties. One
 * constructor opens its own connection; the other runs on a command the caller supplies. `Insert`
 * and `Update` first turn blank strings and ids of zero or less into null, then bind the
 * properties as parameters and write them back through a new connection. Every enum here is stored
 * and read back as its ordinal.
 */
using System;
using MySqlConnector;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        public partial class ParametreEnLigne
        {
            /// <summary>
            /// Loads the settings row through a new `Connexion` built from the optional database,
            /// address and pooling arguments. If row 1 does not exist, no property is assigned and
            /// each keeps its default.
            /// </summary>
            public ParametreEnLigne(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion conn = new Connexion(database, address, pooling))
                {
                    // The command belongs to `conn`, so its connection is opened and closed here
                    // but its lifetime ends with the `using` block.
                    MySqlCommand cmd = conn.MySqlCommande;
                    // The id is always 1; `Insert` and `Update` use the same id.
                    cmd.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                    cmd.CommandText = "select * from parametre_en_ligne where idparametre = @idParam;";
                    // The connection must be opened before `ExecuteReader`, because the command is
                    // handed over unopened.
                    cmd.Connection.Open();
                    MySqlDataReader Reader = cmd.ExecuteReader();
                    if (Reader.Read())
                    {
                        // Columns are read by position, not by name, so these indices must follow
                        // the table's column order; the `insert` statement in `Insert` relies on
                        // the same order.
                        IdParametre = Reader.GetInt32(0);
                        // Only columns guarded by `IsDBNull` may be NULL. Unguarded ones, such as
                        // column 2 here, are read directly and must hold a value.
                        if (!Reader.IsDBNull(1))
                            IdVendeurDefaut = Reader.GetInt32(1);
                        // Read without a null check, so this column must not be NULL.
                        IdFraisLivraison = Reader.GetInt32(2);
                        if (!Reader.IsDBNull(3))
                            IdTypeVenteDefaut = Reader.GetInt32(3);
                        IdModePaiement = Reader.GetInt32(4);
                        if (!Reader.IsDBNull(5))
                            Url = Reader.GetString(5);
                        if (!Reader.IsDBNull(6))
                            Usager = Reader.GetString(6);
                        if (!Reader.IsDBNull(7))
                            MotDePasse = Reader.GetString(7);
                        if (!Reader.IsDBNull(8))
                            APIPassword = Reader.GetString(8);
                        // Stored as a small integer and cast straight to the enum, so a value with
                        // no matching member still casts without error.
                        TypeTags = (ShopifySync.Poco.Parametre.TypeTags)Reader.GetInt16(9);
                        // `Convert.ToBoolean` on a short gives true for any non-zero value, so 1
                        // or 2 both become true and only 0 gives false.
                        MultiImageVariant = Convert.ToBoolean(Reader.GetInt16(10));
                        CaracteristiqueActif = Convert.ToBoolean(Reader.GetInt16(11));
                        FiltreActif = Convert.ToBoolean(Reader.GetInt16(12));
                        if (!Reader.IsDBNull(13))
                            UrlBoutique2 = Reader.GetString(13);
                        if (!Reader.IsDBNull(14))
                            APIPasswordBoutique2 = Reader.GetString(14);
                        // Both languages are stored as `Langue` ordinals: 0 is bilingue, 1 is
                        // francais and 2 is anglais.
                        LangueBoutique1 = (Langue)Reader.GetInt16(15);
                        LangueBoutique2 = (Langue)Reader.GetInt16(16);
                        // Columns 17 to 26 are read with `GetBoolean`, while columns 10 to 12
                        // above go through `GetInt16` and `Convert.ToBoolean`.
                        EnvoyerCourrielParBoutiqueEnLigne = Reader.GetBoolean(17);
                        CourrielLivraisonLocalePlanifiee = Reader.GetBoolean(18);
                        CourrielLivraisonLocaleExpediee = Reader.GetBoolean(19);
                        CourrielLivraisonLocaleLivree = Reader.GetBoolean(20);
                        CourrielLivraisonExterneRamassee = Reader.GetBoolean(21);
                        CourrielLivraisonExterneExpediee = Reader.GetBoolean(22);
                        CourrielLivraisonExterneLivree = Reader.GetBoolean(23);
                        CourrielCueillettePrete = Reader.GetBoolean(24);
                        CourrielCeuilletteRamasse = Reader.GetBoolean(25);
                        ExclureUniteVenteDescription = Reader.GetBoolean(26);
                        if (!Reader.IsDBNull(27))
                            IdCompteGLARecevoir = Reader.GetInt32(27);
                        // Cast from the stored ordinal; `Insert` writes a literal 0 here and
                        // `Update` does not write this column.
                        MiseEnFormeDescription = (MiseEnForme)Reader.GetInt16(28);
                        IdEscompteSurVente = Reader.GetInt32(29);
                        if (!Reader.IsDBNull(30))
                            CourrielRegroupement = Reader.GetString(30);
                        if (!Reader.IsDBNull(31))
                            PasswordCourrielRegroupement = Reader.GetString(31);
                        SyncSkuVersShopify = (SyncSkuShopify)Reader.GetInt16(32);
                        TypeSyncBoutique2 = (VentesEnLigne)Reader.GetInt16(33);
                        SynchroniserSeulementInventaire = Convert.ToBoolean(Reader.GetInt16(34));
                    }
                    // Clearing the parameters removes `@idParam`, so a later `Add` of the same
                    // name on this command will not clash with it.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Runs on a command the caller owns. The command's connection must already be open,
            /// because this constructor neither opens nor closes it.
            /// </summary>
            public ParametreEnLigne(MySqlCommand commande)
            {
                // Adds `@idParam` to the caller's command, so the command must not already hold a
                // parameter of that name.
                commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                commande.CommandText = "select * from parametre_en_ligne where idparametre = @idParam;";
                MySqlDataReader Reader = commande.ExecuteReader();
                // As in the other constructor, if no row 1 exists every property keeps its
                // default.
                if (Reader.Read())
                {
                    IdParametre = Reader.GetInt32(0);
                    if (!Reader.IsDBNull(1))
                        IdVendeurDefaut = Reader.GetInt32(1);
                    IdFraisLivraison = Reader.GetInt32(2);
                    if (!Reader.IsDBNull(3))
                        IdTypeVenteDefaut = Reader.GetInt32(3);
                    IdModePaiement = Reader.GetInt32(4);
                    if (!Reader.IsDBNull(5))
                        Url = Reader.GetString(5);
                    if (!Reader.IsDBNull(6))
                        Usager = Reader.GetString(6);
                    if (!Reader.IsDBNull(7))
                        MotDePasse = Reader.GetString(7);
                    if (!Reader.IsDBNull(8))
                        APIPassword = Reader.GetString(8);
                    TypeTags = (ShopifySync.Poco.Parametre.TypeTags)Reader.GetInt16(9);
                    MultiImageVariant = Convert.ToBoolean(Reader.GetInt16(10));
                    CaracteristiqueActif = Convert.ToBoolean(Reader.GetInt16(11));
                    FiltreActif = Convert.ToBoolean(Reader.GetInt16(12));
                    if (!Reader.IsDBNull(13))
                        UrlBoutique2 = Reader.GetString(13);
                    if (!Reader.IsDBNull(14))
                        APIPasswordBoutique2 = Reader.GetString(14);
                    LangueBoutique1 = (Langue)Reader.GetInt16(15);
                    LangueBoutique2 = (Langue)Reader.GetInt16(16);
                    EnvoyerCourrielParBoutiqueEnLigne = Reader.GetBoolean(17);
                    CourrielLivraisonLocalePlanifiee = Reader.GetBoolean(18);
                    CourrielLivraisonLocaleExpediee = Reader.GetBoolean(19);
                    CourrielLivraisonLocaleLivree = Reader.GetBoolean(20);
                    CourrielLivraisonExterneRamassee = Reader.GetBoolean(21);
                    CourrielLivraisonExterneExpediee = Reader.GetBoolean(22);
                    CourrielLivraisonExterneLivree = Reader.GetBoolean(23);
                    CourrielCueillettePrete = Reader.GetBoolean(24);
                    CourrielCeuilletteRamasse = Reader.GetBoolean(25);
                    ExclureUniteVenteDescription = Reader.GetBoolean(26);
                    if (!Reader.IsDBNull(27))
                        IdCompteGLARecevoir = Reader.GetInt32(27);
                    MiseEnFormeDescription = (MiseEnForme)Reader.GetInt16(28);
                    IdEscompteSurVente = Reader.GetInt32(29);
                    if (!Reader.IsDBNull(30))
                        CourrielRegroupement = Reader.GetString(30);
                    if (!Reader.IsDBNull(31))
                        PasswordCourrielRegroupement = Reader.GetString(31);
                    SyncSkuVersShopify = (SyncSkuShopify)Reader.GetInt16(32);
                    TypeSyncBoutique2 = (VentesEnLigne)Reader.GetInt16(33);
                    SynchroniserSeulementInventaire = Convert.ToBoolean(Reader.GetInt16(34));
                }
                // The reader is disposed here because a MySQL connection allows only one open
                // reader at a time. Without this, the caller's next command on the same connection
                // would fail.
                Reader.Dispose();
                // Leaves the caller's command without parameters, ready for its next statement.
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Writes this object as a new row with id 1. Before binding, it normalizes the
            /// nullable fields in place, so the object itself holds the normalized values
            /// afterwards.
            /// </summary>
            public void Insert()
            {
                // An id of 0 or less is treated as "none". For example, `IdVendeurDefaut = 0`
                // becomes null and is bound as a null parameter value.
                if (IdVendeurDefaut != null && IdVendeurDefaut <= 0)
                    IdVendeurDefaut = null;
                if (IdTypeVenteDefaut != null && IdTypeVenteDefaut <= 0)
                    IdTypeVenteDefaut = null;
                // Empty or whitespace-only text, such as `"  "`, is turned into null rather than
                // stored as blank.
                if (string.IsNullOrWhiteSpace(Url))
                    Url = null;
                if (string.IsNullOrWhiteSpace(Usager))
                    Usager = null;
                if (string.IsNullOrWhiteSpace(MotDePasse))
                    MotDePasse = null;
                if (string.IsNullOrWhiteSpace(APIPassword))
                    APIPassword = null;
                if (string.IsNullOrWhiteSpace(UrlBoutique2))
                    UrlBoutique2 = null;
                if (string.IsNullOrWhiteSpace(APIPasswordBoutique2))
                    APIPasswordBoutique2 = null;
                // Same rule as the other ids: an account id of 0 or less becomes null.
                if (IdCompteGLARecevoir != null && IdCompteGLARecevoir <= 0)
                    IdCompteGLARecevoir = null;
                if (string.IsNullOrWhiteSpace(CourrielRegroupement))
                    CourrielRegroupement = null;
                if (string.IsNullOrWhiteSpace(PasswordCourrielRegroupement))
                    PasswordCourrielRegroupement = null;
                // Opens its own connection, so no caller command or open connection is needed.
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    // The id is always 1, the same row the constructors read and `Update` targets.
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = 1;
                    cmd.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = IdVendeurDefaut;
                    cmd.Parameters.Add("@idFrais", MySqlDbType.Int32).Value = IdFraisLivraison;
                    cmd.Parameters.Add("@idType", MySqlDbType.Int32).Value = IdTypeVenteDefaut;
                    cmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = IdModePaiement;
                    cmd.Parameters.Add("@url", MySqlDbType.String).Value = Url;
                    cmd.Parameters.Add("@user", MySqlDbType.String).Value = Usager;
                    cmd.Parameters.Add("@motDePasse", MySqlDbType.String).Value = MotDePasse;
                    cmd.Parameters.Add("@apipass", MySqlDbType.String).Value = APIPassword;
                    cmd.Parameters.Add("@url2", MySqlDbType.String).Value = UrlBoutique2;
                    cmd.Parameters.Add("@apipass2", MySqlDbType.String).Value = APIPasswordBoutique2;
                    // `Convert.ToInt16` on an enum gives its ordinal; for example, `anglais` is
                    // bound as 2.
                    cmd.Parameters.Add("@langue", MySqlDbType.Int16).Value = Convert.ToInt16(LangueBoutique1);
                    cmd.Parameters.Add("@langue2", MySqlDbType.Int16).Value = Convert.ToInt16(LangueBoutique2);
                    // `Convert.ToInt16` on a bool binds true as 1 and false as 0.
                    cmd.Parameters.Add("@courriel_par_boutique", MySqlDbType.Int16).Value = Convert.ToInt16(EnvoyerCourrielParBoutiqueEnLigne);
                    cmd.Parameters.Add("@locale_planifie", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielLivraisonLocalePlanifiee);
                    cmd.Parameters.Add("@locale_expedie", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielLivraisonLocaleExpediee);
                    cmd.Parameters.Add("@locale_livre", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielLivraisonLocaleLivree);
                    cmd.Parameters.Add("@externe_ramasse", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielLivraisonExterneRamassee);
                    cmd.Parameters.Add("@externe_expedie", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielLivraisonExterneExpediee);
                    cmd.Parameters.Add("@externe_livre", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielLivraisonExterneLivree);
                    cmd.Parameters.Add("@cueillette_prete", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielCueillettePrete);
                    cmd.Parameters.Add("@cueillette_ramasse", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielCeuilletteRamasse);
                    cmd.Parameters.Add("@exclure_unitevente_description", MySqlDbType.Int16).Value = Convert.ToInt16(ExclureUniteVenteDescription);
                    cmd.Parameters.Add("@idCompteARecevoir", MySqlDbType.Int32).Value = IdCompteGLARecevoir;
                    cmd.Parameters.Add("@idEsc", MySqlDbType.Int32).Value = IdEscompteSurVente;
                    cmd.Parameters.Add("@courrielRegroupement", MySqlDbType.String).Value = CourrielRegroupement;
                    cmd.Parameters.Add("@passwordCourrielRegroupement", MySqlDbType.String).Value = PasswordCourrielRegroupement;
                    // The cast gives the enum ordinal; for example, `codeProduit` is bound as 1.
                    cmd.Parameters.Add("@syncSku", System.Data.DbType.Int16).Value = (int)SyncSkuVersShopify;
                    cmd.Parameters.Add("@typeSyncBoutique2", System.Data.DbType.Int16).Value = (int)TypeSyncBoutique2;
                    // The values are positional and must match the table's column order. Positions
                    // 9 to 12, 28 and 34 are literal 0, so TypeTags, the three flags read as
                    // shorts, MiseEnFormeDescription and SynchroniserSeulementInventaire all start
                    // at 0 whatever the properties hold.
                    cmd.CommandText = @"insert into parametre_en_ligne values(@id, @idVendeur, @idFrais, @idType, @idMP, @url, @user, @motDePasse, @apipass, 0,0,0,0, @url2, @apipass2, @langue, @langue2,@courriel_par_boutique,@locale_planifie,@locale_expedie,@locale_livre,@externe_ramasse,@externe_expedie,@externe_livre,@cueillette_prete,@cueillette_ramasse,@exclure_unitevente_description, @idCompteARecevoir, 0, @idEsc, @courrielRegroupement, @passwordCourrielRegroupement,@syncSku,@typeSyncBoutique2,0);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Rewrites row 1 from this object after applying the same in-place normalization as
            /// `Insert`. Only the columns named in the `set` clause change; every other column
            /// keeps its stored value.
            /// </summary>
            public void Update()
            {
                if (IdVendeurDefaut != null && IdVendeurDefaut <= 0)
                    IdVendeurDefaut = null;
                if (IdTypeVenteDefaut != null && IdTypeVenteDefaut <= 0)
                    IdTypeVenteDefaut = null;
                if (string.IsNullOrWhiteSpace(Url))
                    Url = null;
                if (string.IsNullOrWhiteSpace(Usager))
                    Usager = null;
                if (string.IsNullOrWhiteSpace(MotDePasse))
                    MotDePasse = null;
                if (string.IsNullOrWhiteSpace(APIPassword))
                    APIPassword = null;
                if (string.IsNullOrWhiteSpace(UrlBoutique2))
                    UrlBoutique2 = null;
                if (string.IsNullOrWhiteSpace(APIPasswordBoutique2))
                    APIPasswordBoutique2 = null;
                if (IdCompteGLARecevoir != null && IdCompteGLARecevoir <= 0)
                    IdCompteGLARecevoir = null;
                if (string.IsNullOrWhiteSpace(CourrielRegroupement))
                    CourrielRegroupement = null;
                if (string.IsNullOrWhiteSpace(PasswordCourrielRegroupement))
                    PasswordCourrielRegroupement = null;
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    // `@id` selects the row in the `where` clause and is never assigned.
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = 1;
                    cmd.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = IdVendeurDefaut;
                    cmd.Parameters.Add("@idFrais", MySqlDbType.Int32).Value = IdFraisLivraison;
                    cmd.Parameters.Add("@idType", MySqlDbType.Int32).Value = IdTypeVenteDefaut;
                    cmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = IdModePaiement;
                    cmd.Parameters.Add("@url", MySqlDbType.String).Value = Url;
                    cmd.Parameters.Add("@user", MySqlDbType.String).Value = Usager;
                    cmd.Parameters.Add("@motDePasse", MySqlDbType.String).Value = MotDePasse;
                    cmd.Parameters.Add("@apipass", MySqlDbType.String).Value = APIPassword;
                    cmd.Parameters.Add("@url2", MySqlDbType.String).Value = UrlBoutique2;
                    cmd.Parameters.Add("@apipass2", MySqlDbType.String).Value = APIPasswordBoutique2;
                    cmd.Parameters.Add("@langue", MySqlDbType.Int16).Value = Convert.ToInt16(LangueBoutique1);
                    cmd.Parameters.Add("@langue2", MySqlDbType.Int16).Value = Convert.ToInt16(LangueBoutique2);
                    cmd.Parameters.Add("@courriel_par_boutique", MySqlDbType.Int16).Value = Convert.ToInt16(EnvoyerCourrielParBoutiqueEnLigne);
                    cmd.Parameters.Add("@locale_planifie", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielLivraisonLocalePlanifiee);
                    cmd.Parameters.Add("@locale_expedie", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielLivraisonLocaleExpediee);
                    cmd.Parameters.Add("@locale_livre", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielLivraisonLocaleLivree);
                    cmd.Parameters.Add("@externe_ramasse", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielLivraisonExterneRamassee);
                    cmd.Parameters.Add("@externe_expedie", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielLivraisonExterneExpediee);
                    cmd.Parameters.Add("@externe_livre", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielLivraisonExterneLivree);
                    cmd.Parameters.Add("@cueillette_prete", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielCueillettePrete);
                    cmd.Parameters.Add("@cueillette_ramasse", MySqlDbType.Int16).Value = Convert.ToInt16(CourrielCeuilletteRamasse);
                    cmd.Parameters.Add("@exclure_unitevente_description", MySqlDbType.Int16).Value = Convert.ToInt16(ExclureUniteVenteDescription);
                    cmd.Parameters.Add("@idCompteARecevoir", MySqlDbType.Int32).Value = IdCompteGLARecevoir;
                    cmd.Parameters.Add("@idEsc", MySqlDbType.Int32).Value = IdEscompteSurVente;
                    cmd.Parameters.Add("@courrielRegroupement", MySqlDbType.String).Value = CourrielRegroupement;
                    cmd.Parameters.Add("@passwordCourrielRegroupement", MySqlDbType.String).Value = PasswordCourrielRegroupement;
                    // No `@typeSyncBoutique2` parameter is bound here, and the statement does not
                    // reference one.
                    cmd.Parameters.Add("@syncSku", System.Data.DbType.Int16).Value = (int)SyncSkuVersShopify;
                    // The `set` clause leaves these columns untouched: TypeTags, the three short
                    // flags, the description-formatting column, the second store's sync type and
                    // SynchroniserSeulementInventaire.
                    cmd.CommandText = @"update parametre_en_ligne set idvendeur_defaut = @idVendeur, idfrais_livraison = @idFrais, idtype_vente_defaut = @idType, idmode_paiement = @idMP, url = @url, usager = @user, mot_de_passe = @motDePasse, api_password = @apipass, url2 = @url2, api_password2 = @apipass2, langue_boutique = @langue, langue_boutique2 = @langue2,courriel_par_boutique = @courriel_par_boutique,courriel_locale_planifie = @locale_planifie,courriel_locale_expediee = @locale_expedie,courriel_locale_livree = @locale_livre,courriel_externe_ramassee = @externe_ramasse,courriel_externe_expediee = @externe_expedie,courriel_externe_livree = @externe_livre,courriel_cueillette_prete = @cueillette_prete,courriel_cueillette_ramassee = @cueillette_ramasse,exclure_unitevente_description = @exclure_unitevente_description, idcompte_gl_a_recevoir = @idCompteARecevoir, idescompte_sur_vente = @idEsc, courriel_regroupement = @courrielRegroupement, password_courriel_regroupement = @passwordCourrielRegroupement, sync_sku_vers_shopify = @syncSku where idparametre = @id;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// One email template, keyed by process id, with a subject, a body and a send mode.
            /// Each instance writes itself to `parametre_en_ligne_courriel` through its own
            /// connection.
            /// </summary>
            public class Courriel
            {
                /// <summary>
                /// Get-only and set once by the constructor. `Update` uses it as the key, so an
                /// instance always targets the same row.
                /// </summary>
                public int IdProcessus { get; }
                public string Subject { get; set; }
                public string Body { get; set; }
                public ModeEnvoie ModeEnvoieCourriel { get; set; }
                /// <summary>
                /// Only stores the arguments; nothing is read from the database.
                /// </summary>
                public Courriel(int idProcessus, string subject, string body, ModeEnvoie mode)
                {
                    IdProcessus = idProcessus;
                    Subject = subject;
                    Body = body;
                    ModeEnvoieCourriel = mode;
                }
                /// <summary>
                /// Adds a template row. Subject and body are bound as given, without the
                /// blank-to-null normalization the settings row uses.
                /// </summary>
                public void Insert()
                {
                    using (Connexion conn = new Connexion(true))
                    {
                        MySqlCommand cmd = conn.MySqlCommande;
                        cmd.Parameters.Add("@idProc", MySqlDbType.Int32).Value = IdProcessus;
                        cmd.Parameters.Add("@subject", MySqlDbType.String).Value = Subject;
                        cmd.Parameters.Add("@txt", MySqlDbType.String).Value = Body;
                        // Bound as the `ModeEnvoie` ordinal; for example, `demander` is stored as
                        // 2.
                        cmd.Parameters.Add("@mode", MySqlDbType.Int16).Value = (int)ModeEnvoieCourriel;
                        // The four values are positional, so the table's columns must be in the
                        // order process id, subject, body, mode.
                        cmd.CommandText = "insert into parametre_en_ligne_courriel values(@idProc, @subject, @txt, @mode);";
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Changes subject, body and mode of the row whose process id matches
                /// `IdProcessus`; the process id itself is never changed.
                /// </summary>
                public void Update()
                {
                    using (Connexion conn = new Connexion(true))
                    {
                        MySqlCommand cmd = conn.MySqlCommande;
                        cmd.Parameters.Add("@idProc", MySqlDbType.Int32).Value = IdProcessus;
                        cmd.Parameters.Add("@subject", MySqlDbType.String).Value = Subject;
                        cmd.Parameters.Add("@txt", MySqlDbType.String).Value = Body;
                        cmd.Parameters.Add("@mode", MySqlDbType.Int16).Value = (int)ModeEnvoieCourriel;
                        // If no row has this process id, the statement matches nothing and no row
                        // is added.
                        cmd.CommandText = "update parametre_en_ligne_courriel set subject = @subject, body = @txt, mode_envoie = @mode where idprocessus = @idProc;";
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Stored by ordinal, so reordering or inserting members changes the meaning of
                /// rows already saved.
                /// </summary>
                public enum ModeEnvoie
                {
                    /// <summary>
                    /// Ordinal 0.
                    /// </summary>
                    envoieAuto,
                    envoieAutoSeulementEnLigne,
                    demander,
                    /// <summary>
                    /// Ordinal 3, the last value written by the cast in `Insert` and `Update`.
                    /// </summary>
                    nePasEnvoyer
                }
            }
            /// <summary>
            /// Read from the database with a cast and written with `Convert.ToInt16`, both by
            /// ordinal. The member order must therefore stay as is for saved rows to keep their
            /// meaning.
            /// </summary>
            public enum Langue
            {
                bilingue,
                francais,
                anglais
            }
            /// <summary>
            /// Stored by ordinal in the description-formatting column, which Insert always starts
            /// at 0 (miseEnFormeRensatix).
            /// </summary>
            public enum MiseEnForme
            {
                /// <summary>
                /// Ordinal 0, the value `Insert` always writes.
                /// </summary>
                miseEnFormeRensatix,
                aucuneMiseEnForme,
                miseEnformePartielle
            }
            /// <summary>
            /// Written with an `(int)` cast and read back by casting the stored short, so members
            /// map to ordinals: 0, 1 and 2.
            /// </summary>
            public enum SyncSkuShopify
            {
                numeroStock,
                codeProduit,
                /// <summary>
                /// Ordinal 2.
                /// </summary>
                codeProduitEtNumeroStock
            }
        }
        public partial class ParametreEasyPost
        {
            /// <summary>
            /// Get-only, so it can be assigned only from a constructor of this class.
            /// </summary>
            public int IdParametre { get; }
            /// <summary>
            /// Settable text; nothing shown here reads it from or writes it to the database.
            /// </summary>
            public string APIKey { get; set; }
        }
    }
}
