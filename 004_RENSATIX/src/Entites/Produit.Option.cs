/*
 * Reads and writes a product's options, the values inside each option (SousOption) and the priced
 * value combinations (Combinaison) in MySQL tables, and adds pricing fields to
 * InventaireRecherche. Most write methods open their own Connexion, bind parameters, run one
 * ExecuteNonQuery and close again. The Insert overloads that take a MySqlCommand run on a command
 * whose connection the caller has already opened. A combination row is addressed by its three
 * value ids rather than by an id of its own. Removing an option or value clears only its own
 * table, so rows in the combination tables must be reset or deleted through SousOption first.
 */
using MySqlConnector;
using System;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        public partial class InventaireRecherche
        {
            /// <summary>
            /// Pricing fields added to the search row by this part of the partial class; no code in
            /// this file reads or sets them.
            /// </summary>
            public Decimal PrixLiquidation { get; set; }
            public Decimal PrixPromotion { get; set; }
            public Decimal EscomptePromotion { get; set; }
            public String LiquidPromoDescription { get; set; }
        }
        public partial class Option
        {
            /// <summary>
            /// Starts as the id passed to the constructor and is overwritten with the generated key
            /// when Insert runs; Update, UpdateOrdre and Delete find the row by this value.
            /// </summary>
            public int IdOption { get; set; }
            /// <summary>
            /// Get-only, so the owning product is fixed at construction; both Insert overloads
            /// write it as the row's product key and no update changes it.
            /// </summary>
            public int IdProduit { get; }
            public int Ordre { get; set; }
            public String NomFr { get; set; }
            public String NomAn { get; set; }
            /// <summary>
            /// Neither Insert overload sets this value, because both write null into the row's last
            /// two columns, and no other method here writes it.
            /// </summary>
            public long? IdShopifyOption { get; set; }

            public int NouveauOrdre;

            /// <summary>
            /// Picks the name for the current interface language and falls back to the other
            /// language, then to NomFr. Example: interface in English, NomAn is "  " and NomFr is
            /// "Rouge", so the first test fails on whitespace and the call returns "Rouge". If both
            /// names are blank, NomFr comes back as it is, which may be null or whitespace.
            /// </summary>
            public String OptionToString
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

            /// <summary>
            /// For a row that does not exist yet, any idOption works, because Insert replaces it
            /// with the generated key.
            /// </summary>
            public Option(int idOption, int idProd)
            {
                IdOption = idOption;
                IdProduit = idProd;
            }
            /// <summary>
            /// Opens its own connection for one insert. The values list is positional: null lets
            /// the database generate the key, and the last two columns get null, so the list must
            /// follow the table's column order.
            /// </summary>
            public void Insert()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                    // Ordre is an int but is bound as a 16-bit parameter here and in every other
                    // statement that writes ordre.
                    commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                    commande.Parameters.Add("@nomFr", MySqlDbType.String).Value = NomFr;
                    commande.Parameters.Add("@nomAn", MySqlDbType.String).Value = NomAn;
                    commande.CommandText = "insert into produit_option values(null,@idProd,@ordre,@nomFr,@nomAn,null,null);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    // LastInsertedId is a long; Convert.ToInt32 throws OverflowException if the
                    // generated key is past int range.
                    IdOption = Convert.ToInt32(commande.LastInsertedId);
                }
            }
            /// <summary>
            /// Uses the caller's command and does not open or close its connection, so several
            /// inserts can share one connection. CommandText is replaced, so earlier text on the
            /// command is lost. Clearing the parameters afterwards lets the next call on the same
            /// command add the same names again.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                commande.Parameters.Add("@nomFr", MySqlDbType.String).Value = NomFr;
                commande.Parameters.Add("@nomAn", MySqlDbType.String).Value = NomAn;
                commande.CommandText = "insert into produit_option values(null,@idProd,@ordre,@nomFr,@nomAn,null,null);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdOption = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Matches on IdOption only and writes the order and both names. The product key and
            /// the two trailing columns are left unchanged. If no row has that id, nothing changes
            /// and no error is raised.
            /// </summary>
            public void Update()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdOption;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                    commande.Parameters.Add("@nomFr", MySqlDbType.String).Value = NomFr;
                    commande.Parameters.Add("@nomAn", MySqlDbType.String).Value = NomAn;
                    commande.CommandText = "update produit_option set ordre = @ordre, nom_fr = @nomFr, nom_an = @nomAn where idoption = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Writes the ordre argument straight to the row but leaves the Ordre property
            /// unchanged, so the object keeps its old order until the caller sets it.
            /// </summary>
            public void UpdateOrdre(int ordre)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = IdOption;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
                    commande.CommandText = "update produit_option set ordre = @ordre where idoption = @idOpt;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Sends two statements in one round trip: the option's values are deleted first, then
            /// the option itself, so no value row is left pointing at a removed option.
            /// Combination, image and characteristic rows that use those values are not touched;
            /// clear them through SousOption.DeleteCombinaison or UpdateCombinaisonAZero
            /// beforehand.
            /// </summary>
            public void Delete()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = IdOption;
                    commande.CommandText += "delete from produit_sous_option where idoption = @idOpt;";
                    commande.CommandText += "delete from produit_option where idoption = @idOpt;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// One value inside an option, tied to its option by IdOption and ordered by Ordre. Its
            /// id is what the three idsous_option_0N columns of the combination tables hold.
            /// </summary>
            public class SousOption
            {
                public int IdSousOption { get; set; }
                public int IdOption { get; }
                public int Ordre { get; set; }
                public String NomFr { get; set; }
                public String NomAn { get; set; }

                public bool Traduit;

                /// <summary>
                /// Uses the same language fallback as OptionToString: the current language's name
                /// if it is not blank, otherwise NomAn, otherwise NomFr even when that is blank or
                /// null.
                /// </summary>
                public String SousOptionToString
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

                public SousOption(int idSousOption, int idOption)
                {
                    IdSousOption = idSousOption;
                    IdOption = idOption;
                }
                /// <summary>
                /// Opens its own connection and inserts the five positional columns: generated key,
                /// option id, order and the two names. It then stores the new key in IdSousOption.
                /// </summary>
                public void Insert()
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = IdOption;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                        commande.Parameters.Add("@nomFr", MySqlDbType.String).Value = NomFr;
                        commande.Parameters.Add("@nomAn", MySqlDbType.String).Value = NomAn;
                        commande.CommandText = "insert into produit_sous_option values(null,@idOpt,@ordre,@nomFr,@nomAn);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                        IdSousOption = Convert.ToInt32(commande.LastInsertedId);
                    }
                }
                /// <summary>
                /// Same insert on a caller-opened command; the parameters are cleared afterwards so
                /// the command can be reused for the next value.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = IdOption;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                    commande.Parameters.Add("@nomFr", MySqlDbType.String).Value = NomFr;
                    commande.Parameters.Add("@nomAn", MySqlDbType.String).Value = NomAn;
                    commande.CommandText = "insert into produit_sous_option values(null,@idOpt,@ordre,@nomFr,@nomAn);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    IdSousOption = Convert.ToInt32(commande.LastInsertedId);
                }
                /// <summary>
                /// Matches on IdSousOption and rewrites the order and both names; the option the
                /// value belongs to cannot change.
                /// </summary>
                public void Update()
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdSousOption;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                        commande.Parameters.Add("@nomFr", MySqlDbType.String).Value = NomFr;
                        commande.Parameters.Add("@nomAn", MySqlDbType.String).Value = NomAn;
                        commande.CommandText = "update produit_sous_option set ordre = @ordre, nom_fr = @nomFr, nom_an = @nomAn where idsous_option = @id;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// ordre is the position, 1 to 3, of this value's option, and it picks which
                /// idsous_option_0N column is reset. Example: ordre 2 and IdSousOption 57 sets
                /// idsous_option_02 from 57 to 0. Other columns of those rows keep their values.
                /// With ordre outside 1 to 3, none of the branches assigns a statement.
                /// </summary>
                public void UpdateCombinaisonAZero(int ordre, int idProduitMaitre)
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduitMaitre;
                        commande.Parameters.Add("@idSousOption", MySqlDbType.Int32).Value = IdSousOption;
                        // Images and characteristics are reset only where they reference this
                        // value. The combination table is reset only for the master product's rows
                        // that reference this value.
                        if (ordre == 1)
                            commande.CommandText = "update produit_sous_option_combinaison_caracteristique set idsous_option_01 = 0 where idsous_option_01 = @idSousOption; " +
                                "update produit_sous_option_combinaison_image set idsous_option_01 = 0 where idsous_option_01 = @idSousOption; " +
                                "update produit_sous_option_combinaison set idsous_option_01 = 0 where idproduit_maitre = @idProd && idsous_option_01 = @idSousOption;";
                        else if (ordre == 2)
                            commande.CommandText = "update produit_sous_option_combinaison_caracteristique set idsous_option_02 = 0 where idsous_option_02 = @idSousOption; " +
                                "update produit_sous_option_combinaison_image set idsous_option_02 = 0 where idsous_option_02 = @idSousOption;" +
                                "update produit_sous_option_combinaison set idsous_option_02 = 0 where idproduit_maitre = @idProd && idsous_option_02 = @idSousOption;";
                        else if (ordre == 3)
                            commande.CommandText = "update produit_sous_option_combinaison_caracteristique set idsous_option_03 = 0 where idsous_option_03 = @idSousOption; " +
                                "update produit_sous_option_combinaison_image set idsous_option_03 = 0 where idsous_option_03 = @idSousOption;" +
                                "update produit_sous_option_combinaison set idsous_option_03 = 0 where idproduit_maitre = @idProd && idsous_option_03 = @idSousOption;";
                        // All three statements in the chosen branch go to the server in this
                        // single ExecuteNonQuery.
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Writes the ordre argument to the row only; the Ordre property keeps its old
                /// value.
                /// </summary>
                public void UpdateOrdre(int ordre)
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = IdSousOption;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
                        commande.CommandText = "update produit_sous_option set ordre = @ordre where idsous_option = @idOpt;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Removes only the value row. Combination, image and characteristic rows that
                /// still hold this id remain until DeleteCombinaison or UpdateCombinaisonAZero has
                /// run for it.
                /// </summary>
                public void Delete()
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = IdSousOption;
                        commande.CommandText = "delete from produit_sous_option where idsous_option = @idOpt;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// ordre picks the idsous_option_0N column in the same way as
                /// UpdateCombinaisonAZero. Characteristic and image rows are deleted before the
                /// combination rows. Unlike the reset, these deletes are not limited to one master
                /// product. Example: ordre 3 and IdSousOption 12 delete every row of the three
                /// tables whose idsous_option_03 is 12.
                /// </summary>
                public void DeleteCombinaison(int ordre)
                {

                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = IdSousOption;
                        if (ordre == 1)
                            commande.CommandText += "delete from produit_sous_option_combinaison_caracteristique where idsous_option_01 = @idOpt;" +
                                "delete from produit_sous_option_combinaison_image where idsous_option_01 = @idOpt;" +
                                "delete from produit_sous_option_combinaison where idsous_option_01 = @idOpt;";
                        else if (ordre == 2)
                            commande.CommandText += "delete from produit_sous_option_combinaison_caracteristique where idsous_option_02 = @idOpt;" +
                                "delete from produit_sous_option_combinaison_image where idsous_option_02 = @idOpt;" +
                                "delete from produit_sous_option_combinaison where idsous_option_02 = @idOpt;";
                        else if (ordre == 3)
                            commande.CommandText += "delete from produit_sous_option_combinaison_caracteristique where idsous_option_03 = @idOpt;" +
                                "delete from produit_sous_option_combinaison_image where idsous_option_03 = @idOpt;" +
                                "delete from produit_sous_option_combinaison where idsous_option_03 = @idOpt;";

                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
            }
            public partial class Combinaison
            {
                /// <summary>
                /// Display names for the three values of the combination; no method in this file
                /// reads or writes them.
                /// </summary>
                public string SousOption01Fr;
                public string SousOption01An;
                public string SousOption02Fr;
                public string SousOption02An;
                public string SousOption03Fr;
                public string SousOption03An;
                public string CodeProduit;
                public long ShopifyVariant2;
                /// <summary>
                /// The three value ids together locate the combination row in Update and
                /// UpdateCombinaisonPK. They are get-only, so a changed key needs a new object. 0
                /// is the value UpdateCombinaisonAZero writes when a value is detached from a slot.
                /// </summary>
                public int IdSousOption01 { get; }
                public int IdSousOption02 { get; }
                public int IdSousOption03 { get; }
                /// <summary>
                /// Written only by the Insert overloads; Update and UpdateCombinaisonPK do not
                /// filter on it.
                /// </summary>
                public int IdProduitMaitre { get; set; }
                /// <summary>
                /// Nullable product link; Insert and Update turn zero or negative values into null
                /// before binding.
                /// </summary>
                public int? IdProduit { get; set; }
                public decimal Cout { get; set; }
                public decimal Prix { get; set; }
                public decimal? PrixComparer { get; set; }
                public decimal? Poid { get; set; }
                /// <summary>
                /// Bound as an Int32 parameter; a null unit stays null in the row.
                /// </summary>
                public MesurePoid? UniteMesurePoid { get; set; }
                public bool Desactiver { get; set; }
                public long ShopifyVariant { get; set; }
                public bool RetarderSynchro { get; set; }
                public DateTime? DateEnVigueurEnLigne { get; set; }

                /// <summary>
                /// The order of the arguments decides which value lands in slot 01, 02 or 03, and
                /// therefore which column each id matches in every statement.
                /// </summary>
                public Combinaison(int idSousOption01, int idSousOption02, int idSousOption03, int idProduitMaitre)
                {
                    IdSousOption01 = idSousOption01;
                    IdSousOption02 = idSousOption02;
                    IdSousOption03 = idSousOption03;
                    IdProduitMaitre = idProduitMaitre;
                }
                /// <summary>
                /// Zero or negative IdProduit, PrixComparer and Poid are replaced by null before
                /// the insert. A null value stays null because a lifted comparison with null is
                /// false. Example: Poid 0.0 becomes null, -1 becomes null and 2.5 is kept. The
                /// change is made on the object itself, so it still shows null after the call.
                /// </summary>
                public void Insert()
                {
                    if (IdProduit <= 0)
                        IdProduit = null;

                    if (PrixComparer <= 0.0m)
                        PrixComparer = null;

                    if (Poid <= 0.0m)
                        Poid = null;

                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        commande.Parameters.Add("@idProdMaitre", MySqlDbType.Int32).Value = IdProduitMaitre;
                        commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                        commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                        commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                        commande.Parameters.Add("@prixComp", MySqlDbType.Decimal).Value = PrixComparer;
                        commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Poid;
                        commande.Parameters.Add("@umPoid", MySqlDbType.Int32).Value = UniteMesurePoid;
                        commande.Parameters.Add("@retarderSync", MySqlDbType.Int16).Value = Convert.ToBoolean(RetarderSynchro);
                        commande.Parameters.Add("@dateEnVigueur", MySqlDbType.Date).Value = DateEnVigueurEnLigne;
                        // Positional insert of fifteen values. The literals null, 0 and null fill
                        // the three columns between the weight unit and retarder_synchro, so the
                        // list must follow the table's column order. MySQL accepts insert without
                        // the into keyword.
                        commande.CommandText = "insert produit_sous_option_combinaison values(@idOpt01,@idOpt02,@idOpt03,@idProdMaitre,@idproduit,@cout,@prix,@prixComp,@poid,@umPoid,null,0,null, @retarderSync,@dateEnVigueur);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Same normalisation and insert on a caller-opened command; its connection is left
                /// open and the parameters are cleared for the next combination.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    if (IdProduit <= 0)
                        IdProduit = null;

                    if (PrixComparer <= 0.0m)
                        PrixComparer = null;

                    if (Poid <= 0.0m)
                        Poid = null;

                    commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                    commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                    commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                    commande.Parameters.Add("@idProdMaitre", MySqlDbType.Int32).Value = IdProduitMaitre;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                    commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                    commande.Parameters.Add("@prixComp", MySqlDbType.Decimal).Value = PrixComparer;
                    commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Poid;
                    commande.Parameters.Add("@umPoid", MySqlDbType.Int32).Value = UniteMesurePoid;
                    commande.Parameters.Add("@retarderSync", MySqlDbType.Int16).Value = Convert.ToBoolean(RetarderSynchro);
                    commande.Parameters.Add("@dateEnVigueur", MySqlDbType.Date).Value = DateEnVigueurEnLigne;
                    commande.CommandText = "insert produit_sous_option_combinaison values(@idOpt01,@idOpt02,@idOpt03,@idProdMaitre,@idproduit,@cout,@prix,@prixComp,@poid,@umPoid,null,0,null, @retarderSync,@dateEnVigueur);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Applies the same null normalisation, then rewrites the product link, cost,
                /// price, weight, unit, sync delay and online start date. The row is matched on the
                /// three value ids alone, so every combination sharing those ids is updated
                /// whatever its master product.
                /// </summary>
                public void Update()
                {
                    if (IdProduit <= 0)
                        IdProduit = null;

                    if (PrixComparer <= 0.0m)
                        PrixComparer = null;

                    if (Poid <= 0.0m)
                        Poid = null;

                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                        commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                        commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                        commande.Parameters.Add("@prixComp", MySqlDbType.Decimal).Value = PrixComparer;
                        commande.Parameters.Add("@poid", MySqlDbType.Decimal).Value = Poid;
                        commande.Parameters.Add("@umPoid", MySqlDbType.Int32).Value = UniteMesurePoid;
                        commande.Parameters.Add("@retarderSync", MySqlDbType.Int16).Value = Convert.ToBoolean(RetarderSynchro);
                        commande.Parameters.Add("@dateEnVigueur", MySqlDbType.Date).Value = DateEnVigueurEnLigne;
                        commande.CommandText = "update produit_sous_option_combinaison set idproduit = @idProd, cout = @cout, prix = @prix, poid = @poid, um_poid = @umPoid," +
                            " retarder_synchro = @retarderSync, date_en_vigueur_en_ligne = @dateEnVigueur where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Rekeys a combination from its current three value ids to the three given ones.
                /// Images and characteristics are moved first, then the combination row. Each
                /// statement matches all three old ids and is not limited to a master product.
                /// Example: old key (5, 8, 0) with arguments (5, 9, 0) moves every matching row to
                /// (5, 9, 0). The object keeps the old ids, so a new Combinaison is needed to
                /// address the moved row.
                /// </summary>
                public void UpdateCombinaisonPK(int idNouveauSo1, int idNouveauSo2, int idNouveauSo3)
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = IdSousOption01;
                        commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = IdSousOption02;
                        commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = IdSousOption03;
                        commande.Parameters.Add("@idNewOpt01", MySqlDbType.Int32).Value = idNouveauSo1;
                        commande.Parameters.Add("@idNewOpt02", MySqlDbType.Int32).Value = idNouveauSo2;
                        commande.Parameters.Add("@idNewOpt03", MySqlDbType.Int32).Value = idNouveauSo3;
                        commande.CommandText = "update produit_sous_option_combinaison_image set idsous_option_01 = @idNewOpt01,idsous_option_02 = @idNewOpt02,idsous_option_03 = @idNewOpt03 where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;" +
                            "update produit_sous_option_combinaison_caracteristique set idsous_option_01 = @idNewOpt01,idsous_option_02 = @idNewOpt02,idsous_option_03 = @idNewOpt03 where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;" +
                            "update produit_sous_option_combinaison set idsous_option_01 = @idNewOpt01,idsous_option_02 = @idNewOpt02,idsous_option_03 = @idNewOpt03 where idsous_option_01 = @idOpt01 && idsous_option_02 = @idOpt02 && idsous_option_03 = @idOpt03;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
            }
        }
    }
}
