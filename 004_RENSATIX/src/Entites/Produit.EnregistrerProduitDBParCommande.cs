/*
 * Saves one product through a MySqlCommand that the caller passes in. It runs an UPDATE when a row
 * with the same product number is found, and an INSERT when none is. First it normalises the
 * Produit in place: zero, negative, blank or year-one values become null, and a few null text
 * fields become empty strings, so the caller's own object keeps these changes. It then binds every
 * field as a named parameter, runs the statement and clears the parameters, so the same command
 * can be passed in again for the next product. On insert, the new key is written back into
 * Prod.id; on update, Prod.id is left as it was.
 */
using MySqlConnector;
using System;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        /// <summary>
        /// Preconditions: Prod.numero, descriptionFr and descriptionAn must not be null, since
        /// ToUpper is called on them with no null check. The command must be able to run both the
        /// lookup and the final statement, and must carry no parameters with the names added below,
        /// because each branch adds all of its parameters with Add.
        /// </summary>
        public static void EnregistrerProduitDB(Produit Prod, MySqlCommand commande)
        {

            // A new GetDatabase2 is created on every call and is used only for the product-number
            // lookup below.
            GetDatabase2 db = new GetDatabase2();

            // The lookup runs on the same command before any parameter is added here. A non-null
            // result means the number already exists and selects the UPDATE branch; null selects
            // INSERT. Matching is on numero alone, so Prod.id has no part in choosing which row is
            // updated.
            var produitDB = db.GetProduit.GetProduitParNumero(commande, Prod.numero);

            // A surcharge of zero or less is stored as null rather than as a value: 0 or -2
            // becomes null, while 1.5 is kept. A surcharge that is already null stays null,
            // because the comparison is then false.
            if (Prod.SurchargeAchat <= 0)
                Prod.SurchargeAchat = null;

            // A date on 1 January of year 1, the DateTime default, counts as no date. Because
            // .Date is compared, any time of day on that date matches.
            if (Prod.FinPromoCoutant != null && Prod.FinPromoCoutant.Value.Date == new DateTime(1, 1, 1).Date)
                Prod.FinPromoCoutant = null;


            // These six text fields become empty strings, not null. The two private-brand names
            // must not be null, since ToUpper is called on them when binding. URL, CUP, Style and
            // Couleur are therefore stored as empty text rather than NULL.
            if (Prod.marquePriveeAn == null)
                Prod.marquePriveeAn = string.Empty;
            if (Prod.marquePriveeFr == null)
                Prod.marquePriveeFr = string.Empty;
            if (Prod.URL == null)
                Prod.URL = string.Empty;
            if (Prod.CUP == null)
                Prod.CUP = string.Empty;
            if (Prod.Style == null)
                Prod.Style = string.Empty;
            if (Prod.Couleur == null)
                Prod.Couleur = string.Empty;
            // From here the text rule is reversed: blank or whitespace-only text becomes null. For
            // example, "  " for CodeSolvaria is stored as NULL, not as spaces.
            if (string.IsNullOrWhiteSpace(Prod.CodeSolvaria))
                Prod.CodeSolvaria = null;
            if (string.IsNullOrWhiteSpace(Prod.Collection))
                Prod.Collection = null;
            // Only a weight of exactly zero is cleared. A negative weight passes through
            // unchanged, unlike the <= 0 checks used for other numbers below.
            if (Prod.Poid == 0)
                Prod.Poid = null;
            // The aucun weight unit is replaced by null, so no unit is stored when there is none.
            if (Prod.UniteMesurePoid == Produit.MesurePoid.aucun)
                Prod.UniteMesurePoid = null;
            // A zero discount becomes null. As with the weight, a negative discount is kept,
            // because only equality with zero is tested.
            if (Prod.EscomptePromotion == 0)
                Prod.EscomptePromotion = null;

            #region ENTENTE

            // Unlike FinPromoCoutant above, the whole value is compared with midnight of 1 January
            // year 1. A value on that day with a non-zero time is therefore kept.
            if (Prod.DebutEntentePrix != null && Prod.DebutEntentePrix.Value == new DateTime(1, 1, 1).Date)
                Prod.DebutEntentePrix = null;
            if (Prod.FinEntentePrix != null && Prod.FinEntentePrix.Value == new DateTime(1, 1, 1).Date)
                Prod.FinEntentePrix = null;
            // An agreement price or cost of zero or less is saved as null: a price of 0 is stored
            // as no agreed price, while 12.50 is kept. The explicit null test makes clear that an
            // absent value is left alone.
            if (Prod.PrixEntente != null && Prod.PrixEntente <= 0)
                Prod.PrixEntente = null;
            if (Prod.CoutEntente != null && Prod.CoutEntente <= 0)
                Prod.CoutEntente = null;
            if (Prod.EscompteEntente == 0)
                Prod.EscompteEntente = null;


            #region prixlitre

            // The remaining descriptive fields follow the same two rules: blank text becomes null,
            // and numbers of zero or less become null.
            if (string.IsNullOrWhiteSpace(Prod.UrlHandle))
                Prod.UrlHandle = null;
            if (Prod.Epaisseur <= 0)
                Prod.Epaisseur = null;

            // A multiple of zero or less means no multiple: 0 or -1 becomes null, while 6 is kept.
            if (Prod.EnMultipleDe <= 0)
                Prod.EnMultipleDe = null;

            if (string.IsNullOrWhiteSpace(Prod.EmplacementPlancher))
                Prod.EmplacementPlancher = null;

            if (string.IsNullOrWhiteSpace(Prod.TypeVente))
                Prod.TypeVente = null;

            // A country id of zero or less is not a country, so it becomes null and no country
            // reference is stored.
            if (Prod.IdPays <= 0)
                Prod.IdPays = null;

            if (string.IsNullOrWhiteSpace(Prod.Fabricant))
                Prod.Fabricant = null;

            if (string.IsNullOrWhiteSpace(Prod.Importateur))
                Prod.Importateur = null;

            if (Prod.PDSF <= 0)
                Prod.PDSF = null;

            if (string.IsNullOrWhiteSpace(Prod.CodeHS))
                Prod.CodeHS = null;

            if (Prod.Couvrance <= 0)
                Prod.Couvrance = null;

            if (Prod.FacteurMultipleProcede <= 0)
                Prod.FacteurMultipleProcede = null;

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
            #endregion prixlitre




            #endregion


            if (produitDB != null)  // exite dans produit
            {
                // This parameter set has no @date, so the UPDATE leaves the date column untouched
                // and the value written at insert time is kept.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = produitDB.id;
                // The product number, both descriptions and both private-brand names are
                // upper-cased with the current culture before they are stored. The other text
                // fields are stored as given.
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = Prod.numero.ToUpper();
                commande.Parameters.Add("@descriptionFr", MySqlDbType.String).Value = Prod.descriptionFr.ToUpper();
                commande.Parameters.Add("@descriptionAn", MySqlDbType.String).Value = Prod.descriptionAn.ToUpper();
                commande.Parameters.Add("@marquePriveeFr", MySqlDbType.String).Value = Prod.marquePriveeFr.ToUpper();
                commande.Parameters.Add("@marquePriveeAn", MySqlDbType.String).Value = Prod.marquePriveeAn.ToUpper();
                commande.Parameters.Add("@uniteMesure", MySqlDbType.String).Value = Prod.uniteMesure;
                commande.Parameters.Add("@categorie", MySqlDbType.String).Value = Prod.categorie;
                commande.Parameters.Add("@coutCatalogue", MySqlDbType.Double).Value = Prod.coutCatalogue;
                commande.Parameters.Add("@coutMoyen", MySqlDbType.Double).Value = Prod.coutMoyen;
                commande.Parameters.Add("@URL", MySqlDbType.String).Value = Prod.URL;
                // Booleans are converted to 1 or 0 for the Int16 columns. IgnorerReserve and
                // InstallationDetaille are converted the same way below.
                commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.actif);
                commande.Parameters.Add("@px1", MySqlDbType.Float).Value = Prod.Prix1;
                commande.Parameters.Add("@px2", MySqlDbType.Float).Value = Prod.Prix2;
                commande.Parameters.Add("@px3", MySqlDbType.Float).Value = Prod.Prix3;
                commande.Parameters.Add("@cup", MySqlDbType.String).Value = Prod.CUP;
                // ControleQuantite is cast to its integer value before it is bound to
                // boite_complete.
                commande.Parameters.Add("@boite", MySqlDbType.Int16).Value = (Int32)Prod.ControleQuantite;
                commande.Parameters.Add("@style", MySqlDbType.String).Value = Prod.Style;
                commande.Parameters.Add("@couleur", MySqlDbType.String).Value = Prod.Couleur;
                commande.Parameters.Add("@uAchat", MySqlDbType.Int32).Value = Prod.IdUniteAchat;
                commande.Parameters.Add("@longueur", MySqlDbType.Float).Value = Prod.Longueur;
                commande.Parameters.Add("@largeur", MySqlDbType.Float).Value = Prod.Largeur;
                commande.Parameters.Add("@coutProm", MySqlDbType.Float).Value = Prod.CoutPromotion;
                commande.Parameters.Add("@prixProm", MySqlDbType.Float).Value = Prod.PrixPromotion;
                // The promotion start and end dates are bound as they are. Unlike FinPromoCoutant
                // and the agreement dates, they are not cleared when they hold the year-one
                // default.
                commande.Parameters.Add("@duProm", MySqlDbType.Date).Value = Prod.DuPromotion;
                commande.Parameters.Add("@auProm", MySqlDbType.Date).Value = Prod.AuPromotion;
                commande.Parameters.Add("@ignorer", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.IgnorerReserve);
                commande.Parameters.Add("@forfaitaire", MySqlDbType.Int16).Value = Prod.ENFacturationForfaitaire;
                commande.Parameters.Add("@insDtl", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.InstallationDetaille);
                // From here on, most values may be the nulls set by the normalisation above.
                commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = Prod.SurchargeAchat;
                commande.Parameters.Add("@finPromoCoutant", MySqlDbType.Date).Value = Prod.FinPromoCoutant;
                commande.Parameters.Add("@codeSolvaria", MySqlDbType.String).Value = Prod.CodeSolvaria;
                commande.Parameters.Add("@collection", MySqlDbType.String).Value = Prod.Collection;
                commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Prod.Poid;
                commande.Parameters.Add("@umPoid", MySqlDbType.Int16).Value = Prod.UniteMesurePoid;
                commande.Parameters.Add("@sans_taxe", MySqlDbType.Int16).Value = Prod.EstNonTaxable;
                commande.Parameters.Add("@escomptePromotion", MySqlDbType.Decimal).Value = Prod.EscomptePromotion;
                commande.Parameters.Add("@debut_entente", MySqlDbType.Date).Value = Prod.DebutEntentePrix;
                commande.Parameters.Add("@fin_entente", MySqlDbType.Date).Value = Prod.FinEntentePrix;
                commande.Parameters.Add("@prix_entente", MySqlDbType.Decimal).Value = Prod.PrixEntente;
                commande.Parameters.Add("@cout_entente", MySqlDbType.Decimal).Value = Prod.CoutEntente;
                commande.Parameters.Add("@escompte_entente", MySqlDbType.Decimal).Value = Prod.EscompteEntente;


                commande.Parameters.Add("@urlHandle", MySqlDbType.String).Value = Prod.UrlHandle;
                commande.Parameters.Add("@epaisseur", MySqlDbType.Decimal).Value = Prod.Epaisseur;
                commande.Parameters.Add("@multipleDe", MySqlDbType.Decimal).Value = Prod.EnMultipleDe;
                commande.Parameters.Add("@emplPlancher", MySqlDbType.String).Value = Prod.EmplacementPlancher;

                commande.Parameters.Add("@typeVente", MySqlDbType.String).Value = Prod.TypeVente;
                commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = Prod.IdPays;
                commande.Parameters.Add("@fabricant", MySqlDbType.String).Value = Prod.Fabricant;
                commande.Parameters.Add("@importateur", MySqlDbType.String).Value = Prod.Importateur;
                // These decimal columns are bound through the DbType overload of Add rather than
                // MySqlDbType, and each still gets a decimal parameter.
                commande.Parameters.Add("@pdsf", DbType.Decimal).Value = Prod.PDSF;
                commande.Parameters.Add("@codehs", MySqlDbType.String).Value = Prod.CodeHS;
                commande.Parameters.Add("@couvrance", DbType.Decimal).Value = Prod.Couvrance;
                commande.Parameters.Add("@facteurmultiple", DbType.Decimal).Value = Prod.FacteurMultipleProcede;
                commande.Parameters.Add("@essence", MySqlDbType.String).Value = Prod.Essence;
                commande.Parameters.Add("@grade", MySqlDbType.String).Value = Prod.Grade;

                commande.Parameters.Add("@modele", MySqlDbType.String).Value = Prod.Modele;
                commande.Parameters.Add("@surface", MySqlDbType.String).Value = Prod.Surface;
                commande.Parameters.Add("@attache", MySqlDbType.String).Value = Prod.Attache;
                commande.Parameters.Add("@etat", MySqlDbType.String).Value = Prod.Etat;

                // The WHERE clause matches on the Id of the row found by the product number
                // lookup, so that existing row is the one updated.
                commande.CommandText = @"UPDATE `produit` SET `Numero` =@numero , `DescriptionFr` = @descriptionFr, `DescriptionAn` = @descriptionAn, "+
                    "`MarquePriveeFr` =@marquePriveeFr , `MarquePriveeAn` =@marquePriveeAn , `UniteMesureProduit` = @uniteMesure, `CategorieProduit` = @categorie, "+
                    "`CoutCatalogue` = @coutCatalogue , `CoutMoyen` =@coutMoyen , URL = @URL, actif = @actif, prix1 = @px1, prix2 = @px2, prix3 = @px3, cup = @cup, "+
                    "boite_complete = @boite, style = @style, couleur = @couleur, idunite_achat = @uAchat, longueur = @longueur, largeur = @largeur, cout_promotion = @coutProm, "+
                    "prix_promotion = @prixProm, du_promotion = @duProm, au_promotion = @auProm, ignorer_reserve = @ignorer, facturation_forfaitaire = @forfaitaire, installation_detaille = @insDtl, "+
                    "surcharge_achat = @surchargeAchat, fin_promo_coutant = @finPromoCoutant, code_solvaria = @codeSolvaria, collection = @collection, poid = @poid, um_poid = @umPoid, escompte_promotion = @escomptePromotion,"+
                    "non_taxable = @sans_taxe,du_entente = @debut_entente,au_entente = @fin_entente,prix_entente = @prix_entente, cout_entente = @cout_entente, escompte_entente = @escompte_entente, "+
                    "url_handle = @urlHandle, epaisseur = @epaisseur,en_multiple_de = @multipleDe, emplacement_plancher = @emplPlancher, type_vente = @typeVente, idpays = @idpays, fabricant = @fabricant,"+
                    " importateur = @importateur, pdsf = @pdsf, code_hs = @codehs,couvrance = @couvrance, facteur_multiple_procede = @facteurmultiple, essence = @essence, grade = @grade, "+
                    "modele = @modele, surface = @surface, attache = @attache, etat = @etat " +
                    "WHERE @id = Id;";

                // Runs the UPDATE with the parameters bound above. The row is chosen by the id
                // found from the product number.
                commande.ExecuteNonQuery();
                // Clearing the parameters lets the caller reuse this command for another product.
                // Otherwise this call's parameters would stay on the command next to those that
                // the next call adds.
                commande.Parameters.Clear();
            }
            else
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Prod.id;
                // The insert binds the same values as the update branch, with the same
                // upper-casing, plus the creation date below.
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = Prod.numero.ToUpper();
                commande.Parameters.Add("@descriptionFr", MySqlDbType.String).Value = Prod.descriptionFr.ToUpper();
                commande.Parameters.Add("@descriptionAn", MySqlDbType.String).Value = Prod.descriptionAn.ToUpper();
                commande.Parameters.Add("@marquePriveeFr", MySqlDbType.String).Value = Prod.marquePriveeFr.ToUpper();
                commande.Parameters.Add("@marquePriveeAn", MySqlDbType.String).Value = Prod.marquePriveeAn.ToUpper();
                commande.Parameters.Add("@uniteMesure", MySqlDbType.String).Value = Prod.uniteMesure;
                commande.Parameters.Add("@categorie", MySqlDbType.String).Value = Prod.categorie;
                commande.Parameters.Add("@coutCatalogue", MySqlDbType.Double).Value = Prod.coutCatalogue;
                commande.Parameters.Add("@coutMoyen", MySqlDbType.Double).Value = Prod.coutMoyen;
                commande.Parameters.Add("@URL", MySqlDbType.String).Value = Prod.URL;
                commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.actif);
                commande.Parameters.Add("@px1", MySqlDbType.Float).Value = Prod.Prix1;
                commande.Parameters.Add("@px2", MySqlDbType.Float).Value = Prod.Prix2;
                commande.Parameters.Add("@px3", MySqlDbType.Float).Value = Prod.Prix3;
                commande.Parameters.Add("@cup", MySqlDbType.String).Value = Prod.CUP;
                // Only the insert records a date: today's local date, with the time of day
                // removed.
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now.Date;
                commande.Parameters.Add("@boite", MySqlDbType.Int16).Value = (Int32)Prod.ControleQuantite;
                commande.Parameters.Add("@style", MySqlDbType.String).Value = Prod.Style;
                commande.Parameters.Add("@couleur", MySqlDbType.String).Value = Prod.Couleur;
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
                commande.Parameters.Add("@codeSolvaria", MySqlDbType.String).Value = Prod.CodeSolvaria;
                commande.Parameters.Add("@collection", MySqlDbType.String).Value = Prod.Collection;
                commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Prod.Poid;
                commande.Parameters.Add("@umPoid", MySqlDbType.Int16).Value = Prod.UniteMesurePoid;
                commande.Parameters.Add("@sans_taxe", MySqlDbType.Int16).Value = Prod.EstNonTaxable;
                commande.Parameters.Add("@escomptePromotion", MySqlDbType.Decimal).Value = Prod.EscomptePromotion;
                commande.Parameters.Add("@debut_entente", MySqlDbType.Date).Value = Prod.DebutEntentePrix;
                commande.Parameters.Add("@fin_entente", MySqlDbType.Date).Value = Prod.FinEntentePrix;
                commande.Parameters.Add("@prix_entente", MySqlDbType.Decimal).Value = Prod.PrixEntente;
                commande.Parameters.Add("@cout_entente", MySqlDbType.Decimal).Value = Prod.CoutEntente;
                commande.Parameters.Add("@escompte_entente", MySqlDbType.Decimal).Value = Prod.EscompteEntente;

                commande.Parameters.Add("@urlHandle", MySqlDbType.String).Value = Prod.UrlHandle;
                commande.Parameters.Add("@epaisseur", MySqlDbType.Decimal).Value = Prod.Epaisseur;
                commande.Parameters.Add("@multipleDe", MySqlDbType.Decimal).Value = Prod.EnMultipleDe;
                commande.Parameters.Add("@emplPlancher", MySqlDbType.String).Value = Prod.EmplacementPlancher;

                commande.Parameters.Add("@typeVente", MySqlDbType.String).Value = Prod.TypeVente;
                commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = Prod.IdPays;
                commande.Parameters.Add("@fabricant", MySqlDbType.String).Value = Prod.Fabricant;
                commande.Parameters.Add("@importateur", MySqlDbType.String).Value = Prod.Importateur;
                commande.Parameters.Add("@pdsf", DbType.Decimal).Value = Prod.PDSF;
                commande.Parameters.Add("@codehs", MySqlDbType.String).Value = Prod.CodeHS;
                commande.Parameters.Add("@couvrance", DbType.Decimal).Value = Prod.Couvrance;
                commande.Parameters.Add("@facteurmultiple", DbType.Decimal).Value = Prod.FacteurMultipleProcede;
                commande.Parameters.Add("@essence", MySqlDbType.String).Value = Prod.Essence;
                commande.Parameters.Add("@grade", MySqlDbType.String).Value = Prod.Grade;

                commande.Parameters.Add("@modele", MySqlDbType.String).Value = Prod.Modele;
                commande.Parameters.Add("@surface", MySqlDbType.String).Value = Prod.Surface;
                commande.Parameters.Add("@attache", MySqlDbType.String).Value = Prod.Attache;
                commande.Parameters.Add("@etat", MySqlDbType.String).Value = Prod.Etat;

                // No column list is given, so the values must follow the table's column order
                // exactly, one per column. The leading null and the literal 0 after @umPoid fill
                // columns that have no parameter here. Adding or reordering a table column means
                // changing this list to match.
                commande.CommandText = @"INSERT INTO produit VALUES(null,@numero,@descriptionFr,@descriptionAn,@marquePriveeFr,@marquePriveeAn,@uniteMesure,@categorie,"+
                    " @coutCatalogue,@coutMoyen, @URL, @actif, @px1, @px2, @px3, @cup, @date, @boite, @style, @couleur, @uAchat, @longueur, @largeur, @coutProm, @prixProm, @duProm, @auProm,"+
                    " @ignorer, @forfaitaire, @insDtl, @surchargeAchat, @finPromoCoutant, @codeSolvaria, @collection, @poid, @umPoid,0, @escomptePromotion,@sans_taxe,"+
                    "@debut_entente,@fin_entente,@prix_entente,@cout_entente,@escompte_entente,@urlHandle,@epaisseur,@multipleDe, @emplPlancher, @typeVente, @idPays, @fabricant, @importateur, "+
                    "@pdsf, @codehs,@couvrance,@facteurmultiple, @essence,@grade,@modele, @surface,@attache,@etat);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                // LastInsertedId holds the key generated by this INSERT. It is copied back so the
                // caller's Prod carries its new id. It is converted from a 64-bit value, so an id
                // above Int32.MaxValue would throw OverflowException.
                Prod.id = Convert.ToInt32(commande.LastInsertedId);
            }
        }
    }
}
