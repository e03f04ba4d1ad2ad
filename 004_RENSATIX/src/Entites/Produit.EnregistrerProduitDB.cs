/*
 * Saves one product to the MySQL `produit` table, choosing between an update and an insert by
 * whether a row with the same product number already exists. The lookup happens first through
 * GetDatabase. Next, the passed object is cleaned in place: zero or negative numbers, default
 * dates and blank strings become null, and a few text fields become empty strings. Every field is
 * then bound as a parameter on a Connexion's command. Finally either an UPDATE on the found row's
 * Id or a positional INSERT runs, and the insert writes the generated key back into the product.
 */
using System;
using MySqlConnector;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DevExpress.XtraBars.Forms;
using System.Net.Mail;
using System.Data.SqlTypes;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using DevExpress.Data.Helpers;

namespace RENSATIX.Entites
{
    public partial class Produit
    {

        /// <summary>
        /// Returns nothing, but mutates Prod: the normalised values and, after an insert, the new
        /// id remain on the caller's object. database, address and pooling are passed unchanged
        /// both to the lookup and to each Connexion, so the lookup and the write target the same
        /// server and schema.
        /// </summary>
        public static void EnregistrerProduitDB(Produit Prod, string database, string address, bool pooling = true)
        {
            // A fresh GetDatabase is built for each save, and its only use here is the single
            // product lookup below.
            GetDatabase getDatabase = new GetDatabase();
            Produit pro = null;
            // The lookup is by Prod.numero, not by Prod.id, so the product number alone decides
            // between update and insert. A product whose id is set but whose number is new is
            // inserted as a new row.
            pro = getDatabase.GetProduit.GetProduitParNumero(Prod.numero, database, address, pooling);
            // A purchase surcharge of zero or less is treated as "no surcharge" and stored as
            // NULL. For example, 0 and -2.5 both become null, while 0.01 is kept.
            if (Prod.SurchargeAchat != null && Prod.SurchargeAchat <= 0)
            {
                Prod.SurchargeAchat = null;
            }
            // new DateTime() is 0001-01-01, the value a date field holds when it was never set.
            // Any time on that day clears the end date, because only the date parts are compared.
            if (Prod.FinPromoCoutant != null && Prod.FinPromoCoutant.Value.Date == new DateTime().Date)
            {
                Prod.FinPromoCoutant = null;
            }
            // These two brand fields get an empty string rather than null. Both bindings call
            // ToUpper() on them, which would throw on null.
            if (Prod.marquePriveeAn == null)
                Prod.marquePriveeAn = string.Empty;
            if (Prod.marquePriveeFr == null)
                Prod.marquePriveeFr = string.Empty;
            // URL, CUP, Style and Couleur are also forced to empty strings. They are stored as ''
            // instead of NULL when missing.
            if (Prod.URL == null)
                Prod.URL = string.Empty;
            if (Prod.CUP == null)
                Prod.CUP = string.Empty;
            if (Prod.Style == null)
                Prod.Style = string.Empty;
            if (Prod.Couleur == null)
                Prod.Couleur = string.Empty;
            // From here, text fields that are null, empty or only whitespace become null. For
            // example, "   " and "" are both written as NULL, and "ABC" is kept as is, without
            // trimming.
            if (string.IsNullOrWhiteSpace(Prod.CodeSolvaria))
                Prod.CodeSolvaria = null;
            if (string.IsNullOrWhiteSpace(Prod.Collection))
                Prod.Collection = null;
            // A weight of exactly zero is cleared, but a negative weight is kept, since only == 0
            // is tested.
            if (Prod.Poid != null && Prod.Poid == 0)
                Prod.Poid = null;
            // UniteMesurePoid is cast to int, and -1 is the value treated as "none"; any other
            // value, including 0, is stored.
            if (Prod.UniteMesurePoid != null && (int)Prod.UniteMesurePoid == -1)
                Prod.UniteMesurePoid = null;
            // Only an exact zero discount is cleared; negative discounts are kept, unlike the
            // surcharge and price checks that clear anything at or below zero.
            if (Prod.EscomptePromotion != null && Prod.EscomptePromotion == 0)
                Prod.EscomptePromotion = null;
            // Unlike the promo end date above, Value is compared without taking .Date. Only
            // exactly midnight on 0001-01-01 is cleared here, and a time on that day is kept.
            if (Prod.DebutEntentePrix != null && Prod.DebutEntentePrix.Value == new DateTime().Date)
                Prod.DebutEntentePrix = null;
            // Same rule as the start date: only the exact default DateTime value becomes null.
            if (Prod.FinEntentePrix != null && Prod.FinEntentePrix.Value == new DateTime().Date)
                Prod.FinEntentePrix = null;
            // Agreement price and cost at or below zero are both cleared, so 0 and negatives are
            // stored as NULL.
            if (Prod.PrixEntente != null && Prod.PrixEntente <= 0)
                Prod.PrixEntente = null;
            if (Prod.CoutEntente != null && Prod.CoutEntente <= 0)
                Prod.CoutEntente = null;
            // As with the promotion discount, only an agreement discount of exactly zero is
            // cleared.
            if (Prod.EscompteEntente != null && Prod.EscompteEntente == 0)
                Prod.EscompteEntente = null;
            if (string.IsNullOrWhiteSpace(Prod.UrlHandle))
                Prod.UrlHandle = null;
            // Thickness is a decimal, hence the 0M literal. Zero or negative thickness is stored
            // as NULL.
            if (Prod.Epaisseur != null && Prod.Epaisseur <= 0M)
                Prod.Epaisseur = null;
            // A sales multiple of zero or less is cleared, so 0 and -1 become NULL and 1 stays.
            if (Prod.EnMultipleDe != null && Prod.EnMultipleDe <= 0)
                Prod.EnMultipleDe = null;
            if (string.IsNullOrWhiteSpace(Prod.EmplacementPlancher))
                Prod.EmplacementPlancher = null;
            if (string.IsNullOrWhiteSpace(Prod.TypeVente))
                Prod.TypeVente = null;
            // A country id of zero or less is stored as NULL.
            if (Prod.IdPays != null && Prod.IdPays <= 0)
                Prod.IdPays = null;
            if (string.IsNullOrWhiteSpace(Prod.Fabricant))
                Prod.Fabricant = null;
            if (string.IsNullOrWhiteSpace(Prod.Importateur))
                Prod.Importateur = null;
            // The remaining numeric fields, PDSF, Couvrance and FacteurMultipleProcede, follow the
            // same rule: at or below zero becomes null.
            if (Prod.PDSF != null && Prod.PDSF <= 0)
                Prod.PDSF = null;
            if (string.IsNullOrWhiteSpace(Prod.CodeHS))
                Prod.CodeHS = null;
            if (Prod.Couvrance != null && Prod.Couvrance <= 0)
                Prod.Couvrance = null;
            if (Prod.FacteurMultipleProcede != null && Prod.FacteurMultipleProcede <= 0)
                Prod.FacteurMultipleProcede = null;

            // The last six descriptive text fields get the same blank-to-null rule as the earlier
            // ones.
            if (string.IsNullOrWhiteSpace(Prod.Essence))
                Prod.Essence = null;
            if (string.IsNullOrWhiteSpace(Prod.Grade))
                Prod.Grade = null;
            if (string.IsNullOrWhiteSpace(Prod.Modele))
                Prod.Modele = null;
            if (string.IsNullOrWhiteSpace(Prod.Surface))
                Prod.Surface = null;
            if (string.IsNullOrWhiteSpace(Prod.Attache))
                Prod.Attache = null;
            if (string.IsNullOrWhiteSpace(Prod.Etat))
                Prod.Etat = null;


            // The UPDATE targets the row by the id of the row just found, so Prod.id does not
            // need to already hold that row's key.
            if (pro != null)
            {
                // The using block disposes the Connexion, and with it presumably its command, even
                // if execution throws. The explicit Close below is then skipped on an exception.
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    // All parameters are added to the command owned by this Connexion, which is
                    // the same object later reached through connexion.MySqlCommande.
                    MySqlCommand commande = connexion.MySqlCommande;
                    // @id is bound from pro.id, so the UPDATE's WHERE clause hits the row found by
                    // number.
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = pro.id;
                    // The number and both descriptions are uppercased before saving. descriptionFr
                    // and descriptionAn are not normalised above, so they must be non-null or
                    // ToUpper() throws.
                    commande.Parameters.Add("@numero", MySqlDbType.VarChar).Value = Prod.numero.ToUpper();
                    commande.Parameters.Add("@descriptionFr", MySqlDbType.VarChar).Value = Prod.descriptionFr.ToUpper();
                    commande.Parameters.Add("@descriptionAn", MySqlDbType.VarChar).Value = Prod.descriptionAn.ToUpper();
                    commande.Parameters.Add("@marquePriveeFr", MySqlDbType.VarChar).Value = Prod.marquePriveeFr.ToUpper();
                    commande.Parameters.Add("@marquePriveeAn", MySqlDbType.VarChar).Value = Prod.marquePriveeAn.ToUpper();
                    // Unit of measure and category are bound unchanged, without uppercasing or
                    // null handling.
                    commande.Parameters.Add("@uniteMesure", MySqlDbType.VarChar).Value = Prod.uniteMesure;
                    commande.Parameters.Add("@categorie", MySqlDbType.VarChar).Value = Prod.categorie;
                    commande.Parameters.Add("@coutCatalogue", MySqlDbType.Decimal).Value = Prod.coutCatalogue;
                    commande.Parameters.Add("@coutMoyen", MySqlDbType.Decimal).Value = Prod.coutMoyen;
                    commande.Parameters.Add("@URL", MySqlDbType.VarChar).Value = Prod.URL;
                    // Convert.ToInt16 on a bool gives 1 for true and 0 for false, the value stored
                    // in the actif column.
                    commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.actif);
                    commande.Parameters.Add("@px1", MySqlDbType.Float).Value = Prod.Prix1;
                    commande.Parameters.Add("@px2", MySqlDbType.Float).Value = Prod.Prix2;
                    commande.Parameters.Add("@px3", MySqlDbType.Float).Value = Prod.Prix3;
                    commande.Parameters.Add("@cup", MySqlDbType.VarChar).Value = Prod.CUP;
                    // ControleQuantite is cast to int before binding, so its numeric value, not
                    // its name, is stored in boite_complete.
                    commande.Parameters.Add("@boite", MySqlDbType.Int16).Value = (int)Prod.ControleQuantite;
                    commande.Parameters.Add("@style", MySqlDbType.VarChar).Value = Prod.Style;
                    commande.Parameters.Add("@couleur", MySqlDbType.VarChar).Value = Prod.Couleur;
                    commande.Parameters.Add("@uAchat", MySqlDbType.Int32).Value = Prod.IdUniteAchat;
                    commande.Parameters.Add("@longueur", MySqlDbType.Float).Value = Prod.Longueur;
                    commande.Parameters.Add("@largeur", MySqlDbType.Float).Value = Prod.Largeur;
                    commande.Parameters.Add("@coutProm", MySqlDbType.Float).Value = Prod.CoutPromotion;
                    commande.Parameters.Add("@prixProm", MySqlDbType.Float).Value = Prod.PrixPromotion;
                    commande.Parameters.Add("@duProm", MySqlDbType.Date).Value = Prod.DuPromotion;
                    commande.Parameters.Add("@auProm", MySqlDbType.Date).Value = Prod.AuPromotion;
                    // The two boolean flags, ignorer reserve and detailed installation, are
                    // converted to 1/0 the same way as actif.
                    commande.Parameters.Add("@ignorer", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.IgnorerReserve);
                    commande.Parameters.Add("@forfaitaire", MySqlDbType.Int16).Value = Prod.ENFacturationForfaitaire;
                    commande.Parameters.Add("@insDtl", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.InstallationDetaille);
                    // From here the values nulled by the normalisation above are bound directly,
                    // so a cleared field reaches the parameter as null.
                    commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = Prod.SurchargeAchat;
                    commande.Parameters.Add("@finPromoCoutant", MySqlDbType.Date).Value = Prod.FinPromoCoutant;
                    commande.Parameters.Add("@codeSolvaria", MySqlDbType.VarChar).Value = Prod.CodeSolvaria;
                    commande.Parameters.Add("@collection", MySqlDbType.VarChar).Value = Prod.Collection;
                    commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Prod.Poid;
                    commande.Parameters.Add("@umPoid", MySqlDbType.Int16).Value = Prod.UniteMesurePoid;
                    commande.Parameters.Add("@sans_taxe", MySqlDbType.Int16).Value = Prod.EstNonTaxable;
                    commande.Parameters.Add("@escomptePromotion", MySqlDbType.Decimal).Value = Prod.EscomptePromotion;
                    commande.Parameters.Add("@debut_entente", MySqlDbType.Date).Value = Prod.DebutEntentePrix;
                    commande.Parameters.Add("@fin_entente", MySqlDbType.Date).Value = Prod.FinEntentePrix;
                    commande.Parameters.Add("@prix_entente", MySqlDbType.Decimal).Value = Prod.PrixEntente;
                    commande.Parameters.Add("@cout_entente", MySqlDbType.Decimal).Value = Prod.CoutEntente;
                    commande.Parameters.Add("@escompte_entente", MySqlDbType.Decimal).Value = Prod.EscompteEntente;
                    commande.Parameters.Add("@urlHandle", MySqlDbType.VarChar).Value = Prod.UrlHandle;
                    commande.Parameters.Add("@epaisseur", MySqlDbType.Decimal).Value = Prod.Epaisseur;
                    commande.Parameters.Add("@multipleDe", MySqlDbType.Decimal).Value = Prod.EnMultipleDe;
                    commande.Parameters.Add("@emplPlancher", MySqlDbType.VarChar).Value = Prod.EmplacementPlancher;
                    commande.Parameters.Add("@typeVente", MySqlDbType.VarChar).Value = Prod.TypeVente;
                    commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = Prod.IdPays;
                    commande.Parameters.Add("@fabricant", MySqlDbType.VarChar).Value = Prod.Fabricant;
                    commande.Parameters.Add("@importateur", MySqlDbType.VarChar).Value = Prod.Importateur;
                    // These three decimal parameters use the System.Data DbType overload of Add
                    // instead of MySqlDbType. The value is bound the same way.
                    commande.Parameters.Add("@pdsf", DbType.Decimal).Value = Prod.PDSF;
                    commande.Parameters.Add("@codehs", MySqlDbType.VarChar).Value = Prod.CodeHS;
                    commande.Parameters.Add("@couvrance", DbType.Decimal).Value = Prod.Couvrance;
                    commande.Parameters.Add("@facteurmultiple", DbType.Decimal).Value = Prod.FacteurMultipleProcede;

                    commande.Parameters.Add("@essence", MySqlDbType.VarChar).Value = Prod.Essence;
                    commande.Parameters.Add("@grade", MySqlDbType.VarChar).Value = Prod.Grade;
                    commande.Parameters.Add("@modele", MySqlDbType.VarChar).Value = Prod.Modele;
                    commande.Parameters.Add("@surface", MySqlDbType.VarChar).Value = Prod.Surface;
                    commande.Parameters.Add("@attache", MySqlDbType.VarChar).Value = Prod.Attache;
                    commande.Parameters.Add("@etat", MySqlDbType.VarChar).Value = Prod.Etat;


                    // Every column listed is overwritten, including Numero, so a change in letter
                    // case is saved too. WHERE @id = Id limits the update to the row whose Id
                    // equals the found product's id.
                    commande.CommandText = "UPDATE `produit` SET `Numero` =@numero , `DescriptionFr` = @descriptionFr, `DescriptionAn` = @descriptionAn, `MarquePriveeFr` =@marquePriveeFr , `MarquePriveeAn` =@marquePriveeAn , `UniteMesureProduit` = @uniteMesure, `CategorieProduit` = @categorie, `CoutCatalogue` = @coutCatalogue , `CoutMoyen` =@coutMoyen , URL = @URL, actif = @actif, prix1 = @px1, prix2 = @px2, prix3 = @px3, cup = @cup, boite_complete = @boite, style = @style, couleur = @couleur, idunite_achat = @uAchat, longueur = @longueur, largeur = @largeur, cout_promotion = @coutProm, prix_promotion = @prixProm, du_promotion = @duProm, au_promotion = @auProm, ignorer_reserve = @ignorer, facturation_forfaitaire = @forfaitaire, installation_detaille = @insDtl, surcharge_achat = @surchargeAchat, fin_promo_coutant = @finPromoCoutant, code_solvaria = @codeSolvaria, collection = @collection, poid = @poid, um_poid = @umPoid, escompte_promotion = @escomptePromotion,non_taxable = @sans_taxe,du_entente = @debut_entente,au_entente = @fin_entente,prix_entente = @prix_entente, cout_entente = @cout_entente, escompte_entente = @escompte_entente, url_handle = @urlHandle, epaisseur = @epaisseur,en_multiple_de = @multipleDe, emplacement_plancher = @emplPlancher, type_vente = @typeVente, idpays = @idpays, fabricant = @fabricant, importateur = @importateur, pdsf = @pdsf, code_hs = @codehs,couvrance = @couvrance, facteur_multiple_procede = @facteurmultiple, essence = @essence, grade = @grade, modele = @modele, surface = @surface, attache = @attache, etat = @etat WHERE @id = Id;";
                    // The connection is opened just for this statement and closed right after it
                    // runs.
                    connexion.MySqlCommande.Connection.Open();
                    connexion.MySqlCommande.ExecuteNonQuery();
                    connexion.MySqlCommande.Connection.Close();
                    // Clearing the parameters leaves the command empty, so reusing it later would
                    // not find these names already bound.
                    connexion.MySqlCommande.Parameters.Clear();
                }
            }
            else
            {
                // Reached only when no product with this number exists, so a new row is created.
                if (pro == null)
                {


                    // The insert uses its own Connexion, built with the same database, address and
                    // pooling values as the update path.
                    using (Connexion connexion = new Connexion(database, address, pooling))
                    {
                        MySqlCommand commande = connexion.MySqlCommande;
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Prod.id;
                        commande.Parameters.Add("@numero", MySqlDbType.VarChar).Value = Prod.numero.ToUpper();
                        commande.Parameters.Add("@descriptionFr", MySqlDbType.VarChar).Value = Prod.descriptionFr.ToUpper();
                        commande.Parameters.Add("@descriptionAn", MySqlDbType.VarChar).Value = Prod.descriptionAn.ToUpper();
                        commande.Parameters.Add("@marquePriveeFr", MySqlDbType.VarChar).Value = Prod.marquePriveeFr.ToUpper();
                        commande.Parameters.Add("@marquePriveeAn", MySqlDbType.VarChar).Value = Prod.marquePriveeAn.ToUpper();
                        commande.Parameters.Add("@uniteMesure", MySqlDbType.VarChar).Value = Prod.uniteMesure;
                        commande.Parameters.Add("@categorie", MySqlDbType.VarChar).Value = Prod.categorie;
                        commande.Parameters.Add("@coutCatalogue", MySqlDbType.Decimal).Value = Prod.coutCatalogue;
                        commande.Parameters.Add("@coutMoyen", MySqlDbType.Decimal).Value = Prod.coutMoyen;
                        commande.Parameters.Add("@URL", MySqlDbType.VarChar).Value = Prod.URL;
                        commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.actif);
                        commande.Parameters.Add("@px1", MySqlDbType.Float).Value = Prod.Prix1;
                        commande.Parameters.Add("@px2", MySqlDbType.Float).Value = Prod.Prix2;
                        commande.Parameters.Add("@px3", MySqlDbType.Float).Value = Prod.Prix3;
                        commande.Parameters.Add("@cup", MySqlDbType.VarChar).Value = Prod.CUP;
                        // Only the insert binds the current date, with the time part dropped. It
                        // goes into the column after cup, so updates keep the row's original date.
                        commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now.Date;
                        commande.Parameters.Add("@boite", MySqlDbType.Int16).Value = (int)Prod.ControleQuantite;
                        commande.Parameters.Add("@style", MySqlDbType.VarChar).Value = Prod.Style;
                        commande.Parameters.Add("@couleur", MySqlDbType.VarChar).Value = Prod.Couleur;
                        commande.Parameters.Add("@uAchat", MySqlDbType.Int32).Value = Prod.IdUniteAchat;
                        commande.Parameters.Add("@longueur", MySqlDbType.Float).Value = Prod.Longueur;
                        commande.Parameters.Add("@largeur", MySqlDbType.Float).Value = Prod.Largeur;
                        commande.Parameters.Add("@coutProm", MySqlDbType.Float).Value = Prod.CoutPromotion;
                        commande.Parameters.Add("@prixProm", MySqlDbType.Float).Value = Prod.PrixPromotion;
                        commande.Parameters.Add("@duProm", MySqlDbType.Date).Value = Prod.DuPromotion;
                        commande.Parameters.Add("@auProm", MySqlDbType.Date).Value = Prod.AuPromotion;
                        commande.Parameters.Add("@ignorer", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.IgnorerReserve);
                        commande.Parameters.Add("@forfaitaire", MySqlDbType.Int16).Value = Prod.ENFacturationForfaitaire;
                        commande.Parameters.Add("@insDtl", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.InstallationDetaille);
                        commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = Prod.SurchargeAchat;
                        commande.Parameters.Add("@finPromoCoutant", MySqlDbType.Date).Value = Prod.FinPromoCoutant;
                        commande.Parameters.Add("@codeSolvaria", MySqlDbType.VarChar).Value = Prod.CodeSolvaria;
                        commande.Parameters.Add("@collection", MySqlDbType.VarChar).Value = Prod.Collection;
                        commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Prod.Poid;
                        commande.Parameters.Add("@umPoid", MySqlDbType.Int16).Value = Prod.UniteMesurePoid;
                        commande.Parameters.Add("@sans_taxe", MySqlDbType.Int16).Value = Prod.EstNonTaxable;
                        commande.Parameters.Add("@escomptePromotion", MySqlDbType.Decimal).Value = Prod.EscomptePromotion;
                        commande.Parameters.Add("@debut_entente", MySqlDbType.Date).Value = Prod.DebutEntentePrix;
                        commande.Parameters.Add("@fin_entente", MySqlDbType.Date).Value = Prod.FinEntentePrix;
                        commande.Parameters.Add("@prix_entente", MySqlDbType.Decimal).Value = Prod.PrixEntente;
                        commande.Parameters.Add("@cout_entente", MySqlDbType.Decimal).Value = Prod.CoutEntente;
                        commande.Parameters.Add("@escompte_entente", MySqlDbType.Decimal).Value = Prod.EscompteEntente;
                        commande.Parameters.Add("@urlHandle", MySqlDbType.VarChar).Value = Prod.UrlHandle;
                        commande.Parameters.Add("@epaisseur", MySqlDbType.Decimal).Value = Prod.Epaisseur;
                        commande.Parameters.Add("@multipleDe", MySqlDbType.Decimal).Value = Prod.EnMultipleDe;
                        commande.Parameters.Add("@emplPlancher", MySqlDbType.VarChar).Value = Prod.EmplacementPlancher;
                        commande.Parameters.Add("@typeVente", MySqlDbType.VarChar).Value = Prod.TypeVente;
                        commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = Prod.IdPays;
                        commande.Parameters.Add("@fabricant", MySqlDbType.VarChar).Value = Prod.Fabricant;
                        commande.Parameters.Add("@importateur", MySqlDbType.VarChar).Value = Prod.Importateur;
                        commande.Parameters.Add("@pdsf", DbType.Decimal).Value = Prod.PDSF;
                        commande.Parameters.Add("@codehs", MySqlDbType.VarChar).Value = Prod.CodeHS;
                        commande.Parameters.Add("@couvrance", DbType.Decimal).Value = Prod.Couvrance;
                        commande.Parameters.Add("@facteurmultiple", DbType.Decimal).Value = Prod.FacteurMultipleProcede;
                        commande.Parameters.Add("@essence", MySqlDbType.VarChar).Value = Prod.Essence;
                        commande.Parameters.Add("@grade", MySqlDbType.VarChar).Value = Prod.Grade;
                        commande.Parameters.Add("@modele", MySqlDbType.VarChar).Value = Prod.Modele;
                        commande.Parameters.Add("@surface", MySqlDbType.VarChar).Value = Prod.Surface;
                        commande.Parameters.Add("@attache", MySqlDbType.VarChar).Value = Prod.Attache;
                        commande.Parameters.Add("@etat", MySqlDbType.VarChar).Value = Prod.Etat;
                        // The VALUES list is positional, so its order must match the table's
                        // column order exactly. The leading null lets the database generate the
                        // key, and the literal 0 after @umPoid fills a column that is not taken
                        // from Prod.
                        commande.CommandText = "INSERT INTO produit VALUES(null,@numero,@descriptionFr,@descriptionAn,@marquePriveeFr,@marquePriveeAn,@uniteMesure,@categorie, @coutCatalogue,@coutMoyen, @URL, @actif, @px1, @px2, @px3, @cup, @date, @boite, @style, @couleur, @uAchat, @longueur, @largeur, @coutProm, @prixProm, @duProm, @auProm, @ignorer, @forfaitaire, @insDtl, @surchargeAchat, @finPromoCoutant, @codeSolvaria, @collection, @poid, @umPoid,0, @escomptePromotion,@sans_taxe,@debut_entente,@fin_entente,@prix_entente,@cout_entente,@escompte_entente,@urlHandle,@epaisseur,@multipleDe, @emplPlancher, @typeVente, @idPays, @fabricant, @importateur, @pdsf, @codehs,@couvrance,@facteurmultiple, @essence,@grade,@modele, @surface,@attache,@etat);";

                        // The same open, execute, close and clear sequence as the update runs the
                        // insert.
                        connexion.MySqlCommande.Connection.Open();
                        connexion.MySqlCommande.ExecuteNonQuery();
                        connexion.MySqlCommande.Connection.Close();
                        connexion.MySqlCommande.Parameters.Clear();
                        // LastInsertedId holds the key generated by this INSERT on this command.
                        // It is converted to int and stored back so the caller's product carries
                        // its new id.
                        Prod.id = Convert.ToInt32(commande.LastInsertedId);
                    }
                }
            }
        }
    }
}
