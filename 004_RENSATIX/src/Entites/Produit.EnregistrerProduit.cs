/*
 * Saves a product by first looking up whether a row with the same number already exists, then
 * running either an UPDATE of that row or an INSERT of a new one. Before any SQL is built, the
 * incoming object is normalized in place: placeholder values such as zero, negative amounts, blank
 * text, the default date and the enum value -1 become null, and a few text fields become empty
 * strings. Every field is then bound as a command parameter. The lookup result alone decides the
 * branch, and in the update branch the row id comes from the looked-up product rather than from
 * the argument. After an insert, the argument's id is overwritten with the key the database
 * generated, so the caller's object ends up both cleaned and keyed.
 */
using System;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        /// <summary>
        /// Prod, its numero, descriptionFr and descriptionAn must be non-null, because ToUpper is
        /// called on them without a check. The two private-brand fields cannot fail there, because
        /// the normalization below turns null into an empty string first. Nothing is returned and
        /// nothing is caught, so lookup and database errors reach the caller. The caller's object
        /// is modified even if the save later throws.
        /// </summary>
        public static void EnregistrerProduit(Produit Prod) 
        {
            // Holds the product already stored under the same number, or null when none exists. It
            // is used only to pick the branch and to supply the id for the UPDATE.
            Produit puma = null;

            // The lookup is by Prod.numero, so two calls with the same number both end in the
            // update branch the second time, whatever Prod.id holds.
            puma = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(Prod.numero, null, null, true);
            //si la surcharge est nulle ou négative, elle est mise à null
            if (Prod.SurchargeAchat <= 0)
                Prod.SurchargeAchat = null;

            // Only the date part is compared, so any time of day on 1/1/0001 (the DateTime
            // default) also clears the field. For example, 0001-01-01 14:30 becomes null and is
            // stored as NULL, while 2020-05-01 is kept.
            if (Prod.FinPromoCoutant !=null && Prod.FinPromoCoutant.Value.Date == new DateTime(1,1,1).Date)
                Prod.FinPromoCoutant = null;

            // These five text fields default to an empty string rather than null. The two brand
            // fields need this before the ToUpper calls in both branches, and URL, CUP, Style and
            // Couleur are therefore written as "" rather than NULL.
            if(Prod.marquePriveeAn == null)
                Prod.marquePriveeAn = string.Empty;
            if(Prod.marquePriveeFr == null)
                Prod.marquePriveeFr = string.Empty;
            if(Prod.URL == null)
                Prod.URL = string.Empty;
            if(Prod.CUP == null)
                Prod.CUP = string.Empty;
            if(Prod.Style == null)
                Prod.Style = string.Empty;
            if(Prod.Couleur == null)
                Prod.Couleur = string.Empty;
            // From here on, blank text is turned into null instead of "", so a value like "   " is
            // stored as NULL rather than as spaces.
            if (string.IsNullOrWhiteSpace(Prod.CodeSolvaria))
                Prod.CodeSolvaria = null;
            if (string.IsNullOrWhiteSpace(Prod.Collection))
                Prod.Collection = null;
            // Only an exact zero weight is cleared. A negative weight such as -1.5 is kept, unlike
            // the amounts tested with <= 0, which clear negatives as well.
            if (Prod.Poid == 0.00m)
                Prod.Poid = null;
            // The enum value -1 stands for no weight unit and is turned into null so that column
            // receives NULL.
            if (Prod.UniteMesurePoid == (Produit.MesurePoid)(-1))
                Prod.UniteMesurePoid = null;
            // Only an exact zero discount is cleared. Negative discounts, and zero or negative
            // EscompteEntente below, are kept as they are.
            if (Prod.EscomptePromotion == 0.00m)
                Prod.EscomptePromotion = null;
            // Unlike FinPromoCoutant, these two dates are compared with their full value, so only
            // exactly midnight on 1/1/0001 is cleared. A time later that day is kept.
            if (Prod.DebutEntentePrix == new DateTime(1,1,1).Date)
                Prod.DebutEntentePrix = null;
            if (Prod.FinEntentePrix == new DateTime(1,1,1).Date)
                Prod.FinEntentePrix = null;
            // On a nullable value, <= 0 is false when the value is null, so null stays null. For
            // example, PrixEntente -3.00 becomes null, 0.00 becomes null, and 0.01 is kept.
            if (Prod.PrixEntente <= 0.00m)
                Prod.PrixEntente = null;
            if (Prod.CoutEntente <= 0.00m)
                Prod.CoutEntente = null;
            if (Prod.EscompteEntente == 0.00m)
                Prod.EscompteEntente = null;
            if(string.IsNullOrWhiteSpace(Prod.UrlHandle))
                Prod.UrlHandle = null;
            if(Prod.Epaisseur <= 0.00m)
                Prod.Epaisseur = null;
            if(Prod.EnMultipleDe <= 0.00m)
                Prod.EnMultipleDe = null;
            if(string.IsNullOrWhiteSpace(Prod.EmplacementPlancher))
                Prod.EmplacementPlancher = null;
            if(string.IsNullOrWhiteSpace(Prod.TypeVente))
                Prod.TypeVente = null;
            // A country id of zero or below counts as no country and is stored as NULL.
            if(Prod.IdPays <= 0)
                Prod.IdPays = null;
            if(string.IsNullOrWhiteSpace(Prod.Fabricant))
                Prod.Fabricant = null;
            if(string.IsNullOrWhiteSpace(Prod.Importateur))
                Prod.Importateur = null;
            if(Prod.PDSF <=0.00m)
                Prod.PDSF = null;
            if(string.IsNullOrWhiteSpace(Prod.CodeHS))
                Prod.CodeHS = null;
            if(Prod.Couvrance <=0.00m)
                Prod.Couvrance = null;
            if(Prod.FacteurMultipleProcede <=0.00m)
                Prod.FacteurMultipleProcede = null;
            if(string.IsNullOrWhiteSpace(Prod.Essence))
                Prod.Essence = null;
            if(string.IsNullOrWhiteSpace(Prod.Grade))
                Prod.Grade = null;
            if(string.IsNullOrWhiteSpace(Prod.Modele))
                Prod.Modele = null;
            if(string.IsNullOrWhiteSpace(Prod.Surface))
                Prod.Surface = null;
            if(string.IsNullOrWhiteSpace(Prod.Attache))
                Prod.Attache = null;
            if(string.IsNullOrWhiteSpace(Prod.Etat))
                Prod.Etat = null;

            // The command and its connection both come from this Connexion, which is disposed when
            // the block ends, after either branch.
            using (var LaConnexion = new Connexion(true))
            {

                MySqlCommand LaCommande = LaConnexion.MySqlCommande;

                // A product found by number means edit mode. The else-if below is the exact
                // complement, so exactly one of the two statements runs.
                if (puma != null)//on est en edition
                {
                    // The key is taken from the stored product, not from Prod.id, so the row
                    // matched by number is the one overwritten.
                    LaCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = puma.id;
                    // The number and the four description and brand texts are stored in upper
                    // case. For example, "abc-12" is saved as "ABC-12".
                    LaCommande.Parameters.Add("@numero", MySqlDbType.String).Value = Prod.numero.ToUpper();
                    LaCommande.Parameters.Add("@descriptionFr", MySqlDbType.String).Value = Prod.descriptionFr.ToUpper();
                    LaCommande.Parameters.Add("@descriptionAn", MySqlDbType.String).Value = Prod.descriptionAn.ToUpper();
                    LaCommande.Parameters.Add("@marquePriveeFr", MySqlDbType.String).Value = Prod.marquePriveeFr.ToUpper();
                    LaCommande.Parameters.Add("@marquePriveeAn", MySqlDbType.String).Value = Prod.marquePriveeAn.ToUpper();
                    // Unit and category are passed as they are, without case change or
                    // normalization.
                    LaCommande.Parameters.Add("@uniteMesure", MySqlDbType.String).Value = Prod.uniteMesure;
                    LaCommande.Parameters.Add("@categorie", MySqlDbType.String).Value = Prod.categorie;
                    LaCommande.Parameters.Add("@coutCatalogue", MySqlDbType.Double).Value = Prod.coutCatalogue;
                    LaCommande.Parameters.Add("@coutMoyen", MySqlDbType.Double).Value = Prod.coutMoyen;
                    LaCommande.Parameters.Add("@URL", MySqlDbType.String).Value = Prod.URL;
                    // Booleans are stored as 1 or 0 through Convert.ToInt16.
                    LaCommande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.actif);
                    LaCommande.Parameters.Add("@px1", MySqlDbType.Float).Value = Prod.Prix1;
                    LaCommande.Parameters.Add("@px2", MySqlDbType.Float).Value = Prod.Prix2;
                    LaCommande.Parameters.Add("@px3", MySqlDbType.Float).Value = Prod.Prix3;
                    LaCommande.Parameters.Add("@cup", MySqlDbType.String).Value = Prod.CUP;
                    // The quantity-control enum is stored as its integer value in the
                    // boite_complete column.
                    LaCommande.Parameters.Add("@boite", MySqlDbType.Int16).Value = (int)Prod.ControleQuantite;
                    LaCommande.Parameters.Add("@style", MySqlDbType.String).Value = Prod.Style;
                    LaCommande.Parameters.Add("@couleur", MySqlDbType.String).Value = Prod.Couleur;
                    LaCommande.Parameters.Add("@uAchat", MySqlDbType.Int32).Value = Prod.IdUniteAchat;
                    LaCommande.Parameters.Add("@longueur", MySqlDbType.Float).Value = Prod.Longueur;
                    LaCommande.Parameters.Add("@largeur", MySqlDbType.Float).Value = Prod.Largeur;
                    LaCommande.Parameters.Add("@coutProm", MySqlDbType.Float).Value = Prod.CoutPromotion;
                    LaCommande.Parameters.Add("@prixProm", MySqlDbType.Float).Value = Prod.PrixPromotion;
                    LaCommande.Parameters.Add("@duProm", MySqlDbType.Date).Value = Prod.DuPromotion;
                    LaCommande.Parameters.Add("@auProm", MySqlDbType.Date).Value = Prod.AuPromotion;
                    LaCommande.Parameters.Add("@ignorer", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.IgnorerReserve);
                    LaCommande.Parameters.Add("@forfaitaire", MySqlDbType.Int16).Value = Prod.ENFacturationForfaitaire;
                    LaCommande.Parameters.Add("@insDtl", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.InstallationDetaille) ;
                    LaCommande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = Prod.SurchargeAchat;
                    LaCommande.Parameters.Add("@finPromoCoutant", MySqlDbType.Date).Value = Prod.FinPromoCoutant;
                    LaCommande.Parameters.Add("@codeSolvaria", MySqlDbType.String).Value = Prod.CodeSolvaria;
                    LaCommande.Parameters.Add("@collection", MySqlDbType.String).Value = Prod.Collection;
                    LaCommande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Prod.Poid;
                    LaCommande.Parameters.Add("@umPoid", MySqlDbType.Int16).Value = Prod.UniteMesurePoid;
                    LaCommande.Parameters.Add("@escomptePromotion", MySqlDbType.Decimal).Value = Prod.EscomptePromotion;
                    LaCommande.Parameters.Add("@sans_taxe", MySqlDbType.Int16).Value = Prod.EstNonTaxable;
                    LaCommande.Parameters.Add("@debut_entente",MySqlDbType.Date).Value = Prod.DebutEntentePrix;
                    LaCommande.Parameters.Add("@fin_entente",MySqlDbType.Date).Value = Prod.FinEntentePrix;
                    LaCommande.Parameters.Add("@prix_entente",MySqlDbType.Decimal).Value = Prod.PrixEntente;
                    LaCommande.Parameters.Add("@cout_entente",MySqlDbType.Decimal).Value = Prod.CoutEntente;
                    LaCommande.Parameters.Add("@escompte_entente",MySqlDbType.Decimal).Value = Prod.EscompteEntente;
                    LaCommande.Parameters.Add("@urlHandle",MySqlDbType.String).Value = Prod.UrlHandle;
                    LaCommande.Parameters.Add("@epaisseur",MySqlDbType.Decimal).Value = Prod.Epaisseur;
                    LaCommande.Parameters.Add("@multipleDe",MySqlDbType.Decimal).Value = Prod.EnMultipleDe;
                    LaCommande.Parameters.Add("@emplPlancher",MySqlDbType.String).Value = Prod.EmplacementPlancher;
                    LaCommande.Parameters.Add("@typeVente",MySqlDbType.String).Value = Prod.TypeVente;
                    LaCommande.Parameters.Add("@idPays",MySqlDbType.Int32).Value = Prod.IdPays;
                    LaCommande.Parameters.Add("@fabricant",MySqlDbType.String).Value = Prod.Fabricant;
                    LaCommande.Parameters.Add("@importateur",MySqlDbType.String).Value = Prod.Importateur;
                    // These three decimal parameters are typed through System.Data.DbType, not
                    // MySqlDbType. The collection accepts either overload.
                    LaCommande.Parameters.Add("@pdsf",System.Data.DbType.Decimal).Value = Prod.PDSF;
                    LaCommande.Parameters.Add("@codehs",MySqlDbType.String).Value = Prod.CodeHS;
                    LaCommande.Parameters.Add("@couvrance",System.Data.DbType.Decimal).Value = Prod.Couvrance;
                    LaCommande.Parameters.Add("@facteurmultiple",System.Data.DbType.Decimal).Value = Prod.FacteurMultipleProcede;
                    LaCommande.Parameters.Add("@essence",MySqlDbType.String).Value = Prod.Essence;
                    LaCommande.Parameters.Add("@grade",MySqlDbType.String).Value = Prod.Grade;
                    LaCommande.Parameters.Add("@modele",MySqlDbType.String).Value = Prod.Modele;
                    LaCommande.Parameters.Add("@surface",MySqlDbType.String).Value = Prod.Surface;
                    LaCommande.Parameters.Add("@attache",MySqlDbType.String).Value = Prod.Attache;
                    LaCommande.Parameters.Add("@etat",MySqlDbType.String).Value = Prod.Etat;

                    // The SET clause names every column explicitly, so column order does not
                    // matter here. The creation-date value bound only in the insert branch is
                    // absent, so an edit leaves that column unchanged.
                    LaCommande.CommandText = "UPDATE `produit` SET `Numero` =@numero , `DescriptionFr` = @descriptionFr, `DescriptionAn` = @descriptionAn, `MarquePriveeFr` =@marquePriveeFr , `MarquePriveeAn` =@marquePriveeAn , `UniteMesureProduit` = @uniteMesure, `CategorieProduit` = @categorie, `CoutCatalogue` = @coutCatalogue , `CoutMoyen` =@coutMoyen , URL = @URL, actif = @actif, prix1 = @px1, prix2 = @px2, prix3 = @px3, cup = @cup, boite_complete = @boite, style = @style, couleur = @couleur, idunite_achat = @uAchat, longueur = @longueur, largeur = @largeur, cout_promotion = @coutProm, prix_promotion = @prixProm, du_promotion = @duProm, au_promotion = @auProm, ignorer_reserve = @ignorer, facturation_forfaitaire = @forfaitaire, installation_detaille = @insDtl, surcharge_achat = @surchargeAchat, fin_promo_coutant = @finPromoCoutant, code_solvaria = @codeSolvaria, collection = @collection, poid = @poid, um_poid = @umPoid, escompte_promotion = @escomptePromotion, non_taxable = @sans_taxe,du_entente = @debut_entente,au_entente = @fin_entente,prix_entente = @prix_entente, cout_entente = @cout_entente, escompte_entente = @escompte_entente, url_handle = @urlHandle, epaisseur = @epaisseur, en_multiple_de = @multipleDe, emplacement_plancher = @emplPlancher, type_vente = @typeVente, idpays = @idpays, fabricant = @fabricant, importateur = @importateur, pdsf = @pdsf, code_hs = @codehs,couvrance = @couvrance, facteur_multiple_procede = @facteurmultiple, essence = @essence, grade = @grade, modele = @modele, surface = @surface, attache = @attache, etat = @etat WHERE @id = Id;";

                        // The connection is opened only for this one statement and closed right
                        // after it.
                        LaCommande.Connection.Open();
                        LaCommande.ExecuteNonQuery();
                        LaCommande.Connection.Close();

                        // Clearing the parameters leaves the shared command with no bindings once
                        // the update is done.
                        LaCommande.Parameters.Clear();


                }//fin modif produit
                else if(puma==null)
                {
                    // Prod.id is bound here, but the INSERT puts null in the first value position,
                    // so the database assigns the key.
                    LaCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = Prod.id;
                    LaCommande.Parameters.Add("@numero", MySqlDbType.String).Value = Prod.numero.ToUpper();
                    LaCommande.Parameters.Add("@descriptionFr", MySqlDbType.String).Value = Prod.descriptionFr.ToUpper();
                    LaCommande.Parameters.Add("@descriptionAn", MySqlDbType.String).Value = Prod.descriptionAn.ToUpper();
                    LaCommande.Parameters.Add("@marquePriveeFr", MySqlDbType.String).Value = Prod.marquePriveeFr.ToUpper();
                    LaCommande.Parameters.Add("@marquePriveeAn", MySqlDbType.String).Value = Prod.marquePriveeAn.ToUpper();
                    LaCommande.Parameters.Add("@uniteMesure", MySqlDbType.String).Value = Prod.uniteMesure;
                    LaCommande.Parameters.Add("@categorie", MySqlDbType.String).Value = Prod.categorie;
                    // Binds the catalogue cost, typed as Double like the average cost that
                    // follows.
                    LaCommande.Parameters.Add("coutCatalogue", MySqlDbType.Double).Value = Prod.coutCatalogue;
                    LaCommande.Parameters.Add("@coutMoyen", MySqlDbType.Double).Value = Prod.coutMoyen;
                    LaCommande.Parameters.Add("@URL", MySqlDbType.String).Value = Prod.URL;
                    LaCommande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16( Prod.actif);
                    LaCommande.Parameters.Add("@px1", MySqlDbType.Float).Value = Prod.Prix1;
                    LaCommande.Parameters.Add("@px2", MySqlDbType.Float).Value = Prod.Prix2;
                    LaCommande.Parameters.Add("@px3", MySqlDbType.Float).Value = Prod.Prix3;
                    LaCommande.Parameters.Add("@cup", MySqlDbType.String).Value = Prod.CUP;
                    // Today's date, with the time dropped, is bound only when a product is
                    // created.
                    LaCommande.Parameters.Add ("@date" , MySqlDbType.Date).Value = DateTime.Now.Date;
                    // The remaining bindings mirror the update branch, with the same null and
                    // empty-string values produced by the normalization above.
                    LaCommande.Parameters.Add("@boite", MySqlDbType.Int16).Value = (int)Prod.ControleQuantite;
                    LaCommande.Parameters.Add("@style", MySqlDbType.String).Value = Prod.Style;
                    LaCommande.Parameters.Add("@couleur", MySqlDbType.String).Value = Prod.Couleur;
                    LaCommande.Parameters.Add("@uAchat", MySqlDbType.Int32).Value = Prod.IdUniteAchat;
                    LaCommande.Parameters.Add("@longueur", MySqlDbType.Float).Value = Prod.Longueur;
                    LaCommande.Parameters.Add("@largeur", MySqlDbType.Float).Value = Prod.Largeur;
                    LaCommande.Parameters.Add("@coutProm", MySqlDbType.Float).Value = Prod.CoutPromotion;
                    LaCommande.Parameters.Add("@prixProm", MySqlDbType.Float).Value = Prod.PrixPromotion;
                    LaCommande.Parameters.Add("@duProm", MySqlDbType.Date).Value = Prod.DuPromotion;
                    LaCommande.Parameters.Add("@auProm", MySqlDbType.Date).Value = Prod.AuPromotion;
                    LaCommande.Parameters.Add("@ignorer", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.IgnorerReserve);
                    LaCommande.Parameters.Add("@forfaitaire", MySqlDbType.Int16).Value = Prod.ENFacturationForfaitaire;
                    LaCommande.Parameters.Add("@insDtl", MySqlDbType.Int16).Value = Convert.ToInt16( Prod.InstallationDetaille);
                    LaCommande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = Prod.SurchargeAchat;
                    LaCommande.Parameters.Add("@finPromoCoutant", MySqlDbType.Date).Value = Prod.FinPromoCoutant;
                    LaCommande.Parameters.Add("@codeSolvaria", MySqlDbType.String).Value = Prod.CodeSolvaria;
                    LaCommande.Parameters.Add("@collection", MySqlDbType.String).Value = Prod.Collection;
                    LaCommande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Prod.Poid;
                    LaCommande.Parameters.Add("@umPoid", MySqlDbType.Int16).Value = Prod.UniteMesurePoid;
                    LaCommande.Parameters.Add("@sans_taxe", MySqlDbType.Int16).Value = Prod.EstNonTaxable;
                    LaCommande.Parameters.Add("@escomptePromotion", MySqlDbType.Decimal).Value = Prod.EscomptePromotion;
                    LaCommande.Parameters.Add("@debut_entente",MySqlDbType.Date).Value = Prod.DebutEntentePrix;
                    LaCommande.Parameters.Add("@fin_entente",MySqlDbType.Date).Value = Prod.FinEntentePrix;
                    LaCommande.Parameters.Add("@prix_entente",MySqlDbType.Decimal).Value = Prod.PrixEntente;
                    LaCommande.Parameters.Add("@cout_entente",MySqlDbType.Decimal).Value = Prod.CoutEntente;
                    LaCommande.Parameters.Add("@escompte_entente",MySqlDbType.Decimal).Value = Prod.EscompteEntente;
                    LaCommande.Parameters.Add("@urlHandle",MySqlDbType.String).Value = Prod.UrlHandle;
                    LaCommande.Parameters.Add("@epaisseur",MySqlDbType.Decimal).Value = Prod.Epaisseur;
                    LaCommande.Parameters.Add("@multipleDe",MySqlDbType.Decimal).Value = Prod.EnMultipleDe;
                    LaCommande.Parameters.Add("@emplPlancher",MySqlDbType.String).Value = Prod.EmplacementPlancher;
                    LaCommande.Parameters.Add("@typeVente",MySqlDbType.String).Value = Prod.TypeVente;
                    LaCommande.Parameters.Add("@idPays",MySqlDbType.Int32).Value = Prod.IdPays;
                    LaCommande.Parameters.Add("@fabricant",MySqlDbType.String).Value = Prod.Fabricant;
                    LaCommande.Parameters.Add("@importateur",MySqlDbType.String).Value = Prod.Importateur;
                    LaCommande.Parameters.Add("@pdsf",System.Data.DbType.Decimal).Value = Prod.PDSF;
                    LaCommande.Parameters.Add("@codehs",MySqlDbType.String).Value = Prod.CodeHS;
                    LaCommande.Parameters.Add("@couvrance",System.Data.DbType.Decimal).Value = Prod.Couvrance;
                    LaCommande.Parameters.Add("@facteurmultiple",System.Data.DbType.Decimal).Value = Prod.FacteurMultipleProcede;
                    LaCommande.Parameters.Add("@essence",MySqlDbType.String).Value = Prod.Essence;
                    LaCommande.Parameters.Add("@grade",MySqlDbType.String).Value = Prod.Grade;
                    LaCommande.Parameters.Add("@modele",MySqlDbType.String).Value = Prod.Modele;
                    LaCommande.Parameters.Add("@surface",MySqlDbType.String).Value = Prod.Surface;
                    LaCommande.Parameters.Add("@attache",MySqlDbType.String).Value = Prod.Attache;
                    // The last of the descriptive text fields. Like the others cleared above, a
                    // blank value arrives here as null.
                    LaCommande.Parameters.Add("@etat",MySqlDbType.String).Value = Prod.Etat;

                    //la requete
                    LaCommande.CommandText = "INSERT INTO produit VALUES(null,@numero,@descriptionFr,@descriptionAn,@marquePriveeFr,@marquePriveeAn,@uniteMesure,@categorie, @coutCatalogue,@coutMoyen, @URL, @actif, @px1, @px2, @px3, @cup, @date, @boite, @style, @couleur, @uAchat, @longueur, @largeur, @coutProm, @prixProm, @duProm, @auProm, @ignorer, @forfaitaire, @insDtl, @surchargeAchat, @finPromoCoutant, @codeSolvaria, @collection, @poid, @umPoid,0, @escomptePromotion,@sans_taxe,@debut_entente,@fin_entente,@prix_entente,@cout_entente,@escompte_entente,@urlHandle,@epaisseur,@multipleDe, @emplPlancher, @typeVente, @idPays, @fabricant, @importateur, @pdsf, @codehs,@couvrance,@facteurmultiple, @essence,@grade,@modele,@surface,@attache,@etat);";

                    // The INSERT lists values by position without naming columns, so the
                    // placeholders must stay in the table's column order. The literal 0 after
                    // @umPoid is written for that column in every new row.
                    LaCommande.Connection.Open();
                    LaCommande.ExecuteNonQuery();
                    // LastInsertedId holds the key generated by this insert. It is written back
                    // into Prod.id so the caller's object now points at the new row.
                    Prod.id = Convert.ToInt32(LaCommande.LastInsertedId);
                    LaCommande.Connection.Close();

                    // Clearing the parameters leaves the shared command with no bindings once the
                    // insert is done.
                    LaCommande.Parameters.Clear();

                }//fin nouveau produit
            
            }//fin connexion
        }
    }
}
