/*
 * Maps product categories, and four kinds of rows that hang off a category, onto MySQL tables
 * through parameterized commands. The four kinds are profit margins per supplier and maker,
 * sub-categories, per-supplier control of the quantity sold, and default manufacturing processes.
 * Most write methods get a command from a new Connexion, fill parameters from the object's current
 * members, open the connection, run one statement string, then close it and clear the parameters;
 * ProcedeFabricationDefaut instead runs on a command the caller supplies with its connection
 * already open. Several insert and update paths first turn zero or negative ids and amounts and
 * blank texts into null, and the inserts with a generated id read it back into the object. Enums
 * are stored as their numbers, static helpers turn them into French or English labels, and
 * ToInterface copies the category into the Interfaces model by matching member names.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using WELMEVEX;
using Interfaces.Entites;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Carries one categories row: the property values are what Insert and Update write, and the
    /// nested classes handle the side tables that point back to a category by its id.
    /// </summary>
    public class Categories
    {
        /// <summary>
        /// The numbers are explicit and out of declaration order (Paysagiste = 1 is listed fourth)
        /// because Insert and Update store (int)ModeDeReservation, so changing a number would
        /// change what existing rows mean. TypeCategorieToString labels only genereStock,
        /// reserveQteDisponible and nonApplicable.
        /// </summary>
        public enum ModeReservation { genereStock = 0, reserveQteDisponible = 2, nonApplicable = 3, Paysagiste = 1, manuel = 4, facture = 5, inter = 6 }
        /// <summary>
        /// Stored through (int)RetourEnInv, so these explicit values are the codes kept in the
        /// retour column.
        /// </summary>
        public enum Retour { retournableEtAucuneGenerationStock = 0, genereStock = 1, nonRetournable = 2, nonApplicable = 3 }
        /// <summary>
        /// No explicit numbers here: each member's value is its position (escompte = 0 up to
        /// nonGestionInventaire = 5), and that position is what Insert and Update store, so
        /// inserting or reordering members shifts the meaning of stored rows.
        /// </summary>
        public enum AucuneIncidenceInv { escompte, installation, transport, serviceCommandee, nonApplicable, nonGestionInventaire }
        /// <summary>
        /// Stored through Convert.ToInt16(TypeDeLot), so the values are positions: lotteinture = 0,
        /// lotproduction = 1, numeroserie = 2. TypeLotToString and TypeLotToStringShort give the
        /// labels.
        /// </summary>
        public enum TypeLot { lotteinture, lotproduction, numeroserie }
        /// <summary>
        /// Values are implicit positions, from description = 0 to pdsf = 26, and
        /// ChampMAJRegroupementToString gives a label for each of the 27 members.
        /// </summary>
        public enum ChampMAJRegroupement { description, marqueprivee, categorie, unitemesure, fournisseur, cup, couleur, collection, style, controleqtevendue, emballage, largeur, longueur, nbreuniteemballage, qtecontenanttotal, boiteparpalettes, discontinueretrait, changementcodeproduit, prixdetail, prixfournisseurnet, promotion, poids, umpoids, epaisseur, nontaxable, enmultiplede, pdsf }
        /// <summary>
        /// Written to the ajuster_morceau column as (int)CalculQuantite; a new object holds na (0),
        /// the default of this enum.
        /// </summary>
        public enum CalculDeLaQuantite { na=0, ajusterAuMorceau=1, piedCarreAPiedLineaire=2, vergeCarreAPiedLineaire=3, inverse=4 }
        /// <summary>
        /// Written to the visibilite column through Convert.ToInt16; a new object holds
        /// Regroupement (0) until set.
        /// </summary>
        public enum Visibilite { Regroupement = 0, SiegeSocial = 1 }

        /// <summary>
        /// Set by the constructors, then replaced by Insert with the id generated by the database.
        /// Update, UpdateNumero, EstUtilise, Delete, SeVendEnLigne and UpdateDrataRaActif all find
        /// the row by this value.
        /// </summary>
        public int IdCategorie { get; set; }

        /// <summary>
        /// Only the constructors set it; UpdateNumero changes the stored code but cannot change
        /// this value.
        /// </summary>
        public string Code { get; } // On ne doit pas pouvoir changer le numéro de catégorie
        public ModeReservation ModeDeReservation { get; set; }
        public AucuneIncidenceInv AucuneIncidenceEnInv { get; set; }
        public Retour RetourEnInv { get; set; }
        public bool InclureDansRapportVente { get; set; }
        public bool AffNbreBoiteLivraison { get; set; }
        public CalculDeLaQuantite CalculQuantite { get; set; }
        public decimal ProfitMinimum { get; set; }
        public decimal CalculProfit { get; set; }
        public string CategorieAcomba { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionAn { get; set; }
        public bool EnLigne { get; set; }
        /// <summary>
        /// Null means no delay. Insert and Update turn any value of 0 or less into null before
        /// writing, so 0 becomes null and 3 is kept.
        /// </summary>
        public int? EIdDelaiLivraisonAvecQteEnMain { get; set; }
        public bool EAutoriserBackorder { get; set; }
        public bool EAfficherQuantite { get; set; }
        /// <summary>
        /// These eight SEO texts are written as null when empty or whitespace. Insert and Update
        /// reset the property itself to null, so the object shows the change after the call.
        /// </summary>
        public string ESEOTitleFrancais { get; set; }
        public string ESEOTitleAnglais { get; set; }
        public string ESEODescriptionFrancais { get; set; }
        public string ESEODescriptionAnglais { get; set; }
        public string ESEOTitleFrancaisProduit { get; set; }
        public string ESEOTitleAnglaisProduit { get; set; }
        public string ESEODescriptionFrancaisProduit { get; set; }
        public string ESEODescriptionAnglaisProduit { get; set; }
        /// <summary>
        /// Written as given, including 0; unlike the delivery delays, it is not turned into null.
        /// </summary>
        public int IdCompteGLVente { get; set; }
        public int IdCompteGLAchat { get; set; }
        public bool EShowOnHomePage { get; set; }
        /// <summary>
        /// Same rule as EIdDelaiLivraisonAvecQteEnMain: Insert and Update write 0 or less as null
        /// and reset the property.
        /// </summary>
        public int? EIdDelaiLivraisonSansQteEnMain { get; set; }
        public bool EAfficherSpecificationsProduit { get; set; }
        /// <summary>
        /// These are public fields, not properties. Insert and Update do not write them, and
        /// ToInterface copies them only where the interface type has a public field of the same
        /// name.
        /// </summary>
        public string CategorieAcombaX;
        public string CompteGLVente;
        public string CompteGLAchat;

        /// <summary>
        /// Pads Code on the left to five characters so that codes line up in a list: Code "42"
        /// gives "   42 - " followed by the description in the current language. A code longer than
        /// five characters is kept whole, and a null Code throws.
        /// </summary>
        public string ComboBoxDisplay { get { return $"{Code.PadLeft(5, ' ')} - {(Langue.IsAnglais() ? DescriptionAn : DescriptionFr)}"; } }
        /// <summary>
        /// Picks DescriptionAn or DescriptionFr from Langue.IsAnglais() at each read. It has no
        /// setter and is not among the values Insert or Update write.
        /// </summary>
        public string Description { get { return Langue.IsAnglais() ? DescriptionAn : DescriptionFr; } }
        public Visibilite VisibiliteCategorie { get; set; }
        public bool RapportDrataRaActif { get; set; }
        public bool SynchroniserMiseAJourRegroupement { get; set; }
        public bool CategoriePourStoreToile { get; set; }
        public TypeLot TypeDeLot { get; set; }
        public bool ENePasInclureQteEnCommande { get; set; }
        public bool ENePasUnpublished { get; set; }
        public string ShopifyTemplate { get; set; }
        /// <summary>
        /// Written as the object holds it, except that Insert and Update turn a blank text into
        /// null and reset the property.
        /// </summary>
        public string ChampExclureMAJRegroupement { get; set; }
        /// <summary>
        /// A public field that no write method stores; ToInterface still copies it where the
        /// interface type has a field with the same name.
        /// </summary>
        public bool Selectionner;

        /// <summary>
        /// Minimal form: only the id and code are set. Every other member keeps its default (enums
        /// at 0, flags false, texts and nullable ids null) until assigned.
        /// </summary>
        public Categories(int id, string code) { IdCategorie = id; Code = code; }
        /// <summary>
        /// Fills the members used for display plus the GL account texts. The numeric
        /// IdCompteGLVente and IdCompteGLAchat stay 0, and every enum stays at its 0 value.
        /// </summary>
        public Categories(int idCat, string code, string descripFr, string descripAn, string glVente, string glAchat, bool enLigne)
        {
            IdCategorie = idCat; Code = code;
            DescriptionFr = descripFr; DescriptionAn = descripAn;
            CompteGLVente = glVente; CompteGLAchat = glAchat;
            EnLigne = enLigne;
        }
        /// <summary>
        /// Insert and Update do not write this property; ToInterface copies it when the interface
        /// type has a property of the same name.
        /// </summary>
        public string DescriptionMobile { get; set; }

        /// <summary>
        /// One row of categories_marge_profit, found by category id, supplier id and maker text
        /// taken together. The three optional amounts are written as null when missing or not
        /// positive.
        /// </summary>
        public class MargeProfit
        {
            /// <summary>
            /// Get-only, so the key given to the constructor cannot move afterwards; Update,
            /// UpdateEtUpdateDerniereModif and Delete match on it together with Fabricant.
            /// </summary>
            public int IdCategorie { get; }
            public int IdFournisseur { get; }
            /// <summary>
            /// Only the second constructor sets it, and no write method stores it.
            /// </summary>
            public string Fournisseur;
            /// <summary>
            /// Part of the row match in Update, UpdateEtUpdateDerniereModif and Delete, so changing
            /// it before those calls targets a different row; it does not rename the current one.
            /// </summary>
            public string Fabricant { get; set; }
            public decimal? MajCout { get; set; }
            public decimal? EscPrix { get; set; }
            public decimal? EscAdditionnel { get; set; }
            /// <summary>
            /// This value is never written: Insert and UpdateEtUpdateDerniereModif store curdate(),
            /// and Update leaves the column as it was.
            /// </summary>
            public DateTime? DerniereModification { get; set; }
            /// <summary>
            /// Same as the next constructor, but without the supplier name, which stays null.
            /// </summary>
            public MargeProfit(int idCat, int idFourn, string fabricant, decimal? majCout, decimal? escPrix, decimal? escAdd, DateTime? derniereModification) 
            { 
                IdCategorie = idCat; IdFournisseur = idFourn; Fabricant = fabricant; MajCout = majCout; EscPrix = escPrix; EscAdditionnel = escAdd; DerniereModification = derniereModification;
            }
            public MargeProfit(int idCat, int idFourn, string fabricant, decimal? majCout, decimal? escPrix, decimal? escAdd, DateTime? derniereModif, string fourn)
            {
                IdCategorie = idCat; IdFournisseur = idFourn; Fabricant = fabricant; MajCout = majCout; EscPrix = escPrix; EscAdditionnel = escAdd; Fournisseur = fourn; DerniereModification = derniereModif;
            }
            /// <summary>
            /// Writes a new margin row dated today. The amounts and the maker are normalised first,
            /// and the object's properties keep the normalised values after the call.
            /// </summary>
            public void Insert()
            {
                // A comparison with null is false for nullable decimals, so null stays null. Zero
                // or a negative value becomes null: -2 gives null, and 12.5 is kept.
                if (MajCout <= 0) MajCout = null;
                if (EscPrix <= 0) EscPrix = null;
                if (EscAdditionnel <= 0) EscAdditionnel = null;
                // Only Insert turns a null maker into an empty string. Because the property is
                // reset too, a later Update or Delete on this same object matches the stored ''.
                if (Fabricant == null) Fabricant = string.Empty;
                // The Connexion is disposed at the end of the using block even when
                // ExecuteNonQuery throws; in that case the Close and Parameters.Clear lines below
                // are skipped and the exception propagates.
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    command.Parameters.Add("@fabricant", DbType.String).Value = Fabricant;
                    command.Parameters.Add("@majCout", MySqlDbType.Decimal).Value = MajCout;
                    command.Parameters.Add("@escPrix", MySqlDbType.Decimal).Value = EscPrix;
                    command.Parameters.Add("@escAdd", MySqlDbType.Decimal).Value = EscAdditionnel;
                    // A positional insert with no column list: the seven values must follow the
                    // table's column order, and the last one is the modification date, taken from
                    // curdate().
                    command.CommandText = "insert into categories_marge_profit values(@idCat, @idFourn, @fabricant, @majCout, @escPrix, @escAdd, curdate());";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Rewrites the three amounts of the row matched by category, supplier and maker, and
            /// leaves derniere_modification as it was.
            /// </summary>
            public void Update()
            {
                // Same normalisation as Insert, except that Fabricant is not defaulted here, so it
                // must already hold the stored maker text for the row to match.
                if (MajCout <= 0) MajCout = null;
                if (EscPrix <= 0) EscPrix = null;
                if (EscAdditionnel <= 0) EscAdditionnel = null;
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    command.Parameters.Add("@fabricant", DbType.String).Value = Fabricant;
                    command.Parameters.Add("@majCout", MySqlDbType.Decimal).Value = MajCout;
                    command.Parameters.Add("@escPrix", MySqlDbType.Decimal).Value = EscPrix;
                    command.Parameters.Add("@escAdd", MySqlDbType.Decimal).Value = EscAdditionnel;
                    command.CommandText = "update categories_marge_profit set maj_cout = @majCout, esc_prix = @escPrix, esc_additionnel = @escAdd where idcategorie = @idCat and idfournisseur = @idFourn and fabricant = @fabricant;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            public void UpdateEtUpdateDerniereModif()
            {
                if (MajCout <= 0) MajCout = null;
                if (EscPrix <= 0) EscPrix = null;
                if (EscAdditionnel <= 0) EscAdditionnel = null;
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    command.Parameters.Add("@fabricant", DbType.String).Value = Fabricant;
                    command.Parameters.Add("@majCout", MySqlDbType.Decimal).Value = MajCout;
                    command.Parameters.Add("@escPrix", MySqlDbType.Decimal).Value = EscPrix;
                    command.Parameters.Add("@escAdd", MySqlDbType.Decimal).Value = EscAdditionnel;
                    // The only difference from Update: this statement also sets
                    // derniere_modification to curdate().
                    command.CommandText = "update categories_marge_profit set maj_cout = @majCout, esc_prix = @escPrix, esc_additionnel = @escAdd, derniere_modification = curdate() where idcategorie = @idCat and idfournisseur = @idFourn and fabricant = @fabricant;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Removes the single row matched by all three key values; the amounts on the object
            /// play no part.
            /// </summary>
            public void Delete()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    command.Parameters.Add("@fabricant", DbType.String).Value = Fabricant;
                    command.CommandText = "delete from categories_marge_profit where idcategorie = @idCat and idfournisseur = @idFourn and fabricant = @fabricant;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
        }
        /// <summary>
        /// One row of categories_sous_categories. Its id comes from the database on Insert and is
        /// the only key Update and Delete use, while IdCategories links the row to its parent
        /// category.
        /// </summary>
        public class SousCategorie
        {
            public int IdSousCategories { get; set; }
            public int IdCategories { get; set; }
            public string DescriptionFr { get; set; }
            public string DescriptionAn { get; set; }
            public int? IdDelaiLivraisonAvecQte { get; set; }
            public bool AutoriserBackorder { get; set; }
            public bool AfficherQuantite { get; set; }
            public bool AfficherPageAccueil { get; set; }
            public string SEOTitleFr { get; set; }
            public string SEOTitleAn { get; set; }
            public string SEODescriptionFr { get; set; }
            public string SEODescriptionAn { get; set; }
            public string SEOTitleFrProduit { get; set; }
            public string SEOTitleAnProduit { get; set; }
            public string SEODescriptionFrProduit { get; set; }
            public string SEODescriptionAnProduit { get; set; }
            public int? IdDelaiLivraisonSansQte { get; set; }

            /// <summary>
            /// With no arguments, IdSousCategories stays 0 until Insert reads back the generated
            /// id.
            /// </summary>
            public SousCategorie()
            { }
            public void Insert()
            {
                // Zero or less means no delay and is written as null; a null value stays null.
                if (IdDelaiLivraisonAvecQte <= 0) IdDelaiLivraisonAvecQte = null;
                if (IdDelaiLivraisonSansQte <= 0) IdDelaiLivraisonSansQte = null;

                // Blank SEO texts are stored as null, and the property is reset as well, so a
                // value of "  " on the object is null after the call.
                if (string.IsNullOrWhiteSpace(SEOTitleFr)) SEOTitleFr = null;
                if (string.IsNullOrWhiteSpace(SEOTitleAn)) SEOTitleAn = null;
                if (string.IsNullOrWhiteSpace(SEODescriptionFr)) SEODescriptionFr = null;
                if (string.IsNullOrWhiteSpace(SEODescriptionAn)) SEODescriptionAn = null;
                if (string.IsNullOrWhiteSpace(SEOTitleFrProduit)) SEOTitleFrProduit = null;
                if (string.IsNullOrWhiteSpace(SEOTitleAnProduit)) SEOTitleAnProduit = null;
                if (string.IsNullOrWhiteSpace(SEODescriptionFrProduit)) SEODescriptionFrProduit = null;
                if (string.IsNullOrWhiteSpace(SEODescriptionAnProduit)) SEODescriptionAnProduit = null;

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategories;
                    command.Parameters.Add("@descripfr", MySqlDbType.VarChar).Value = DescriptionFr;
                    command.Parameters.Add("@descripAn", MySqlDbType.VarChar).Value = DescriptionAn;
                    command.Parameters.Add("@idDelaiLivAvecQte", MySqlDbType.Int32).Value = IdDelaiLivraisonAvecQte;
                    command.Parameters.Add("@autoriserBO", MySqlDbType.Int16).Value = Convert.ToInt16(AutoriserBackorder);
                    command.Parameters.Add("@affQte", MySqlDbType.Int16).Value = Convert.ToInt16(AfficherQuantite);
                    command.Parameters.Add("@affPageAcc", MySqlDbType.Int16).Value = Convert.ToInt16(AfficherPageAccueil);
                    command.Parameters.Add("@seoTitleFr", MySqlDbType.VarChar).Value = SEOTitleFr;
                    command.Parameters.Add("@seoTitleAn", MySqlDbType.VarChar).Value = SEOTitleAn;
                    command.Parameters.Add("@seoDescripFr", MySqlDbType.VarChar).Value = SEODescriptionFr;
                    command.Parameters.Add("@seoDescripAn", MySqlDbType.VarChar).Value = SEODescriptionAn;
                    command.Parameters.Add("@seoTitleFrProd", MySqlDbType.VarChar).Value = SEOTitleFrProduit;
                    command.Parameters.Add("@seoTitleAnProd", MySqlDbType.VarChar).Value = SEOTitleAnProduit;
                    command.Parameters.Add("@seoDescripFrProd", MySqlDbType.VarChar).Value = SEODescriptionFrProduit;
                    command.Parameters.Add("@seoDescripAnProd", MySqlDbType.VarChar).Value = SEODescriptionAnProduit;
                    command.Parameters.Add("@idDelaiLivSansQte", MySqlDbType.Int32).Value = IdDelaiLivraisonSansQte;
                    // The leading null leaves idsous_categories to the database, and the values
                    // after it must follow the table's column order.
                    command.CommandText = "insert into categories_sous_categories values(null,@idCat,@descripFr,@descripAn,@idDelaiLivAvecQte," +
                        "@autoriserBO,@affQte,@affPageAcc,@seoTitleFr,@seoTitleAn,@seoDescripFr,@seoDescripAn,@seoTitleFrProd,@seoTitleAnProd,@seoDescripFrProd," +
                        "@seoDescripAnProd,@idDelaiLivSansQte);";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                    // Stores the id generated by this insert on the object. Update and Delete
                    // depend on it, so calling them before Insert addresses id 0.
                    IdSousCategories = Convert.ToInt32(command.LastInsertedId);
                }
            }
            /// <summary>
            /// Rewrites every column except the parent category, for the row with IdSousCategories.
            /// idcategories is not in the SET list, so this method does not move a sub-category to
            /// another parent.
            /// </summary>
            public void Update()
            {
                if (IdDelaiLivraisonAvecQte <= 0) IdDelaiLivraisonAvecQte = null;
                if (IdDelaiLivraisonSansQte <= 0) IdDelaiLivraisonSansQte = null;

                if (string.IsNullOrWhiteSpace(SEOTitleFr)) SEOTitleFr = null;
                if (string.IsNullOrWhiteSpace(SEOTitleAn)) SEOTitleAn = null;
                if (string.IsNullOrWhiteSpace(SEODescriptionFr)) SEODescriptionFr = null;
                if (string.IsNullOrWhiteSpace(SEODescriptionAn)) SEODescriptionAn = null;
                if (string.IsNullOrWhiteSpace(SEOTitleFrProduit)) SEOTitleFrProduit = null;
                if (string.IsNullOrWhiteSpace(SEOTitleAnProduit)) SEOTitleAnProduit = null;
                if (string.IsNullOrWhiteSpace(SEODescriptionFrProduit)) SEODescriptionFrProduit = null;
                if (string.IsNullOrWhiteSpace(SEODescriptionAnProduit)) SEODescriptionAnProduit = null;

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = IdSousCategories;
                    command.Parameters.Add("@descripfr", MySqlDbType.VarChar).Value = DescriptionFr;
                    command.Parameters.Add("@descripAn", MySqlDbType.VarChar).Value = DescriptionAn;
                    command.Parameters.Add("@idDelaiLivAvecQte", MySqlDbType.Int32).Value = IdDelaiLivraisonAvecQte;
                    command.Parameters.Add("@autoriserBO", MySqlDbType.Int16).Value = Convert.ToInt16(AutoriserBackorder);
                    command.Parameters.Add("@affQte", MySqlDbType.Int16).Value = Convert.ToInt16(AfficherQuantite);
                    command.Parameters.Add("@affPageAcc", MySqlDbType.Int16).Value = Convert.ToInt16(AfficherPageAccueil);
                    command.Parameters.Add("@seoTitleFr", MySqlDbType.VarChar).Value = SEOTitleFr;
                    command.Parameters.Add("@seoTitleAn", MySqlDbType.VarChar).Value = SEOTitleAn;
                    command.Parameters.Add("@seoDescripFr", MySqlDbType.VarChar).Value = SEODescriptionFr;
                    command.Parameters.Add("@seoDescripAn", MySqlDbType.VarChar).Value = SEODescriptionAn;
                    command.Parameters.Add("@seoTitleFrProd", MySqlDbType.VarChar).Value = SEOTitleFrProduit;
                    command.Parameters.Add("@seoTitleAnProd", MySqlDbType.VarChar).Value = SEOTitleAnProduit;
                    command.Parameters.Add("@seoDescripFrProd", MySqlDbType.VarChar).Value = SEODescriptionFrProduit;
                    command.Parameters.Add("@seoDescripAnProd", MySqlDbType.VarChar).Value = SEODescriptionAnProduit;
                    command.Parameters.Add("@idDelaiLivSansQte", MySqlDbType.Int32).Value = IdDelaiLivraisonSansQte;
                    command.CommandText = "update categories_sous_categories set descriptionfr = @descripFr, descriptionan = @descripAn, " +
                        "iddelai_livraison_avec_qte_enmain = @idDelaiLivAvecQte, autoriser_backorder = @autoriserBO, afficher_quantite = @affQte, " +
                        "aff_page_accueil = @affPageAcc, seo_title_fr = @seoTitleFr, seo_title_an = @seoTitleAn, seo_description_fr = @seoDescripFr, " +
                        "seo_description_an = @seoDescripAn, seo_title_fr_produit = @seoTitleFrProd, seo_title_an_produit = @seoTitleAnProd, " +
                        "seo_description_fr_produit = @seoDescripFrProd, seo_description_an_produit = @seoDescripAnProd, " +
                        "iddelai_livraison_sans_qte_enmain = @idDelaiLivSansQte where idsous_categories = @id;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            public void Delete()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = IdSousCategories;
                    command.Parameters.Add("@entite", MySqlDbType.Int16).Value = 2; // 2 = Sous-Catégories
                    // Three statements run in this order: the sub-category's images go first,
                    // products that point to it are unlinked (their reference set to null, not
                    // deleted), and the sub-category row goes last.
                    command.CommandText = "delete from image where identite = @id and entite = @entite; " +
                        "update produit_en_ligne set idsous_categorie = null where idsous_categorie = @id; " +
                        "delete from categories_sous_categories where idsous_categories = @id;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// One row of categories_controle_quantite_vendue, holding a category's sold-quantity
        /// control for one supplier; the pair of ids is the key.
        /// </summary>
        public class ControleQteVendueFournisseur
        {
            public int IdCategorie { get; set; }
            public int IdFournisseur { get; set; }
            /// <summary>
            /// Filled by callers for display only; no write method stores it.
            /// </summary>
            public string NomFournisseur;
            /// <summary>
            /// Stored by its number; the enum is declared on Produit.
            /// </summary>
            public Produit.ControleDeLaQuantite ControleQteVendue { get; set; }
            /// <summary>
            /// NomFournisseur is left null.
            /// </summary>
            public ControleQteVendueFournisseur(int idcat, int idfourn, Produit.ControleDeLaQuantite controle)
            {
                IdCategorie = idcat;
                IdFournisseur = idfourn;
                ControleQteVendue = controle;
            }
            public void Insert()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    // The enum is written as its number through Convert.ToInt16.
                    command.Parameters.Add("@controle", MySqlDbType.Int16).Value = Convert.ToInt16(ControleQteVendue);
                    // A positional insert of the three values in the table's column order.
                    command.CommandText = "insert into categories_controle_quantite_vendue values(@idCat, @idFourn, @controle);";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Changes only the control value of the row that matches both ids, so setting
            /// IdCategorie or IdFournisseur before the call selects a different row.
            /// </summary>
            public void Update()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    command.Parameters.Add("@controle", MySqlDbType.Int16).Value = Convert.ToInt16(ControleQteVendue);
                    command.CommandText = "update categories_controle_quantite_vendue set controle_qte_vendue = @controle where idcategories = @idCat and idfournisseur = @idFourn;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Deletes by the pair of ids alone; ControleQteVendue plays no part.
            /// </summary>
            public void Delete()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    command.CommandText = "delete from categories_controle_quantite_vendue where idcategories = @idCat and idfournisseur = @idFourn;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
        }
        /// <summary>
        /// Links a category to a default manufacturing process in categories_procedes_defaut.
        /// Unlike the other classes, it works on a command from the caller and never opens or
        /// closes a connection.
        /// </summary>
        public class ProcedeFabricationDefaut
        {
            public int IdCategorie { get; set; }
            public int IdProcede { get; set; }
            /// <summary>
            /// DescriptionProcede and CodeProcede are display data that callers fill in; Insert and
            /// Delete use only the two ids.
            /// </summary>
            public string DescriptionProcede;
            public string CodeProcede;
            public ProcedeFabricationDefaut(int idcategorie, int idprocede) { IdCategorie = idcategorie; IdProcede = idprocede; }
            /// <summary>
            /// The caller's command must already have an open connection. This lets several links
            /// be written on one connection, with one call per link.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idcategorie", MySqlDbType.Int32).Value = IdCategorie;
                commande.Parameters.Add("@idprocede", MySqlDbType.Int32).Value = IdProcede;
                commande.CommandText = "insert into categories_procedes_defaut values(@idcategorie, @idprocede);";
                commande.ExecuteNonQuery();
                // Clearing leaves the shared command ready for the next call, which adds the same
                // parameter names again. If ExecuteNonQuery throws, this line is skipped and the
                // parameters stay on the caller's command.
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Removes the one link that matches both ids, on the caller's open command and with
            /// the same parameter clean-up as Insert.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idcategorie", MySqlDbType.Int32).Value = IdCategorie;
                commande.Parameters.Add("@idprocede", MySqlDbType.Int32).Value = IdProcede;
                commande.CommandText = "delete from categories_procedes_defaut where idcategories = @idcategorie and idprocede = @idprocede;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Normalises the object, writes a new categories row and stores the generated id in
        /// IdCategorie. Update repeats the same normalisation.
        /// </summary>
        public void Insert()
        {
            // Les delais de livraison
            if (EIdDelaiLivraisonAvecQteEnMain <= 0) EIdDelaiLivraisonAvecQteEnMain = null;
            if (EIdDelaiLivraisonSansQteEnMain <= 0) EIdDelaiLivraisonSansQteEnMain = null;

            // Les champs pour le Search Engine Optimisation (si c'est vide, on les entre null)
            if (string.IsNullOrWhiteSpace(ESEOTitleFrancais)) ESEOTitleFrancais = null;
            if (string.IsNullOrWhiteSpace(ESEOTitleAnglais)) ESEOTitleAnglais = null;
            if (string.IsNullOrWhiteSpace(ESEODescriptionFrancais)) ESEODescriptionFrancais = null;
            if (string.IsNullOrWhiteSpace(ESEODescriptionAnglais)) ESEODescriptionAnglais = null;
            if (string.IsNullOrWhiteSpace(ESEOTitleFrancaisProduit)) ESEOTitleFrancaisProduit = null;
            if (string.IsNullOrWhiteSpace(ESEOTitleAnglaisProduit)) ESEOTitleAnglaisProduit = null;
            if (string.IsNullOrWhiteSpace(ESEODescriptionFrancaisProduit)) ESEODescriptionFrancaisProduit = null;
            if (string.IsNullOrWhiteSpace(ESEODescriptionAnglaisProduit)) ESEODescriptionAnglaisProduit = null;
            if (string.IsNullOrWhiteSpace(ShopifyTemplate)) ShopifyTemplate = null;
            if (string.IsNullOrWhiteSpace(ChampExclureMAJRegroupement)) ChampExclureMAJRegroupement = null;

            // A new category always starts with the DrataRa report turned off, whatever the
            // property held. It can only be turned on afterwards through Update or
            // UpdateDrataRaActif.
            RapportDrataRaActif = false;

            // One parameter per column: the enums go in as numbers and most flags as 0 or 1
            // through Convert.ToInt16.
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@code", MySqlDbType.VarChar).Value = Code;
                command.Parameters.Add("@mode", MySqlDbType.Int16).Value = (int)ModeDeReservation;
                command.Parameters.Add("@incidence", MySqlDbType.Int16).Value = (int)AucuneIncidenceEnInv;
                command.Parameters.Add("@retour", MySqlDbType.Int16).Value = (int)RetourEnInv;
                command.Parameters.Add("@rVente", MySqlDbType.Int16).Value = Convert.ToInt16(InclureDansRapportVente);
                command.Parameters.Add("@nbreBoite", MySqlDbType.Int16).Value = Convert.ToInt16(AffNbreBoiteLivraison);
                command.Parameters.Add("@morceau", MySqlDbType.Int16).Value = (int)CalculQuantite;
                command.Parameters.Add("@min", MySqlDbType.Decimal).Value = ProfitMinimum;
                command.Parameters.Add("@profit", MySqlDbType.Decimal).Value = CalculProfit;
                command.Parameters.Add("@acomba", MySqlDbType.VarChar).Value = CategorieAcomba;
                command.Parameters.Add("@descripFr", MySqlDbType.VarChar).Value = DescriptionFr;
                command.Parameters.Add("@descripAn", MySqlDbType.VarChar).Value = DescriptionAn;
                command.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = Convert.ToInt16(EnLigne);
                command.Parameters.Add("@eDeliveryDateID", MySqlDbType.Int32).Value = EIdDelaiLivraisonAvecQteEnMain;
                command.Parameters.Add("@eAutoriserBO", MySqlDbType.Int16).Value = Convert.ToInt16(EAutoriserBackorder);
                command.Parameters.Add("@eAffQuantite", MySqlDbType.Int16).Value = Convert.ToInt16(EAfficherQuantite);
                command.Parameters.Add("@eSEOTitleFr", MySqlDbType.VarChar).Value = ESEOTitleFrancais;
                command.Parameters.Add("@eSEOTitleAn", MySqlDbType.VarChar).Value = ESEOTitleAnglais;
                command.Parameters.Add("@eSEODescriptionFr", MySqlDbType.VarChar).Value = ESEODescriptionFrancais;
                command.Parameters.Add("@eSEODescriptionAn", MySqlDbType.VarChar).Value = ESEODescriptionAnglais;
                command.Parameters.Add("@eSEOTitleFrProd", MySqlDbType.VarChar).Value = ESEOTitleFrancaisProduit;
                command.Parameters.Add("@eSEOTitleAnProd", MySqlDbType.VarChar).Value = ESEOTitleAnglaisProduit;
                command.Parameters.Add("@eSEODescriptionFrProd", MySqlDbType.VarChar).Value = ESEODescriptionFrancaisProduit;
                command.Parameters.Add("@eSEODescriptionAnProd", MySqlDbType.VarChar).Value = ESEODescriptionAnglaisProduit;
                command.Parameters.Add("@idGLVente", MySqlDbType.Int32).Value = IdCompteGLVente;
                command.Parameters.Add("@idGLAchat", MySqlDbType.Int32).Value = IdCompteGLAchat;
                command.Parameters.Add("@affAccueil", MySqlDbType.Int16).Value = Convert.ToInt16(EShowOnHomePage);
                command.Parameters.Add("@visibilite", MySqlDbType.Int16).Value = Convert.ToInt16(VisibiliteCategorie);
                command.Parameters.Add("@idDelaiLivSansQte", MySqlDbType.Int32).Value = EIdDelaiLivraisonSansQteEnMain;
                command.Parameters.Add("@AffSpecProd", MySqlDbType.Int16).Value = Convert.ToInt16(EAfficherSpecificationsProduit);
                command.Parameters.Add("@rapportBenjMoore", MySqlDbType.Int16).Value = Convert.ToInt16(RapportDrataRaActif);
                command.Parameters.Add("@synchroniser_maj_regroupement", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroniserMiseAJourRegroupement);
                command.Parameters.Add("@store_toile", MySqlDbType.Int16).Value = Convert.ToInt16(CategoriePourStoreToile);
                command.Parameters.Add("@typelot", MySqlDbType.Int16).Value = Convert.ToInt16(TypeDeLot);
                command.Parameters.Add("@eNePasInclQteEnComm", MySqlDbType.Int16).Value = Convert.ToBoolean(ENePasInclureQteEnCommande);
                command.Parameters.Add("@eNePasUnpublished", MySqlDbType.Int16).Value = Convert.ToBoolean(ENePasUnpublished);
                command.Parameters.Add("@template", MySqlDbType.VarChar).Value = ShopifyTemplate;
                command.Parameters.Add("@champ_exclus", MySqlDbType.VarChar).Value = ChampExclureMAJRegroupement;
                // A positional insert of 41 values. The first null leaves idcategories to the
                // database, and the nulls in positions 33 and 40 leave those two columns empty, so
                // any change to the table's columns must be mirrored here in the same order.
                command.CommandText = "insert into categories values(null, @code, @mode, @incidence, @retour, @rVente, @nbreBoite, @morceau, @min, @profit, @acomba, @descripFr, " +
                    "@descripAn, @enLigne, @eDeliveryDateID, @eAutoriserBO, @eAffQuantite, @eSEOTitleFr, @eSEOTitleAn, @eSEODescriptionFr, @eSEODescriptionAn, " +
                    "@eSEOTitleFrProd, @eSEOTitleAnProd, @eSEODescriptionFrProd, @eSEODescriptionAnProd, @idGLVente, @idGLAchat, @affAccueil,@visibilite," +
                    "@idDelaiLivSansQte,@AffSpecProd,@rapportBenjMoore,null,@synchroniser_maj_regroupement,@store_toile,@typelot,@eNePasInclQteEnComm,@eNePasUnpublished,@template,null,@champ_exclus);";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
                // The generated id replaces whatever IdCategorie held, so later calls to Update,
                // Delete and the other id-based methods address the new row.
                IdCategorie = Convert.ToInt32(command.LastInsertedId);
            }
        }
        /// <summary>
        /// Writes every column except code, and except the two columns that Insert leaves null, for
        /// the row with IdCategorie. Unlike Insert, it writes RapportDrataRaActif as it stands.
        /// </summary>
        public void Update()
        {
            // Les delais de livraison
            if (EIdDelaiLivraisonAvecQteEnMain <= 0) EIdDelaiLivraisonAvecQteEnMain = null;
            if (EIdDelaiLivraisonSansQteEnMain <= 0) EIdDelaiLivraisonSansQteEnMain = null;

            // Les champs pour le Search Engine Optimisation (si c'est vide, on les entre null)
            if (string.IsNullOrWhiteSpace(ESEOTitleFrancais)) ESEOTitleFrancais = null;
            if (string.IsNullOrWhiteSpace(ESEOTitleAnglais)) ESEOTitleAnglais = null;
            if (string.IsNullOrWhiteSpace(ESEODescriptionFrancais)) ESEODescriptionFrancais = null;
            if (string.IsNullOrWhiteSpace(ESEODescriptionAnglais)) ESEODescriptionAnglais = null;
            if (string.IsNullOrWhiteSpace(ESEOTitleFrancaisProduit)) ESEOTitleFrancaisProduit = null;
            if (string.IsNullOrWhiteSpace(ESEOTitleAnglaisProduit)) ESEOTitleAnglaisProduit = null;
            if (string.IsNullOrWhiteSpace(ESEODescriptionFrancaisProduit)) ESEODescriptionFrancaisProduit = null;
            if (string.IsNullOrWhiteSpace(ESEODescriptionAnglaisProduit)) ESEODescriptionAnglaisProduit = null;
            if (string.IsNullOrWhiteSpace(ShopifyTemplate)) ShopifyTemplate = null;
            if (string.IsNullOrWhiteSpace(ChampExclureMAJRegroupement)) ChampExclureMAJRegroupement = null;

            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                command.Parameters.Add("@code", MySqlDbType.VarChar).Value = Code;
                command.Parameters.Add("@mode", MySqlDbType.Int16).Value = (int)ModeDeReservation;
                command.Parameters.Add("@incidence", MySqlDbType.Int16).Value = (int)AucuneIncidenceEnInv;
                command.Parameters.Add("@retour", MySqlDbType.Int16).Value = (int)RetourEnInv;
                command.Parameters.Add("@rVente", MySqlDbType.Int16).Value = Convert.ToInt16(InclureDansRapportVente);
                command.Parameters.Add("@nbreBoite", MySqlDbType.Int16).Value = Convert.ToInt16(AffNbreBoiteLivraison);
                command.Parameters.Add("@morceau", MySqlDbType.Int16).Value = (int)CalculQuantite;
                command.Parameters.Add("@min", MySqlDbType.Decimal).Value = ProfitMinimum;
                command.Parameters.Add("@profit", MySqlDbType.Decimal).Value = CalculProfit;
                command.Parameters.Add("@acomba", MySqlDbType.VarChar).Value = CategorieAcomba;
                command.Parameters.Add("@descripFr", MySqlDbType.VarChar).Value = DescriptionFr;
                command.Parameters.Add("@descripAn", MySqlDbType.VarChar).Value = DescriptionAn;
                command.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = Convert.ToInt16(EnLigne);
                command.Parameters.Add("@eDeliveryDateID", MySqlDbType.Int32).Value = EIdDelaiLivraisonAvecQteEnMain;
                command.Parameters.Add("@eAutoriserBO", MySqlDbType.Int16).Value = Convert.ToInt16(EAutoriserBackorder);
                command.Parameters.Add("@eAffQuantite", MySqlDbType.Int16).Value = Convert.ToInt16(EAfficherQuantite);
                command.Parameters.Add("@eSEOTitleFr", MySqlDbType.VarChar).Value = ESEOTitleFrancais;
                command.Parameters.Add("@eSEOTitleAn", MySqlDbType.VarChar).Value = ESEOTitleAnglais;
                command.Parameters.Add("@eSEODescriptionFr", MySqlDbType.VarChar).Value = ESEODescriptionFrancais;
                command.Parameters.Add("@eSEODescriptionAn", MySqlDbType.VarChar).Value = ESEODescriptionAnglais;
                command.Parameters.Add("@eSEOTitleFrProd", MySqlDbType.VarChar).Value = ESEOTitleFrancaisProduit;
                command.Parameters.Add("@eSEOTitleAnProd", MySqlDbType.VarChar).Value = ESEOTitleAnglaisProduit;
                command.Parameters.Add("@eSEODescriptionFrProd", MySqlDbType.VarChar).Value = ESEODescriptionFrancaisProduit;
                command.Parameters.Add("@eSEODescriptionAnProd", MySqlDbType.VarChar).Value = ESEODescriptionAnglaisProduit;
                command.Parameters.Add("@idGLVente", MySqlDbType.Int32).Value = IdCompteGLVente;
                command.Parameters.Add("@idGLAchat", MySqlDbType.Int32).Value = IdCompteGLAchat;
                command.Parameters.Add("@affAccueil", MySqlDbType.Int16).Value = Convert.ToInt16(EShowOnHomePage);
                command.Parameters.Add("@visibilite", MySqlDbType.Int16).Value = Convert.ToInt16(VisibiliteCategorie);
                command.Parameters.Add("@idDelaiLivSansQte", MySqlDbType.Int32).Value = EIdDelaiLivraisonSansQteEnMain;
                command.Parameters.Add("@AffSpecProd", MySqlDbType.Int16).Value = Convert.ToInt16(EAfficherSpecificationsProduit);
                command.Parameters.Add("@rapportBenjMoore", MySqlDbType.Int16).Value = Convert.ToInt16(RapportDrataRaActif);
                command.Parameters.Add("@synchroniser_maj_regroupement", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroniserMiseAJourRegroupement);
                command.Parameters.Add("@store_toile", MySqlDbType.Int16).Value = Convert.ToInt16(CategoriePourStoreToile);
                command.Parameters.Add("@typelot", MySqlDbType.Int16).Value = Convert.ToInt16(TypeDeLot);
                command.Parameters.Add("@eNePasInclQteEnComm", MySqlDbType.Int16).Value = Convert.ToBoolean(ENePasInclureQteEnCommande);
                command.Parameters.Add("@eNePasUnpublished", MySqlDbType.Int16).Value = Convert.ToBoolean(ENePasUnpublished);
                command.Parameters.Add("@template", MySqlDbType.VarChar).Value = ShopifyTemplate;
                command.Parameters.Add("@champ_exclus", MySqlDbType.VarChar).Value = ChampExclureMAJRegroupement;
                // code is not in the SET list, so the category number changes only through
                // UpdateNumero.
                command.CommandText = "update categories set mode_reservation = @mode, aucune_incidence = @incidence, retour = @retour, inclure_rapport_vente = @rVente, " +
                    "aff_nbre_boite_livraison = @nbreBoite, ajuster_morceau = @morceau, profit_minimum = @min, calcul_profit = @profit, categorie_acomba = @acomba, descriptionfr = @descripFr, " +
                    "descriptionan = @descripAn, en_ligne = @enLigne, e_iddelai_livraison_avec_qte_enmain = @eDeliveryDateID, e_autoriser_backorder = @eAutoriserBO, e_afficher_quantite = @eAffQuantite, " +
                    "e_seo_title_fr = @eSEOTitleFr, e_seo_title_an = @eSEOTitleAn, e_seo_description_fr = @eSEODescriptionFr, e_seo_description_an = @eSEODescriptionAn, e_seo_title_fr_produit = @eSEOTitleFrProd, " +
                    "e_seo_title_an_produit = @eSEOTitleAnProd, e_seo_description_fr_produit = @eSEODescriptionFrProd, e_seo_description_an_produit = @eSEODescriptionAnProd, idcompte_gl_vente = @idGLVente, " +
                    "idcompte_gl_achat = @idGLAchat, e_show_on_home_page = @affAccueil,visibilite = @visibilite, e_iddelai_livraison_sans_qte_enmain = @idDelaiLivSansQte, e_afficher_specifications_produit = @AffSpecProd," +
                    "rapport_dratara_actif = @rapportBenjMoore,synchroniser_maj_regroupement = @synchroniser_maj_regroupement, categorie_pour_store_toile = @store_toile, e_ne_pas_inclure_qte_encommande = @eNePasInclQteEnComm, " +
                    "e_ne_pas_unpublished = @eNePasUnpublished, type_de_lot = @typelot, template_shopify = @template,champ_exclure_maj_regroupement = @champ_exclus where idcategories = @idCat;";

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }
        /// <summary>
        /// Changes the stored code of this row only. Code on this object is read-only and keeps its
        /// old value, so ComboBoxDisplay still shows the old code.
        /// </summary>
        public void UpdateNumero(string num)
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                command.Parameters.Add("@num", MySqlDbType.VarChar).Value = num;
                command.CommandText = "update categories set code = @num where idcategories = @idCat;";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }
        /// <summary>
        /// Answers whether at least one product row uses this category; because of limit 1, the
        /// query returns at most one row.
        /// </summary>
        public bool EstUtilise()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                command.CommandText = "select id from produit where categorieproduit = @idCat limit 1;";
                command.Connection.Open();
                MySqlDataReader reader = command.ExecuteReader();
                // HasRows is read before the connection closes; the returned id itself is never
                // read.
                bool ques = reader.HasRows;
                command.Connection.Close();
                command.Parameters.Clear();
                return ques;
            }
        }
        /// <summary>
        /// Removes the category and the rows in other tables that refer to it by id, in a single
        /// multi-statement command: the dependent tables come first and categories comes last.
        /// Product rows are not touched, and they are what EstUtilise checks.
        /// </summary>
        public void Delete()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@id", MySqlDbType.Int32).Value = IdCategorie;
                command.Parameters.Add("@entite", MySqlDbType.Int16).Value = 1; // 1 = Catégories
                // Images are filtered by entite 1, so sub-category images stored under entite 2
                // with the same number are left alone.
                command.CommandText = "delete from entente_fournisseur_detail where idcategorie = @id; " +
                    "delete from eval_cat_sommaire where idcategorie = @id; " +
                    "delete from eval_detaille where idcategorie = @id; " +
                    "delete from exception_commission where idcategorie = @id; " +
                    "delete from image where identite = @id and entite = @entite; " +
                    "delete from import_produit where idcategorie = @id; " +
                    "delete from rabaisclient where categorie = @id; " +
                    "delete from categories_marge_profit where idcategorie = @id; " +
                    "delete from categories_sous_categories where idcategories = @id; " +
                    "delete from categories where idcategories = @id;";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }
        /// <summary>
        /// Sets en_ligne to 1 in the database only. The EnLigne property is not changed, so a later
        /// Update with EnLigne false writes the column back to 0.
        /// </summary>
        public void SeVendEnLigne()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@id", MySqlDbType.Int32).Value = IdCategorie;
                command.CommandText = "update categories set en_ligne = 1 where idcategories = @id;";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }
        /// <summary>
        /// Writes only the DrataRa flag. This is the path to turn it on, because Insert
        /// always writes it off.
        /// </summary>
        public void UpdateDrataRaActif()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@idCat", MySqlDbType.Int32).Value = IdCategorie;
                command.Parameters.Add("@rapportBenjMoore", MySqlDbType.Int16).Value = Convert.ToInt16(RapportDrataRaActif);
                command.CommandText = "update categories set rapport_dratara_actif = @rapportBenjMoore where idcategories = @idCat;";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Labels a category type in the current language. The reservation mode decides, and the
        /// incidence only matters for nonApplicable: (genereStock, any incidence) gives the
        /// stock-number text, and (nonApplicable, transport) gives "Transport fee" or "Frais de
        /// transport".
        /// </summary>
        public static string TypeCategorieToString(ModeReservation mode, AucuneIncidenceInv incidence)
        {
            switch (mode)
            {
                case ModeReservation.genereStock: return (Langue.IsAnglais()) ? "Generates a stock number" : "Génère un numéro de stock";
                case ModeReservation.reserveQteDisponible: return (Langue.IsAnglais()) ? "Reserves the available quantity in the inventory" : "Réserve la quantité disponible dans l'inventaire";
                case ModeReservation.nonApplicable:
                    switch (incidence)
                    {
                        case AucuneIncidenceInv.escompte: return (Langue.IsAnglais()) ? "Discount" : "Escompte";
                        case AucuneIncidenceInv.installation: return (Langue.IsAnglais()) ? "Installation" : "Installation";
                        case AucuneIncidenceInv.transport: return (Langue.IsAnglais()) ? "Transport fee" : "Frais de transport";
                        case AucuneIncidenceInv.serviceCommandee: return (Langue.IsAnglais()) ? "Service that must be ordered" : "Service qui doit être commandé";
                        case AucuneIncidenceInv.nonGestionInventaire: return (Langue.IsAnglais()) ? "Is a product that can be ordered and shipped (non-inventory management)" : "Est un produit qui peut être commandé et expédié (non gestion de l'inventaire)";
                        case AucuneIncidenceInv.nonApplicable: return (Langue.IsAnglais()) ? "Text only" : "Texte seulement";
                        default: return string.Empty;
                    }
                // Paysagiste, manuel, facture and inter have no label here and give an empty
                // string.
                default: return string.Empty;
            }
        }
        /// <summary>
        /// Takes the language as an argument rather than asking Langue, so the label does not
        /// depend on the current language setting.
        /// </summary>
        public static string TypeLotToString(TypeLot type, bool isAnglais)
        {
            switch (type)
            {
                case TypeLot.lotteinture: return ((isAnglais) ? "Dye lot" : "Lot de teinture");
                case TypeLot.lotproduction: return ((isAnglais) ? "Production lot" : "Lot de production");
                case TypeLot.numeroserie: return ((isAnglais) ? "Serial number" : "Numéro de série");
                default: return string.Empty;
            }
        }
        /// <summary>
        /// Same as TypeLotToString except for the serial-number label, which is shortened.
        /// </summary>
        public static string TypeLotToStringShort(TypeLot type, bool isAnglais)
        {
            switch (type)
            {
                case TypeLot.lotteinture: return ((isAnglais) ? "Dye lot" : "Lot de teinture");
                case TypeLot.lotproduction: return ((isAnglais) ? "Production lot" : "Lot de production");
                case TypeLot.numeroserie: return ((isAnglais) ? "Serial No. " : "No. de série");
                default: return string.Empty;
            }
        }
        /// <summary>
        /// With isAnglais null, the current language from Langue is used; otherwise the given flag
        /// decides. Description, Collection, Style and Promotion have the same label in both
        /// languages.
        /// </summary>
        public static string ChampMAJRegroupementToString(ChampMAJRegroupement type, bool? isAnglais = null)
        {
            // After this line isAnglais always holds a value, so the .Value reads below cannot
            // throw.
            if (isAnglais == null) isAnglais = Langue.IsAnglais();
            switch (type)
            {
                case ChampMAJRegroupement.description: return ((isAnglais.Value) ? "Description" : "Description");
                case ChampMAJRegroupement.marqueprivee: return ((isAnglais.Value) ? "Private Brand" : "Marque privée");
                case ChampMAJRegroupement.categorie: return ((isAnglais.Value) ? "Category" : "Catégorie");
                case ChampMAJRegroupement.unitemesure: return ((isAnglais.Value) ? "Unit of measure" : "Unité de mesure");
                case ChampMAJRegroupement.fournisseur: return ((isAnglais.Value) ? "Supplier" : "Fournisseur");
                case ChampMAJRegroupement.cup: return ((isAnglais.Value) ? "UPC / Bar code" : "CUP / Code barre");
                case ChampMAJRegroupement.couleur: return ((isAnglais.Value) ? "Color" : "Couleur");
                case ChampMAJRegroupement.collection: return ((isAnglais.Value) ? "Collection" : "Collection");
                case ChampMAJRegroupement.style: return ((isAnglais.Value) ? "Style" : "Style");
                case ChampMAJRegroupement.controleqtevendue: return ((isAnglais.Value) ? "Control of the quantity sold" : "Contrôle de la quantité vendue");
                case ChampMAJRegroupement.emballage: return ((isAnglais.Value) ? "Packaging" : "Emballage");
                case ChampMAJRegroupement.largeur: return ((isAnglais.Value) ? "Width" : "Largeur");
                case ChampMAJRegroupement.longueur: return ((isAnglais.Value) ? "Length" : "Longueur");
                case ChampMAJRegroupement.nbreuniteemballage: return ((isAnglais.Value) ? "Number of units / packaging" : "Nbre d'unité / emballage");
                case ChampMAJRegroupement.qtecontenanttotal: return ((isAnglais.Value) ? "Total qty / packaging" : "Qté totale / emballage");
                case ChampMAJRegroupement.boiteparpalettes: return ((isAnglais.Value) ? "Number of box / pallet" : "Nbre de boîte / palette");
                case ChampMAJRegroupement.discontinueretrait: return ((isAnglais.Value) ? "Discontinued / product withdrawal" : "Discontinué / retrait des produits");
                case ChampMAJRegroupement.changementcodeproduit: return ((isAnglais.Value) ? "Product code change" : "Changement code produit");
                case ChampMAJRegroupement.prixdetail: return ((isAnglais.Value) ? "Retail price" : "Prix de détail");
                case ChampMAJRegroupement.prixfournisseurnet: return ((isAnglais.Value) ? "Net supplier price" : "Prix fournisseur net");
                case ChampMAJRegroupement.promotion: return ((isAnglais.Value) ? "Promotion" : "Promotion");
                case ChampMAJRegroupement.poids: return ((isAnglais.Value) ? "Weight" : "Poids");
                case ChampMAJRegroupement.umpoids: return ((isAnglais.Value) ? "Unit of measure (weight)" : "Unité de mesure (poids)");
                case ChampMAJRegroupement.epaisseur: return ((isAnglais.Value) ? "Thickness" : "Épaisseur");
                case ChampMAJRegroupement.nontaxable: return ((isAnglais.Value) ? "Tax free" : "Non taxable");
                case ChampMAJRegroupement.enmultiplede: return ((isAnglais.Value) ? "Qty (multiple of)" : "Qté (En multiple de)");
                case ChampMAJRegroupement.pdsf: return ((isAnglais.Value) ? "MSRP" : "PDSF");
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Builds an Interfaces.Entites.Categorie from this object by reflection. Members of the
        /// destination with no same-name counterpart on this class keep what its constructor set.
        /// </summary>
        public Interfaces.Entites.Categorie ToInterface()
        {
            Interfaces.Entites.Categorie cat = new Interfaces.Entites.Categorie(IdCategorie, Code);
            // On copie toutes les propriétés de même nom
            foreach (var propertyDest in cat.GetType().GetProperties())
            {
                // Only public instance properties are matched, by exact name. For example,
                // ModeDeReservation.facture (5) becomes the destination enum member whose value is
                // 5. A non-enum property whose type differs, or a destination property with no
                // setter, makes SetValue throw.
                var propertySource = this.GetType().GetProperty(propertyDest.Name);
                // The enums (reservation mode, inventory incidence, return...) are declared in each model: their value is carried by number.
                if (propertySource != null) propertyDest.SetValue(cat, propertyDest.PropertyType.IsEnum ? Enum.ToObject(propertyDest.PropertyType, Convert.ToInt64(propertySource.GetValue(this))) : propertySource.GetValue(this));
            }
            // On copie tous les champs de même nom
            foreach (var fieldDest in cat.GetType().GetFields())
            {
                // Public fields such as CompteGLVente and Selectionner are matched by name the
                // same way, but their values are set without conversion, so the field types must
                // match.
                var fieldSource = this.GetType().GetField(fieldDest.Name);
                if (fieldSource != null) fieldDest.SetValue(cat, fieldSource.GetValue(this));
            }
            return cat;
        }
    }
}
