/*
 * Persists a product bundle, made of a header row in ensemble_produit and component lines in
 * ensemble_produit_detail, and converts both between this business form and the Interfaces.Entites
 * form. EnsembleProduit maps the header columns and Detail maps one component line keyed by bundle
 * id and product id. Every write method opens its own Connexion with the given database and
 * address, binds parameters, runs one command text and closes the connection, so callers choose
 * the order of writes. Reflection copies members by matching names in both directions, and the
 * language choice from Langue.IsAnglais() decides which description is shown.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Ensemble_produits
{
    /// <summary>
    /// Properties map to ensemble_produit columns; the public fields below are never written by
    /// Insert or Update and reach the interface form only through ToInterface, when that type has a
    /// field of the same name.
    /// </summary>
    public class EnsembleProduit
    {
        #region "Proprietes/champs"

        public int IdEnsemble { get; set; }
        public string CodeEnsemble { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionAn { get; set; }
        public bool Actif { get; set; }
        public bool ImpressionDetailleFacturation { get; set; }
        public string Commentaire { get; set; }

        //byte pour gérer le fait que pour dans une transaction des produits que ensemble que l'utilisateur peut modifier le prix ou non
        public bool GelerPrix { get; set; }
        /// <summary>
        /// These three are strings here while Detail keeps quantity, cost and price as decimals;
        /// nothing in this class reads or parses them.
        /// </summary>
        public string Quantite;
        public string Cout;
        public string Prix;
       

        #region "Juste pour nous"
        public string UM;

        #endregion


        #region "a ne plus utilisé, code reel se trouve dans la clé pulgih"
        public string CodeReelEnsemble;
        #endregion

        /// <summary>
        /// Neither constructor sets it, so it starts as entete, the first member with value 0.
        /// </summary>
        public TypeLine Typeligne;

        public bool Ouvert;

        public enum TypeLine
        {
            entete,
            detail
        }
        #endregion

        #region "Contructeur"
        /// <summary>
        /// CodeReelEnsemble is seeded with the same code, so both codes start equal until one of
        /// them is changed.
        /// </summary>
        public EnsembleProduit(int idensemble, string codeensemble, string descfr, string descan, bool estactif,
                                bool impressiondetaille, string commentaire, bool prixgeler)
        {
            this.IdEnsemble = idensemble;
            this.CodeEnsemble = codeensemble;
            this.DescriptionFr = descfr;
            this.DescriptionAn = descan;
            this.Actif = estactif;
            this.ImpressionDetailleFacturation = impressiondetaille;
            this.Commentaire = commentaire;
            this.GelerPrix = prixgeler;
            this.CodeReelEnsemble = codeensemble;
        }

        /// <summary>
        /// Every other member keeps its default: null strings, false flags and a null
        /// CodeReelEnsemble, which Insert or Update would then send as they stand.
        /// </summary>
        public EnsembleProduit(int idensemble, string codeensemble)
        {
            this.IdEnsemble = idensemble;
            this.CodeEnsemble = codeensemble;
         
        }
        #endregion

        #region "Function/Sub"
        /// <summary>
        /// Justreturn Description fr or an. based on language
        /// </summary>
        public string Description
        {
            get
            {
                // The choice follows only the current language; there is no fallback to the other
                // description when the chosen one is null or empty.
                if (Langue.IsAnglais())
                    return DescriptionAn;
                else
                    return DescriptionFr;
            }
        }

		#region "Ajouter un element ou update"
		/// <summary>
		/// The values list is positional, so its order must match the column order of
		/// ensemble_produit, and the first column gets null; the new id is not read back, so
		/// IdEnsemble on this instance keeps its old value.
		/// </summary>
		public void Insert(string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database: database, address: address))
            {

                MySqlCommand command = con.MySqlCommande;
                command.Parameters.Add("@codeensemble", MySqlDbType.String).Value = this.CodeEnsemble;
                command.Parameters.Add("@descriptionfr", MySqlDbType.String).Value = this.DescriptionFr;
                command.Parameters.Add("@descriptionan", MySqlDbType.String).Value = this.DescriptionAn;
                // Convert.ToInt16 on a bool gives 1 for true and 0 for false, which is how all
                // three flags are stored.
                command.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(this.Actif);
                command.Parameters.Add("@impressiondetaille", MySqlDbType.Int16).Value = Convert.ToInt16(this.ImpressionDetailleFacturation);
                command.Parameters.Add("@commentaire", MySqlDbType.String).Value = this.Commentaire;
                command.Parameters.Add("@prixgeler", MySqlDbType.Int16).Value = Convert.ToInt16(this.GelerPrix);
                command.CommandText = "insert into ensemble_produit values(null, @codeensemble, @descriptionfr,@descriptionan,@actif,@impressiondetaille,@commentaire,@prixgeler);";

                // If ExecuteNonQuery throws, the Close and Parameters.Clear lines are skipped and
                // only the disposal of con at the end of the using block remains.
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }
        /// <summary>
        /// Rewrites all seven columns of the row whose idensemble equals IdEnsemble; the affected
        /// row count is ignored, so an id with no row changes nothing and raises no error.
        /// </summary>
        public void Update(string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database: database, address: address))
            {
                MySqlCommand command = con.MySqlCommande;
                command.Parameters.Add("@idensemble", MySqlDbType.Int32).Value = this.IdEnsemble;
                command.Parameters.Add("@codeensemble", MySqlDbType.String).Value = this.CodeEnsemble;
                command.Parameters.Add("@descriptionfr", MySqlDbType.String).Value = this.DescriptionFr;
                command.Parameters.Add("@descriptionan", MySqlDbType.String).Value = this.DescriptionAn;
                command.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(this.Actif);
                command.Parameters.Add("@impressiondetaille", MySqlDbType.Int16).Value = Convert.ToInt16(this.ImpressionDetailleFacturation);
                command.Parameters.Add("@commentaire", MySqlDbType.String).Value = this.Commentaire;
                command.Parameters.Add("@prixgeler", MySqlDbType.Int16).Value = Convert.ToInt16(this.GelerPrix);
                command.CommandText = "update ensemble_produit set code_ensemble = @codeensemble, description_fr = @descriptionfr,description_an = @descriptionan,actif = @actif,impression_detaille = @impressiondetaille,commentaire = @commentaire,geler_prix = @prixgeler where idensemble = @idensemble;";

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Only the database column changes; this.CodeEnsemble still holds the old code until the
        /// caller assigns the new one.
        /// </summary>
        public void UpdateCodeEnsemble(string code,string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database: database, address: address))
            {
                MySqlCommand command = con.MySqlCommande;
                command.Parameters.Add("@idensemble", MySqlDbType.Int32).Value = this.IdEnsemble;
                command.Parameters.Add("@codeensemble", MySqlDbType.String).Value = code;
                command.CommandText = "update ensemble_produit set code_ensemble = @codeensemble where idensemble = @idensemble;";

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Both statements run in one ExecuteNonQuery call, header first and then every component
        /// line of the same bundle; no explicit transaction is opened here.
        /// </summary>
        public void Delete(string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database: database, address: address))
            {
                MySqlCommand command = con.MySqlCommande;
                command.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdEnsemble;

                command.CommandText = "delete from ensemble_produit where idensemble = @id;delete from ensemble_produit_detail where idensemble = @id;";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        #endregion
        
        #region "Autres"

        /// <summary>
        /// Retourne la version Interface de la classe
        /// </summary>
       public Interfaces.Entites.EnsembleProduit ToInterface()
        {
            // For each public property of the interface entity, a property of the same name on
            // this class is looked up and its value copied; names with no match keep what the
            // interface constructor set, and a value of a type the target cannot take makes
            // SetValue throw.
            Interfaces.Entites.EnsembleProduit Entity = new Interfaces.Entites.EnsembleProduit(this.IdEnsemble);
            //////réévalué les propriétés
            foreach (var propriete in Entity.GetType().GetProperties())
            {
                System.Reflection.PropertyInfo PropMetier = GetType().GetProperty(propriete.Name);
                if (PropMetier != null)
                    propriete.SetValue(Entity, PropMetier.GetValue(this));
            }
            //////réévalué les champs
            foreach (var champs in Entity.GetType().GetFields())
            {
                System.Reflection.FieldInfo ChampMetier = GetType().GetField(champs.Name);
                if (ChampMetier != null)
                    champs.SetValue(Entity, ChampMetier.GetValue(this));
            }
            return Entity;
        }
        #endregion
        #endregion
        #region " Detail class"
        /// <summary>
        /// One component line of a bundle, identified by the IdEnsemble and IdProduit pair; only
        /// the five properties are stored by its write methods.
        /// </summary>
        public class Detail
        {
            #region "propriétés/champ"
            //provient de transac detail et nécessaire au traitement des transactions et commandes
            public int IdEnsemble { get; set; }
            public int IdProduit { get; set; }
            public decimal Quantite { get; set; }
            public decimal PrixDetail { get; set; }
            public int Ligne { get; set; }


            //provient de transac detail
            public string Description;
            /// <summary>
            /// These fields carry transaction data and are not written to ensemble_produit_detail
            /// by any method of this class.
            /// </summary>
            public string UM;
            public string CodeProduit;
            public decimal Cout;
            public decimal Markup;

            public decimal PrixDetailAffichage;
            public decimal Provision;
            public decimal PrixReel;
            public decimal Escompte;
            public int IdLigneTransaction;
            public bool Selectionner;
            public bool PeutSelectionner;
            public bool PeutTraiter;
            public int IdStock;
            public int IdSuccursaleStock;
            public int NumeroStock;
            public string Localisation;
            public bool IgnorerReserve;
            public string AutorisePar;

            /// <summary>
            /// Not initialized here, so it stays null until assigned.
            /// </summary>
            public List<frmSelectionnerLocalisation.Selection> lstLocSelectionne;

            //pas mappé servant lors de la transaction et vont mettre les produits debutant en rouge si impossible pour une raison quelconque
            public decimal QteEnCours;
            public decimal QteEnInventaire;

			//info suppl., pas de fonctions liées ici nottament pour le choix des stocks où on sela si besoin l'immergé car problèmatique avec interfaceséparé pour le magasin en ligne
			public enum TypeAction
			{
				SelectionStock,
				QuantiteInsuffisante,
				ReserveAutorisation,
				SelectionLocalisation,
			}
			/// <summary>
			/// Returns the label in the current language; a value outside the four members returns
			/// an empty string.
			/// </summary>
			public static string TypeActionToString(TypeAction type)
			{
				switch (type)
				{
					case TypeAction.SelectionStock:
						if (Langue.IsAnglais())
							return "Select a stock";
						else
							return "Sélection stock";

					case TypeAction.QuantiteInsuffisante:
						if (Langue.IsAnglais())
							return "Quantity insufficient";
						else
							return "Quantité insuffisante";

					case TypeAction.ReserveAutorisation:
						if (Langue.IsAnglais())
							return " Ignore reserve autorization";
						else
							return "Autorisation ignorer réserve";


					case TypeAction.SelectionLocalisation:
						if (Langue.IsAnglais())
							return "Location selection";
						else
							return "Sélection des localisations";

					default:
						return string.Empty;
				}
			}
            //indique si c'est selectionné, soit pour l'ensemble ou la transaction
            public TypeAction? ActionEnCours;
			#endregion
			#region "contructeur"
			/// <summary>
			/// Sets only the five stored columns; every field keeps its default, and ActionEnCours
			/// starts null.
			/// </summary>
			public Detail(int idensemble, int idproduit, decimal quantite, decimal prixdetail, int ligne)
            {
                this.IdEnsemble = idensemble;
                this.IdProduit = idproduit;
                this.Quantite = quantite;
                this.PrixDetail = prixdetail;
                this.Ligne = ligne;
            }

            //converti en class utilisable afin d'exécuter rapidement les fonctions étant déjà intégré dans cette classe
            public Detail(Interfaces.Entites.EnsembleProduit.Detail dtl)
            {
                // Copies each property whose name also exists on dtl; properties with no match
                // keep their default values.
                foreach (var compo in GetType().GetProperties())
                {
                    var PropDetailInter = dtl.GetType().GetProperty(compo.Name);
                    if (PropDetailInter != null)
                        compo.SetValue(this, PropDetailInter.GetValue(dtl));
                }
                foreach (var compo in GetType().GetFields())
                {
                    // ActionEnCours is a nullable of a different enum type, so reflection cannot
                    // assign it; the cast converts by underlying value, so both enums must keep
                    // the same member order, and a null on dtl leaves this one null.
                    if (compo.Name == "ActionEnCours")
                    {
                        // if actionencour.has value = false alors il est à nothing
                        if (dtl.ActionEnCours.HasValue)
                            this.ActionEnCours = (Detail.TypeAction)dtl.ActionEnCours;
                    }
                    else
                    {
                        // A Description copied here by name is overwritten by the language choice
                        // after the loop.
                        var PropDetailInter = dtl.GetType().GetField(compo.Name);
                        if (PropDetailInter != null)
                            compo.SetValue(this, PropDetailInter.GetValue(dtl));
                    }
                }
                // La description vient de celles du produit en français et en anglais, selon la langue, comme au chargement de l'ensemble
                Description = Langue.IsAnglais() ? dtl.DescriptionProduitAn : dtl.DescriptionProduitFr;
            }
            #endregion


            #region "Function/Sub"
            /// <summary>
            /// Retourne la version Interface de la classe 
            /// </summary>
            public Interfaces.Entites.EnsembleProduit.Detail DetailToInterface()
            {
                // Mirror of the Detail(dtl) constructor: properties are copied by name from this
                // instance into a new interface detail built with the same bundle and product ids.
                Interfaces.Entites.EnsembleProduit.Detail Detail = new Interfaces.Entites.EnsembleProduit.Detail(this.IdEnsemble, this.IdProduit);
                //////réévalué les propriétés
                foreach (var detailprop in Detail.GetType().GetProperties())
                {
                    System.Reflection.PropertyInfo PropDetail = GetType().GetProperty(detailprop.Name);
                    if (PropDetail != null)
                        detailprop.SetValue(Detail, PropDetail.GetValue(this));
                }
                //////réévalué les champs
                foreach (var ChampDetail in Detail.GetType().GetFields())
                {
                    // Converted by underlying value as in the constructor; when this one is null,
                    // the interface field keeps its default.
                    if (ChampDetail.Name == "ActionEnCours")
                    {
                        if (this.ActionEnCours.HasValue)
                            Detail.ActionEnCours = (Interfaces.Entites.EnsembleProduit.Detail.TypeAction)this.ActionEnCours;
                    }
                    else
                    {
                        System.Reflection.FieldInfo ChampMetier = GetType().GetField(ChampDetail.Name);
                        if (ChampMetier != null)
                            ChampDetail.SetValue(Detail, ChampMetier.GetValue(this));
                    }
                }
                return Detail;
            }

            /// <summary>
            /// Positional insert of five values, so their order must match the column order of
            /// ensemble_produit_detail.
            /// </summary>
            public void Insert(string database = null, string address = null)
			{
                using (Connexion con = new Connexion(database: database, address: address))
                {

                    MySqlCommand command = con.MySqlCommande;
                    command.Parameters.Add("@idensemble", MySqlDbType.Int32).Value = this.IdEnsemble;
                    command.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = this.IdProduit;
                    command.Parameters.Add("@qte", MySqlDbType.Decimal).Value = this.Quantite;
                    command.Parameters.Add("@prix_detail", MySqlDbType.Decimal).Value = this.PrixDetail;
                    command.Parameters.Add("@ligne", MySqlDbType.Int32).Value = this.Ligne;
                    command.CommandText = "insert into ensemble_produit_detail values(@idensemble,@idproduit,@qte,@prix_detail,@ligne);";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Writes quantity and price only; the line number is left alone, UpdateLigne handles
            /// it, and every row with the same bundle and product pair is changed.
            /// </summary>
            public void Update(string database = null, string address = null)
			{
                using (Connexion con = new Connexion(database: database, address: address))
                {
                    MySqlCommand command = con.MySqlCommande;
                    command.Parameters.Add("@idens", MySqlDbType.Int32).Value = this.IdEnsemble;
                    command.Parameters.Add("@idprod", MySqlDbType.Int32).Value = this.IdProduit;
                    command.Parameters.Add("@qte", MySqlDbType.Decimal).Value = this.Quantite;
                    command.Parameters.Add("@prix_detail", MySqlDbType.Decimal).Value = this.PrixDetail;
                    command.CommandText = "update ensemble_produit_detail set quantite = @qte,prix_detail = @prix_detail  where idensemble = @idens and idproduit = @idprod;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes the given line number to the database but does not assign this.Ligne.
            /// </summary>
            public void UpdateLigne(int ligne,string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database: database, address: address))
                {
                    MySqlCommand command = con.MySqlCommande;
                    command.Parameters.Add("@idens", MySqlDbType.Int32).Value = this.IdEnsemble;
                    command.Parameters.Add("@idprod", MySqlDbType.Int32).Value = this.IdProduit;
                    command.Parameters.Add("@line", MySqlDbType.Decimal).Value = ligne;
                    command.CommandText = "update ensemble_produit_detail set ligne = @line where idensemble = @idens and idproduit = @idprod;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes only prix_detail, leaving quantity and line unchanged for the matching pair.
            /// </summary>
            public void UpdatePrixDetail(string database = null, string address = null)
			{
                using (Connexion con = new Connexion(database: database, address: address))
                {
                    MySqlCommand command = con.MySqlCommande;
                    command.Parameters.Add("@idens", MySqlDbType.Int32).Value = this.IdEnsemble;
                    command.Parameters.Add("@idprod", MySqlDbType.Int32).Value = this.IdProduit;
                    command.Parameters.Add("@prix_detail", MySqlDbType.Decimal).Value = this.PrixDetail;
                    command.CommandText = "update ensemble_produit_detail set prix_detail = @prix_detail  where idensemble = @idens and idproduit = @idprod;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes every row with this bundle and product pair; the header row in
            /// ensemble_produit is not touched.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database: database, address: address))
                {
                    MySqlCommand command = con.MySqlCommande;
                    command.Parameters.Add("@idens", MySqlDbType.Int32).Value = this.IdEnsemble;
                    command.Parameters.Add("@idprod", MySqlDbType.Int32).Value = this.IdProduit;
                    command.Parameters.Add("@qte", MySqlDbType.Decimal).Value = this.Quantite;

                    command.CommandText = "delete from ensemble_produit_detail where idensemble = @idens and idproduit = @idprod;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }


            #endregion
        }
        #endregion
    }
}
