/*
 * Reads and deletes the data tied to one delivery id across several MySQL tables: the suppliers
 * linked through livraisons_fournisseur, the livraisons_information record, the stock lines used
 * for printing and the livraisons_easypost row. Every method follows the same sequence: take the
 * MySqlCommand held by a new Connexion, bind the id as a typed parameter, set the SQL text, open
 * the connection, execute, then close the connection and clear the parameters before the using
 * block disposes the Connexion. Readers map columns by ordinal position, so they depend on the
 * column order of the tables behind each select * or f.*. Single-record lookups return null when
 * no row matches, and list lookups return an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.ServiceModel;
using MySqlConnector;
using Dapper;
using DevExpress.XtraPrintingLinks;
using static ClosedXML.Excel.XLPredefinedFormat;
using static RENSATIX.Entites.GetDatabase;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region EXPEDITION
        public partial class Livraison
        {
            

            /// <summary>
            /// Cette méthode est utilisée pour supprimer les fournisseurs(transitaire et freight courtier) par livraison 
            /// </summary>
            /// <param name="idLivraison"></param>
            /// <param name="type"></param>
            
            public void DeleteFournisseurServiceParLivraison(int idLivraison, Livraisons.FournisseurService.Type? type = null, string database = null, string address = null)
            {
                // The optional database and address default to null and are handed to Connexion
                // unchanged, so callers choose the target only through these two values.
                using (Connexion dbConnection = new Connexion(database, address))
                {
                    MySqlCommand command = dbConnection.MySqlCommande;
                    // The delivery id is bound as a typed parameter in both branches below rather
                    // than concatenated into the SQL text.
                    command.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;

                    // A null type deletes every supplier link of the delivery whatever its type; a
                    // value narrows the delete to rows whose type column equals that enum's
                    // integer value, leaving links of other types in place.
                    if (type != null)
                    {
                        // The enum is cast to int so the parameter carries the stored numeric
                        // code, declared as a 16-bit integer to match the type column.
                        command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type.Value; 
                        command.CommandText = "delete from livraisons_fournisseur where idlivraison = @idLiv and type = @type;";
                    }
                    else
                        command.CommandText = "delete from livraisons_fournisseur where idlivraison = @idLiv;";

                    // The connection must be open before ExecuteNonQuery; the affected-row count
                    // it returns is discarded, so a delivery with no supplier links completes
                    // without any signal.
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    // Parameters are cleared only after a successful run; if ExecuteNonQuery
                    // throws, these two steps are skipped, although the using block still disposes
                    // the Connexion.
                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Cette méthode est utilisée pour obtenir les fournisseurs par livraison 
            /// </summary>
            /// <param name="idLiv"></param>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur> GetLstFournisseursParLivraison(int idLiv, Livraisons.FournisseurService.Type type)
            {
                // Unlike the delete, this lookup takes no database or address and always builds
                // its Connexion with the true flag.
                using (Connexion dbConnection = new Connexion(true))
                {
                    MySqlCommand command = dbConnection.MySqlCommande;
                    command.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    // Both the delivery id and the service type filter the join, so a supplier
                    // linked to this delivery under another type is excluded.
                    command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    // The join yields one row per livraisons_fournisseur link, so a supplier
                    // appears once for each matching link row; f.* keeps only the fournisseur_s
                    // columns, which the loop below maps by position from 0 to 40.
                    command.CommandText = "select f.* from livraisons_fournisseur as liv join fournisseur_s as f on f.idfournisseur = liv.idfournisseur where liv.idlivraison = @idLiv and liv.type = @type;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    List<Comptabilite.Fournisseur> lstFournisseur = new List<Comptabilite.Fournisseur>();
                    while (reader.Read())
                    {
                        // Columns 0 and 1 feed the constructor, and columns 2 to 7 must be
                        // non-null because they are read without an IsDBNull check.
                        Comptabilite.Fournisseur fournisseur = new Comptabilite.Fournisseur(reader.GetInt32(0), reader.GetString(1));
                        fournisseur.Nom = reader.GetString(2);
                        fournisseur.Adresse = reader.GetString(3);
                        fournisseur.Ville = reader.GetString(4);
                        fournisseur.IdPays = reader.GetInt32(5);
                        fournisseur.IdProvince = reader.GetInt32(6);
                        fournisseur.CodePostal = reader.GetString(7);
                        // Nullable columns are assigned only when not NULL, so in that case the
                        // property keeps whatever value the Fournisseur constructor gave it.
                        if (!reader.IsDBNull(8))
                            fournisseur.CleTri = reader.GetString(8);
                        if (!reader.IsDBNull(9))
                            fournisseur.Courriel = reader.GetString(9);
                        if (!reader.IsDBNull(10))
                            fournisseur.SiteWeb = reader.GetString(10);
                        // Columns 11 to 13 are small integers: 11 and 12 are cast to enums as is,
                        // and 13 becomes Actif, where 0 gives false and any other value, such as
                        // 1, gives true.
                        fournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)reader.GetInt16(11);
                        fournisseur.Langue = (Parametre.Langue)reader.GetInt16(12);
                        fournisseur.Actif = Convert.ToBoolean(reader.GetInt16(13));
                        if (!reader.IsDBNull(14))
                            fournisseur.IdTaxeGroupe = reader.GetInt32(14);
                        if (!reader.IsDBNull(15))
                            fournisseur.IdTermePaiement = reader.GetInt32(15);
                        // Column 16 is read as a 16-bit value with no null check, so it must
                        // always be filled, unlike the nullable ids around it.
                        fournisseur.IdPayable = reader.GetInt16(16);
                        if (!reader.IsDBNull(17))
                            fournisseur.IdModePaiement = reader.GetInt32(17);
                        if (!reader.IsDBNull(18))
                            fournisseur.IdCompteAchat = reader.GetInt32(18);
                        if (!reader.IsDBNull(19))
                            fournisseur.IdPayeA = reader.GetInt32(19);
                        if (!reader.IsDBNull(20))
                            fournisseur.NumeroTPS = reader.GetString(20);
                        if (!reader.IsDBNull(21))
                            fournisseur.NumeroTVQ = reader.GetString(21);
                        if (!reader.IsDBNull(22))
                            fournisseur.LimiteAchat = reader.GetDecimal(22);
                        // Column 23 follows the same rule as Actif: it is required, 0 means false
                        // and any non-zero value means true.
                        fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16(23));
                        if (!reader.IsDBNull(24))
                            fournisseur.IdTypeFournisseurService = reader.GetInt32(24);
                        if (!reader.IsDBNull(25))
                            fournisseur.IdModeLivraison = reader.GetInt32(25);
                        if (!reader.IsDBNull(26))
                            fournisseur.IdVehicule = reader.GetInt32(26);
                        if (!reader.IsDBNull(27))
                            fournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)reader.GetInt16(27);
                        if (!reader.IsDBNull(28))
                            fournisseur.NumeroIdentification = reader.GetString(28);
                        if (!reader.IsDBNull(29))
                            fournisseur.NumeroRBQ = reader.GetString(29);
                        if (!reader.IsDBNull(30))
                            fournisseur.NumeroCCQ = reader.GetString(30);
                        if (!reader.IsDBNull(31))
                            fournisseur.NumeroNEQ = reader.GetString(31);
                        if (!reader.IsDBNull(32))
                            fournisseur.Escompte = reader.GetDecimal(32);
                        if (!reader.IsDBNull(33))
                            fournisseur.InstitutionDD = reader.GetString(33);
                        if (!reader.IsDBNull(34))
                            fournisseur.SuccursaleDD = reader.GetString(34);
                        if (!reader.IsDBNull(35))
                            fournisseur.CompteDD = reader.GetString(35);
                        if (!reader.IsDBNull(36))
                            fournisseur.EscompteCoutImport = reader.GetDecimal(36);
                        if (!reader.IsDBNull(37))
                            fournisseur.MargePrixImport = reader.GetDecimal(37);
                        if (!reader.IsDBNull(38))
                            fournisseur.NomAffichage = reader.GetString(38);
                        if (!reader.IsDBNull(39))
                            fournisseur.Commentaire = reader.GetString(39);
                        // Column 40 is the last one mapped and is required; any later column of
                        // fournisseur_s is ignored, and a table with fewer than 41 columns makes
                        // this read throw.
                        fournisseur.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16(40);

                        lstFournisseur.Add(fournisseur);
                    }
                    // The connection closes only after the loop has consumed every row; the list
                    // is empty when the delivery has no supplier of this type.
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return lstFournisseur;

                }
            }

            /// <summary>
            /// Cette méthode est utilisée pour obtenir les fournisseurs par livraison sans type
            /// </summary>
            /// <param name="idLiv"></param>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur> GetLstFournisseursParLivraisonSansType(int idLiv)
            {
                using (Connexion dbConnection = new Connexion(true))
                {
                    MySqlCommand command = dbConnection.MySqlCommande;
                    command.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    // This is the same join as in GetLstFournisseursParLivraison without the type
                    // filter, so a supplier linked under two different types comes back twice.
                    command.CommandText = "select f.* from livraisons_fournisseur as liv join fournisseur_s as f on f.idfournisseur = liv.idfournisseur where liv.idlivraison = @idLiv ;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    List<Comptabilite.Fournisseur> lstFournisseur = new List<Comptabilite.Fournisseur>();
                    while (reader.Read())
                    {
                        // The mapping of columns 0 to 40 repeats the one in
                        // GetLstFournisseursParLivraison line for line, so any change to the
                        // fournisseur_s layout has to be made in both places.
                        Comptabilite.Fournisseur fournisseur = new Comptabilite.Fournisseur(reader.GetInt32(0), reader.GetString(1));
                        fournisseur.Nom = reader.GetString(2);
                        fournisseur.Adresse = reader.GetString(3);
                        fournisseur.Ville = reader.GetString(4);
                        fournisseur.IdPays = reader.GetInt32(5);
                        fournisseur.IdProvince = reader.GetInt32(6);
                        fournisseur.CodePostal = reader.GetString(7);
                        if (!reader.IsDBNull(8))
                            fournisseur.CleTri = reader.GetString(8);
                        if (!reader.IsDBNull(9))
                            fournisseur.Courriel = reader.GetString(9);
                        if (!reader.IsDBNull(10))
                            fournisseur.SiteWeb = reader.GetString(10);
                        fournisseur.TypeFournisseur = (Comptabilite.Fournisseur.Type)reader.GetInt16(11);
                        fournisseur.Langue = (Parametre.Langue)reader.GetInt16(12);
                        fournisseur.Actif = Convert.ToBoolean(reader.GetInt16(13));
                        if (!reader.IsDBNull(14))
                            fournisseur.IdTaxeGroupe = reader.GetInt32(14);
                        if (!reader.IsDBNull(15))
                            fournisseur.IdTermePaiement = reader.GetInt32(15);
                        fournisseur.IdPayable = reader.GetInt16(16);
                        if (!reader.IsDBNull(17))
                            fournisseur.IdModePaiement = reader.GetInt32(17);
                        if (!reader.IsDBNull(18))
                            fournisseur.IdCompteAchat = reader.GetInt32(18);
                        if (!reader.IsDBNull(19))
                            fournisseur.IdPayeA = reader.GetInt32(19);
                        if (!reader.IsDBNull(20))
                            fournisseur.NumeroTPS = reader.GetString(20);
                        if (!reader.IsDBNull(21))
                            fournisseur.NumeroTVQ = reader.GetString(21);
                        if (!reader.IsDBNull(22))
                            fournisseur.LimiteAchat = reader.GetDecimal(22);
                        fournisseur.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16(23));
                        if (!reader.IsDBNull(24))
                            fournisseur.IdTypeFournisseurService = reader.GetInt32(24);
                        if (!reader.IsDBNull(25))
                            fournisseur.IdModeLivraison = reader.GetInt32(25);
                        if (!reader.IsDBNull(26))
                            fournisseur.IdVehicule = reader.GetInt32(26);
                        if (!reader.IsDBNull(27))
                            fournisseur.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)reader.GetInt16(27);
                        if (!reader.IsDBNull(28))
                            fournisseur.NumeroIdentification = reader.GetString(28);
                        if (!reader.IsDBNull(29))
                            fournisseur.NumeroRBQ = reader.GetString(29);
                        if (!reader.IsDBNull(30))
                            fournisseur.NumeroCCQ = reader.GetString(30);
                        if (!reader.IsDBNull(31))
                            fournisseur.NumeroNEQ = reader.GetString(31);
                        if (!reader.IsDBNull(32))
                            fournisseur.Escompte = reader.GetDecimal(32);
                        if (!reader.IsDBNull(33))
                            fournisseur.InstitutionDD = reader.GetString(33);
                        if (!reader.IsDBNull(34))
                            fournisseur.SuccursaleDD = reader.GetString(34);
                        if (!reader.IsDBNull(35))
                            fournisseur.CompteDD = reader.GetString(35);
                        if (!reader.IsDBNull(36))
                            fournisseur.EscompteCoutImport = reader.GetDecimal(36);
                        if (!reader.IsDBNull(37))
                            fournisseur.MargePrixImport = reader.GetDecimal(37);
                        if (!reader.IsDBNull(38))
                            fournisseur.NomAffichage = reader.GetString(38);
                        if (!reader.IsDBNull(39))
                            fournisseur.Commentaire = reader.GetString(39);
                        fournisseur.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16(40);

                        lstFournisseur.Add(fournisseur);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    // The result is empty when the delivery has no supplier link of any type.
                    return lstFournisseur;

                }
            }

            /// <summary>
            /// Cette fonction permet de récupérer les informations relatives d'une livraison 
            /// </summary>
            /// <param name="idlivraison"></param>
            /// <returns></returns>
            public Livraisons.Information GetInformationLivraison(int idlivraison, string database = null, string address = null)
            {
                using (Connexion dbConnection = new Connexion(database, address))
                {
                    MySqlCommand command = dbConnection.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = idlivraison;
                    // select * ties the reader to the column order of livraisons_information, and
                    // only the first row is read, so any further row with the same id is ignored.
                    command.CommandText = "select * from livraisons_information where idlivraisons = @id;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    // This stays null when no row matches, which is what callers receive for an
                    // unknown delivery.
                    Livraisons.Information information = null;

                    if (reader.Read())
                    {
                        // Columns 0, 1, 3 and 5 are required integers; the three date columns 2, 4
                        // and 6 are passed as null to the constructor and set below only when
                        // stored, so an absent date stays unset instead of becoming a default
                        // date.
                        information = new Livraisons.Information(reader.GetInt32(0),reader.GetInt32(1),null,reader.GetInt32(3),null, reader.GetInt32(5), null);
                        if (!reader.IsDBNull(2))
                            information.DateExpedie = reader.GetDateTime(2);
                        if (!reader.IsDBNull(4))
                            information.DateComplete = reader.GetDateTime(4);
                        if (!reader.IsDBNull(6))
                            information.DatePreparation = reader.GetDateTime(6);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();
                    return information;
                }
            }


            /// <summary>
            /// Cette méthode permet de récupérer les informations d'une livraison pour lancer le processus d'impression 
            /// </summary>
            /// <param name="idLivraison"></param>
            /// <returns></returns>
            public List<Livraisons.Impression> GetInformationPourImpression(int idLivraison )
            {
                // Like the supplier lookups, this method ignores any database choice and always
                // opens Connexion with the true flag.
                using (Connexion dbConnection = new Connexion(true))
                {
                    MySqlCommand command = dbConnection.MySqlCommande;
                    command.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                    // Each livraisons_localisation line of the delivery is followed to its stock
                    // location, stock item and product, giving one row per delivered location
                    // line. IFNULL turns a missing weight, weight unit or boxes-per-pallet into 0,
                    // so those three reads never meet NULL, while contenant_total has no such
                    // guard and must be non-null.
                    command.CommandText = "select ll.iddetail_transac, ls.idstock, ll.qte_livree, ifnull(p.poid,0), ifnull(p.um_poid,0), stck.contenant_total, ifnull(stck.boite_par_palette,0) from livraisons_localisation as ll join localisationstock as ls on ls.id = ll.idlocalisation_stock join stock as stck on stck.id = ls.idstock join produit as p on p.id = stck.idproduit where ll.idlivraison = @idLiv;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    List<Livraisons.Impression> lstImpression = new List<Livraisons.Impression>();
                    while (reader.Read())
                    {
                        Livraisons.Impression impression = new Livraisons.Impression();
                        impression.IdLigneTransaction = reader.GetInt32(0);
                        impression.IdStock = reader.GetInt32(1);
                        // The delivered quantity is read as a decimal, so fractional quantities
                        // carry through to printing unchanged.
                        impression.QteLivre = reader.GetDecimal(2);
                        impression.Poid = reader.GetDecimal(3);
                        // A weight unit replaced by 0 through IFNULL is cast as is, so it maps to
                        // the MesurePoid member whose value is 0, or to an unnamed enum value if
                        // no member has that value.
                        impression.MesurePoid = (Entites.Produit.MesurePoid)reader.GetInt16(4);
                        impression.ContenantTotal = reader.GetDecimal(5);
                        impression.BoiteParPalette = reader.GetDecimal(6);
                       
                        lstImpression.Add(impression);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    // The list is empty when the delivery has no located lines, and its order is
                    // whatever the database returns, since the query has no ORDER BY.
                    return lstImpression;
                }
            }

            /// <summary>
            /// Cette méthode permet de récupérer les informations d'une livraison si un suivi EasyPost a été lancé.
            /// </summary>
            /// <param name="idlivraison"></param>
            /// <returns></returns>
            public Livraisons.EasyPost GetLivraisonEasypost(int idlivraison, string database = null, string address = null)
            {
                using (Connexion dbConnection = new Connexion(database, address))
                {
                    MySqlCommand command = dbConnection.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = idlivraison;
                    // Only the first matching livraisons_easypost row is used, and the order is
                    // not fixed by the query.
                    command.CommandText = "select * from livraisons_easypost where idlivraisons = @id;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    // The method returns null when the delivery has no row, so callers can take a
                    // null result as meaning that no tracking record exists.
                    Livraisons.EasyPost easypost = null;

                    if (reader.Read())
                    {
                        // Columns 0, 4, 5 and 6 are required (an int, two booleans and an int);
                        // the eight nullable columns are passed as null and filled below only when
                        // the stored value is not NULL.
                        easypost = new Livraisons.EasyPost(reader.GetInt32(0),null, null, null,reader.GetBoolean(4), reader.GetBoolean(5),reader.GetInt32(6),null,null,null, null, null);
                        if (!reader.IsDBNull(1))
                            easypost.Shipment_ID = reader.GetString(1);
                        if (!reader.IsDBNull(2))
                            easypost.Order_ID = reader.GetString(2);
                        if (!reader.IsDBNull(3))
                            easypost.Batch_ID = reader.GetString(3);
                        if (!reader.IsDBNull(7))
                            easypost.Carrier = reader.GetString(7);
                        // Cout is the only decimal in the row; a NULL cost leaves it as the
                        // constructor set it rather than turning it into zero.
                        if (!reader.IsDBNull(8))
                            easypost.Cout = reader.GetDecimal(8);
                        if (!reader.IsDBNull(9))
                            easypost.Devise = reader.GetString(9);
                        if (!reader.IsDBNull(10))
                            easypost.StatutEasyPost = reader.GetString(10);
                        if (!reader.IsDBNull(11))
                            easypost.ScanForm_ID = reader.GetString(11);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();
                    // The connection has been closed above, so the returned object is fully
                    // detached from the reader.
                    return easypost;
                }
            }
        }
        #endregion
    }
}
