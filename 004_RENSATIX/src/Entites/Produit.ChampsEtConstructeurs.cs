/*
 * Holds one product record: catalogue values, promotion and price-agreement values, supplier data,
 * and many "Modifie", "Precedent" and "Ancien" values kept next to the stored ones. Description
 * and the two ControleQteVendue strings pick their text from Langue.IsAnglais(). IsExisting looks
 * the product up by id. Insert first rewrites optional members so that blank text and out-of-range
 * numbers become null and null text becomes empty. It then writes one row through a Connexion and
 * stores the generated key back into id. numero, descriptionFr and descriptionAn must be non-null
 * before Insert, because they are uppercased without a null check.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Solvaria_Regroupement;

namespace RENSATIX.Entites
{
    [Serializable()]
    public partial class Produit
    {
        #region Fields 

        // Code produit Limite à 40 caractères pour être compatible avec Acomba (Max 50)
        // Il reste quelques articles qui dépasse cette limite mais doivent être supportés pour que la migration se fasse de manière fluide
        public const int MAXIMUM_CARACTERES_CODE_PRODUIT = 40;
        /// <summary>
        /// Character limits for the manufacturer and product-type text; Insert in this file does
        /// not check them against Fabricant or TypeProduit.
        /// </summary>
        public const int MAXIMUM_CARACTERES_FABRICANT = 245;
        public const int MAXIMUM_CARACTERES_TYPE_PRODUIT = 245;
        
        /// <summary>
        /// Insert does not read this field; the row's date column always receives
        /// DateTime.Now.Date.
        /// </summary>
        public DateTime DateCreation;
        /// <summary>
        /// Promotion cost and price are floats and are bound as Float parameters, unlike Prix and
        /// Cout, which are decimals.
        /// </summary>
        public float CoutPromotion;
        public float PrixPromotion;
        /// <summary>
        /// DuPromotion and AuPromotion are written as they are, so an unset value goes to the
        /// database as 0001-01-01 rather than null, unlike FinPromoCoutant.
        /// </summary>
        public DateTime DuPromotion;
        public DateTime AuPromotion;
        public bool IgnorerReserve;
        public bool InstallationDetaille;
        /// <summary>
        /// Excluded from binary serialization, so a deserialized Produit has the default
        /// ConversionMetreCarre.
        /// </summary>
        [NonSerialized]
        public TypeConversion ConversionMetreCarre;
        public string UM;
        public decimal Prix;
        public decimal Cout;
        /// <summary>
        /// The supplier fields up to TelFournisseur are not written by Insert; they only travel
        /// with the object.
        /// </summary>
        public string NumeroFournisseur;
        public string CleFournisseur;
        public string AddresseFournisseur;
        public string VilleFournisseur;
        public string PaysFournisseur;
        public string CodePostalFournisseur;
        public string TelFournisseur;
        public string CodeCategorie;

        // Le code fournisseur a été modifié
        public string NumeroFournisseurModifie;
        // Le changement de fiche nous indique un changement dans le client dans lequel on a ouvert la fiche produit
        public string ChangementALaFiche;
       

        /// <summary>
        /// Changed category code and English category description, kept apart from CodeCategorie so
        /// the original stays available for comparison.
        /// </summary>
        public string CodeCategorieModifie;
        public string CategorieDescriptionAnUpdate;

        public string GroupeCategorieAcomba;
        public int NumeroStock;

        /// <summary>
        /// Ids chosen for category, unit of measure and purchase unit, held apart from categorie,
        /// uniteMesure and IdUniteAchat, which Insert writes.
        /// </summary>
        public int IdCategorieModifie;
        public int IdUniteMesureModifie;
        public int IdUniteAchatModifie;

        /// <summary>
        /// Flags for the product's present state, held next to the Retire, Discontinue and
        /// NouveauProduit properties declared further down.
        /// </summary>
        public bool ActifActuel;
        public bool RetireActuel;
        public bool DiscontinueActuel;
        public bool FournisseurActif;
        public bool NouveauActuel;

        public string CategorieFr;

        public string CategorieAn;

        /// <summary>
        /// Selection flag for the object in memory; Insert does not store it.
        /// </summary>
        public bool Selectionner;

        // Batch Produit
        public DateTime DateEntreeVigueurSolvaria;
        public DateTime DateGenere;
        public string DescriptionSolvaria;
        /// <summary>
        /// The initializer sets produit, and each constructor sets it again, so every new instance
        /// starts as produit whichever constructor is used.
        /// </summary>
        public TypeProduitSolvaria TypeProduit = TypeProduitSolvaria.produit;
        public InventaireUpdate.TypeUpdate TypeDeMiseAJour;
        /// <summary>
        /// Batch number for the update; not written by Insert.
        /// </summary>
        public int numUpdate;
        #endregion

    #region Accesseurs
    /// <summary>
    /// Stays 0 until Insert assigns the generated key; IsExisting queries by this value.
    /// </summary>
    public int id  { get; set; }

    /// <summary>
    /// Insert calls ToUpper on this value, so it must be set before inserting.
    /// </summary>
    public string numero  { get; set; }
            
    /// <summary>
    /// Language-aware description that falls back to the other language. Only the empty string
    /// counts as missing, not null. For example, in English with descriptionAn "" and descriptionFr
    /// "PLANCHER" it returns "PLANCHER". In English with descriptionAn null it returns null,
    /// because null differs from "".
    /// </summary>
    public string Description
    {
        get
        { 
            // English first: English text, else French, else "".
            if (Langue.IsAnglais()) {
                    if (descriptionAn != "")
                        return descriptionAn; // english if present
                    else
                        if (descriptionFr != "")
                        return descriptionFr;
                    else
                        return "";
                }
            else 
                {
                // French or any other language: French text, else English, else "".
                if (descriptionFr != "")
                    return descriptionFr;
                else if (descriptionAn != "")
                    return descriptionAn;
                else
                    return "";
                }
            }
        }
        /// <summary>
        /// Both descriptions are uppercased by Insert and must be non-null, since Insert does not
        /// default them to empty.
        /// </summary>
        public string descriptionFr { get; set; }
    public string descriptionAn { get; set; }

    /// <summary>
    /// Private-label text; Insert turns null into "" and then uppercases it.
    /// </summary>
    public string marquePriveeFr { get; set; }

    public string marquePriveeAn { get; set; }

    /// <summary>
    /// Written as 0 or 1 through Convert.ToInt16.
    /// </summary>
    public bool actif { get; set; }

    /// <summary>
    /// Unit-of-measure and category ids, written as they are by Insert.
    /// </summary>
    public int uniteMesure { get; set; }

    public int categorie { get; set; }

    public double coutCatalogue { get; set; }

    public double coutMoyen { get; set; }

    public string URL { get; set; }

    /// <summary>
    /// The three price levels are floats and bound as Float parameters.
    /// </summary>
    public float Prix1  { get; set; }

    public float Prix2  { get; set; }

    public float Prix3  { get; set; }

    public string CUP  { get; set; }

    public ControleDeLaQuantite ControleQuantite  { get; set; }

    public string Style { get; set; }

    public string Couleur { get; set; }

    public int IdUniteAchat  { get; set; }

    public float Longueur { get; set; }

    public float Largeur { get; set; }

    public FacturationForfaitaire ENFacturationForfaitaire { get; set; }

    /// <summary>
    /// Insert nulls this when it is 0 or negative; a null value stays null, because a lifted &lt;=
    /// comparison with null is false.
    /// </summary>
    public decimal? SurchargeAchat { get; set; }

    /// <summary>
    /// Insert turns a value whose date part is 0001-01-01 into null.
    /// </summary>
    public DateTime? FinPromoCoutant { get; set; }

    /// <summary>
    /// CodeSolvaria, Collection, UrlHandle and the other optional text members become null in
    /// Insert when blank or whitespace only.
    /// </summary>
    public string CodeSolvaria { get; set; }

    public string Collection { get; set; }

    /// <summary>
    /// Insert nulls only an exact 0; a negative weight such as -2 is kept.
    /// </summary>
    public decimal? Poid { get; set; }

    /// <summary>
    /// The value (MesurePoid)(-1) means "no unit" and is stored as null by Insert.
    /// </summary>
    public MesurePoid? UniteMesurePoid { get; set; }

    public bool EstNonTaxable { get; set; }

    /// <summary>
    /// Insert nulls a discount only when it is exactly 0.
    /// </summary>
    public decimal? EscomptePromotion { get; set; }

    /// <summary>
    /// The agreement dates become null in Insert only when equal to midnight 0001-01-01, the
    /// default DateTime.
    /// </summary>
    public DateTime? DebutEntentePrix { get; set; }

    public DateTime? FinEntentePrix { get; set; }

    /// <summary>
    /// Agreement price and cost become null in Insert when 0 or negative.
    /// </summary>
    public decimal? PrixEntente { get; set; }

    public decimal? CoutEntente { get; set; }

    public decimal? EscompteEntente { get; set; }

    public string UrlHandle { get; set; }

    /// <summary>
    /// Insert nulls only values of -1 or less, so a thickness of 0 is stored as 0 while -1 is
    /// stored as null.
    /// </summary>
    public decimal? Epaisseur { get; set; }

    /// <summary>
    /// Nulled by Insert when 0 or negative.
    /// </summary>
    public decimal? EnMultipleDe { get; set; }

    public string EmplacementPlancher { get; set; }

    public string TypeVente { get; set; }

    /// <summary>
    /// Country id; Insert nulls it when 0 or negative, so 0 acts as "no country".
    /// </summary>
    public int? IdPays { get; set; }

    public string Fabricant { get; set; }

    public string Importateur { get; set; }

    /// <summary>
    /// PDSF, Couvrance and FacteurMultipleProcede become null in Insert when 0 or negative.
    /// </summary>
    public decimal? PDSF { get; set; }

    public string CodeHS { get; set; }

    public decimal? Couvrance { get; set; }

    public decimal? FacteurMultipleProcede { get; set; }

    public string Essence { get; set; }

    public string Grade { get; set; }

    public string Modele { get; set; }

    public string Surface { get; set; }

    public string Attache { get; set; }

    public string Etat { get; set; }

    #endregion

    #region Constructeur

    /// <summary>
    /// For a product whose key is already known. Only the listed catalogue values are set; every
    /// other member keeps its default, such as actif false and ControleQuantite at its zero value.
    /// </summary>
    public Produit( int id, string numero, string descriptionFr, string descriptionAn, string marquePriveeFr, string marquePriveeAn, int uniteMesure, int categorie, double CoutCatalogue, double coutMoyen, string URL )
        {
            this.id = id;
            this.numero = numero;
            this.descriptionFr = descriptionFr;
            this.descriptionAn = descriptionAn;
            this.marquePriveeAn = marquePriveeAn;
            this.marquePriveeFr = marquePriveeFr;
            this.uniteMesure = uniteMesure;
            this.categorie = categorie;
            // The parameter CoutCatalogue, capitalised, feeds the coutCatalogue property.
            this.coutCatalogue = CoutCatalogue;
            this.coutMoyen = coutMoyen;
            this.URL = URL;
            TypeProduit = TypeProduitSolvaria.produit;
        }

        /// <summary>
        /// For a new product: id stays 0 until Insert fills it from the generated key.
        /// </summary>
        public Produit( string numero, string descriptionFr, string descriptionAn, string marquePriveeFr, string marquePriveeAn, int uniteMesure, int categorie, double CoutCatalogue, double coutMoyen, string URL )
        {
            this.numero = numero;
            this.descriptionFr = descriptionFr;
            this.descriptionAn = descriptionAn;
            this.marquePriveeAn = marquePriveeAn;
            this.marquePriveeFr = marquePriveeFr;
            this.uniteMesure = uniteMesure;
            this.categorie = categorie;
            this.coutCatalogue = CoutCatalogue;
            this.coutMoyen = coutMoyen;
            this.URL = URL;
            TypeProduit = TypeProduitSolvaria.produit;
        }

        /// <summary>
        /// Leaves every member at its default except TypeProduit; the object is usually filled
        /// member by member afterwards.
        /// </summary>
        public Produit( )
        {
            TypeProduit = TypeProduitSolvaria.produit;
        }

        #endregion

 

        /// <summary>
        /// Not written by Insert.
        /// </summary>
        public StatutSolvaria statut { get; set; }

        public DateTime? DateRetrait { get; set; }

        public string DescriptionFrAcomba { get; set; }

        public string DescriptionAnAcomba { get; set; }

        /// <summary>
        /// Changed product number, kept apart from numero, which Insert writes.
        /// </summary>
        public string NumeroProduitModifie { get; set; }

        public bool EnPromotion { get; set; }

        /// <summary>
        /// Not part of the Insert statement.
        /// </summary>
        public decimal PrixLiquidation { get; set; }

        // DOMAIN
        public decimal PrixUpdate { get; set; }

        // DOMAIN
        public decimal CoutUpdate { get; set; }

        // DOMAIN
        public string CategorieDescriptionFrUpdate { get; set; }

        // DOMAIN
        public decimal PrixModifie { get; set; }

        // DOMAIN
        public decimal CoutModifie { get; set; }

        // DOMAIN
        public string UniteMesureCode { get; set; }

        // DOMAIN
        public string UniteAchatDescription { get; set; }

        // DOMAIN
        public string Fournisseur { get; set; }

        // DOMAIN
        public decimal ContenantTotal { get; set; }

        // DOMAIN
        public decimal NbrUnite { get; set; }

        // DOMAIN
        public bool Retire { get; set; }

        // DOMAIN
        public bool Discontinue { get; set; }

        // DOMAIN
        public bool NouveauProduit { get; set; }

        // DOMAIN
        public bool SelectionnePartiel { get; set; }

        // DOMAIN
        public bool ModifieDansFiche { get; set; }

        // DOMAIN
        public float LongueurModifie { get; set; }

        // DOMAIN
        public float LargeurModifie { get; set; }

        // DOMAIN
        public decimal NbrUniteModifie { get; set; }

        // DOMAIN
        public decimal ContenantTotalModifie { get; set; }

        // DOMAIN
        public string CategorieModifie { get; set; }

        // DOMAIN
        public string CategorieModifieAn { get; set; }

        // DOMAIN
        public string DescriptionFrModifie { get; set; }

        // DOMAIN
        public string DescriptionAnModifie { get; set; }

        // DOMAIN
        public string MarquePriveeFrModifie { get; set; }

        // DOMAIN
        public string MarquePriveeAnModifie { get; set; }

        // DOMAIN
        public string DescriptionAcombaFrModifie { get; set; }

        // DOMAIN
        public string DescriptionAcombaAnModifie { get; set; }

        // DOMAIN
        public string UniteMesureModifie { get; set; }

        // DOMAIN
        public string UniteMesureModifieAn { get; set; }

        // DOMAIN
        public string CouleurModifie { get; set; }

        // DOMAIN
        public string StyleModifie { get; set; }

        // DOMAIN
        public string FournisseurModifie { get; set; }

        // DOMAIN
        public string CodeSolvariaModifie { get; set; }

        // DOMAIN
        public string UniteAchatModifie { get; set; }

        // DOMAIN
        public string CollectionModifie { get; set; }

        // DOMAIN
        public ControleDeLaQuantite ControleQuantiteModifie { get; set; }

        // DOMAIN
        public bool SelectionEtiquette { get; set; }

        // DOMAIN
        public decimal BoiteParPalette { get; set; }

        // DOMAIN
        public decimal BoiteParPaletteModifie { get; set; }

        // DOMAIN
        public string CupModifie { get; set; }

        /* French Master Feature */

        // Vendu en ligne
        public bool VenduEnLigne { get; set; }

        // DOMAIN
        public bool VenduEnLigneModifie { get; set; }

        // DOMAIN
        public bool ProduitOuMasterEnLigne { get; set; }

        // DOMAIN
        public bool RetarderLaSynchro { get; set; }

        // DOMAIN
        public DateTime? DateEntreeEnVigueurEnLigne { get; set; }

        // DOMAIN
        public bool DejaSyncEnLigne { get; set; }

        // Produit Hors Programme
        public bool HorsProgramme { get; set; }

        // DOMAIN
        public bool HorsProgrammeModifie { get; set; }

        // Produit CONCEPT-F
        public bool ConceptF { get; set; }

        // DOMAIN
        public bool ConceptFModifie { get; set; }

        // Le Prix précédent, utiliser pour le Modal BatchSolvaria et faire la comparaison du prix. 
        public decimal PrixPrecedent { get; set; }

        // Si le coût de la dernière mise à jour a changé, on affiche une valeur différente
        public decimal CoutPrecedent { get; set; }

        // DOMAIN
        public decimal PoidsModifie { get; set; }

        // DOMAIN
        public MesurePoid? UniteMesurePoidsModifie { get; set; }

        // DOMAIN
        public decimal EpaisseurModifie { get; set; }

        // DOMAIN
        public decimal EnMultipleDeModifie { get; set; }

        // DOMAIN
        public bool NonTaxableModifie { get; set; }

        // DOMAIN, 
        // Propriété non sauvegardée, mais utilisée pour récupérer la valeur des unité du produit du Report. 
        public int ValeurUniteMesurePoids
        {
            // Gives -1 when no modified weight unit is set, otherwise the enum's number. For
            // example, null gives -1, and a unit whose underlying value is 2 gives 2.
            get
            {
                if (!UniteMesurePoidsModifie.HasValue)
                    return -1;
                else
                    return Convert.ToInt16( UniteMesurePoidsModifie.Value); 
            }
            // -1 maps back to null. Any other integer is cast to MesurePoid without a range check,
            // so a number outside the enum is kept as it is.
            set
            {
                if (value == -1)
                    UniteMesurePoidsModifie = null;
                else
                    UniteMesurePoidsModifie = (MesurePoid)value;
            }
        }

        // DOMAIN
        public decimal PDSFModifie { get; set; }

        // DOMAIN
        public string PrixHistorique { get; set; }

        // DOMAIN
        public string CoutHistorique { get; set; }

        // DOMAIN
        public string AncienCodeUm { get; set; }

        // DOMAIN
        public decimal AncienneBoiteParPalette { get; set; }

        // DOMAIN
        public string AncienneDescriptionFr { get; set; }

        // DOMAIN
        public string AncienneDescriptionAn { get; set; }

        // DOMAIN
        public string ControleQteVendueString
        { 
            // aucun gives "N/A" in both languages, seVendALaBoite gives the box text, and every
            // other value, including one not defined in the enum, falls to the "multiple" text.
            get
            { 
                if (ControleQuantite == ControleDeLaQuantite.aucun)
                    return "N/A";
                else if (ControleQuantite == ControleDeLaQuantite.seVendALaBoite)
                    return Langue.IsAnglais() ? "By the box" : "À la boîte";
                else
                    return Langue.IsAnglais() ? "In multiples of" : "En multiple de";
            }
        }
    
        // DOMAIN
        public string ControleQteVendueStringModifie
        { 
            // Same mapping for ControleQuantiteModifie, so the stored and changed choices can be
            // shown side by side in the same words.
            get
            { 
                if (ControleQuantiteModifie == ControleDeLaQuantite.aucun)
                    return "N/A";
                else if (ControleQuantiteModifie == ControleDeLaQuantite.seVendALaBoite)
                    return Langue.IsAnglais() ? "By the box" : "À la boîte";
                else
                    return Langue.IsAnglais()? "In multiples of": "En multiple de";
            }
        }

        // DOMAIN

        public int IdClient { get; set; }
        /// <summary>
        /// Returns true when the produit table has a row with this object's id. Each call opens its
        /// own Connexion and closes it before returning.
        /// </summary>
        public bool IsExisting()
        {
            using( Connexion connection = new Connexion( true ) )
            {
                var commande = connection.MySqlCommande;
                // The id is bound as a parameter, never joined into the SQL text.
                commande.Parameters.Add( "@id" , MySqlConnector.MySqlDbType.Int32 ).Value = id;
                commande.CommandText =
                "select id from produit where id = @id;";
                commande.Connection.Open( );
                MySqlConnector.MySqlDataReader rd = commande.ExecuteReader( );
                // Only row presence is read; the selected id value itself is never used.
                bool retour = rd.HasRows;
                commande.Connection.Close( );
                // Clearing the parameters leaves the command of this connection without the @id
                // binding once the lookup is done.
                commande.Parameters.Clear( );

                return retour;
            }
        }
        /// <summary>
        /// Writes this object as a new produit row and sets id to the generated key. Calling it
        /// twice on the same object inserts two rows, because nothing checks IsExisting first.
        /// </summary>
        public void Insert( )
        {

            // remise a null quand == 0
            SurchargeAchat = SurchargeAchat <= 0 ? null : SurchargeAchat;
            // A default DateTime has the date 0001-01-01, so an unset end date becomes null; a
            // real date such as 2024-03-31 is kept.
            FinPromoCoutant = FinPromoCoutant?.Date == new DateTime(1, 1, 1).Date ? null : FinPromoCoutant; // null if min date
            // Null private-label, URL, UPC, style and colour text become "", so the later ToUpper
            // calls cannot fail on them and the columns get empty text rather than NULL.
            marquePriveeAn = marquePriveeAn ?? string.Empty;
            marquePriveeFr = marquePriveeFr ?? string.Empty;
            URL = URL ?? String.Empty;
            CUP = CUP ?? string.Empty;
            Style = Style ?? string.Empty;
            Couleur = Couleur ?? string.Empty;
            // From here, text that is null, empty or whitespace only becomes null; for example "
            // " is stored as NULL.
            CodeSolvaria = string.IsNullOrWhiteSpace(CodeSolvaria) ? null : CodeSolvaria;
            Collection = string.IsNullOrWhiteSpace(Collection) ? null : Collection;
            // Only an exact 0 weight is nulled; a null stays null.
            Poid = Poid == 0 ? null : Poid;
            // (MesurePoid)(-1) is the "no unit" marker; ValeurUniteMesurePoids uses -1 for the
            // same meaning.
            UniteMesurePoid = UniteMesurePoid == (MesurePoid)(-1) ? null : UniteMesurePoid;
            EscomptePromotion = EscomptePromotion == 0 ? null : EscomptePromotion;
            // Exact comparison: only a value of midnight 0001-01-01 becomes null; 0001-01-01 with
            // a time part would be kept.
            DebutEntentePrix = DebutEntentePrix == new DateTime(1, 1, 1).Date ? null : DebutEntentePrix;
            FinEntentePrix = FinEntentePrix == new DateTime(1, 1, 1).Date ? null : FinEntentePrix;
            PrixEntente = PrixEntente <= 0 ? null : PrixEntente;
            CoutEntente = CoutEntente <= 0 ? null : CoutEntente;
            EscompteEntente = EscompteEntente == 0 ? null : EscompteEntente;
            UrlHandle = string.IsNullOrWhiteSpace(UrlHandle) ? null : UrlHandle;
            // The threshold is -1, not 0: a thickness of 0 is written as 0.
            Epaisseur = Epaisseur <= -1 ? null : Epaisseur;
            EnMultipleDe = EnMultipleDe <= 0 ? null : EnMultipleDe;
            EmplacementPlancher = string.IsNullOrWhiteSpace(EmplacementPlancher)? null : EmplacementPlancher;
            TypeVente = string.IsNullOrWhiteSpace(TypeVente) ? null : TypeVente;
            // A null IdPays stays null, because the lifted comparison is false.
            IdPays = IdPays <= 0 ? null : IdPays;
            Fabricant = string.IsNullOrWhiteSpace(Fabricant) ? null : Fabricant;
            Importateur = string.IsNullOrWhiteSpace(Importateur) ? null : Importateur;
            PDSF = PDSF <= 0 ? null : PDSF;
            CodeHS = string.IsNullOrWhiteSpace(CodeHS) ? null : CodeHS;
            Couvrance = Couvrance <= 0 ? null : Couvrance;
            FacteurMultipleProcede = FacteurMultipleProcede <= 0 ? null : FacteurMultipleProcede;
            Essence = string.IsNullOrWhiteSpace(Essence) ? null : Essence;
            Grade = string.IsNullOrWhiteSpace(Grade) ? null : Grade;
            Modele = string.IsNullOrWhiteSpace(Modele) ? null : Modele;
            Surface = string.IsNullOrWhiteSpace(Surface) ? null : Surface;
            Attache = string.IsNullOrWhiteSpace(Attache) ? null : Attache;
            Etat = string.IsNullOrWhiteSpace(Etat) ? null : Etat;

            // The using block disposes the Connexion even when ExecuteNonQuery throws, though the
            // parameters are then not cleared.
            using( Connexion connection = new Connexion( true ) )
            {
                var commande = connection.MySqlCommande;
                // ToUpper follows the current culture, so accented letters are uppercased as well.
                commande.Parameters.Add( "@numero" , MySqlConnector.MySqlDbType.String ).Value = numero.ToUpper( ); // Les numéros de produits doivent toujours être en majuscules
                // A null descriptionFr or descriptionAn throws NullReferenceException here, before
                // any row is written.
                commande.Parameters.Add( "@descriptionFr" , MySqlConnector.MySqlDbType.String ).Value = descriptionFr.ToUpper( );
                commande.Parameters.Add( "@descriptionAn" , MySqlConnector.MySqlDbType.String ).Value = descriptionAn.ToUpper( );
                commande.Parameters.Add( "@marquePriveeFr" , MySqlConnector.MySqlDbType.String ).Value = marquePriveeFr.ToUpper( );
                commande.Parameters.Add( "@marquePriveeAn" , MySqlConnector.MySqlDbType.String ).Value = marquePriveeAn.ToUpper( );
                commande.Parameters.Add( "@uniteMesure" , MySqlConnector.MySqlDbType.String ).Value = uniteMesure;
                commande.Parameters.Add( "@categorie" , MySqlConnector.MySqlDbType.String ).Value = categorie;
                commande.Parameters.Add( "@coutCatalogue" , MySqlConnector.MySqlDbType.Double ).Value = coutCatalogue;
                commande.Parameters.Add( "@coutMoyen" , MySqlConnector.MySqlDbType.Double ).Value = coutMoyen;
                commande.Parameters.Add( "@URL" , MySqlConnector.MySqlDbType.String ).Value = URL;
                // Booleans become Int16 0 or 1 for the @actif, @ignorer and @insDtl columns.
                commande.Parameters.Add( "@actif" , MySqlConnector.MySqlDbType.Int16 ).Value = Convert.ToInt16( actif );

                commande.Parameters.Add( "@px1" , MySqlConnector.MySqlDbType.Float ).Value = Prix1;
                commande.Parameters.Add( "@px2" , MySqlConnector.MySqlDbType.Float ).Value = Prix2;
                commande.Parameters.Add( "@px3" , MySqlConnector.MySqlDbType.Float ).Value = Prix3;
                commande.Parameters.Add( "@cup" , MySqlConnector.MySqlDbType.String ).Value = CUP;
                // The creation date is always the day of the insert, without a time part;
                // DateCreation is not used.
                commande.Parameters.Add( "@date" , MySqlConnector.MySqlDbType.Date ).Value = DateTime.Now.Date;
                // The enum is sent as its integer value.
                commande.Parameters.Add( "@boite" , MySqlConnector.MySqlDbType.Int16 ).Value = (int)ControleQuantite;
                commande.Parameters.Add( "@style" , MySqlConnector.MySqlDbType.String ).Value = Style;
                commande.Parameters.Add( "@couleur" , MySqlConnector.MySqlDbType.String ).Value = Couleur;
                commande.Parameters.Add( "@uAchat" , MySqlConnector.MySqlDbType.Int32 ).Value = IdUniteAchat;
                commande.Parameters.Add( "@longueur" , MySqlConnector.MySqlDbType.Float ).Value = Longueur;
                commande.Parameters.Add( "@largeur" , MySqlConnector.MySqlDbType.Float ).Value = Largeur;
                commande.Parameters.Add( "@coutProm" , MySqlConnector.MySqlDbType.Float ).Value = CoutPromotion;
                commande.Parameters.Add( "@prixProm" , MySqlConnector.MySqlDbType.Float ).Value = PrixPromotion;
                // Unset promotion dates are not nulled and reach the database as 0001-01-01.
                commande.Parameters.Add( "@duProm" , MySqlConnector.MySqlDbType.Date ).Value = DuPromotion;
                commande.Parameters.Add( "@auProm" , MySqlConnector.MySqlDbType.Date ).Value = AuPromotion;
                commande.Parameters.Add( "@ignorer" , MySqlConnector.MySqlDbType.Int16 ).Value = Convert.ToInt16( IgnorerReserve );
                commande.Parameters.Add( "@forfaitaire" , MySqlConnector.MySqlDbType.Int16 ).Value = ENFacturationForfaitaire;
                commande.Parameters.Add( "@insDtl" , MySqlConnector.MySqlDbType.Int16 ).Value = Convert.ToInt16( InstallationDetaille );
                // Members nulled at the top of Insert reach these parameters as null.
                commande.Parameters.Add( "@surchargeAchat" , MySqlConnector.MySqlDbType.Decimal ).Value = SurchargeAchat;
                commande.Parameters.Add( "@finPromoCoutant" , MySqlConnector.MySqlDbType.Date ).Value = FinPromoCoutant;
                commande.Parameters.Add( "@codeSolvaria" , MySqlConnector.MySqlDbType.String ).Value = CodeSolvaria;
                commande.Parameters.Add( "@collection" , MySqlConnector.MySqlDbType.String ).Value = Collection;
                commande.Parameters.Add( "@poid" , MySqlConnector.MySqlDbType.Decimal ).Value = Poid;
                commande.Parameters.Add( "@umPoid" , MySqlConnector.MySqlDbType.Int16 ).Value = UniteMesurePoid;
                commande.Parameters.Add( "@escomptePromotion", MySqlConnector.MySqlDbType.Decimal ).Value = EscomptePromotion;
                commande.Parameters.Add( "@sans_taxe", MySqlConnector.MySqlDbType.Decimal ).Value = EstNonTaxable;
                commande.Parameters.Add( "@debut_entente", MySqlConnector.MySqlDbType.Date ).Value = DebutEntentePrix;
                commande.Parameters.Add( "@fin_entente", MySqlConnector.MySqlDbType.Date ).Value = FinEntentePrix;
                commande.Parameters.Add( "@prix_entente", MySqlConnector.MySqlDbType.Decimal ).Value = PrixEntente;
                commande.Parameters.Add( "@cout_entente", MySqlConnector.MySqlDbType.Decimal ).Value = CoutEntente;
                commande.Parameters.Add( "@escompte_entente", MySqlConnector.MySqlDbType.Decimal ).Value = EscompteEntente;
                commande.Parameters.Add( "@urlHandle", MySqlConnector.MySqlDbType.String ).Value = UrlHandle;
                commande.Parameters.Add( "@epaisseur", MySqlConnector.MySqlDbType.Decimal ).Value = Epaisseur;
                commande.Parameters.Add( "@multipleDe", MySqlConnector.MySqlDbType.Decimal ).Value = EnMultipleDe;
                commande.Parameters.Add( "@emplPlancher", MySqlConnector.MySqlDbType.String ).Value = EmplacementPlancher;
                commande.Parameters.Add( "@typeVente", MySqlConnector.MySqlDbType.String ).Value = TypeVente;
                // Null when IdPays was 0 or negative.
                commande.Parameters.Add( "@idPays", MySqlConnector.MySqlDbType.Int32 ).Value = IdPays;
                commande.Parameters.Add( "@fabricant", MySqlConnector.MySqlDbType.String ).Value = Fabricant;
                commande.Parameters.Add( "@importateur", MySqlConnector.MySqlDbType.String ).Value = Importateur;
                commande.Parameters.Add( "@pdsf", DbType.Decimal ).Value = PDSF;
                commande.Parameters.Add( "@codehs", MySqlConnector.MySqlDbType.String ).Value = CodeHS;
                commande.Parameters.Add( "@couvrance", DbType.Decimal ).Value = Couvrance;
                commande.Parameters.Add( "@facteurmultiple", DbType.Decimal ).Value = FacteurMultipleProcede;
                commande.Parameters.Add( "@essence", MySqlConnector.MySqlDbType.String ).Value = Essence;
                commande.Parameters.Add( "@grade", MySqlConnector.MySqlDbType.String ).Value = Grade;
                commande.Parameters.Add( "@modele", MySqlConnector.MySqlDbType.String ).Value = Modele;
                commande.Parameters.Add( "@surface", MySqlConnector.MySqlDbType.String ).Value = Surface;
                commande.Parameters.Add( "@attache", MySqlConnector.MySqlDbType.String ).Value = Attache;
                commande.Parameters.Add( "@etat", MySqlConnector.MySqlDbType.String ).Value = Etat;
                //changement majeur le 4 juillet 2012, surliste venait d'être décommisionné de omni. Plus de relation, la colonne dans produit doit être initialisé a false
                commande.CommandText =
                    "INSERT INTO produit VALUES("
                     + "null,@numero,@descriptionFr,@descriptionAn"
                     + ",@marquePriveeFr,@marquePriveeAn,@uniteMesure"
                     + ",@categorie, @coutCatalogue,@coutMoyen,"
                     + " @URL, @actif, @px1, @px2, @px3, @cup, @date, @boite, @style, @couleur, @uAchat, @longueur, @largeur, @coutProm, @prixProm, @duProm, @auProm,"
                     + " @ignorer, @forfaitaire, @insDtl, @surchargeAchat, @finPromoCoutant, @codeSolvaria, @collection, @poid, @umPoid,0,"
                     + "@escomptePromotion,@sans_taxe,@debut_entente,"
                     + "@fin_entente,@prix_entente,@cout_entente,@escompte_entente,@urlHandle,@epaisseur,@multipleDe, @emplPlancher, @typeVente, @idPays, @fabricant, @importateur, @pdsf, @codehs,"
                     + "@couvrance,@facteurmultiple,@essence,@grade,"
                     + "@modele,@surface,@attache,@etat);";

                // The INSERT lists no column names, so its value order must match the produit
                // table's column order exactly. The leading null lets the database generate the
                // key that is read back below.
                commande.Connection.Open( );
                // One row is inserted; its generated key is available from LastInsertedId
                // afterwards.
                commande.ExecuteNonQuery( );
                commande.Connection.Close( );
                // Clearing the parameters leaves the command empty after the insert.
                commande.Parameters.Clear( );
                // LastInsertedId is a long; Convert.ToInt32 throws OverflowException if the key
                // exceeds int.MaxValue. After this line IsExisting on the same object finds the
                // new row.
                id = Convert.ToInt32( commande.LastInsertedId );
            }
        }
    }
}
