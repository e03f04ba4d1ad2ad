/*
 * Loads supplier rows from fournisseur_s into Comptabilite.Fournisseur objects, with three
 * filters: all suppliers sorted by name, suppliers of one given type, and suppliers of two types
 * screened through a left join to usager. Each method builds a Connexion from the database and
 * address arguments and takes its command. It sets the SQL and any parameters, opens the
 * connection, and maps every row column by column onto a new object, in the reader's order.
 * Columns that can be null are guarded with IsDBNull and otherwise left as the object already had
 * them. The mapping block is repeated in each method, so a column change has to be made in every
 * copy; the first copy does not read couleur_horaire.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region  Fournisseur
        public partial class Fournisseur
        {
            /// <summary>
            /// Returns every supplier, or only those with actif = 1, ordered by nom. The pooling
            /// flag is passed on to Connexion; the other two methods use its default.
            /// CouleurHoraire is never set on the objects returned here, unlike the other two
            /// methods.
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur> GetLstFournisseurSansNomAffichage(bool seulementActif, string? database = null, string? address = null, bool pooling = true)
            {
                // The using block disposes connexion when the method leaves, also when a getter
                // throws partway through the rows. In that case the close and clear lines below
                // are never reached.
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;
                    // Only one of two fixed fragments is spliced into the SQL, so no caller text
                    // reaches it. Example: seulementActif true gives "select * from fournisseur_s
                    // where actif = 1 order by nom;", and false gives "select * from fournisseur_s
                    // order by nom;". The columns are read by name below, so the select must keep
                    // returning every name they use.
                    cmd.CommandText = $"select * from fournisseur_s{((seulementActif) ? " where actif = 1" : string.Empty)} order by nom;";
                    // The command's connection comes from connexion and must be open before
                    // ExecuteReader runs.
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    // The list starts empty, so a query that matches no row returns an empty list,
                    // not null.
                    List<RENSATIX.Comptabilite.Fournisseur> lstFounisseur = new List<RENSATIX.Comptabilite.Fournisseur>();
                    // Each row read becomes one Fournisseur, appended in nom order as the server
                    // sorted it.
                    while (reader.Read())
                    {
                        // idfournisseur and nom go to the constructor without a null guard, so a
                        // null in either throws for that row.
                        RENSATIX.Comptabilite.Fournisseur fournisseur = new RENSATIX.Comptabilite.Fournisseur(reader.GetInt32("idfournisseur"), reader.GetString("nom"));
                        fournisseur.Nom = reader.GetString("nom");
                        // Adresse, ville, idpays, idprovince and code_postal are read without a
                        // null check, so a null in any of them throws for that row.
                        fournisseur.Adresse = reader.GetString("adresse");
                        fournisseur.Ville = reader.GetString("ville");
                        fournisseur.IdPays = reader.GetInt32("idpays");
                        fournisseur.IdProvince = reader.GetInt32("idprovince");
                        fournisseur.CodePostal = reader.GetString("code_postal");
                        // Each guarded line leaves its property untouched when the column is null.
                        // GetOrdinal still throws if the column is missing from the result set
                        // altogether.
                        if (!reader.IsDBNull(reader.GetOrdinal("cle_tri"))) fournisseur.CleTri = reader.GetString("cle_tri");
                        if (!reader.IsDBNull(reader.GetOrdinal("courriel"))) fournisseur.Courriel = reader.GetString("courriel");
                        if (!reader.IsDBNull(reader.GetOrdinal("site_web"))) fournisseur.SiteWeb = reader.GetString("site_web");
                        // The enum casts do not check the number: a stored value with no matching
                        // member still becomes that enum value. type_fournisseur and langue are
                        // read with no null guard.
                        fournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)reader.GetInt16("type_fournisseur");
                        fournisseur.Langue = (Parametre.Langue)reader.GetInt16("langue");
                        // The column name comes from nameof, here "Actif", so renaming the
                        // property changes the column looked up. Convert.ToBoolean turns any
                        // nonzero value into true: 0 gives false, and 1 or 2 give true.
                        fournisseur.Actif = Convert.ToBoolean(reader.GetInt16(nameof(fournisseur.Actif)));
                        if (!reader.IsDBNull(reader.GetOrdinal("idtaxe_groupe"))) fournisseur.IdTaxeGroupe = reader.GetInt32("idtaxe_groupe");
                        if (!reader.IsDBNull(reader.GetOrdinal("idterme_paiement"))) fournisseur.IdTermePaiement = reader.GetInt32("idterme_paiement");
                        // IdPayable is read as Int16 without a guard, and its column name is also
                        // taken from the property name.
                        fournisseur.IdPayable = reader.GetInt16(nameof(fournisseur.IdPayable));
                        if (!reader.IsDBNull(reader.GetOrdinal("idmode_paiement"))) fournisseur.IdModePaiement = reader.GetInt32("idmode_paiement");
                        if (!reader.IsDBNull(reader.GetOrdinal("idcompte_achat"))) fournisseur.IdCompteAchat = reader.GetInt32("idcompte_achat");
                        if (!reader.IsDBNull(reader.GetOrdinal("idpayer_a"))) fournisseur.IdPayeA = reader.GetInt32("idpayer_a");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_tps"))) fournisseur.NumeroTPS = reader.GetString("numero_tps");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_tvq"))) fournisseur.NumeroTVQ = reader.GetString("numero_tvq");
                        if (!reader.IsDBNull(reader.GetOrdinal("limite_achat"))) fournisseur.LimiteAchat = reader.GetDecimal("limite_achat");
                        // desactiver_courriel_auto is required: a null throws. Otherwise 0 maps to
                        // false and any other number to true.
                        fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16("desactiver_courriel_auto"));
                        if (!reader.IsDBNull(reader.GetOrdinal("idtype_fournisseur_service"))) fournisseur.IdTypeFournisseurService = reader.GetInt32("idtype_fournisseur_service");
                        if (!reader.IsDBNull(reader.GetOrdinal("idmode_livraison"))) fournisseur.IdModeLivraison = reader.GetInt32("idmode_livraison");
                        // The same nameof string drives both the ordinal lookup and the read, so
                        // property and column names must stay equal.
                        if (!reader.IsDBNull(reader.GetOrdinal(nameof(fournisseur.IdVehicule)))) fournisseur.IdVehicule = reader.GetInt32(nameof(fournisseur.IdVehicule));
                        // type_identification is checked for null first and only then cast, with
                        // no range check, to TypeIdentification.
                        if (!reader.IsDBNull(reader.GetOrdinal("type_identification"))) fournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)reader.GetInt16("type_identification");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_identification"))) fournisseur.NumeroIdentification = reader.GetString("numero_identification");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_rbq"))) fournisseur.NumeroRBQ = reader.GetString("numero_rbq");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_ccq"))) fournisseur.NumeroCCQ = reader.GetString("numero_ccq");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_neq"))) fournisseur.NumeroNEQ = reader.GetString("numero_neq");
                        if (!reader.IsDBNull(reader.GetOrdinal(nameof(fournisseur.Escompte)))) fournisseur.Escompte = reader.GetDecimal(nameof(fournisseur.Escompte));
                        // The three _dd columns each have their own guard, so any mix of them may
                        // be set on one object.
                        if (!reader.IsDBNull(reader.GetOrdinal("institution_dd"))) fournisseur.InstitutionDD = reader.GetString("institution_dd");
                        if (!reader.IsDBNull(reader.GetOrdinal("succursale_dd"))) fournisseur.SuccursaleDD = reader.GetString("succursale_dd");
                        if (!reader.IsDBNull(reader.GetOrdinal("compte_dd"))) fournisseur.CompteDD = reader.GetString("compte_dd");
                        if (!reader.IsDBNull(reader.GetOrdinal("escompte_cout_import"))) fournisseur.EscompteCoutImport = reader.GetDecimal("escompte_cout_import");
                        if (!reader.IsDBNull(reader.GetOrdinal("marge_prix_import"))) fournisseur.MargePrixImport = reader.GetDecimal("marge_prix_import");
                        if (!reader.IsDBNull(reader.GetOrdinal("nom_affichage"))) fournisseur.NomAffichage = reader.GetString("nom_affichage");
                        if (!reader.IsDBNull(reader.GetOrdinal(nameof(fournisseur.Commentaire)))) fournisseur.Commentaire = reader.GetString(nameof(fournisseur.Commentaire));
                        // type_horaire and IdDevise have no guard. A null in either throws, and
                        // the whole call fails with the partial list discarded.
                        fournisseur.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16("type_horaire");
                        fournisseur.IdDevise = reader.GetInt32(nameof(fournisseur.IdDevise));

                        // The object is added only once every column of its row has been mapped.
                        lstFounisseur.Add(fournisseur);
                    }
                    // The connection is closed here only after the loop has read every row without
                    // an exception.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstFounisseur;
                }
            }

            /// <summary>
            /// Returns suppliers whose type_fournisseur equals the given type, optionally only
            /// active ones, with no order by, so the order is whatever the server gives. Unlike the
            /// first method it also maps couleur_horaire, and it uses Connexion's default pooling.
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur> GetLstFournisseurParType(RENSATIX.Comptabilite.Fournisseur.Type type, bool seulementActif, string? database = null, string? address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;
                    // The enum is cast to int and bound as an Int16 parameter, so only its number
                    // reaches the SQL. It must be added before ExecuteReader runs.
                    cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;
                    // The type filter always applies, and the active filter is appended with
                    // "and". Example: seulementActif true gives "select * from fournisseur_s where
                    // type_fournisseur = @type and actif = 1;".
                    cmd.CommandText = $"select * from fournisseur_s where type_fournisseur = @type{((seulementActif) ? " and actif = 1" : string.Empty)};";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.Fournisseur> lstFounisseur = new List<RENSATIX.Comptabilite.Fournisseur>();
                    // Rows arrive in server order, and the list keeps that order.
                    while (reader.Read())
                    {
                        RENSATIX.Comptabilite.Fournisseur fournisseur = new RENSATIX.Comptabilite.Fournisseur(reader.GetInt32("idfournisseur"), reader.GetString("nom"));
                        fournisseur.Nom = reader.GetString("nom");
                        fournisseur.Adresse = reader.GetString("adresse");
                        fournisseur.Ville = reader.GetString("ville");
                        fournisseur.IdPays = reader.GetInt32("idpays");
                        fournisseur.IdProvince = reader.GetInt32("idprovince");
                        fournisseur.CodePostal = reader.GetString("code_postal");
                        if (!reader.IsDBNull(reader.GetOrdinal("cle_tri"))) fournisseur.CleTri = reader.GetString("cle_tri");
                        if (!reader.IsDBNull(reader.GetOrdinal("courriel"))) fournisseur.Courriel = reader.GetString("courriel");
                        if (!reader.IsDBNull(reader.GetOrdinal("site_web"))) fournisseur.SiteWeb = reader.GetString("site_web");
                        // Because the SQL matched type_fournisseur to @type, this cast gives back
                        // the type argument on every returned object.
                        fournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)reader.GetInt16("type_fournisseur");
                        fournisseur.Langue = (Parametre.Langue)reader.GetInt16("langue");
                        // When seulementActif is true, only rows with actif = 1 come back, so
                        // Actif is true on every object.
                        fournisseur.Actif = Convert.ToBoolean(reader.GetInt16(nameof(fournisseur.Actif)));
                        if (!reader.IsDBNull(reader.GetOrdinal("idtaxe_groupe"))) fournisseur.IdTaxeGroupe = reader.GetInt32("idtaxe_groupe");
                        if (!reader.IsDBNull(reader.GetOrdinal("idterme_paiement"))) fournisseur.IdTermePaiement = reader.GetInt32("idterme_paiement");
                        fournisseur.IdPayable = reader.GetInt16(nameof(fournisseur.IdPayable));
                        if (!reader.IsDBNull(reader.GetOrdinal("idmode_paiement"))) fournisseur.IdModePaiement = reader.GetInt32("idmode_paiement");
                        if (!reader.IsDBNull(reader.GetOrdinal("idcompte_achat"))) fournisseur.IdCompteAchat = reader.GetInt32("idcompte_achat");
                        if (!reader.IsDBNull(reader.GetOrdinal("idpayer_a"))) fournisseur.IdPayeA = reader.GetInt32("idpayer_a");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_tps"))) fournisseur.NumeroTPS = reader.GetString("numero_tps");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_tvq"))) fournisseur.NumeroTVQ = reader.GetString("numero_tvq");
                        if (!reader.IsDBNull(reader.GetOrdinal("limite_achat"))) fournisseur.LimiteAchat = reader.GetDecimal("limite_achat");
                        fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16("desactiver_courriel_auto"));
                        if (!reader.IsDBNull(reader.GetOrdinal("idtype_fournisseur_service"))) fournisseur.IdTypeFournisseurService = reader.GetInt32("idtype_fournisseur_service");
                        if (!reader.IsDBNull(reader.GetOrdinal("idmode_livraison"))) fournisseur.IdModeLivraison = reader.GetInt32("idmode_livraison");
                        if (!reader.IsDBNull(reader.GetOrdinal(nameof(fournisseur.IdVehicule)))) fournisseur.IdVehicule = reader.GetInt32(nameof(fournisseur.IdVehicule));
                        if (!reader.IsDBNull(reader.GetOrdinal("type_identification"))) fournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)reader.GetInt16("type_identification");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_identification"))) fournisseur.NumeroIdentification = reader.GetString("numero_identification");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_rbq"))) fournisseur.NumeroRBQ = reader.GetString("numero_rbq");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_ccq"))) fournisseur.NumeroCCQ = reader.GetString("numero_ccq");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_neq"))) fournisseur.NumeroNEQ = reader.GetString("numero_neq");
                        if (!reader.IsDBNull(reader.GetOrdinal(nameof(fournisseur.Escompte)))) fournisseur.Escompte = reader.GetDecimal(nameof(fournisseur.Escompte));
                        if (!reader.IsDBNull(reader.GetOrdinal("institution_dd"))) fournisseur.InstitutionDD = reader.GetString("institution_dd");
                        if (!reader.IsDBNull(reader.GetOrdinal("succursale_dd"))) fournisseur.SuccursaleDD = reader.GetString("succursale_dd");
                        if (!reader.IsDBNull(reader.GetOrdinal("compte_dd"))) fournisseur.CompteDD = reader.GetString("compte_dd");
                        if (!reader.IsDBNull(reader.GetOrdinal("escompte_cout_import"))) fournisseur.EscompteCoutImport = reader.GetDecimal("escompte_cout_import");
                        if (!reader.IsDBNull(reader.GetOrdinal("marge_prix_import"))) fournisseur.MargePrixImport = reader.GetDecimal("marge_prix_import");
                        if (!reader.IsDBNull(reader.GetOrdinal("nom_affichage"))) fournisseur.NomAffichage = reader.GetString("nom_affichage");
                        if (!reader.IsDBNull(reader.GetOrdinal(nameof(fournisseur.Commentaire)))) fournisseur.Commentaire = reader.GetString(nameof(fournisseur.Commentaire));
                        fournisseur.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16("type_horaire");
                        fournisseur.IdDevise = reader.GetInt32(nameof(fournisseur.IdDevise));
                        // couleur_horaire is guarded like the other optional columns. This mapping
                        // is absent from GetLstFournisseurSansNomAffichage.
                        if (!reader.IsDBNull(reader.GetOrdinal("couleur_horaire"))) fournisseur.CouleurHoraire = reader.GetString("couleur_horaire");

                        lstFounisseur.Add(fournisseur);
                    }
                    cmd.Connection.Close();
                    // This removes @type from the command once the connection is closed. Like the
                    // close, it is skipped if a row fails to map.
                    cmd.Parameters.Clear();

                    return lstFounisseur;
                }
            }

            /// <summary>
            /// Returns suppliers of type fournisseurService or employe, each paired with any usager
            /// whose idfournisseurservice points at it. A pairing is kept when no usager is linked,
            /// or when the linked usager's type_employe is one of the three numbers bound below.
            /// With seulementActif, both the supplier and any linked usager must be active.
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur> GetLstFournisseurServciceEtEmploye(bool seulementActif, string? database = null, string? address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = connexion.MySqlCommande;

                    // These two enum members are bound directly as Int16 values, while
                    // GetLstFournisseurParType casts its type to int first.
                    cmd.Parameters.Add("@typeFS", MySqlConnector.MySqlDbType.Int16).Value = Comptabilite.Fournisseur.Type.fournisseurService;
                    cmd.Parameters.Add("@typeEmp", MySqlConnector.MySqlDbType.Int16).Value = Comptabilite.Fournisseur.Type.employe;
                    // The three fixed numbers bound as @livreur, @installateurext and
                    // @installateurint are only compared with u.type_employe in the query.
                    cmd.Parameters.Add("@livreur", MySqlConnector.MySqlDbType.Int16).Value = 3;
                    cmd.Parameters.Add("@installateurext", MySqlConnector.MySqlDbType.Int16).Value = 5;
                    cmd.Parameters.Add("@installateurint", MySqlConnector.MySqlDbType.Int16).Value = 4;
                    // The where clause runs on the joined rows. A supplier with no usager gets a
                    // null u.id and passes. A pairing with a usager of another type_employe is
                    // dropped, and two accepted usagers yield two rows for one supplier. Only f.*
                    // is selected, so the mapping sees the same columns as the other methods.
                    // seulementActif true appends " and f.actif = 1 and (u.id is null or u.actif =
                    // 1)". There is no order by.
                    cmd.CommandText = $"select f.* from fournisseur_s as f left join usager as u on u.idfournisseurservice = f.idfournisseur where (u.id is null or u.type_employe = @livreur or u.type_employe = @installateurext or u.type_employe = @installateurint) and (f.type_fournisseur = @typeFS or f.type_fournisseur = @typeEmp){((seulementActif) ? " and f.actif = 1 and (u.id is null or u.actif = 1)" : string.Empty)}";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.Fournisseur> lstFounisseur = new List<RENSATIX.Comptabilite.Fournisseur>();
                    // One object is built per joined row, not per distinct supplier.
                    while (reader.Read())
                    {
                        RENSATIX.Comptabilite.Fournisseur fournisseur = new RENSATIX.Comptabilite.Fournisseur(reader.GetInt32("idfournisseur"), reader.GetString("nom"));
                        fournisseur.Nom = reader.GetString("nom");
                        fournisseur.Adresse = reader.GetString("adresse");
                        fournisseur.Ville = reader.GetString("ville");
                        fournisseur.IdPays = reader.GetInt32("idpays");
                        fournisseur.IdProvince = reader.GetInt32("idprovince");
                        fournisseur.CodePostal = reader.GetString("code_postal");
                        if (!reader.IsDBNull(reader.GetOrdinal("cle_tri"))) fournisseur.CleTri = reader.GetString("cle_tri");
                        if (!reader.IsDBNull(reader.GetOrdinal("courriel"))) fournisseur.Courriel = reader.GetString("courriel");
                        if (!reader.IsDBNull(reader.GetOrdinal("site_web"))) fournisseur.SiteWeb = reader.GetString("site_web");
                        // The where clause limits TypeFournisseur here to the two bound types.
                        fournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)reader.GetInt16("type_fournisseur");
                        fournisseur.Langue = (Parametre.Langue)reader.GetInt16("langue");
                        fournisseur.Actif = Convert.ToBoolean(reader.GetInt16(nameof(fournisseur.Actif)));
                        if (!reader.IsDBNull(reader.GetOrdinal("idtaxe_groupe"))) fournisseur.IdTaxeGroupe = reader.GetInt32("idtaxe_groupe");
                        if (!reader.IsDBNull(reader.GetOrdinal("idterme_paiement"))) fournisseur.IdTermePaiement = reader.GetInt32("idterme_paiement");
                        fournisseur.IdPayable = reader.GetInt16(nameof(fournisseur.IdPayable));
                        if (!reader.IsDBNull(reader.GetOrdinal("idmode_paiement"))) fournisseur.IdModePaiement = reader.GetInt32("idmode_paiement");
                        if (!reader.IsDBNull(reader.GetOrdinal("idcompte_achat"))) fournisseur.IdCompteAchat = reader.GetInt32("idcompte_achat");
                        if (!reader.IsDBNull(reader.GetOrdinal("idpayer_a"))) fournisseur.IdPayeA = reader.GetInt32("idpayer_a");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_tps"))) fournisseur.NumeroTPS = reader.GetString("numero_tps");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_tvq"))) fournisseur.NumeroTVQ = reader.GetString("numero_tvq");
                        if (!reader.IsDBNull(reader.GetOrdinal("limite_achat"))) fournisseur.LimiteAchat = reader.GetDecimal("limite_achat");
                        fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16("desactiver_courriel_auto"));
                        if (!reader.IsDBNull(reader.GetOrdinal("idtype_fournisseur_service"))) fournisseur.IdTypeFournisseurService = reader.GetInt32("idtype_fournisseur_service");
                        if (!reader.IsDBNull(reader.GetOrdinal("idmode_livraison"))) fournisseur.IdModeLivraison = reader.GetInt32("idmode_livraison");
                        if (!reader.IsDBNull(reader.GetOrdinal(nameof(fournisseur.IdVehicule)))) fournisseur.IdVehicule = reader.GetInt32(nameof(fournisseur.IdVehicule));
                        if (!reader.IsDBNull(reader.GetOrdinal("type_identification"))) fournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)reader.GetInt16("type_identification");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_identification"))) fournisseur.NumeroIdentification = reader.GetString("numero_identification");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_rbq"))) fournisseur.NumeroRBQ = reader.GetString("numero_rbq");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_ccq"))) fournisseur.NumeroCCQ = reader.GetString("numero_ccq");
                        if (!reader.IsDBNull(reader.GetOrdinal("numero_neq"))) fournisseur.NumeroNEQ = reader.GetString("numero_neq");
                        if (!reader.IsDBNull(reader.GetOrdinal(nameof(fournisseur.Escompte)))) fournisseur.Escompte = reader.GetDecimal(nameof(fournisseur.Escompte));
                        if (!reader.IsDBNull(reader.GetOrdinal("institution_dd"))) fournisseur.InstitutionDD = reader.GetString("institution_dd");
                        if (!reader.IsDBNull(reader.GetOrdinal("succursale_dd"))) fournisseur.SuccursaleDD = reader.GetString("succursale_dd");
                        if (!reader.IsDBNull(reader.GetOrdinal("compte_dd"))) fournisseur.CompteDD = reader.GetString("compte_dd");
                        if (!reader.IsDBNull(reader.GetOrdinal("escompte_cout_import"))) fournisseur.EscompteCoutImport = reader.GetDecimal("escompte_cout_import");
                        if (!reader.IsDBNull(reader.GetOrdinal("marge_prix_import"))) fournisseur.MargePrixImport = reader.GetDecimal("marge_prix_import");
                        if (!reader.IsDBNull(reader.GetOrdinal("nom_affichage"))) fournisseur.NomAffichage = reader.GetString("nom_affichage");
                        if (!reader.IsDBNull(reader.GetOrdinal(nameof(fournisseur.Commentaire)))) fournisseur.Commentaire = reader.GetString(nameof(fournisseur.Commentaire));
                        fournisseur.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16("type_horaire");
                        fournisseur.IdDevise = reader.GetInt32(nameof(fournisseur.IdDevise));
                        // couleur_horaire is mapped here as in GetLstFournisseurParType.
                        if (!reader.IsDBNull(reader.GetOrdinal("couleur_horaire"))) fournisseur.CouleurHoraire = reader.GetString("couleur_horaire");

                        // Rows repeated by the join are added as separate objects with the same
                        // IdFournisseur, and nothing here merges them.
                        lstFounisseur.Add(fournisseur);
                    }
                    cmd.Connection.Close();
                    // This clears the five parameters bound above, after the connection is closed
                    // and only if every row mapped.
                    cmd.Parameters.Clear();

                    // The list may hold repeated suppliers, and it is empty, never null, when no
                    // row matched.
                    return lstFounisseur;
                }
            }
        }
        #endregion 
    }
}
