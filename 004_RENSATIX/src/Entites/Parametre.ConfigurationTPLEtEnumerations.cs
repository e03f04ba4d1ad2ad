/*
 * Writes point-of-sale settings to the parametre_pos table and reads, inserts or updates the
 * single row of parametre_configuration_tpl whose idparametre is 1. Each of these database methods
 * takes a MySqlCommand, binds named parameters, sets one SQL statement, runs it and then clears
 * the parameters. Pos.Update, Insert, Update and the first ConfigurationTPL constructor open their
 * own Connexion and close it around that one statement. The second constructor instead runs on a
 * command the caller already holds. The rest declares the enums used for Parametre's settings,
 * plus an extension that tells whether an accounting mode involves Acomba.
 */
using MySqlConnector;
using System;
namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        public partial class Pos
        {
            #region Methodes
            /// <summary>
            /// Nested in Pos, with a single member, lottracking, whose underlying value is 0.
            /// </summary>
            public enum GestionStock
            {
                lottracking,
            }
            #endregion
            /// <summary>
            /// Saves the current Pos settings over the parametre_pos row whose idparametre equals
            /// IdParametre, and hands database and address to Connexion unchanged. Values are
            /// normalised first, so empty inputs reach the database as null rather than as empty
            /// blobs, blank text or a zero id.
            /// </summary>
            public void Update(String database = null, String address = null)
            {
                // An image array of length 0 counts as no image, and the products image below
                // follows the same rule.
                if (ImageInterfaceClient != null && ImageInterfaceClient.Length == 0) ImageInterfaceClient = null;
                // A default sale type of 0 becomes null, so 0 is never written as an id, while
                // null stays null.
                if (IdTypeVenteDefaut?.Equals(0) == true) IdTypeVenteDefaut = null;
                if (String.IsNullOrWhiteSpace(MimeType)) MimeType = null;
                if (ImageInterfaceClientProduits != null && ImageInterfaceClientProduits.Length == 0) ImageInterfaceClientProduits = null;
                if (String.IsNullOrWhiteSpace(MimeTypeProduits)) MimeTypeProduits = null;
                if (String.IsNullOrWhiteSpace(CUPBalanceCodeIdentification)) CUPBalanceCodeIdentification = null;
                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idParam", MySqlDbType.Int16).Value = IdParametre;
                    commande.Parameters.Add("@idclientdefaut", MySqlDbType.Int16).Value = IdClientDefaut;
                    commande.Parameters.Add("@localisationajustement", MySqlDbType.Int16).Value = LocalisationAjustement;
                    commande.Parameters.Add("@gestionstock", MySqlDbType.Int16).Value = StockGestion;
                    commande.Parameters.Add("@idprod_escompte", MySqlDbType.Int32).Value = IdProduitEscompte;
                    commande.Parameters.Add("@imgInterfaceClient", MySqlDbType.LongBlob).Value = ImageInterfaceClient;
                    commande.Parameters.Add("@mimetype", MySqlDbType.String).Value = MimeType;
                    commande.Parameters.Add("@imgInterfaceClientProduits", MySqlDbType.LongBlob).Value = ImageInterfaceClientProduits;
                    commande.Parameters.Add("@mimetypeproduits", MySqlDbType.String).Value = MimeTypeProduits;
                    commande.Parameters.Add("@controler_choix_localisation", MySqlDbType.Int16).Value = ControlerChoixLocalisation;
                    commande.Parameters.Add("@type_vente_defaut", MySqlDbType.Int32).Value = IdTypeVenteDefaut;
                    commande.Parameters.Add("@idprod_escompte_nontaxable", MySqlDbType.Int32).Value = IdProduitEscompteNonTaxable;
                    commande.Parameters.Add("@cup_bal_code_identification", MySqlDbType.String).Value = CUPBalanceCodeIdentification;
                    commande.Parameters.Add("@cup_bal_sku_pos_debut", MySqlDbType.Int32).Value = CUPBalanceCodeProduitPositionDebut;
                    commande.Parameters.Add("@cup_bal_sku_pos_fin", MySqlDbType.Int32).Value = CUPBalanceCodeProduitPositionFin;
                    commande.Parameters.Add("@cup_bal_prix_pos_debut", MySqlDbType.Int32).Value = CUPBalancePrixPositionDebut;
                    commande.Parameters.Add("@cup_bal_prix_pos_fin", MySqlDbType.Int32).Value = CUPBalancePrixPositionFin;
                    // The row is chosen by @idParam. If no row has that id, the update changes
                    // nothing and raises no error.
                    commande.CommandText = "update parametre_pos set idclient_defaut = @idclientdefaut, localisation_ajustement = @localisationajustement,gestion_stock = @gestionstock,idproduit_escompte = @idprod_escompte,image_interface_client = @imgInterfaceClient,mime_type = @mimetype,image_interface_client_produits = @imgInterfaceClientProduits, mime_type_produits = @mimetypeproduits,controler_choix_localisation = @controler_choix_localisation, id_type_vente_defaut = @type_vente_defaut, idproduit_escompte_non_taxable = @idprod_escompte_nontaxable where idparametre = @idParam;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    // Clearing removes the parameters from the command obtained from Connexion
                    // once the statement has run.
                    commande.Parameters.Clear();
                }
            }
        }
        /// <summary>
        /// Holds the one row of parametre_configuration_tpl with idparametre 1: the connection
        /// details in Url, Username and Password, and the ids of several products and a product
        /// set. Text properties are null when blank or absent, and id properties are null when
        /// their column is NULL.
        /// </summary>
        public class ConfigurationTPL
        {
            #region Proprietes
            public Int32 IdParametre { get; set; }
            public String Url { get; set; }
            public String Username { get; set; }
            public String Password { get; set; }
            public Int32? IdProduitAdministration { get; set; }
            public Int32? IdProduitContingence { get; set; }
            public Int32? IdProduitAssurance { get; set; }
            public Int32? IdProduitCaution { get; set; }
            public Int32? IdEnsembleProduit { get; set; }
            #endregion
            #region Constructeurs
            /// <summary>
            /// Loads the row with idparametre 1 through its own Connexion, passing database,
            /// address and pooling to it. If the row is missing, every property keeps its default:
            /// IdParametre is 0 and all the others are null.
            /// </summary>
            public ConfigurationTPL(String database = null, String address = null, Boolean pooling = true)
            {
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                    // The result of select * is read by position, so columns 0 to 8 must stay in
                    // the order id, url, username, password, then the five ids as assigned below.
                    // Reordering the columns, or adding one before them, would shift every value
                    // or make a Get call throw.
                    commande.CommandText = " select * from parametre_configuration_tpl where idparametre = @idParam; ";

                    commande.Connection.Open();
                    MySqlDataReader r = commande.ExecuteReader();
                    if (r.Read())
                    {
                        IdParametre = r.GetInt32(0);
                        // A NULL column is skipped, which leaves the property null instead of
                        // throwing from GetString or GetInt32.
                        if (!r.IsDBNull(1)) Url = r.GetString(1);
                        if (!r.IsDBNull(2)) Username = r.GetString(2);
                        if (!r.IsDBNull(3)) Password = r.GetString(3);
                        if (!r.IsDBNull(4)) IdProduitAdministration = r.GetInt32(4);
                        if (!r.IsDBNull(5)) IdProduitContingence = r.GetInt32(5);
                        if (!r.IsDBNull(6)) IdProduitAssurance = r.GetInt32(6);
                        if (!r.IsDBNull(7)) IdProduitCaution = r.GetInt32(7);
                        if (!r.IsDBNull(8)) IdEnsembleProduit = r.GetInt32(8);
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Loads the same row through a command the caller supplies. The connection is not
            /// opened here, so it must already be open. CommandText is overwritten, and the
            /// parameters are cleared before returning.
            /// </summary>
            public ConfigurationTPL(MySqlCommand commande, String database = null, String address = null)
            {
                commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                commande.CommandText = " select * from parametre_configuration_tpl where idparametre = @idParam; ";

                MySqlDataReader r = commande.ExecuteReader();
                if (r.Read())
                {
                    IdParametre = r.GetInt32(0);
                    if (!r.IsDBNull(1)) Url = r.GetString(1);
                    if (!r.IsDBNull(2)) Username = r.GetString(2);
                    if (!r.IsDBNull(3)) Password = r.GetString(3);
                    if (!r.IsDBNull(4)) IdProduitAdministration = r.GetInt32(4);
                    if (!r.IsDBNull(5)) IdProduitContingence = r.GetInt32(5);
                    if (!r.IsDBNull(6)) IdProduitAssurance = r.GetInt32(6);
                    if (!r.IsDBNull(7)) IdProduitCaution = r.GetInt32(7);
                    if (!r.IsDBNull(8)) IdEnsembleProduit = r.GetInt32(8);
                }
                // The reader is disposed so the caller's connection can run another command,
                // because a MySQL connection allows only one open reader at a time.
                r.Dispose();
                commande.Parameters.Clear();
            }
            #endregion
            #region Methodes
            /// <summary>
            /// Writes this object as the row with idparametre 1. If a key on idparametre already
            /// holds 1, the on duplicate key update clause overwrites every column instead, so the
            /// call works whether or not the row exists.
            /// </summary>
            public void Insert()
            {
                // Blank text becomes null and is then sent as DBNull, so an empty string is stored
                // as SQL NULL. For example, a Username of "  " ends up NULL.
                if (String.IsNullOrWhiteSpace(Url)) Url = null;
                if (String.IsNullOrWhiteSpace(Username)) Username = null;
                if (String.IsNullOrWhiteSpace(Password)) Password = null;
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                    // The cast to object lets ?? combine a String or Int32? with DBNull.Value,
                    // since the two share no other common type.
                    commande.Parameters.Add("@url", MySqlDbType.String).Value = Url ?? (object)DBNull.Value;
                    commande.Parameters.Add("@username", MySqlDbType.String).Value = Username ?? (object)DBNull.Value;
                    commande.Parameters.Add("@password", MySqlDbType.String).Value = Password ?? (object)DBNull.Value;
                    commande.Parameters.Add("@idProduitAdmin", MySqlDbType.Int32).Value = IdProduitAdministration ?? (object)DBNull.Value;
                    commande.Parameters.Add("@idProduitContingence", MySqlDbType.Int32).Value = IdProduitContingence ?? (object)DBNull.Value;
                    commande.Parameters.Add("@idProduitAssurance", MySqlDbType.Int32).Value = IdProduitAssurance ?? (object)DBNull.Value;
                    commande.Parameters.Add("@idProduitCaution", MySqlDbType.Int32).Value = IdProduitCaution ?? (object)DBNull.Value;
                    commande.Parameters.Add("@idEnsembleProduit", MySqlDbType.Int32).Value = IdEnsembleProduit ?? (object)DBNull.Value;
                    // values(url) refers to the value the insert part would have written. A second
                    // call therefore replaces url with the new @url instead of keeping the old
                    // value, and the same holds for every listed column.
                    commande.CommandText = " insert into parametre_configuration_tpl (idparametre,url,username,password,idproduit_administration,idproduit_contingence,idproduit_assurance,idproduit_caution,idensemble_produit) values (@idParam,@url,@username,@password,@idProduitAdmin,@idProduitContingence,@idProduitAssurance,@idProduitCaution,@idEnsembleProduit) on duplicate key update url = values(url), username = values(username), password = values(password), idproduit_administration = values(idproduit_administration), idproduit_contingence = values(idproduit_contingence), idproduit_assurance = values(idproduit_assurance), idproduit_caution = values(idproduit_caution), idensemble_produit = values(idensemble_produit);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Sends the same values as Insert, but only changes an existing row with idparametre
            /// 1. If that row is absent, nothing is written, so Insert is the call to use when the
            /// row may be missing.
            /// </summary>
            public void Update()
            {
                if (String.IsNullOrWhiteSpace(Url)) Url = null;
                if (String.IsNullOrWhiteSpace(Username)) Username = null;
                if (String.IsNullOrWhiteSpace(Password)) Password = null;
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                    commande.Parameters.Add("@url", MySqlDbType.String).Value = Url ?? (object)DBNull.Value;
                    commande.Parameters.Add("@username", MySqlDbType.String).Value = Username ?? (object)DBNull.Value;
                    commande.Parameters.Add("@password", MySqlDbType.String).Value = Password ?? (object)DBNull.Value;
                    commande.Parameters.Add("@idProduitAdmin", MySqlDbType.Int32).Value = IdProduitAdministration ?? (object)DBNull.Value;
                    commande.Parameters.Add("@idProduitContingence", MySqlDbType.Int32).Value = IdProduitContingence ?? (object)DBNull.Value;
                    commande.Parameters.Add("@idProduitAssurance", MySqlDbType.Int32).Value = IdProduitAssurance ?? (object)DBNull.Value;
                    commande.Parameters.Add("@idProduitCaution", MySqlDbType.Int32).Value = IdProduitCaution ?? (object)DBNull.Value;
                    commande.Parameters.Add("@idEnsembleProduit", MySqlDbType.Int32).Value = IdEnsembleProduit ?? (object)DBNull.Value;
                    commande.CommandText = "update parametre_configuration_tpl set url = @url, username = @username, password = @password, idproduit_administration = @idProduitAdmin, idproduit_contingence = @idProduitContingence, idproduit_assurance = @idProduitAssurance, idproduit_caution = @idProduitCaution, idensemble_produit = @idEnsembleProduit where idparametre = @idParam; ";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            #endregion
        }
        #region Enumerations
        /// <summary>
        /// Values follow declaration order: inclureEnCommande is 0 and exclureEnCommande is 1. As a
        /// result, 0, the default of an unset field, means inclureEnCommande.
        /// </summary>
        public enum CalculQuantiteDisponible
        {
            inclureEnCommande,
            exclureEnCommande,
        }
        /// <summary>
        /// rensatix, acomba and rensatixEtacomba are 0, 1 and 2. Because aucune and non equal
        /// rensatix, neither ToString nor a switch can tell the three names apart. A switch that
        /// lists both rensatix and aucune as case labels does not compile.
        /// </summary>
        public enum GestionComptabilite
        {
            rensatix,
            acomba,
            rensatixEtacomba,
            // Sans Acomba : la comptabilité de RENSATIX seule, où toute étape Acomba est sautée
            // (aucune et non sont d'autres noms de rensatix).
            aucune = rensatix,
            non = rensatix,
        }
        /// <summary>
        /// prendreLeCoutMoyen is 0, so an unset field takes the average cost, while
        /// demanderAChaqueFois is 2.
        /// </summary>
        public enum GestionDuCout
        {
            prendreLeCoutMoyen,
            prendreLeDernierCoutPayer,
            demanderAChaqueFois
        }
        public enum ImpressionEtiquette
        {
            automatique,
            manuelle,
        }
        public enum ImpressionFournisseurBL
        {
            nePasImprimerFourn,
            imprimerAbbreviation,
            imprimerColonne
        }
        public enum Langue
        {
            francais,
            anglais
        }
        public enum Pays
        {
            canada,
            etatsUnis,
            chine
        }
        public enum PlatformeCourriel
        {
            outlook365,
            thunderbird,
            eMClient,
            usager,
            outlookIntegrer
        }
        /// <summary>
        /// Members are numbered 0 to 12 in declaration order, with quebec as 7. Inserting a member
        /// anywhere but the end changes the number of every member after it.
        /// </summary>
        public enum Province
        {
            alberta,
            colombieBritannique,
            ileDuPrinceEdouard,
            manitoba,
            nouveauBrunswick,
            nouvelleEcosse,
            ontario,
            quebec,
            saskatchewan,
            terreNeuveEtLabrador,
            nunavut,
            territoiresDuNordOuest,
            yukon,
        }
        /// <summary>
        /// The enum is backed by byte, and each member's value is its number of minutes, so
        /// (byte)ShiftRoundInterval.Minutes15 gives 15 directly. No member is 0, so
        /// default(ShiftRoundInterval) is not a named interval.
        /// </summary>
        public enum ShiftRoundInterval : byte
        {
            Minutes5 = 5,
            Minutes10 = 10,
            Minutes15 = 15,
            Minutes30 = 30,
            Minutes60 = 60
        }
        /// <summary>
        /// Nearest is 0 and is therefore the default; None is 3, not 0.
        /// </summary>
        public enum ShiftRoundMethod
        {
            Nearest,
            Floor,
            Ceiling,
            None
        }
        /// <summary>
        /// aucun is 0 and is therefore the default, and commandeEnLigne is 16. The identifier
        /// représentant keeps its accent, which C# identifiers allow.
        /// </summary>
        public enum TypeContact
        {
            aucun,
            ventes,
            comptabilite,
            marketing,
            achats,
            proprietaire,
            depotDirect,
            retourMarchandise,
            représentant,
            chargeProjet,
            coordonnateurProjet,
            contremaitreProjet,
            itexterne,
            confirmationCommande,
            expedition,
            controleur,
            commandeEnLigne,
        }
        /// <summary>
        /// telephone is 0 and pagette is 3, so an unset field means telephone.
        /// </summary>
        public enum TypeTelephone
        {
            telephone,
            cellulaire,
            fax,
            pagette
        }
        public enum TypeTransactionDefautAffichage
        {
            bonDeVente,
            soumission,
            facture,
            touteTransactions,
            factNonTransfere
        }
        /// <summary>
        /// na is 0, so a field that was never set reads as na.
        /// </summary>
        public enum VentesEnLigne
        {
            na,
            parLeMarchand,
            parLeRegroupement,
            parLaSuccursalePrincipale,
        }
        /// <summary>
        /// aucune is 3, not 0, so an unset field defaults to nouveauBV rather than aucune.
        /// </summary>
        public enum VerificationCredit
        {
            nouveauBV,
            nouveauBonDePreparation,
            nouveauBVetBonDePreparation,
            aucune,
        }
        #endregion
    }

    /// <summary>
    /// On compares only against rensatix. As a result, aucune and non, both equal to rensatix, give
    /// false, while acomba and rensatixEtacomba give true. A value cast from an integer outside the
    /// enum, such as 3, also gives true.
    /// </summary>
    public static class GestionComptabiliteExtensions
    {
        /// <summary>Acomba est en service : mode acomba ou rensatixEtacomba.</summary>
        public static bool On(this Parametre.GestionComptabilite gestion) => gestion != Parametre.GestionComptabilite.rensatix;
    }
}
