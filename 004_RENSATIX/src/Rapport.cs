/*
 * Holds, nested in a PrintDocument subclass, the option enums that pick a report and its layout,
 * plain row classes for sales, building, product, commission, daily-sale and delivery-status
 * figures, and purchase row classes that load themselves from MySQL. Each static loader follows
 * the same path. It starts from fixed joins and a WHERE clause, then adds one AND condition and
 * one typed parameter for every nonzero id filter and always binds the du..au range. It appends
 * GROUP BY and sometimes ORDER BY, opens the connection, turns each reader row into a new object
 * by column position, then closes the connection and clears the parameters. A zero id means that
 * filter is skipped, and each loader opens its own Connexion inside a using block, so callers need
 * no setup or call order.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing.Printing;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Report selector. Members have no explicit values, so each one's integer is its position
        /// (qteMinimale 0, BO 1, listeFactures 2, and so on). Inserting or reordering members
        /// shifts the numbers of every member after them, which matters wherever these values are
        /// kept or compared as ints.
        /// </summary>
        public enum Rapport
        {
            qteMinimale, BO, listeFactures, journalVentes, listeEncaissements,
            /// <summary>
            /// Horaire here is a member of Rapport and is distinct from the nested enum Horaire
            /// declared below. Inside this class the bare name Horaire resolves to that nested
            /// type, so this member has to be written Rapport.Horaire.
            /// </summary>
            listeTransactionsPoseur, roulementDinventaire, Horaire, statistiqueVente, statsVenteParCategorie,
            statsVenteParBatiment, statsVenteParProduit, evaluationInventaire, commissions, venteDuJour,
            statut, mouvementInv, produitEnCommande, reserve, transport, historiqueFacture, produitACommander,
            listeDesTransactions, MAJVentes, Requisition, AppelService, balanceCaisse, etiquettes, evaluationInvParStock,
            evaluationInvParCategorie, evaluationInvPourUneCategorie, listeInventaire,
            listeInventaireParCategorie, listeInventairePourUneCategorie, lstEchantillons, listeInventaireParLocalisation,
            suiviTransaction, suiviTransactionDetail, livraisonNonSorti, rapportAchatsParFourn,
            rapportAchatsParProduit, rapportAchatsParCategorie, rapportProvisionTransportParFourn,
            commandesNonConfirmees, aTransferer
        }

        /// <summary>
        /// Implicit values are seulementPose 0, sansPose 1 and tous 2, so a field of this type that
        /// is never assigned reads as seulementPose, not tous.
        /// </summary>
        public enum Criteres
        {
            seulementPose, sansPose, tous
        }

        /// <summary>
        /// Sommaire is 0, so it is the value of any unassigned field of this type.
        /// </summary>
        public enum FormatDeRapport
        {
            Sommaire, Detaille, groupeParFacture
        }

        /// <summary>
        /// Implicit values run from Date 0 through Client 4.
        /// </summary>
        public enum Horaire
        {
            Date, DateADate, Vendeur, FService, Client
        }

        public enum Recherche
        {
            client, codePostal, fournisseur
        }

        /// <summary>
        /// ToutesSuccursale is 0, so it is the default when a field of this type is never assigned.
        /// </summary>
        public enum RapportEvaluationInventaire
        {
            ToutesSuccursale, UneSeuleSuccursale
        }

        /// <summary>
        /// aucune is 0, so a Direction that is never set reads as aucune rather than haut or bas.
        /// </summary>
        public enum Direction
        {
            aucune, haut, bas
        }

        public partial class Vente
        {
            /// <summary>
            /// Shortest Vente form: only the seller name, cost, price, seller id and seller number
            /// are assigned. Category, invoice, date, client and product members are left untouched
            /// here.
            /// </summary>
            public Vente(string vendeur, double cout, double prix, int idVendeur, string noVendeur)
            {
                this.Vendeur = vendeur;
                this.Cout = cout;
                this.Prix = prix;
                this.IdVendeur = idVendeur;
                this.NoVendeur = noVendeur;
            }

            /// <summary>
            /// Category form: adds category code, both category descriptions and EstUnePose to the
            /// seller and amounts. It sets no reference, sequence, invoice, date, client or product
            /// member.
            /// </summary>
            public Vente(string vendeur, double cout, double prix, int idVendeur, string noVendeur,
                string catCode, string catDescripFr, string catDescripAn, bool estUnePose)
            {
                this.Vendeur = vendeur;
                this.Cout = cout;
                this.Prix = prix;
                this.IdVendeur = idVendeur;
                this.NoVendeur = noVendeur;
                this.catCode = catCode;
                this.catDescriptionfr = catDescripFr;
                this.catDescriptionAn = catDescripAn;
                this.EstUnePose = estUnePose;
            }

            /// <summary>
            /// Invoice-detail form: adds reference, sequence, invoice number, transaction and
            /// invoice dates, client and product code. The last argument, codeCat, lands in the
            /// same catCode member the category forms fill, while descriptions and EstUnePose stay
            /// unassigned.
            /// </summary>
            public Vente(string vendeur, double cout, double prix, int idVendeur, string noVendeur,
                int reference, int sequence, string noFac, DateTime dateTransac, DateTime dateFac, string client, string codeProduit, string codeCat)
            {
                this.Vendeur = vendeur;
                this.Cout = cout;
                this.Prix = prix;
                this.IdVendeur = idVendeur;
                this.NoVendeur = noVendeur;
                this.Reference = reference;
                this.Sequence = sequence;
                this.NoFacture = noFac;
                this.DateTransaction = dateTransac;
                this.DateFacture = dateFac;
                this.Client = client;
                this.CodeProduit = codeProduit;
                this.catCode = codeCat;
            }

            /// <summary>
            /// Fullest form, the union of the two forms above. Its parameter order differs from the
            /// invoice-detail form: client and product code come after the category arguments, so a
            /// positional call cannot be moved between the two without reordering.
            /// </summary>
            public Vente(string vendeur, double cout, double prix, int idVendeur, string noVendeur,
                int reference, int sequence, string noFac, DateTime dateTransac, DateTime dateFac,
                string catCode, string catDescripFr, string catDescripAn, bool estUnePose, string client, string codeProduit)
            {
                this.Vendeur = vendeur;
                this.Cout = cout;
                this.Prix = prix;
                this.IdVendeur = idVendeur;
                this.NoVendeur = noVendeur;
                this.Reference = reference;
                this.Sequence = sequence;
                this.NoFacture = noFac;
                this.DateTransaction = dateTransac;
                this.DateFacture = dateFac;
                this.catCode = catCode;
                this.catDescriptionfr = catDescripFr;
                this.catDescriptionAn = catDescripAn;
                this.EstUnePose = estUnePose;
                this.Client = client;
                this.CodeProduit = codeProduit;
            }
        }

        /// <summary>
        /// Sales figures tied to a building, with its French and English descriptions. The first
        /// constructor fills a row carrying a transaction count. The second fills one detail row
        /// with invoice, dates, client, product and category, and leaves NbrTransac at 0.
        /// </summary>
        public class Batiment
        {
            public int NbrTransac;
            public int IdVendeur;
            public int Reference;
            public int Sequence;
            public string BatimentFr;
            public string BatimentAn;
            public string Vendeur;
            public string NoVendeur;
            public string NoFacture;
            public string Client;
            public string CodeProduit;
            public string CodeCategorie;
            /// <summary>
            /// These amounts are single-precision float with about seven significant digits. For
            /// example, 123456.78 is stored as 123456.78125, unlike the decimal amounts in
            /// VenteDuJour and StatutBv.
            /// </summary>
            public float SousTotal;
            public float Cout;
            public DateTime DateTransaction;
            public DateTime DateFacture;

            /// <summary>
            /// Count form: sets NbrTransac, seller, amounts and building descriptions. Reference
            /// and Sequence stay 0, the invoice, client, product and category strings stay null,
            /// and both dates stay DateTime.MinValue.
            /// </summary>
            public Batiment(int nbrTransac, string vendeur, float sTotal, float cout, int idVendeur, string noVendeur, string batimentFr, string batimentAn)
            {
                this.NbrTransac = nbrTransac;
                this.Vendeur = vendeur;
                this.SousTotal = sTotal;
                this.Cout = cout;
                this.IdVendeur = idVendeur;
                this.NoVendeur = noVendeur;
                this.BatimentFr = batimentFr;
                this.BatimentAn = batimentAn;
            }

            /// <summary>
            /// Detail form: takes no count, so NbrTransac stays 0. The codeCat argument is stored
            /// in CodeCategorie.
            /// </summary>
            public Batiment(
                string vendeur, float sTotal, float cout, int idVendeur, string noVendeur, string batimentFr, string batimentAn,
                int reference, int sequence, string noFac, DateTime dateTransac, DateTime dateFac, string client, string codeProduit, string codeCat)
            {
                this.Vendeur = vendeur;
                this.SousTotal = sTotal;
                this.Cout = cout;
                this.IdVendeur = idVendeur;
                this.NoVendeur = noVendeur;
                this.BatimentFr = batimentFr;
                this.BatimentAn = batimentAn;
                this.Reference = reference;
                this.Sequence = sequence;
                this.NoFacture = noFac;
                this.DateTransaction = dateTransac;
                this.DateFacture = dateFac;
                this.Client = client;
                this.CodeProduit = codeProduit;
                this.CodeCategorie = codeCat;
            }
        }

        /// <summary>
        /// Product row with French and English descriptions, sale and cost amounts, and category
        /// code and id. The longer constructor also fills supplier, quantity sold and IdUM.
        /// </summary>
        public class ImpProduit
        {
            public int IdCategorie;
            public int IdUM;
            public string CodeProduit;
            public string DescriptionFr;
            public string DescriptionAn;
            public string CodeCategorie;
            public string Fournisseur;
            public float Vente;
            public float Cout;
            public float QteVendue;

            /// <summary>
            /// Short form: Fournisseur stays null, and QteVendue and IdUM stay 0, so code reading
            /// those members must allow for rows built this way.
            /// </summary>
            public ImpProduit(string codePr, string descripFr, string descripAn, float vente, float cout, string codeCat, int idCategorie)
            {
                this.CodeProduit = codePr;
                this.DescriptionFr = descripFr;
                this.DescriptionAn = descripAn;
                this.Vente = vente;
                this.Cout = cout;
                this.CodeCategorie = codeCat;
                this.IdCategorie = idCategorie;
            }

            /// <summary>
            /// Takes the short form's arguments in the same order, then fourn, qteVendue and idUM.
            /// </summary>
            public ImpProduit(string codePr, string descripFr, string descripAn, float vente, float cout, string codeCat, int idCategorie, string fourn, float qteVendue, int idUM)
            {
                this.CodeProduit = codePr;
                this.DescriptionFr = descripFr;
                this.DescriptionAn = descripAn;
                this.Vente = vente;
                this.Cout = cout;
                this.CodeCategorie = codeCat;
                this.IdCategorie = idCategorie;
                this.Fournisseur = fourn;
                this.QteVendue = qteVendue;
                this.IdUM = idUM;
            }
        }

        /// <summary>
        /// Commission row for one sale line, holding the seller, the optional team (EstEquipe, team
        /// id, name and number) and a Participation amount. The two constructors differ only in
        /// IdTransaction and Reference, which the shorter one leaves at 0.
        /// </summary>
        public class Commissions
        {
            public int IdVendeur;
            public int IdEquipeVendeur;
            public int CommissionAppliqueSur;
            public int IdTransaction;
            public int Reference;
            public string NoClient;
            public string NoVendeur;
            public string Produit;
            public string Categorie;
            public string NoFacture;
            public string NomEquipeVendeur;
            public string NoEquipeVendeur;
            public DateTime DateFacture;
            public float Cout;
            public float Vente;
            public float Participation;
            public bool EstEquipe;

            /// <summary>
            /// Shorter form: IdTransaction and Reference stay 0, so rows built this way carry no
            /// link back to a transaction.
            /// </summary>
            public Commissions(string noClient, string noVendeur, string produit, string cat, string noFac, DateTime dateFac, float cout, float vente, string nomEquipevendeur, string noEquipeVendeur, float participation, int idVendeur, int idEquipeVendeur, bool estEquipe, int commissionAppliqueSur)
            {
                this.NoClient = noClient;
                this.NoVendeur = noVendeur;
                this.Produit = produit;
                this.Categorie = cat;
                this.NoFacture = noFac;
                this.DateFacture = dateFac;
                this.Cout = cout;
                this.Vente = vente;
                this.NomEquipeVendeur = nomEquipevendeur;
                this.NoEquipeVendeur = noEquipeVendeur;
                this.Participation = participation;
                this.IdVendeur = idVendeur;
                this.IdEquipeVendeur = idEquipeVendeur;
                this.EstEquipe = estEquipe;
                this.CommissionAppliqueSur = commissionAppliqueSur;
            }

            /// <summary>
            /// Same as the shorter form, plus idTransac and reference as the last two arguments.
            /// </summary>
            public Commissions(string noClient, string noVendeur, string produit, string cat, string noFac, DateTime dateFac, float cout, float vente, string nomEquipevendeur, string noEquipeVendeur, float participation, int idVendeur, int idEquipeVendeur, bool estEquipe, int commissionAppliqueSur,int idTransac, int reference)
            {
                this.NoClient = noClient;
                this.NoVendeur = noVendeur;
                this.Produit = produit;
                this.Categorie = cat;
                this.NoFacture = noFac;
                this.DateFacture = dateFac;
                this.Cout = cout;
                this.Vente = vente;
                this.NomEquipeVendeur = nomEquipevendeur;
                this.NoEquipeVendeur = noEquipeVendeur;
                this.Participation = participation;
                this.IdVendeur = idVendeur;
                this.IdEquipeVendeur = idEquipeVendeur;
                this.EstEquipe = estEquipe;
                this.CommissionAppliqueSur = commissionAppliqueSur;
                this.IdTransaction = idTransac;
                this.Reference = reference;
            }
        }

        /// <summary>
        /// One transaction line with decimal amounts, so sums over these rows keep exact cents with
        /// no binary rounding.
        /// </summary>
        public class VenteDuJour
        {
            public int Reference;
            public int IdTransaction;
            public DateTime DateTransaction;
            public Entites.Transaction.TypeDeTransaction TypeTransaction;
            public string NoVendeur;
            public string Client;
            public decimal SousTotal;
            public decimal Cout;

            /// <summary>
            /// The vendeur parameter fills NoVendeur, and idTransac comes last even though
            /// IdTransaction is the second field, so match positional arguments with care.
            /// </summary>
            public VenteDuJour(DateTime date, Entites.Transaction.TypeDeTransaction type, int reference, string vendeur, string client, decimal sousTotal, decimal cout, int idTransac)
            {
                this.DateTransaction = date;
                this.TypeTransaction = type;
                this.Reference = reference;
                this.NoVendeur = vendeur;
                this.Client = client;
                this.SousTotal = sousTotal;
                this.Cout = cout;
                this.IdTransaction = idTransac;
            }
        }

        /// <summary>
        /// Per-transaction status row. Cost and price are split into delivered, not delivered, Ins,
        /// no-incidence and text-only parts, alongside QteExp and QteRes.
        /// </summary>
        public class StatutBv
        {
            public int Reference;
            public int IdTransaction;
            public DateTime DateTransaction;
            public string Client;
            public string NoVendeur;
            public decimal CoutLivre;
            public decimal PrixLivre;
            public decimal CoutNonLivre;
            public decimal PrixNonLivre;
            public decimal CoutIns;
            public decimal PrixIns;
            public decimal QteExp;
            public decimal QteRes;
            public decimal CoutSansIncidence;
            public decimal PrixSansIncidence;
            public decimal CoutTexteSeulement;
            public decimal PrixTexteSeulement;
            /// <summary>
            /// Not set by the constructor. It starts as StatutDuBV.pLivre, the enum's value 0,
            /// until a caller assigns it, and StatutToString reads it as it stands.
            /// </summary>
            public StatutDuBV Statut;

            /// <summary>
            /// Parameter order differs from field order: the transaction id comes before reference,
            /// and for the text-only pair the cost comes before the price even though the body
            /// assigns the price first. All 17 arguments are stored unchanged.
            /// </summary>
            public StatutBv(
                int idTransac, int reference, DateTime date, string client, string noVendeur,
                decimal coutLivre, decimal prixLivre, decimal coutNonLivre, decimal prixNonLivre, decimal coutIns, decimal prixIns,
                decimal qteExp, decimal qteRes, decimal coutSansIncidence, decimal prixSansIncidence, decimal coutTexteSeulement, decimal prixTexteSeulement
            )
            {
                this.IdTransaction = idTransac;
                this.Reference = reference;
                this.DateTransaction = date;
                this.Client = client;
                this.NoVendeur = noVendeur;
                this.CoutLivre = coutLivre;
                this.PrixLivre = prixLivre;
                this.CoutNonLivre = coutNonLivre;
                this.PrixNonLivre = prixNonLivre;
                this.CoutIns = coutIns;
                this.PrixIns = prixIns;
                this.QteExp = qteExp;
                this.QteRes = qteRes;
                this.CoutSansIncidence = coutSansIncidence;
                this.PrixSansIncidence = prixSansIncidence;
                this.PrixTexteSeulement = prixTexteSeulement;
                this.CoutTexteSeulement = coutTexteSeulement;
            }

            /// <summary>
            /// Turns Statut into display text: English when Langue.IsAnglais() is true, French
            /// otherwise. Any value outside the three named members, such as a cast (StatutDuBV)5,
            /// gives ??? in both languages.
            /// </summary>
            public string StatutToString()
            {
                if (Langue.IsAnglais())
                {
                    switch (this.Statut)
                    {
                        case StatutDuBV.eLivre:
                            return "Entirely delivered";
                        case StatutDuBV.nLivre:
                            return "Undelivered";
                        case StatutDuBV.pLivre:
                            return "Partially delivered";
                        default:
                            return "???";
                    }
                }

                // French labels. Reached only when the English branch above did not return.
                switch (Statut)
                {
                    case StatutDuBV.eLivre:
                        return "Entièrement livré";
                    case StatutDuBV.nLivre:
                        return "Non livré";
                    case StatutDuBV.pLivre:
                        return "Partiellement livré";
                    default:
                        return "???";
                }
            }

            /// <summary>
            /// Implicit values are pLivre 0, eLivre 1 and nLivre 2. Because pLivre is 0 it is also
            /// what an unassigned Statut holds, so reordering these members changes the status of
            /// every row whose Statut is never set.
            /// </summary>
            public enum StatutDuBV
            {
                pLivre, eLivre, nLivre
            }
        }

        /// <summary>
        /// Totals for one purchase order number, built by getAchatParFournisseur from one grouped
        /// query row.
        /// </summary>
        public class AchatParFournisseur
        {
            public string noCommande;
            public decimal total;
            public decimal coutTotal;
            public decimal fraisTransportTotal;
            public DateTime dateCommande;
            public int idSuccursale;

            public AchatParFournisseur(string noCommande, decimal total, decimal coutTotal, decimal fraisTransportTotal, DateTime date, int idSuccursale)
            {
                this.noCommande = noCommande;
                this.total = total;
                this.coutTotal = coutTotal;
                this.fraisTransportTotal = fraisTransportTotal;
                this.dateCommande = date;
                this.idSuccursale = idSuccursale;
            }

            /// <summary>
            /// Returns one row per order number for orders dated du..au, summing the order's detail
            /// lines. Total is the sum of QteRecu × Cout. FraisTransportTotal sums QteRecu × line
            /// FraisTransport and then adds the order-level FraisTransport once through MAX,
            /// because the join repeats the order row on every detail line. Example: lines of 3 at
            /// fee 1.50 and 2 at fee 0.25, with an order fee of 10, give 4.50 + 0.50 + 10 = 15.00.
            /// </summary>
            public static List<AchatParFournisseur> getAchatParFournisseur(int idSuccursale, int idFournisseur, int idCategorie, DateTime du, DateTime au, int idProduit)
            {
                // The using block disposes the Connexion when the method leaves, whether it
                // returns normally or a query or read throws.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand sql = connexion.MySqlCommande;
                    // CoutTotal sums the Cout column itself without QteRecu, so lines costing 4.00
                    // and 6.00 give 10.00 whatever the quantities. WHERE 1 = 1 matches every row
                    // and lets each optional filter below begin with AND.
                    string cmdText = "SELECT " +
                            "c.NoCommande, " +
                            "ROUND(SUM(dc.QteRecu * dc.Cout), 2) AS Total, " +
                            "ROUND(SUM(dc.Cout), 2) AS CoutTotal, " +
                            "ROUND(SUM(dc.QteRecu * dc.FraisTransport) + MAX(c.FraisTransport),2) AS FraisTransportTotal, " +
                            "c.Date," +
                            "c.IdSuccursale " +
                        "FROM commande AS c " +
                        "JOIN fournisseur AS f ON f.numero = c.Fournisseur " +
                        "JOIN detail_commande AS dc on dc.IdCommande = c.Id " +
                        "JOIN produit AS p ON p.Id = dc.idProduit " +
                        "WHERE 1 = 1";

                    // Each id filter applies only when nonzero; 0 means all branches, suppliers,
                    // categories or products. Category and product filters drop detail lines
                    // before grouping, so the sums cover only matching lines. The order-level
                    // transport fee is still added in full once any line of that order matches.
                    if (idSuccursale != 0)
                    {
                        sql.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
                        cmdText += " AND c.IdSuccursale = @idSuccursale";
                    }

                    if (idFournisseur != 0)
                    {
                        sql.Parameters.Add("@idFournisseur", MySqlDbType.Int32).Value = idFournisseur;
                        // The supplier filter tests f.idfournisseur, while the join links orders
                        // to suppliers through f.numero and c.Fournisseur.
                        cmdText += " AND f.idfournisseur = @idFournisseur";
                    }

                    if (idCategorie != 0)
                    {
                        sql.Parameters.Add("@idCategorie", MySqlDbType.Int32).Value = idCategorie;
                        cmdText += " AND p.CategorieProduit = @idCategorie";
                    }

                    if (idProduit != 0)
                    {
                        sql.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                        cmdText += " AND p.Id = @idProduit";
                    }

                    // The date range is always applied. BETWEEN includes both ends, so du equal to
                    // au selects a single day, and du later than au returns no rows.
                    sql.Parameters.Add("@du", MySqlDbType.Date).Value = du;
                    sql.Parameters.Add("@au", MySqlDbType.Date).Value = au;

                    cmdText += " AND (c.Date BETWEEN @du AND @au)";

                    // There is no ORDER BY, so the list's row order is whatever order the server
                    // returns.
                    cmdText += " GROUP BY c.NoCommande";
                    sql.CommandText = cmdText;

                    // Opened only after the text and every parameter are in place. The reader then
                    // yields rows until Read returns false.
                    sql.Connection.Open();
                    MySqlDataReader reader = sql.ExecuteReader();

                    List<AchatParFournisseur> retour = new List<AchatParFournisseur>();

                    if (reader != null)
                    {
                        // Columns are read by position 0 to 5 in SELECT order. Adding or moving a
                        // selected column means changing these indexes and the constructor
                        // arguments together.
                        while (reader.Read())
                        {
                            AchatParFournisseur tmp = new AchatParFournisseur(
                                reader.GetString(0),
                                reader.GetDecimal(1),
                                reader.GetDecimal(2),
                                reader.GetDecimal(3),
                                reader.GetDateTime(4),
                                reader.GetInt32(5)
                            );

                            retour.Add(tmp);
                        }
                    }

                    // Closing and then clearing leaves the command without this call's @du, @au or
                    // filter parameters.
                    sql.Connection.Close();
                    sql.Parameters.Clear();

                    return retour;
                }
            }
        }

        /// <summary>
        /// Each row is one supplier, with its id, name, received purchase total and transport
        /// provision.
        /// </summary>
        public class AchatParProduit
        {
            public decimal total;
            public decimal provisionTransport;
            public int idFourn;
            public string nom;

            public AchatParProduit(int idFourn, decimal total, string nom, decimal provisionTransport)
            {
                this.idFourn = idFourn;
                this.total = total;
                this.nom = nom;
                this.provisionTransport = provisionTransport;
            }

            /// <summary>
            /// Sums receptions of type 0 dated du..au per supplier, ordered by supplier name; a
            /// product id only narrows which receptions count. Every reception_loc row adds
            /// quantite × the reception's Cout to Total and quantite × its FraisTransport to the
            /// provision. Example: a reception at cost 2.00 and fee 0.10 split over locations of 5
            /// and 3 adds 16.00 to Total and 0.80 to the provision.
            /// </summary>
            public static List<AchatParProduit> getAchatParProduit(int idSuccursale, int idFournisseur, int idCategorie, DateTime du, DateTime au, int idProduit)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand sql = connexion.MySqlCommande;
                    // Receptions reach orders through c.nocommande = r.numero, and reach products
                    // through the reception's stock row. The inner join to categorie also drops
                    // any product whose CategorieProduit has no matching categorie row, even
                    // though no category column is selected.
                    string cmdText = "SELECT " +
                            "f.idfournisseur, " +
                            "ROUND(SUM(rl.quantite * r.Cout), 2) AS Total, " +
                            "f.nom, " +
                            "ROUND(SUM(rl.quantite * r.FraisTransport), 2) AS ProvisionTransport " +
                        "FROM reception as r " +
                        "join reception_loc as rl on rl.idreception = r.idreception " +
                        "join commande as c on c.nocommande = r.numero " +
                        "JOIN fournisseur AS f ON f.numero = c.Fournisseur " +
                        "join stock as stck on stck.id = r.idstock " +
                        "JOIN produit AS p ON p.Id = stck.idProduit " +
                        "JOIN categorie AS cat ON cat.Id = p.CategorieProduit " +
                        "WHERE r.type = 0";

                    // Same optional filters as the order query, with 0 meaning no restriction. The
                    // branch filter tests the order's IdSuccursale.
                    if (idSuccursale != 0)
                    {
                        sql.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
                        cmdText += " AND c.IdSuccursale = @idSuccursale";
                    }

                    if (idFournisseur != 0)
                    {
                        sql.Parameters.Add("@idFournisseur", MySqlDbType.Int32).Value = idFournisseur;
                        cmdText += " AND f.idfournisseur = @idFournisseur";
                    }

                    if (idCategorie != 0)
                    {
                        sql.Parameters.Add("@idCategorie", MySqlDbType.Int32).Value = idCategorie;
                        cmdText += " AND p.CategorieProduit = @idCategorie";
                    }

                    if (idProduit != 0)
                    {
                        sql.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                        cmdText += " AND p.Id = @idProduit";
                    }

                    sql.Parameters.Add("@du", MySqlDbType.Date).Value = du;
                    sql.Parameters.Add("@au", MySqlDbType.Date).Value = au;

                    // Here the range applies to the reception date r.Date, not the order date, and
                    // includes both ends.
                    cmdText += " AND (r.Date BETWEEN @du AND @au)";

                    cmdText += " GROUP BY f.idfournisseur";
                    cmdText += " ORDER BY f.nom";
                    sql.CommandText = cmdText;

                    sql.Connection.Open();
                    MySqlDataReader reader = sql.ExecuteReader();

                    List<AchatParProduit> retour = new List<AchatParProduit>();

                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // Columns 0 to 3 are id, Total, name and provision, which is the same
                            // order the constructor takes them in.
                            AchatParProduit tmp = new AchatParProduit(
                                reader.GetInt32(0),
                                reader.GetDecimal(1),
                                reader.GetString(2), 
                                reader.GetDecimal(3)
                            );

                            retour.Add(tmp);
                        }
                    }

                    sql.Connection.Close();
                    sql.Parameters.Clear();

                    return retour;
                }
            }
        }

        /// <summary>
        /// One row per supplier and category pair, with the category description in both languages.
        /// </summary>
        public class AchatParFournisseurParCategorie
        {
            public decimal total;
            public decimal coutTotal;
            public decimal provisionTransport;
            public int idSuccursale;
            public int idFournisseur;
            public int idCategorie;
            public string descFr;
            public string descAn;

            public AchatParFournisseurParCategorie(int idFournisseur, int idCategorie, decimal total, decimal coutTotal, int idSuccursale, string descFr, string descAn, decimal provisionTransport)
            {
                this.idFournisseur = idFournisseur;
                this.idCategorie = idCategorie;
                this.total = total;
                this.coutTotal = coutTotal;
                this.idSuccursale = idSuccursale;
                this.descAn = descAn;
                this.descFr = descFr;
                this.provisionTransport = provisionTransport;
            }

            /// <summary>
            /// Works like getAchatParProduit, but groups by supplier and category. Rows are ordered
            /// by supplier name, then by the category description in the language chosen by
            /// Langue.IsAnglais(). Descriptions come from the categories table, matched on
            /// Idcategories.
            /// </summary>
            public static List<AchatParFournisseurParCategorie> getAchatParFournisseurParCategorie(int idSuccursale, int idFournisseur, int idCategorie, DateTime du, DateTime au, int idProduit)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand sql = connexion.MySqlCommande;

                    // CoutTotal adds r.Cout once per joined location row, without multiplying by
                    // quantity. Total and ProvisionTransport are quantity-weighted as in the
                    // per-supplier query.
                    string cmdText = "SELECT " +
                            "f.idfournisseur, " +
                            "p.CategorieProduit, " +
                            "ROUND(SUM(rl.quantite * r.Cout), 2) AS Total, " +
                            "ROUND(SUM(r.Cout), 2) AS CoutTotal, " +
                            "c.IdSuccursale, " +
                            "cat.DescriptionFr, " +
                            "cat.DescriptionAn, " +
                            "ROUND(SUM(rl.quantite * r.FraisTransport), 2) AS ProvisionTransport " +
                        "FROM reception as r " +
                        "join reception_loc as rl on rl.idreception = r.idreception " +
                        "join commande as c on c.nocommande = r.numero JOIN fournisseur AS f ON f.numero = c.Fournisseur " +
                        "JOIN stock as stck on stck.id = r.idstock " +
                        "JOIN produit AS p ON p.Id = stck.idProduit " +
                        "JOIN categories AS cat ON cat.Idcategories = p.CategorieProduit " +
                        "WHERE r.type = 0";
                    // Optional filters as in the other loaders: each adds a typed parameter and an
                    // AND clause only when its id is nonzero.
                    if (idSuccursale != 0)
                    {
                        sql.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
                        cmdText += " AND c.IdSuccursale = @idSuccursale";
                    }

                    if (idFournisseur != 0)
                    {
                        sql.Parameters.Add("@idFournisseur", MySqlDbType.Int32).Value = idFournisseur;
                        cmdText += " AND f.idfournisseur = @idFournisseur";
                    }

                    if (idCategorie != 0)
                    {
                        sql.Parameters.Add("@idCategorie", MySqlDbType.Int32).Value = idCategorie;
                        cmdText += " AND p.CategorieProduit = @idCategorie";
                    }

                    if (idProduit != 0)
                    {
                        sql.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                        cmdText += " AND p.Id = @idProduit";
                    }

                    sql.Parameters.Add("@du", MySqlDbType.Date).Value = du;
                    sql.Parameters.Add("@au", MySqlDbType.Date).Value = au;

                    cmdText += " AND (r.Date BETWEEN @du AND @au)";

                    // Grouping on supplier and category gives one row per pair, so a supplier
                    // received in three categories yields three rows.
                    cmdText += " GROUP BY f.idfournisseur, p.CategorieProduit";
                    // The sort column follows the display language, so each supplier's categories
                    // come out alphabetically in the language shown.
                    if (Langue.IsAnglais()) cmdText += " ORDER BY f.Nom, cat.DescriptionAn";
                    else cmdText += " ORDER BY f.Nom, cat.DescriptionFr";

                    sql.CommandText = cmdText;

                    sql.Connection.Open();
                    MySqlDataReader reader = sql.ExecuteReader();

                    List<AchatParFournisseurParCategorie> retour = new List<AchatParFournisseurParCategorie>();

                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // Eight columns read by position. The constructor's parameter order
                            // matches the SELECT order exactly.
                            AchatParFournisseurParCategorie tmp = new AchatParFournisseurParCategorie(
                                reader.GetInt32(0),
                                reader.GetInt32(1),
                                reader.GetDecimal(2),
                                reader.GetDecimal(3),
                                reader.GetInt32(4),
                                reader.GetString(5),
                                reader.GetString(6),
                                reader.GetDecimal(7)
                            );

                            retour.Add(tmp);
                        }
                    }

                    sql.Connection.Close();
                    sql.Parameters.Clear();

                    return retour;
                }
            }
        }

        /// <summary>
        /// One row per product category, with its received total, transport provision and both
        /// descriptions.
        /// </summary>
        public class AchatParCategorie
        {
            public decimal total;
            public decimal provisionTransport;
            public int idSuccursale;
            public int idFournisseur;
            public int idCategorie;
            public string descFr;
            public string descAn;

            public AchatParCategorie(int idFournisseur, int idCategorie, decimal total, int idSuccursale, string descFr, string descAn, decimal provisionTransport)
            {
                this.idFournisseur = idFournisseur;
                this.idCategorie = idCategorie;
                this.total = total;
                this.idSuccursale = idSuccursale;
                this.descFr = descFr;
                this.descAn = descAn;
                this.provisionTransport = provisionTransport;
            }

            /// <summary>
            /// Sums receptions of type 0 per category over du..au, ordered by the category
            /// description in the current language. Unlike the supplier-by-category query it has no
            /// cost-only sum, and it takes descriptions from categorie matched on Id.
            /// </summary>
            public static List<AchatParCategorie> getAchatParCategorie(int idSuccursale, int idFournisseur, int idCategorie, DateTime du, DateTime au, int idProduit)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand sql = connexion.MySqlCommande;

                    string cmdText = "SELECT " +
                            "f.idfournisseur, " +
                            "p.CategorieProduit, " +
                            "ROUND(SUM(rl.quantite * r.Cout), 2) AS Total, " +
                            "c.IdSuccursale, " +
                            "cat.DescriptionFr, " +
                            "cat.DescriptionAn, " +
                            "ROUND(SUM(rl.quantite * r.FraisTransport), 2) AS Total " +
                        "FROM reception as r " +
                        "join reception_loc as rl on rl.idreception = r.idreception " +
                        "join commande as c on c.nocommande = r.numero JOIN fournisseur AS f ON f.numero = c.Fournisseur " +
                        "JOIN stock as stck on stck.id = r.idstock " +
                        "JOIN produit AS p ON p.Id = stck.idProduit " +
                        "JOIN categorie AS cat ON cat.Id = p.CategorieProduit " +
                        "WHERE r.type = 0";
                    if (idSuccursale != 0)
                    {
                        sql.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
                        cmdText += " AND c.IdSuccursale = @idSuccursale";
                    }

                    if (idFournisseur != 0)
                    {
                        sql.Parameters.Add("@idFournisseur", MySqlDbType.Int32).Value = idFournisseur;
                        cmdText += " AND f.idfournisseur = @idFournisseur";
                    }

                    if (idCategorie != 0)
                    {
                        sql.Parameters.Add("@idCategorie", MySqlDbType.Int32).Value = idCategorie;
                        cmdText += " AND p.CategorieProduit = @idCategorie";
                    }

                    if (idProduit != 0)
                    {
                        sql.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                        cmdText += " AND p.Id = @idProduit";
                    }

                    sql.Parameters.Add("@du", MySqlDbType.Date).Value = du;
                    sql.Parameters.Add("@au", MySqlDbType.Date).Value = au;

                    // The range tests the reception date and includes both ends.
                    cmdText += " AND (r.Date BETWEEN @du AND @au)";

                    // Grouping on p.CategorieProduit alone adds receptions from every matching
                    // supplier and branch into one row per category. Pass idFournisseur or
                    // idSuccursale to narrow them.
                    cmdText += " GROUP BY p.CategorieProduit";
                    if (Langue.IsAnglais()) cmdText += " ORDER BY cat.DescriptionAn";
                    else cmdText += " ORDER BY cat.DescriptionFr";

                    sql.CommandText = cmdText;

                    sql.Connection.Open();
                    MySqlDataReader reader = sql.ExecuteReader();

                    List<AchatParCategorie> retour = new List<AchatParCategorie>();

                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // Columns are read by position 0 to 6; the last one is the transport
                            // provision sum.
                            AchatParCategorie tmp = new AchatParCategorie(
                                reader.GetInt32(0),
                                reader.GetInt32(1),
                                reader.GetDecimal(2),
                                reader.GetInt32(3),
                                reader.GetString(4),
                                reader.GetString(5),
                                reader.GetDecimal(6)
                            );

                            retour.Add(tmp);
                        }
                    }

                    sql.Connection.Close();
                    sql.Parameters.Clear();

                    return retour;
                }
            }
        }

        /// <summary>
        /// Holds one amount: the rounded transport total found for one supplier number.
        /// </summary>
        public class ProvisionTransportParFournisseur
        {
            public decimal totalTransport;

            public ProvisionTransportParFournisseur(decimal totalTransport)
            {
                this.totalTransport = totalTransport;
            }

            /// <summary>
            /// Sums paiement_fournisseur.transport for the supplier number noFournisseur over
            /// invoice dates du..au, inclusive, rounded to two decimals. The supplier is matched by
            /// its number string rather than an id, and no branch or category filter exists here.
            /// Example: payments with transport 12.34 and 7.50 give 19.84.
            /// </summary>
            public static ProvisionTransportParFournisseur getTotalTransport(string noFournisseur, DateTime du, DateTime au)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand sql = connexion.MySqlCommande;

                    sql.Parameters.Add("@du", MySqlDbType.Date).Value = du;
                    sql.Parameters.Add("@au", MySqlDbType.Date).Value = au;
                    sql.Parameters.Add("@noFourn", MySqlDbType.String).Value = noFournisseur;
                    // With no matching payment, SUM yields NULL and IFNULL turns it into 0. The
                    // aggregate query therefore returns one row holding 0 rather than NULL, which
                    // GetDecimal cannot read.
                    sql.CommandText = "SELECT " +
                            "IFNULL(ROUND(SUM(pf.transport), 2), 0) AS Transport " +
                        "FROM paiement_fournisseur AS pf " +
                        "WHERE pf.No_Fournisseur = @noFourn AND pf.Date_Facture BETWEEN @du AND @au";
                    sql.Connection.Open();
                    MySqlDataReader reader = sql.ExecuteReader();

                    // Starts at 0 so the method still returns an object if Read finds no row.
                    ProvisionTransportParFournisseur retour = new ProvisionTransportParFournisseur(0);

                    if (reader.Read())
                    {
                        retour = new ProvisionTransportParFournisseur(reader.GetDecimal(0));
                    }

                    sql.Connection.Close();
                    sql.Parameters.Clear();

                    return retour;
                }
            }
        }
    }
}
