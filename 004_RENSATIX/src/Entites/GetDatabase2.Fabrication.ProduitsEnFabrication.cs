/*
 * Loads products in fabrication from MySQL for production lists. One large SELECT joins each
 * produit_fabrication row to its stock product, transaction, users, client, location and a
 * per-fabrication procédé summary, with optional filters by poste, succursale and single
 * fabrication id. Each row builds a Fabrication through its constructor from the first 22 columns,
 * then fills display fields, procédé counters, progression, status and quantity strings.
 * Quantities are also shown converted into the other coverage units found in lstMesures. The
 * caller supplies the command and its connection; the method replaces CommandText, adds its
 * parameters and clears them before returning.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static RENSATIX.Methodes;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Fabrication
        {
            /// <summary>
            /// Returns one Fabrication per matching row, in whatever order MySQL returns them,
            /// since the query has no ORDER BY. A filter of 0 or less is skipped entirely, so
            /// passing 0 for idpostefabrication, idsuccursale and idproduitfabrication lists every
            /// fabrication. lstMesures must contain the unit of measure of each returned product,
            /// because the lookup result is dereferenced without a null check.
            /// </summary>
            public List<Entites.Produit.Fabrication> GetLstProduitEnFabrication(MySqlConnector.MySqlCommand commande, bool exclurelesproduitscomplete, int idpostefabrication, int idsuccursale, bool isAnglais, List<Mesure> lstMesures, int idproduitfabrication = 0)
            {
                // Each parameter is added under the same > 0 test as its WHERE clause below, so
                // the SQL never refers to a parameter that was not added.
                if (idpostefabrication > 0) commande.Parameters.Add("@idpostefabrication", MySqlConnector.MySqlDbType.Int32).Value = idpostefabrication;
                if (idsuccursale > 0) commande.Parameters.Add("@idsuccursale", MySqlConnector.MySqlDbType.Int32).Value = idsuccursale;
                // The flag is sent as 0 or 1. The SQL tests @isAnglais = 1 to choose the English
                // product and procédé descriptions, and falls back to the French procédé text when
                // description_an is null.
                commande.Parameters.Add("@isAnglais", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(isAnglais);
                // The allocated quantity sums only stock localisation rows of the intrant type.
                commande.Parameters.Add("@typeallocation", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(Entites.Produit.Fabrication.StockLocalisation.Type.intrant);
                if (idproduitfabrication > 0) commande.Parameters.Add("@idproduitfabrication", MySqlConnector.MySqlDbType.Int32).Value = idproduitfabrication;
                // pf.* must yield exactly the 22 columns read at ordinals 0 to 21, because every
                // later column is read by position: 22 is pfa.nom, and so on through 50,
                // l.nometagere. The client name prefers the fabrication's own client (c2) over the
                // transaction's client; type_client 1 gives the name alone, otherwise prenom and
                // nom. proc_info groups produit_fabrication_procede per fabrication, so a
                // fabrication with no procédé has no match and all its counters come back NULL.
                // WHERE 1=1 lets each optional filter simply append AND.
                commande.CommandText = "SELECT pf.*, pfa.nom, t.reference, IF(u.id IS NULL, NULL, CONCAT(u.prenom, ' ', u.nom)) Vendeur, IF(u1.id IS NULL, NULL, CONCAT(u1.prenom, ' ', u1.nom)) UsagerCreateur, IF(u2.id IS NULL, NULL, CONCAT(u2.prenom, ' ', u2.nom)) UsagerApprouve, pc.nom, IFNULL(dtl.description, IF(@isAnglais = 1, p.descriptionan, p.descriptionfr)), p.numero, um.codefr, t.date_transaction, t.date_requise, if(c2.idclient is not null, IF(c2.type_client = 1, c2.nom, CONCAT(IFNULL(c2.prenom, ''), ' ', c2.nom)), IF(c.type_client = 1, c.nom, CONCAT(IFNULL(c.prenom, ''), ' ', c.nom))), p.largeur, p.epaisseur, p.couvrance, (SELECT SUM(quantite) FROM produit_fabrication_stocklocalisation AS pfs WHERE pfs.idfabrication_produit = pf.idfabrication_produit and pfs.type = @typeallocation), p.UniteMesureProduit, p.conversion_metre_carre, proc_info.CodesProcede, proc_info.DescriptionsProcede, proc_info.NbErreurSignalee, proc_info.NbEnSousTraitance, proc_info.NbDoitEtreApprouve, proc_info.NbProcedeComplete, proc_info.NbTotalProcede, proc_info.NbProcedeEnCours, proc_info.NbProcedeEnPause, proc_info.NbEnSousTraitanceComplete,l.nometagere FROM produit_fabrication AS pf JOIN stock AS s ON s.id = pf.idstock_initial JOIN produit AS p ON p.id = s.idproduit LEFT JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = pf.idlignetransaction LEFT JOIN transactions AS t ON t.idtransactions = dtl.idtransaction LEFT JOIN projet_contracteur AS pc ON pc.id = t.idprojet_contracteur LEFT JOIN usager AS u ON u.id = t.idusager_vendeur JOIN usager AS u1 ON u1.id = pf.idusager_creation LEFT JOIN usager AS u2 ON u2.id = pf.idusager_approuve LEFT JOIN poste_fabrication AS pfa ON pfa.idposte_fabrication = pf.idposte_fabrication_encours LEFT JOIN unite_vente AS um ON um.id = p.unitemesureproduit LEFT JOIN client_s AS c ON c.idclient = t.idclient left join client_s as c2 on c2.idclient = pf.idclient left join localisation as l on l.id = pf.idlocalisation_fabrication LEFT JOIN ( SELECT pfp.idfabrication_produit, GROUP_CONCAT(CONCAT(pf2.code, IF(pfp.option_supplementaire IS NOT NULL AND pfp.option_supplementaire <> '', CONCAT(' (', pfp.option_supplementaire, ')'), '')) SEPARATOR ', ') AS CodesProcede, GROUP_CONCAT(CONCAT(if(@isAnglais = 1 and pf2.description_an is not null,pf2.description_an,pf2.description), IF(pfp.option_supplementaire IS NOT NULL AND pfp.option_supplementaire <> '', CONCAT(' (', pfp.option_supplementaire, ')'), '')) SEPARATOR ', ') AS DescriptionsProcede, SUM(pfp.erreur_signalee) AS NbErreurSignalee, SUM(CASE WHEN pfp.complete = 0 and pfp.idfabrication_soustraitant > 0 THEN 1 ELSE 0 END) AS NbEnSousTraitance, SUM(CASE WHEN pfp.idfabrication_soustraitant > 0 THEN 1 ELSE 0 END) as NbEnSousTraitanceComplete, SUM(pfp.doit_etre_approuve) AS NbDoitEtreApprouve, SUM(CASE WHEN pfp.complete = 1 THEN 1 ELSE 0 END) AS NbProcedeComplete, COUNT(*) AS NbTotalProcede, SUM(CASE WHEN pfp.complete = 0 AND EXISTS ( SELECT 1 FROM produit_fabrication_procede_detail AS pfpd WHERE pfpd.idprocede_fabrication = pfp.idprocede_fabrication AND pfpd.idfabrication_produit = pfp.idfabrication_produit AND pfpd.debut_production IS NOT NULL AND pfpd.fin_production IS NULL ) THEN 1 ELSE 0 END) AS NbProcedeEnCours, SUM(CASE WHEN pfp.complete = 0 AND EXISTS ( SELECT 1 FROM produit_fabrication_procede_detail AS pfpd WHERE pfpd.idprocede_fabrication = pfp.idprocede_fabrication AND pfpd.idfabrication_produit = pfp.idfabrication_produit AND pfpd.debut_production IS NOT NULL AND pfpd.fin_production IS NOT NULL ) THEN 1 ELSE 0 END) AS NbProcedeEnPause FROM produit_fabrication_procede AS pfp JOIN procede_fabrication AS pf2 ON pf2.idprocede = pfp.idprocede_fabrication GROUP BY pfp.idfabrication_produit ) AS proc_info ON proc_info.idfabrication_produit = pf.idfabrication_produit WHERE 1=1 ";
                // A fabrication whose idstock_final is still 0 has no final stock yet, so this
                // keeps only unfinished fabrications.
                if (exclurelesproduitscomplete) commande.CommandText += " AND pf.idstock_final = 0 ";
                if (idpostefabrication > 0) commande.CommandText += " AND pf.idposte_fabrication_encours = @idpostefabrication ";
                if (idsuccursale > 0) commande.CommandText += " AND pf.idsuccursale = @idsuccursale ";
                if (idproduitfabrication > 0) commande.CommandText += " AND pf.idfabrication_produit = @idproduitfabrication ";
                var reader = commande.ExecuteReader();
                var lst = new List<Entites.Produit.Fabrication>();
                while (reader.Read())
                {
                    // Ordinals 0 to 21 are the produit_fabrication columns in table order. The
                    // nullable ones become null instead of being read.
                    var fabrication = new Entites.Produit.Fabrication(reader.GetInt32(0),
                        reader.IsDBNull(1) ? (int?)null : reader.GetInt32(1),
                        reader.GetInt32(2),
                        reader.GetInt32(3),
                        reader.GetDateTime(4),
                        reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5),
                        reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                        reader.GetInt32(7),
                        reader.IsDBNull(8) ? (int?)null : reader.GetInt32(8),
                        reader.GetInt32(9),
                        reader.GetDecimal(10),
                        reader.GetBoolean(11),
                        reader.GetDecimal(12),
                        reader.IsDBNull(13) ? (decimal?)null : reader.GetDecimal(13),
                        reader.IsDBNull(14) ? (decimal?)null : reader.GetDecimal(14),
                        reader.IsDBNull(15) ? (decimal?)null : reader.GetDecimal(15),
                        reader.IsDBNull(16) ? null : reader.GetString(16),
                        reader.IsDBNull(17) ? (DateTime?)null : reader.GetDateTime(17),
                        reader.IsDBNull(18) ? (decimal?)null : reader.GetDecimal(18),
                        reader.GetInt32(19),
                        reader.IsDBNull(20) ? (int?)null : reader.GetInt32(20),
                        reader.GetInt32(21));
                    if (!reader.IsDBNull(22)) fabrication.NomPosteFabrication = reader.GetString(22);
                    // t.reference is read as an integer and stored as text. It is NULL when the
                    // fabrication has no transaction line, and then the property is left unset.
                    if (!reader.IsDBNull(23)) fabrication.ReferenceTransaction = Convert.ToString(reader.GetInt32(23));
                    if (!reader.IsDBNull(24)) fabrication.VendeurTransaction = reader.GetString(24);
                    if (!reader.IsDBNull(25)) fabrication.UsagerCreateur = reader.GetString(25);
                    if (!reader.IsDBNull(26)) fabrication.UsagerApprouve = reader.GetString(26);
                    if (!reader.IsDBNull(27)) fabrication.NomProjet = reader.GetString(27);
                    // Ordinal 28 is the transaction line's description when there is one,
                    // otherwise the product description in the chosen language.
                    if (!reader.IsDBNull(28)) fabrication.Produit = reader.GetString(28);
                    if (!reader.IsDBNull(29)) fabrication.CodeProduit = reader.GetString(29);
                    if (!reader.IsDBNull(30)) fabrication.UM = reader.GetString(30);
                    if (!reader.IsDBNull(31)) fabrication.DateTransaction = reader.GetDateTime(31);
                    // The transaction's required date fills DateRequise only when the fabrication
                    // row did not already set one.
                    if (!reader.IsDBNull(32) && fabrication.DateRequise == null) fabrication.DateRequise = reader.GetDateTime(32);
                    if (!reader.IsDBNull(33)) fabrication.ClientTransaction = reader.GetString(33);
                    // Ordinals 34, 35 and 36 are p.largeur, p.epaisseur and p.couvrance, each 0
                    // when missing. These three values are what the conversions of QteAProduire
                    // and QteAlloue receive below.
                    var longueur = reader.IsDBNull(34) ? 0M : reader.GetDecimal(34);
                    var largeur = reader.IsDBNull(35) ? 0M : reader.GetDecimal(35);
                    var conversion_metre_carre = reader.IsDBNull(36) ? 0M : reader.GetDecimal(36);
                    // SUM over no intrant rows yields NULL, and QteAlloue then keeps the value the
                    // constructor gave it.
                    if (!reader.IsDBNull(37)) fabrication.QteAlloue = reader.GetDecimal(37);
                    // Ordinal 38 is the product's unit id, which is matched against Mesure.Id to
                    // find the product's own unit type.
                    var idunitemesure = reader.GetInt32(38);
                    var mProduit = lstMesures.Find(m => m.Id == idunitemesure);

                    // couverture procédés / erreur signalée / en sous-traitance
                    if (!reader.IsDBNull(40)) fabrication.CodesProcedes = reader.GetString(40);
                    if (!reader.IsDBNull(41)) fabrication.DescriptionProcedes = reader.GetString(41);
                    // These counters are NULL when the fabrication has no procédé, and are then
                    // read as false or 0. For example, NbErreurSignalee = 2 sets ErreurSignalee to
                    // true.
                    fabrication.ErreurSignalee = !reader.IsDBNull(42) && reader.GetInt32(42) > 0;
                    fabrication.EnSousTraitance = !reader.IsDBNull(43) && reader.GetInt32(43) > 0;
                    fabrication.DoitEtreApprouve = !reader.IsDBNull(44) && reader.GetInt32(44) > 0;
                    var nbComplete = reader.IsDBNull(45) ? 0 : reader.GetInt32(45);
                    var nbTotal = reader.IsDBNull(46) ? 0 : reader.GetInt32(46);
                    fabrication.NbreProcedeComplete = nbComplete;
                    fabrication.NbreProcedeTotal = nbTotal;

                    // A procédé counts as en cours when it is incomplete and has a detail row that
                    // is started but not finished. It counts as en pause when it is incomplete and
                    // has a detail row that is both started and finished. An incomplete procédé
                    // with one row of each kind counts in both.
                    fabrication.NbrProcedeEnCours = reader.IsDBNull(47) ? 0 : reader.GetInt32(47);
                    fabrication.NbrProcedeEnPause = reader.IsDBNull(48) ? 0 : reader.GetInt32(48);

                    // Ordinal 49 counts every procédé with a subcontractor, complete or not,
                    // whereas EnSousTraitance above counts only incomplete ones. A fabrication
                    // whose subcontracted procédé is done therefore keeps this true while
                    // EnSousTraitance is false.
                    fabrication.PeutImprimerBonSousTraitant = !reader.IsDBNull(49) && reader.GetInt32(49) > 0;

                    if (!reader.IsDBNull(50)) fabrication.NomLocalisationActuelle = reader.GetString(50);

                    // progression à partir des procédés + qté en cours/à produire
                    fabrication.Progression = Entites.Produit.Fabrication.CalculerProgression(nbComplete, nbTotal, fabrication.QteProduiteEnCours, fabrication.QteAProduire);

                    // agrège un statut unique
                    fabrication.StatutFabrication = Entites.Produit.Fabrication.CalculerStatutFabrication(fabrication);
                    // The status is computed after every field above is filled in, since the whole
                    // object is passed. It is also computed before IdPosteFabricationActuel is set
                    // to -1 below.
                    fabrication.StatutString = Entites.Produit.Fabrication.StatutToString(isAnglais, fabrication.StatutFabrication);

                    // Each display string starts with the quantity in the product's own unit code.
                    // The conversions below append further lines to it.
                    fabrication.QteAProduireUM = Methodes.DecimalToString(fabrication.QteAProduire) + " " + fabrication.UM;
                    fabrication.QteAlloueUM = Methodes.DecimalToString(fabrication.QteAlloue) + " " + fabrication.UM;
                    fabrication.QteProduiteEnCoursUM = Methodes.DecimalToString(fabrication.QteProduiteEnCours) + " " + fabrication.UM;

                    // S’il est en sous-traitance, change le poste pour celui du sous-traitant, mais on ne change pas le poste initial
                    if (fabrication.EnSousTraitance == true) fabrication.IdPosteFabricationActuel = -1;

                    // on doit convertir les unités
                    Mesure mesureOppose = null;
                    // For each of the three coverage unit types, mesureOppose and mesureConversion
                    // are the other two types, looked up in lstMesures. Any other unit type leaves
                    // both null, and no conversion line is added.
                    Mesure mesureConversion = null;
                    if (mProduit.TypeMesure == Mesure.TypeUniteMesure.piedlineairecouvrance)
                    {
                        mesureOppose = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.piedcarrecouvrance);
                        mesureConversion = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.pmp);
                    }
                    else if (mProduit.TypeMesure == Mesure.TypeUniteMesure.piedcarrecouvrance)
                    {
                        mesureOppose = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.piedlineairecouvrance);
                        mesureConversion = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.pmp);
                    }
                    else if (mProduit.TypeMesure == Mesure.TypeUniteMesure.pmp)
                    {
                        mesureOppose = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.piedcarrecouvrance);
                        mesureConversion = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.piedlineairecouvrance); ;
                    }
                    // A conversion line is appended only when ConvertirQte reports success in
                    // Item1, so a failed conversion leaves the string unchanged. For example, a
                    // product in piedcarrecouvrance shows its own quantity, then a
                    // piedlineairecouvrance line, then a pmp line.
                    if (mesureOppose != null)
                    {
                        var conveAProduire = Methodes.ConvertirQte(null, fabrication.QteAProduire, mProduit.TypeMesure, mesureOppose.TypeMesure, 4, largeur, longueur, conversion_metre_carre);
                        if (conveAProduire.Item1) fabrication.QteAProduireUM += Environment.NewLine + Methodes.DecimalToString(conveAProduire.Item2) + " " + mesureOppose.Code;

                        var conveAlloue = Methodes.ConvertirQte(null, fabrication.QteAlloue, mProduit.TypeMesure, mesureOppose.TypeMesure, 4, largeur, longueur, conversion_metre_carre);
                        if (conveAlloue.Item1) fabrication.QteAlloueUM += Environment.NewLine + Methodes.DecimalToString(conveAlloue.Item2) + " " + mesureOppose.Code;

                        // The quantity in progress is converted with the fabrication's own
                        // Epaisseur, Largeur and Couvrance, each 0 when null. The two quantities
                        // above use the product columns instead.
                        var conveEnCours = Methodes.ConvertirQte(null, fabrication.QteProduiteEnCours, mProduit.TypeMesure, mesureOppose.TypeMesure, 4, fabrication.Epaisseur ?? 0, fabrication.Largeur ?? 0, fabrication.Couvrance ?? 0);
                        if (conveEnCours.Item1) fabrication.QteProduiteEnCoursUM += Environment.NewLine + Methodes.DecimalToString(conveEnCours.Item2) + " " + mesureOppose.Code;
                    }
                    if (mesureConversion != null)
                    {
                        var conveAProduire = Methodes.ConvertirQte(null, fabrication.QteAProduire, mProduit.TypeMesure, mesureConversion.TypeMesure, 4, largeur, longueur, conversion_metre_carre);
                        if (conveAProduire.Item1) fabrication.QteAProduireUM += Environment.NewLine + Methodes.DecimalToString(conveAProduire.Item2) + " " + mesureConversion.Code;

                        var conveAlloue = Methodes.ConvertirQte(null, fabrication.QteAlloue, mProduit.TypeMesure, mesureConversion.TypeMesure, 4, largeur, longueur, conversion_metre_carre);
                        if (conveAlloue.Item1) fabrication.QteAlloueUM += Environment.NewLine + Methodes.DecimalToString(conveAlloue.Item2) + " " + mesureConversion.Code;

                        var conveEnCours = Methodes.ConvertirQte(null, fabrication.QteProduiteEnCours, mProduit.TypeMesure, mesureConversion.TypeMesure, 4, fabrication.Epaisseur ?? 0, fabrication.Largeur ?? 0, fabrication.Couvrance ?? 0);
                        if (conveEnCours.Item1) fabrication.QteProduiteEnCoursUM += Environment.NewLine + Methodes.DecimalToString(conveEnCours.Item2) + " " + mesureConversion.Code;
                    }

                    // fin du traitement
                    lst.Add(fabrication);
                }
                // The reader is disposed so that the connection can run another command. The
                // parameters are cleared so that the caller can reuse commande for another query.
                reader.Dispose();
                commande.Parameters.Clear();
                return lst;
            }
        }
    }
}
