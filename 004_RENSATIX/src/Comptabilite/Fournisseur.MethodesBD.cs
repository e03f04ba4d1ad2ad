/*
 * Saves a supplier and its phone numbers to a MySQL database and answers questions about it: its
 * availability on a date, whether other tables refer to it, its main phone and sales contact, and
 * display labels for its codes. Most database methods follow one pattern. They open a new
 * Connexion, fill a parameterized MySqlCommand from the object's properties, run one statement or
 * batch, close the connection and clear the parameters. Write methods first turn blank strings and
 * non-positive optional ids or amounts into null so the columns hold NULL. GetContactAuxVentes2
 * instead runs on a command the caller supplies. The static helpers choose French or English text
 * through RENSATIX.Langue.IsAnglais().
 */
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Comptabilite
{
    public partial class Fournisseur
    {
        #region Enum

        public partial class Telephone
        {
            /// <summary>
            /// Primary key of the phone row; Insert overwrites it with the key the database
            /// generates, so the value given to the constructor is not stored.
            /// </summary>
            public int IdTelephone { get; set; }
            public int IdFournisseur { get; set; }
            public string Numero { get; set; }
            public string Poste { get; set; }
            public TypeTelephone TypeTelephone { get; set; }

            public Telephone(int idTel, int idFourn, string num, string poste, TypeTelephone typeTel)
            {
                IdTelephone = idTel;
                IdFournisseur = idFourn;
                Numero = num;
                Poste = poste;
                TypeTelephone = typeTel;
            }

            #region BD
            /// <summary>
            /// Adds this phone as a new row in fournisseur_s_telephone for IdFournisseur, then
            /// copies the generated key into IdTelephone.
            /// </summary>
            public void Insert()
            {
                // A blank extension is stored as NULL rather than as an empty or whitespace
                // string.
                if (string.IsNullOrWhiteSpace(Poste))
                    Poste = null;

                using (Connexion access = new Connexion(true))
                {
                    MySqlCommand command = access.MySqlCommande;
                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    command.Parameters.Add("@num", MySqlDbType.VarChar).Value = Numero;
                    command.Parameters.Add("@poste", MySqlDbType.VarChar).Value = Poste;
                    // The enum is written as its integer value.
                    command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;
                    // The insert lists no column names, so the values must follow the table's
                    // column order: key, supplier id, number, extension, type. The key is given as
                    // null and the generated value is read back below.
                    command.CommandText = "insert into fournisseur_s_telephone values(null, @idFourn, @num, @poste, @type);";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                    // LastInsertedId is a long on the command after the insert runs; Convert
                    // narrows it to int for IdTelephone.
                    IdTelephone = Convert.ToInt32(command.LastInsertedId);
                }
            }
            #endregion
        }
        #endregion
        #region BD

        /// <summary>
        /// Rewrites every editable column of the fournisseur_s row whose idfournisseur equals
        /// IdFournisseur. The numero column is not touched here; UpdateNumero changes it. If no row
        /// matches, nothing changes and no error is raised.
        /// </summary>
        public void Update()
        {
            // Blank optional text becomes null so the column stores NULL. These assignments change
            // the object's own properties as well as what is saved.
            if (string.IsNullOrWhiteSpace(CleTri)) CleTri = null;
            if (string.IsNullOrWhiteSpace(Courriel)) Courriel = null;
            if (string.IsNullOrWhiteSpace(SiteWeb)) SiteWeb = null;
            // An optional id of zero or less counts as "none". For example, IdTaxeGroupe = 0
            // becomes null and idtaxe_groupe is written as NULL.
            if (IdTaxeGroupe.HasValue && IdTaxeGroupe.Value <= 0) IdTaxeGroupe = null;
            if (IdTermePaiement.HasValue && IdTermePaiement.Value <= 0) IdTermePaiement = null;
            if (IdModePaiement.HasValue && IdModePaiement.Value <= 0) IdModePaiement = null;
            if (IdCompteAchat.HasValue && IdCompteAchat.Value <= 0) IdCompteAchat = null;
            if (IdPayeA.HasValue && IdPayeA.Value <= 0) IdPayeA = null;
            if (string.IsNullOrWhiteSpace(NumeroTPS)) NumeroTPS = null;
            if (string.IsNullOrWhiteSpace(NumeroTVQ)) NumeroTVQ = null;
            // A limit, discount or margin of zero or less is also stored as NULL, so the value 0
            // itself can never be saved in these columns.
            if (LimiteAchat.HasValue && LimiteAchat.Value <= 0) LimiteAchat = null;
            if (IdTypeFournisseurService.HasValue && IdTypeFournisseurService.Value <= 0) IdTypeFournisseurService = null;
            if (IdModeLivraison.HasValue && IdModeLivraison.Value <= 0) IdModeLivraison = null;
            if (IdVehicule.HasValue && IdVehicule.Value <= 0) IdVehicule = null;
            if (string.IsNullOrWhiteSpace(NumeroIdentification)) NumeroIdentification = null;
            if (string.IsNullOrWhiteSpace(NumeroRBQ)) NumeroRBQ = null;
            if (string.IsNullOrWhiteSpace(NumeroCCQ)) NumeroCCQ = null;
            if (string.IsNullOrWhiteSpace(NumeroNEQ)) NumeroNEQ = null;
            if (Escompte.HasValue && Escompte.Value <= 0) Escompte = null;
            if (string.IsNullOrWhiteSpace(InstitutionDD)) InstitutionDD = null;
            if (string.IsNullOrWhiteSpace(SuccursaleDD)) SuccursaleDD = null;
            if (string.IsNullOrWhiteSpace(CompteDD)) CompteDD = null;
            if (EscompteCoutImport.HasValue && EscompteCoutImport.Value <= 0) EscompteCoutImport = null;
            if (MargePrixImport.HasValue && MargePrixImport.Value <= 0) MargePrixImport = null;
            if (string.IsNullOrWhiteSpace(NomAffichage)) NomAffichage = null;
            if (string.IsNullOrWhiteSpace(Commentaire)) Commentaire = null;
            if (string.IsNullOrWhiteSpace(CouleurHoraire)) CouleurHoraire = null;

            // The nullable enum becomes a nullable int, so an unset identification type is written
            // as NULL.
            int? typeIdentificationFournisseur = null;
            if (TypeIdentificationFournisseur.HasValue)
                typeIdentificationFournisseur = (int)TypeIdentificationFournisseur;
            // The required text columns get an empty string instead of null, the reverse of the
            // optional columns above.
            if (Adresse == null) Adresse = string.Empty;
            if (Ville == null) Ville = string.Empty;
            if (CodePostal == null) CodePostal = string.Empty;
            if (Nom == null) Nom = string.Empty;
            using (Connexion access = new Connexion(true))
            {
                MySqlCommand command = access.MySqlCommande;
                command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                command.Parameters.Add("@nom", MySqlDbType.VarChar).Value = Nom;
                command.Parameters.Add("@adresse", MySqlDbType.VarChar).Value = Adresse;
                command.Parameters.Add("@ville", MySqlDbType.VarChar).Value = Ville;
                // IdPays, IdProvince, IdPayable and IdDevise are passed as they are, without the
                // zero-or-less check the other ids receive.
                command.Parameters.Add("@idpays", MySqlDbType.Int32).Value = IdPays;
                command.Parameters.Add("@idprovince", MySqlDbType.Int32).Value = IdProvince;
                command.Parameters.Add("@postal", MySqlDbType.VarChar).Value = CodePostal;
                command.Parameters.Add("@tri", MySqlDbType.VarChar).Value = CleTri;
                command.Parameters.Add("@courriel", MySqlDbType.VarChar).Value = Courriel;
                command.Parameters.Add("@siteWeb", MySqlDbType.VarChar).Value = SiteWeb;
                command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeFournisseur;
                command.Parameters.Add("@langue", MySqlDbType.Int16).Value = (int)this.Langue;
                // Booleans are stored as 0 or 1.
                command.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
                command.Parameters.Add("@idTxGroupe", MySqlDbType.Int32).Value = IdTaxeGroupe;
                command.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
                command.Parameters.Add("@idPayable", MySqlDbType.Int32).Value = IdPayable;
                command.Parameters.Add("@idModePmt", MySqlDbType.Int32).Value = IdModePaiement;
                command.Parameters.Add("@idCompteAchat", MySqlDbType.Int32).Value = IdCompteAchat;
                command.Parameters.Add("@idPayerA", MySqlDbType.Int32).Value = IdPayeA;
                command.Parameters.Add("@tps", MySqlDbType.VarChar).Value = NumeroTPS;
                command.Parameters.Add("@tvq", MySqlDbType.VarChar).Value = NumeroTVQ;
                command.Parameters.Add("@limite", MySqlDbType.Decimal).Value = LimiteAchat;
                command.Parameters.Add("@desactiverCourriel", MySqlDbType.Int16).Value = Convert.ToInt16(DesactiverCourrielAutomatique);
                command.Parameters.Add("@idTypeFS", MySqlDbType.Int32).Value = IdTypeFournisseurService;
                command.Parameters.Add("@idModeLiv", MySqlDbType.Int32).Value = IdModeLivraison;
                command.Parameters.Add("@idVehicule", MySqlDbType.Int32).Value = IdVehicule;
                command.Parameters.Add("@typeIdentification", MySqlDbType.Int16).Value = typeIdentificationFournisseur;
                command.Parameters.Add("@numeroIdentification", MySqlDbType.VarChar).Value = NumeroIdentification;
                command.Parameters.Add("@rbq", MySqlDbType.VarChar).Value = NumeroRBQ;
                command.Parameters.Add("@ccq", MySqlDbType.VarChar).Value = NumeroCCQ;
                command.Parameters.Add("@neq", MySqlDbType.VarChar).Value = NumeroNEQ;
                command.Parameters.Add("@escompte", MySqlDbType.Decimal).Value = Escompte;
                command.Parameters.Add("@institution", MySqlDbType.VarChar).Value = InstitutionDD;
                command.Parameters.Add("@succursale", MySqlDbType.VarChar).Value = SuccursaleDD;
                command.Parameters.Add("@compte", MySqlDbType.VarChar).Value = CompteDD;
                command.Parameters.Add("@escCoutImport", MySqlDbType.Decimal).Value = EscompteCoutImport;
                command.Parameters.Add("@margePrixImport", MySqlDbType.Decimal).Value = MargePrixImport;
                command.Parameters.Add("@nomAff", MySqlDbType.VarChar).Value = NomAffichage;
                command.Parameters.Add("@comment", MySqlDbType.VarChar).Value = Commentaire;
                command.Parameters.Add("@typeHoraire", MySqlDbType.Int16).Value = (int)TypeHoraire;
                command.Parameters.Add("@idDevise", MySqlDbType.Int32).Value = IdDevise;
                // The parameter size is fixed at 7 characters for the schedule colour.
                command.Parameters.Add("@couleur_horaire", MySqlDbType.VarChar, 7).Value = CouleurHoraire;
                // Each @name matches one parameter added above; renaming one on either side breaks
                // the statement.
                command.CommandText = "update fournisseur_s set nom = @nom, adresse = @adresse, ville = @ville, idpays = @idpays, idprovince = @idprovince, code_postal = @postal, cle_tri = @tri, courriel = @courriel, site_web = @siteWeb, type_fournisseur = @type, langue = @langue, actif = @actif, idtaxe_groupe = @idTxGroupe, idterme_paiement = @idTerme, idpayable = @idPayable, idmode_paiement = @idModePmt, idcompte_achat = @idCompteAchat, idpayer_a = @idPayerA, numero_tps = @tps, numero_tvq = @tvq, limite_achat = @limite,  desactiver_courriel_auto = @desactiverCourriel, idtype_fournisseur_service = @idTypeFS, idmode_livraison = @idModeLiv, idvehicule = @idVehicule, type_identification = @typeIdentification, numero_identification = @numeroIdentification, numero_rbq = @rbq, numero_ccq = @ccq, numero_neq = @neq, escompte = @escompte, institution_dd = @institution, succursale_dd = @succursale, compte_dd = @compte, escompte_cout_import = @escCoutImport, marge_prix_import = @margePrixImport, nom_affichage = @nomAff, commentaire = @comment, type_horaire = @typeHoraire, iddevise = @idDevise, couleur_horaire = @couleur_horaire where idfournisseur = @idFourn;";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }
        /// <summary>
        /// Writes only the email column. Unlike Update, the value is not normalized, so a blank
        /// string is stored as it is instead of NULL.
        /// </summary>
        public void UpdateCourriel()
        {
            using (Connexion access = new Connexion(true))
            {
                MySqlCommand command = access.MySqlCommande;
                command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                command.Parameters.Add("@courriel", MySqlDbType.VarChar).Value = Courriel;
                command.CommandText = "update fournisseur_s set courriel = @courriel where idfournisseur = @idFourn;";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }
        /// <summary>
        /// Updates only the payment, purchase-account, limit, direct-deposit, tax-group and
        /// payment-term columns of the supplier row.
        /// </summary>
        public void UpdateMigration()
        {
            // Only six fields are normalized here. IdTaxeGroupe and IdTermePaiement skip the
            // zero-or-less check, so a 0 in them is written as 0 rather than NULL.
            if (IdModePaiement.HasValue && IdModePaiement.Value <= 0) IdModePaiement = null;
            if (IdCompteAchat.HasValue && IdCompteAchat.Value <= 0) IdCompteAchat = null;
            if (LimiteAchat.HasValue && LimiteAchat.Value <= 0) LimiteAchat = null;
            if (string.IsNullOrWhiteSpace(InstitutionDD)) InstitutionDD = null;
            if (string.IsNullOrWhiteSpace(SuccursaleDD)) SuccursaleDD = null;
            if (string.IsNullOrWhiteSpace(CompteDD)) CompteDD = null;

            using (Connexion access = new Connexion(true))
            {
                MySqlCommand command = access.MySqlCommande;
                command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                command.Parameters.Add("@idPayable", MySqlDbType.Int32).Value = IdPayable;
                command.Parameters.Add("@idModePmt", MySqlDbType.Int32).Value = IdModePaiement;
                command.Parameters.Add("@idCompteAchat", MySqlDbType.Int32).Value = IdCompteAchat;
                command.Parameters.Add("@limite", MySqlDbType.Decimal).Value = LimiteAchat;
                command.Parameters.Add("@institution", MySqlDbType.VarChar).Value = InstitutionDD;
                command.Parameters.Add("@succursale", MySqlDbType.VarChar).Value = SuccursaleDD;
                command.Parameters.Add("@compte", MySqlDbType.VarChar).Value = CompteDD;
                command.Parameters.Add("@idTxGr", MySqlDbType.Int32).Value = IdTaxeGroupe;
                command.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
                command.CommandText = "update fournisseur_s set idpayable = @idPayable, idmode_paiement = @idModePmt, idcompte_achat = @idCompteAchat, limite_achat = @limite, institution_dd = @institution, succursale_dd = @succursale, compte_dd = @compte, idtaxe_groupe = @idTxGr, idterme_paiement = @idTerme where idfournisseur = @idFourn;";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }
        /// <summary>
        /// Writes the supplier number from the num argument; the Numero property of this object is
        /// not changed.
        /// </summary>
        public void UpdateNumero(string num)
        {
            using (Connexion access = new Connexion(true))
            {
                MySqlCommand command = access.MySqlCommande;
                command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                command.Parameters.Add("@num", MySqlDbType.VarChar).Value = num;
                command.CommandText = "update fournisseur_s set numero = @num where idfournisseur = @idFourn;";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }
        /// <summary>
        /// Removes the supplier row together with rows that refer to it in nine other tables:
        /// contacts, exemptions, notes, phones, availability, imported products, profit margin
        /// categories, and agreement details and headers.
        /// </summary>
        public void Delete()
        {

            using (Connexion access = new Connexion(true))
            {
                MySqlCommand command = access.MySqlCommande;
                command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                // All ten deletes go in one batch sharing @idFourn. The disponibilite table is
                // matched on idfournisseurservice, and agreement details are deleted before their
                // agreement headers.
                command.CommandText = "delete from fournisseur_s where idfournisseur = @idFourn; delete from fournisseur_s_contact where idfournisseur = @idFourn; delete from fournisseur_s_exemption where idfournisseur = @idFourn; delete from fournisseur_s_note where idfournisseur = @idFourn; delete from fournisseur_s_telephone where idfournisseur = @idFourn; delete from disponibilite where idfournisseurservice = @idFourn; delete FROM import_produit where idfournisseur = @idFourn;delete from categories_marge_profit where idfournisseur = @idFourn; delete from entente_fournisseur_detail where idfournisseur = @idFourn;delete from entente_fournisseur where idfournisseur = @idFourn;";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Retourne un tableau contenant les informations de la disponibilite du fournisseur/transporteur à une date demandée.
        /// </summary>
        /// <param name="dateDemandee">Date demandée.</param>
        /// <returns>Element 1: Code du resultat (0 = Aucun occupation et aucune disponibitliée, 1 = Aucune disponibilité, est occupé, 2 = Est disponible et pas occupé,  int: donnée boolean sur deux bits)
        ///     Element 2: Chaine contenant les type occupation ex:"0|1|2" Cueillette, Installation, Livraison
        /// </returns>
        public object[] GetDisponibilite(DateTime dateDemandee)
        {
            using (Connexion access = new Connexion(true))
            {
                MySqlCommand command = access.MySqlCommande;
                command.Parameters.Add("@date", MySqlDbType.DateTime).Value = dateDemandee;
                command.Parameters.Add("@idFs", MySqlDbType.Int32).Value = IdFournisseur;
                // The query has no FROM, so it always returns exactly one row. The first column
                // adds 1 if the supplier is linked through installationoccurence_fs to an
                // occurrence on that day, and 2 if a disponibilite range covers the day. A
                // supplier both busy and available that day therefore gives 3. The second column
                // joins with '|' the assignment types of occurrences whose idfournservice is the
                // supplier on that day, and coalesce turns no match into ''.
                command.CommandText = "select (select if (count(ins.id) > 0, 1, 0) from installationoccurence as ins join installationoccurence_fs occFs on occFs.idoccurence = ins.id and occFs.idfournisseur = @idFs where date(ins.Date) = date(@date)) + (select if (count(dis.Id) > 0, 2, 0) from disponibilite as dis where dis.IdFournisseurService = @idFs and date(@date) >= date(dis.datedebut) and date(@date) <= date(dis.datefin)), coalesce((select group_concat(ins.type separator '|') from installationoccurence as occ join installationassignation as ins on ins.id = occ.idassignation where occ.idfournservice = @idFs and date(occ.Date) = date(@date)), '');";
                command.Connection.Open();

                MySqlDataReader reader = command.ExecuteReader();

                // Default result used when the reader yields no row: code 0 and no types.
                object[] retour = new object[] { 0, string.Empty };
                if (reader.Read())
                {
                    // Element 0 holds the summed code and element 1 the '|' list, which
                    // GetypeOccupeToString can turn into labels.
                    retour[0] = reader.GetInt32(0);
                    retour[1] = reader.GetString(1);
                }
                command.Connection.Close();
                command.Parameters.Clear();

                return retour;
            }
        }

        /// <summary>
        /// Returns true when any of fourteen tables refers to the supplier. Most tables match on
        /// IdFournisseur, but appelservice.fournisseur, commande and stock match on the Numero
        /// text, so a row referring only to the number still counts.
        /// </summary>
        public bool EstUtilise()
        {
            using (Connexion access = new Connexion(true))
            {
                MySqlCommand command = access.MySqlCommande;
                command.Parameters.Add("@id", MySqlDbType.Int32).Value = IdFournisseur;
                command.Parameters.Add("@num", MySqlDbType.VarChar).Value = Numero;
                // The final limit 1 applies to the whole union, so at most one row is fetched
                // whichever table holds it.
                command.CommandText = "select id from appelservice where FournisseurService = @id or fournisseur = @num union all select id from commande where fournisseur = @num union all select idcommande_poseur from commande_poseur where idfournisseurservice = @id union all select idfacture from fournisseur_s_facture where idfournisseur = @id or idpaye_a = @id union all select idfournisseur_paiement from fournisseur_s_paiement where idfournisseur = @id union all select id from installationoccurence where idfournservice = @id union all select idlivraisons from livraisons where idfourn_service = @id union all select idroutage from routage where idfournisseur_service = @id union all select idmesure from mesure where idfournisseurservice = @id union all select id from stock where fournisseur = @num union all select idreparations from reparations where idfournisseurservice = @id union all select idrequisitions from requisitions where idfournisseur = @id union all select idtransactions_detail from transactions_detail where idfournisseur = @id union all select idtransfert from transfert where idfournisseurservice = @id limit 1;";

                command.Connection.Open();

                MySqlDataReader reader = command.ExecuteReader();

                // Only whether a row exists matters; no row is read.
                bool retour = reader.HasRows;

                command.Connection.Close();
                command.Parameters.Clear();

                return retour;
            }
        }

        /// <summary>
        /// Retourne le numéro de téléphone principal.
        /// </summary>
        /// <returns></returns>
        public string GetTelephonePrincipal()
        {
            // Loads this supplier's phones through the shared Singleton database accessor, then
            // uses the static overload to pick one.
            var telephones = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstTelephonesParFournisseur(IdFournisseur);
            return GetTelephonePrincipal(telephones);
        }
        /// <summary>
        /// Returns the number of the first phone whose type is TypeTelephone.telephone, in the
        /// order the sequence yields them.
        /// </summary>
        public static string GetTelephonePrincipal(IEnumerable<Telephone> telephones)
        {
            // A null list, no matching phone or a null number all give an empty string.
            return telephones?.FirstOrDefault(t => t.TypeTelephone == TypeTelephone.telephone)?.Numero ?? string.Empty;
        }

        /// <summary>
        /// Returns the name of a contact of type ventes for this supplier, or an empty string when
        /// there is none. The query has no ORDER BY, so with several sales contacts the name
        /// returned is whichever row comes first.
        /// </summary>
        public string GetContactAuxVentes()
        {
            using (Connexion access = new Connexion(true))
            {
                MySqlCommand command = access.MySqlCommande;
                command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                command.Parameters.Add("@departement", MySqlDbType.Int16).Value = TypeContact.ventes;
                command.CommandText = "select nom from fournisseur_s_contact where idfournisseur = @idFourn and type = @departement;";

                command.Connection.Open();

                MySqlDataReader reader = command.ExecuteReader();
                string resultat = string.Empty;
                if (reader.Read())
                    resultat = reader.GetString(0);
                command.Connection.Close();
                command.Parameters.Clear();
                return resultat;
            }
        }
        /// <summary>
        /// Same lookup as GetContactAuxVentes, but it runs on the caller's command and does not
        /// open or close its connection, so that connection must already be open. It replaces the
        /// command's text and leaves it with no parameters.
        /// </summary>
        public string GetContactAuxVentes2(MySqlCommand commande)
        {
            commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
            commande.Parameters.Add("@departement", MySqlDbType.Int16).Value = TypeContact.ventes;
            commande.CommandText = "select nom from fournisseur_s_contact where idfournisseur = @idFourn and type = @departement;";

            MySqlDataReader reader = commande.ExecuteReader();
            string resultat = string.Empty;
            if (reader.Read())
                resultat = reader.GetString(0);
            // The reader is disposed here because the caller's connection stays open and can run
            // only one reader at a time.
            reader.Dispose();
            // Clearing the parameters lets the caller reuse the same command for its next
            // statement.
            commande.Parameters.Clear();
            return resultat;
        }
        #endregion
        #region Fct Static

        /// <summary>
        /// Maps a supplier type to its label in the current language. A value matching no case
        /// gives an empty string. The service type reads "Service" in both languages.
        /// </summary>
        public static string TypeFournisseurToString(Type type)
        {
            switch (type)
            {
                case Type.achat:
                    return RENSATIX.Langue.IsAnglais() ? "Purchase" : "Achat";
                case Type.fournisseurService:
                    return RENSATIX.Langue.IsAnglais() ? "Service" : "Service";
                case Type.divers:
                    return RENSATIX.Langue.IsAnglais() ? "Miscellaneous" : "Divers";
                case Type.employe:
                    return RENSATIX.Langue.IsAnglais() ? "Employee" : "Employé";
                case Type.transporteur:
                    return RENSATIX.Langue.IsAnglais() ? "Carrier" : "Transporteur";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Turns a '|' separated list of assignment type codes, like the second element of
        /// GetDisponibilite's result, into labels joined by ", ". Empty pieces and repeated codes
        /// are skipped. For "1|1|", the first "1" gets a label, while the repeated "1" and the
        /// trailing empty piece are dropped, giving a single label. An empty input gives an empty
        /// string.
        /// </summary>
        public static string GetypeOccupeToString(string typeoccupe)
        {
            // The argument must not be null, since Split is called on it directly.
            string[] tab = typeoccupe.Split('|');
            string retour = string.Empty;
            bool premier = true;
            List<string> verif = new List<string>();
            foreach (string t in tab)
            {
                if (string.IsNullOrWhiteSpace(t))
                {
                    continue;
                }
                else if (verif.Contains(t))
                {
                    continue;
                }

                // The separator is added before every label except the first.
                if (!premier) retour += ", ";
                else premier = false;

                // Each piece must be a whole number; Convert.ToInt32 throws a FormatException on
                // any other text.
                InstallationAssignation.Type type = (InstallationAssignation.Type)Convert.ToInt32(t);
                switch (type)
                {
                    case InstallationAssignation.Type.cueillette:
                        if (RENSATIX.Langue.IsAnglais()) retour += "Pick up";
                        else retour += "Cueillette";
                        break;
                    case InstallationAssignation.Type.installation:
                        retour += "Installation";
                        break;
                    case InstallationAssignation.Type.livraison:
                        if (RENSATIX.Langue.IsAnglais()) retour += "Delivery";
                        else retour += "Livraison";
                        break;
                    case InstallationAssignation.Type.rendezvous:
                        retour += "Rendez-vous";
                        break;
                }
                // The code is recorded only after its label is added, so a later repeat of it is
                // skipped.
                verif.Add(t);
            }
            return retour;
        }
        #endregion
    }
}
