/*
 * Builds a Parametre, the application settings, in one of two ways. The first constructor reads
 * the row whose numero is 1 from the parametre table through a caller-supplied MySqlCommand,
 * copying its columns into properties by column position. It then disposes the reader and clears
 * the command's parameters so the caller can reuse the command. The second constructor fills a
 * subset of the same properties from arguments and sets fixed shift-rounding defaults. Every
 * ordinal in the first constructor is tied to the table's column order, so adding or moving a
 * column means renumbering every read after it.
 */
using System;
using System.Text;

using MySqlConnector;


namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        /// <summary>
        /// Reads one settings row through the caller's command, which must already be tied to an
        /// open connection. If no row matches, Read returns false and every property keeps its
        /// default.
        /// </summary>
        public Parametre(MySqlCommand commande, string database = null, string address = null, bool pooling = true, bool appelMobile = false, bool allerchercherCaveVin = false)
        {

            // The key is fixed at 1, the same value the second constructor stores in Numero.
            commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
            // SELECT * makes the reads below depend on column order, not column names.
            commande.CommandText = "SELECT * FROM parametre where numero = @idParam;";
            MySqlDataReader objReader = commande.ExecuteReader();
            // Only the first row is consumed. Ordinal 0 (the numero column) is never read, so
            // Numero stays unassigned by this constructor.
            if (objReader.Read())
            {
                SocieteAcomba = objReader.GetString(1);
                SloganPublicitaire = objReader.GetString(2);
                NoTransaction = objReader.GetInt32(3);
                NoBonLivraison = objReader.GetInt32(4);
                NoAppelService = objReader.GetInt32(5);
                NoBonCommande = objReader.GetInt32(6);
                NoBonRequisition = objReader.GetInt32(7);
                NoStock = objReader.GetInt32(8);
                CopieFacture = objReader.GetInt32(9);
                NoClientAcomba = objReader.GetString(10);
                NoGroupeTaxeDefaut = objReader.GetInt32(11);
                NoTermePaiementDefaut = objReader.GetString(12);
                // Flag columns stored as small integers become booleans through Convert.ToBoolean,
                // which treats any nonzero value as true: 0 gives false, while 1 or 2 both give
                // true.
                DateRequiseObligatoire = System.Convert.ToBoolean(objReader.GetInt16(13));
                ImprimerNoFacture = System.Convert.ToBoolean(objReader.GetInt16(14));
                Arrondir99 = System.Convert.ToBoolean(objReader.GetInt16(15));
                RepertoireListeDePrix = objReader.GetString(16);
                RepertoireRapports = objReader.GetString(17);
                RepertoirePiecesJointes = objReader.GetString(18);
                RepertoireMiseAJourPrix = objReader.GetString(19);
                RepertoireNuage = objReader.GetString(20);
                RepertoireCourriel = objReader.GetString(21);
                RepertoireLecteurDeTexte = objReader.GetString(22);
                NomImprimante = objReader.GetString(23);
                ImprimerPrixEtiquette = System.Convert.ToBoolean(objReader.GetInt16(24));
                RepertoireTraitementTexte = objReader.GetString(25);
                RepertoireTableur = objReader.GetString(26);
                NoFacture = objReader.GetInt32(27);
                DefautProfit = objReader.GetDouble(28);
                NumeroTPS = objReader.GetString(29);
                NumeroTVQ = objReader.GetString(30);
                LicenceRBQ = objReader.GetString(31);
                compteAchat = objReader.GetString(32);
                dernierMoisParDefault = objReader.GetInt16(33);
                escompteSurAchat = objReader.GetString(34);
                // Some flag columns are read with GetBoolean directly instead of going through
                // GetInt16 and Convert.ToBoolean.
                AfficherStockSansQte = objReader.GetBoolean(35);
                AfficherStockInactifs = objReader.GetBoolean(36);
                NEQ = objReader.GetString(37);
                FactureBloquee = System.Convert.ToBoolean(objReader.GetInt16(38));
                idSuccursaleCommande = objReader.GetInt32(39);
                compteBancaire = objReader.GetString(40);
                comptePayable = objReader.GetString(41);
                compteTransport = objReader.GetString(42);
                escompteVente = objReader.GetString(43);
                depensePose = objReader.GetString(44);
                escomptePose = objReader.GetString(45);
                compteEchantillon = objReader.GetString(46);
                catProduitAcombaDefault = objReader.GetString(47);
                Version = objReader.GetString(48);
                IP = objReader.GetString(49);
                Port = objReader.GetInt32(50);
                EffacerCodeProduit = System.Convert.ToBoolean(objReader.GetInt16(51));
                UmObligatoire = System.Convert.ToBoolean(objReader.GetInt16(52));
                LocRetourBloque = System.Convert.ToBoolean(objReader.GetInt16(53));
                ImpNomSociete = System.Convert.ToBoolean(objReader.GetInt16(54));
                FournObligatoire = System.Convert.ToBoolean(objReader.GetInt16(55));
                MatForfaitaireCompte = objReader.GetString(56);
                InsForfaitaireCompte = objReader.GetString(57);
                // Casting the stored short to the enum never fails. A value such as 7 with no
                // matching member is kept as an undefined enum value rather than rejected.
                ImpressionEtiquetteReception = (Parametre.ImpressionEtiquette)objReader.GetInt16(58);
                StatutExpedieLorsqueDossierFacture = System.Convert.ToBoolean(objReader.GetInt16(59));
                NotificationFacturation = System.Convert.ToBoolean(objReader.GetInt16(60));
                NotifierVendeurFacturation = System.Convert.ToBoolean(objReader.GetInt16(61));
                NotificationLivraison = System.Convert.ToBoolean(objReader.GetInt16(62));
                NotifierVendeurLivraison = System.Convert.ToBoolean(objReader.GetInt16(63));
                DesactiverSuiviLivraison = System.Convert.ToBoolean(objReader.GetInt16(64));
                NoCompteARC = objReader.GetString(65);
                NePasAffMinDansBO = System.Convert.ToBoolean(objReader.GetInt16(66));
                TypeVenteObligatoire = System.Convert.ToBoolean(objReader.GetInt16(67));
                SuccursaleCommandeAFacturer = objReader.GetInt32(68);
                Distributeur = System.Convert.ToBoolean(objReader.GetInt16(69));
                IgnorerTempsReserve = System.Convert.ToBoolean(objReader.GetInt16(70));
                // Enum columns here and below follow the same cast pattern as ordinal 58, so
                // stored numbers must match the enum's member values.
                ImpressionFournisseurSurBL = (Parametre.ImpressionFournisseurBL)objReader.GetInt16(71);
                GrouperProduitIdentiqueBC = System.Convert.ToBoolean(objReader.GetInt16(72));
                TypeDeTransactionDefaultAffichage = (Parametre.TypeTransactionDefautAffichage)objReader.GetInt16(73);
                ImpTransfererProjet = System.Convert.ToBoolean(objReader.GetInt16(74));
                EnLigne = (Parametre.VentesEnLigne)objReader.GetInt16(75);
                GestionDeLaComptabilite = (Parametre.GestionComptabilite)objReader.GetInt16(76);
                PlatformeDesCourriels = (Parametre.PlatformeCourriel)objReader.GetInt16(77);
                AfficherClientCommandeFS = System.Convert.ToBoolean(objReader.GetInt16(78));
                FacturationParDivision = System.Convert.ToBoolean(objReader.GetInt16(79));
                IdentificationUsagerLivraison = System.Convert.ToBoolean(objReader.GetInt16(80));
                ImprimerMarquePrivee = System.Convert.ToBoolean(objReader.GetInt16(81));
                MarchandDrataRa = System.Convert.ToBoolean(objReader.GetInt16(82));
                OutletDrataRa = objReader.GetString(83);
                NumeroOSR = objReader.GetString(84);
                IdUsagerOSR = objReader.GetInt32(85);
                IdProduitAjustementEnsembleProduit = objReader.GetInt32(86);
                IdProduitAjustementRetourMarchandise = objReader.GetInt32(87);
                AfficherCodeRetourTransaction = objReader.GetBoolean(88);
                AfficherCouleurCategorieHoraire = objReader.GetBoolean(89);
                ListePrixModeRepertoire = objReader.GetBoolean(90);
                GrouperProduitsBL = objReader.GetBoolean(91);
                IdClientRensatix = objReader.GetInt32(92);
                IdProduitFraisTransport = objReader.GetInt32(93);
                CalculDeLaQuantiteDisponible = (Parametre.CalculQuantiteDisponible)objReader.GetInt16(94);
                CommandeClientObligatoire = System.Convert.ToBoolean(objReader.GetInt16(95));
                UsagerDoitValiderPrixDetail = System.Convert.ToBoolean(objReader.GetInt16(96));
                NoBonRetourClient = objReader.GetInt32(97);
                GestionCout = (Parametre.GestionDuCout)objReader.GetInt16(98);
                VerificationDuCredit = (Parametre.VerificationCredit)objReader.GetInt16(99);
                CalculCreditInclureBV = System.Convert.ToBoolean(objReader.GetInt16(100));
                NePasImprimerCoutEtTotauxBonCommande = System.Convert.ToBoolean(objReader.GetInt16(101));
                ImpressionTransacDoubleInterligne = System.Convert.ToBoolean(objReader.GetInt16(102));
                // Day counts are read as 16-bit values and stored unconverted.
                NbreJoursEnvoiRappelTaches = objReader.GetInt16(103);
                NbreJoursEnvoiRappelObservation = objReader.GetInt16(104);
                ObligerPreparationAvantExpedition = objReader.GetBoolean(105);
                BloquerImpressionEnvoiFactureDirecte = System.Convert.ToBoolean(objReader.GetInt16(106));
                // This percentage is optional: a NULL column gives a null decimal, otherwise its
                // stored value, for example 25.00 gives 25.00m. Before the TrustMyDevice block,
                // this is the only column tested with IsDBNull.
                PourcentageDepotMinimalFabricationExpedition = (!objReader.IsDBNull(107) ? objReader.GetDecimal(107) : (decimal?)null);
                IdProduitSurchargeAchat = objReader.GetInt32(108);

                // MFA
                MfaTotpEnabled = objReader.GetBoolean(109);
                // The three MFA switches at ordinals 109 to 111 are read without any NULL or
                // column-count check.
                MfaEmailEnabled = objReader.GetBoolean(110);
                MfaSmsEnabled = objReader.GetBoolean(111);

                // TrustMyDevice
                TrustMyDeviceEnabled = (objReader.FieldCount > 112 && !objReader.IsDBNull(112)) ? objReader.GetBoolean(112) : false;
                // Both day counts default to 0 when absent.
                TrustMyDeviceDelayDays = (objReader.FieldCount > 113 && !objReader.IsDBNull(113)) ? objReader.GetInt32(113) : 0;
                TrustMyDeviceResetDays = (objReader.FieldCount > 114 && !objReader.IsDBNull(114)) ? objReader.GetInt32(114) : 0;

                // Shift rounding is loaded by a separate helper from the same reader, still
                // positioned on this row. This constructor itself reads nothing at ordinals 115 or
                // 116.
                LoadShiftRounding(objReader);
                // Reading resumes at ordinal 117 after the shift-rounding helper.
                IdProduitMateriauxDivers = objReader.GetInt32(117);
                IdProduitAjustementDepense = objReader.GetInt32(118);



            }


            // Disposing the reader frees the connection for the next command. MySQL allows only
            // one open reader per connection.
            objReader.Dispose();
            // Removing @idParam lets the caller run other queries on this command, or build
            // another Parametre with it, without the parameter carried over.
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Builds settings from explicit values instead of the database. Properties with no
        /// matching argument, such as SocieteAcomba, IP, Port and the MFA and TrustMyDevice
        /// settings, keep their defaults.
        /// </summary>
        public Parametre(string sloganPublicitaire, int noBonLivraison, int noAppelService, int noBonCommande, int noBonRequisition,
                     int noStock, int copieFacture, string noClientAcomba, int noTypeBatiment, int noGroupeTaxeDefaut,
                     string noTermePaiementDefaut, bool dateRequiseObligatoire, bool imprimerNoFacture, bool arrondir99, string repertoireListeDePrix,
                     string repertoireRapports, string repertoirePiecesJointes, string repertoireMiseAJourPrix, string repertoireNuage, string repertoireCourriel, 
                     string repertoireLecteurDeTexte,
                     bool imprimerPrixEtiquette, string repertoireTraitementTexte, string repertoireTableur,
                     int noFacture, double defautProfit, string numeroTPS, string numeroTVQ, string licenceRBQ, string compteAchat, int DernierMoisParDefault,
                     string EscompteSurAchat, bool AfficherStockSansQte,
                     bool AfficherStockInactifs, string NEQ, bool factureBloquee, int idSuccCommande, string compteBancaire, string comptePayable,
                      string compteTransport, string escompteVente, string depensePose, string escomptePose, string compteEchantillon, string catProdAcombaDefault, string version, string compteInsForfaitaire,
                       string compteMatForfaitaire, ImpressionEtiquette impEtiReception, bool statutExpLorsqueDossierFacture, bool desactiverSuiviLiv, string compteARC, bool nePasAffMinDsBO,
                        bool distributeur, bool ignorerTR, ImpressionFournisseurBL impFournBL, bool grouperProduitIdentiqueBC, bool impTransfererProjet, GestionComptabilite gestionComptabilite)
        {
            // Pins the instance to settings row 1, the same key the reading constructor queries.
            Numero = 1;
            SloganPublicitaire = sloganPublicitaire;
            NoBonLivraison = noBonLivraison;
            NoAppelService = noAppelService;
            NoBonCommande = noBonCommande;
            NoBonRequisition = noBonRequisition;
            NoStock = noStock;
            CopieFacture = copieFacture;
            NoClientAcomba = noClientAcomba;
            NoGroupeTaxeDefaut = noGroupeTaxeDefaut;
            NoTermePaiementDefaut = noTermePaiementDefaut;
            DateRequiseObligatoire = dateRequiseObligatoire;
            ImprimerNoFacture = imprimerNoFacture;
            Arrondir99 = arrondir99;
            RepertoireListeDePrix = repertoireListeDePrix;
            RepertoireRapports = repertoireRapports;
            RepertoirePiecesJointes = repertoirePiecesJointes;
            RepertoireMiseAJourPrix = repertoireMiseAJourPrix;
            RepertoireNuage = repertoireNuage;
            RepertoireCourriel = repertoireCourriel;
            // Several assignments write lower-case members through this, because the parameter
            // names hide them. Without this, the parameter would be assigned to itself.
            this.repertoireLecteurDeTexte = repertoireLecteurDeTexte;
            ImprimerPrixEtiquette = imprimerPrixEtiquette;
            RepertoireTraitementTexte = repertoireTraitementTexte;
            RepertoireTableur = repertoireTableur;
            NoFacture = noFacture;
            DefautProfit = defautProfit;
            NumeroTPS = numeroTPS;
            this.numeroTVQ = numeroTVQ;
            LicenceRBQ = licenceRBQ;
            this.compteAchat = compteAchat;
            // The parameter's capitalisation differs from the member name, so no this qualifier is
            // needed here.
            dernierMoisParDefault = DernierMoisParDefault;
            escompteSurAchat = EscompteSurAchat;
            this.AfficherStockSansQte = AfficherStockSansQte;
            this.AfficherStockInactifs = AfficherStockInactifs;
            this.NEQ = NEQ;
            FactureBloquee = factureBloquee;
            idSuccursaleCommande = idSuccCommande;
            this.compteBancaire = compteBancaire;
            this.comptePayable = comptePayable;
            this.compteTransport = compteTransport;
            this.escompteVente = escompteVente;
            this.depensePose = depensePose;
            this.escomptePose = escomptePose;
            this.compteEchantillon = compteEchantillon;
            catProduitAcombaDefault = catProdAcombaDefault;
            Version = version;
            // The installation account comes before the materials account in the parameter list,
            // the reverse of the assignment order below. Callers must pass them in the signature's
            // order.
            InsForfaitaireCompte = compteInsForfaitaire;
            MatForfaitaireCompte = compteMatForfaitaire;
            ImpressionEtiquetteReception = impEtiReception;
            StatutExpedieLorsqueDossierFacture = statutExpLorsqueDossierFacture;
            DesactiverSuiviLivraison = desactiverSuiviLiv;
            NoCompteARC = compteARC;
            NePasAffMinDansBO = nePasAffMinDsBO;
            Distributeur = distributeur;
            IgnorerTempsReserve = ignorerTR;
            ImpressionFournisseurSurBL = impFournBL;
            GrouperProduitIdentiqueBC = grouperProduitIdentiqueBC;
            ImpTransfererProjet = impTransfererProjet;
            GestionDeLaComptabilite = gestionComptabilite;
            // The reading constructor takes shift rounding from the database through
            // LoadShiftRounding. This constructor instead sets a 15-minute interval with rounding
            // method None.
            ShiftRoundingInterval = Parametre.ShiftRoundInterval.Minutes15;
            ShiftRoundingMethod = Parametre.ShiftRoundMethod.None;



        }
    }
}
