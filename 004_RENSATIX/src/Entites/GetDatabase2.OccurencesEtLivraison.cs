/*
 * Reads and updates planning occurrences, their assignations, the suppliers linked to them and
 * their deliveries (livraisons) in MySQL. Every method takes a MySqlCommand owned by the caller,
 * adds its parameters, sets CommandText, executes it, disposes any reader and clears the
 * parameters, so the caller can reuse the same command for the next call. Rows are mapped by
 * column position, so each `select *` or `occ.*` query depends on the table's exact column order.
 * Single-row lookups return null when nothing matches, and list lookups return an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX.Entites
{
	public partial class GetDatabase2
	{
        #region SURFAPP


        #region Occurrence
        public partial class Occurence
        {
            /// <summary>
            /// Obtient une assignation a partir d'une occurence.
            /// </summary>
            /// <param name="idOcc">Id de l'occurence</param>
            public InstallationAssignation GetAssignationParIdOccurence(MySqlCommand commande, int idOcc)
            {
                // The id is bound as a typed Int32 parameter rather than put into the SQL text. It
                // is removed again by Parameters.Clear before the method returns.
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                // The inner join starts from the occurrence and reaches its assignation, so an
                // occurrence without a matching assignation gives no row, just like an unknown id.
                commande.CommandText = "select ass.* from installationoccurence as occ join installationassignation as ass on ass.id = occ.idassignation where occ.id = @idOcc;";

                // Only the first row is read. Column 3 is read as an integer and passed to the
                // constructor as a string.
                MySqlDataReader reader = commande.ExecuteReader();
                InstallationAssignation ass = null;
                // When Read returns false, the method returns the null set above.
                if (reader.Read())
                    ass = new InstallationAssignation(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), Convert.ToString(reader.GetInt32(3)), reader.GetInt32(4), reader.GetString(5), (InstallationAssignation.Type)reader.GetInt16(6), (InstallationAssignation.DispositionMateriel)reader.GetInt16(7));
                // The reader is disposed before the parameters are cleared. The command cannot run
                // another query on the same connection while this reader is still open.
                reader.Dispose();
                commande.Parameters.Clear();
                return ass;
            }
            /// <summary>
            /// Obtient une assignation par son id.
            /// </summary>
            public InstallationAssignation GetAssignationParId(MySqlCommand commande, int idAss)
            {
                // Same mapping as GetAssignationParIdOccurence, but the lookup is straight on
                // installationassignation by its Id column, so no occurrence is needed.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idAss;
                commande.CommandText = "SELECT * FROM installationassignation WHERE Id=@id";

                MySqlDataReader reader = commande.ExecuteReader();
                InstallationAssignation ass = null;
                // The eight columns are read by position with no IsDBNull checks. A NULL in any of
                // them makes the read throw instead of returning null.
                if (reader.Read())
                    ass = new InstallationAssignation(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), Convert.ToString(reader.GetInt32(3)), reader.GetInt32(4), reader.GetString(5), (InstallationAssignation.Type)reader.GetInt16(6), (InstallationAssignation.DispositionMateriel)reader.GetInt16(7));
                reader.Dispose();
                commande.Parameters.Clear();
                return ass;
            }
            /// <summary>
            /// Obtient les livraisons attendues pour une date.
            /// </summary>
            public List<InstallationOccurence> GetLstOccurenceLivraisonsParDate(MySqlCommand commande, DateTime date, List<Entites.TypeEntite> lstStatutInstallation)
            {
                // date.Date drops the time of day, and the SQL also wraps both sides in date(). An
                // occurrence stamped mid-afternoon therefore matches a call passed midnight of the
                // same day.
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                // Only assignations of type 1 are kept. This is why every returned occurrence is
                // tagged as livraison further down.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 1;
                // Find returns null when no status has Numero 5, and reading .Id then throws. The
                // status list must therefore contain entries numbered 5 and 6.
                commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatutInstallation.Find(s => s.Numero == 5).Id;
                // Occurrences whose status equals either of these two looked-up ids are left out
                // of the result.
                commande.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatutInstallation.Find(s => s.Numero == 6).Id;

                // Rows are sorted by TempsReserve first, then by ordre. The list comes back in
                // that order, ready for display or re-ordering.
                commande.CommandText = "select occ.* from installationoccurence as occ join installationassignation as ins on ins.id = occ.idassignation and ins.type = @type where date(occ.date) = date(@date) and occ.statut != @ann and occ.statut != @rep order by TempsReserve,ordre ;";

                MySqlDataReader reader = commande.ExecuteReader();
                // The list starts empty, so a date with no matching occurrence returns an empty
                // list, not null.
                List<InstallationOccurence> lstOccurence = new List<InstallationOccurence>();
                while (reader.Read())
                {
                    // Columns 0 to 12 and then 15 and 16 go into the constructor. Columns 13 and
                    // 14 are set as properties just after, so the ordinals skip on purpose.
                    InstallationOccurence occ = new InstallationOccurence(
                        reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (InstallationTemps)reader.GetInt32(3),
                        reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetDateTime(7), reader.GetDateTime(8),
                        reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12),
                        reader.GetString(15), reader.GetInt32(16));
                    // Columns 13 and 14 are read with GetInt32 without a NULL check, so those
                    // columns must hold a value for every returned row.
                    occ.IdFournService = reader.GetInt32(13);
                    occ.IdUsagerAnnulation = reader.GetInt32(14);
                    // TypeAssignation is not a column of installationoccurence. It is set here
                    // from the type-1 filter in the query.
                    occ.TypeAssignation = InstallationAssignation.Type.livraison;
                    lstOccurence.Add(occ);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstOccurence;
            }
            /// <summary>
            /// Runs whatever SQL text the caller built, with any parameters the caller added
            /// beforehand. Those parameters are cleared afterwards, like in the other methods.
            /// </summary>
            public void OrdonnerOccurenceLivraison(MySqlCommand commande, string commandtext)
            {
                commande.CommandText = commandtext;
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Looks for an occurrence with the given reference and supplier that no delivery
            /// points to yet. It returns null when there is none.
            /// </summary>
            public InstallationOccurence GetOccurenceNonLieALivraison(MySqlCommand commande, int idLivraison, int reference, InstallationAssignation.Type typeEnCours, int idFournisseur, List<Entites.TypeEntite> lstStatuts)
            {
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                commande.Parameters.Add("@att", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 1).Id;
                // As in GetLstOccurenceLivraisonsParDate, the statuses numbered 5 and 6 must be in
                // the list, or reading .Id throws.
                commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 5).Id;
                commande.Parameters.Add("@post", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 6).Id;
                // The enum is cast to int so the parameter holds its numeric value, which the
                // query compares with ins.type.
                commande.Parameters.Add("@typeEnCours", MySqlDbType.Int16).Value = (int)(typeEnCours);
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                
                // Conditions: the occurrence is linked to @idFourn through
                // installationoccurence_fs, its assignation has reference @ref and a type that is
                // neither 2 nor @typeEnCours, its status is neither excluded id, and no livraisons
                // row names it in idoccurence or idoccurence_livraison.
                commande.CommandText = "select occ.* from installationoccurence as occ join installationoccurence_fs as fs on fs.idoccurence = occ.id and fs.idfournisseur = @idFourn join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type <> 2 and ins.type <> @typeEnCours where occ.statut <> @ann and occ.statut <> @post and (select count(l.idlivraisons) from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) = 0;";

                MySqlDataReader reader = commande.ExecuteReader();
                InstallationOccurence occ = null;
                // The query has no ORDER BY, so when several occurrences qualify, which one comes
                // first is not fixed by the SQL. Only that first row is mapped.
                if (reader.Read())
                {
                    occ = new InstallationOccurence(
                        reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (InstallationTemps)reader.GetInt32(3),
                        reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetDateTime(7), reader.GetDateTime(8),
                        reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12),
                        reader.GetString(15), reader.GetInt32(16));
                    // Unlike the date query, TypeAssignation is left unset here, because the query
                    // admits more than one assignation type.
                    occ.IdFournService = reader.GetInt32(13);
                    occ.IdUsagerAnnulation = reader.GetInt32(14);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return occ;

            }
            /// <summary>
            /// Returns the full supplier records linked to one occurrence through
            /// installationoccurence_fs. The list is empty when the occurrence has no link.
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur> GetLstFournisseursParIdOccurence(MySqlCommand commande, int idOcc)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idOcc;
                // Only columns of fournisseur_s are selected, so ordinals 0 to 40 below refer to
                // that table's column order.
                commande.CommandText = "select f.* from installationoccurence_fs as occ join fournisseur_s as f on f.idfournisseur = occ.idfournisseur where occ.idoccurence = @id;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Comptabilite.Fournisseur> lstFourn = new List<RENSATIX.Comptabilite.Fournisseur>();
                while (reader.Read())
                {
                    // The constructor takes columns 0 and 1. Every other field is set as a
                    // property so that nullable columns can be skipped one by one.
                    RENSATIX.Comptabilite.Fournisseur clt = new RENSATIX.Comptabilite.Fournisseur(reader.GetInt32(0), reader.GetString(1));
                    clt.Nom = reader.GetString(2);
                    clt.Adresse = reader.GetString(3);
                    clt.Ville = reader.GetString(4);
                    clt.IdPays = reader.GetInt32(5);
                    clt.IdProvince = reader.GetInt32(6);
                    clt.CodePostal = reader.GetString(7);

                    // Columns guarded by IsDBNull are optional. When they are NULL, the object
                    // keeps whatever value its constructor gave those properties.
                    if (!reader.IsDBNull(8)) clt.CleTri = reader.GetString(8);
                    if (!reader.IsDBNull(9)) clt.Courriel = reader.GetString(9);
                    if (!reader.IsDBNull(10)) clt.SiteWeb = reader.GetString(10);
                    clt.TypeFournisseur = (RENSATIX.Comptabilite.Fournisseur.Type)reader.GetInt16(11);
                    clt.Langue = (Entites.Parametre.Langue)reader.GetInt16(12);
                    // The Int16 flag becomes true for any non-zero value, so 1 gives true and 0
                    // gives false. The same rule applies to column 23.
                    clt.Actif = Convert.ToBoolean(reader.GetInt16(13));
                    if (!reader.IsDBNull(14)) clt.IdTaxeGroupe = reader.GetInt32(14);
                    if (!reader.IsDBNull(15)) clt.IdTermePaiement = reader.GetInt32(15);
                    // IdPayable is read as Int16 with no NULL check, unlike the nearby optional
                    // ids.
                    clt.IdPayable = reader.GetInt16(16);
                    if (!reader.IsDBNull(17)) clt.IdModePaiement = reader.GetInt32(17);
                    if (!reader.IsDBNull(18)) clt.IdCompteAchat = reader.GetInt32(18);
                    if (!reader.IsDBNull(19)) clt.IdPayeA = reader.GetInt32(19);
                    if (!reader.IsDBNull(20)) clt.NumeroTPS = reader.GetString(20);
                    if (!reader.IsDBNull(21)) clt.NumeroTVQ = reader.GetString(21);
                    if (!reader.IsDBNull(22)) clt.LimiteAchat = reader.GetDecimal(22);
                    clt.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16(23));
                    if (!reader.IsDBNull(24)) clt.IdTypeFournisseurService = reader.GetInt32(24);
                    if (!reader.IsDBNull(25)) clt.IdModeLivraison = reader.GetInt32(25);
                    if (!reader.IsDBNull(26)) clt.IdVehicule = reader.GetInt32(26);
                    if (!reader.IsDBNull(27)) clt.TypeIdentificationFournisseur = (RENSATIX.Comptabilite.Fournisseur.TypeIdentification)reader.GetInt16(27);
                    if (!reader.IsDBNull(28)) clt.NumeroIdentification = reader.GetString(28);
                    if (!reader.IsDBNull(29)) clt.NumeroRBQ = reader.GetString(29);
                    if (!reader.IsDBNull(30)) clt.NumeroCCQ = reader.GetString(30);
                    if (!reader.IsDBNull(31)) clt.NumeroNEQ = reader.GetString(31);
                    if (!reader.IsDBNull(32)) clt.Escompte = reader.GetDecimal(32);
                    if (!reader.IsDBNull(33)) clt.InstitutionDD = reader.GetString(33);
                    if (!reader.IsDBNull(34)) clt.SuccursaleDD = reader.GetString(34);
                    if (!reader.IsDBNull(35)) clt.CompteDD = reader.GetString(35);
                    if (!reader.IsDBNull(36)) clt.EscompteCoutImport = reader.GetDecimal(36);
                    if (!reader.IsDBNull(37)) clt.MargePrixImport = reader.GetDecimal(37);
                    if (!reader.IsDBNull(38)) clt.NomAffichage = reader.GetString(38);
                    if (!reader.IsDBNull(39)) clt.Commentaire = reader.GetString(39);
                    // TypeHoraire is stored in the supplier column as a small integer and cast
                    // into the assignation Type enum.
                    clt.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16(40);
                    lstFourn.Add(clt);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstFourn;
            }
            /// <summary>
            /// Removes every supplier link of the occurrence in one statement. The fournisseur_s
            /// rows themselves are not touched. Deleting an occurrence with no links simply affects
            /// zero rows.
            /// </summary>
            public void DeleteFournisseurParOccurence(MySqlCommand commande, int idOcc)
            {
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                commande.CommandText = "delete from installationoccurence_fs where idoccurence = @idOcc;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Takes no parameters. The final Parameters.Clear still leaves the command empty for
            /// the next caller.
            /// </summary>
            public List<ConsulterHoraire> GetLstHoraireAutresCompagniesAConsulter(MySqlCommand commande)
            {
                // Because of the filter consulter = 1, every returned item ends up with Consulter
                // set to true.
                commande.CommandText = "select * from parametre_consulter_horaire where consulter = 1;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<ConsulterHoraire> lst = new List<ConsulterHoraire>();
                while (reader.Read())
                {
                    // Column 0 is the only value passed to the constructor. Column 1 fills
                    // Consulter through the non-zero-means-true conversion.
                    ConsulterHoraire ch = new ConsulterHoraire(reader.GetString(0));
                    ch.Consulter = Convert.ToBoolean(reader.GetInt16(1));
                    lst.Add(ch);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lst;
            }
        }
        #endregion
        #region LIVRAISON
        public partial class Livraison
        {
            /// <summary>
            /// The class holds no fields. All state comes from the command passed to each method.
            /// </summary>
            public Livraison() { }
            /// <summary>
            /// Returns the delivery with this idlivraisons, or null. The mapping below is repeated
            /// unchanged in the other three delivery readers.
            /// </summary>
            public Livraisons GetLivraisonParId(MySqlCommand commande, int idLivraison)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLivraison;
                commande.CommandText = "select * from livraisons where idlivraisons = @id;";

                MySqlDataReader reader = commande.ExecuteReader();
                Livraisons liv = null;
                if (reader.Read())
                {
                    // The constructor receives columns 0, 3, 1, 9 and 11 in that order. Column 11
                    // is cast to TypeLivraison.
                    liv = new Livraisons(reader.GetInt32(0), reader.GetInt32(3), reader.GetString(1), reader.GetInt32(9), (Livraisons.TypeLivraison)reader.GetInt16(11));
                    liv.IdFournService = reader.GetInt32(2);
                    liv.Date = reader.GetDateTime(4);
                    liv.ModeDeLivraison = reader.GetInt32(5);
                    liv.Imprime = Convert.ToBoolean(reader.GetInt16(6));
                    liv.Commentaire = reader.GetString(7);
                    // Columns 8 and 10 hold the two occurrence ids that
                    // GetLstLivraisonParIdOccEtIdOccLiv and GetOccurenceNonLieALivraison search
                    // on.
                    liv.IdOccurence = reader.GetInt32(8);
                    liv.IdOccurenceLivraison = reader.GetInt32(10);
                    liv.DocRemis = Convert.ToBoolean(reader.GetInt16(12));
                    liv.MaterielSurPlace = Convert.ToBoolean(reader.GetInt16(13));
                    liv.IdSuccursale = reader.GetInt32(14);
                    // Only columns 15 to 17 are optional. All earlier columns must be non-NULL, or
                    // the typed Get call throws.
                    if (!reader.IsDBNull(15)) liv.NbreUnites = reader.GetString(15);
                    if (!reader.IsDBNull(16)) liv.Etages = reader.GetString(16);
                    if (!reader.IsDBNull(17)) liv.HeuresReserveAscenceur = reader.GetString(17);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return liv;
            }
            /// <summary>
            /// Lookup by delivery number passed as a string parameter. If several rows share the
            /// number, only the first returned row is mapped.
            /// </summary>
            public Livraisons GetLivraisonParNumero(MySqlCommand commande, string numLiv)
            {
                commande.Parameters.Add("@num", MySqlDbType.String).Value = numLiv;
                commande.CommandText = "select * from livraisons where numero = @num;";

                MySqlDataReader reader = commande.ExecuteReader();
                Livraisons liv = null;
                if (reader.Read())
                {
                    liv = new Livraisons(reader.GetInt32(0), reader.GetInt32(3), reader.GetString(1), reader.GetInt32(9), (Livraisons.TypeLivraison)reader.GetInt16(11));
                    liv.IdFournService = reader.GetInt32(2);
                    liv.Date = reader.GetDateTime(4);
                    liv.ModeDeLivraison = reader.GetInt32(5);
                    liv.Imprime = Convert.ToBoolean(reader.GetInt16(6));
                    liv.Commentaire = reader.GetString(7);
                    liv.IdOccurence = reader.GetInt32(8);
                    liv.IdOccurenceLivraison = reader.GetInt32(10);
                    liv.DocRemis = Convert.ToBoolean(reader.GetInt16(12));
                    liv.MaterielSurPlace = Convert.ToBoolean(reader.GetInt16(13));
                    liv.IdSuccursale = reader.GetInt32(14);
                    if (!reader.IsDBNull(15)) liv.NbreUnites = reader.GetString(15);
                    if (!reader.IsDBNull(16)) liv.Etages = reader.GetString(16);
                    if (!reader.IsDBNull(17)) liv.HeuresReserveAscenceur = reader.GetString(17);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return liv;
            }
            /// <summary>
            /// Returns every delivery that refers to the occurrence either as its main occurrence
            /// or as its delivery occurrence.
            /// </summary>
            public List<Livraisons> GetLstLivraisonParIdOccEtIdOccLiv(MySqlCommand commande, int idOcc)
            {
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                // With OR, a delivery whose two columns both equal @idOcc still comes back once,
                // not twice.
                commande.CommandText = "select * from livraisons where idoccurence = @idOcc or idoccurence_livraison = @idOcc;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Livraisons> lstLivraison = new List<Livraisons>();
                while (reader.Read())
                {
                    Livraisons liv = new Livraisons(reader.GetInt32(0), reader.GetInt32(3), reader.GetString(1), reader.GetInt32(9), (Livraisons.TypeLivraison)reader.GetInt16(11));
                    liv.IdFournService = reader.GetInt32(2);
                    liv.Date = reader.GetDateTime(4);
                    liv.ModeDeLivraison = reader.GetInt32(5);
                    liv.Imprime = Convert.ToBoolean(reader.GetInt16(6));
                    liv.Commentaire = reader.GetString(7);
                    liv.IdOccurence = reader.GetInt32(8);
                    liv.IdOccurenceLivraison = reader.GetInt32(10);
                    liv.DocRemis = Convert.ToBoolean(reader.GetInt16(12));
                    liv.MaterielSurPlace = Convert.ToBoolean(reader.GetInt16(13));
                    liv.IdSuccursale = reader.GetInt32(14);
                    if (!reader.IsDBNull(15)) liv.NbreUnites = reader.GetString(15);
                    if (!reader.IsDBNull(16)) liv.Etages = reader.GetString(16);
                    if (!reader.IsDBNull(17)) liv.HeuresReserveAscenceur = reader.GetString(17);
                    lstLivraison.Add(liv);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstLivraison;
            }
            /// <summary>
            /// Same selection as GetLstLivraisonParIdOccEtIdOccLiv, plus each delivery's reserved
            /// time from routage_detail turned into display text. isAnglais is passed on to the
            /// conversion.
            /// </summary>
            public List<Livraisons> GetLstLivraisonParIdOccEtIdOccLivAvecTempsReserve(MySqlCommand commande, int idOcc, bool ? isAnglais = null)
            {
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                // The left join keeps deliveries that have no routage_detail row, and ifnull turns
                // their missing time into 0. A delivery with several detail rows comes back once
                // per row.
                commande.CommandText = "select l.*,ifnull(rd.temps_reserve,0) from livraisons as l left join routage_detail as rd on rd.idlivraison = l.idlivraisons where l.idoccurence = @idOcc or l.idoccurence_livraison = @idOcc;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Livraisons> lstLivraison = new List<Livraisons>();
                while (reader.Read())
                {
                    Livraisons liv = new Livraisons(reader.GetInt32(0), reader.GetInt32(3), reader.GetString(1), reader.GetInt32(9), (Livraisons.TypeLivraison)reader.GetInt16(11));
                    liv.IdFournService = reader.GetInt32(2);
                    liv.Date = reader.GetDateTime(4);
                    liv.ModeDeLivraison = reader.GetInt32(5);
                    liv.Imprime = Convert.ToBoolean(reader.GetInt16(6));
                    liv.Commentaire = reader.GetString(7);
                    liv.IdOccurence = reader.GetInt32(8);
                    liv.IdOccurenceLivraison = reader.GetInt32(10);
                    liv.DocRemis = Convert.ToBoolean(reader.GetInt16(12));
                    liv.MaterielSurPlace = Convert.ToBoolean(reader.GetInt16(13));
                    liv.IdSuccursale = reader.GetInt32(14);
                    if (!reader.IsDBNull(15)) liv.NbreUnites = reader.GetString(15);
                    if (!reader.IsDBNull(16)) liv.Etages = reader.GetString(16);
                    if (!reader.IsDBNull(17)) liv.HeuresReserveAscenceur = reader.GetString(17);
                    // Column 18 is the ifnull result that follows the 18 columns of livraisons.
                    int tmps = reader.GetInt16(18);                    
                    // A value of 0 (no routing row or no reserved time) gives an empty string. A
                    // positive value is cast to InstallationTemps and formatted; for example, 3
                    // becomes the text for InstallationTemps value 3.
                    if (tmps > 0)
                        liv.TempsReserve = InstallationOccurence.TempsReserveToString((InstallationTemps)tmps, isAnglais);
                    else
                        liv.TempsReserve = string.Empty;
                    // Each delivery is added after its TempsReserve is set, so every item in the
                    // list carries either the formatted time or string.Empty.
                    lstLivraison.Add(liv);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstLivraison;
            }
        }
        #endregion
        #endregion
    }
}
