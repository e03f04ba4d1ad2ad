/*
 * Maps product-related records to MySQL tables. Each entity class builds a parameterized command,
 * runs one insert, update, select or delete keyed on its id properties, and clears the parameters
 * afterwards. Most methods create their own Connexion in a using block and open and close its
 * command's connection around a single statement. The Caracteristique overloads that take a
 * MySqlCommand instead run on the caller's command, whose connection must already be open, so
 * several statements can share one connection. The SolvariaExtranet members here hold no database
 * code and act as plain records, with one derived margin.
 */
using MySqlConnector;
using System;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        public partial class Option
        {
            public partial class Combinaison
            {
                public partial class Caracteristique
                {
                    /// <summary>
                    /// Removes the rows whose three sub-option ids and characteristic id all equal
                    /// this object's values. A row must match all four to be deleted, so a row that
                    /// shares only some of them is kept. Nothing happens when no row matches.
                    /// </summary>
                    public void Delete()
                    {
                        using (Connexion c = new Connexion(true))
                        {
                            var commande = c.MySqlCommande;
                            commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                            commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                            commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                            commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                            commande.CommandText = "delete from produit_sous_option_combinaison_caracteristique where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 and idcaracteristique = @idCarac;";
                            // The connection is opened for this one statement and closed right
                            // after it, so each call pays its own open and close.
                            commande.Connection.Open();
                            commande.ExecuteNonQuery();
                            commande.Connection.Close();
                            // Clearing the parameters keeps these names from being carried into
                            // the command's next use.
                            commande.Parameters.Clear();
                        }
                    }
                }
                /// <summary>
                /// Plain data holder that ties an IdImage to one combination of three sub-option
                /// ids, with Ordre as an int ordering value. It has no database methods in this
                /// file.
                /// </summary>
                public class Image
                {
                    public int IdSousOption01 { get; set; }
                    public int IdSousOption02 { get; set; }
                    public int IdSousOption03 { get; set; }
                    public int IdImage { get; set; }
                    public int Ordre { get; set; }

                    public Image() { }
                }
            }
        }

        /// <summary>
        /// Holds NomFr, NomAn and Ordre for one characteristic of a product, keyed by IdProduit and
        /// IdCaracteristique. Each write comes in two forms: one that opens its own Connexion, and
        /// one that runs on a MySqlCommand supplied by the caller.
        /// </summary>
        public class Caracteristique
        {
            /// <summary>
            /// Both ids are get-only and set only in the constructor, so the key that Update,
            /// UpdateOrdre and Delete match on cannot change after creation.
            /// </summary>
            public int IdProduit { get; }
            public int IdCaracteristique { get; }
            public string NomFr { get; set; }
            public string NomAn { get; set; }
            public int Ordre { get; set; }

            /// <summary>
            /// Only the key is taken here. NomFr and NomAn start as null and Ordre as 0 until they
            /// are set, and Insert writes whatever values they hold at the time of the call.
            /// </summary>
            public Caracteristique(int idProduit, int idCaracteristique)
            {
                this.IdProduit = idProduit;
                this.IdCaracteristique = idCaracteristique;
            }

            public string CaracteristiqueFrToString { get; set; }
            public string CaracteristiqueAnToString { get; set; }

            /// <summary>
            /// The insert lists no columns, so its five values fill produit_caracteristique in the
            /// table's column order. That order must be product id, characteristic id, nom_fr,
            /// nom_an, ordre. If the table has a different number of columns, the statement fails;
            /// if the order differs, the values land in the wrong columns.
            /// </summary>
            public void Insert()
            {
                using (Connexion c = new Connexion(true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                    commande.Parameters.Add("@nomFr", MySqlDbType.String).Value = NomFr;
                    commande.Parameters.Add("@nomAn", MySqlDbType.String).Value = NomAn;
                    // Ordre is an int but is sent as an Int16 parameter, the same type UpdateOrdre
                    // uses for the ordre column.
                    commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                    commande.CommandText = "insert into produit_caracteristique values(@idProd,@idCarac,@nomFr,@nomAn,@ordre);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Runs the same insert as the parameterless Insert, but on a command the caller owns.
            /// It neither opens nor closes the connection, so the caller must open it first and can
            /// run several of these calls on one open connection.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                commande.Parameters.Add("@nomFr", MySqlDbType.String).Value = NomFr;
                commande.Parameters.Add("@nomAn", MySqlDbType.String).Value = NomAn;
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                commande.CommandText = "insert into produit_caracteristique values(@idProd,@idCarac,@nomFr,@nomAn,@ordre);";
                commande.ExecuteNonQuery();
                // Clearing the parameters lets the caller pass the same command to the next
                // Insert, Update or UpdateOrdre call. Otherwise this call's parameters would stay
                // on the command next to those of the following call.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Rewrites only nom_fr and nom_an for the row that matches both ids. Ordre is not
            /// sent, so the stored order stays as it is. If no row matches, nothing changes and no
            /// error is raised here.
            /// </summary>
            public void Update()
            {
                using (Connexion c = new Connexion(true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                    commande.Parameters.Add("@nomFr", MySqlDbType.String).Value = NomFr;
                    commande.Parameters.Add("@nomAn", MySqlDbType.String).Value = NomAn;
                    commande.CommandText = "update produit_caracteristique set nom_fr = @nomFr, nom_an = @nomAn where idproduit = @idProd and idcaracteristique = @idCarac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Caller-command form of Update: the connection must already be open, and it is left
            /// open afterwards.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                commande.Parameters.Add("@nomFr", MySqlDbType.String).Value = NomFr;
                commande.Parameters.Add("@nomAn", MySqlDbType.String).Value = NomAn;
                commande.CommandText = "update produit_caracteristique set nom_fr = @nomFr, nom_an = @nomAn where idproduit = @idProd and idcaracteristique = @idCarac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes the given ordre to the row for this product and characteristic and leaves the
            /// names alone. The object's Ordre property is not assigned, so after the call it still
            /// holds its earlier value.
            /// </summary>
            public void UpdateOrdre(int ordre)
            {
                using (Connexion c = new Connexion(true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
                    commande.CommandText = "update produit_caracteristique set ordre = @ordre where idproduit = @idProd and idcaracteristique = @idCarac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Caller-command form of UpdateOrdre, so that renumbering several characteristics can
            /// reuse one open connection and one command.
            /// </summary>
            public void UpdateOrdre(MySqlCommand commande, int ordre)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
                commande.CommandText = "update produit_caracteristique set ordre = @ordre where idproduit = @idProd and idcaracteristique = @idCarac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Selects the row by the two ids alone; the object's names and order play no part in
            /// which row is deleted.
            /// </summary>
            public void Delete()
            {
                using (Connexion c = new Connexion(true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = IdCaracteristique;
                    commande.CommandText = "delete from produit_caracteristique where idproduit = @idProd and idcaracteristique = @idCarac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Stores one PrimeSurCategorie flag per product in produit_pos_menu, keyed by IdProduit.
        /// Every method takes optional database and address arguments and passes them unchanged to
        /// the Connexion constructor.
        /// </summary>
        public class PosMenu
        {
            public int IdProduit { get; set; }
            public bool PrimeSurCategorie { get; set; }

            public PosMenu(int idproduit, bool primeSurCategorie)
            {
                IdProduit = idproduit;
                PrimeSurCategorie = primeSurCategorie;
            }

            /// <summary>
            /// Works as insert-or-update. Exist runs first on its own connection, and a new row is
            /// inserted only when no row for IdProduit is found. Otherwise Update rewrites the
            /// flag, so calling Insert twice for the same product does not add a second row.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                if (Exist(database, address) == true)
                {
                    this.Update(database, address);
                }
                else
                {
                    using (Connexion c = new Connexion(database, address, true))
                    {
                        var commande = c.MySqlCommande;
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdProduit;
                        // Convert.ToInt16 turns the bool into 1 for true and 0 for false, which is
                        // the value the column receives.
                        commande.Parameters.Add("@primesurcat", MySqlDbType.Int16).Value = System.Convert.ToInt16(this.PrimeSurCategorie);
                        // The insert lists no columns, so the table's columns must be the product
                        // id followed by the flag.
                        commande.CommandText = "insert into produit_pos_menu values(@id, @primesurcat);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
            }
            /// <summary>
            /// Sets the flag on every row whose idproduit equals IdProduit. If no row matches,
            /// nothing is reported.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdProduit;
                    commande.Parameters.Add("@primesurcat", MySqlDbType.Int16).Value = System.Convert.ToInt16(this.PrimeSurCategorie);
                    commande.CommandText = "update produit_pos_menu set prime_sur_categorie = @primesurcat where idproduit = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Returns true when the select yields at least one row for IdProduit. Only the first
            /// Read is checked, so it makes no difference how many rows there are beyond one.
            /// </summary>
            public bool Exist(string database = null, string address = null)
            {
                bool exist = false;
                using (Connexion c = new Connexion(database, address, true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdProduit;
                    commande.CommandText = "select * from produit_pos_menu where idproduit = @id;";
                    commande.Connection.Open();
                    MySqlDataReader read = commande.ExecuteReader();
                    // Read advances to the first row and returns false on an empty result, which
                    // leaves exist false.
                    if (read.Read()) exist = true;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }

                return exist;
            }
            /// <summary>
            /// Removes every produit_pos_menu row with this product id.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdProduit;
                    commande.CommandText = "delete from produit_pos_menu where idproduit = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Links a product id to an IdFournisseur with a CodeFournisseur, stored in
        /// produit_fournisseur under that pair of ids. Insert, Update, Exist and Delete each run
        /// one statement on a Connexion of their own.
        /// </summary>
        public class ProduitFournisseur
        {
            public int IdProduit { get; set; }
            public int IdFournisseur { get; set; }
            public string CodeFournisseur { get; set; }

            public ProduitFournisseur(int idproduit, int idfourn, string codefourn)
            {
                IdProduit = idproduit;
                IdFournisseur = idfourn;
                CodeFournisseur = codefourn;
            }

            /// <summary>
            /// Unlike PosMenu.Insert, this makes no existence check first. When a row for the same
            /// pair may already exist, the caller has to call Exist beforehand. What a repeated
            /// insert does depends on the table's keys.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = this.IdProduit;
                    commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                    commande.Parameters.Add("@codefourn", MySqlDbType.String).Value = this.CodeFournisseur;
                    // The values fill the table in column order: product id, IdFournisseur, then
                    // the code.
                    commande.CommandText = "insert into produit_fournisseur values(@idProd,@idfourn,@codefourn);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Changes only code_fournisseur. The pair of ids selects the row and cannot itself be
            /// changed by this method.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = this.IdProduit;
                    commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                    commande.Parameters.Add("@codefourn", MySqlDbType.String).Value = this.CodeFournisseur;
                    commande.CommandText = "update produit_fournisseur set code_fournisseur = @codefourn where idproduit = @idProd and idfournisseur = @idfourn;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Works only from its arguments and ignores this instance's properties, so it can
            /// update any product and IdFournisseur pair. The object's own properties are not
            /// changed by the call.
            /// </summary>
            public void Update(int idproduit, int idfournisseur, string codefourniseur, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduit;
                    commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = idfournisseur;
                    commande.Parameters.Add("@codefourn", MySqlDbType.String).Value = codefourniseur;
                    commande.CommandText = "update produit_fournisseur set code_fournisseur = @codefourn where idproduit = @idProd and idfournisseur = @idfourn;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            public string NomFournisseur;

            /// <summary>
            /// True when at least one row exists for the exact pair. A row for the same product
            /// with a different IdFournisseur does not count.
            /// </summary>
            public bool Exist(string database = null, string address = null)
            {
                bool exist = false;
                using (Connexion c = new Connexion(database, address, true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = this.IdProduit;
                    commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                    commande.CommandText = "select * from produit_fournisseur where idproduit = @idProd and idfournisseur = @idfourn;";
                    commande.Connection.Open();
                    MySqlDataReader read = commande.ExecuteReader();
                    if (read.Read()) exist = true;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }

                return exist;
            }

            /// <summary>
            /// Deletes only the row for this exact pair, leaving the product's rows for other
            /// IdFournisseur values in place.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = this.IdProduit;
                    commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                    commande.CommandText = "delete from produit_fournisseur where idproduit = @idProd and idfournisseur = @idfourn;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }

        public partial class SolvariaExtranet
        {
            /// <summary>
            /// Flat record of product fields with no database methods here. Retire, Discontinue and
            /// NouveauProduit are held as int and the dates as strings, whereas MAJAVenir holds its
            /// matching values as bool and DateTime.
            /// </summary>
            public int IDProduit { get; set; }
            public string CodeProduit { get; set; }
            public string DescriptionProduit { get; set; }
            public string UM { get; set; }
            public string Categorie { get; set; }
            public string Fournisseur { get; set; }
            public string Couleur { get; set; }
            public string Collection { get; set; }
            public decimal Longueur { get; set; }
            public decimal Largeur { get; set; }
            public string Emballage { get; set; }
            public decimal NbreUnite { get; set; }
            public decimal TotalEmballage { get; set; }
            public decimal NbreBoitePalette { get; set; }
            public string ControleDeLaQteVendue { get; set; }
            public decimal CoutUnitaire { get; set; }
            public decimal PrixUnitaire { get; set; }
            public decimal CoutPromotion { get; set; }
            public decimal PrixPromotion { get; set; }
            public string DebutPromotion { get; set; }
            public string FinPromotion { get; set; }
            public string FinPromotionCoutant { get; set; }
            public int Retire { get; set; }
            public int Discontinue { get; set; }
            public string DateEffectiveRetireDiscontinue { get; set; }
            public decimal Epaisseur { get; set; }
            public decimal Poid { get; set; }
            /// <summary>
            /// Returns the margin as a fraction of PrixUnitaire, rounded to 2 decimals with
            /// midpoints rounded away from zero. PrixUnitaire 20 and CoutUnitaire 15 give 5/20 =
            /// 0.25. A price of 8 and cost of 7.96 give 0.005, which becomes 0.01 rather than 0.00.
            /// A cost above the price gives a negative value: 10 and 12 give -0.2.
            /// </summary>
            public decimal Marge
            {
                get
                {
                    // Decimal division by a zero price would throw DivideByZeroException, so 0 is
                    // returned instead. A negative price still goes through the division.
                    if (PrixUnitaire != 0)
                        return decimal.Round((PrixUnitaire - CoutUnitaire) / PrixUnitaire, 2, MidpointRounding.AwayFromZero);
                    else
                        return 0;
                }
            }
            public string UMPoid { get; set; }
            public string Garantie { get; set; }
            public string Provenance { get; set; }
            public string Fini { get; set; }
            public string Grade { get; set; }
            public string Plateforme { get; set; }
            public string Essence { get; set; }
            public string MethodeInstallation { get; set; }
            public string CoteResistance { get; set; }
            public string CoucheUsure { get; set; }
            public string Construction { get; set; }
            public string TypeFibre { get; set; }
            public string Membrane { get; set; }
            public string ResistantAEau { get; set; }
            public decimal CoutantAVenir { get; set; }
            public decimal PrixAVenir { get; set; }
            public string DateCoutantPrixAVenir { get; set; }
            public int NouveauProduit { get; set; }
            public string DateIntroductionNouveauProduit { get; set; }
            public int ConceptF { get; set; }
            public string NomAbregerDuProduit { get; set; }
            public int Exclusivite { get; set; }
            public int HorsProgramme { get; set; }

            public SolvariaExtranet()
            {
            }

            /// <summary>
            /// One pending change for a product. DateDebut is required, while DateFin and
            /// DateFinCoutant are null when absent. TypeUpdate gives the kind of update, and the
            /// remaining properties carry the cost, price, promotion and status values that the
            /// change applies.
            /// </summary>
            public class MAJAVenir
            {
                public int IdInventaireUpdate { get; set; }
                public DateTime DateDebut { get; set; }
                public DateTime? DateFin { get; set; }
                public DateTime? DateFinCoutant { get; set; }
                public Solvaria_Regroupement.InventaireUpdate.TypeUpdate TypeUpdate { get; set; }

                public decimal Cout { get; set; }
                public decimal Prix { get; set; }
                public decimal CoutPromotion { get; set; }
                public decimal PrixPromotion { get; set; }
                public bool Retire { get; set; }
                public bool Discontinue { get; set; }
                public bool Nouveau { get; set; }

                public MAJAVenir()
                {
                }
            }
        }
    }
}
