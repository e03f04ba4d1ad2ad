/*
 * Loads manufacturing jobs from MySQL through a MySqlCommand supplied by the caller and turns each
 * row into an Entites.Produit.Fabrication. The list method builds one large SELECT whose filters
 * depend on its arguments. It reads the produit_fabrication columns by position, then fills
 * display fields, procedure counters, a computed status, and quantity strings that gain extra
 * lines in related units taken from the supplied measure list. The single-row method reads only
 * the produit_fabrication columns. Both methods add their parameters, execute, dispose the reader
 * and clear the parameters, so the caller can reuse the same command afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySqlConnector;
using System;


namespace RENSATIX.Entites
{
    /// <summary>Regroupe les méthodes d'accès à la base de données.</summary>
    public partial class GetDatabase2
    {
        /// <summary>
        /// Informations liées aux postes de fabrication.
        /// </summary>
        public partial class Fabrication
        {
            /// <summary>
            /// Returns the jobs whose procedures are linked to a given manufacturing station, one
            /// entry per job and matching procedure, with names, dates, allocated quantity and
            /// procedure progress resolved. A zero or negative station or branch id leaves that
            /// filter out of the WHERE clause. lstMesures must contain the unit whose id is stored
            /// on the product, because its measure type picks the extra unit lines.
            /// </summary>
            public List<Entites.Produit.Fabrication> GetLstProduitEnFabricationPourPosteFabrication(MySqlCommand commande, bool exclurelesproduitscomplete, int idpostefabrication, int idsuccursale, bool isAnglais, List<Mesure> lstMesures)
            {
                // Parameters are added only when their filter is used; the same condition later
                // decides whether the matching AND clause is appended.
                if (idpostefabrication > 0) commande.Parameters.Add("@idpostefabrication", MySqlDbType.Int32).Value = idpostefabrication;
                if (idsuccursale > 0) commande.Parameters.Add("@idsuccursale", MySqlDbType.Int32).Value = idsuccursale;
                // The flag is sent as 0 or 1 and compared with "= 1" in SQL to choose the English
                // or French description and procedure texts.
                commande.Parameters.Add("@isAnglais", MySqlDbType.Int16).Value = Convert.ToInt16(isAnglais);
                // Restricts the allocated-quantity subquery (column 37) to allocations of the
                // intrant type; other allocation types are not summed.
                commande.Parameters.Add("@typeallocation", MySqlDbType.Int16).Value = Convert.ToInt16(Entites.Produit.Fabrication.StockLocalisation.Type.intrant);
                // Column order matters: pf.* fills positions 0 to 21, and the joined values follow
                // from 22 onward in the order the reader below expects. The proc_info subquery
                // aggregates all procedures of each job, while the pfp1/pf3/pfposte joins keep
                // only procedures assigned to the station. The client name prefers the client set
                // on the job over the transaction's client. type_client 1 shows the name alone;
                // other types show first name plus name. WHERE 1 = 1 lets every optional filter
                // start with AND.
                commande.CommandText = "SELECT pf.*, pfa.nom, t.reference, IF(u.id IS NULL, NULL, CONCAT(u.prenom, ' ', u.nom)) Vendeur, IF(u1.id IS NULL, NULL, CONCAT(u1.prenom, ' ', u1.nom)) UsagerCreateur, IF(u2.id IS NULL, NULL, CONCAT(u2.prenom, ' ', u2.nom)) UsagerApprouve, pc.nom, IFNULL(dtl.description, IF(@isAnglais = 1, p.descriptionan, p.descriptionfr)), p.numero, um.codefr, t.date_transaction, t.date_requise, if(c2.idclient is not null, IF(c2.type_client = 1, c2.nom, CONCAT(IFNULL(c2.prenom, ''), ' ', c2.nom)), IF(c.type_client = 1, c.nom, CONCAT(IFNULL(c.prenom, ''), ' ', c.nom))), p.largeur, p.epaisseur, p.couvrance, (SELECT SUM(quantite) FROM produit_fabrication_stocklocalisation AS pfs WHERE pfs.idfabrication_produit = pf.idfabrication_produit and pfs.type = @typeallocation), p.UniteMesureProduit, p.conversion_metre_carre, proc_info.CodesProcede, proc_info.DescriptionsProcede, proc_info.NbErreurSignalee, proc_info.NbEnSousTraitance, proc_info.NbDoitEtreApprouve, proc_info.NbProcedeComplete, proc_info.NbTotalProcede, proc_info.NbProcedeEnCours, proc_info.NbProcedeEnPause, CONCAT(if(@isAnglais = 1 and pf3.description_an is not null,pf3.description_an,pf3.description), IF(pfp1.option_supplementaire IS NOT NULL AND pfp1.option_supplementaire <> '', CONCAT(' (', pfp1.option_supplementaire, ')'), '')),l.nometagere FROM produit_fabrication AS pf JOIN stock AS s ON s.id = pf.idstock_initial JOIN produit AS p ON p.id = s.idproduit LEFT JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = pf.idlignetransaction LEFT JOIN transactions AS t ON t.idtransactions = dtl.idtransaction LEFT JOIN projet_contracteur AS pc ON pc.id = t.idprojet_contracteur LEFT JOIN usager AS u ON u.id = t.idusager_vendeur JOIN usager AS u1 ON u1.id = pf.idusager_creation LEFT JOIN usager AS u2 ON u2.id = pf.idusager_approuve LEFT JOIN poste_fabrication AS pfa ON pfa.idposte_fabrication = pf.idposte_fabrication_encours LEFT JOIN unite_vente AS um ON um.id = p.unitemesureproduit LEFT JOIN client_s AS c ON c.idclient = t.idclient left join client_s as c2 on c2.idclient = pf.idclient left join localisation as l on l.id = pf.idlocalisation_fabrication LEFT JOIN (SELECT pfp.idfabrication_produit, GROUP_CONCAT(CONCAT(pf2.code, IF(pfp.option_supplementaire IS NOT NULL AND pfp.option_supplementaire <> '', CONCAT(' (', pfp.option_supplementaire, ')'), '')) SEPARATOR ', ') AS CodesProcede, GROUP_CONCAT(CONCAT(if(@isAnglais = 1 and pf2.description_an is not null,pf2.description_an,pf2.description), IF(pfp.option_supplementaire IS NOT NULL AND pfp.option_supplementaire <> '', CONCAT(' (', pfp.option_supplementaire, ')'), '')) SEPARATOR ', ') AS DescriptionsProcede, SUM(pfp.erreur_signalee) AS NbErreurSignalee, SUM(CASE WHEN pfp.complete = 0 and pfp.idfabrication_soustraitant > 0 THEN 1 ELSE 0 END) AS NbEnSousTraitance, SUM(pfp.doit_etre_approuve) AS NbDoitEtreApprouve, SUM(CASE WHEN pfp.complete = 1 THEN 1 ELSE 0 END) AS NbProcedeComplete, COUNT(*) AS NbTotalProcede, SUM(CASE WHEN pfp.complete = 0 AND EXISTS( SELECT 1 FROM produit_fabrication_procede_detail AS pfpd WHERE pfpd.idprocede_fabrication = pfp.idprocede_fabrication AND pfpd.idfabrication_produit = pfp.idfabrication_produit AND pfpd.debut_production IS NOT NULL AND pfpd.fin_production IS NULL) THEN 1 ELSE 0 END) AS NbProcedeEnCours, SUM(CASE WHEN pfp.complete = 0 AND EXISTS( SELECT 1 FROM produit_fabrication_procede_detail AS pfpd WHERE pfpd.idprocede_fabrication = pfp.idprocede_fabrication AND pfpd.idfabrication_produit = pfp.idfabrication_produit AND pfpd.debut_production IS NOT NULL AND pfpd.fin_production IS NOT NULL) THEN 1 ELSE 0 END) AS NbProcedeEnPause FROM produit_fabrication_procede AS pfp JOIN procede_fabrication AS pf2 ON pf2.idprocede = pfp.idprocede_fabrication GROUP BY pfp.idfabrication_produit) AS proc_info ON proc_info.idfabrication_produit = pf.idfabrication_produit join produit_fabrication_procede as pfp1 on pfp1.idfabrication_produit = pf.idfabrication_produit JOIN procede_fabrication AS pf3 ON pf3.idprocede = pfp1.idprocede_fabrication join procede_fabrication_poste as pfposte on pfposte.idprocede = pf3.idprocede and pfposte.idposte_fabrication = @idpostefabrication WHERE 1 = 1 ";
                // A job counts as complete once it has a final stock row; idstock_final 0 means
                // none yet.
                if (exclurelesproduitscomplete) commande.CommandText += " AND pf.idstock_final = 0 ";
                if (idpostefabrication > 0) commande.CommandText += " AND pf.idposte_fabrication_encours = @idpostefabrication ";
                if (idsuccursale > 0) commande.CommandText += " AND pf.idsuccursale = @idsuccursale ";
                // Grouping by job and procedure yields one row per station procedure. A job with
                // two procedures on this station therefore appears twice, each with its own text
                // in column 49.
                commande.CommandText += " group by pfp1.idfabrication_produit,pfp1.idprocede_fabrication ";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Produit.Fabrication> liste = new List<Entites.Produit.Fabrication>();

                while (reader.Read())
                {
                    // Positions 0 to 21 follow the column order of produit_fabrication, so adding
                    // or reordering table columns shifts every index below.
                    int idfabrication = reader.GetInt32(0);
                    int? idlignetransaction = reader.IsDBNull(1) ? null : (int?)reader.GetInt32(1);
                    int idstockinitial = reader.GetInt32(2);
                    int idstockfinal = reader.GetInt32(3);
                    DateTime datecommence = reader.GetDateTime(4);
                    DateTime? datedebut = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5);
                    DateTime? datefin = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6);
                    int idusagercreation = reader.GetInt32(7);
                    int? idusagerapprouve = reader.IsDBNull(8) ? (int?)null : reader.GetInt32(8);
                    int idpostefabricationencours = reader.GetInt32(9);
                    decimal quantiteaproduire = reader.GetDecimal(10);
                    bool attenteapprobation = reader.GetBoolean(11);
                    decimal qteproduite = reader.GetDecimal(12);
                    decimal? largeur = reader.IsDBNull(13) ? (decimal?)null : reader.GetDecimal(13);
                    decimal? epaisseur = reader.IsDBNull(14) ? (decimal?)null : reader.GetDecimal(14);
                    decimal? couvrance = reader.IsDBNull(15) ? (decimal?)null : reader.GetDecimal(15);
                    string commentaire = reader.IsDBNull(16) ? null : reader.GetString(16);
                    DateTime? daterequise = reader.IsDBNull(17) ? (DateTime?)null : reader.GetDateTime(17);
                    decimal? pourcentagehumidite = reader.IsDBNull(18) ? (decimal?)null : reader.GetDecimal(18);
                    int idsuccursalefabrication = reader.GetInt32(19);
                    int? idclient = reader.IsDBNull(20) ? (int?)null : reader.GetInt32(20);

                    // Column 21 is passed as the constructor's last argument.
                    Entites.Produit.Fabrication fabrication = new Entites.Produit.Fabrication(idfabrication, idlignetransaction, idstockinitial, idstockfinal, datecommence, datedebut, datefin, idusagercreation, idusagerapprouve, idpostefabricationencours, quantiteaproduire, attenteapprobation, qteproduite, largeur, epaisseur, couvrance, commentaire, daterequise, pourcentagehumidite, idsuccursalefabrication, idclient, reader.GetInt32(21));
                    if (!reader.IsDBNull(22)) fabrication.NomPosteFabrication = reader.GetString(22);
                    // The transaction reference is read as an integer and stored as text.
                    if (!reader.IsDBNull(23)) fabrication.ReferenceTransaction = Convert.ToString(reader.GetInt32(23));
                    if (!reader.IsDBNull(24)) fabrication.VendeurTransaction = reader.GetString(24);
                    if (!reader.IsDBNull(25)) fabrication.UsagerCreateur = reader.GetString(25);
                    if (!reader.IsDBNull(26)) fabrication.UsagerApprouve = reader.GetString(26);
                    if (!reader.IsDBNull(27)) fabrication.NomProjet = reader.GetString(27);
                    if (!reader.IsDBNull(28)) fabrication.Produit = reader.GetString(28);
                    if (!reader.IsDBNull(29)) fabrication.CodeProduit = reader.GetString(29);
                    if (!reader.IsDBNull(30)) fabrication.UM = reader.GetString(30);
                    if (!reader.IsDBNull(31)) fabrication.DateTransaction = reader.GetDateTime(31);
                    // The transaction's required date fills in only when the job has no required
                    // date of its own.
                    if (!reader.IsDBNull(32) && !fabrication.DateRequise.HasValue) fabrication.DateRequise = reader.GetDateTime(32);
                    if (!reader.IsDBNull(33)) fabrication.ClientTransaction = reader.GetString(33);

                    // Product dimensions, with 0 when missing, feed the unit conversions of the
                    // quantities to produce and allocated.
                    decimal dlargeur = reader.IsDBNull(34) ? 0 : reader.GetDecimal(34);
                    decimal depaisseur = reader.IsDBNull(35) ? 0 : reader.GetDecimal(35);
                    decimal dcouvrance = reader.IsDBNull(36) ? 0 : reader.GetDecimal(36);
                    // The SUM is NULL when no intrant allocation exists, so QteAlloue then keeps
                    // its initial value.
                    if (!reader.IsDBNull(37)) fabrication.QteAlloue = reader.GetDecimal(37);
                    int idunitemesure = reader.GetInt32(38);
                    // The product's unit id is resolved against the caller's list; its TypeMesure
                    // selects the conversions further down.
                    Mesure unitemesure = lstMesures.Find(m => m.Id == idunitemesure);
                    if (!reader.IsDBNull(40)) fabrication.CodesProcedes = reader.GetString(40);
                    if (!reader.IsDBNull(41)) fabrication.DescriptionProcedes = reader.GetString(41);
                    // Aggregates from proc_info are treated as 0 when NULL, and each flag is true
                    // when at least one procedure of the job has that state. Example: two
                    // procedures with erreur_signalee 1 and 0 sum to 1, so ErreurSignalee is true.
                    fabrication.ErreurSignalee = !reader.IsDBNull(42) && reader.GetInt32(42) > 0;
                    fabrication.EnSousTraitance = !reader.IsDBNull(43) && reader.GetInt32(43) > 0;
                    fabrication.DoitEtreApprouve = !reader.IsDBNull(44) && reader.GetInt32(44) > 0;
                    // Procedures counted as complete, e.g. 3 of 5 totals, let the status
                    // calculation judge progress.
                    int complete = reader.IsDBNull(45) ? 0 : reader.GetInt32(45);
                    int nbrtotalprocedes = reader.IsDBNull(46) ? 0 : reader.GetInt32(46);
                    fabrication.NbreProcedeComplete = complete;
                    fabrication.NbreProcedeTotal = nbrtotalprocedes;
                    // In progress means an unfinished procedure with a detail row that has a start
                    // and no end. Paused means an unfinished procedure with a detail row that has
                    // both start and end.
                    fabrication.NbrProcedeEnCours = reader.IsDBNull(47) ? 0 : reader.GetInt32(47);
                    fabrication.NbrProcedeEnPause = reader.IsDBNull(48) ? 0 : reader.GetInt32(48);
                    // Holds the station procedure of this row, with any supplementary option
                    // appended in parentheses.
                    fabrication.ProcedesPourPosteFabrication = reader.GetString(49);
                    if (!reader.IsDBNull(50)) fabrication.NomLocalisationActuelle = reader.GetString(50);
                    // Must run after the flags and counters above are set, since the status is
                    // computed from the filled object; the display string is then derived from
                    // that status.
                    fabrication.StatutFabrication = Entites.Produit.Fabrication.CalculerStatutFabrication(fabrication);
                    fabrication.StatutString = Entites.Produit.Fabrication.StatutToString(isAnglais, fabrication.StatutFabrication);
                    //Donner le statut de soustraitance si l'etat est soustraitance
                    if (fabrication.EnSousTraitance)
                        fabrication.IdPosteFabricationActuel = -1;
                    // Each quantity string starts with the value in the product's own unit; the
                    // blocks below append converted lines, giving for example "12 <code>" on the
                    // first line and the converted value on the next.
                    fabrication.QteAProduireUM = Methodes.DecimalToString(fabrication.QteAProduire) + " " + fabrication.UM;
                    fabrication.QteAlloueUM = Methodes.DecimalToString(fabrication.QteAlloue) + " " + fabrication.UM;
                    fabrication.QteProduiteEnCoursUM = Methodes.DecimalToString(fabrication.QteProduiteEnCours) + " " + fabrication.UM;
                    // Two secondary units are chosen from the product's measure type. Linear foot
                    // adds square foot and pmp, square foot adds linear foot and pmp, and pmp adds
                    // square foot and linear foot, held in mespmp. Other types add nothing.
                    Mesure mespieds = null, mespmp = null;
                    if (unitemesure.TypeMesure == Mesure.TypeUniteMesure.piedlineairecouvrance)
                    {
                        mespieds = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.piedcarrecouvrance);
                        mespmp = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.pmp);
                    }
                    else if (unitemesure.TypeMesure == Mesure.TypeUniteMesure.piedcarrecouvrance)
                    {
                        mespieds = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.piedlineairecouvrance);
                        mespmp = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.pmp);
                    }
                    else if (unitemesure.TypeMesure == Mesure.TypeUniteMesure.pmp)
                    {
                        mespieds = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.piedcarrecouvrance);
                        mespmp = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.piedlineairecouvrance);
                    }
                    // Each conversion asks ConvertirQte for 4 decimals and appends a line only
                    // when its first result is true. The quantity produced in progress uses the
                    // job's own width, thickness and coverage, each 0 when null, while the other
                    // two use the product's values.
                    if (mespieds != null)
                    {
                        var (convertirqteaproduire, qteconvertieaproduire) = Methodes.ConvertirQte(null, fabrication.QteAProduire, unitemesure.TypeMesure, mespieds.TypeMesure, 4, depaisseur, dlargeur, dcouvrance);
                        if (convertirqteaproduire) fabrication.QteAProduireUM += Environment.NewLine + Methodes.DecimalToString(qteconvertieaproduire) + " " + mespieds.Code;
                        var (convertirqteallouee, qteconvertiealouee) = Methodes.ConvertirQte(null, fabrication.QteAlloue, unitemesure.TypeMesure, mespieds.TypeMesure, 4, depaisseur, dlargeur, dcouvrance);
                        if (convertirqteallouee) fabrication.QteAlloueUM += Environment.NewLine + Methodes.DecimalToString(qteconvertiealouee) + " " + mespieds.Code;
                        var (convertiprodencours, qteconverprodencours) = Methodes.ConvertirQte(null, fabrication.QteProduiteEnCours, unitemesure.TypeMesure, mespieds.TypeMesure, 4, fabrication.Epaisseur ?? 0, fabrication.Largeur ?? 0, fabrication.Couvrance ?? 0);
                        if (convertiprodencours) fabrication.QteProduiteEnCoursUM += Environment.NewLine + Methodes.DecimalToString(qteconverprodencours) + " " + mespieds.Code;
                    }
                    // Same three conversions as above, toward the second secondary unit, appended
                    // after the first unit's lines.
                    if (mespmp != null)
                    {
                        var (convertirqteaproduire, qteconvertieaproduire) = Methodes.ConvertirQte(null, fabrication.QteAProduire, unitemesure.TypeMesure, mespmp.TypeMesure, 4, depaisseur, dlargeur, dcouvrance);
                        if (convertirqteaproduire) fabrication.QteAProduireUM += Environment.NewLine + Methodes.DecimalToString(qteconvertieaproduire) + " " + mespmp.Code;
                        var (convertirqteallouee, qteconvertiealouee) = Methodes.ConvertirQte(null, fabrication.QteAlloue, unitemesure.TypeMesure, mespmp.TypeMesure, 4, depaisseur, dlargeur, dcouvrance);
                        if (convertirqteallouee) fabrication.QteAlloueUM += Environment.NewLine + Methodes.DecimalToString(qteconvertiealouee) + " " + mespmp.Code;
                        var (convertiprodencours, qteconverprodencours) = Methodes.ConvertirQte(null, fabrication.QteProduiteEnCours, unitemesure.TypeMesure, mespmp.TypeMesure, 4, fabrication.Epaisseur ?? 0, fabrication.Largeur ?? 0, fabrication.Couvrance ?? 0);
                        if (convertiprodencours) fabrication.QteProduiteEnCoursUM += Environment.NewLine + Methodes.DecimalToString(qteconverprodencours) + " " + mespmp.Code;
                    }
                    liste.Add(fabrication);
                }
                // The reader is closed before the parameters are cleared and the command is
                // returned to the caller for another query on the same connection.
                reader.Dispose();
                // Clearing the parameters keeps them from carrying into the next query that uses
                // this command.
                commande.Parameters.Clear();
                return liste;
            }
            /// <summary>
            /// Returns the job whose idfabrication_produit matches, or null when no row is found.
            /// Only the table's own columns are read, so display fields, counters and status stay
            /// unset.
            /// </summary>
            public Entites.Produit.Fabrication GetProduitFabricationParId(MySqlCommand commande, int idfabricationproduit)
            {
                // The parameter is cleared again at the end so the shared command can be reused.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idfabricationproduit;
                commande.CommandText = "SELECT pf.* from produit_fabrication as pf where pf.idfabrication_produit = @id;";
                MySqlDataReader reader = commande.ExecuteReader();
                Entites.Produit.Fabrication fabrication = null;
                // Only the first row is read; the filter on idfabrication_produit is expected to
                // match at most one.
                if (reader.Read())
                {
                    // Same positional mapping as in the list method, so both must change together
                    // if produit_fabrication's columns change.
                    int idfabrication = reader.GetInt32(0);
                    int? idlignetransaction = reader.IsDBNull(1) ? null : (int?)reader.GetInt32(1);
                    int idstockinitial = reader.GetInt32(2);
                    int idstockfinal = reader.GetInt32(3);
                    DateTime datecommence = reader.GetDateTime(4);
                    DateTime? datedebut = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5);
                    DateTime? datefin = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6);
                    int idusagercreation = reader.GetInt32(7);
                    int? idusagerapprouve = reader.IsDBNull(8) ? (int?)null : reader.GetInt32(8);
                    int idpostefabricationencours = reader.GetInt32(9);
                    decimal quantiteaproduire = reader.GetDecimal(10);
                    bool attenteapprobation = reader.GetBoolean(11);
                    decimal qteproduite = reader.GetDecimal(12);
                    decimal? largeur = reader.IsDBNull(13) ? (decimal?)null : reader.GetDecimal(13);
                    decimal? epaisseur = reader.IsDBNull(14) ? (decimal?)null : reader.GetDecimal(14);
                    decimal? couvrance = reader.IsDBNull(15) ? (decimal?)null : reader.GetDecimal(15);
                    string commentaire = reader.IsDBNull(16) ? null : reader.GetString(16);
                    DateTime? daterequise = reader.IsDBNull(17) ? (DateTime?)null : reader.GetDateTime(17);
                    decimal? pourcentagehumidite = reader.IsDBNull(18) ? (decimal?)null : reader.GetDecimal(18);
                    int idsuccursalefabrication = reader.GetInt32(19);
                    int? idclient = reader.IsDBNull(20) ? (int?)null : reader.GetInt32(20);
                    fabrication = new Entites.Produit.Fabrication(idfabrication, idlignetransaction, idstockinitial, idstockfinal, datecommence, datedebut, datefin, idusagercreation, idusagerapprouve, idpostefabricationencours, quantiteaproduire, attenteapprobation, qteproduite, largeur, epaisseur, couvrance, commentaire, daterequise, pourcentagehumidite, idsuccursalefabrication, idclient, reader.GetInt32(21));
                }
                // Disposed before clearing the parameters, whether or not a row was found.
                reader.Dispose();
                commande.Parameters.Clear();
                return fabrication;
            }
        }
    }

}
