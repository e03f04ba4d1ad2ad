/*
 * Sends local products and their stocks to the grouping's merchant catalogue for approval, and
 * holds the row types that write approved copies into the produit_approuve tables.
 * SynchroniserProduitMarchand loads lookup lists once and calls EnvoyerPourApprobation for each
 * online stock. That method builds a ProduitMarchand and a Stock, upserts them through
 * RegroupementApi, then creates or reconciles images, features, options, sub-options and
 * combinations, and withdraws approval when a tracked value changes. Every CRUD method binds
 * parameters on the caller's MySqlCommand, executes, then clears them, so one open command can
 * serve calls in sequence. Combinations are keyed by three sub-option ids, where 0 marks an empty
 * slot.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock;

namespace RENSATIX.Solvaria_Regroupement
{
    /// <summary>
    /// Classe qui représente les produits qui ont leurs stocks envoyés au regroupement.
    /// </summary>
    public class ProduitMarchand
    {
        #region Champs
        public int IdMarchandStock;
        public int NumeroStock;
        public int IdStockRensatix;
        public string NomClient;
        public string LotTeinture;
        public bool Approuve;
        public bool Rejette;
        /// <summary>
        /// Nullable enum where null is a valid state: Stock.StatutToString turns null into New or
        /// Nouveau depending on the interface language, while the four defined members map to their
        /// own labels.
        /// </summary>
        public Stock.Statut? StatutApprobation;
        #endregion

        #region Champs
        /// <summary>
        /// Merchant-side product id. EnvoyerPourApprobation copies it from the grouping lookup; a
        /// value of 0 or less sends the product to RegroupementApi.InsertProduitMarchand, anything
        /// positive to UpdateProduitMarchand. InsertApprouve and UpdateApprouve also use it as the
        /// key of the produit_approuve row, so the approved copy and the merchant product share one
        /// id.
        /// </summary>
        public int IdProduitMarchand { get; set; }
        /// <summary>
        /// Filled from InfoCompagnie.IdMarchandRegroupement, the same id
        /// SynchroniserProduitMarchand requires to be positive before anything is sent, and later
        /// passed to RegroupementApi.NotifierSiegeSocial.
        /// </summary>
        public int IdMarchand { get; set; }
        public string CodeProduit { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionAn { get; set; }
        /// <summary>
        /// Not nullable, so SetNullValue leaves it alone and a zero retail price is stored as 0
        /// rather than NULL. EnvoyerPourApprobation fills it from the stock's PrixDetail, and it is
        /// the base from which a discounted promotion price is computed.
        /// </summary>
        public decimal PrixDetail { get; set; }
        public string DetailFr { get; set; }
        public string DetailAn { get; set; }
        public string SeoTitreFr { get; set; }
        public string SeoTitreAn { get; set; }
        public string SeoDescriptionFr { get; set; }
        public string SeoDescriptionAn { get; set; }
        public string DetailFrPlainText { get; set; }
        public string DetailAnPlainText { get; set; }
        public string UmCodeFr { get; set; }
        public string UmCodeAn { get; set; }
        public string UmDescriptionFr { get; set; }
        public string UmDescriptionAn { get; set; }
        /// <summary>
        /// Average cost of the local product; SetNullValue turns 0 into null, so a zero cost and a
        /// missing cost end up stored the same way.
        /// </summary>
        public decimal? CoutMoyen { get; set; }
        public string Cup { get; set; }
        /// <summary>
        /// Enum defined on Produit; InsertApprouve and UpdateApprouve cast it to int and bind it as
        /// a small integer, so the stored number is the member's underlying value and depends on
        /// the enum's member order.
        /// </summary>
        public Produit.ControleDeLaQuantite ControleQuantiteVendue { get; set; }
        public string Style { get; set; }
        public string Couleur { get; set; }
        public decimal? Longueur { get; set; }
        public decimal? Largeur { get; set; }
        public string EmballageFr { get; set; }
        public string EmballageAn { get; set; }
        public string Collection { get; set; }
        public decimal? Poid { get; set; }
        /// <summary>
        /// Weight unit; SetNullValue replaces MesurePoid.aucun with null, so a product with no unit
        /// chosen stores NULL instead of the enum's number.
        /// </summary>
        public Produit.MesurePoid? UmPoid { get; set; }
        public decimal? CoutPromotion { get; set; }
        public decimal? PrixPromotion { get; set; }
        /// <summary>
        /// Fraction taken off the retail price. When the local product has one,
        /// EnvoyerPourApprobation overwrites PrixPromotion with PrixDetail minus PrixDetail times
        /// this value; SetNullValue clears zero or negative values.
        /// </summary>
        public decimal? EscomptePromotion { get; set; }
        public DateTime? DuPromotion { get; set; }
        public DateTime? AuPromotion { get; set; }
        public DateTime? FinPromotionCoutant { get; set; }
        public string CategorieDescriptionFr { get; set; }
        public string CategorieDescriptionAn { get; set; }
        /// <summary>
        /// Written by UpdateApprouve only; InsertApprouve binds no category parameter, so a row
        /// inserted from this object gets no category from it.
        /// </summary>
        public int IdCategorie { get; set; }
        /// <summary>
        /// Sales multiple; SetNullValue treats 0 and negative values as absent. It is bound by
        /// InsertApprouve but not by UpdateApprouve.
        /// </summary>
        public decimal? EnMultipleDe { get; set; }
        /// <summary>
        /// Id of the local product this merchant product was built from, set from produit.id in
        /// EnvoyerPourApprobation.
        /// </summary>
        public int IdProduitRensatix { get; set; }
        /// <summary>
        /// Set to Util.DatabaseLoggedOn when EnvoyerPourApprobation builds the object, not to the
        /// database argument that method receives.
        /// </summary>
        public string DatabaseMarchand { get; set; }
        /// <summary>
        /// Template name; blank values become null in SetNullValue, and only UpdateApprouve writes
        /// it.
        /// </summary>
        public string TemplateShopify { get; set; }
        /// <summary>
        /// Unit of measure id, written only by UpdateApprouve. EnvoyerPourApprobation fills the
        /// unit codes and descriptions but does not set this id.
        /// </summary>
        public int IdUM { get; set; }
        /// <summary>
        /// Nullable sub-category id; SetNullValue maps 0 to null so an absent sub-category is
        /// stored as NULL.
        /// </summary>
        public int? IdSousCategorie { get; set; }
        #endregion

        #region String
        /// <summary>
        /// Promotion start as a year-month-day string. Both null and DateTime.MinValue give null,
        /// because MinValue is what an unset DateTime holds and would otherwise print as year one.
        /// </summary>
        public string StringDuPromotion
        {
            get
            {
                if (DuPromotion == null || DuPromotion == DateTime.MinValue)
                    return null;
                else
                    return DuPromotion.Value.ToString("yyyy-MM-dd");
            }
        }
        /// <summary>
        /// Same rule as StringDuPromotion, applied to the promotion end date.
        /// </summary>
        public string StringAuPromotion
        {
            get
            {
                if (AuPromotion == null || AuPromotion == DateTime.MinValue)
                    return null;
                else
                    return AuPromotion.Value.ToString("yyyy-MM-dd");
            }
        }
        /// <summary>
        /// Same rule again, for the date the promotional cost stops applying.
        /// </summary>
        public string StringFinPromotionCoutant
        {
            get
            {
                if (FinPromotionCoutant == null || FinPromotionCoutant == DateTime.MinValue)
                    return null;
                else
                    return FinPromotionCoutant.Value.ToString("yyyy-MM-dd");
            }
        }
        /// <summary>
        /// Picks the English or French category text by the current interface language. There is no
        /// fallback: in English mode an empty CategorieDescriptionAn is returned as it is even when
        /// the French text exists, unlike Option.OptionToString.
        /// </summary>
        public string CategorieDescription
        {
            get
            {
                if (Langue.IsAnglais())
                    return CategorieDescriptionAn;
                else
                    return CategorieDescriptionFr;
            }
        }
        /// <summary>
        /// Language switch for the product description, with the same no-fallback rule as
        /// CategorieDescription.
        /// </summary>
        public string Description
        {
            get
            {
                if (Langue.IsAnglais())
                    return DescriptionAn;
                else
                    return DescriptionFr;
            }
        }
        /// <summary>
        /// Returns the unit code, not its description, in the current language; UmDescriptionFr and
        /// UmDescriptionAn play no part here.
        /// </summary>
        public string UniteMesure
        {
            get
            {
                if (Langue.IsAnglais())
                    return UmCodeAn;
                else
                    return UmCodeFr;
            }
        }
        #endregion

        public ProduitMarchand()
        {

        }
        /// <summary>
        /// Normalises empty-looking values to null: blank strings, numeric zeros, DateTime.MinValue
        /// dates, the aucun weight unit, non-positive multiples and discounts, and a sub-category
        /// of 0. EnvoyerPourApprobation calls it before ProduitMarchandModifie, so the new object
        /// never carries an empty string or a zero where null is expected; InsertApprouve and
        /// UpdateApprouve call it so these cases are written as NULL. Calling it twice changes
        /// nothing more.
        /// </summary>
        public void SetNullValue()
        {
            if (String.IsNullOrWhiteSpace(DetailFr))
                DetailFr = null;
            if (String.IsNullOrWhiteSpace(DetailAn))
                DetailAn = null;
            if (String.IsNullOrWhiteSpace(SeoTitreFr))
                SeoTitreFr = null;
            if (String.IsNullOrWhiteSpace(SeoTitreAn))
                SeoTitreAn = null;
            if (String.IsNullOrWhiteSpace(SeoDescriptionFr))
                SeoDescriptionFr = null;
            if (String.IsNullOrWhiteSpace(SeoDescriptionAn))
                SeoDescriptionAn = null;
            if (String.IsNullOrWhiteSpace(DetailFrPlainText))
                DetailFrPlainText = null;
            if (String.IsNullOrWhiteSpace(DetailAnPlainText))
                DetailAnPlainText = null;
            if (String.IsNullOrWhiteSpace(UmCodeFr))
                UmCodeFr = null;
            if (String.IsNullOrWhiteSpace(UmCodeAn))
                UmCodeAn = null;
            if (String.IsNullOrWhiteSpace(UmDescriptionFr))
                UmDescriptionFr = null;
            if (String.IsNullOrWhiteSpace(UmDescriptionAn))
                UmDescriptionAn = null;
            if (String.IsNullOrWhiteSpace(Cup))
                Cup = null;
            if (String.IsNullOrWhiteSpace(Style))
                Style = null;
            if (String.IsNullOrWhiteSpace(Couleur))
                Couleur = null;
            if (String.IsNullOrWhiteSpace(EmballageFr))
                EmballageFr = null;
            if (String.IsNullOrWhiteSpace(EmballageAn))
                EmballageAn = null;
            if (String.IsNullOrWhiteSpace(Collection))
                Collection = null;
            // A nullable compared with 0 is false when the value is null, so only a real zero is
            // cleared: CoutMoyen 0 becomes null while 12.50 and null stay as they are.
            if (CoutMoyen == 0)
                CoutMoyen = null;
            if (Longueur == 0)
                Longueur = null;
            if (Largeur == 0)
                Largeur = null;
            if (Poid == 0)
                Poid = null;
            if (CoutPromotion == 0)
                CoutPromotion = null;
            if (PrixPromotion == 0)
                PrixPromotion = null;
            // The outer null check only guards the MinValue test; the lifted comparison alone
            // would give the same result for null.
            if (DuPromotion != null)
            {
                if (DuPromotion == DateTime.MinValue)
                    DuPromotion = null;
            }
            if (AuPromotion != null)
            {
                if (AuPromotion == DateTime.MinValue)
                    AuPromotion = null;
            }
            if (FinPromotionCoutant != null)
            {
                if (FinPromotionCoutant == DateTime.MinValue)
                    FinPromotionCoutant = null;
            }
            // aucun is the member meaning no weight unit; storing it as null keeps it distinct
            // from a real unit.
            if (UmPoid != null)
            {
                if (UmPoid == Produit.MesurePoid.aucun)
                    UmPoid = null;
            }
            // Lifted <= on a nullable is false for null, so null stays null, while 0 and -1 both
            // become null.
            if (EnMultipleDe <= 0)
                EnMultipleDe = null;
            if (EscomptePromotion <= 0)
                EscomptePromotion = null;
            if (String.IsNullOrWhiteSpace(TemplateShopify))
                TemplateShopify = null;
            // Sub-category 0 is treated as none and stored as NULL.
            if (IdSousCategorie != null)
            {
                if (IdSousCategorie == 0)
                    IdSousCategorie = null;
            }
        }

        #region Méthodes

        /// <summary>
        /// Writes this product as a new produit_approuve row, reusing IdProduitMarchand as the
        /// row's id instead of letting the database assign one. The caller owns the command and
        /// must have its connection open; the method neither opens nor closes it.
        /// </summary>
        public void InsertApprouve(MySqlCommand commande)
        {
            // Normalise first so blank text, zero amounts and empty dates bind as null rather than
            // as empty strings or zeros.
            SetNullValue();
            commande.Parameters.Add("@idproduitmarchand", MySqlDbType.Int32).Value = IdProduitMarchand;
            commande.Parameters.Add("@code_produit", MySqlDbType.String).Value = CodeProduit;
            commande.Parameters.Add("@descfr", MySqlDbType.String).Value = DescriptionFr;
            commande.Parameters.Add("@descan", MySqlDbType.String).Value = DescriptionAn;
            commande.Parameters.Add("@prixdetail", MySqlDbType.Decimal).Value = PrixDetail;
            commande.Parameters.Add("@detailfr", MySqlDbType.String).Value = DetailFr;
            commande.Parameters.Add("@detailan", MySqlDbType.String).Value = DetailAn;
            commande.Parameters.Add("@seotitrefr", MySqlDbType.String).Value = SeoTitreFr;
            commande.Parameters.Add("@seotitrean", MySqlDbType.String).Value = SeoTitreAn;
            commande.Parameters.Add("@seodescriptionfr", MySqlDbType.String).Value = SeoDescriptionFr;
            commande.Parameters.Add("@seodescriptionan", MySqlDbType.String).Value = SeoDescriptionAn;
            commande.Parameters.Add("@detailfr_plaintext", MySqlDbType.String).Value = DetailFrPlainText;
            commande.Parameters.Add("@detailan_plaintext", MySqlDbType.String).Value = DetailAnPlainText;
            commande.Parameters.Add("@coutmoyen", MySqlDbType.Decimal).Value = CoutMoyen;
            commande.Parameters.Add("@cup", MySqlDbType.String).Value = Cup;
            // The enum is cast to its underlying int before binding; the Int16 type means its
            // values must fit in a small integer.
            commande.Parameters.Add("@controle_qte_vendue", MySqlDbType.Int16).Value = (int)ControleQuantiteVendue;
            commande.Parameters.Add("@style", MySqlDbType.String).Value = Style;
            commande.Parameters.Add("@couleur", MySqlDbType.String).Value = Couleur;
            commande.Parameters.Add("@longueur", MySqlDbType.Decimal).Value = Longueur;
            commande.Parameters.Add("@largeur", MySqlDbType.Decimal).Value = Largeur;
            commande.Parameters.Add("@emballage_fr", MySqlDbType.String).Value = EmballageFr;
            commande.Parameters.Add("@emballage_an", MySqlDbType.String).Value = EmballageAn;
            commande.Parameters.Add("@collection", MySqlDbType.String).Value = Collection;
            commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Poid;
            commande.Parameters.Add("@umpoid", MySqlDbType.Int16).Value = UmPoid;
            commande.Parameters.Add("@coutpromo", MySqlDbType.Decimal).Value = CoutPromotion;
            commande.Parameters.Add("@prixpromo", MySqlDbType.Decimal).Value = PrixPromotion;
            commande.Parameters.Add("@dupromo", MySqlDbType.DateTime).Value = DuPromotion;
            commande.Parameters.Add("@aupromo", MySqlDbType.DateTime).Value = AuPromotion;
            commande.Parameters.Add("@finpromocoutant", MySqlDbType.DateTime).Value = FinPromotionCoutant;
            commande.Parameters.Add("@enMultipleDe", MySqlDbType.Decimal).Value = EnMultipleDe;
            commande.Parameters.Add("@escPromo", MySqlDbType.Decimal).Value = EscomptePromotion;
            // The insert lists values without column names, so each value lands by position and
            // the order must follow the table's columns. The literals fill columns this object
            // does not carry: a 0 right after @enMultipleDe, then null, 0 and null after
            // @escPromo.
            commande.CommandText = "insert into produit_approuve values(@idproduitmarchand,@code_produit,@descfr,@descan,@prixdetail,@detailfr,@detailan,@seotitrefr,@seotitrean,@seodescriptionfr,@seodescriptionan,@detailfr_plaintext,@detailan_plaintext,@coutmoyen,@cup,@controle_qte_vendue,@style,@couleur,@longueur,@largeur,@emballage_fr,@emballage_an,@collection,@poid,@umpoid,@coutpromo,@prixpromo,@dupromo,@aupromo,@finpromocoutant,@enMultipleDe,0,@escPromo,null,0,null);";
            commande.ExecuteNonQuery();
            // Clearing leaves the command empty for the next method that reuses it; those methods
            // add parameters under the same names, which would otherwise meet the ones still bound
            // from here.
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Rewrites the editable columns of the existing produit_approuve row whose id is
        /// IdProduitMarchand. Compared with InsertApprouve it also writes category, template, unit
        /// id and sub-category, and it does not write EnMultipleDe. When no row has that id the
        /// statement changes nothing, and ExecuteNonQuery does not raise an error for that.
        /// </summary>
        public void UpdateApprouve(MySqlCommand commande)
        {
            SetNullValue();

            commande.Parameters.Add("@idproduitmarchand", MySqlDbType.Int32).Value = IdProduitMarchand;
            commande.Parameters.Add("@code_produit", MySqlDbType.String).Value = CodeProduit;
            commande.Parameters.Add("@descfr", MySqlDbType.String).Value = DescriptionFr;
            commande.Parameters.Add("@descan", MySqlDbType.String).Value = DescriptionAn;
            commande.Parameters.Add("@prixdetail", MySqlDbType.Decimal).Value = PrixDetail;
            commande.Parameters.Add("@detailfr", MySqlDbType.String).Value = DetailFr;
            commande.Parameters.Add("@detailan", MySqlDbType.String).Value = DetailAn;
            commande.Parameters.Add("@seotitrefr", MySqlDbType.String).Value = SeoTitreFr;
            commande.Parameters.Add("@seotitrean", MySqlDbType.String).Value = SeoTitreAn;
            commande.Parameters.Add("@seodescriptionfr", MySqlDbType.String).Value = SeoDescriptionFr;
            commande.Parameters.Add("@seodescriptionan", MySqlDbType.String).Value = SeoDescriptionAn;
            commande.Parameters.Add("@detailfr_plaintext", MySqlDbType.String).Value = DetailFrPlainText;
            commande.Parameters.Add("@detailan_plaintext", MySqlDbType.String).Value = DetailAnPlainText;
            commande.Parameters.Add("@coutmoyen", MySqlDbType.Decimal).Value = CoutMoyen;
            commande.Parameters.Add("@cup", MySqlDbType.String).Value = Cup;
            commande.Parameters.Add("@controle_qte_vendue", MySqlDbType.Int16).Value = (int)ControleQuantiteVendue;
            commande.Parameters.Add("@style", MySqlDbType.String).Value = Style;
            commande.Parameters.Add("@couleur", MySqlDbType.String).Value = Couleur;
            commande.Parameters.Add("@longueur", MySqlDbType.Decimal).Value = Longueur;
            commande.Parameters.Add("@largeur", MySqlDbType.Decimal).Value = Largeur;
            commande.Parameters.Add("@emballage_fr", MySqlDbType.String).Value = EmballageFr;
            commande.Parameters.Add("@emballage_an", MySqlDbType.String).Value = EmballageAn;
            commande.Parameters.Add("@collection", MySqlDbType.String).Value = Collection;
            commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Poid;
            commande.Parameters.Add("@umpoid", MySqlDbType.Int16).Value = UmPoid;
            commande.Parameters.Add("@coutpromo", MySqlDbType.Decimal).Value = CoutPromotion;
            commande.Parameters.Add("@prixpromo", MySqlDbType.Decimal).Value = PrixPromotion;
            commande.Parameters.Add("@dupromo", MySqlDbType.DateTime).Value = DuPromotion;
            commande.Parameters.Add("@aupromo", MySqlDbType.DateTime).Value = AuPromotion;
            commande.Parameters.Add("@finpromocoutant", MySqlDbType.DateTime).Value = FinPromotionCoutant;
            commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
            commande.Parameters.Add("@escPromo", MySqlDbType.Decimal).Value = EscomptePromotion;
            commande.Parameters.Add("@template", MySqlDbType.String).Value = TemplateShopify;
            commande.Parameters.Add("@idUM", MySqlDbType.Int32).Value = IdUM;
            commande.Parameters.Add("@idSousCat", MySqlDbType.Int32).Value = IdSousCategorie;
            // The id appears only in the WHERE clause, so this update never changes
            // id_produit_marchand itself.
            commande.CommandText = "update produit_approuve set code_produit = @code_produit,description_fr = @descfr,description_an = @descan,prix_detail = @prixdetail,detail_fr = @detailfr,detail_an = @detailan,seo_titre_fr = @seotitrefr,seo_titre_an = @seotitrean,seo_description_fr = @seodescriptionfr,seo_description_an = @seodescriptionan,detail_fr_plain_text = @detailfr_plaintext,detail_an_plain_text = @detailan_plaintext,cout_moyen = @coutmoyen,cup = @cup,controle_quantite_vendue = @controle_qte_vendue,style = @style,couleur = @couleur,longueur = @longueur,largeur = @largeur, emballage_fr = @emballage_fr, emballage_an = @emballage_an, collection = @collection,poid = @poid,um_poid = @umpoid,cout_promotion = @coutpromo,prix_promotion = @prixpromo,du_promotion = @dupromo,au_promotion = @aupromo,fin_promo_coutant = @finpromocoutant, idcategorie = @idCat, escompte_promotion = @escPromo, template_shopify = @template, idunite_mesure = @idUM, idsous_categorie = @idSousCat where id_produit_marchand = @idproduitmarchand;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Sends every online stock of the database at address to the grouping. Order of work: open
        /// a connection, check that the company belongs to a grouping and sells online through it,
        /// load the lookup lists once, then call EnvoyerPourApprobation for each stock with
        /// resetApprouver false, so approved stocks stay approved unless tracked data changed and
        /// rejected ones are skipped.
        /// </summary>
        public static void SynchroniserProduitMarchand(string database, string address)
        {
            Connexion connexionLocale = new Connexion(database, address);
            connexionLocale.MySqlCommande.Connection.Open();
            // CommandTimeout is in seconds and applies to each command run through this object,
            // giving every query in the loop up to four minutes.
            connexionLocale.MySqlCommande.CommandTimeout = 240;
            GetDatabase2 getDatabse = new GetDatabase2();
            // InfoCompagnie is read through the command, so the connection has to be open before
            // this point.
            Parametre.InfoCompagnie info = new Parametre.InfoCompagnie(connexionLocale.MySqlCommande);

            // A company with no grouping merchant id (0 or negative) has nothing to synchronise.
            if (info.IdMarchandRegroupement <= 0)
                return;

            Parametre param = new Parametre(connexionLocale.MySqlCommande, null, null, true);
            // Only companies whose online sales go through the grouping continue.
            if (param.EnLigne != Parametre.VentesEnLigne.parLeRegroupement)
                return;

            // Units, packages, delivery delays and categories are read once and passed to each
            // EnvoyerPourApprobation call, which then finds items in these lists in memory with
            // Find instead of querying per stock.
            List<Mesure> lstUm = getDatabse.GetUniteVente.GetLstUniteVente(connexionLocale.MySqlCommande);
            List<UAchat> lstUa = getDatabse.GetUniteAchat.GetListeUniteAchat(connexionLocale.MySqlCommande);
            List<TypeEntite> lstDelaiLiv = getDatabse.GetTypeEntite.GetListeType(connexionLocale.MySqlCommande, TypesEntite.delaiDeLivraison);
            List<Categories> lstCat = getDatabse.GetCategorie.GetLstCategorie(connexionLocale.MySqlCommande);
            // The stocks that have online parameters; each entry drives one send.
            List<Entites.Stock.EnLigne> stockEnLignes = getDatabse.GetStock.GetLstParametreEnLigne(connexionLocale.MySqlCommande);

            foreach (Entites.Stock.EnLigne stock in stockEnLignes)
            {
                // The boolean result is ignored, so one stock that fails to send does not stop the
                // others; an exception would still end the loop.
                EnvoyerPourApprobation(connexionLocale.MySqlCommande, stock.IdStock, lstUa, lstUm, lstDelaiLiv, lstCat, info, param, database, false);
            }
            // Closing then disposing releases the connection once every stock has been sent.
            connexionLocale.MySqlCommande.Connection.Close();
            connexionLocale.Dispose();
        }

        /// <summary>
        /// Moves combination keys after options change order. For each combination of the master
        /// product it rebuilds the three slot ids: an option now at Ordre n takes its value from
        /// the slot of its AncienOrdre. Example: options A (old 1, new 2) and B (old 2, new 1) turn
        /// combination (10, 20, 0) into (20, 10, 0). The old and new triples then go to
        /// RegroupementApi.UpdateProduitMarchandCombinaisonPK. Each option in the list must have
        /// AncienOrdre set, as EnvoyerPourApprobation does before calling.
        /// </summary>
        private static void UpdateCombinaisons(List<Option> options, int idproduitmarchand)
        {
            // Reads the stored combinations fresh, so their keys are the ones in place before this
            // remapping.
            List<Option.Combinaison> combinaisons = RegroupementApi.GetLstProduitMarchandCombinaisonParProduitMaitre(idproduitmarchand);
            foreach (Option.Combinaison combinaison in combinaisons)
            {
                // Start from the current slots; an option whose order did not change leaves its
                // slot as read.
                int idmarchandsousoption01 = combinaison.IdMarchandSousOption01;
                int idmarchandsousoption02 = combinaison.IdMarchandSousOption02;
                int idmarchandsousoption03 = combinaison.IdMarchandSousOption03;
                foreach (Option option in options)
                {
                    // Unmoved options need no rewrite. New options get AncienOrdre equal to Ordre
                    // when inserted, so they are skipped here as well.
                    if (option.Ordre == option.AncienOrdre)
                        continue;

                    // Each branch copies from the source slot into the target slot, reading from
                    // the original combination rather than from the variables being built, so a
                    // swap of two options does not overwrite one value with the other.
                    if (option.Ordre == 1)
                    {
                        if (option.AncienOrdre == 2)
                        {
                            idmarchandsousoption01 = combinaison.IdMarchandSousOption02;
                        }
                        else if (option.AncienOrdre == 3)
                        {
                            idmarchandsousoption01 = combinaison.IdMarchandSousOption03;
                        }
                    }
                    else if (option.Ordre == 2)
                    {
                        if (option.AncienOrdre == 1)
                        {
                            idmarchandsousoption02 = combinaison.IdMarchandSousOption01;
                        }
                        else if (option.AncienOrdre == 3)
                        {
                            idmarchandsousoption02 = combinaison.IdMarchandSousOption03;
                        }
                    }
                    else if (option.Ordre == 3)
                    {
                        if (option.AncienOrdre == 1)
                        {
                            idmarchandsousoption03 = combinaison.IdMarchandSousOption01;
                        }
                        else if (option.AncienOrdre == 2)
                        {
                            idmarchandsousoption03 = combinaison.IdMarchandSousOption02;
                        }
                    }
                }
                // Slots beyond the number of remaining options are cleared: with two options the
                // third slot becomes 0, with one option the second and third do. Options removed
                // during the sync are not in the list, so they do not count.
                if (options.Count == 2)
                    idmarchandsousoption03 = 0;
                if (options.Count == 1)
                {
                    idmarchandsousoption02 = 0;
                    idmarchandsousoption03 = 0;
                }

                // Old triple first, new triple second; the call is made for every combination,
                // even when the two triples are equal.
                RegroupementApi.UpdateProduitMarchandCombinaisonPK(combinaison.IdMarchandSousOption01, combinaison.IdMarchandSousOption02, combinaison.IdMarchandSousOption03, idmarchandsousoption01, idmarchandsousoption02, idmarchandsousoption03);
            }
        }
        /// <summary>
        /// Adds a newly created sub-option to combinations that already exist. It acts only when
        /// the product has other options and some combinations hold 0 in slot ordre; those
        /// combinations get the new sub-option in that slot, and their images and features are
        /// re-keyed to match. When the sub-option's own option is the only one, nothing happens
        /// here, and its combinations come from the insert pass over local combinations in
        /// EnvoyerPourApprobation.
        /// </summary>
        private static void CreerCombinaison(int idproduitmarchand, Option.SousOption sous_option, int ordre)
        {
            // Options are read from the API, so this sees options inserted or updated earlier in
            // the same send.
            List<Option> lstProdMarxhandOptions = RegroupementApi.GetLstProduitMarchandOption(idproduitmarchand);
            // The sub-option's own option is removed before counting; what remains are the other
            // options its combinations would pair with.
            lstProdMarxhandOptions.RemoveAll(o => o.IdMarchandOption == sous_option.IdMarchandOption);
            if (lstProdMarxhandOptions.Count > 0)
            {
                // Combinations of this master product whose slot ordre is still 0.
                List<Option.Combinaison> combinaisons = RegroupementApi.GetLstProduitMarchandCombinaisonParProduitMaitreEtSousOptionAZero(idproduitmarchand, ordre);
                if (combinaisons.Count > 0)
                {
                    // The combinations are filled first in one call; the list read above still
                    // holds their old keys, with 0 in slot ordre.
                    RegroupementApi.UpdateProduitMarchandCombinaisonSousOption(ordre, idproduitmarchand, sous_option.IdMarchandSousOption);
                    combinaisons.ForEach(c =>
                    {
                        // Images and features are still stored under the old triple, so each one
                        // is re-keyed by passing the triple read before the update together with
                        // the new id for slot ordre.
                        RegroupementApi.UpdateProduitMarchandCombinaisonPKCombinaisonEtCaracteristique(ordre, sous_option.IdMarchandSousOption, c.IdMarchandSousOption01, c.IdMarchandSousOption02, c.IdMarchandSousOption03);
                    });
                }
            }
        }

        /// <summary>
        /// Permet d'envoyer un stock au regroupement pour l'approbation de l'administrateur marchand.
        /// </summary>
        public static bool EnvoyerPourApprobation(MySqlCommand commande, int idstock, List<UAchat> lstUnitesAchat, List<Mesure> lstUms, List<TypeEntite> lstDelaisLivraison, List<Categories> lstCats, Parametre.InfoCompagnie info, Parametre param, string database, bool resetApprouver = true)
        {
            // Holds the result of the latest insert in the combination loops; every time it
            // becomes false the method returns at once.
            bool resultat = true;

            GetDatabase2 getDatabase = new GetDatabase2();

            // Local product owning the stock; its id keys the grouping lookup and the local
            // queries for images, features, options and combinations.
            Produit produit = getDatabase.GetProduit.GetProduitParIdStck(commande, idstock);
            // Asks the grouping for the merchant product and merchant stock already linked to this
            // product and stock. Null means neither is known; otherwise IdProduitMarchand and
            // IdProduitMarchandStock say which of the two exist, alongside the current Approuve
            // and Rejette flags.
            RegroupementApi.InfoProduitMarchand infoProduitMarchand = RegroupementApi.GetProduitMarchand(info.IdMarchandRegroupement, produit.id, idstock);

            // With resetApprouver false, a stock the grouping has already rejected is left as it
            // is and counted as a success; only a call with resetApprouver true resubmits it.
            if (infoProduitMarchand != null && infoProduitMarchand.IdProduitMarchandStock > 0 && infoProduitMarchand.Rejette && !resetApprouver)
                return true;

            // An empty info object has ids of 0, which sends every later step down its creation
            // path.
            if (infoProduitMarchand == null)
                infoProduitMarchand = new RegroupementApi.InfoProduitMarchand();

            // Stock row, product online texts and stock online parameters; the two online objects
            // may be null and are tested before use.
            Entites.Stock stock = getDatabase.GetStock.GetStockParId(commande, idstock);
            Produit.EnLigne stockEnLigne = getDatabase.GetProduit.GetParametreEnLigne(commande, produit.id);
            Entites.Stock.EnLigne stockParamEnLigne = getDatabase.GetStock.GetParametreEnLigne(commande, idstock);
            UAchat ua = null;
            // The lookups search the lists passed in; a miss leaves the variable null and the
            // matching fields of the merchant product unset.
            ua = lstUnitesAchat.Find(u => u.id == produit.IdUniteAchat);
            Mesure um = null;
            um = lstUms.Find(u => u.Id == produit.uniteMesure);
            Categories cat = null;
            cat = lstCats.Find(c => c.IdCategorie == produit.categorie);
            TypeEntite delaiLivAvecQteEnMain = null;
            TypeEntite delaiLivSansQteEnMain = null;
            // Delivery delay texts exist only when the stock has online parameters; otherwise both
            // stay null and the stock is sent without them.
            if (stockParamEnLigne != null)
            {
                delaiLivAvecQteEnMain = lstDelaisLivraison.Find(e => e.Id == stockParamEnLigne.IdDelaiLivraisonAvecQteEnMain);
                delaiLivSansQteEnMain = lstDelaisLivraison.Find(e => e.Id == stockParamEnLigne.IdDelaiLivraisonSansQteEnMain);
            }

            // Quantities come from one of the inventory queries below; if no branch applies, the
            // value built here is used as it is.
            GetDatabase.StructInventaire inventaire = new GetDatabase.StructInventaire();
            // Categories flagged to leave out quantities on order use the query that excludes
            // them. In inclureEnCommande mode the on-order quantity is then subtracted from
            // disponible: for example 10 available with 3 on order gives 7.
            if (cat != null && cat.ENePasInclureQteEnCommande)
            {
                inventaire = getDatabase.GetInventaire.GetInventaireParStckExclureReserveEnCommande(commande, idstock, true);
                if (param.CalculDeLaQuantiteDisponible == Parametre.CalculQuantiteDisponible.inclureEnCommande)
                    inventaire.disponible = inventaire.disponible - inventaire.encommande;
            }
            else
            {
                // Other categories follow the company setting directly; a setting other than the
                // two tested keeps the value built above.
                if (param.CalculDeLaQuantiteDisponible == Parametre.CalculQuantiteDisponible.inclureEnCommande)
                    inventaire = getDatabase.GetInventaire.GetInventaireParStck(commande, idstock, true);
                else if (param.CalculDeLaQuantiteDisponible == Parametre.CalculQuantiteDisponible.exclureEnCommande)
                    inventaire = getDatabase.GetInventaire.GetInventaireParStckExclureReserveEnCommande(commande, idstock, true);
            }

            // Creation is decided by the merchant product alone: once it exists, the reconcile
            // path runs even when the merchant stock is new.
            bool creationProduitMarchand = true;
            if (infoProduitMarchand.IdProduitMarchand > 0)
                creationProduitMarchand = false;
            ProduitMarchand existant = null;
            Stock existantStock = null;
            // The current remote copies are fetched only when both the product and its stock
            // exist; they are the baseline for the change checks further down.
            if (infoProduitMarchand.IdProduitMarchandStock > 0 && infoProduitMarchand.IdProduitMarchand > 0)
            {
                existant = RegroupementApi.GetProduitMarchand(infoProduitMarchand.IdProduitMarchand);
                existantStock = RegroupementApi.GetProduitMarchandStock(infoProduitMarchand.IdProduitMarchandStock);
            }
            // The merchant product is rebuilt from local data on every send; fields whose source
            // is missing stay at their defaults.
            ProduitMarchand pm = new ProduitMarchand();
            pm.IdProduitMarchand = infoProduitMarchand.IdProduitMarchand;
            pm.IdMarchand = info.IdMarchandRegroupement;
            pm.CodeProduit = produit.numero;
            pm.DescriptionFr = produit.descriptionFr;
            pm.DescriptionAn = produit.descriptionAn;
            pm.PrixDetail = Convert.ToDecimal(stock.PrixDetail);
            if (stockEnLigne != null)
            {
                pm.DetailFr = stockEnLigne.DetailFr;
                pm.DetailAn = stockEnLigne.DetailAn;
                pm.SeoDescriptionFr = stockEnLigne.SEODescriptionFrancais;
                pm.SeoDescriptionAn = stockEnLigne.SEODescriptionAnglais;
                pm.DetailFrPlainText = stockEnLigne.DetailFrPlainText;
                pm.DetailAnPlainText = stockEnLigne.DetailAnPlainText;
            }
            if (um != null)
            {
                pm.UmCodeFr = um.Code;
                pm.UmCodeAn = um.CodeAn;
                pm.UmDescriptionFr = um.Description;
                pm.UmDescriptionAn = um.DescriptionAn;
            }
            // Convert.ToDecimal turns the local numeric fields into decimals; zeros in nullable
            // targets are cleared by SetNullValue below.
            pm.CoutMoyen = Convert.ToDecimal(produit.coutMoyen);
            pm.Cup = produit.CUP;
            pm.ControleQuantiteVendue = produit.ControleQuantite;
            pm.Style = produit.Style;
            pm.Couleur = produit.Couleur;
            pm.Longueur = Convert.ToDecimal(produit.Longueur);
            pm.Largeur = Convert.ToDecimal(produit.Largeur);
            if (ua != null)
            {
                pm.EmballageFr = ua.descriptionFr;
                pm.EmballageAn = ua.descriptionAn;
            }
            pm.Collection = produit.Collection;
            pm.Poid = produit.Poid;
            pm.UmPoid = produit.UniteMesurePoid;
            pm.CoutPromotion = Convert.ToDecimal(produit.CoutPromotion);
            pm.PrixPromotion = Convert.ToDecimal(produit.PrixPromotion);
            // A discount overrides the stored promotion price: price 20.00 with EscomptePromotion
            // 0.25 gives 20.00 − 5.00 = 15.00.
            if (produit.EscomptePromotion != null)
            {
                pm.PrixPromotion = Convert.ToDecimal(stock.PrixDetail) - Convert.ToDecimal(Convert.ToDecimal(stock.PrixDetail) * produit.EscomptePromotion.Value);
            }
            pm.DuPromotion = produit.DuPromotion;
            pm.AuPromotion = produit.AuPromotion;
            pm.FinPromotionCoutant = produit.FinPromoCoutant;
            pm.EnMultipleDe = produit.EnMultipleDe;
            if (cat != null)
            {
                pm.CategorieDescriptionFr = cat.DescriptionFr;
                pm.CategorieDescriptionAn = cat.DescriptionAn;
            }
            pm.IdProduitRensatix = produit.id;
            pm.DatabaseMarchand = Util.DatabaseLoggedOn;
            pm.EscomptePromotion = produit.EscomptePromotion;
            // Normalising here lets the comparison below see blank and zero values as null, the
            // same way they are stored.
            pm.SetNullValue();
            // When the caller did not ask for a reset, any difference in the tracked product
            // fields turns the reset on, which later clears an existing approval.
            if (!resetApprouver)
            {
                if (existant != null && ProduitMarchandModifie(existant, pm))
                {
                    resetApprouver = true;
                }
            }
            // Insert when no merchant product exists yet and keep the id the API returns;
            // otherwise update, and stop with false if the API reports a failure.
            if (pm.IdProduitMarchand <= 0)
                infoProduitMarchand.IdProduitMarchand = RegroupementApi.InsertProduitMarchand(pm);
            else
            {
                if (!RegroupementApi.UpdateProduitMarchand(pm))
                    return false;
            }
            // A failed insert returns 0 or less, leaving no product to attach the stock to.
            if (infoProduitMarchand.IdProduitMarchand <= 0)
                return false;

            pm.IdProduitMarchand = infoProduitMarchand.IdProduitMarchand;
            // Merchant stock record built in the same pass; it points at the product id just
            // confirmed.
            ProduitMarchand.Stock pms = new Stock();
            pms.IdProduitMarchandStock = infoProduitMarchand.IdProduitMarchandStock;
            pms.IdProduitMarchand = infoProduitMarchand.IdProduitMarchand;
            // Approval rule: a new product, or a reset of an approved stock, starts unapproved;
            // otherwise the previous flag is kept. Example: resetApprouver false, previously
            // approved, product unchanged → stays approved; resetApprouver true, previously
            // approved → false.
            if ((resetApprouver && infoProduitMarchand.Approuve) || creationProduitMarchand)
                pms.Approuve = false;
            else
                pms.Approuve = infoProduitMarchand.Approuve;
            pms.IdStock = idstock;
            pms.NumeroStock = stock.numero;
            if (stockParamEnLigne != null)
            {
                pms.AllowBackOrder = stockParamEnLigne.AllowBackorder;
                if (delaiLivAvecQteEnMain != null)
                {
                    pms.DelaiLivraisonAvecQteEnMainFr = delaiLivAvecQteEnMain.DescriptionFr;
                    pms.DelaiLivraisonAvecQteEnMainAn = delaiLivAvecQteEnMain.DescriptionAn;
                }
                if (delaiLivSansQteEnMain != null)
                {
                    pms.DelaiLivraisonSansQteEnMainFr = delaiLivSansQteEnMain.DescriptionFr;
                    pms.DelaiLivraisonSansQteEnMainAn = delaiLivSansQteEnMain.DescriptionAn;
                }
            }
            pms.LotTeinture = stock.lotTeinture;
            pms.CoutAchat = Convert.ToDecimal(stock.coutAchat);
            pms.NbreUnite = Convert.ToDecimal(stock.NbreUnite);
            pms.ContenantTotal = Convert.ToDecimal(stock.ContenantTotal);
            pms.SeVendEnLot = stock.SeVendEnLot;
            pms.PrixLiquidation = stock.PrixLiquidation;
            // Quantities are copied but are not part of ProduitMarchandStockModifie, so stock
            // level changes alone do not withdraw approval.
            pms.QteEnMain = inventaire.enmain;
            pms.QteDisponible = inventaire.disponible;
            // Zero quantities and counts and blank texts become null, as for the product.
            pms.SetNullValue();
            // An approved stock loses approval when one of its tracked fields differs from the
            // copy read from the grouping.
            if (pms.Approuve && existantStock != null && ProduitMarchandStockModifie(existantStock, pms))
            {
                pms.Approuve = false;
            }
            // Anything not approved is also not rejected, so a resent record does not keep an old
            // rejection.
            if (!pms.Approuve)
                pms.Rejette = false;
            // Insert or update the merchant stock on the same pattern as the product; the returned
            // id is kept in infoProduitMarchand.
            if (pms.IdProduitMarchandStock <= 0)
                infoProduitMarchand.IdProduitMarchandStock = RegroupementApi.InsertProduitMarchandStock(pms);
            else
            {
                if (!RegroupementApi.UpdateProduitMarchandStock(pms))
                    return false;
            }

            // The notification is sent before the stock id is checked, so it goes out even when
            // the stock insert has just failed.
            RegroupementApi.NotifierSiegeSocial(pm.IdMarchand, idstock);

            // With no stock id the send is reported as failed, after the product has already been
            // written.
            if (infoProduitMarchand.IdProduitMarchandStock <= 0)
                return false;

            pms.IdProduitMarchandStock = infoProduitMarchand.IdProduitMarchandStock;
            // Set by the reconcile path whenever a child record is inserted, updated or removed;
            // it decides the final withdrawal of approval.
            bool modificationEffectuer = false;
            // First send of this product: every image, feature, option, sub-option and combination
            // is inserted without comparison. A failing insert returns false, and the rows
            // inserted before it stay in place.
            if (creationProduitMarchand)
            {
                //Images
                List<Entites.Image> imagesLocales = getDatabase.GetImage.GetLstImageEnLigne(commande, produit.id, Entites.Image.Entite.produit);
                List<ProduitMarchand.Image> images = new List<ProduitMarchand.Image>();
                foreach (Entites.Image img in imagesLocales)
                {
                    ProduitMarchand.Image newImg = new Image();
                    newImg.IdProduitMarchand = pm.IdProduitMarchand;
                    // Image bytes are compressed with Methodes.CompressByteArray before upload.
                    newImg.ByteImage = Methodes.CompressByteArray(img.ByteImage);
                    newImg.MimeType = img.MimeType;
                    newImg.AltText = img.AltText;
                    newImg.Ordre = img.Ordre;
                    newImg.IdImageRensatix = img.IdImage;
                    newImg.SetNullValue();
                    // The API returns the new image id; 0 or less aborts the send.
                    newImg.IdMarchandImage = RegroupementApi.InsertProduitMarchandImage(newImg);
                    if (newImg.IdMarchandImage <= 0)
                    {
                        return false;
                    }
                    // images pairs local image ids with merchant image ids; the combination images
                    // below find their merchant id here.
                    images.Add(newImg);
                }

                //Caracteristiques filtre
                List<Produit.Caracteristique> carac = getDatabase.GetProduit.GetCaracteristiquesParProduit(commande, produit.id);
                // The result of each feature insert is not read, so a failure here does not stop
                // the send.
                carac.ForEach(c =>
                {
                    ProduitMarchand.Caracteristique newC = new ProduitMarchand.Caracteristique();
                    newC.IdCaracteristiqueFiltre = c.IdCaracteristique;
                    newC.IdProduitMarchand = pm.IdProduitMarchand;
                    newC.NomFr = c.NomFr;
                    newC.NomAn = c.NomAn;
                    newC.Ordre = c.Ordre;
                    RegroupementApi.InsertProduitMarchandCaracteristique(newC);
                });

                //options
                List<Produit.Option> options = getDatabase.GetProduit.GetOptionsParProduit(commande, produit.id);
                List<ProduitMarchand.Option> newOptions = new List<Option>();
                List<ProduitMarchand.Option.SousOption> newSousOptions = new List<Option.SousOption>();
                foreach (Produit.Option opt in options)
                {
                    ProduitMarchand.Option newopt = new Option();
                    newopt.IdProduitMarchand = pm.IdProduitMarchand;
                    newopt.Ordre = opt.Ordre;
                    newopt.NomFr = opt.NomFr;
                    newopt.NomAn = opt.NomAn;
                    newopt.IdOptionRensatix = opt.IdOption;
                    // The new option's merchant id comes back from the API and becomes the parent
                    // id of its sub-options.
                    newopt.IdMarchandOption = RegroupementApi.InsertProduitMarchandOption(newopt);

                    if (newopt.IdMarchandOption <= 0)
                    {
                        return false;
                    }
                    newOptions.Add(newopt);

                    // Sub-options are read per local option and inserted under the merchant option
                    // just created.
                    List<Produit.Option.SousOption> currentSOpt = getDatabase.GetProduit.GetSousOptionsParOption(commande, opt.IdOption);
                    foreach (Produit.Option.SousOption so in currentSOpt)
                    {
                        ProduitMarchand.Option.SousOption newsopt = new Option.SousOption();
                        newsopt.IdMarchandOption = newopt.IdMarchandOption;
                        newsopt.Ordre = so.Ordre;
                        newsopt.NomFr = so.NomFr;
                        newsopt.NomAn = so.NomAn;
                        newsopt.IdSousOptionRensatix = so.IdSousOption;
                        newsopt.IdMarchandSousOption = RegroupementApi.InsertProduitMarchandSousOption(newsopt);

                        if (newsopt.IdMarchandSousOption <= 0)
                        {
                            return false;
                        }
                        // newSousOptions pairs each local sub-option id with its merchant id;
                        // combinations are mapped through it.
                        newSousOptions.Add(newsopt);
                    }
                }

                //combinaison
                List<Produit.Option.Combinaison> combinaisons = getDatabase.GetProduit.GetCombinaisonsParProduit(commande, produit.id);
                foreach (Produit.Option.Combinaison combinaison in combinaisons)
                {
                    // Disabled local combinations are not sent when the product is created.
                    if (combinaison.Desactiver)
                        continue;

                    ProduitMarchand.Option.Combinaison newCombi = new Option.Combinaison();
                    // Each of the three local sub-option ids is translated to its merchant id; a
                    // slot the combination does not use, or an id not found, becomes 0.
                    ProduitMarchand.Option.SousOption so01 = newSousOptions.Find(s => s.IdSousOptionRensatix == combinaison.IdSousOption01);
                    ProduitMarchand.Option.SousOption so02 = newSousOptions.Find(s => s.IdSousOptionRensatix == combinaison.IdSousOption02);
                    ProduitMarchand.Option.SousOption so03 = newSousOptions.Find(s => s.IdSousOptionRensatix == combinaison.IdSousOption03);
                    newCombi.IdMarchandSousOption01 = so01 != null ? so01.IdMarchandSousOption : 0;
                    newCombi.IdMarchandSousOption02 = so02 != null ? so02.IdMarchandSousOption : 0;
                    newCombi.IdMarchandSousOption03 = so03 != null ? so03.IdMarchandSousOption : 0;
                    newCombi.IdProduitMaitre = pm.IdProduitMarchand;
                    newCombi.Cout = combinaison.Cout;
                    newCombi.Prix = combinaison.Prix;
                    // A combination linked to its own local product takes code, cost and price
                    // from that product and its latest stock instead of the combination's stored
                    // values.
                    if (combinaison.IdProduit != null && combinaison.IdProduit.Value > 0)
                    {
                        Produit prodcombinaison = getDatabase.GetProduit.GetProduitParId(commande, combinaison.IdProduit.Value);
                        if (prodcombinaison != null)
                        {
                            newCombi.IdProduit = prodcombinaison.id;
                            newCombi.CodeProduit = prodcombinaison.numero;
                            Entites.Stock stockcombinaison = getDatabase.GetStock.GetDernierStockPourUnProduit(commande, prodcombinaison.id);
                            Categories catcombi = lstCats.Find(c => c.IdCategorie == prodcombinaison.categorie);
                            // Cost source: the linked product's average cost when its category
                            // reserves available quantity (reserveQteDisponible), otherwise the
                            // purchase cost of its latest stock.
                            newCombi.Cout = Convert.ToDecimal(catcombi != null && catcombi.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible ? prodcombinaison.coutMoyen : stockcombinaison.coutAchat);
                            newCombi.Prix = Convert.ToDecimal(stockcombinaison.PrixDetail);
                        }
                    }
                    newCombi.PrixComparer = combinaison.PrixComparer;
                    newCombi.Poid = combinaison.Poid;
                    newCombi.UniteMesurePoid = combinaison.UniteMesurePoid;
                    newCombi.Desactiver = combinaison.Desactiver;
                    // Normalises blank code, zero compare price and weight, and the aucun weight
                    // unit before the insert.
                    newCombi.SetNullValue();
                    resultat = RegroupementApi.InsertProduitMarchandCombinaison(newCombi);

                    if (!resultat)
                    {
                        return false;
                    }

                    //Image combinaison
                    List<Entites.Image> combiImage = getDatabase.GetImage.GetLstImageEnLigneParCombinaison(commande, combinaison.IdSousOption01, combinaison.IdSousOption02, combinaison.IdSousOption03);
                    // Combination images are stored as links to product images, under the same
                    // merchant triple as the combination.
                    foreach (Entites.Image img in combiImage)
                    {
                        ProduitMarchand.Option.Combinaison.Image newCombiImg = new Option.Combinaison.Image();
                        newCombiImg.IdMarchandSousOption01 = so01 != null ? so01.IdMarchandSousOption : 0;
                        newCombiImg.IdMarchandSousOption02 = so02 != null ? so02.IdMarchandSousOption : 0;
                        newCombiImg.IdMarchandSousOption03 = so03 != null ? so03.IdMarchandSousOption : 0;
                        // The merchant image id is found through the images list built above, by
                        // local image id.
                        newCombiImg.IdMarchandImage = images.Find(i => i.IdImageRensatix == img.IdImage).IdMarchandImage;
                        newCombiImg.Ordre = img.Ordre;
                        resultat = RegroupementApi.InsertProduitMarchandCombinaisonImage(newCombiImg);
                        if (!resultat)
                        {
                            return false;
                        }
                    }

                    //Caracteristique filtre combinaison
                    List<Produit.Option.Combinaison.Caracteristique> caracCombinaisons = getDatabase.GetProduit.GetCaracteristiquesParCombinaison(commande, combinaison);
                    // Features of the combination are inserted under the same triple.
                    foreach (Produit.Option.Combinaison.Caracteristique carac_combi in caracCombinaisons)
                    {
                        ProduitMarchand.Option.Combinaison.Caracteristique newCaracCombi = new Option.Combinaison.Caracteristique();
                        newCaracCombi.IdMarchandSousOption01 = so01 != null ? so01.IdMarchandSousOption : 0;
                        newCaracCombi.IdMarchandSousOption02 = so02 != null ? so02.IdMarchandSousOption : 0;
                        newCaracCombi.IdMarchandSousOption03 = so03 != null ? so03.IdMarchandSousOption : 0;
                        newCaracCombi.IdCaracteristiqueFiltre = carac_combi.IdCaracteristique;
                        newCaracCombi.NomFr = carac_combi.NomFr;
                        newCaracCombi.NomAn = carac_combi.NomAn;
                        newCaracCombi.Ordre = carac_combi.Ordre;
                        resultat = RegroupementApi.InsertProduitMarchandCombinaisonCaracteristique(newCaracCombi);
                        if (!resultat)
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                #region Images
                // Existing product: each child set is reconciled against the grouping copy in
                // three steps (update what matches, delete what vanished locally, insert what is
                // new), and modificationEffectuer records any change.
                List<Entites.Image> imagesLocales = getDatabase.GetImage.GetLstImageEnLigne(commande, produit.id, Entites.Image.Entite.produit);
                List<ProduitMarchand.Image> images = new List<ProduitMarchand.Image>();
                List<ProduitMarchand.Image> imagesSupprimer = new List<Image>();

                // Walks the merchant images; each one is matched to a local image by its local id.
                foreach (ProduitMarchand.Image img in RegroupementApi.GetLstProduitMarchandImage(pm.IdProduitMarchand))
                {
                    Entites.Image imageLocale = imagesLocales.Find(c => c.IdImage == img.IdImageRensatix);

                    if (imageLocale != null)
                    {
                        images.Add(img);
                        // Order and alt text decide whether an image is updated; alt texts are
                        // compared trimmed, lower-cased and with null as empty, so ' Front' and
                        // 'front' count as equal. Image bytes are not compared.
                        if (imageLocale.Ordre != img.Ordre || ((imageLocale.AltText == null ? String.Empty : imageLocale.AltText).Trim().ToLower() != (img.AltText == null ? String.Empty : img.AltText).Trim().ToLower()))
                        {
                            img.Ordre = imageLocale.Ordre;
                            img.AltText = imageLocale.AltText;
                            img.SetNullValue();
                            RegroupementApi.UpdateProduitMarchandImage(img);
                            modificationEffectuer = true;
                        }
                    }
                    else
                    {
                        imagesSupprimer.Add(img);
                        // A merchant image with no local counterpart is deleted.
                        RegroupementApi.DeleteProduitMarchandImage(img);
                        modificationEffectuer = true;
                    }
                }

                // Local images not yet on the merchant side are uploaded compressed and added to
                // images, so combination images can link to them.
                foreach (Entites.Image img in imagesLocales)
                {
                    if (images.Find(i => i.IdImageRensatix == img.IdImage) != null)
                        continue;

                    ProduitMarchand.Image newImg = new Image();
                    newImg.IdProduitMarchand = pm.IdProduitMarchand;
                    newImg.ByteImage = Methodes.CompressByteArray(img.ByteImage);
                    newImg.MimeType = img.MimeType;
                    newImg.AltText = img.AltText;
                    newImg.Ordre = img.Ordre;
                    newImg.IdImageRensatix = img.IdImage;
                    newImg.SetNullValue();
                    newImg.IdMarchandImage = RegroupementApi.InsertProduitMarchandImage(newImg);
                    if (newImg.IdMarchandImage <= 0)
                    {
                        return false;
                    }
                    images.Add(newImg);
                    modificationEffectuer = true;
                }
                #endregion

                #region Caracteristiques filtre
                // Same three-step reconcile for product features, matched by feature id.
                List<Produit.Caracteristique> carac = getDatabase.GetProduit.GetCaracteristiquesParProduit(commande, produit.id);

                List<ProduitMarchand.Caracteristique> lstCaracFiltres = RegroupementApi.GetLstProduitMarchandCaracteristique(pm.IdProduitMarchand);
                foreach (ProduitMarchand.Caracteristique caracFiltre in lstCaracFiltres)
                {
                    Produit.Caracteristique caractrouve = carac.Find(e => e.IdCaracteristique == caracFiltre.IdCaracteristiqueFiltre);
                    if (caractrouve != null)
                    {
                        // Names are compared trimmed and lower-cased, and order exactly; a full
                        // match skips the update.
                        if (caracFiltre.NomAn.Trim().ToLower() == caractrouve.NomAn.Trim().ToLower() && caracFiltre.NomFr.Trim().ToLower() == caractrouve.NomFr.Trim().ToLower() && caracFiltre.Ordre == caractrouve.Ordre)
                            continue;

                        caracFiltre.NomFr = caractrouve.NomFr;
                        caracFiltre.NomAn = caractrouve.NomAn;
                        caracFiltre.Ordre = caractrouve.Ordre;
                        RegroupementApi.UpdateProduitMarchandCaracteristique(caracFiltre);
                        modificationEffectuer = true;
                    }
                    else
                    {
                        RegroupementApi.DeleteProduitMarchandCaracteristique(caracFiltre);
                        modificationEffectuer = true;
                    }
                }

                // Local features absent from the merchant list read before the loop are inserted.
                carac.ForEach(c =>
                {
                    if (lstCaracFiltres.Find(cf => cf.IdCaracteristiqueFiltre == c.IdCaracteristique) == null)
                    {
                        ProduitMarchand.Caracteristique newC = new ProduitMarchand.Caracteristique();
                        newC.IdCaracteristiqueFiltre = c.IdCaracteristique;
                        newC.IdProduitMarchand = pm.IdProduitMarchand;
                        newC.NomFr = c.NomFr;
                        newC.NomAn = c.NomAn;
                        newC.Ordre = c.Ordre;
                        RegroupementApi.InsertProduitMarchandCaracteristique(newC);
                        modificationEffectuer = true;
                    }
                });
                #endregion

                #region options
                // Options are reconciled before combinations, because combination keys use
                // merchant sub-option ids and slot numbers that this step may change.
                List<Produit.Option> options = getDatabase.GetProduit.GetOptionsParProduit(commande, produit.id);
                List<Produit.Option.SousOption> currentAllSOptions = new List<Produit.Option.SousOption>();
                List<ProduitMarchand.Option> newOptions = new List<Option>();
                List<ProduitMarchand.Option.SousOption> newSousOptions = new List<Option.SousOption>();
                // Current merchant options; each one kept gets AncienOrdre set so
                // UpdateCombinaisons can tell where its sub-options used to sit.
                List<ProduitMarchand.Option> existantOptions = RegroupementApi.GetLstProduitMarchandOption(pm.IdProduitMarchand);
                // Set when an option moves or is removed; it triggers the re-keying of
                // combinations after this step.
                bool ordreModifie = false;

                foreach (ProduitMarchand.Option opt in existantOptions)
                {
                    Produit.Option optTrouver = options.Find(i => i.IdOption == opt.IdOptionRensatix);
                    if (optTrouver != null)
                    {
                        // AncienOrdre keeps the slot number before the local order overwrites
                        // Ordre below.
                        opt.AncienOrdre = opt.Ordre;
                        // Order, French name and English name are compared, names trimmed and
                        // case-insensitive.
                        if (optTrouver.Ordre != opt.Ordre || optTrouver.NomFr.Trim().ToLower() != opt.NomFr.Trim().ToLower() || optTrouver.NomAn.Trim().ToLower() != opt.NomAn.Trim().ToLower())
                        {
                            if (opt.Ordre != optTrouver.Ordre)
                                ordreModifie = true;
                            opt.Ordre = optTrouver.Ordre;
                            opt.NomFr = optTrouver.NomFr;
                            opt.NomAn = optTrouver.NomAn;
                            RegroupementApi.UpdateProduitMarchandOption(opt);
                            modificationEffectuer = true;
                        }
                        // Only kept options enter newOptions, so its count is the number of
                        // options remaining after the sync.
                        newOptions.Add(opt);

                        List<Produit.Option.SousOption> currentSOpt = getDatabase.GetProduit.GetSousOptionsParOption(commande, optTrouver.IdOption);
                        // currentAllSOptions accumulates across options, so the search below looks
                        // among the local sub-options of this option and of the ones handled
                        // before it.
                        currentAllSOptions.AddRange(currentSOpt);
                        List<ProduitMarchand.Option.SousOption> lstProduitMarchandSOptions = RegroupementApi.GetLstProduitMarchandSousOption(opt.IdMarchandOption);
                        foreach (ProduitMarchand.Option.SousOption sopt in lstProduitMarchandSOptions)
                        {
                            Produit.Option.SousOption trouver = currentAllSOptions.Find(i => i.IdSousOption == sopt.IdSousOptionRensatix);
                            if (trouver != null)
                            {
                                newSousOptions.Add(sopt);
                                if (trouver.Ordre != sopt.Ordre || trouver.NomFr.Trim().ToLower() != sopt.NomFr.Trim().ToLower() || trouver.NomAn.Trim().ToLower() != sopt.NomAn.Trim().ToLower())
                                {
                                    sopt.Ordre = trouver.Ordre;
                                    sopt.NomFr = trouver.NomFr;
                                    sopt.NomAn = trouver.NomAn;
                                    RegroupementApi.UpdateProduitMarchandSousOption(sopt);
                                    modificationEffectuer = true;
                                }
                            }
                            else
                            {
                                // The count is read again from the API, so it reflects sub-options
                                // already deleted earlier in this loop.
                                List<ProduitMarchand.Option.SousOption> lstProduitMarchandSOptionsCount = RegroupementApi.GetLstProduitMarchandSousOption(opt.IdMarchandOption);
                                // Deleting an option's last sub-option would leave slot opt.Ordre
                                // pointing at nothing; instead that slot is set to 0 in the
                                // combinations, and combinations left with all three slots at 0
                                // are deleted. With more sub-options remaining, combinations using
                                // this one are deleted.
                                if (lstProduitMarchandSOptionsCount.Count <= 1)
                                {
                                    RegroupementApi.UpdateProduitMarchandCombinaisonAZero(opt.Ordre, pm.IdProduitMarchand, sopt.IdMarchandSousOption);
                                    RegroupementApi.DeleteProduitMarchandCombinaisonAZero(pm.IdProduitMarchand);
                                }
                                else
                                    RegroupementApi.DeleteProduitMarchandCombinaisonParSousOption(opt.Ordre, sopt.IdMarchandSousOption);
                                // The sub-option itself is removed last, once its combinations
                                // have been handled.
                                RegroupementApi.DeleteProduitMarchandSousOption(sopt);
                                modificationEffectuer = true;
                            }
                        }
                        // Local sub-options with no merchant counterpart are inserted, then fitted
                        // into existing combinations by CreerCombinaison.
                        foreach (Produit.Option.SousOption so in currentSOpt)
                        {
                            if (lstProduitMarchandSOptions.Find(c => c.IdSousOptionRensatix == so.IdSousOption) != null)
                                continue;

                            ProduitMarchand.Option.SousOption newsopt = new Option.SousOption();
                            newsopt.IdMarchandOption = opt.IdMarchandOption;
                            newsopt.Ordre = so.Ordre;
                            newsopt.NomFr = so.NomFr;
                            newsopt.NomAn = so.NomAn;
                            newsopt.IdSousOptionRensatix = so.IdSousOption;
                            newsopt.IdMarchandSousOption = RegroupementApi.InsertProduitMarchandSousOption(newsopt);
                            if (newsopt.IdMarchandSousOption <= 0)
                            {
                                return false;
                            }
                            newSousOptions.Add(newsopt);
                            // After the first call fills slot opt.Ordre, a second new sub-option
                            // of the same option finds no combination with 0 there; its
                            // combinations come from the insert pass over local combinations
                            // below.
                            CreerCombinaison(pm.IdProduitMarchand, newsopt, opt.Ordre);
                            modificationEffectuer = true;
                        }
                    }
                    else
                    {
                        // The option was removed locally: its sub-options' combinations are
                        // cleared before the option is deleted.
                        List<ProduitMarchand.Option.SousOption> lstProduitMarchandSousOptions = RegroupementApi.GetLstProduitMarchandSousOption(opt.IdMarchandOption);
                        // i is the index of the last sub-option. Every other sub-option has its
                        // combinations deleted; the last one has its slot set to 0, then the
                        // all-zero combinations are removed. Example with three sub-options:
                        // indexes 0 and 1 delete, index 2 zeroes.
                        for (int i = (lstProduitMarchandSousOptions.Count - 1), y = 0; y < lstProduitMarchandSousOptions.Count; y++)
                        {
                            if (y == i)
                            {
                                RegroupementApi.UpdateProduitMarchandCombinaisonAZero(opt.Ordre, pm.IdProduitMarchand, lstProduitMarchandSousOptions[y].IdMarchandSousOption);
                                RegroupementApi.DeleteProduitMarchandCombinaisonAZero(pm.IdProduitMarchand);
                            }
                            else
                                RegroupementApi.DeleteProduitMarchandCombinaisonParSousOption(opt.Ordre, lstProduitMarchandSousOptions[y].IdMarchandSousOption);
                            modificationEffectuer = true;
                        }
                        // ordreModifie is set as well, so the remaining options are re-keyed and
                        // trailing slots cleared.
                        RegroupementApi.DeleteProduitMarchandOption(opt);
                        ordreModifie = true;
                        modificationEffectuer = true;
                    }
                }

                // Local options with no merchant counterpart are inserted together with their
                // sub-options.
                foreach (Produit.Option option in options)
                {
                    if (existantOptions.Find(op => op.IdOptionRensatix == option.IdOption) != null)
                        continue;

                    ProduitMarchand.Option newopt = new Option();
                    newopt.IdProduitMarchand = pm.IdProduitMarchand;
                    newopt.Ordre = option.Ordre;
                    newopt.NomFr = option.NomFr;
                    newopt.NomAn = option.NomAn;
                    newopt.IdOptionRensatix = option.IdOption;
                    newopt.IdMarchandOption = RegroupementApi.InsertProduitMarchandOption(newopt);
                    // AncienOrdre equal to Ordre tells UpdateCombinaisons that a new option has no
                    // old slot to move from.
                    newopt.AncienOrdre = option.Ordre;
                    if (newopt.IdMarchandOption <= 0)
                    {
                        return false;
                    }
                    newOptions.Add(newopt);
                    modificationEffectuer = true;

                    List<Produit.Option.SousOption> currentSOpt = getDatabase.GetProduit.GetSousOptionsParOption(commande, option.IdOption);
                    currentAllSOptions.AddRange(currentSOpt);
                    foreach (Produit.Option.SousOption so in currentSOpt)
                    {
                        // A sub-option already present in newSousOptions is not inserted twice.
                        if (newSousOptions.Find(i => i.IdSousOptionRensatix == so.IdSousOption) != null)
                            continue;

                        ProduitMarchand.Option.SousOption newsopt = new Option.SousOption();
                        newsopt.IdMarchandOption = newopt.IdMarchandOption;
                        newsopt.Ordre = so.Ordre;
                        newsopt.NomFr = so.NomFr;
                        newsopt.NomAn = so.NomAn;
                        newsopt.IdSousOptionRensatix = so.IdSousOption;
                        newsopt.IdMarchandSousOption = RegroupementApi.InsertProduitMarchandSousOption(newsopt);
                        if (newsopt.IdMarchandSousOption <= 0)
                        {
                            return false;
                        }
                        newSousOptions.Add(newsopt);
                        // New sub-options of a new option also go through CreerCombinaison, with
                        // the option's order as the slot.
                        CreerCombinaison(pm.IdProduitMarchand, newsopt, newopt.Ordre);
                        modificationEffectuer = true;
                    }
                }

                // Re-keying runs once, after every option and sub-option change, using newOptions
                // with their AncienOrdre and new Ordre.
                if (ordreModifie)
                {
                    UpdateCombinaisons(newOptions, pm.IdProduitMarchand);
                    modificationEffectuer = true;
                }

                #region combinaisons
                // Local combinations, disabled ones included, are compared with the merchant
                // combinations read after the re-keying.
                List<Produit.Option.Combinaison> combinaisons = getDatabase.GetProduit.GetCombinaisonsParProduit(commande, produit.id);
                List<ProduitMarchand.Option.Combinaison> existantCombinaisons = RegroupementApi.GetLstProduitMarchandCombinaisonParProduitMaitre(pm.IdProduitMarchand);

                foreach (Option.Combinaison combi in existantCombinaisons)
                {
                    // Merchant slot ids are translated back to local sub-option ids through
                    // newSousOptions; an unknown or 0 slot becomes 0.
                    ProduitMarchand.Option.SousOption existanso01 = newSousOptions.Find(s => s.IdMarchandSousOption == combi.IdMarchandSousOption01);
                    ProduitMarchand.Option.SousOption existanso02 = newSousOptions.Find(s => s.IdMarchandSousOption == combi.IdMarchandSousOption02);
                    ProduitMarchand.Option.SousOption existanso03 = newSousOptions.Find(s => s.IdMarchandSousOption == combi.IdMarchandSousOption03);

                    int idSousOption01 = existanso01 != null ? existanso01.IdSousOptionRensatix : 0;
                    int idSousOption02 = existanso02 != null ? existanso02.IdSousOptionRensatix : 0;
                    int idSousOption03 = existanso03 != null ? existanso03.IdSousOptionRensatix : 0;

                    // Match on all three local ids: a merchant combination (40, 41, 0) that maps
                    // to local (7, 9, 0) needs a local combination with exactly those ids.
                    Produit.Option.Combinaison combinaisonTrouver = combinaisons.Find(c => c.IdSousOption01 == idSousOption01 && c.IdSousOption02 == idSousOption02 && c.IdSousOption03 == idSousOption03);
                    if (combinaisonTrouver == null)
                    {
                        // No local match: the merchant combination is deleted.
                        RegroupementApi.DeleteProduitMarchandCombinaison(combi);
                        modificationEffectuer = true;
                    }
                    else
                    {
                        // Matched: cost, price, compare price, weight and disabled flag are
                        // refreshed from the local combination, with the same linked-product rule
                        // as at creation.
                        combi.Cout = combinaisonTrouver.Cout;
                        combi.Prix = combinaisonTrouver.Prix;
                        if (combinaisonTrouver.IdProduit != null && combinaisonTrouver.IdProduit.Value > 0)
                        {
                            Produit prodcombinaison = getDatabase.GetProduit.GetProduitParId(commande, combinaisonTrouver.IdProduit.Value);
                            if (prodcombinaison != null)
                            {
                                combi.IdProduit = prodcombinaison.id;
                                combi.CodeProduit = prodcombinaison.numero;
                                Entites.Stock stockcombinaison = getDatabase.GetStock.GetDernierStockPourUnProduit(commande, prodcombinaison.id);
                                Categories catcombi = lstCats.Find(c => c.IdCategorie == prodcombinaison.categorie);
                                combi.Cout = Convert.ToDecimal(catcombi != null && catcombi.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible ? prodcombinaison.coutMoyen : stockcombinaison.coutAchat);
                                combi.Prix = Convert.ToDecimal(stockcombinaison.PrixDetail);
                            }
                        }
                        combi.PrixComparer = combinaisonTrouver.PrixComparer;
                        combi.Poid = combinaisonTrouver.Poid;
                        combi.UniteMesurePoid = combinaisonTrouver.UniteMesurePoid;
                        combi.Desactiver = combinaisonTrouver.Desactiver;
                        combi.SetNullValue();
                        // A failed update ends the send with false.
                        if (!RegroupementApi.UpdateProduitMarchandCombinaison(combi))
                        {
                            return false;
                        }
                        // Set after every successful update, whether or not a value changed, so a
                        // product with any matched combination counts as modified.
                        modificationEffectuer = true;

                        //Image combinaison
                        List<Entites.Image> combiImage = getDatabase.GetImage.GetLstImageEnLigneParCombinaison(commande, combinaisonTrouver.IdSousOption01, combinaisonTrouver.IdSousOption02, combinaisonTrouver.IdSousOption03);
                        // Merchant image links of this combination, keyed by its merchant triple.
                        List<ProduitMarchand.Option.Combinaison.Image> combImage = RegroupementApi.GetLstProduitMarchandCombinaisonImage(combi.IdMarchandSousOption01, combi.IdMarchandSousOption02, combi.IdMarchandSousOption03);
                        foreach (ProduitMarchand.Option.Combinaison.Image imageCombinaison in combImage)
                        {
                            // A link whose image is not among the product's merchant images is
                            // left as it is.
                            ProduitMarchand.Image imageproduit = images.Find(i => i.IdMarchandImage == imageCombinaison.IdMarchandImage);
                            if (imageproduit != null)
                            {
                                // The link's image is looked up among the local combination images
                                // by local id; a different order updates the link, no match
                                // deletes it.
                                Entites.Image imgS = combiImage.Find(i => i.IdImage == imageproduit.IdImageRensatix);
                                if (imgS != null)
                                {
                                    if (imgS.Ordre != imageCombinaison.Ordre)
                                    {
                                        imageCombinaison.Ordre = imgS.Ordre;
                                        RegroupementApi.UpdateProduitMarchandCombinaisonImage(imageCombinaison);
                                        modificationEffectuer = true;
                                    }
                                }
                                else
                                {
                                    RegroupementApi.DeleteProduitMarchandCombinaisonImage(imageCombinaison);
                                    modificationEffectuer = true;
                                }
                            }
                        }

                        // Local combination images not yet linked are added.
                        foreach (Entites.Image img in combiImage)
                        {
                            ProduitMarchand.Image marchandimage = images.Find(i => i.IdImageRensatix == img.IdImage);
                            // Skipping needs both a merchant image and an existing link to it; a
                            // local image without a link falls through to the insert.
                            if (marchandimage != null && combImage.Find(m => m.IdMarchandImage == marchandimage.IdMarchandImage) != null)
                                continue;

                            ProduitMarchand.Option.Combinaison.Image newCombiImg = new Option.Combinaison.Image();
                            newCombiImg.IdMarchandSousOption01 = existanso01 != null ? existanso01.IdMarchandSousOption : 0;
                            newCombiImg.IdMarchandSousOption02 = existanso02 != null ? existanso02.IdMarchandSousOption : 0;
                            newCombiImg.IdMarchandSousOption03 = existanso03 != null ? existanso03.IdMarchandSousOption : 0;
                            newCombiImg.IdMarchandImage = images.Find(i => i.IdImageRensatix == img.IdImage).IdMarchandImage;
                            newCombiImg.Ordre = img.Ordre;
                            resultat = RegroupementApi.InsertProduitMarchandCombinaisonImage(newCombiImg);
                            if (!resultat)
                            {
                                return false;
                            }
                            modificationEffectuer = true;
                        }

                        //Caracteristique filtre combinaison
                        List<Produit.Option.Combinaison.Caracteristique> caracCombinaisons = getDatabase.GetProduit.GetCaracteristiquesParCombinaison(commande, combinaisonTrouver);
                        // Combination features are reconciled like product features, keyed by the
                        // merchant triple plus the feature id.
                        List<ProduitMarchand.Option.Combinaison.Caracteristique> lstCaracFiltresCombinaisons = RegroupementApi.GetLstProduitMarchandCombinaisonCaracteristique(combi.IdMarchandSousOption01, combi.IdMarchandSousOption02, combi.IdMarchandSousOption03);
                        foreach (ProduitMarchand.Option.Combinaison.Caracteristique caracFiltre in lstCaracFiltresCombinaisons)
                        {
                            Produit.Option.Combinaison.Caracteristique caractrouve = caracCombinaisons.Find(e => e.IdCaracteristique == caracFiltre.IdCaracteristiqueFiltre);
                            if (caractrouve != null)
                            {
                                // Names trimmed and case-insensitive and order exact; a full match
                                // needs no update.
                                if (caracFiltre.NomAn.Trim().ToLower() == caractrouve.NomAn.Trim().ToLower() && caracFiltre.NomFr.Trim().ToLower() == caractrouve.NomFr.Trim().ToLower() && caracFiltre.Ordre == caractrouve.Ordre)
                                    continue;

                                caracFiltre.NomFr = caractrouve.NomFr;
                                caracFiltre.NomAn = caractrouve.NomAn;
                                caracFiltre.Ordre = caractrouve.Ordre;
                                resultat = RegroupementApi.UpdateProduitMarchandCombinaisonCaracteristique(caracFiltre);
                                if (!resultat)
                                {
                                    return false;
                                }
                                modificationEffectuer = true;
                            }
                            else
                            {
                                RegroupementApi.DeleteProduitMarchandCombinaisonCaracteristique(caracFiltre);
                                modificationEffectuer = true;
                            }
                        }

                        // Local combination features missing on the merchant side are inserted.
                        foreach (Produit.Option.Combinaison.Caracteristique caracteristique in caracCombinaisons)
                        {
                            if (lstCaracFiltresCombinaisons.Find(c => c.IdCaracteristiqueFiltre == caracteristique.IdCaracteristique) != null)
                                continue;

                            ProduitMarchand.Option.Combinaison.Caracteristique newCaracCombi = new Option.Combinaison.Caracteristique();
                            newCaracCombi.IdMarchandSousOption01 = existanso01 != null ? existanso01.IdMarchandSousOption : 0;
                            newCaracCombi.IdMarchandSousOption02 = existanso02 != null ? existanso02.IdMarchandSousOption : 0;
                            newCaracCombi.IdMarchandSousOption03 = existanso03 != null ? existanso03.IdMarchandSousOption : 0;
                            newCaracCombi.IdCaracteristiqueFiltre = caracteristique.IdCaracteristique;
                            newCaracCombi.NomFr = caracteristique.NomFr;
                            newCaracCombi.NomAn = caracteristique.NomAn;
                            newCaracCombi.Ordre = caracteristique.Ordre;
                            resultat = RegroupementApi.InsertProduitMarchandCombinaisonCaracteristique(newCaracCombi);
                            if (!resultat)
                            {
                                return false;
                            }
                            modificationEffectuer = true;
                        }
                    }
                }

                // Second pass over local combinations inserts the ones the merchant side lacks,
                // skipping disabled ones.
                foreach (Produit.Option.Combinaison combinaison in combinaisons)
                {
                    int idMarchandSousOption01;
                    int idMarchandSousOption02;
                    int idMarchandSousOption03;
                    if (combinaison.Desactiver)
                        continue;

                    ProduitMarchand.Option.Combinaison newCombi = new Option.Combinaison();
                    ProduitMarchand.Option.SousOption so01 = newSousOptions.Find(s => s.IdSousOptionRensatix == combinaison.IdSousOption01);
                    ProduitMarchand.Option.SousOption so02 = newSousOptions.Find(s => s.IdSousOptionRensatix == combinaison.IdSousOption02);
                    ProduitMarchand.Option.SousOption so03 = newSousOptions.Find(s => s.IdSousOptionRensatix == combinaison.IdSousOption03);
                    idMarchandSousOption01 = so01 != null ? so01.IdMarchandSousOption : 0;
                    idMarchandSousOption02 = so02 != null ? so02.IdMarchandSousOption : 0;
                    idMarchandSousOption03 = so03 != null ? so03.IdMarchandSousOption : 0;

                    // A combination whose merchant triple already exists was handled in the pass
                    // above.
                    if (existantCombinaisons.Find(c => c.IdMarchandSousOption01 == idMarchandSousOption01 && c.IdMarchandSousOption02 == idMarchandSousOption02 && c.IdMarchandSousOption03 == idMarchandSousOption03) != null)
                        continue;

                    newCombi.IdMarchandSousOption01 = so01 != null ? so01.IdMarchandSousOption : 0;
                    newCombi.IdMarchandSousOption02 = so02 != null ? so02.IdMarchandSousOption : 0;
                    newCombi.IdMarchandSousOption03 = so03 != null ? so03.IdMarchandSousOption : 0;
                    newCombi.IdProduitMaitre = pm.IdProduitMarchand;
                    newCombi.Cout = combinaison.Cout;
                    newCombi.Prix = combinaison.Prix;
                    if (combinaison.IdProduit != null && combinaison.IdProduit.Value > 0)
                    {
                        Produit prodcombinaison = getDatabase.GetProduit.GetProduitParId(commande, combinaison.IdProduit.Value);
                        if (prodcombinaison != null)
                        {
                            newCombi.IdProduit = prodcombinaison.id;
                            newCombi.CodeProduit = prodcombinaison.numero;
                            Entites.Stock stockcombinaison = getDatabase.GetStock.GetDernierStockPourUnProduit(commande, prodcombinaison.id);
                            Categories catcombi = lstCats.Find(c => c.IdCategorie == prodcombinaison.categorie);
                            newCombi.Cout = Convert.ToDecimal(catcombi != null && catcombi.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible ? prodcombinaison.coutMoyen : stockcombinaison.coutAchat);
                            newCombi.Prix = Convert.ToDecimal(stockcombinaison.PrixDetail);
                        }
                    }
                    newCombi.PrixComparer = combinaison.PrixComparer;
                    newCombi.Poid = combinaison.Poid;
                    newCombi.UniteMesurePoid = combinaison.UniteMesurePoid;
                    newCombi.Desactiver = combinaison.Desactiver;
                    newCombi.SetNullValue();
                    resultat = RegroupementApi.InsertProduitMarchandCombinaison(newCombi);
                    if (!resultat)
                    {
                        return false;
                    }
                    modificationEffectuer = true;

                    //Image combinaison
                    List<Entites.Image> combiImage = getDatabase.GetImage.GetLstImageEnLigneParCombinaison(commande, combinaison.IdSousOption01, combinaison.IdSousOption02, combinaison.IdSousOption03);
                    foreach (Entites.Image img in combiImage)
                    {
                        ProduitMarchand.Option.Combinaison.Image newCombiImg = new Option.Combinaison.Image();
                        newCombiImg.IdMarchandSousOption01 = so01 != null ? so01.IdMarchandSousOption : 0;
                        newCombiImg.IdMarchandSousOption02 = so02 != null ? so02.IdMarchandSousOption : 0;
                        newCombiImg.IdMarchandSousOption03 = so03 != null ? so03.IdMarchandSousOption : 0;
                        newCombiImg.IdMarchandImage = images.Find(i => i.IdImageRensatix == img.IdImage).IdMarchandImage;
                        newCombiImg.Ordre = img.Ordre;
                        resultat = RegroupementApi.InsertProduitMarchandCombinaisonImage(newCombiImg);
                        if (!resultat)
                        {
                            return false;
                        }
                        modificationEffectuer = true;
                    }

                    //Caracteristique filtre combinaison
                    List<Produit.Option.Combinaison.Caracteristique> caracCombinaisons = getDatabase.GetProduit.GetCaracteristiquesParCombinaison(commande, combinaison);
                    foreach (Produit.Option.Combinaison.Caracteristique carac_combi in caracCombinaisons)
                    {
                        ProduitMarchand.Option.Combinaison.Caracteristique newCaracCombi = new Option.Combinaison.Caracteristique();
                        newCaracCombi.IdMarchandSousOption01 = so01 != null ? so01.IdMarchandSousOption : 0;
                        newCaracCombi.IdMarchandSousOption02 = so02 != null ? so02.IdMarchandSousOption : 0;
                        newCaracCombi.IdMarchandSousOption03 = so03 != null ? so03.IdMarchandSousOption : 0;
                        newCaracCombi.IdCaracteristiqueFiltre = carac_combi.IdCaracteristique;
                        newCaracCombi.NomFr = carac_combi.NomFr;
                        newCaracCombi.NomAn = carac_combi.NomAn;
                        newCaracCombi.Ordre = carac_combi.Ordre;
                        resultat = RegroupementApi.InsertProduitMarchandCombinaisonCaracteristique(newCaracCombi);
                        if (!resultat)
                        {
                            return false;
                        }
                        modificationEffectuer = true;
                    }
                }
                #endregion
                #endregion
            }
            // Any change to images, features, options or combinations withdraws an approval still
            // in place and clears the rejection, then stores the stock again.
            if (modificationEffectuer && pms.Approuve)
            {
                pms.Approuve = false;
                pms.Rejette = false;
                RegroupementApi.UpdateProduitMarchandStock(pms);
            }

            // Every failure returned early, so this is true on each path that reaches it.
            return resultat;
        }

        /// <summary>
        /// True when one of the listed product fields differs. It uses ==, so strings compare
        /// exactly and case-sensitively, and nullable values are equal only when both are null or
        /// both hold the same value. Fields left out, such as the SEO titles, average cost,
        /// EnMultipleDe, the discount, category id and template, never count as a change.
        /// </summary>
        private static bool ProduitMarchandModifie(ProduitMarchand actuel, ProduitMarchand nouveau)
        {
            if (actuel.CodeProduit == nouveau.CodeProduit &&
                actuel.DescriptionFr == nouveau.DescriptionFr &&
                actuel.DescriptionAn == nouveau.DescriptionAn &&
                actuel.PrixDetail == nouveau.PrixDetail &&
                actuel.DetailFr == nouveau.DetailFr &&
                actuel.DetailAn == nouveau.DetailAn &&
                actuel.SeoDescriptionFr == nouveau.SeoDescriptionFr &&
                actuel.SeoDescriptionAn == nouveau.SeoDescriptionAn &&
                actuel.DetailFrPlainText == nouveau.DetailFrPlainText &&
                actuel.DetailAnPlainText == nouveau.DetailAnPlainText &&
                actuel.UmCodeFr == nouveau.UmCodeFr &&
                actuel.UmCodeAn == nouveau.UmCodeAn &&
                actuel.UmDescriptionFr == nouveau.UmDescriptionFr &&
                actuel.UmDescriptionAn == nouveau.UmDescriptionAn &&
                actuel.Cup == nouveau.Cup &&
                actuel.ControleQuantiteVendue == nouveau.ControleQuantiteVendue &&
                actuel.Style == nouveau.Style &&
                actuel.Couleur == nouveau.Couleur &&
                actuel.Longueur == nouveau.Longueur &&
                actuel.Largeur == nouveau.Largeur &&
                actuel.EmballageFr == nouveau.EmballageFr &&
                actuel.EmballageAn == nouveau.EmballageAn &&
                actuel.Collection == nouveau.Collection &&
                actuel.Poid == nouveau.Poid &&
                actuel.UmPoid == nouveau.UmPoid &&
                actuel.CoutPromotion == nouveau.CoutPromotion &&
                actuel.PrixPromotion == nouveau.PrixPromotion &&
                actuel.DuPromotion == nouveau.DuPromotion &&
                actuel.AuPromotion == nouveau.AuPromotion &&
                actuel.FinPromotionCoutant == nouveau.FinPromotionCoutant &&
                actuel.CategorieDescriptionFr == nouveau.CategorieDescriptionFr &&
                actuel.CategorieDescriptionAn == nouveau.CategorieDescriptionAn)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// True when delivery options, dye lot, unit counts, lot selling or clearance price differ.
        /// Purchase cost and both quantities are left out, so a new cost or inventory level alone
        /// keeps an approved stock approved.
        /// </summary>
        private static bool ProduitMarchandStockModifie(ProduitMarchand.Stock actuel, ProduitMarchand.Stock nouveau)
        {
            if (actuel.AllowBackOrder == nouveau.AllowBackOrder &&
                actuel.DelaiLivraisonAvecQteEnMainFr == nouveau.DelaiLivraisonAvecQteEnMainFr &&
                actuel.DelaiLivraisonAvecQteEnMainAn == nouveau.DelaiLivraisonAvecQteEnMainAn &&
                actuel.DelaiLivraisonSansQteEnMainFr == nouveau.DelaiLivraisonSansQteEnMainFr &&
                actuel.DelaiLivraisonSansQteEnMainAn == nouveau.DelaiLivraisonSansQteEnMainAn &&
                actuel.LotTeinture == nouveau.LotTeinture &&
                actuel.NbreUnite == nouveau.NbreUnite &&
                actuel.ContenantTotal == nouveau.ContenantTotal &&
                actuel.SeVendEnLot == nouveau.SeVendEnLot &&
                actuel.PrixLiquidation == nouveau.PrixLiquidation)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region Classes
        /// <summary>
        /// Classe représentant un stock.
        /// </summary>
        public class Stock
        {
            #region Champs
            /// <summary>
            /// Merchant-side stock id; 0 or less makes EnvoyerPourApprobation insert the stock, and
            /// the approved tables use it as their key.
            /// </summary>
            public int IdProduitMarchandStock { get; set; }
            public int IdProduitMarchand { get; set; }
            public int IdStock { get; set; }
            public int NumeroStock { get; set; }
            public bool AllowBackOrder { get; set; }
            public string DelaiLivraisonAvecQteEnMainFr { get; set; }
            public string DelaiLivraisonAvecQteEnMainAn { get; set; }
            public string DelaiLivraisonSansQteEnMainFr { get; set; }
            public string DelaiLivraisonSansQteEnMainAn { get; set; }
            /// <summary>
            /// Shopify ids; SetNullValue maps 0 to null.
            /// </summary>
            public long? ShopifyID { get; set; }
            public long? ShopifyIDArchived { get; set; }
            public string LotTeinture { get; set; }
            public decimal CoutAchat { get; set; }
            public decimal? NbreUnite { get; set; }
            public decimal? ContenantTotal { get; set; }
            public bool SeVendEnLot { get; set; }
            public decimal? PrixLiquidation { get; set; }
            /// <summary>
            /// Set by EnvoyerPourApprobation; whenever Approuve ends up false, Rejette is cleared
            /// too.
            /// </summary>
            public bool Approuve { get; set; }
            public bool Rejette { get; set; }
            public string Commentaire_Rejette { get; set; }
            /// <summary>
            /// Quantities from the inventory query; 0 is stored as null.
            /// </summary>
            public decimal? QteEnMain { get; set; }
            public decimal? QteDisponible { get; set; }
            public Stock.Statut StatutStock { get; set; }
            #endregion

            /// <summary>
            /// Status of an approved stock, stored by UpdateStatut as the member's number:
            /// brouillon 0, approuver 1, rejeter 2, synchroniser 3. Reordering members would change
            /// what stored numbers mean.
            /// </summary>
            public enum Statut
            {
                brouillon,
                approuver,
                rejeter,
                synchroniser
            }

            public Stock()
            {
            }

            /// <summary>
            /// Stock version of the normalisation: blank texts and zero ids, counts, clearance
            /// price and quantities become null. CoutAchat is not nullable and stays as set.
            /// </summary>
            public void SetNullValue()
            {
                if (String.IsNullOrWhiteSpace(DelaiLivraisonAvecQteEnMainFr))
                    DelaiLivraisonAvecQteEnMainFr = null;
                if (String.IsNullOrWhiteSpace(DelaiLivraisonAvecQteEnMainAn))
                    DelaiLivraisonAvecQteEnMainAn = null;
                if (String.IsNullOrWhiteSpace(DelaiLivraisonSansQteEnMainFr))
                    DelaiLivraisonSansQteEnMainFr = null;
                if (String.IsNullOrWhiteSpace(DelaiLivraisonSansQteEnMainAn))
                    DelaiLivraisonSansQteEnMainAn = null;
                if (String.IsNullOrWhiteSpace(LotTeinture))
                    LotTeinture = null;
                if (String.IsNullOrWhiteSpace(Commentaire_Rejette))
                    Commentaire_Rejette = null;
                if (ShopifyID == 0)
                    ShopifyID = null;
                if (ShopifyIDArchived == 0)
                    ShopifyIDArchived = null;
                if (NbreUnite == 0)
                    NbreUnite = null;
                if (ContenantTotal == 0)
                    ContenantTotal = null;
                if (PrixLiquidation == 0)
                    PrixLiquidation = null;
                if (QteEnMain == 0)
                    QteEnMain = null;
                if (QteDisponible == 0)
                    QteDisponible = null;
            }

            /// <summary>
            /// Label for a status in the interface language; null reads as New or Nouveau.
            /// </summary>
            public static string StatutToString(Statut? statut)
            {
                if (statut == null)
                    return Langue.IsAnglais() ? "New" : "Nouveau";

                switch (statut.Value)
                {
                    case Statut.brouillon:
                        return Langue.IsAnglais() ? "Draft" : "Brouillon";
                    case Statut.approuver:
                        return Langue.IsAnglais() ? "Approved not synchronized" : "Approuvé non synchronisé";
                    case Statut.rejeter:
                        return Langue.IsAnglais() ? "Rejected" : "Rejeté";
                    case Statut.synchroniser:
                        return Langue.IsAnglais() ? "Synchronized" : "Synchronisé";
                }
                // Reached only for a number outside the four members, which gives an empty label.
                return String.Empty;
            }

            #region CRUD Approuve
            /// <summary>
            /// Copies this stock into produit_approuve_stock with its merchant id as key; booleans
            /// are stored as 0 or 1.
            /// </summary>
            public void InsertApprouve(MySqlCommand commande)
            {
                SetNullValue();
                commande.Parameters.Add("@idproduitmarchandstock", MySqlDbType.Int32).Value = IdProduitMarchandStock;
                commande.Parameters.Add("@idproduitmarchand", MySqlDbType.Int32).Value = IdProduitMarchand;
                commande.Parameters.Add("@allow_backorder", MySqlDbType.Int16).Value = Convert.ToInt16(AllowBackOrder);
                commande.Parameters.Add("@delaiLivAvecQteFr", MySqlDbType.String).Value = DelaiLivraisonAvecQteEnMainFr;
                commande.Parameters.Add("@delaiLivAvecQteAn", MySqlDbType.String).Value = DelaiLivraisonAvecQteEnMainAn;
                commande.Parameters.Add("@delaiLivSansQteFr", MySqlDbType.String).Value = DelaiLivraisonSansQteEnMainFr;
                commande.Parameters.Add("@delaiLivSansQteAn", MySqlDbType.String).Value = DelaiLivraisonSansQteEnMainAn;
                // Shopify ids are bound as Decimal, which holds any long value exactly.
                commande.Parameters.Add("@shopify_id", MySqlDbType.Decimal).Value = ShopifyID;
                commande.Parameters.Add("@shopify_id_archived", MySqlDbType.Decimal).Value = ShopifyIDArchived;
                commande.Parameters.Add("@lot_teinture", MySqlDbType.String).Value = LotTeinture;
                commande.Parameters.Add("@coutachat", MySqlDbType.Decimal).Value = CoutAchat;
                commande.Parameters.Add("@nbreunite", MySqlDbType.Decimal).Value = NbreUnite;
                commande.Parameters.Add("@contenanttotal", MySqlDbType.Decimal).Value = ContenantTotal;
                commande.Parameters.Add("@sevendenlot", MySqlDbType.Int16).Value = Convert.ToInt16(SeVendEnLot);
                commande.Parameters.Add("@prixliquidation", MySqlDbType.Decimal).Value = PrixLiquidation;
                // Positional insert; the trailing literal 0 fills the last column, which this
                // object does not carry.
                commande.CommandText = "insert into produit_approuve_stock values(@idproduitmarchandstock,@idproduitmarchand,@allow_backorder,@delaiLivAvecQteFr,@delaiLivAvecQteAn,@delaiLivSansQteFr,@delaiLivSansQteAn,@shopify_id,@shopify_id_archived,@lot_teinture,@coutachat,@nbreunite,@contenanttotal,@sevendenlot,@prixliquidation,0);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Rewrites the descriptive and cost columns of the approved stock; Shopify ids and
            /// status are left alone and have their own update methods.
            /// </summary>
            public void UpdateApprouve(MySqlCommand commande)
            {
                SetNullValue();

                commande.Parameters.Add("@idproduitmarchandstock", MySqlDbType.Int32).Value = IdProduitMarchandStock;
                commande.Parameters.Add("@allow_backorder", MySqlDbType.Int16).Value = Convert.ToInt16(AllowBackOrder);
                commande.Parameters.Add("@delaiLivAvecQteFr", MySqlDbType.String).Value = DelaiLivraisonAvecQteEnMainFr;
                commande.Parameters.Add("@delaiLivAvecQteAn", MySqlDbType.String).Value = DelaiLivraisonAvecQteEnMainAn;
                commande.Parameters.Add("@delaiLivSansQteFr", MySqlDbType.String).Value = DelaiLivraisonSansQteEnMainFr;
                commande.Parameters.Add("@delaiLivSansQteAn", MySqlDbType.String).Value = DelaiLivraisonSansQteEnMainAn;
                commande.Parameters.Add("@lot_teinture", MySqlDbType.String).Value = LotTeinture;
                commande.Parameters.Add("@coutachat", MySqlDbType.Decimal).Value = CoutAchat;
                commande.Parameters.Add("@nbreunite", MySqlDbType.Decimal).Value = NbreUnite;
                commande.Parameters.Add("@contenanttotal", MySqlDbType.Decimal).Value = ContenantTotal;
                commande.Parameters.Add("@sevendenlot", MySqlDbType.Int16).Value = Convert.ToInt16(SeVendEnLot);
                commande.Parameters.Add("@prixliquidation", MySqlDbType.Decimal).Value = PrixLiquidation;
                commande.CommandText = "update produit_approuve_stock set allow_backorder = @allow_backorder,delai_livraison_avec_qte_enmain_fr = @delaiLivAvecQteFr,delai_livraison_avec_qte_enmain_an = @delaiLivAvecQteAn,delai_livraison_sans_qte_enmain_fr = @delaiLivSansQteFr,delai_livraison_sans_qte_enmain_an = @delaiLivSansQteAn,lot_teinture = @lot_teinture,cout_achat = @coutachat,nbre_unite = @nbreunite,contenant_total = @contenanttotal,vend_en_lot = @sevendenlot,prix_liquidation = @prixliquidation where idproduit_marchand_stock = @idproduitmarchandstock;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Writes only the two Shopify ids, after normalising 0 to null.
            /// </summary>
            public void UpdateApprouveShopifyId(MySqlCommand commande)
            {
                // SetNullValue is the full normalisation, so blank texts on this object are
                // cleared too even though only the ids are written.
                SetNullValue();

                commande.Parameters.Add("@idproduitmarchandstock", MySqlDbType.Int32).Value = IdProduitMarchandStock;
                commande.Parameters.Add("@shopify_id", MySqlDbType.Decimal).Value = ShopifyID;
                commande.Parameters.Add("@shopify_id_archived", MySqlDbType.Decimal).Value = ShopifyIDArchived;
                commande.CommandText = "update produit_approuve_stock set shopify_id = @shopify_id,shopify_id_archived = @shopify_id_archived where idproduit_marchand_stock = @idproduitmarchandstock;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion

            /// <summary>
            /// Writes the approval and rejection flags to produit_marchand_stock, a different table
            /// from the produit_approuve ones the other methods use.
            /// </summary>
            public void UpdateStockMarchand(MySqlCommand commande)
            {
                commande.Parameters.Add("@idproduitmarchandstock", MySqlDbType.Int32).Value = IdProduitMarchandStock;
                commande.Parameters.Add("@approuve", MySqlDbType.Int16).Value = Convert.ToInt16(Approuve);
                commande.Parameters.Add("@rejette", MySqlDbType.Int16).Value = Convert.ToInt16(Rejette);
                commande.CommandText = "update produit_marchand_stock set approuve = @approuve,rejette = @rejette where idproduit_marchand_stock = @idproduitmarchandstock;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Stores the rejection comment; blank text is saved as NULL.
            /// </summary>
            public void UpdateStockMarchandCommentaireRejection(MySqlCommand commande)
            {
                if (String.IsNullOrWhiteSpace(Commentaire_Rejette))
                    Commentaire_Rejette = null;
                commande.Parameters.Add("@idproduitmarchandstock", MySqlDbType.Int32).Value = IdProduitMarchandStock;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = Commentaire_Rejette;
                commande.CommandText = "update produit_marchand_stock set commentaire_rejet = @commentaire where idproduit_marchand_stock = @idproduitmarchandstock;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Stores the enum's number in the status column of the approved stock row, for example
            /// rejeter as 2.
            /// </summary>
            public void UpdateStatut(MySqlCommand commande, Statut statut)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdProduitMarchandStock;
                commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)statut;
                commande.CommandText = "update produit_approuve_stock set statut = @statut where idproduit_marchand_stock = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #region ImageStockShopify
            /// <summary>
            /// Table des shopify ID des images du stock
            /// </summary>
            public class ImageShopifyStock
            {
                /// <summary>
                /// Links one approved image to the Shopify id it received for this stock.
                /// </summary>
                public int IdProduitMarchandStock { get; set; }
                public long ShopifyID { get; set; }

                public int IdApprouveImage { get; set; }

                public ImageShopifyStock() { }

                /// <summary>
                /// Positional insert of stock id, Shopify id and approved image id, in that order.
                /// </summary>
                public void InsertApprouveImageShopifyStock(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idproduitmarchandstock", MySqlDbType.Int32).Value = IdProduitMarchandStock;
                    commande.Parameters.Add("@shopifyid", MySqlDbType.Int64).Value = ShopifyID;
                    commande.Parameters.Add("@idapprouveimage", MySqlDbType.Int32).Value = IdApprouveImage;
                    commande.CommandText = "insert into produit_approuve_image_shopifyid_stock values(@idproduitmarchandstock,@shopifyid,@idapprouveimage);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }
            #endregion

        }
        /// <summary>
        /// Classe représentant une caractéristique.
        /// </summary>
        public class Caracteristique
        {
            #region Champs
            /// <summary>
            /// Feature of a merchant product, keyed by feature id together with the merchant
            /// product id.
            /// </summary>
            public int IdCaracteristiqueFiltre { get; set; }
            public int IdProduitMarchand { get; set; }
            public string NomFr { get; set; }
            public string NomAn { get; set; }
            public int Ordre { get; set; }

            public string CaracteristiqueFrToString;
            public string CaracteristiqueAnToString;
            #endregion

            public Caracteristique()
            {

            }

            #region CRUD Approuve
            /// <summary>
            /// Inserts with the pair (feature id, merchant product id) that the update and delete
            /// use as their key.
            /// </summary>
            public void InsertApprouve(MySqlCommand commande)
            {
                commande.Parameters.Add("@idcaracteristiquefiltre", MySqlDbType.Int32).Value = IdCaracteristiqueFiltre;
                commande.Parameters.Add("@idproduitmarchand", MySqlDbType.Int32).Value = IdProduitMarchand;
                commande.Parameters.Add("@nomfr", MySqlDbType.String).Value = NomFr;
                commande.Parameters.Add("@noman", MySqlDbType.String).Value = NomAn;
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                commande.CommandText = "insert into produit_approuve_caracteristique values(@idcaracteristiquefiltre,@idproduitmarchand,@nomfr,@noman,@ordre);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            public void UpdateApprouve(MySqlCommand commande)
            {
                commande.Parameters.Add("@idcaracteristiquefiltre", MySqlDbType.Int32).Value = IdCaracteristiqueFiltre;
                commande.Parameters.Add("@idproduitmarchand", MySqlDbType.Int32).Value = IdProduitMarchand;
                commande.Parameters.Add("@nomfr", MySqlDbType.String).Value = NomFr;
                commande.Parameters.Add("@noman", MySqlDbType.String).Value = NomAn;
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                // Changes names and order, matching on the feature and product pair; the pair
                // itself is not rewritten.
                commande.CommandText = "update produit_approuve_caracteristique set nom_fr = @nomfr,nom_an = @noman,ordre = @ordre where id_caracteristique_filtre = @idcaracteristiquefiltre and idproduit_marchand = @idproduitmarchand;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Removes only this product's row for the feature; the same feature on other products
            /// stays.
            /// </summary>
            public void DeleteApprouve(MySqlCommand commande)
            {
                commande.Parameters.Add("@idcaracteristiquefiltre", MySqlDbType.Int32).Value = IdCaracteristiqueFiltre;
                commande.Parameters.Add("@idproduitmarchand", MySqlDbType.Int32).Value = IdProduitMarchand;
                commande.CommandText = "delete from produit_approuve_caracteristique where id_caracteristique_filtre = @idcaracteristiquefiltre and idproduit_marchand = @idproduitmarchand;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion

            /// <summary>
            /// Writes the order passed in, not Ordre, which is left unchanged on the object.
            /// </summary>
            public void UpdateOrdreApprouve(MySqlCommand commande, int ordre)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduitMarchand;
                commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristiqueFiltre;
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
                commande.CommandText = "update produit_approuve_caracteristique set ordre = @ordre where idproduit_marchand = @idProd and id_caracteristique_filtre = @idCarac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Classe représentant les différentes options d'un produit.
        /// </summary>
        public class Option
        {
            #region Champs
            /// <summary>
            /// Merchant-side option id, assigned by the database when InsertApprouve runs.
            /// </summary>
            public int IdMarchandOption { get; set; }
            public int IdProduitMarchand { get; set; }
            /// <summary>
            /// Ordre is also the slot number, 1 to 3, that the option's sub-options take in a
            /// combination key.
            /// </summary>
            public int Ordre { get; set; }
            /// <summary>
            /// Order before a sync, set by EnvoyerPourApprobation and read by UpdateCombinaisons to
            /// move combination slots.
            /// </summary>
            public int AncienOrdre;
            public int NouveauOrdre;
            public string NomFr { get; set; }
            public string NomAn { get; set; }
            public long? ShopifyIDOption { get; set; }
            public int IdOptionRensatix { get; set; }

            /// <summary>
            /// Label in the interface language, falling back to the other language when the
            /// preferred name is blank. Example: English interface, NomAn blank, NomFr 'Taille' →
            /// 'Taille'. When both are blank, NomFr is returned as it is.
            /// </summary>
            public string OptionToString
            {
                get
                {
                    if (Langue.IsAnglais() && !String.IsNullOrWhiteSpace(NomAn))
                        return NomAn;
                    else if (!Langue.IsAnglais() && !String.IsNullOrWhiteSpace(NomFr))
                        return NomFr;
                    else if (!String.IsNullOrWhiteSpace(NomAn))
                        return NomAn;
                    else
                        return NomFr;
                }
            }
            #endregion

            public Option()
            {

            }
            /// <summary>
            /// Builds a key-only option, holding just the option and product ids.
            /// </summary>
            public Option(int idOption, int idProd)
            {
                IdMarchandOption = idOption;
                IdProduitMarchand = idProd;
            }

            #region CRUD Approuve
            /// <summary>
            /// Inserts with a null id so the database assigns one, then reads it back into
            /// IdMarchandOption.
            /// </summary>
            public void InsertApprouve(MySqlCommand commande)
            {
                commande.Parameters.Add("@idproduitmarchand", MySqlDbType.Int32).Value = IdProduitMarchand;
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                commande.Parameters.Add("@nomfr", MySqlDbType.String).Value = NomFr;
                commande.Parameters.Add("@noman", MySqlDbType.String).Value = NomAn;
                commande.Parameters.Add("@shopifyid", MySqlDbType.Int64).Value = ShopifyIDOption;
                commande.CommandText = "insert into produit_approuve_option values(null,@idproduitmarchand,@ordre,@nomfr,@noman,@shopifyid);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                // LastInsertedId belongs to the command's last execution, so it is still readable
                // after the parameters are cleared.
                IdMarchandOption = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Renames and reorders the option, matching on its id.
            /// </summary>
            public void UpdateApprouve(MySqlCommand commande)
            {
                commande.Parameters.Add("@idapprouveoption", MySqlDbType.Int32).Value = IdMarchandOption;
                commande.Parameters.Add("@idproduitmarchand", MySqlDbType.Int32).Value = IdProduitMarchand;
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                commande.Parameters.Add("@nomfr", MySqlDbType.String).Value = NomFr;
                commande.Parameters.Add("@noman", MySqlDbType.String).Value = NomAn;
                commande.CommandText = "update produit_approuve_option set nom_fr = @nomfr,nom_an = @noman,ordre = @ordre where idapprouve_option = @idapprouveoption;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes the order passed in, leaving the object's Ordre untouched.
            /// </summary>
            public void UpdateOrdreApprouve(MySqlCommand commande, int ordre)
            {
                commande.Parameters.Add("@idapprouveoption", MySqlDbType.Int32).Value = IdMarchandOption;
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
                commande.CommandText = "update produit_approuve_option set ordre = @ordre where idapprouve_option = @idapprouveoption;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes the option and its sub-options in one batch; combinations that used them are
            /// not touched here.
            /// </summary>
            public void DeleteApprouve(MySqlCommand commande)
            {
                commande.Parameters.Add("@idapprouveoption", MySqlDbType.Int32).Value = IdMarchandOption;
                commande.CommandText = "delete from produit_approuve_option where idapprouve_option = @idapprouveoption;delete from produit_approuve_sous_option where idapprouve_option = @idapprouveoption;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion

            #region SousOption
            /// <summary>
            /// Classe représentant les sous options d'une option.
            /// </summary>
            public class SousOption
            {
                #region Champs
                /// <summary>
                /// Merchant sub-option id, assigned on insert; it is the value stored in
                /// combination slots.
                /// </summary>
                public int IdMarchandSousOption { get; set; }
                public int IdMarchandOption { get; set; }
                public int Ordre { get; set; }
                public string NomFr { get; set; }
                public string NomAn { get; set; }
                /// <summary>
                /// Local sub-option id, used to match merchant and local sub-options during a sync.
                /// </summary>
                public int IdSousOptionRensatix { get; set; }

                /// <summary>
                /// Same language fallback as Option.OptionToString.
                /// </summary>
                public string SousOptionToString
                {
                    get
                    {
                        if (Langue.IsAnglais() && !String.IsNullOrWhiteSpace(NomAn))
                            return NomAn;
                        else if (!Langue.IsAnglais() && !String.IsNullOrWhiteSpace(NomFr))
                            return NomFr;
                        else if (!String.IsNullOrWhiteSpace(NomAn))
                            return NomAn;
                        else
                            return NomFr;
                    }
                }
                #endregion

                public SousOption()
                {

                }
                public SousOption(int idSousOption, int idOption)
                {
                    IdMarchandSousOption = idSousOption;
                    IdMarchandOption = idOption;
                }

                #region CRUD Approuve
                /// <summary>
                /// Inserts under IdMarchandOption with a database-assigned id that is read back
                /// afterwards.
                /// </summary>
                public void InsertApprouve(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idoptionapprouve", MySqlDbType.Int32).Value = IdMarchandOption;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                    commande.Parameters.Add("@nomfr", MySqlDbType.String).Value = NomFr;
                    commande.Parameters.Add("@noman", MySqlDbType.String).Value = NomAn;
                    commande.CommandText = "insert into produit_approuve_sous_option values(null,@idoptionapprouve,@ordre,@nomfr,@noman);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    IdMarchandSousOption = Convert.ToInt32(commande.LastInsertedId);
                }
                /// <summary>
                /// Rewrites names and order, matching on the sub-option id.
                /// </summary>
                public void UpdateApprouve(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idapprouvesousoption", MySqlDbType.Int32).Value = IdMarchandSousOption;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                    commande.Parameters.Add("@nomfr", MySqlDbType.String).Value = NomFr;
                    commande.Parameters.Add("@noman", MySqlDbType.String).Value = NomAn;
                    commande.CommandText = "update produit_approuve_sous_option set nom_fr = @nomfr,nom_an = @noman,ordre = @ordre where idapprouve_sous_option = @idapprouvesousoption;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Sets slot ordre to 0 wherever this sub-option appears in combination features,
                /// images and combinations. The statements match on the sub-option id; ordre is
                /// expected to be 1, 2 or 3, the only values given a statement.
                /// </summary>
                public void DeleteCombinaisonAZeroApprouve(MySqlCommand commande, int ordre, int idproduitmaitre)
                {
                    commande.Parameters.Add("@idSOpt", MySqlDbType.Int32).Value = IdMarchandSousOption;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduitmaitre;
                    if (ordre == 1)
                    {
                        commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set idapprouve_sous_option_01 = 0 where idapprouve_sous_option_01 = @idSOpt;update produit_approuve_sous_option_combinaison_image set idapprouve_sous_option_01 = 0 where idapprouve_sous_option_01 = @idSOpt;update produit_approuve_sous_option_combinaison set idapprouve_sous_option_01 = 0 where idapprouve_sous_option_01 = @idSOpt;";
                    }
                    else if (ordre == 2)
                    {
                        commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set idapprouve_sous_option_02 = 0 where idapprouve_sous_option_02 = @idSOpt;update produit_approuve_sous_option_combinaison_image set idapprouve_sous_option_02 = 0 where idapprouve_sous_option_02 = @idSOpt;update produit_approuve_sous_option_combinaison set idapprouve_sous_option_02 = 0 where idapprouve_sous_option_02 = @idSOpt;";
                    }
                    else if (ordre == 3)
                    {
                        commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set idapprouve_sous_option_03 = 0 where idapprouve_sous_option_03 = @idSOpt;update produit_approuve_sous_option_combinaison_image set idapprouve_sous_option_03 = 0 where idapprouve_sous_option_03 = @idSOpt;update produit_approuve_sous_option_combinaison set idapprouve_sous_option_03 = 0 where idapprouve_sous_option_03 = @idSOpt;";
                    }
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Writes the object's own Ordre, unlike Option.UpdateOrdreApprouve, which takes
                /// the order as an argument.
                /// </summary>
                public void UpdateOrdreApprouve(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idapprouvesousoption", MySqlDbType.Int32).Value = IdMarchandSousOption;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                    commande.CommandText = "update produit_approuve_sous_option set ordre = @ordre where idapprouve_sous_option = @idapprouvesousoption;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Features, images and the master product's combinations are matched by this
                /// sub-option.
                /// </summary>
                public void UpdateCombinaisonAZeroApprouve(MySqlCommand commande, int ordre, int idProduitMaitre)
                {
                    // The combination statement also filters on the master product, while the
                    // feature and image statements match on the sub-option id; as elsewhere, only
                    // ordre 1 to 3 yields a statement.
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduitMaitre;
                    commande.Parameters.Add("@idSousOption", MySqlDbType.Int32).Value = IdMarchandSousOption;
                    if (ordre == 1)
                        commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set idapprouve_sous_option_01 = 0 where idapprouve_sous_option_01 = @idSousOption; update produit_approuve_sous_option_combinaison_image set idapprouve_sous_option_01 = 0 where idapprouve_sous_option_01 = @idSousOption; update produit_approuve_sous_option_combinaison set idapprouve_sous_option_01 = 0 where idproduit_maitre = @idProd and idapprouve_sous_option_01 = @idSousOption;";
                    else if (ordre == 2)
                        commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set idapprouve_sous_option_02 = 0 where idapprouve_sous_option_02 = @idSousOption; update produit_approuve_sous_option_combinaison_image set idapprouve_sous_option_02 = 0 where idapprouve_sous_option_02 = @idSousOption;update produit_approuve_sous_option_combinaison set idapprouve_sous_option_02 = 0 where idproduit_maitre = @idProd and idapprouve_sous_option_02 = @idSousOption;";
                    else if (ordre == 3)
                        commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set idapprouve_sous_option_03 = 0 where idapprouve_sous_option_03 = @idSousOption; update produit_approuve_sous_option_combinaison_image set idapprouve_sous_option_03 = 0 where idapprouve_sous_option_03 = @idSousOption;update produit_approuve_sous_option_combinaison set idapprouve_sous_option_03 = 0 where idproduit_maitre = @idProd and idapprouve_sous_option_03 = @idSousOption;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Deletes the sub-option row only; combination rows are cleared separately through
                /// DeleteCombinaisonApprouve or the zeroing methods.
                /// </summary>
                public void DeleteApprouve(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idapprouvesousoption", MySqlDbType.Int32).Value = IdMarchandSousOption;
                    commande.CommandText = "delete from produit_approuve_sous_option where idapprouve_sous_option = @idapprouvesousoption;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Deletes every combination, combination image and combination feature whose slot
                /// ordre holds this sub-option, children before the combinations themselves.
                /// </summary>
                public void DeleteCombinaisonApprouve(MySqlCommand commande, int ordre)
                {
                    commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = IdMarchandSousOption;
                    if (ordre == 1)
                    {
                        commande.CommandText = "delete from produit_approuve_sous_option_combinaison_caracteristique where idapprouve_sous_option_01 = @idOpt;delete from produit_approuve_sous_option_combinaison_image where idapprouve_sous_option_01 = @idOpt;delete from produit_approuve_sous_option_combinaison where idapprouve_sous_option_01 = @idOpt;";
                    }
                    else if (ordre == 2)
                    {
                        commande.CommandText = "delete from produit_approuve_sous_option_combinaison_caracteristique where idapprouve_sous_option_02 = @idOpt;delete from produit_approuve_sous_option_combinaison_image where idapprouve_sous_option_02 = @idOpt;delete from produit_approuve_sous_option_combinaison where idapprouve_sous_option_02 = @idOpt;";
                    }
                    else if (ordre == 3)
                    {
                        commande.CommandText = "delete from produit_approuve_sous_option_combinaison_caracteristique where idapprouve_sous_option_03 = @idOpt;delete from produit_approuve_sous_option_combinaison_image where idapprouve_sous_option_03 = @idOpt;delete from produit_approuve_sous_option_combinaison where idapprouve_sous_option_03 = @idOpt;";
                    }
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                #endregion
            }
            #endregion

            #region combinaison
            /// <summary>
            /// Classe représentant une combinaison.
            /// </summary>
            public class Combinaison
            {
                #region Champs
                public string SousOption01Fr;
                public string SousOption01An;
                public string SousOption02Fr;
                public string SousOption02An;
                public string SousOption03Fr;
                public string SousOption03An;
                /// <summary>
                /// The three slot ids form the combination's key; 0 marks an empty slot, and most
                /// statements below match on all three.
                /// </summary>
                public int IdMarchandSousOption01 { get; set; }
                public int IdMarchandSousOption02 { get; set; }
                public int IdMarchandSousOption03 { get; set; }
                public int IdProduitMaitre { get; set; }
                public string CodeProduit { get; set; }
                /// <summary>
                /// Local product linked to the combination, when there is one.
                /// </summary>
                public int? IdProduit { get; set; }
                /// <summary>
                /// Merchant stock linked to the combination; 0 is stored as null.
                /// </summary>
                public int? IdProduitMarchandStock { get; set; }
                public decimal Cout { get; set; }
                public decimal Prix { get; set; }
                public decimal? PrixComparer { get; set; }
                public decimal? Poid { get; set; }
                public Produit.MesurePoid? UniteMesurePoid { get; set; }
                public long? ShopifyIDVariant { get; set; }
                public bool Desactiver { get; set; }
                #endregion

                public Combinaison()
                {

                }
                public Combinaison(int idSousOption01, int idSousOption02, int idSousOption03, int idProduitMaitre)
                {
                    IdMarchandSousOption01 = idSousOption01;
                    IdMarchandSousOption02 = idSousOption02;
                    IdMarchandSousOption03 = idSousOption03;
                    IdProduitMaitre = idProduitMaitre;
                }

                /// <summary>
                /// Normalises the nullable and text fields to null before storing; Cout and Prix
                /// are not nullable and stay as set.
                /// </summary>
                public void SetNullValue()
                {
                    if (String.IsNullOrWhiteSpace(CodeProduit))
                        CodeProduit = null;
                    if (IdProduitMarchandStock == 0)
                        IdProduitMarchandStock = null;
                    if (ShopifyIDVariant == 0)
                        ShopifyIDVariant = null;
                    if (PrixComparer == 0)
                        PrixComparer = null;
                    if (Poid == 0)
                        Poid = null;
                    if (ShopifyIDVariant == 0)
                        ShopifyIDVariant = null;
                    if (UniteMesurePoid != null)
                    {
                        if (UniteMesurePoid == Produit.MesurePoid.aucun)
                            UniteMesurePoid = null;
                    }
                }

                #region CRUD Approuve
                /// <summary>
                /// Positional insert; the two trailing literals fill the last columns with null and
                /// then 0.
                /// </summary>
                public void InsertApprouve(MySqlCommand commande)
                {
                    SetNullValue();
                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                    commande.Parameters.Add("@idProdMaitre", MySqlDbType.Int32).Value = IdProduitMaitre;
                    commande.Parameters.Add("@codeproduit", MySqlDbType.String).Value = CodeProduit;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@idproduitmarchand", MySqlDbType.Int32).Value = IdProduitMarchandStock;
                    commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                    commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                    commande.Parameters.Add("@prixComp", MySqlDbType.Decimal).Value = PrixComparer;
                    commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Poid;
                    commande.Parameters.Add("@umPoid", MySqlDbType.Int32).Value = UniteMesurePoid;
                    commande.CommandText = "insert into produit_approuve_sous_option_combinaison values(@idOpt01,@idOpt02,@idOpt03,@idProdMaitre,@codeproduit,@idproduit,@idproduitmarchand,@cout,@prix,@prixComp,@poid,@umPoid,null,0);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Updates linked product, code, stock, cost, price, weight and weight unit of the
                /// combination matching all three slots; the master product is not part of the
                /// match.
                /// </summary>
                public void UpdateApprouve(MySqlCommand commande)
                {
                    SetNullValue();
                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                    commande.Parameters.Add("@idProdMaitre", MySqlDbType.Int32).Value = IdProduitMaitre;
                    commande.Parameters.Add("@codeproduit", MySqlDbType.String).Value = CodeProduit;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@idproduitmarchand", MySqlDbType.Int32).Value = IdProduitMarchandStock;
                    commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                    commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                    commande.Parameters.Add("@prixComp", MySqlDbType.Decimal).Value = PrixComparer;
                    commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Poid;
                    commande.Parameters.Add("@umPoid", MySqlDbType.Int32).Value = UniteMesurePoid;

                    commande.CommandText = "update produit_approuve_sous_option_combinaison set idproduit = @idproduit,code_produit = @codeproduit,idproduit_marchand_stock = @idproduitmarchand, cout = @cout, prix = @prix, poid = @poid, um_poid = @umPoid where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Re-keys a combination from its current triple to a new one in the feature, image
                /// and combination tables, matching on the old triple in all three.
                /// </summary>
                public void UpdateCombinaisonPKApprouve(MySqlCommand commande, int idNouveauSo1, int idNouveauSo2, int idNouveauSo3)
                {
                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                    commande.Parameters.Add("@idNewOpt01", MySqlDbType.Int32).Value = idNouveauSo1;
                    commande.Parameters.Add("@idNewOpt02", MySqlDbType.Int32).Value = idNouveauSo2;
                    commande.Parameters.Add("@idNewOpt03", MySqlDbType.Int32).Value = idNouveauSo3;
                    commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set idapprouve_sous_option_01 = @idNewOpt01,idapprouve_sous_option_02 = @idNewOpt02,idapprouve_sous_option_03 = @idNewOpt03 where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;update produit_approuve_sous_option_combinaison_image set idapprouve_sous_option_01 = @idNewOpt01,idapprouve_sous_option_02 = @idNewOpt02,idapprouve_sous_option_03 = @idNewOpt03 where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;update produit_approuve_sous_option_combinaison set idapprouve_sous_option_01 = @idNewOpt01,idapprouve_sous_option_02 = @idNewOpt02,idapprouve_sous_option_03 = @idNewOpt03 where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Replaces slot ordre with idNouveauSo in the combination's features and images
                /// only; the combination row is updated by a separate call. ordre is expected to be
                /// 1 to 3.
                /// </summary>
                public void UpdateCombinaisonPKImageEtCaracteristiqueApprouve(MySqlCommand commande, int idNouveauSo, int ordre)
                {
                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                    commande.Parameters.Add("@idNewOpt", MySqlDbType.Int32).Value = idNouveauSo;
                    if (ordre == 1)
                    {
                        commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set idapprouve_sous_option_01 = @idNewOpt where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;update produit_approuve_sous_option_combinaison_image set idapprouve_sous_option_01 = @idNewOpt where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;";
                    }
                    else if (ordre == 2)
                    {
                        commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set idapprouve_sous_option_02 = @idNewOpt where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;update produit_approuve_sous_option_combinaison_image set idapprouve_sous_option_02 = @idNewOpt where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;";
                    }
                    else if (ordre == 3)
                    {
                        commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set idapprouve_sous_option_03 = @idNewOpt where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;update produit_approuve_sous_option_combinaison_image set idapprouve_sous_option_03 = @idNewOpt where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;";
                    }
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Tells whether this combination already links to image idImage.
                /// </summary>
                public bool ImageExistApprouve(MySqlCommand commande, int idImage)
                {
                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                    commande.Parameters.Add("@idImg", MySqlDbType.Int32).Value = idImage;
                    commande.CommandText = "select * from produit_approuve_sous_option_combinaison_image where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03 and idapprouve_image = @idImg;";
                    // The reader is disposed before returning, freeing the connection for the next
                    // command, since only one reader can be open on it at a time.
                    MySqlDataReader reader = commande.ExecuteReader();
                    bool hasrow = reader.HasRows;
                    reader.Dispose();
                    commande.Parameters.Clear();
                    return hasrow;
                }
                /// <summary>
                /// Tells whether this combination has any image link at all.
                /// </summary>
                public bool ImageExistApprouve(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                    commande.CommandText = "select * from produit_approuve_sous_option_combinaison_image where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;";
                    MySqlDataReader reader = commande.ExecuteReader();
                    bool hasrow = reader.HasRows;
                    reader.Dispose();
                    commande.Parameters.Clear();
                    return hasrow;
                }
                /// <summary>
                /// Adds a link from this combination to a merchant image with the given order.
                /// </summary>
                public void InsertImageApprouve(MySqlCommand commande, int idImage, int ordre)
                {
                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                    commande.Parameters.Add("@idImage", MySqlDbType.Int32).Value = idImage;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = ordre;
                    commande.CommandText = "insert into produit_approuve_sous_option_combinaison_image values(@idOpt01,@idOpt02,@idOpt03,@idImage,@ordre);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Points every image link of this combination at idImage.
                /// </summary>
                public void UpdateImageApprouve(MySqlCommand commande, int idImage)
                {
                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                    commande.Parameters.Add("@idImage", MySqlDbType.Int32).Value = idImage;
                    commande.CommandText = "update produit_approuve_sous_option_combinaison_image set idapprouve_image = @idImage where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Removes the single link between this combination and that image.
                /// </summary>
                public void DeleteImageApprouve(MySqlCommand commande, int idImage)
                {
                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                    commande.Parameters.Add("@idImage", MySqlDbType.Int32).Value = idImage;
                    commande.CommandText = "delete from produit_approuve_sous_option_combinaison_image where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03 and idapprouve_image = @idImage;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Clears the disabled flag of the combination matching the triple.
                /// </summary>
                public void ReactiverCombinaisonApprouve(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                    commande.CommandText = "update produit_approuve_sous_option_combinaison set desactiver = 0 where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Sets the disabled flag to 1 for the combination matching the triple.
                /// </summary>
                public void DesactiverCombinaisonApprouve(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                    commande.CommandText = "update produit_approuve_sous_option_combinaison set desactiver = 1 where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Removes the master product's combinations whose three slots are all 0, after
                /// deleting feature and image rows keyed (0, 0, 0).
                /// </summary>
                public static void DeleteApprouveCombinaisonAZero(MySqlCommand commande, int idproduitmaitre)
                {
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = idproduitmaitre;
                    commande.CommandText = "delete from produit_approuve_sous_option_combinaison_caracteristique where idapprouve_sous_option_01 = 0 and idapprouve_sous_option_02 = 0 and idapprouve_sous_option_03 = 0; delete from produit_approuve_sous_option_combinaison_image where idapprouve_sous_option_01 = 0 and idapprouve_sous_option_02 = 0 and idapprouve_sous_option_03 = 0;delete from produit_approuve_sous_option_combinaison where idproduit_maitre = @idproduit and idapprouve_sous_option_01 = 0 and idapprouve_sous_option_02 = 0 and idapprouve_sous_option_03 = 0;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                #endregion

                #region Image
                /// <summary>
                /// Classe représentant une image par rapport à une combinaison.
                /// </summary>
                public class Image
                {
                    #region Champs
                    /// <summary>
                    /// Link between a combination, identified by its three slot ids, and a merchant
                    /// image.
                    /// </summary>
                    public int IdMarchandSousOption01 { get; set; }
                    public int IdMarchandSousOption02 { get; set; }
                    public int IdMarchandSousOption03 { get; set; }
                    public int IdMarchandImage { get; set; }
                    public int Ordre { get; set; }
                    #endregion

                    public Image()
                    {

                    }
                }
                #endregion

                #region Caracteristique
                /// <summary>
                /// Classe représenté la caractéristique d'une combinaison.
                /// </summary>
                public class Caracteristique
                {
                    #region Champs
                    /// <summary>
                    /// Feature of a combination, keyed by the three slots plus the feature id.
                    /// </summary>
                    public int IdMarchandSousOption01 { get; set; }
                    public int IdMarchandSousOption02 { get; set; }
                    public int IdMarchandSousOption03 { get; set; }
                    public int IdCaracteristiqueFiltre { get; set; }
                    public string NomFr { get; set; }
                    public string NomAn { get; set; }
                    public int Ordre { get; set; }
                    public string CaracteristiqueFrToString { get; set; }
                    public string CaracteristiqueAnToString { get; set; }
                    #endregion

                    public Caracteristique()
                    {

                    }
                    #region CRUD Approuve
                    /// <summary>
                    /// Positional insert of the triple, feature id, names and order.
                    /// </summary>
                    public void InsertApprouve(MySqlCommand commande)
                    {
                        commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                        commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                        commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                        commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristiqueFiltre;
                        commande.Parameters.Add("@nomfr", MySqlDbType.String).Value = NomFr;
                        commande.Parameters.Add("@noman", MySqlDbType.String).Value = NomAn;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                        commande.CommandText = "insert into produit_approuve_sous_option_combinaison_caracteristique values(@idOpt01, @idOpt02, @idOpt03, @idCarac, @nomfr, @noman, @ordre);";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }
                    /// <summary>
                    /// Writes names only; the order changes through UpdateOrdreApprouve.
                    /// </summary>
                    public void UpdateApprouve(MySqlCommand commande)
                    {
                        commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                        commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                        commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                        commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristiqueFiltre;
                        commande.Parameters.Add("@nomfr", MySqlDbType.String).Value = NomFr;
                        commande.Parameters.Add("@noman", MySqlDbType.String).Value = NomAn;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                        commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set nom_fr = @nomfr,nom_an = @noman where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03 and id_caracteristique_filtre = @idCarac;";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }

                    /// <summary>
                    /// Writes the order passed in for this feature on this combination.
                    /// </summary>
                    public void UpdateOrdreApprouve(MySqlCommand commande, int ordre)
                    {
                        commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                        commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                        commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                        commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristiqueFiltre;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
                        commande.CommandText = "update produit_approuve_sous_option_combinaison_caracteristique set ordre = @ordre where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03 and id_caracteristique_filtre = @idCarac;";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }

                    /// <summary>
                    /// Deletes the feature from this combination only.
                    /// </summary>
                    public void DeleteApprouve(MySqlCommand commande)
                    {
                        commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdMarchandSousOption01;
                        commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdMarchandSousOption02;
                        commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdMarchandSousOption03;
                        commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristiqueFiltre;
                        commande.CommandText = "delete from produit_approuve_sous_option_combinaison_caracteristique where idapprouve_sous_option_01 = @idOpt01 && idapprouve_sous_option_02 = @idOpt02 && idapprouve_sous_option_03 = @idOpt03 and id_caracteristique_filtre = @idCarac;";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }
                    #endregion
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Classe représenté les images des produits.
        /// </summary>
        public class Image
        {
            #region Champs
            /// <summary>
            /// Merchant image id, assigned by the database on insert.
            /// </summary>
            public int IdMarchandImage { get; set; }
            public int IdProduitMarchand { get; set; }
            /// <summary>
            /// Bytes as stored; EnvoyerPourApprobation fills it with compressed data.
            /// </summary>
            public byte[] ByteImage { get; set; }
            public string MimeType { get; set; }
            public string AltText { get; set; }
            public int Ordre { get; set; }
            /// <summary>
            /// Local image id, used to match merchant and local images and to resolve combination
            /// image links.
            /// </summary>
            public int IdImageRensatix { get; set; }
            #endregion

            public Image()
            {

            }

            /// <summary>
            /// Blank alt text becomes null.
            /// </summary>
            public void SetNullValue()
            {
                if (String.IsNullOrWhiteSpace(AltText))
                    AltText = null;
            }

            #region CRUD Approuve
            /// <summary>
            /// Inserts with a null id so the database assigns the id that is read back into
            /// IdMarchandImage.
            /// </summary>
            public void InsertApprouve(MySqlCommand commande)
            {
                SetNullValue();
                commande.Parameters.Add("@idproduitmarchand", MySqlDbType.Int32).Value = IdProduitMarchand;
                // LongBlob leaves room for large image data.
                commande.Parameters.Add("@img", MySqlDbType.LongBlob).Value = ByteImage;
                commande.Parameters.Add("@type", MySqlDbType.String).Value = MimeType;
                commande.Parameters.Add("@alttext", MySqlDbType.String).Value = AltText;
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                commande.CommandText = "insert into produit_approuve_image values(null,@idproduitmarchand,@img,@type,@alttext,@ordre);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdMarchandImage = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Updates only the alt text of the image with this id.
            /// </summary>
            public void UpdateAltTextApprouve(MySqlCommand commande)
            {
                SetNullValue();
                commande.Parameters.Add("@idapprouveimage", MySqlDbType.Int32).Value = IdMarchandImage;
                commande.Parameters.Add("@alttext", MySqlDbType.String).Value = AltText;
                commande.CommandText = "update produit_approuve_image set alt_text = @alttext where idapprouve_image = @idapprouveimage ;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Deletes the image row; combination image links are not touched here.
            /// </summary>
            public void DeleteApprouve(MySqlCommand commande)
            {
                commande.Parameters.Add("@idapprouveimage", MySqlDbType.Int32).Value = IdMarchandImage;
                commande.CommandText = "delete from produit_approuve_image where idapprouve_image = @idapprouveimage;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }
        #endregion
    }
}
