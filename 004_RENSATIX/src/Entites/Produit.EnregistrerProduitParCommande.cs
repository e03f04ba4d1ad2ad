/*
 * Saves one product row through a MySqlCommand supplied by the caller, inserting it or updating it
 * depending on whether a row with the same numero already exists. It first normalizes the Produit
 * in place, so the caller's object keeps these changes after the call: blanks, zeros, non-positive
 * numbers and sentinel values become null, and a few text fields become empty strings. It then
 * looks up the existing row by numero on the same command. Next it binds every field as a
 * parameter and runs either an UPDATE keyed on the id that was found or a positional INSERT. After
 * an insert, the generated key is copied back into Prod.id, and after either statement the
 * parameter list is cleared so the command can be reused.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using MySqlConnector;

namespace RENSATIX.Entites
{
    #region **** Classe Produit et ses methodes ****
    public partial class Produit
    {
        #region **** Methodes des produits ****
      
        /// <summary>
        /// Preconditions: Prod must not be null, and numero, descriptionFr and descriptionAn must
        /// not be null, because ToUpper is called on them without a guard. ExecuteNonQuery needs
        /// the command's connection to be open, and any exception it raises propagates to the
        /// caller. In that case the Parameters.Clear call after it is never reached, so the command
        /// still holds this product's parameters.
        /// </summary>
        public static void EnregistrerProduit2(MySqlCommand commande, Produit Prod)
        {
            // A surcharge of zero or below, for example -5, is turned into null so the column does
            // not receive a non-positive surcharge. A null surcharge stays null.
            if (Prod.SurchargeAchat == null || Prod.SurchargeAchat <= 0)
            {
                Prod.SurchargeAchat = null;
            }
            // Si la date est : 01-01-0001, alors, je met la date DateTime? avec Nothing
            if (Prod.FinPromoCoutant == null || Prod.FinPromoCoutant.Value.Date == new DateTime().Date)
            {
                // new DateTime() is the default value an unset DateTime holds. Only the Date part
                // is compared, so any time of day on that default day is also cleared.
                Prod.FinPromoCoutant = null;
            }
            // These six fields become empty strings rather than null. The two private-brand fields
            // are upper-cased further down, which needs a non-null string, and URL, CUP, Style and
            // Couleur are bound unchanged, so they reach the database as empty text.
            if (Prod.marquePriveeAn == null) Prod.marquePriveeAn = string.Empty;
            if (Prod.marquePriveeFr == null) Prod.marquePriveeFr = string.Empty;
            if (Prod.URL == null) Prod.URL = string.Empty;
            if (Prod.CUP == null) Prod.CUP = string.Empty;
            if (Prod.Style == null) Prod.Style = string.Empty;
            if (Prod.Couleur == null) Prod.Couleur = string.Empty;
          
            // From here on, text that is null, empty or whitespace only (for example "   ")
            // becomes null, so blank entries are stored as absent instead of as empty text, unlike
            // the six fields just above.
            if (string.IsNullOrWhiteSpace(Prod.CodeSolvaria))
            {
                Prod.CodeSolvaria = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.Collection))
            {
                Prod.Collection = null;
            }
            // Only a weight of exactly 0 is cleared; a negative weight is kept as it is. Epaisseur
            // and the other numbers below are handled differently and clear anything at or below
            // zero.
            if (Prod.Poid == 0)
            {
                Prod.Poid = null;
            }
            // The value -1 cast to MesurePoid acts as a "no unit chosen" marker. It becomes null
            // so that @umPoid is bound with null instead of -1.
            if (Prod.UniteMesurePoid == (Produit.MesurePoid)(-1))
            {
                Prod.UniteMesurePoid = null;
            }
            // A promotion discount of exactly 0 is stored the same way as no discount at all.
            if (Prod.EscomptePromotion == 0)
            {
                Prod.EscomptePromotion = null;
            }
            // Positive thicknesses are kept, while values like 0 or -2.5 become null. The same
            // rule applies to EnMultipleDe, IdPays, PDSF, Couvrance and FacteurMultipleProcede
            // below.
            if (Prod.Epaisseur != null && Prod.Epaisseur <= 0)
            {
                Prod.Epaisseur = null;
            }
            if (Prod.EnMultipleDe != null && Prod.EnMultipleDe <= 0)
            {
                Prod.EnMultipleDe = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.EmplacementPlancher))
            {
                Prod.EmplacementPlancher = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.TypeVente))
            {
                Prod.TypeVente = null;
            }
            // An IdPays of 0 or less is treated as no country and becomes null before it is bound
            // as an Int32.
            if (Prod.IdPays != null && Prod.IdPays <= 0)
            {
                Prod.IdPays = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.Fabricant))
            {
                Prod.Fabricant = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.Importateur))
            {
                Prod.Importateur = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.EmplacementPlancher))
            {
                Prod.EmplacementPlancher = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.TypeVente))
            {
                Prod.TypeVente = null;
            }
            if (Prod.IdPays != null && Prod.IdPays <= 0)
            {
                Prod.IdPays = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.Fabricant))
            {
                Prod.Fabricant = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.Importateur))
            {
                Prod.Importateur = null;
            }
            // PDSF follows the positive-only rule: for example, 0 becomes null and 12.5 is kept.
            if (Prod.PDSF != null && Prod.PDSF <= 0)
            {
                Prod.PDSF = null;
            }
            // CodeHS and the text fields that follow (Essence, Grade, Modele, Surface, Attache,
            // Etat) use the blank-to-null rule.
            if (string.IsNullOrWhiteSpace(Prod.CodeHS))
            {
                Prod.CodeHS = null;
            }
            if (Prod.Couvrance != null && Prod.Couvrance <= 0)
            {
                Prod.Couvrance = null;
            }
            if (Prod.FacteurMultipleProcede != null && Prod.FacteurMultipleProcede <= 0)
            {
                Prod.FacteurMultipleProcede = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.Essence))
            {
                Prod.Essence = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.Grade))
            {
                Prod.Grade = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.Modele))
            {
                Prod.Modele = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.Surface))
            {
                Prod.Surface = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.Attache))
            {
                Prod.Attache = null;
            }
            if (string.IsNullOrWhiteSpace(Prod.Etat))
            {
                Prod.Etat = null;
            }
            // The lookup runs on the same command before this method adds any parameter. Its
            // result alone decides between the UPDATE branch and the INSERT branch.
            var produit = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(commande, Prod.numero);

            // Update branch: the WHERE clause matches on the id of the existing row found by
            // numero.
            if (produit != null)
            {
                // The key comes from the row found by numero, not from Prod.id. The update
                // therefore targets the row that owns this numero even when Prod.id is zero or
                // refers to another row, and Prod.id is left unchanged in this branch.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = produit.id;
                // numero, both descriptions and both private brands are stored upper-cased. Every
                // other text field is bound as the caller gave it.
                commande.Parameters.Add("@numero", MySqlDbType.VarChar, 254).Value = Prod.numero.ToUpper();
                commande.Parameters.Add("@descriptionFr", MySqlDbType.VarChar, 254).Value = Prod.descriptionFr.ToUpper();
                commande.Parameters.Add("@descriptionAn", MySqlDbType.VarChar, 254).Value = Prod.descriptionAn.ToUpper();
                commande.Parameters.Add("@marquePriveeFr", MySqlDbType.VarChar, 254).Value = Prod.marquePriveeFr.ToUpper();
                commande.Parameters.Add("@marquePriveeAn", MySqlDbType.VarChar, 254).Value = Prod.marquePriveeAn.ToUpper();
                commande.Parameters.Add("@uniteMesure", MySqlDbType.VarChar, 254).Value = Prod.uniteMesure;

                commande.Parameters.Add("@categorie", MySqlDbType.VarChar, 254).Value = Prod.categorie;
                commande.Parameters.Add("@coutCatalogue", MySqlDbType.Double).Value = Prod.coutCatalogue;
                commande.Parameters.Add("@coutMoyen", MySqlDbType.Double).Value = Prod.coutMoyen;

                commande.Parameters.Add("@URL", MySqlDbType.VarChar, 254).Value = Prod.URL;
                // Convert.ToInt16 turns the boolean flag into 1 or 0 for the Int16 column.
                // IgnorerReserve and InstallationDetaille are converted the same way.
                commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.actif);

                commande.Parameters.Add("@px1", MySqlDbType.Float).Value = Prod.Prix1;
                commande.Parameters.Add("@px2", MySqlDbType.Float).Value = Prod.Prix2;
                commande.Parameters.Add("@px3", MySqlDbType.Float).Value = Prod.Prix3;

                commande.Parameters.Add("@cup", MySqlDbType.VarChar, 254).Value = Prod.CUP;
                // The ControleQuantite enum is cast to its integer value, which is what the
                // boite_complete column receives.
                commande.Parameters.Add("@boite", MySqlDbType.Int16).Value = (int)Prod.ControleQuantite;

                commande.Parameters.Add("@style", MySqlDbType.VarChar, 254).Value = Prod.Style;
                commande.Parameters.Add("@couleur", MySqlDbType.VarChar, 254).Value = Prod.Couleur;

                commande.Parameters.Add("@uAchat", MySqlDbType.Int32).Value = Prod.IdUniteAchat;

                commande.Parameters.Add("@longueur", MySqlDbType.Float).Value = Prod.Longueur;
                commande.Parameters.Add("@largeur", MySqlDbType.Float).Value = Prod.Largeur;

                commande.Parameters.Add("@coutProm", MySqlDbType.Float).Value = Prod.CoutPromotion;
                commande.Parameters.Add("@prixProm", MySqlDbType.Float).Value = Prod.PrixPromotion;
                commande.Parameters.Add("@duProm", MySqlDbType.Date).Value = Prod.DuPromotion;
                commande.Parameters.Add("@auProm", MySqlDbType.Date).Value = Prod.AuPromotion;

                commande.Parameters.Add("@ignorer", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.IgnorerReserve);
                // ENFacturationForfaitaire is assigned directly, without the Convert.ToInt16 step
                // the other flags go through.
                commande.Parameters.Add("@forfaitaire", MySqlDbType.Int16).Value = Prod.ENFacturationForfaitaire;
                commande.Parameters.Add("@insDtl", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.InstallationDetaille);
                // This parameter and the nullable ones after it carry whatever the normalization
                // above left, so a cleared field is bound with null.
                commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = Prod.SurchargeAchat;
                commande.Parameters.Add("@finPromoCoutant", MySqlDbType.Date).Value = Prod.FinPromoCoutant;
                commande.Parameters.Add("@codeSolvaria", MySqlDbType.VarChar, 254).Value = Prod.CodeSolvaria;
                commande.Parameters.Add("@collection", MySqlDbType.VarChar, 254).Value = Prod.Collection;
                commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Prod.Poid;
                commande.Parameters.Add("@umPoid", MySqlDbType.Int16).Value = Prod.UniteMesurePoid;
                commande.Parameters.Add("@escomptePromotion", MySqlDbType.Decimal).Value = Prod.EscomptePromotion;
                commande.Parameters.Add("@sans_taxe", MySqlDbType.Int16).Value = Prod.EstNonTaxable;

                // The price-agreement fields are bound exactly as they are held on Prod. None of
                // them is normalized above.
                commande.Parameters.Add("@debut_entente", MySqlDbType.Date).Value = Prod.DebutEntentePrix;
                commande.Parameters.Add("@fin_entente", MySqlDbType.Date).Value = Prod.FinEntentePrix;
                commande.Parameters.Add("@prix_entente", MySqlDbType.Decimal).Value = Prod.PrixEntente;
                commande.Parameters.Add("@cout_entente", MySqlDbType.Decimal).Value = Prod.CoutEntente;
                commande.Parameters.Add("@escompte_entente", MySqlDbType.Decimal).Value = Prod.EscompteEntente;

                commande.Parameters.Add("@urlHandle", MySqlDbType.VarChar, 254).Value = Prod.UrlHandle;
                commande.Parameters.Add("@epaisseur", MySqlDbType.Decimal).Value = Prod.Epaisseur;
                commande.Parameters.Add("@multipleDe", MySqlDbType.Decimal).Value = Prod.EnMultipleDe;

                commande.Parameters.Add("@emplPlancher", MySqlDbType.VarChar, 254).Value = Prod.EmplacementPlancher;
                commande.Parameters.Add("@typeVente", MySqlDbType.VarChar, 254).Value = Prod.TypeVente;
                commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = Prod.IdPays;
                commande.Parameters.Add("@fabricant", MySqlDbType.VarChar, 254).Value = Prod.Fabricant;
                commande.Parameters.Add("@importateur", MySqlDbType.VarChar, 254).Value = Prod.Importateur;
                // PDSF, Couvrance and FacteurMultipleProcede are added with the DbType.Decimal
                // overload instead of MySqlDbType.Decimal. Both ways declare a decimal parameter.
                commande.Parameters.Add("@pdsf", DbType.Decimal).Value = Prod.PDSF;
                commande.Parameters.Add("@codehs", MySqlDbType.VarChar, 254).Value = Prod.CodeHS;
                commande.Parameters.Add("@couvrance", DbType.Decimal).Value = Prod.Couvrance;
                commande.Parameters.Add("@facteurmultiple", DbType.Decimal).Value = Prod.FacteurMultipleProcede;
                commande.Parameters.Add("@essence", MySqlDbType.VarChar, 254).Value = Prod.Essence;
                commande.Parameters.Add("@grade", MySqlDbType.VarChar, 254).Value = Prod.Grade;
                commande.Parameters.Add("@modele", MySqlDbType.VarChar, 254).Value = Prod.Modele;
                commande.Parameters.Add("@surface", MySqlDbType.VarChar, 254).Value = Prod.Surface;
                commande.Parameters.Add("@attache", MySqlDbType.VarChar, 254).Value = Prod.Attache;
                commande.Parameters.Add("@etat", MySqlDbType.VarChar, 254).Value = Prod.Etat;
                // Each column is named explicitly here, so the order of assignments does not
                // matter, unlike in the INSERT below. @date and the literal 0 used by the INSERT
                // are not part of the update, so those columns keep the values they were given
                // when the row was created.
                commande.CommandText = "UPDATE `produit` SET `Numero` =@numero , `DescriptionFr` = @descriptionFr, `DescriptionAn` = @descriptionAn, `MarquePriveeFr` =@marquePriveeFr , `MarquePriveeAn` =@marquePriveeAn , " +
                    "`UniteMesureProduit` = @uniteMesure, `CategorieProduit` = @categorie, `CoutCatalogue` = @coutCatalogue" +
                    ", `CoutMoyen` =@coutMoyen , " +
                    "URL = @URL, actif = @actif, " +
                    "prix1 = @px1, prix2 = @px2, prix3 = @px3, " +
                    "cup = @cup, boite_complete = @boite, " +
                    "style = @style, couleur = @couleur, idunite_achat = @uAchat, " +
                    "longueur = @longueur, largeur = @largeur, " +
                    "cout_promotion = @coutProm, prix_promotion = @prixProm,du_promotion = @duProm, au_promotion = @auProm, " +
                    "ignorer_reserve = @ignorer, facturation_forfaitaire = @forfaitaire, installation_detaille = @insDtl, " +
                    "surcharge_achat = @surchargeAchat, fin_promo_coutant = @finPromoCoutant, code_solvaria = @codeSolvaria, collection = @collection, poid = @poid, " +
                    "um_poid = @umPoid, escompte_promotion = @escomptePromotion,non_taxable = @sans_taxe," +
                     "du_entente = @debut_entente,au_entente = @fin_entente,prix_entente = @prix_entente, " +
                     "cout_entente = @cout_entente, escompte_entente = @escompte_entente, url_handle = @urlHandle, " +
                     "epaisseur = @epaisseur, en_multiple_de = @multipleDe, emplacement_plancher = @emplPlancher, type_vente = @typeVente, idpays = @idpays, fabricant = @fabricant, " +
                     "importateur = @importateur, pdsf = @pdsf, code_hs = @codehs,couvrance = @couvrance, facteur_multiple_procede = @facteurmultiple," +
                     " essence = @essence, grade = @grade, modele = @modele, surface = @surface, attache = @attache, etat = @etat" +
                    " WHERE @id = Id;";
                // The affected-row count is not read. If no row has that id when the statement
                // runs, nothing changes and no error is raised.
                commande.ExecuteNonQuery();
                // Clearing the parameters lets the caller run the same command again, for example
                // for the next product. Without it, adding a parameter with an existing name such
                // as @id would collide.
                commande.Parameters.Clear();
            }
            else if (produit == null)
            {
                // The INSERT passes null as its first value, so the key comes from the database
                // rather than from this @id parameter.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Prod.id;
                commande.Parameters.Add("@numero", MySqlDbType.VarChar, 254).Value = Prod.numero.ToUpper();
                commande.Parameters.Add("@descriptionFr", MySqlDbType.VarChar, 254).Value = Prod.descriptionFr.ToUpper();
                commande.Parameters.Add("@descriptionAn", MySqlDbType.VarChar, 254).Value = Prod.descriptionAn.ToUpper();
                commande.Parameters.Add("@marquePriveeFr", MySqlDbType.VarChar, 254).Value = Prod.marquePriveeFr.ToUpper();
                commande.Parameters.Add("@marquePriveeAn", MySqlDbType.VarChar, 254).Value = Prod.marquePriveeAn.ToUpper();
                commande.Parameters.Add("@uniteMesure", MySqlDbType.VarChar, 254).Value = Prod.uniteMesure;

                commande.Parameters.Add("@categorie", MySqlDbType.VarChar, 254).Value = Prod.categorie;
                // Parameters are added in the same order as in the update branch, with @date as
                // the one extra value that only the insert binds.
                commande.Parameters.Add("coutCatalogue", MySqlDbType.Double).Value = Prod.coutCatalogue;
                commande.Parameters.Add("@coutMoyen", MySqlDbType.Double).Value = Prod.coutMoyen;

                commande.Parameters.Add("@URL", MySqlDbType.VarChar, 254).Value = Prod.URL;
                commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Prod.actif);

                commande.Parameters.Add("@px1", MySqlDbType.Float).Value = Prod.Prix1;
                commande.Parameters.Add("@px2", MySqlDbType.Float).Value = Prod.Prix2;
                commande.Parameters.Add("@px3", MySqlDbType.Float).Value = Prod.Prix3;

                commande.Parameters.Add("@cup", MySqlDbType.VarChar, 254).Value = Prod.CUP;
                // The creation date is today's date with no time part. It is set only when a row
                // is inserted and is never refreshed by later updates.
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now.Date;
                commande.Parameters.Add("@boite", MySqlDbType.Int16).Value = (int)Prod.ControleQuantite;

                commande.Parameters.Add("@style", MySqlDbType.VarChar, 254).Value = Prod.Style;
                commande.Parameters.Add("@couleur", MySqlDbType.VarChar, 254).Value = Prod.Couleur;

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
                // From here to @etat, the bindings match the update branch one for one, so a field
                // added to one branch needs the same parameter in the other.
                commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = Prod.SurchargeAchat;
                commande.Parameters.Add("@finPromoCoutant", MySqlDbType.Date).Value = Prod.FinPromoCoutant;
                commande.Parameters.Add("@codeSolvaria", MySqlDbType.VarChar, 254).Value = Prod.CodeSolvaria;
                commande.Parameters.Add("@collection", MySqlDbType.VarChar, 254).Value = Prod.Collection;
                commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Prod.Poid;
                commande.Parameters.Add("@umPoid", MySqlDbType.Int16).Value = Prod.UniteMesurePoid;
                commande.Parameters.Add("@escomptePromotion", MySqlDbType.Decimal).Value = Prod.EscomptePromotion;
                commande.Parameters.Add("@sans_taxe", MySqlDbType.Int16).Value = Prod.EstNonTaxable;

                commande.Parameters.Add("@debut_entente", MySqlDbType.Date).Value = Prod.DebutEntentePrix;
                commande.Parameters.Add("@fin_entente", MySqlDbType.Date).Value = Prod.FinEntentePrix;
                commande.Parameters.Add("@prix_entente", MySqlDbType.Decimal).Value = Prod.PrixEntente;
                commande.Parameters.Add("@cout_entente", MySqlDbType.Decimal).Value = Prod.CoutEntente;
                commande.Parameters.Add("@escompte_entente", MySqlDbType.Decimal).Value = Prod.EscompteEntente;

                commande.Parameters.Add("@urlHandle", MySqlDbType.VarChar, 254).Value = Prod.UrlHandle;
                commande.Parameters.Add("@epaisseur", MySqlDbType.Decimal).Value = Prod.Epaisseur;
                commande.Parameters.Add("@multipleDe", MySqlDbType.Decimal).Value = Prod.EnMultipleDe;

                commande.Parameters.Add("@emplPlancher", MySqlDbType.VarChar, 254).Value = Prod.EmplacementPlancher;
                commande.Parameters.Add("@typeVente", MySqlDbType.VarChar, 254).Value = Prod.TypeVente;
                commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = Prod.IdPays;
                commande.Parameters.Add("@fabricant", MySqlDbType.VarChar, 254).Value = Prod.Fabricant;
                commande.Parameters.Add("@importateur", MySqlDbType.VarChar, 254).Value = Prod.Importateur;
                commande.Parameters.Add("@pdsf", DbType.Decimal).Value = Prod.PDSF;
                commande.Parameters.Add("@codehs", MySqlDbType.VarChar, 254).Value = Prod.CodeHS;
                commande.Parameters.Add("@couvrance", DbType.Decimal).Value = Prod.Couvrance;
                commande.Parameters.Add("@facteurmultiple", DbType.Decimal).Value = Prod.FacteurMultipleProcede;
                commande.Parameters.Add("@essence", MySqlDbType.VarChar, 254).Value = Prod.Essence;
                commande.Parameters.Add("@grade", MySqlDbType.VarChar, 254).Value = Prod.Grade;
                commande.Parameters.Add("@modele", MySqlDbType.VarChar, 254).Value = Prod.Modele;
                commande.Parameters.Add("@surface", MySqlDbType.VarChar, 254).Value = Prod.Surface;
                commande.Parameters.Add("@attache", MySqlDbType.VarChar, 254).Value = Prod.Attache;
                commande.Parameters.Add("@etat", MySqlDbType.VarChar, 254).Value = Prod.Etat;
                // VALUES is positional, with no column list. Its order must match the produit
                // table's column order exactly: null first for the generated key, and a literal 0
                // between @umPoid and @escomptePromotion for one column. Adding or reordering a
                // table column shifts every value after it, unless this list is edited to match.
                commande.CommandText = "INSERT INTO produit " +
                    "VALUES(null,@numero,@descriptionFr,@descriptionAn,@marquePriveeFr,@marquePriveeAn,@uniteMesure,@categorie, " +
                    "@coutCatalogue,@coutMoyen, @URL, @actif, @px1, @px2, @px3, @cup, @date, @boite, @style, @couleur, @uAchat, " +
                    "@longueur, @largeur, @coutProm, @prixProm, @duProm, @auProm, @ignorer, @forfaitaire, @insDtl, @surchargeAchat, @finPromoCoutant, @codeSolvaria, " +
                    "@collection, @poid, @umPoid,0, @escomptePromotion,@sans_taxe,@debut_entente,@fin_entente,@prix_entente,@cout_entente,@escompte_entente" +
                    ",@urlHandle,@epaisseur,@multipleDe, @emplPlancher, @typeVente, @idPays, @fabricant, @importateur, @pdsf, @codehs,@couvrance,@facteurmultiple," +
                    "@essence,@grade,@modele,@surface,@attache,@etat);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                // LastInsertedId holds the key MySQL generated for this INSERT on this connection.
                // It is narrowed to int and written back so the caller's Produit refers to its new
                // row.
                Prod.id = Convert.ToInt32(commande.LastInsertedId);
            }
        }

        #endregion
    }
    #endregion
}
