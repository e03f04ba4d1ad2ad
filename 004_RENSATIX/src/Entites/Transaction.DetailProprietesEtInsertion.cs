/*
 * Holds one line of a transaction: the properties from IdTransaction to SurchargeAchat map onto
 * the columns of transactions_detail, and the public fields carry extra display and working values
 * that no method here reads or writes. Insert opens its own Connexion, Insert2 reuses a command
 * the caller supplies, and Update rewrites part of an existing row. Each of the three first
 * changes the object itself, turning zero ids, zero amounts, empty strings and the default date
 * into null, then binds the properties as parameters and runs one SQL statement. After an insert,
 * IdLigneTransaction holds the new row's generated key, which Update later uses to find the row.
 */
using RENSATIX.Ensemble_produits;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            #region Properties

            /// <summary>
            /// Row key. Insert and Insert2 fill it from LastInsertedId, and Update matches on it,
            /// so a Detail must be inserted, or built with a known key, before Update can reach its
            /// row.
            /// </summary>
            public int IdLigneTransaction { get; set; }
            public int IdTransaction { get; }
            /// <summary>
            /// Insert and Insert2 turn 0 into null before binding; Update never writes this column.
            /// </summary>
            public int? IdFacture { get; set; }
            public int? IdProduit { get; set; }
            public int? IdStock { get; set; }
            public int? IdFournisseur { get; set; }
            public int? IdUniteMesure { get; set; }
            public int? IdGroupe { get; set; }
            /// <summary>
            /// Bound as an Int16 parameter in both inserts and not written by Update. It also
            /// decides whether DescripPourControle starts with a number.
            /// </summary>
            public int Ligne { get; set; }
            public decimal? QteVendue { get; set; }
            public decimal? QteExpedie { get; set; }
            public decimal? Cout { get; set; }
            public decimal? Prix { get; set; }
            public decimal? Escompte { get; set; }
            public string Description { get; set; }
            public string Piece { get; set; }
            public string Note { get; set; }
            /// <summary>
            /// Label built from Ligne and Description; it is computed on every read and never
            /// stored.
            /// </summary>
            public string DescripPourControle
            {
                get
                {
                    // Worked example: Ligne 3 and Description "Vis" give "3 Vis". Ligne 0 or
                    // negative gives " Vis" with a leading space, and a null Description gives "3
                    // " because string.Format writes null as empty.
                    return string.Format("{0} {1}", (Ligne > 0 ? Ligne.ToString() : string.Empty), Description);
                }
            }

            /// <summary>
            /// 0 is turned into null by all three write methods.
            /// </summary>
            public decimal? ProvisionTransport { get; set; }
            public string CommentaireProfitabilite { get; set; }
            /// <summary>
            /// Not written by Insert, Insert2 or Update.
            /// </summary>
            public bool CoutGeler { get; set; }

            public decimal? Budget { get; set; }
            public int? IdTransactionEnsemble { get; set; }
            public decimal? PrixRegulier { get; set; }
            /// <summary>
            /// Nullable enum bound as an Int16 parameter in the inserts and in Update; unlike the
            /// numeric properties, it is never changed before binding.
            /// </summary>
            public StatutCommande? StatutDeLaCommande { get; set; }
            public DateTime? DateExpedition { get; set; }
            /// <summary>
            /// Bound as Int64; 0 is turned into null by both inserts, and Update leaves the column
            /// as it is.
            /// </summary>
            public long? ShopifyID { get; set; }
            /// <summary>
            /// Along with EstUneDepense, sent under a DbType.Int32 parameter whose value is the
            /// bool itself, and only written by the inserts.
            /// </summary>
            public bool RetenueContractuelle { get; set; }
            public bool EstUneDepense { get; set; }
            /// <summary>
            /// 0 is turned into null by both inserts; Update does not write it.
            /// </summary>
            public decimal? SurchargeAchat { get; set; }

            /// <summary>
            /// From here on, plain public fields hold values for screens and processing; none of
            /// the methods in this class persists them.
            /// </summary>
            public string ProduitStock;
            public string UM;
            public string MarquePriveeAn;
            public string MarquePriveeFr;
            public string StrStatut;
            public string Succursale;
            public string Vendeur;
            public string LigneAffichage;
            public string Client;
            public string ProcedesAFabriquer;

            /// <summary>
            /// Kind of line, set by other code; not stored by these methods.
            /// </summary>
            public TypeDeLigne TypeLigne;

            public decimal PrixVente;
            public decimal Total;
            public decimal QteNonLivre;
            public decimal? QteReserve;
            public decimal? PayeCommandeFS;
            public decimal? QteLivrerRestante;
            public decimal? QteOctroye;

            public int Ordre;
            public int IdDtlForfaitaire;
            public int Reference;
            public int IdSuccursaleTransac;
            public int IdSuccursalePriorite;

            /// <summary>
            /// Starts null; nothing here creates the list.
            /// </summary>
            public List<Statut> StatutEnCours;

            public bool Mesurer;
            public bool Commander;
            public bool Fabriquer;
            public bool Livrer;
            public bool Facturer;
            public bool CommandeFs;
            public bool InstallationDetaille;
            public bool Transferer;
            public bool ReserveAilleurs;
            public bool IgnorerLaReserve;
            public bool ExisteDansProjetMateriaux;
            public bool ExisteDansProjetInstallation;
            public bool FabricationTerminee;
            public bool DoitEtreFabriquer;
            public bool AfficherStatutFabricationTermine;
            public bool DoitSpecifierOptionSupplementaire;
            public bool PeutEtreFabriquer;

            public Categories Categorie;
            public DateTime? DateRequise;
            public DateTime? DatePreparation;

            public int IdCategorie;
            public int IdPJ;
            public int NumeroStock;
            public int IdDetailCommandeClient;
            public string LigneTransactionEnsemble;
            public decimal PrixModifiable;
            public decimal ContenantTotal;

            /// <summary>
            /// Optional action taken from the Ensemble_produits detail type; null when none was
            /// chosen.
            /// </summary>
            public RENSATIX.Ensemble_produits.EnsembleProduit.Detail.TypeAction? ActionAPoser;
            public decimal QteEnCours;
            public decimal QteEnInventaire;
            public bool ReserveIgnorer;
            public string AutorisePar;
            /// <summary>
            /// Locations picked in the frmSelectionnerLocalisation selection form; starts null.
            /// </summary>
            public List<frmSelectionnerLocalisation.Selection> lstLocSelectionne;

            public bool ResetStock;
            public bool InventaireCamionNonConfirme;
            public int IdProduitFournisseur;
            public string InstructionSpeciale;
            public bool ReserveChezFournisseur;
            /// <summary>
            /// String properties for a mobile view; the write methods here do not use them.
            /// </summary>
            public string ReferenceMobile { get; set; }
            public string DateRequisMobile { get; set; }
            public string VendeurMobile { get; set; }
            public int LigneMobile { get; set; }
            public string QteRequiseMobile { get; set; }
            public string QteReserveMobile { get; set; }
            public string StatutMobile { get; set; }
            public string SuccursaleTransacMobile { get; set; }
            #endregion

            #region Constructeurs
            /// <summary>
            /// Sets the row key, the parent transaction, the invoice and the line number; every
            /// other member keeps its default.
            /// </summary>
            public Detail(int idLigneTransac, int idTransac, int? idFacture, int ligne)
            {
                // Pass 0 for a line that is not stored yet; Insert and Insert2 overwrite it with
                // the generated key.
                this.IdLigneTransaction = idLigneTransac;
                this.IdTransaction = idTransac;
                this.IdFacture = idFacture;
                this.Ligne = ligne;
            }
            #endregion

            /// <summary>
            /// Leaves IdTransaction at 0 and every nullable property null.
            /// </summary>
            public Detail()
            {

            }
            #region Methodes
            /// <summary>
            /// Inserts this line as a new row through a Connexion built from database and address,
            /// then copies the generated key into IdLigneTransaction.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // The zero-to-null steps that follow change this object, so after the call a
                // caller reading IdFacture, Cout and the rest sees null where it had set 0.
                if (IdFacture is not null && IdFacture.Value == 0)
                    IdFacture = null;

                if (IdProduit is not null && IdProduit.Value == 0)
                    IdProduit = null;

                if (IdStock is not null && IdStock.Value == 0)
                    IdStock = null;

                if (IdFournisseur is not null && IdFournisseur.Value == 0)
                    IdFournisseur = null;

                if (IdUniteMesure is not null && IdUniteMesure.Value == 0)
                    IdUniteMesure = null;

                if (IdGroupe is not null && IdGroupe.Value == 0)
                    IdGroupe = null;

                // Quantities use the same rule: 0m becomes null, while a negative value is kept as
                // it is.
                if (QteVendue is not null && QteVendue.Value == 0m)
                    QteVendue = null;

                if (QteExpedie is not null && QteExpedie.Value == 0m)
                    QteExpedie = null;

                if (Cout is not null && Cout.Value == 0m)
                    Cout = null;

                if (Prix is not null && Prix.Value == 0m)
                    Prix = null;

                if (Escompte is not null && Escompte.Value == 0m)
                    Escompte = null;

                // Only the exact empty string is replaced; null stays null and whitespace such as
                // " " is stored as it is.
                if (Description == string.Empty)
                    Description = null;

                if (Piece == string.Empty)
                    Piece = null;

                if (Note == string.Empty)
                    Note = null;

                if (ProvisionTransport is not null && ProvisionTransport.Value == 0m)
                    ProvisionTransport = null;

                if (IdTransactionEnsemble is not null && IdTransactionEnsemble.Value == 0)
                    IdTransactionEnsemble = null;

                if (PrixRegulier is not null && PrixRegulier.Value == 0m)
                    PrixRegulier = null;

                // Compares only the date part, so DateTime.MinValue, or any time on 1 January of
                // year 1, counts as no shipping date.
                if (DateExpedition is not null && DateExpedition.Value.Date == new DateTime(1, 1, 1).Date)
                    DateExpedition = null;

                if (ShopifyID is not null && ShopifyID.Value == 0)
                    ShopifyID = null;

                if (SurchargeAchat is not null && SurchargeAchat.Value == 0m)
                    SurchargeAchat = null;

                // The using block disposes the Connexion at the end even if ExecuteNonQuery
                // throws; in that case the Close and Clear lines below are skipped.
                using (Connexion t = new Connexion(database, address, true))
                {
                    // The command comes from the Connexion and is already tied to its connection;
                    // the parameters are added to that command.
                    MySqlCommand m = t.MySqlCommande;
                    // Each parameter name must match a placeholder in the insert text below; a
                    // name that is added but not used in the text is simply ignored.
                    m.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                    m.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                    m.Parameters.Add("@idProd", MySqlDbType.Int32).Value = this.IdProduit;
                    m.Parameters.Add("@idStck", MySqlDbType.Int32).Value = this.IdStock;
                    m.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                    m.Parameters.Add("@idUm", MySqlDbType.Int32).Value = this.IdUniteMesure;
                    m.Parameters.Add("@idGroupe", MySqlDbType.Int32).Value = this.IdGroupe;
                    m.Parameters.Add("@ligne", MySqlDbType.Int16).Value = this.Ligne;
                    m.Parameters.Add("@qteVendue", MySqlDbType.Decimal).Value = this.QteVendue;
                    m.Parameters.Add("@qteExp", MySqlDbType.Decimal).Value = this.QteExpedie;
                    m.Parameters.Add("@cout", MySqlDbType.Decimal).Value = this.Cout;
                    m.Parameters.Add("@prix", MySqlDbType.Decimal).Value = this.Prix;
                    m.Parameters.Add("@esc", MySqlDbType.Decimal).Value = this.Escompte;
                    m.Parameters.Add("@descrip", MySqlDbType.String).Value = this.Description;
                    m.Parameters.Add("@piece", MySqlDbType.String).Value = this.Piece;
                    m.Parameters.Add("@note", MySqlDbType.String).Value = this.Note;
                    m.Parameters.Add("@prov", MySqlDbType.Decimal).Value = this.ProvisionTransport;
                    m.Parameters.Add("@idtransacEnsemble", MySqlDbType.Int32).Value = this.IdTransactionEnsemble;
                    m.Parameters.Add("@prixReg", MySqlDbType.Decimal).Value = this.PrixRegulier;
                    m.Parameters.Add("@statutCommande", MySqlDbType.Int16).Value = this.StatutDeLaCommande;
                    m.Parameters.Add("@dateExpedition", MySqlDbType.DateTime).Value = this.DateExpedition;
                    m.Parameters.Add("@shopify", MySqlDbType.Int64).Value = this.ShopifyID;
                    // Convert.ToBoolean on a bool returns it unchanged, so the parameter value is
                    // true or false under a DbType.Int32 type.
                    m.Parameters.Add("@retenue", DbType.Int32).Value = Convert.ToBoolean(this.RetenueContractuelle);
                    m.Parameters.Add("@depense", DbType.Int32).Value = Convert.ToBoolean(this.EstUneDepense);
                    m.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = this.SurchargeAchat;
                    
                    // No column list, so the values must follow the table's column order exactly.
                    // The first null stands for the key generated by the database, and the fixed
                    // null, 0, null after @prov fill the three columns between the transport
                    // provision and @idtransacEnsemble. Adding or reordering columns in the table
                    // breaks this statement.
                    m.CommandText = "insert into transactions_detail values(null, @idTransac, @idFact, @idProd, @idStck, @idFourn, @idUm, @idGroupe, @ligne, @qteVendue, @qteExp, @cout, @prix, @esc, @descrip, @piece, @note, @prov, null,0,null,@idtransacEnsemble,@prixReg,@statutCommande,@dateExpedition,@shopify,@retenue,@depense,@surchargeAchat);";
                    // The connection is opened only for this single statement and closed right
                    // after it.
                    m.Connection.Open();
                    m.ExecuteNonQuery();
                    m.Connection.Close();
                    // Clearing lets the same command object take a fresh parameter set without
                    // repeating names.
                    m.Parameters.Clear();
                    // LastInsertedId is read after the connection is closed and narrowed from long
                    // to int.
                    this.IdLigneTransaction = (int)m.LastInsertedId;

                }

            }

            /// <summary>
            /// Same insert as Insert, but run on a command the caller owns, so several lines can go
            /// through one command and connection. The database and address arguments are not used
            /// in the body.
            /// </summary>
            public void Insert2(MySqlCommand commande, string database = null, string address = null)
            {
                // Same zero, empty and default-date to null steps as Insert, again written back
                // onto this object.
                if (IdFacture is not null && IdFacture.Value == 0)
                    IdFacture = null;

                if (IdProduit is not null && IdProduit.Value == 0)
                    IdProduit = null;

                if (IdStock is not null && IdStock.Value == 0)
                    IdStock = null;

                if (IdFournisseur is not null && IdFournisseur.Value == 0)
                    IdFournisseur = null;

                if (IdUniteMesure is not null && IdUniteMesure.Value == 0)
                    IdUniteMesure = null;

                if (IdGroupe is not null && IdGroupe.Value == 0)
                    IdGroupe = null;

                if (QteVendue is not null && QteVendue.Value == 0m)
                    QteVendue = null;

                if (QteExpedie is not null && QteExpedie.Value == 0m)
                    QteExpedie = null;

                if (Cout is not null && Cout.Value == 0m)
                    Cout = null;

                if (Prix is not null && Prix.Value == 0m)
                    Prix = null;

                if (Escompte is not null && Escompte.Value == 0m)
                    Escompte = null;

                if (Description == string.Empty)
                    Description = null;

                if (Piece == string.Empty)
                    Piece = null;

                if (Note == string.Empty)
                    Note = null;

                if (ProvisionTransport is not null && ProvisionTransport.Value == 0m)
                    ProvisionTransport = null;

                if (IdTransactionEnsemble is not null && IdTransactionEnsemble.Value == 0)
                    IdTransactionEnsemble = null;

                if (PrixRegulier is not null && PrixRegulier.Value == 0m)
                    PrixRegulier = null;

                if (DateExpedition is not null && DateExpedition.Value.Date == new DateTime(1, 1, 1).Date)
                    DateExpedition = null;

                if (ShopifyID is not null && ShopifyID.Value == 0)
                    ShopifyID = null;

                if (SurchargeAchat is not null && SurchargeAchat.Value == 0m)
                    SurchargeAchat = null;

                // The parameters are added to the caller's command, so it must not still hold
                // parameters with these names when the method is called.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = this.IdProduit;
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = this.IdStock;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                commande.Parameters.Add("@idUm", MySqlDbType.Int32).Value = this.IdUniteMesure;
                commande.Parameters.Add("@idGroupe", MySqlDbType.Int32).Value = this.IdGroupe;
                commande.Parameters.Add("@ligne", MySqlDbType.Int16).Value = this.Ligne;
                commande.Parameters.Add("@qteVendue", MySqlDbType.Decimal).Value = this.QteVendue;
                commande.Parameters.Add("@qteExp", MySqlDbType.Decimal).Value = this.QteExpedie;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = this.Cout;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = this.Prix;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = this.Escompte;
                commande.Parameters.Add("@descrip", MySqlDbType.String).Value = this.Description;
                commande.Parameters.Add("@piece", MySqlDbType.String).Value = this.Piece;
                commande.Parameters.Add("@note", MySqlDbType.String).Value = this.Note;
                commande.Parameters.Add("@prov", MySqlDbType.Decimal).Value = this.ProvisionTransport;
                commande.Parameters.Add("@idtransacEnsemble", MySqlDbType.Int32).Value = this.IdTransactionEnsemble;
                commande.Parameters.Add("@prixReg", MySqlDbType.Decimal).Value = this.PrixRegulier;
                commande.Parameters.Add("@statutCommande", MySqlDbType.Int16).Value = this.StatutDeLaCommande;
                commande.Parameters.Add("@dateExpedition", MySqlDbType.DateTime).Value = this.DateExpedition;
                commande.Parameters.Add("@shopify", MySqlDbType.Int64).Value = this.ShopifyID;
                commande.Parameters.Add("@retenue", DbType.Int32).Value = Convert.ToBoolean(this.RetenueContractuelle);
                commande.Parameters.Add("@depense", DbType.Int32).Value = Convert.ToBoolean(this.EstUneDepense);
                commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = this.SurchargeAchat;
                
                // Same positional statement as in Insert; any change to one copy has to be made in
                // the other.
                commande.CommandText = "insert into transactions_detail values(null, @idTransac, @idFact, @idProd, @idStck, @idFourn, @idUm, @idGroupe, @ligne, @qteVendue, @qteExp, @cout, @prix, @esc, @descrip, @piece, @note, @prov, null,0,null,@idtransacEnsemble,@prixReg,@statutCommande,@dateExpedition,@shopify,@retenue,@depense,@surchargeAchat);";
                // The connection is not opened here, so commande.Connection must already be open
                // when Insert2 is called, and it is left open afterward.
                commande.ExecuteNonQuery();
                // Clears the parameters so the caller can pass the same command to the next
                // Insert2 without collecting a second set of the same names.
                commande.Parameters.Clear();
                // Reads the key generated by this execution and stores it on the line.
                this.IdLigneTransaction = (int)commande.LastInsertedId;


            }

            /// <summary>
            /// Rewrites the row whose key is IdLigneTransaction, but only for product, stock,
            /// supplier, unit, sold quantity, cost, price, discount, texts, transport provision,
            /// order status and shipping date. Invoice, group, line number, shipped quantity,
            /// regular price, Shopify id, the two flags and the purchase surcharge keep their
            /// stored values. If IdLigneTransaction is 0, the WHERE clause matches no row.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                // Only the properties written by the update are changed here; for example
                // IdFacture stays 0 on the object if it was 0.
                if (IdProduit is not null && IdProduit.Value == 0)
                    IdProduit = null;

                if (IdStock is not null && IdStock.Value == 0)
                    IdStock = null;

                if (IdFournisseur is not null && IdFournisseur.Value == 0)
                    IdFournisseur = null;

                if (IdUniteMesure is not null && IdUniteMesure.Value == 0)
                    IdUniteMesure = null;

                if (QteVendue is not null && QteVendue.Value == 0m)
                    QteVendue = null;

                if (Cout is not null && Cout.Value == 0m)
                    Cout = null;

                if (Prix is not null && Prix.Value == 0m)
                    Prix = null;

                if (Escompte is not null && Escompte.Value == 0m)
                    Escompte = null;

                if (Description == string.Empty)
                    Description = null;

                if (Piece == string.Empty)
                    Piece = null;

                if (Note == string.Empty)
                    Note = null;

                if (ProvisionTransport is not null && ProvisionTransport.Value == 0m)
                    ProvisionTransport = null;

                // Same rule as the inserts: a date of 1 January of year 1 is stored as no shipping
                // date.
                if (DateExpedition is not null && DateExpedition.Value.Date == new DateTime(1, 1, 1).Date)
                    DateExpedition = null;

                // Opens its own Connexion like Insert, and it is disposed when the block ends.
                using (Connexion t = new Connexion(database, address, true))
                {
                    MySqlCommand m = t.MySqlCommande;
                    // Key used only in the WHERE clause; the key column itself is never changed.
                    m.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                    m.Parameters.Add("@idProd", MySqlDbType.Int32).Value = this.IdProduit;
                    m.Parameters.Add("@idStck", MySqlDbType.Int32).Value = this.IdStock;
                    m.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                    m.Parameters.Add("@idUm", MySqlDbType.Int32).Value = this.IdUniteMesure;
                    m.Parameters.Add("@qteVendue", MySqlDbType.Decimal).Value = this.QteVendue;
                    m.Parameters.Add("@cout", MySqlDbType.Decimal).Value = this.Cout;
                    m.Parameters.Add("@prix", MySqlDbType.Decimal).Value = this.Prix;
                    m.Parameters.Add("@esc", MySqlDbType.Decimal).Value = this.Escompte;
                    m.Parameters.Add("@descrip", MySqlDbType.String).Value = this.Description;
                    m.Parameters.Add("@piece", MySqlDbType.String).Value = this.Piece;
                    m.Parameters.Add("@note", MySqlDbType.String).Value = this.Note;
                    m.Parameters.Add("@prov", MySqlDbType.Decimal).Value = this.ProvisionTransport;
                    m.Parameters.Add("@statutCommande", MySqlDbType.Int16).Value = this.StatutDeLaCommande;
                    m.Parameters.Add("@dateExpedition", MySqlDbType.DateTime).Value = this.DateExpedition;

                    // The SET list names its columns, so unlike the inserts this statement does
                    // not depend on the table's column order.
                    m.CommandText = "update transactions_detail set idproduit = @idProd, idstock = @idStck, idfournisseur = @idFourn, idunite_mesure = @idUm, qte_vendue = @qteVendue, cout = @cout, prix = @prix, escompte = @esc, description = @descrip, piece = @piece, note = @note, provision_transport = @prov,statut_commande = @statutCommande,date_expedition = @dateExpedition  where idtransactions_detail = @idLigneTransac;";
                    m.Connection.Open();
                    m.ExecuteNonQuery();
                    // No value is read back; the number of rows changed is not checked, so a
                    // missing row goes unnoticed.
                    m.Connection.Close();
                    // Clears the parameters on the Connexion's command, as in Insert.
                    m.Parameters.Clear();
                }
            }
            #endregion
        }
    }
}
