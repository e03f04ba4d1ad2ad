/*
 * Models one inventory update batch, a row of inventaire_update, with nested record types for its
 * stored files, per-product rows, promotion dates, merchant links and an export shape. Most
 * persistence methods open a Connexion, bind typed parameters, run one statement and close. Enums
 * and booleans are written as Int16 numbers. ProduitUpdate differs: its Insert, Update,
 * UpdateRetarderSynchro and Delete only return SQL text, and the string values inside that text
 * are queued in a static parameter list shared by every instance. ExecuteQueryText later attaches
 * and empties that queue, so building text and executing it must happen as a pair. After Insert,
 * IdInventaireUpdate holds the new row's id, which the nested rows use as their link to the batch.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using System.Windows.Forms;
using RENSATIX;
using RENSATIX.Entites;
using static RENSATIX.Entites.Produit;

namespace RENSATIX.Solvaria_Regroupement
{
    /// <summary>
    /// The outer class carries the batch columns. The nested types point back to a batch through
    /// their own IdInventaireUpdate value.
    /// </summary>
    public class InventaireUpdate
    {
        /// <summary>
        /// One row of inventaire_update_state, pairing a file held as raw bytes with a TypeUpdate,
        /// a name and a default flag. Insert does not read back the generated id, so IdState must
        /// already come from the database before Update or Delete can target a row.
        /// </summary>
        public class InventaireUpdateState
        {
            public int IdState { get; set; }
            /// <summary>
            /// Stored as its enum position through Convert.ToInt16, so promotion is 0 and
            /// changementcode is 4.
            /// </summary>
            public TypeUpdate Type { get; set; }
            public byte[] Fichier { get; set; }
            public bool Defaut { get; set; }
            public string Nom { get; set; }

            /// <summary>
            /// Only stores the values; nothing touches the database until Insert, Update or Delete
            /// is called.
            /// </summary>
            public InventaireUpdateState(int idstate, TypeUpdate typeupdate, byte[] file, string nom, bool def)
            {
                IdState = idstate;
                Type = typeupdate;
                Fichier = file;
                Nom = nom;
                Defaut = def;
            }

            /// <summary>
            /// Positional insert: the table's columns must be in the order id, type, file, name,
            /// default, with null sent for the first one. IdState is left unchanged afterwards.
            /// </summary>
            public void Insert()
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = Convert.ToInt16(Type);
                    cmd.Parameters.Add("@fichier", MySqlDbType.LongBlob).Value = Fichier;
                    cmd.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                    // false is stored as 0 and true as 1.
                    cmd.Parameters.Add("@defaut", MySqlDbType.Int16).Value = Convert.ToInt16(Defaut);
                    cmd.CommandText = "insert into inventaire_update_state values(null, @type, @fichier,@nom,@defaut);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Only defaut and fichier change. Type is bound and Nom is held, but neither is in the
            /// SET list, so a row keeps its inserted type and name.
            /// </summary>
            public void Update()
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idstate", MySqlDbType.Int32).Value = IdState;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = Convert.ToInt16(Type);
                    cmd.Parameters.Add("@fichier", MySqlDbType.LongBlob).Value = Fichier;                    
                    cmd.Parameters.Add("@defaut", MySqlDbType.Int16).Value = Convert.ToInt16(Defaut);
                    cmd.CommandText = "update inventaire_update_state set defaut = @defaut, fichier = @fichier where id_state = @idstate;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes the row whose id_state equals IdState; an id that matches nothing affects no
            /// row.
            /// </summary>
            public void Delete()
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idstate", MySqlDbType.Int32).Value = IdState;                    
                    cmd.CommandText = "delete from inventaire_update_state  where id_state = @idstate;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// One product line of a batch in produit_update, linked by IdInventaireUpdate and
        /// IdProduit. Its write methods return SQL text instead of executing it, so several
        /// statements can be concatenated and run in one ExecuteQueryText call.
        /// </summary>
        public class ProduitUpdate
        {
            public DateTime DateDebut;
            public DateTime DateFin;
            public DateTime DateFinCoutant;

            /// <summary>
            /// Row id of produit_update, used by the instance UpdateRetarderSynchro and by Delete.
            /// Insert sends null for that column instead.
            /// </summary>
            public int IdProduitUpdate { get; set; }
            /// <summary>
            /// Batch id written inline by Insert, and with IdProduit the key that Update matches
            /// on.
            /// </summary>
            public int IdInventaireUpdate { get; set; }
            public int IdProduit { get; set; }
            public string CodeProduit { get; set; }
            public string CodeSolvaria { get; set; }
            public string DescriptionFr { get; set; }
            public string DescriptionAn { get; set; }
            public bool EstActif { get; set; }
            public decimal PrixCoutant { get; set; }
            public decimal PrixDetail { get; set; }
            public decimal CoutPrecedent { get; set; }
            public decimal PrixPrecedent { get; set; }
            public string AncienCode { get; set; }
            public bool Retire { get; set; }
            public bool Discontinue { get; set; }
            public bool NouveauProduit { get; set; }
            public bool SelectionPartiel { get; set; }
            public float Longueur { get; set; }
            public float Largeur { get; set; }
            public string Couleur { get; set; }
            public string Style { get; set; }
            public decimal NbrUnite { get; set; }
            public decimal PcTotal { get; set; }
            public int IdCategorie { get; set; }
            public int IdUniteMesure { get; set; }
            public string Fournisseur { get; set; }
            public int IdUniteAchat { get; set; }
            public string MarquePriveeFr { get; set; }
            public string MarquePriveeAn { get; set; }
            public string DescriptionAcombaFr { get; set; }
            public string DescriptionAcombaAn { get; set; }
            public string Collection { get; set; }
            /// <summary>
            /// Written as its enum number through Convert.ToInt16.
            /// </summary>
            public ControleDeLaQuantite ControleQteVendue { get; set; }
            public string Cup { get; set; }
            public decimal BoiteParPalette { get; set; }
            public bool SeVendEnLigne { get; set; }
            public bool HorsPogramme { get; set; }
            public bool ConceptF { get; set; }
            public decimal Poids { get; set; }
            /// <summary>
            /// When null, the SQL literal null goes into um_poid; otherwise the enum's number is
            /// written.
            /// </summary>
            public MesurePoid? UniteMesurePoids { get; set; }
            public decimal Epaisseur { get; set; }
            public decimal EnMultipleDe { get; set; }
            public bool NonTaxable { get; set; }
            public decimal PDSF { get; set; }

            /// <summary>
            /// Copies every argument as given, except code_solvaria.
            /// </summary>
            public ProduitUpdate(int idproduitUpdate, int idinventaire_update, int idproduit, string code, string code_solvaria, string des_fr, string des_an, bool actif, decimal prix_coutant, decimal prix_detail, decimal cout_precedent, decimal prix_precedent, bool retire, bool discontinue, bool nouveau, bool selection, float longueur, float largeur, string couleur, string style, decimal nbrUnite, decimal pctotal, int idcategorie, int idunitemesure, string fournisseur, int iduniteachat, string marquefr, string marquean, string acombafr, string acombaan, string collect, ControleDeLaQuantite controleqte, string cup, decimal boiteparpalette, bool sevendenligne, bool horsprogramme, bool conceptf, decimal poids, MesurePoid? umpoids, decimal epaisseur, decimal enmultiplede, bool non_taxable, decimal pdsf)
            {
                IdProduitUpdate = idproduitUpdate;
                IdInventaireUpdate = idinventaire_update;
                IdProduit = idproduit;
                CodeProduit = code;
                // A null Solvaria code becomes an empty string, so Valeur later binds "" for
                // code_solvaria. The other strings are bound as passed.
                CodeSolvaria = code_solvaria == null ? "" : code_solvaria;
                DescriptionFr = des_fr;
                DescriptionAn = des_an;
                EstActif = actif;
                PrixCoutant = prix_coutant;
                PrixDetail = prix_detail;
                CoutPrecedent = cout_precedent;
                PrixPrecedent = prix_precedent;
                Retire = retire;
                Discontinue = discontinue;
                NouveauProduit = nouveau;
                SelectionPartiel = selection;
                Longueur = longueur;
                Largeur = largeur;
                Couleur = couleur;
                Style = style;
                NbrUnite = nbrUnite;
                PcTotal = pctotal;
                IdCategorie = idcategorie;
                IdUniteMesure = idunitemesure;
                Fournisseur = fournisseur;
                IdUniteAchat = iduniteachat;
                MarquePriveeFr = marquefr;
                MarquePriveeAn = marquean;
                DescriptionAcombaFr = acombafr;
                DescriptionAcombaAn = acombaan;
                Collection = collect;
                ControleQteVendue = controleqte;
                Cup = cup;
                BoiteParPalette = boiteparpalette;
                SeVendEnLigne = sevendenligne;
                HorsPogramme = horsprogramme;
                ConceptF = conceptf;
                Poids = poids;
                UniteMesurePoids = umpoids;
                Epaisseur = epaisseur;
                EnMultipleDe = enmultiplede;
                NonTaxable = non_taxable;
                PDSF = pdsf;
            }

            // Les textes des requêtes rendues ici y sont des paramètres, qu'ExecuteQueryText lie à la commande qui les exécute.
            private static readonly List<MySqlParameter> parametres = new List<MySqlParameter>();
            private static int noParametre;

            /// <summary>
            /// Creates a parameter holding the text, queues it in parametres and returns its name,
            /// which the caller places in the SQL instead of the value itself. C# evaluates the
            /// string.Format arguments left to right, so names are numbered in argument order.
            /// </summary>
            private static string Valeur(string texte)
            {
                MySqlParameter parametre = new MySqlParameter("@pu" + noParametre++, texte);
                parametres.Add(parametre);
                return parametre.ParameterName;
            }

            /// <summary>
            /// Builds, without running, a positional insert: null for the first column, then the
            /// batch id and product id, then the remaining columns in table order. Thirteen string
            /// values become queued parameters, while ids, numbers and flags are written inline.
            /// Each decimal is turned to text and its comma replaced by a point, so a French
            /// culture still yields an SQL number; for example, 12,5 becomes 12.5. Because these
            /// arguments are already strings, the :0.00 specifiers do not round them.
            /// </summary>
            public string Insert()
            {
                return string.Format("insert into produit_update values(null, {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7:0.00}, {8:0.00}, {9:0.00}, {10:0.00},{11},{12},{13},{14},{15:0.00},{16:0.00},{17},{18},{19:0.00},{20:0.00},{21}, {22},{23},{24},{25},{26},{27},{28},{29},{30},{31},{32:0.00},{33}, {34}, {35},{36:0.00},{37},{38:0.00},{39:0.0000},{40},{41});", IdInventaireUpdate, IdProduit, Valeur(CodeProduit), Valeur(CodeSolvaria), Valeur(DescriptionFr), Valeur(DescriptionAn), Convert.ToInt16(EstActif), PrixCoutant.ToString().Replace(",", "."), PrixDetail.ToString().Replace(",", "."), CoutPrecedent.ToString().Replace(",", "."), PrixPrecedent.ToString().Replace(",", "."), Convert.ToInt16(Retire), Convert.ToInt16(Discontinue), Convert.ToInt16(NouveauProduit), Convert.ToInt16(SelectionPartiel), Longueur.ToString().Replace(",", "."), Largeur.ToString().Replace(",", "."), Valeur(Couleur), Valeur(Style), NbrUnite.ToString().Replace(",", "."), PcTotal.ToString().Replace(",", "."), IdCategorie, IdUniteMesure, Valeur(Fournisseur), IdUniteAchat, Valeur(MarquePriveeFr), Valeur(MarquePriveeAn), Valeur(DescriptionAcombaFr), Valeur(DescriptionAcombaAn), Valeur(Collection), Convert.ToInt16(ControleQteVendue), Valeur(Cup), BoiteParPalette.ToString().Replace(",", "."), Convert.ToInt16(SeVendEnLigne), Convert.ToInt16(HorsPogramme), Convert.ToInt16(ConceptF), Poids.ToString().Replace(",", "."), UniteMesurePoids == null ? "null" : Convert.ToInt16(UniteMesurePoids).ToString(), Epaisseur.ToString().Replace(",", "."), EnMultipleDe.ToString().Replace(",", "."), Convert.ToInt16(NonTaxable), PDSF.ToString().Replace(",", "."));
            }

            /// <summary>
            /// Writes the same values as Insert minus the two ids. It matches on idproduit and
            /// idinventaire_update, so every row of that product inside this batch receives them.
            /// The float dimensions pass through Convert.ToDecimal before formatting. The text
            /// queues thirteen parameters and must be run through ExecuteQueryText.
            /// </summary>
            public string Update()
            {
                return string.Format("update produit_update set code_produit = {0}, code_solvaria = {1}, description_fr = {2}, description_an = {3}, actif = {4}, prix_coutant = {5:0.00}, prix_detail = {6:0.00}, cout_precedent = {7:0.00}, prix_precedent = {8:0.00},retire = {9}, discontinue = {10},nouveau = {11}, selection_partiel = {12}, longueur = {13:0.00}, largeur = {14:0.00}, couleur = {15}, style = {16}, nbre_unite = {17:0.00}, contenant_total = {18:0.00}, id_categorie = {19}, id_unite_mesure = {20}, fournisseur = {21}, id_unite_achat = {22}, marque_privee_fr = {23}, marque_privee_an = {24}, description_acomba_fr = {25}, description_acomba_an = {26}, collection = {27},controle_qte_vendue = {28}, cup = {29}, boite_par_palette = {30:0.00}, se_vend_en_ligne = {31},hors_programme={32},concept_f={33},poids={34:0.00},um_poid={35},epaisseur={36:0.00},en_multiple_de={37:0.0000},non_taxable={38},pdsf={39} where idproduit = {40} and idinventaire_update = {41};", Valeur(CodeProduit), Valeur(CodeSolvaria), Valeur(DescriptionFr), Valeur(DescriptionAn), Convert.ToInt16(EstActif), PrixCoutant.ToString().Replace(",", "."), PrixDetail.ToString().Replace(",", "."), CoutPrecedent.ToString().Replace(",", "."), PrixPrecedent.ToString().Replace(",", "."), Convert.ToInt16(Retire), Convert.ToInt16(Discontinue), Convert.ToInt16(NouveauProduit), Convert.ToInt16(SelectionPartiel), Convert.ToDecimal(Longueur).ToString().Replace(",", "."), Convert.ToDecimal(Largeur).ToString().Replace(",", "."), Valeur(Couleur), Valeur(Style), NbrUnite.ToString().Replace(",", "."), PcTotal.ToString().Replace(",", "."), IdCategorie, IdUniteMesure, Valeur(Fournisseur), IdUniteAchat, Valeur(MarquePriveeFr), Valeur(MarquePriveeAn), Valeur(DescriptionAcombaFr), Valeur(DescriptionAcombaAn), Valeur(Collection), Convert.ToInt16(ControleQteVendue), Valeur(Cup), BoiteParPalette.ToString().Replace(",", "."), Convert.ToInt16(SeVendEnLigne), Convert.ToInt16(HorsPogramme), Convert.ToInt16(ConceptF), Poids.ToString().Replace(",", "."), UniteMesurePoids == null ? "null" : Convert.ToInt16(UniteMesurePoids).ToString(), Epaisseur.ToString().Replace(",", "."), EnMultipleDe.ToString().Replace(",", "."), Convert.ToInt16(NonTaxable), PDSF.ToString().Replace(",", "."), IdProduit, IdInventaireUpdate);
            }

            /// <summary>
            /// Writes the same column list as Update but targets only the row whose
            /// idproduit_update equals IdProduitUpdate, so it does not depend on IdProduit or
            /// IdInventaireUpdate.
            /// </summary>
            public string UpdateRetarderSynchro()
            {
                return string.Format("update produit_update set code_produit = {0}, code_solvaria = {1}, description_fr = {2}, description_an = {3}, actif = {4}, prix_coutant = {5:0.00}, prix_detail = {6:0.00}, cout_precedent = {7:0.00}, prix_precedent = {8:0.00},retire = {9}, discontinue = {10},nouveau = {11}, selection_partiel = {12}, longueur = {13:0.00}, largeur = {14:0.00}, couleur = {15}, style = {16}, nbre_unite = {17:0.00}, contenant_total = {18:0.00}, id_categorie = {19}, id_unite_mesure = {20}, fournisseur = {21}, id_unite_achat = {22}, marque_privee_fr = {23}, marque_privee_an = {24}, description_acomba_fr = {25}, description_acomba_an = {26}, collection = {27},controle_qte_vendue = {28}, cup = {29}, boite_par_palette = {30:0.00}, se_vend_en_ligne = {31},hors_programme={32},concept_f={33},poids={34:0.00},um_poid={35},epaisseur={36:0.00},en_multiple_de={37:0.0000},non_taxable={38}, pdsf={39} where idproduit_update = {40};", Valeur(CodeProduit), Valeur(CodeSolvaria), Valeur(DescriptionFr), Valeur(DescriptionAn), Convert.ToInt16(EstActif), PrixCoutant.ToString().Replace(",", "."), PrixDetail.ToString().Replace(",", "."), CoutPrecedent.ToString().Replace(",", "."), PrixPrecedent.ToString().Replace(",", "."), Convert.ToInt16(Retire), Convert.ToInt16(Discontinue), Convert.ToInt16(NouveauProduit), Convert.ToInt16(SelectionPartiel), Convert.ToDecimal(Longueur).ToString().Replace(",", "."), Convert.ToDecimal(Largeur).ToString().Replace(",", "."), Valeur(Couleur), Valeur(Style), NbrUnite.ToString().Replace(",", "."), PcTotal.ToString().Replace(",", "."), IdCategorie, IdUniteMesure, Valeur(Fournisseur), IdUniteAchat, Valeur(MarquePriveeFr), Valeur(MarquePriveeAn), Valeur(DescriptionAcombaFr), Valeur(DescriptionAcombaAn), Valeur(Collection), Convert.ToInt16(ControleQteVendue), Valeur(Cup), BoiteParPalette.ToString().Replace(",", "."), Convert.ToInt16(SeVendEnLigne), Convert.ToInt16(HorsPogramme), Convert.ToInt16(ConceptF), Poids.ToString().Replace(",", "."), UniteMesurePoids == null ? "null" : Convert.ToInt16(UniteMesurePoids).ToString(), Epaisseur.ToString().Replace(",", "."), EnMultipleDe.ToString().Replace(",", "."), Convert.ToInt16(NonTaxable), PDSF.ToString().Replace(",", "."), IdProduitUpdate);
            }

            /// <summary>
            /// Returns delete text with the id inlined and queues no parameter, so it can be
            /// concatenated with the other generated statements.
            /// </summary>
            public string Delete() { return "delete from produit_update  where idproduit_update = " + IdProduitUpdate.ToString() + ";"; }

            /// <summary>
            /// Runs at once and does not use the parameter queue. estCombinaison chooses between
            /// produit_sous_option_combinaison (alias psoc) and stock_en_ligne joined to stock
            /// (aliases sel and s). produits is appended verbatim after where, so it must be a
            /// non-empty condition written with those aliases. Setting the flag to false also
            /// clears date_en_vigueur_en_ligne. This pairs with UpdateDateEntreeEnVigueurSynchro,
            /// which sets the flag to 1 whenever it stores a date.
            /// </summary>
            public static void UpdateRetarderSynchro(bool valeur, bool estCombinaison, string produits)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@value", MySqlDbType.Int16).Value = Convert.ToInt16(valeur);

                    if (estCombinaison)
                    {
                        cmd.CommandText = "update produit_sous_option_combinaison as psoc set psoc.retarder_synchro = @value ";

                        if (!valeur)
                            cmd.CommandText += ", psoc.date_en_vigueur_en_ligne = null ";

                        cmd.CommandText += " where " + produits;
                    }
                    else
                    {
                        // The join to stock lets the caller's condition filter on columns of s as
                        // well as sel.
                        cmd.CommandText = "update stock_en_ligne as sel join stock as s on s.id = sel.idstock set sel.retarder_synchro = @value ";

                        if (!valeur)
                            cmd.CommandText += ", sel.date_en_vigueur_en_ligne = null ";

                        cmd.CommandText += " where " + produits;
                    }

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Mirror of UpdateRetarderSynchro for the date column, using the same tables, aliases
            /// and verbatim where text. A non-null date also sets retarder_synchro to 1 on the same
            /// rows. A null date only assigns the date column and leaves the flag as it was.
            /// </summary>
            public static void UpdateDateEntreeEnVigueurSynchro(DateTime? date, bool estCombinaison, string produits)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@value", MySqlDbType.DateTime).Value = date;

                    if (estCombinaison)
                    {
                        cmd.CommandText = "update produit_sous_option_combinaison as psoc set psoc.date_en_vigueur_en_ligne = @value ";

                        if (date != null)
                            cmd.CommandText += ", psoc.retarder_synchro = 1 ";

                        cmd.CommandText += " where " + produits;
                    }
                    else
                    {
                        cmd.CommandText = "update stock_en_ligne as sel join stock as s on s.id = sel.idstock set sel.date_en_vigueur_en_ligne = @value ";

                        if (date != null)
                            cmd.CommandText += ", sel.retarder_synchro = 1 ";

                        cmd.CommandText += " where " + produits;
                    }

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Runs text built by Insert, Update, UpdateRetarderSynchro or Delete, alone or
            /// concatenated. All parameters queued since the last call are attached, whether or not
            /// this text refers to them. The queue is emptied before the connection opens, so if
            /// the statement then fails those parameters are gone and the text must be built again
            /// to retry. database, address and pooling are passed straight to Connexion.
            /// </summary>
            public static void ExecuteQueryText(string commandtext, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion conn = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.CommandText = commandtext;
                    // The queue is static, so values queued by text built on any other
                    // ProduitUpdate instance are attached here too, as long as that text has not
                    // yet been executed.
                    cmd.Parameters.AddRange(parametres.ToArray());
                    parametres.Clear();
                    // Timeout in seconds; 99999 s is about 27.8 hours.
                    cmd.CommandTimeout = 99999;
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Promotion dates of one batch in inventaire_update_promotion, keyed by
        /// idinventaire_update. Insert writes all eight values. Update changes only the two
        /// generated flags, so the dates and the online-processed flags keep their inserted values.
        /// </summary>
        public class Promotion
        {
            public int IdInventaireUpdate { get; set; }
            public DateTime DateDebutPromotion { get; set; }
            public DateTime DateFinPromotion { get; set; }
            public DateTime DateFinCoutantPromotion { get; set; }
            public bool FinPromotionGenere { get; set; }
            public bool FinPromotionCoutantGenere { get; set; }
            public bool DebutPromoTraiteEnLigne { get; set; }
            public bool FinPromoTraiteEnLigne { get; set; }

            public Promotion(int idinventaire_update, DateTime datedebut, DateTime datefin, DateTime datefincoutant, bool finpromogenere, bool finpromocoutantgenere, bool debutpromotraite_enligne, bool finpromotraite_enligne)
            {
                IdInventaireUpdate = idinventaire_update;
                DateDebutPromotion = datedebut;
                DateFinPromotion = datefin;
                DateFinCoutantPromotion = datefincoutant;
                FinPromotionGenere = finpromogenere;
                FinPromotionCoutantGenere = finpromocoutantgenere;
                DebutPromoTraiteEnLigne = debutpromotraite_enligne;
                FinPromoTraiteEnLigne = finpromotraite_enligne;
            }

            public void Insert(string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdInventaireUpdate;
                    cmd.Parameters.Add("@datedebut", MySqlDbType.DateTime).Value = DateDebutPromotion;
                    cmd.Parameters.Add("@datefin", MySqlDbType.DateTime).Value = DateFinPromotion;
                    cmd.Parameters.Add("@datefincoutant", MySqlDbType.DateTime).Value = DateFinCoutantPromotion;
                    cmd.Parameters.Add("@finPromoGenere", MySqlDbType.Int16).Value = Convert.ToInt16(FinPromotionGenere);
                    cmd.Parameters.Add("@finPromoCoutantGenere", MySqlDbType.Int16).Value = Convert.ToInt16(FinPromotionCoutantGenere);
                    cmd.Parameters.Add("@debutPromo_enligne", MySqlDbType.Int16).Value = Convert.ToInt16(DebutPromoTraiteEnLigne);
                    cmd.Parameters.Add("@finPromo_enligne", MySqlDbType.Int16).Value = Convert.ToInt16(FinPromoTraiteEnLigne);
                    // Positional insert: the table columns must follow the order of the eight
                    // parameters.
                    cmd.CommandText = "insert into inventaire_update_promotion values(@id,@datedebut,@datefin,@datefincoutant,@finPromoGenere,@finPromoCoutantGenere,@debutPromo_enligne,@finPromo_enligne);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            public void Update(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion conn = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdInventaireUpdate;
                    cmd.Parameters.Add("@finPromoGenere", MySqlDbType.Int16).Value = Convert.ToInt16(FinPromotionGenere);
                    cmd.Parameters.Add("@finPromoCoutantGenere", MySqlDbType.Int16).Value = Convert.ToInt16(FinPromotionCoutantGenere);
                    cmd.CommandText = "update inventaire_update_promotion set fin_promo_genere = @finPromoGenere, fin_promo_coutant_genere = @finPromoCoutantGenere where idinventaire_update = @id;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Link between a batch and a client in inventaire_update_marchand, with the merchant type
        /// stored through Convert.ToInt16.
        /// </summary>
        public class Marchand
        {
            /// <summary>
            /// Stored by position: na is 0, rensatix 1 and acomba 2. Reordering members changes
            /// what saved rows mean.
            /// </summary>
            public enum TypeMarchand
            {
                na,
                rensatix,
                acomba
            };
            public int IdInventaireUpdate { get; set; }
            public int IdClient { get; set; }
            public string Numero;
            public string CleTri;
            public string Nom;
            public string Adresse;
            public string AcombaLicense { get; set; }
            public string RensatixID;
            public TypeMarchand Type { get; set; }

            public Marchand(int idinventaire_update, int idclient, TypeMarchand type, string acombalicense)
            {
                IdInventaireUpdate = idinventaire_update;
                IdClient = idclient;
                AcombaLicense = acombalicense;
                Type = type;
            }

            /// <summary>
            /// Works as an upsert. Existe queries for the batch and client pair, then either update
            /// or an insert runs, each on its own connection. The insert writes batch, client, type
            /// and licence in that order, which must match the table's columns.
            /// </summary>
            public void Insert(string database = null, string address = null, bool pooling = true)
            {
                if (Existe(database, address, pooling)) { update(database, address, pooling); }
                else
                {
                    using (Connexion conn = new Connexion(database, address, pooling))
                    {
                        MySqlCommand cmd = conn.MySqlCommande;
                        cmd.Parameters.Add("@idupdate", MySqlDbType.Int32).Value = IdInventaireUpdate;
                        cmd.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                        cmd.Parameters.Add("@licence_acomba", MySqlDbType.String).Value = AcombaLicense;
                        cmd.Parameters.Add("@type_marchand", MySqlDbType.Int16).Value = Convert.ToInt16(Type);
                        cmd.CommandText = "insert into inventaire_update_marchand values(@idupdate, @idclient,@type_marchand, @licence_acomba);";
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }

                }

            }

            /// <summary>
            /// Only type_marchand changes for the pair. The licence is bound, but the stored
            /// licence is kept.
            /// </summary>
            public void update(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion conn = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idupdate", MySqlDbType.Int32).Value = IdInventaireUpdate;
                    cmd.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                    cmd.Parameters.Add("@licence_acomba", MySqlDbType.String).Value = AcombaLicense;
                    cmd.Parameters.Add("@type_marchand", MySqlDbType.Int16).Value = Convert.ToInt16(Type);
                    cmd.CommandText = "update inventaire_update_marchand set type_marchand = @type_marchand where idinventaire_update = @idupdate and idclient = @idclient;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns true when at least one row exists for IdInventaireUpdate and IdClient. The
            /// answer comes from HasRows, taken before the connection closes, without fetching any
            /// value.
            /// </summary>
            public bool Existe(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion conn = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idupdate", MySqlDbType.Int32).Value = IdInventaireUpdate;
                    cmd.Parameters.Add("@idclient", MySqlDbType.Int32).Value = IdClient;
                    cmd.CommandText = "select * from inventaire_update_marchand where idinventaire_update = @idupdate and idclient = @idclient ;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    bool existe = reader.HasRows;

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return existe;
                }
            }
        }

        /// <summary>
        /// Plain data carrier with no database code. [Serializable] marks it for serializers that
        /// rely on the attribute.
        /// </summary>
        [Serializable]
        public class Acomba
        {
            public DateTime DateEntreeVigueurSolvaria;
            public DateTime DateGenere;
            public DateTime DateFinPromo;
            public DateTime DateFinCoutantFournisseur;
            public string DescriptionSolvaria;
            public TypeProduitSolvaria TypeProduit;
            public TypeUpdate TypeDeMiseAJour;
            public bool AjustementCoutPromo { get; set; }
            public bool AjustementCoutFournisseurPromo { get; set; }

            public int IdClient { get; set; }
            public string NumeroAcomba { get; set; }
            public string AncienNumeroAcomba { get; set; }
            public string GroupeNumero { get; set; }
            public string GroupeDescription { get; set; }
            public bool Actif { get; set; }
            public int IdUnique { get; set; }
            public string DescriptionFr { get; set; }
            public string DescriptionAn { get; set; }
            public decimal Cout { get; set; }
            public decimal Prix { get; set; }
            public decimal ContenantTotal { get; set; }
            public string UniteMesure { get; set; }
            public int numUpdate = 0;
            public string Cle1 { get; set; }
            public string Cle2 { get; set; }
            public decimal CoutPromo { get; set; }
            public decimal PrixPromo { get; set; }
            public bool EstEnPromo { get; set; }
            public List<Fournisseur> lstFourns { get; set; }
            /// <summary>
            /// Also marked because Acomba holds a list of it in lstFourns, and such serializers
            /// need the attribute on every type reached from the object.
            /// </summary>
            [Serializable]
            public class Fournisseur
            {
                public string NumeroFournisseur { get; set; }
                public string AncienNumeroFournisseur { get; set; }
                public string ProduitFournisseur { get; set; }
                public string AncienProduitFournisseur { get; set; }
                public bool SupplierActif { get; set; }
                public string CleTriFournisseur { get; set; }
                public string NomFournisseur { get; set; }
                public string Address { get; set; }
                public string Ville { get; set; }
                public string ISOCountryCode { get; set; }
                public string PostalCode { get; set; }
                public string TelephoneNumero { get; set; }
            }
        }
        /// <summary>
        /// Stored throughout this class through Convert.ToInt16, so the declaration order is the
        /// persisted value: promotion 0, modification 1, retrait 2, nouveau 3, changementcode 4.
        /// Inserting or reordering members changes the meaning of rows already saved.
        /// </summary>
        public enum TypeUpdate
        {
            /// <summary>Nouvelle promotion</summary>
            promotion,
            /// <summary>Liste complète  / Modification de prix</summary>
            modification,
            /// <summary>Retrait de produits (Retiré et Discontinué)</summary>
            retrait,
            /// <summary>Nouveaux produits</summary>
            nouveau,
            /// <summary>Modification de code produit</summary>
            changementcode
        }

        /// <summary>
        /// Returns the English label when Langue.IsAnglais() is true and the French one otherwise.
        /// A value outside the five members, such as (TypeUpdate)7 read from a row, yields an empty
        /// string.
        /// </summary>
        public static string TypeUpdateToString(TypeUpdate type)
        {
            switch (type)
            {
                case TypeUpdate.promotion:
                    return Langue.IsAnglais() ? "New Promotion" : "Nouvelle Promotion";
                case TypeUpdate.modification:
                    return Langue.IsAnglais() ? "Full list/ Edit prices" : "Liste complète / Modification de prix";
                case TypeUpdate.retrait:
                    return Langue.IsAnglais() ? "Products withdrawal(Retired and Discontinued)" : "Retrait de produits (Retiré et Discontinué)";
                case TypeUpdate.nouveau:
                    return Langue.IsAnglais() ? "New products" : "Nouveaux produits";
                case TypeUpdate.changementcode:
                    return Langue.IsAnglais() ? "Product code edit" : "Modification de code produit";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Stored in uploaded_ftp. GetStatutEnString reads it to tell a finished batch from one in
        /// progress.
        /// </summary>
        public bool UploadedFtp { get; set; }

        public string GetStatutEnString()
        {
            if (UploadedFtp)
                return Langue.IsAnglais() ? "Done" : "Complété";
            else
                return Langue.IsAnglais() ? "In progress" : "En cours";
        }

        public string NomFichier { get; set; }

        /// <summary>
        /// Written to idusager_complete by Insert and Update, together with DateComplete in
        /// date_complete.
        /// </summary>
        public int IdUsagerComplete { get; set; }

        public DateTime? DateComplete { get; set; }

        /// <summary>
        /// Stored only by UpdateSynchronisationNouveauProduit; Insert writes null for that column
        /// instead.
        /// </summary>
        public DateTime? DateSynchronisationNouveauProduitEnLigne { get; set; }

        public bool SynchroniserNouveauProduitEnLigne { get; set; }

        /// <summary>
        /// Set by the constructor, then replaced by Insert with the id generated for the new row.
        /// Every update method and Delete target the row with this id.
        /// </summary>
        public int IdInventaireUpdate { get; set; }

        public DateTime DateCreation { get; set; }

        public DateTime DateDebut { get; set; }

        public string NomUsagerComplete;

        /// <summary>
        /// Written by Insert, Update and UpdateType.
        /// </summary>
        public DateTime? DateFinPromotion { get; set; }

        public DateTime? DateFinCoutantPromotion { get; set; }

        public string Description { get; set; }

        public TypeUpdate Type { get; set; }

        public bool Selectionne;

        public int NbrProduits;

        public bool ErreurSurvenue;

        /// <summary>
        /// Stored only by UpdatePrixSynchroniserEnLigne; Insert writes 0 for that column instead.
        /// </summary>
        public bool PrixSynchroniserEnLigne { get; set; }

        public DateTime DateSynchronisationEnLigne;

        /// <summary>
        /// Sets the persisted values. Selectionne, NbrProduits, ErreurSurvenue, NomUsagerComplete
        /// and DateSynchronisationEnLigne keep their defaults.
        /// </summary>
        public InventaireUpdate(int id, DateTime dateCreation, DateTime datedebut, DateTime? dateFin, DateTime? dateFinCoutant, string description, TypeUpdate type, bool uploaded, string nomFichier, int idusagercomplete, DateTime? datecomp, DateTime? dateSynchroNouveauProduit, bool synchroNouveauProduit, bool prix_sync_en_ligne)
        {
            IdInventaireUpdate = id;
            DateCreation = dateCreation;
            DateDebut = datedebut;
            DateFinPromotion = dateFin;
            DateFinCoutantPromotion = dateFinCoutant;
            Description = description;
            Type = type;
            UploadedFtp = uploaded;
            NomFichier = nomFichier;
            IdUsagerComplete = idusagercomplete;
            DateComplete = datecomp;
            DateSynchronisationNouveauProduitEnLigne = dateSynchroNouveauProduit;
            SynchroniserNouveauProduitEnLigne = synchroNouveauProduit;
            PrixSynchroniserEnLigne = prix_sync_en_ligne;
        }

        /// <summary>
        /// Positional insert: null first, then the ten bound values, then null, 0 and 0 for the
        /// last three columns. The synchronisation properties are therefore not stored here;
        /// UpdateSynchronisationNouveauProduit and UpdatePrixSynchroniserEnLigne write them.
        /// </summary>
        public void Insert(string database = null, string address = null, bool pooling = true)
        {
            using (Connexion conn = new Connexion(database, address, pooling))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@date_creation", MySqlDbType.DateTime).Value = DateCreation;
                cmd.Parameters.Add("@date_debut", MySqlDbType.DateTime).Value = DateDebut;
                cmd.Parameters.Add("@date_fin", MySqlDbType.DateTime).Value = DateFinPromotion == null ? (DateTime?)null : DateFinPromotion;
                cmd.Parameters.Add("@date_fin_coutant", MySqlDbType.DateTime).Value = DateFinCoutantPromotion == null ? (DateTime?)null : DateFinCoutantPromotion;
                cmd.Parameters.Add("@description", MySqlDbType.String).Value = Description;
                cmd.Parameters.Add("@type_update", MySqlDbType.Int32).Value = Convert.ToInt16(Type);
                cmd.Parameters.Add("@uploaded_ftp", MySqlDbType.Int16).Value = Convert.ToInt16(UploadedFtp);
                cmd.Parameters.Add("@nom_fichier", MySqlDbType.String).Value = NomFichier;
                cmd.Parameters.Add("@idusager_comp", MySqlDbType.Int32).Value = IdUsagerComplete;
                cmd.Parameters.Add("@date_comp", MySqlDbType.DateTime).Value = DateComplete == null ? (DateTime?)null : DateComplete;
                cmd.CommandText = "insert into inventaire_update values(null, @date_creation,@date_debut, @date_fin, @date_fin_coutant, @description, @type_update, @uploaded_ftp, @nom_fichier,@idusager_comp,@date_comp,null,0,0);";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();

                // LastInsertedId is read from the command after the connection closes. The long
                // value is narrowed with Convert.ToInt32, which throws OverflowException above
                // int.MaxValue.
                IdInventaireUpdate = Convert.ToInt32(cmd.LastInsertedId);
            }
        }

        /// <summary>
        /// Rewrites the editable columns of the row matching IdInventaireUpdate. type_update and
        /// date_creation are bound but not in the SET list, so UpdateType is the method that
        /// changes the type.
        /// </summary>
        public void Update(string database = null, string address = null, bool pooling = true)
        {
            using (Connexion conn = new Connexion(database, address, pooling))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                // Convert.ToInt16 throws OverflowException for ids above 32767, before anything is
                // sent. UpdateSynchronisationNouveauProduit, UpdatePrixSynchroniserEnLigne,
                // UpdateType and Delete use the same conversion.
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = Convert.ToInt16(IdInventaireUpdate);
                cmd.Parameters.Add("@date_creation", MySqlDbType.DateTime).Value = DateCreation;
                cmd.Parameters.Add("@date_debut", MySqlDbType.DateTime).Value = DateDebut;
                cmd.Parameters.Add("@date_fin", MySqlDbType.DateTime).Value = DateFinPromotion == null ? (DateTime?)null : DateFinPromotion;
                cmd.Parameters.Add("@date_fin_coutant", MySqlDbType.DateTime).Value = DateFinCoutantPromotion == null ? (DateTime?)null : DateFinCoutantPromotion;
                cmd.Parameters.Add("@description", MySqlDbType.String).Value = Description;
                cmd.Parameters.Add("@type_update", MySqlDbType.Int32).Value = Convert.ToInt16(Type);
                cmd.Parameters.Add("@uploaded_ftp", MySqlDbType.Int16).Value = Convert.ToInt16(UploadedFtp);
                cmd.Parameters.Add("@nom_fichier", MySqlDbType.String).Value = NomFichier;
                cmd.Parameters.Add("@idusager_comp", MySqlDbType.Int32).Value = IdUsagerComplete;
                cmd.Parameters.Add("@date_comp", MySqlDbType.DateTime).Value = DateComplete == null ? (DateTime?)null : DateComplete;
                cmd.CommandText = "update inventaire_update set date_debut = @date_debut, date_fin = @date_fin, date_fin_coutant = @date_fin_coutant, description = @description, uploaded_ftp = @uploaded_ftp, nomFichier = @nom_fichier,idusager_complete = @idusager_comp, date_complete = @date_comp where idinventaire_update = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Stores the new-product sync date and flag for this batch. The bool is bound to an Int32
        /// parameter, and pooling is always on here.
        /// </summary>
        public void UpdateSynchronisationNouveauProduit(string database = null, string address = null)
        {
            using (Connexion conn = new Connexion(database, address, true))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = Convert.ToInt16(IdInventaireUpdate);
                cmd.Parameters.Add("@synchro_nouveaux_produit", MySqlDbType.Int32).Value = SynchroniserNouveauProduitEnLigne;
                cmd.Parameters.Add("@date_synchro", MySqlDbType.DateTime).Value = DateSynchronisationNouveauProduitEnLigne == null ? (DateTime?)null : DateSynchronisationNouveauProduitEnLigne;
                cmd.CommandText = "update inventaire_update set date_synchro_nouveaux_produits = @date_synchro,synchroniser_nouveau_produits = @synchro_nouveaux_produit where idinventaire_update = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Stores only the online price-sync flag of this batch.
        /// </summary>
        public void UpdatePrixSynchroniserEnLigne(string database = null, string address = null, bool pooling = true)
        {
            using (Connexion conn = new Connexion(database, address, pooling))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = Convert.ToInt16(IdInventaireUpdate);
                cmd.Parameters.Add("@prix_synchroniser_enligne", MySqlDbType.Int32).Value = PrixSynchroniserEnLigne;
                cmd.CommandText = "update inventaire_update set prix_synchroniser_enligne = @prix_synchroniser_enligne where idinventaire_update = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes the type together with both end dates. It uses Connexion(true) instead of the
        /// database and address arguments taken by the other update methods.
        /// </summary>
        public void UpdateType()
        {
            using (Connexion conn = new Connexion(true))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = Convert.ToInt16(IdInventaireUpdate);
                cmd.Parameters.Add("@type", MySqlDbType.Int32).Value = Convert.ToInt16(Type);
                cmd.Parameters.Add("@date_fin", MySqlDbType.DateTime).Value = DateFinPromotion == null ? (DateTime?)null : DateFinPromotion;
                cmd.Parameters.Add("@date_fin_coutant", MySqlDbType.DateTime).Value = DateFinCoutantPromotion == null ? (DateTime?)null : DateFinCoutantPromotion;
                cmd.CommandText = "update inventaire_update set type_update = @type,date_fin = @date_fin, date_fin_coutant = @date_fin_coutant where idinventaire_update = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// One command holds two statements: the batch's produit_update rows are deleted first,
        /// then the batch row itself. Promotion and merchant rows keyed by the batch are not
        /// touched.
        /// </summary>
        public void Delete()
        {
            using (Connexion conn = new Connexion(true))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = Convert.ToInt16(IdInventaireUpdate);

                cmd.CommandText = "delete from produit_update where idinventaire_update = @id; delete from inventaire_update  where idinventaire_update = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }
    }
}
