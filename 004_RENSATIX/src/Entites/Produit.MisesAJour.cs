/*
 * Writes a product to the produit table and updates selected columns of an existing row. Insert
 * first normalizes the instance's own fields, turning zero, negative, blank or default-date values
 * into null or empty strings. It then binds every field as a parameter and reads the new key back
 * into id. Each Update method targets the row whose id equals this instance's id. Overloads that
 * take a MySqlCommand run on the caller's command and leave the connection to the caller, while
 * the others build a Connexion, open its connection, run one statement and close it, clearing
 * parameters so the command can be reused.
 */
using MySqlConnector;
using System;
using System.Data;
using System.Data.Common;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        /// <summary>
        /// Inserts this product as a new row and stores the generated key in id. The caller must
        /// pass a command whose connection is already open, because nothing here opens it. The
        /// normalization steps below change this instance's properties as well as the stored
        /// values. After the call, a SurchargeAchat of 0, for example, reads back as null from the
        /// object itself.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {
            // Cut-off used only for Epaisseur below. Thickness is nulled only at -1 or lower,
            // unlike the other numeric fields, which are nulled at 0 or below.
            int nullPrice = -1;

            // Zero or negative surcharges become null. For example, 0 and -5 become null and 2.5
            // is kept.
            if (SurchargeAchat != null && SurchargeAchat <= 0)
            {
                SurchargeAchat = null;
            }
            // A date equal to new DateTime(1, 1, 1), the default DateTime, means no date.
            // Comparing .Date on both sides makes any time of day on that first day count as
            // unset.
            if (FinPromoCoutant != null && FinPromoCoutant.Value.Date == new DateTime(1, 1, 1).Date)
            {
                FinPromoCoutant = null;
            }
            // These text fields get an empty string rather than null. That keeps the ToUpper calls
            // on the marque privée values from throwing, and those columns receive '' instead of a
            // null value.
            if (marquePriveeAn == null) marquePriveeAn = string.Empty;
            if (marquePriveeFr == null) marquePriveeFr = string.Empty;
            if (URL == null) URL = string.Empty;
            if (CUP == null) CUP = string.Empty;
            if (Style == null) Style = string.Empty;
            if (Couleur == null) Couleur = string.Empty;
            // From here, blank or whitespace-only text such as "  " is turned into null, the
            // opposite convention to the fields just above.
            if (string.IsNullOrWhiteSpace(CodeSolvaria)) CodeSolvaria = null;
            if (string.IsNullOrWhiteSpace(Collection)) Collection = null;
            // A weight of exactly 0 becomes null. Negative weights are left as they are.
            if (Poid != null && Poid == 0)
            {
                Poid = null;
            }
            // The aucun unit is treated the same as having no weight unit.
            if (UniteMesurePoid != null && UniteMesurePoid == MesurePoid.aucun)
            {
                UniteMesurePoid = null;
            }
            if (EscomptePromotion != null && EscomptePromotion == 0)
            {
                EscomptePromotion = null;
            }
            // This compares the whole value, not .Date as for FinPromoCoutant. Only midnight of
            // the first day counts as unset, so 0001-01-01 08:00 would be kept.
            if (DebutEntentePrix != null && DebutEntentePrix.Value == new DateTime(1, 1, 1).Date)
            {
                DebutEntentePrix = null;
            }
            if (FinEntentePrix != null && FinEntentePrix.Value == new DateTime(1, 1, 1).Date)
            {
                FinEntentePrix = null;
            }
            if (PrixEntente != null && PrixEntente <= 0)
            {
                PrixEntente = null;
            }
            if (CoutEntente != null && CoutEntente <= 0)
            {
                CoutEntente = null;
            }
            if (EscompteEntente != null && EscompteEntente == 0)
            {
                EscompteEntente = null;
            }
            if (string.IsNullOrWhiteSpace(UrlHandle)) UrlHandle = null;
            
            // With nullPrice at -1, a thickness of 0 or -0.5 is kept, while -1 or -3 becomes null.
            if (Epaisseur != null && Epaisseur <= nullPrice)
            {
                Epaisseur = null;
            }
            if (EnMultipleDe != null && EnMultipleDe <= 0)
            {
                EnMultipleDe = null;
            }
            if (string.IsNullOrWhiteSpace(EmplacementPlancher)) EmplacementPlancher = null;
            if (string.IsNullOrWhiteSpace(TypeVente)) TypeVente = null;
            // Zero or negative country ids are treated as no country.
            if (IdPays != null && IdPays <= 0)
            {
                IdPays = null;
            }
            if (string.IsNullOrWhiteSpace(Fabricant)) Fabricant = null;
            if (string.IsNullOrWhiteSpace(Importateur)) Importateur = null;
            if (PDSF != null && PDSF <= 0)
            {
                PDSF = null;
            }
            if (string.IsNullOrWhiteSpace(CodeHS)) CodeHS = null;
            if (Couvrance != null && Couvrance <= 0)
            {
                Couvrance = null;
            }
            if (FacteurMultipleProcede != null && FacteurMultipleProcede <= 0)
            {
                FacteurMultipleProcede = null;
            }
            if (string.IsNullOrWhiteSpace(Essence)) Essence = null;
            if (string.IsNullOrWhiteSpace(Grade)) Grade = null;
            if (string.IsNullOrWhiteSpace(Modele)) Modele = null;
            if (string.IsNullOrWhiteSpace(Surface)) Surface = null;
            if (string.IsNullOrWhiteSpace(Attache)) Attache = null;
            if (string.IsNullOrWhiteSpace(Etat)) Etat = null;

            // Number and both descriptions are stored upper-cased with the current culture.
            // numero, descriptionFr and descriptionAn have no null guard above, so each must be
            // non-null before calling Insert or ToUpper throws.
            commande.Parameters.Add("@numero", MySqlDbType.String).Value = numero.ToUpper();
            commande.Parameters.Add("@descriptionFr", MySqlDbType.String).Value = descriptionFr.ToUpper();
            commande.Parameters.Add("@descriptionAn", MySqlDbType.String).Value = descriptionAn.ToUpper();
            commande.Parameters.Add("@marquePriveeFr", MySqlDbType.String).Value = marquePriveeFr.ToUpper();
            commande.Parameters.Add("@marquePriveeAn", MySqlDbType.String).Value = marquePriveeAn.ToUpper();
            commande.Parameters.Add("@uniteMesure", MySqlDbType.String).Value = uniteMesure;
            commande.Parameters.Add("@categorie", MySqlDbType.String).Value = categorie;
            commande.Parameters.Add("@coutCatalogue", MySqlDbType.Double).Value = coutCatalogue;
            commande.Parameters.Add("@coutMoyen", MySqlDbType.Double).Value = coutMoyen;
            commande.Parameters.Add("@URL", MySqlDbType.String).Value = URL;
            // Convert.ToInt16 on a bool yields 1 for true and 0 for false. The same applies to
            // @ignorer and @insDtl.
            commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(actif);
            commande.Parameters.Add("@px1", MySqlDbType.Float).Value = Prix1;
            commande.Parameters.Add("@px2", MySqlDbType.Float).Value = Prix2;
            commande.Parameters.Add("@px3", MySqlDbType.Float).Value = Prix3;
            commande.Parameters.Add("@cup", MySqlDbType.String).Value = CUP;
            // The creation date is always today's date with the time stripped, whatever the
            // instance holds.
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now.Date;
            // The ControleQuantite enum is stored as its underlying integer.
            commande.Parameters.Add("@boite", MySqlDbType.Int16).Value = (int)ControleQuantite;
            commande.Parameters.Add("@style", MySqlDbType.String).Value = Style;
            commande.Parameters.Add("@couleur", MySqlDbType.String).Value = Couleur;
            commande.Parameters.Add("@uAchat", MySqlDbType.Int32).Value = IdUniteAchat;
            commande.Parameters.Add("@longueur", MySqlDbType.Float).Value = Longueur;
            commande.Parameters.Add("@largeur", MySqlDbType.Float).Value = Largeur;
            commande.Parameters.Add("@coutProm", MySqlDbType.Float).Value = CoutPromotion;
            commande.Parameters.Add("@prixProm", MySqlDbType.Float).Value = PrixPromotion;
            commande.Parameters.Add("@duProm", MySqlDbType.Date).Value = DuPromotion;
            commande.Parameters.Add("@auProm", MySqlDbType.Date).Value = AuPromotion;
            commande.Parameters.Add("@ignorer", MySqlDbType.Int16).Value = Convert.ToInt16(IgnorerReserve);
            commande.Parameters.Add("@forfaitaire", MySqlDbType.Int16).Value = ENFacturationForfaitaire;
            commande.Parameters.Add("@insDtl", MySqlDbType.Int16).Value = Convert.ToInt16(InstallationDetaille);
            commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = SurchargeAchat;
            commande.Parameters.Add("@finPromoCoutant", MySqlDbType.Date).Value = FinPromoCoutant;
            commande.Parameters.Add("@codeSolvaria", MySqlDbType.String).Value = CodeSolvaria;
            commande.Parameters.Add("@collection", MySqlDbType.String).Value = Collection;
            commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Poid;
            commande.Parameters.Add("@umPoid", MySqlDbType.Int16).Value = UniteMesurePoid;
            commande.Parameters.Add("@escomptePromotion", MySqlDbType.Decimal).Value = EscomptePromotion;
            commande.Parameters.Add("@sans_taxe", MySqlDbType.Decimal).Value = EstNonTaxable;
            commande.Parameters.Add("@debut_entente", MySqlDbType.Date).Value = DebutEntentePrix;
            commande.Parameters.Add("@fin_entente", MySqlDbType.Date).Value = FinEntentePrix;
            commande.Parameters.Add("@prix_entente", MySqlDbType.Decimal).Value = PrixEntente;
            commande.Parameters.Add("@cout_entente", MySqlDbType.Decimal).Value = CoutEntente;
            commande.Parameters.Add("@escompte_entente", MySqlDbType.Decimal).Value = EscompteEntente;
            commande.Parameters.Add("@urlHandle", MySqlDbType.String).Value = UrlHandle;
            commande.Parameters.Add("@epaisseur", MySqlDbType.Decimal).Value = Epaisseur;
            commande.Parameters.Add("@multipleDe", MySqlDbType.Decimal).Value = EnMultipleDe;
            commande.Parameters.Add("@emplPlancher", MySqlDbType.String).Value = EmplacementPlancher;
            commande.Parameters.Add("@typeVente", MySqlDbType.String).Value = TypeVente;
            commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
            commande.Parameters.Add("@fabricant", MySqlDbType.String).Value = Fabricant;
            commande.Parameters.Add("@importateur", MySqlDbType.String).Value = Importateur;
            commande.Parameters.Add("@pdsf", DbType.Decimal).Value = PDSF;
            commande.Parameters.Add("@codehs", MySqlDbType.String).Value = CodeHS;
            commande.Parameters.Add("@couvrance", DbType.Decimal).Value = Couvrance;
            commande.Parameters.Add("@facteurmultiple", DbType.Decimal).Value = FacteurMultipleProcede;
            commande.Parameters.Add("@essence", MySqlDbType.String).Value = Essence;
            commande.Parameters.Add("@grade", MySqlDbType.String).Value = Grade;
            commande.Parameters.Add("@modele", MySqlDbType.String).Value = Modele;
            commande.Parameters.Add("@surface", MySqlDbType.String).Value = Surface;
            commande.Parameters.Add("@attache", MySqlDbType.String).Value = Attache;
            commande.Parameters.Add("@etat", MySqlDbType.String).Value = Etat;
            
            // VALUES has no column list, so the values are positional. Their order must match the
            // column order of the produit table exactly. The leading null fills the first column.
            // The literal 0 fills the column that sits between the weight unit and the promotion
            // discount. Adding or reordering a table column requires changing this list in the
            // same place.
            commande.CommandText = "INSERT INTO produit VALUES(" +
                        "null" +
                        ",@numero" +
                        ",@descriptionFr" +
                        ",@descriptionAn" +
                        ",@marquePriveeFr" +
                        ",@marquePriveeAn" +
                        ",@uniteMesure" +
                        ",@categorie, @coutCatalogue" +
                        ",@coutMoyen" +
                        ", @URL" +
                        ", @actif" +
                        ", @px1" +
                        ", @px2" +
                        ", @px3" +
                        ", @cup" +
                        ", @date" +
                        ", @boite" +
                        ", @style" +
                        ", @couleur" +
                        ", @uAchat" +
                        ", @longueur" +
                        ", @largeur" +
                        ", @coutProm" +
                        ", @prixProm" +
                        ", @duProm" +
                        ", @auProm" +
                        ", @ignorer" +
                        ", @forfaitaire" +
                        ", @insDtl" +
                        ", @surchargeAchat" +
                        ", @finPromoCoutant" +
                        ", @codeSolvaria" +
                        ", @collection" +
                        ", @poid" +
                        ", @umPoid" +
                        ",0" +
                        ",@escomptePromotion" +
                        ",@sans_taxe" +
                        ",@debut_entente" +
                        ",@fin_entente" +
                        ",@prix_entente" +
                        ",@cout_entente" +
                        ",@escompte_entente" +
                        ",@urlHandle" +
                        ",@epaisseur" +
                        ",@multipleDe" +
                        ", @emplPlancher" +
                        ", @typeVente" +
                        ", @idPays" +
                        ", @fabricant" +
                        ", @importateur" +
                        ", @pdsf" +
                        ", @codehs" +
                        ",@couvrance" +
                        ",@facteurmultiple" +
                        ",@essence" +
                        ",@grade" +
                        ",@modele" +
                        ",@surface" +
                        ",@attache" +
                        ",@etat);";
            // If execution throws, the parameter clear below is skipped and the parameters stay on
            // the caller's command.
            commande.ExecuteNonQuery();
            // Parameters are removed so the same command can run the next statement without
            // duplicate parameter names.
            commande.Parameters.Clear();
            // LastInsertedId still reflects the INSERT just executed, so reading it after Clear is
            // fine. It is a long, and Convert.ToInt32 throws if the key exceeds the int range.
            id = Convert.ToInt32(commande.LastInsertedId);
        }

        /// <summary>
        /// Moves this product's row to category idCat on the caller's open command. It relies on id
        /// already holding the row key, for example as set by Insert. The in-memory categorie field
        /// is not changed.
        /// </summary>
        public void UpdateCategorie(MySqlCommand commande, int idCat)
        {
            commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = id;
            commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
            commande.CommandText = "update produit set categorieproduit = @idCat where id = @idProd;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Writes promotional cost, price and the three dates, and sets escompte_promotion to null
        /// in the same statement. Each date is truncated to its day. The connection target comes
        /// from database, address and pooling, which are passed to Connexion. The matching
        /// properties on this instance are not updated, so the object and the row differ until the
        /// product is reloaded.
        /// </summary>
        public void UpdatePromotion(float cout, float prix, DateTime debut, DateTime finVendant, DateTime finCoutant, string database = null, string address = null, bool pooling = true)
        {
            using (Connexion cnx = new Connexion(database, address, pooling))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@cout", MySqlDbType.Float).Value = cout;
                commande.Parameters.Add("@prix", MySqlDbType.Float).Value = prix;
                commande.Parameters.Add("@debut", MySqlDbType.Date).Value = debut.Date;
                commande.Parameters.Add("@finVendant", MySqlDbType.Date).Value = finVendant.Date;
                commande.Parameters.Add("@finCoutant", MySqlDbType.Date).Value = finCoutant.Date;
                commande.CommandText = "update produit set cout_promotion = @cout, prix_promotion = @prix, du_promotion = @debut, au_promotion = @finVendant, fin_promo_coutant = @finCoutant, escompte_promotion = null where id = @id;";
                // The connection is opened just for this statement and closed right after. The
                // using block disposes the Connexion even if execution throws before Close.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same statement as the overload above, run on the caller's command. The connection must
        /// already be open, and any transaction is the caller's to manage.
        /// </summary>
        public void UpdatePromotion(MySqlCommand commande, float cout, float prix, DateTime debut, DateTime finVendant, DateTime finCoutant)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            commande.Parameters.Add("@cout", MySqlDbType.Float).Value = cout;
            commande.Parameters.Add("@prix", MySqlDbType.Float).Value = prix;
            commande.Parameters.Add("@debut", MySqlDbType.Date).Value = debut.Date;
            commande.Parameters.Add("@finVendant", MySqlDbType.Date).Value = finVendant.Date;
            commande.Parameters.Add("@finCoutant", MySqlDbType.Date).Value = finCoutant.Date;
            commande.CommandText = "update produit set cout_promotion = @cout, prix_promotion = @prix, du_promotion = @debut, au_promotion = @finVendant, fin_promo_coutant = @finCoutant, escompte_promotion = null where id = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Writes the given code to code_solvaria. It uses the argument, not the CodeSolvaria
        /// property. The blank-to-null rule that Insert applies is not applied here, so an empty
        /// string is stored as given.
        /// </summary>
        public void UpdateCodeFournisseur(string codeSolvaria)
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@codeFourn", MySqlDbType.String).Value = codeSolvaria;
                commande.CommandText = "update produit set code_solvaria = @codeFourn where id = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Changes the product number and the supplier code in one statement, so both columns are
        /// written together. The number is stored as given, without the upper-casing that Insert
        /// applies.
        /// </summary>
        public void UpdateCodeFournisseurEtNumero(string codeFourn, string numero)
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@codeFourn", MySqlDbType.String).Value = codeFourn;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                commande.CommandText = "update produit set Numero = @num,code_solvaria = @codeFourn where id = @idproduit;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Stores the enum's integer value in facturation_forfaitaire. The instance's own
        /// ENFacturationForfaitaire is left unchanged.
        /// </summary>
        public void UpdateFacturationForfaitaire(FacturationForfaitaire inclure)
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@inclure", MySqlDbType.String).Value = (int)inclure;
                commande.CommandText = "update produit set facturation_forfaitaire = @inclure where id = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Renames the product number through a Connexion built from the given database, address
        /// and pooling. The value is written as passed, so callers wanting the upper-case form
        /// Insert uses must convert it first.
        /// </summary>
        public void UpdateNumero(string numero, string database = null, string address = null, bool pooling = true)
        {
            using (Connexion cnx = new Connexion(database, address, pooling))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                commande.CommandText = "update produit set Numero = @num where id = @idproduit;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same update as the overload above, on the caller's already open command. This lets it
        /// run alongside other statements on that command.
        /// </summary>
        public void UpdateNumero(MySqlCommand commande,string numero)
        {
            commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = id;
            commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
            commande.CommandText = "update produit set Numero = @num where id = @idproduit;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Replaces both descriptions in one statement. Unlike Insert, the text is not upper-cased.
        /// </summary>
        public void UpdateDescription(string descripFr, string descripAn)
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@descripFr", MySqlDbType.String).Value = descripFr;
                commande.Parameters.Add("@descripAn", MySqlDbType.String).Value = descripAn;
                commande.CommandText = "update produit set descriptionfr = @descripFr, descriptionan = @descripAn where id = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Connection pooling is always requested here, whereas UpdateNumero and UpdatePromotion
        /// let the caller choose it.
        /// </summary>
        public void UpdateMarquePrivee(string marquePrivFr, string marquePrivAn, string database = null, string address = null)
        {
            using (Connexion cnx = new Connexion(database, address, true))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@marquePrivFr", MySqlDbType.String).Value = marquePrivFr;
                commande.Parameters.Add("@marquePrivAn", MySqlDbType.String).Value = marquePrivAn;
                commande.CommandText = "update produit set MarquePriveeFr = @marquePrivFr, MarquePriveeAn = @marquePrivAn where id = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same update as the overload above, on the caller's open command.
        /// </summary>
        public void UpdateMarquePrivee(MySqlCommand commande, string marquePrivFr, string marquePrivAn)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            commande.Parameters.Add("@marquePrivFr", MySqlDbType.String).Value = marquePrivFr;
            commande.Parameters.Add("@marquePrivAn", MySqlDbType.String).Value = marquePrivAn;
            commande.CommandText = "update produit set MarquePriveeFr = @marquePrivFr, MarquePriveeAn = @marquePrivAn where id = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Overwrites the stored average cost with the given value. The instance's coutMoyen field
        /// is not changed.
        /// </summary>
        public void UpdateCoutMoyen(double coutMoyen)
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@coutMoyen", MySqlDbType.Double).Value = coutMoyen;
                commande.CommandText = "update produit set coutmoyen = @coutMoyen where id = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Takes no argument and writes the instance's current EstNonTaxable. The caller must set
        /// that property before calling for the change to reach the row.
        /// </summary>
        public void UpdateNonTaxable()
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@nontaxable", MySqlDbType.Double).Value = EstNonTaxable;
                commande.CommandText = "update produit set non_taxable = @nontaxable where id = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
    }
}
