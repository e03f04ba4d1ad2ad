/*
 * Loads one user's show-or-hide flags for report columns from the rapport_colonne_usager table,
 * one Boolean per column, grouped into the invoice list, inventory list, bid budget profitability
 * and inventory search. The constructor does all the work. It looks up the row for the user id and
 * maps each database column, by its position, to a property. If no row exists, it inserts one with
 * a default subset turned on and mirrors those defaults in memory. Most flags are get-only, so
 * they keep the values loaded at construction, while eight inventory flags have setters and can be
 * changed afterwards.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using MySqlConnector;
namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe Usager
    /// </summary>
    public partial class Usager
    {

        /// <summary>
        /// Classe RapportColonne
        /// </summary>
        public partial class RapportColonne
        {
            /// <summary>
            /// Get-only flags like this one can be assigned only inside the constructor, so each
            /// holds whatever the stored row or the default branch gave when the instance was
            /// built.
            /// </summary>
            public Boolean ListeInvQteDisponible   { get; }
            public Boolean ListeInvQteNonExpedie   { get; }
            public Boolean ListeInvQteVendue       { get; }
            public Boolean ListeInvRetire          { get; }
            public Boolean ListeInvDiscontinue     { get; }
            public Boolean ListeInvProduitSolvaria { get; }
            /// <summary>
            /// Unlike the get-only flags above, this one and the seven after it have setters, so
            /// code outside the constructor can change them after loading; the constructor still
            /// fills them from ordinals 87 to 95.
            /// </summary>
            public Boolean ListeInvEpaisseur       { get; set; }
            public Boolean ListeInvPoids           { get; set; }
            public Boolean ListeInvPoidsUm         { get; set; }
            public Boolean ListeInvEmplacementPlancher { get; set; }
            public Boolean ListeInvTypeVente       { get; set; }
            public Boolean ListeInvPaysOrigine     { get; set; }
            public Boolean ListeInvFabricant       { get; set; }
            public Boolean ListeInvImportateur     { get; set; }

            // Profitabilité budget soumission
            public Boolean ProfitabiliteLigne { get; }
            public Boolean ProfitabiliteDescription { get; }
            public Boolean ProfitabiliteQuantite { get; }
            public Boolean ProfitabiliteCoutUnitaire { get; }
            public Boolean ProfitabiliteProvision { get; }
            public Boolean ProfitabiliteCoutTotal { get; }
            public Boolean ProfitabiliteInstallationOctroye { get; }
            /// <summary>
            /// Read from ordinal 104, near the very end of the row, not next to
            /// ProfitabiliteInstallationOctroye at ordinal 70; the default branch leaves it false.
            /// </summary>
            public Boolean ProfitabiliteInstallationOctroyeEngage { get; }
            public Boolean ProfitabiliteInstallationOctroyePaye { get; }
            public Boolean ProfitabilitePrixVente { get; }
            public Boolean ProfitabiliteEscompte { get; }
            public Boolean ProfitabilitePrixVenteModifie { get; }
            public Boolean ProfitabiliteMajorationOriginale { get; }
            public Boolean ProfitabiliteMajorationModifie { get; }
            public Boolean ProfitabilitePrixTotalActuel { get; }
            public Boolean ProfitabilitePrixTotalModifie { get; }
            public Boolean ProfitabiliteCoutBudgetSoumission { get; }
            public Boolean ProfitabiliteVariationCoutBudget { get; }
            public Boolean ProfitabiliteProfit { get; }
            public Boolean ProfitabiliteProfitBrute { get; }

            /// <summary>
            /// Search-panel flags, read from ordinals 96 to 103 of the row.
            /// </summary>
            public Boolean RechercheInvCategorie { get; }
            public Boolean RechercheInvPrix { get; }
            public Boolean RechercheInvUM { get; }
            public Boolean RechercheInvCollection { get; }
            public Boolean RechercheInvStyle { get; }
            public Boolean RechercheInvCouleur { get; }
            public Boolean RechercheInvDimension { get; }
            public Boolean RechercheInvEmplacement { get; }


            /// <summary>
            /// Constructeur
            /// </summary>
            /// <param name="idUsager"></param>
            public RapportColonne(int idUsager)
            {
                // IdUsager is set first because the query parameter below takes its value from it.
                IdUsager = idUsager;
                // The using block disposes the connection wrapper even when the select or the
                // insert throws.
                using (Connexion connexion = new Connexion(true))
                {
                    // The select and, when needed, the insert both run through this one command
                    // object, so the parameter added next serves both statements.
                    var commande = connexion.MySqlCommande;
                    // The user id is passed as a typed Int32 parameter rather than written into
                    // the SQL text.
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;

                    // select * makes every mapping below depend on the table's column order: each
                    // property is read by position, so adding a column in the middle of the table
                    // or reordering columns shifts every ordinal after it.
                    commande.CommandText =
                        "select * from rapport_colonne_usager where idusager = @idUser;";
                    // The connection is opened only after the text and parameter are set, and it
                    // stays open across the select and the possible insert.
                    commande.Connection.Open();
                    var data = commande.ExecuteReader();
                    // Only the first matching row is used; if several rows carry this user id, the
                    // others are ignored.
                    if (data.Read())
                    {
                        // Liste facture client
                        ListeFactureClientType = Convert.ToBoolean(data.GetInt16(1));
                        // Each flag is stored as a small integer and goes through
                        // Convert.ToBoolean, so 0 gives false and any other value gives true, for
                        // example 1 or 2. Ordinal 0 is never read, so the flags start at ordinal
                        // 1.
                        ListeFactureClientReference = Convert.ToBoolean(data.GetInt16(2));
                        ListeFactureClientClient = Convert.ToBoolean(data.GetInt16(3));
                        ListeFactureClientVendeur = Convert.ToBoolean(data.GetInt16(4));
                        ListeFactureClientCommandeClient = Convert.ToBoolean(data.GetInt16(5));

                        // Liste inventaire
                        ListeInvNumeroProduit = Convert.ToBoolean(data.GetInt16(6));
                        ListeInvNumeroStock = Convert.ToBoolean(data.GetInt16(7));
                        ListeInvDescriptionFr = Convert.ToBoolean(data.GetInt16(8));
                        ListeInvDescriptionAn = Convert.ToBoolean(data.GetInt16(9));
                        ListeInvMarquePriveeFr = Convert.ToBoolean(data.GetInt16(10));
                        ListeInvMarquePriveeAn = Convert.ToBoolean(data.GetInt16(11));
                        ListeInvCodeUM = Convert.ToBoolean(data.GetInt16(12));
                        ListeInvUM = Convert.ToBoolean(data.GetInt16(13));
                        ListeInvCodeCategorie = Convert.ToBoolean(data.GetInt16(14));
                        ListeInvCategorie = Convert.ToBoolean(data.GetInt16(15));
                        ListeInvNumeroFournisseur = Convert.ToBoolean(data.GetInt16(16));
                        ListeInvFournisseur = Convert.ToBoolean(data.GetInt16(17));
                        ListeInvURL = Convert.ToBoolean(data.GetInt16(18));
                        ListeInvCUP = Convert.ToBoolean(data.GetInt16(19));
                        ListeInvCouleur = Convert.ToBoolean(data.GetInt16(20));
                        ListeInvCollection = Convert.ToBoolean(data.GetInt16(21));
                        ListeInvStyle = Convert.ToBoolean(data.GetInt16(22));
                        ListeInvLongueur = Convert.ToBoolean(data.GetInt16(23));
                        ListeInvLargeur = Convert.ToBoolean(data.GetInt16(24));
                        ListeInvEmballage = Convert.ToBoolean(data.GetInt16(25));
                        ListeInvNbreUniteParEmballage = Convert.ToBoolean(data.GetInt16(26));
                        ListeInvTotalParEmballage = Convert.ToBoolean(data.GetInt16(27));
                        ListeInvNbreBoiteParPalette = Convert.ToBoolean(data.GetInt16(28));
                        ListeInvControleQuantiteVendue = Convert.ToBoolean(data.GetInt16(29));
                        ListeInvSeVendEnUnLot = Convert.ToBoolean(data.GetInt16(30));
                        ListeInvPrixGeler = Convert.ToBoolean(data.GetInt16(31));
                        ListeInvLotTeinture = Convert.ToBoolean(data.GetInt16(32));
                        ListeInvEtiquette = Convert.ToBoolean(data.GetInt16(33));
                        ListeInvDerniereCommande = Convert.ToBoolean(data.GetInt16(34));
                        ListeInvDerniereReception = Convert.ToBoolean(data.GetInt16(35));
                        ListeInvPriseInventaire = Convert.ToBoolean(data.GetInt16(36));
                        ListeInvSeVendEnLigne = Convert.ToBoolean(data.GetInt16(37));
                        ListeInvActif = Convert.ToBoolean(data.GetInt16(38));
                        ListeInvCoutUnitaire = Convert.ToBoolean(data.GetInt16(39));
                        ListeInvCoutTotal = Convert.ToBoolean(data.GetInt16(40));
                        ListeInvCoutMoyen = Convert.ToBoolean(data.GetInt16(41));
                        ListeInvCoutMoyenTotal = Convert.ToBoolean(data.GetInt16(42));
                        ListeInvProvisionTransportUnitaire = Convert.ToBoolean(data.GetInt16(43));
                        ListeInvSurchargeAchat = Convert.ToBoolean(data.GetInt16(44));
                        ListeInvPrixUnitaire = Convert.ToBoolean(data.GetInt16(45));
                        ListeInvPrixUnitaireLiquidation = Convert.ToBoolean(data.GetInt16(46));
                        ListeInvPrixTotal = Convert.ToBoolean(data.GetInt16(47));
                        ListeInvProfitPotentiel = Convert.ToBoolean(data.GetInt16(48));
                        ListeInvPrix1 = Convert.ToBoolean(data.GetInt16(49));
                        ListeInvPrix2 = Convert.ToBoolean(data.GetInt16(50));
                        ListeInvPrix3 = Convert.ToBoolean(data.GetInt16(51));
                        ListeInvCoutPromotion = Convert.ToBoolean(data.GetInt16(52));
                        ListeInvPrixPromotion = Convert.ToBoolean(data.GetInt16(53));
                        ListeInvDebutPromotion = Convert.ToBoolean(data.GetInt16(54));
                        ListeInvFinPromotion = Convert.ToBoolean(data.GetInt16(55));
                        ListeInvFinPromotionCoutant = Convert.ToBoolean(data.GetInt16(56));
                        ListeInvLocalisation = Convert.ToBoolean(data.GetInt16(57));
                        ListeInvQteEnMain = Convert.ToBoolean(data.GetInt16(58));
                        ListeInvQteEnReserve = Convert.ToBoolean(data.GetInt16(59));
                        ListeInvQteEnCommande = Convert.ToBoolean(data.GetInt16(60));
                        // ListeInvQteDisponible and ListeInvQteNonExpedie are get-only, so these
                        // reads are their only source apart from the default branch.
                        ListeInvQteDisponible = Convert.ToBoolean(data.GetInt16(61));
                        ListeInvQteNonExpedie = Convert.ToBoolean(data.GetInt16(62));
                        ListeInvNumeroProduitFournisseur = Convert.ToBoolean(data.GetInt16(63));

                        // Profitabilité budget soumission
                        ProfitabiliteLigne = Convert.ToBoolean(data.GetInt16(64));
                        ProfitabiliteDescription = Convert.ToBoolean(data.GetInt16(65));
                        ProfitabiliteQuantite = Convert.ToBoolean(data.GetInt16(66));
                        ProfitabiliteCoutUnitaire = Convert.ToBoolean(data.GetInt16(67));
                        ProfitabiliteProvision = Convert.ToBoolean(data.GetInt16(68));
                        ProfitabiliteCoutTotal = Convert.ToBoolean(data.GetInt16(69));
                        ProfitabiliteInstallationOctroye = Convert.ToBoolean(data.GetInt16(70));
                        ProfitabilitePrixVente = Convert.ToBoolean(data.GetInt16(71));
                        ProfitabiliteEscompte = Convert.ToBoolean(data.GetInt16(72));
                        ProfitabilitePrixVenteModifie = Convert.ToBoolean(data.GetInt16(73));
                        ProfitabiliteMajorationOriginale = Convert.ToBoolean(data.GetInt16(74));
                        ProfitabiliteMajorationModifie = Convert.ToBoolean(data.GetInt16(75));
                        ProfitabilitePrixTotalActuel = Convert.ToBoolean(data.GetInt16(76));
                        ProfitabilitePrixTotalModifie = Convert.ToBoolean(data.GetInt16(77));
                        ProfitabiliteCoutBudgetSoumission = Convert.ToBoolean(data.GetInt16(78));
                        ProfitabiliteVariationCoutBudget = Convert.ToBoolean(data.GetInt16(79));
                        ProfitabiliteProfit = Convert.ToBoolean(data.GetInt16(80));
                        ProfitabiliteProfitBrute = Convert.ToBoolean(data.GetInt16(81));

                        // From here on the ordinals no longer follow the property groups:
                        // inventory flags resume at 82, search flags sit at 96 to 103, and the row
                        // ends with two profitability flags. A new column must be read at its real
                        // position, not next to related properties.
                        ListeInvRetire = Convert.ToBoolean(data.GetInt16(82));
                        ListeInvDiscontinue = Convert.ToBoolean(data.GetInt16(83));
                        ListeInvProduitSolvaria = Convert.ToBoolean(data.GetInt16(84));

                        ListeInvCoutPlusProvision = Convert.ToBoolean(data.GetInt16(85));
                        ListeInvCoutPlusProvisionTotal = Convert.ToBoolean(data.GetInt16(86));

                        ListeInvEpaisseur = Convert.ToBoolean(data.GetInt16(87));
                        ListeInvPoids = Convert.ToBoolean(data.GetInt16(88));
                        ListeInvPoidsUm = Convert.ToBoolean(data.GetInt16(89));

                        // ListeInvQteVendue is read at ordinal 90, well away from the other
                        // quantity flags at 58 to 62.
                        ListeInvQteVendue = Convert.ToBoolean(data.GetInt16(90));

                        ListeInvEmplacementPlancher = Convert.ToBoolean(data.GetInt16(91));
                        ListeInvTypeVente = Convert.ToBoolean(data.GetInt16(92));
                        ListeInvPaysOrigine = Convert.ToBoolean(data.GetInt16(93));
                        ListeInvFabricant = Convert.ToBoolean(data.GetInt16(94));
                        ListeInvImportateur = Convert.ToBoolean(data.GetInt16(95));

                        RechercheInvCategorie = Convert.ToBoolean(data.GetInt16(96));
                        RechercheInvPrix = Convert.ToBoolean(data.GetInt16(97));
                        RechercheInvUM = Convert.ToBoolean(data.GetInt16(98));
                        RechercheInvCollection = Convert.ToBoolean(data.GetInt16(99));
                        RechercheInvStyle = Convert.ToBoolean(data.GetInt16(100));
                        RechercheInvCouleur = Convert.ToBoolean(data.GetInt16(101));
                        RechercheInvDimension = Convert.ToBoolean(data.GetInt16(102));
                        RechercheInvEmplacement = Convert.ToBoolean(data.GetInt16(103));

                        // The highest ordinal read is 105, so the row must have at least 106
                        // columns, counting the unread ordinal 0; a row with fewer columns makes
                        // the reader throw when it reaches the first missing index.
                        ProfitabiliteInstallationOctroyeEngage = Convert.ToBoolean(data.GetInt16(104));
                        ProfitabiliteInstallationOctroyePaye = Convert.ToBoolean(data.GetInt16(105));
                    }
                    else
                    {
                        
                        // The reader is disposed before the insert because the connection cannot
                        // run a second command while a reader is still open on it.
                        data.Dispose();
                        // Creates this user's row with only the listed columns set to 1; every
                        // other flag column gets whatever the table assigns by default. The
                        // @idUser parameter added earlier is still attached to the command, so the
                        // insert reuses it without adding it again.
                        commande.CommandText =
                            "insert into rapport_colonne_usager (idusager,liste_facture_client_type,liste_facture_client_reference,liste_facture_client_client,liste_facture_client_vendeur,liste_inv_numero_produit,liste_inv_description_fr,liste_inv_qte_en_main,liste_inv_qte_en_reserve,liste_inv_qte_en_commande,liste_inv_qte_disponible,liste_inv_code_um,liste_inv_categorie,profitabilite_ligne,profitabilite_description,profitabilite_quantite,profitabilite_cout_unitaire,profitabilite_provision,profitabilite_cout_total,profitabilite_prix_vente,profitabilite_escompte,profitabilite_prix_vente_modifie,profitabilite_majoration_originale,profitabilite_majoration_modifie,profitabilite_prix_total_actuel,profitabilite_prix_total_modifie) values(@idUser,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1);";

                        // The affected-row count is not checked; a failed insert throws out of the
                        // constructor, and the using block still disposes the connection.
                        commande.ExecuteNonQuery();

                        // These assignments mirror the inserted 1 values in memory, so the caller
                        // sees the defaults without a second read. Any flag not assigned in this
                        // branch keeps the Boolean default of false.
                        ListeFactureClientType = true;
                        ListeFactureClientReference = true;
                        ListeFactureClientClient = true;
                        ListeFactureClientVendeur = true;

                        ListeInvNumeroProduit = true;
                        ListeInvDescriptionFr = true;
                        ListeInvQteEnMain = true;
                        ListeInvQteEnReserve = true;
                        ListeInvQteEnCommande = true;
                        ListeInvQteDisponible = true;
                        ListeInvCodeUM = true;
                        ListeInvCategorie = true;

                        ProfitabiliteLigne = true;
                        ProfitabiliteDescription = true;
                        ProfitabiliteQuantite = true;
                        ProfitabiliteCoutUnitaire = true;
                        ProfitabiliteProvision = true;
                        ProfitabiliteCoutTotal = true;
                        ProfitabilitePrixVente = true;
                        ProfitabiliteEscompte = true;
                        ProfitabilitePrixVenteModifie = true;
                        ProfitabiliteMajorationOriginale = true;
                        ProfitabiliteMajorationModifie = true;
                        ProfitabilitePrixTotalActuel = true;
                        ProfitabilitePrixTotalModifie = true;

                        // These six search flags are turned on here in memory, while
                        // RechercheInvPrix and RechercheInvEmplacement stay false.
                        RechercheInvCategorie = true;
                        RechercheInvUM = true;
                        RechercheInvCollection = true;
                        RechercheInvStyle = true;
                        RechercheInvCouleur = true;
                        RechercheInvDimension = true;
                    }


                    // Runs after both branches, but only when nothing above threw; otherwise
                    // disposal falls to the using block.
                    commande.Connection.Close();
                    // Clearing leaves the command without @idUser, so any later statement on this
                    // command object must add its own parameters.
                    commande.Parameters.Clear();
                }
            }
        }
    }
}
