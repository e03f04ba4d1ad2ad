/*
 * Models one line of a supplier invoice and writes it to the fournisseur_s_facture_detail table.
 * Insert turns empty or nonpositive optional values into null and then stores the generated key in
 * IdDetail. UpdateCommentaire and GetIdCommandePoseurDetail use IdDetail as their key, so it must
 * come from the constructor or from Insert first. The cost methods choose a unit price
 * (foreign-currency cost, pmp-converted cost or plain cost) and multiply it by the quantity from
 * GetQuantite or GetQuantiteBV. ReceptionPaye and ReceptionRenverser set and clear the transfere
 * flag of the linked reception_loc row. VirtualMode is a separate display row with its own simpler
 * quantity and cost rules.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Data;

namespace RENSATIX.Comptabilite
{
    public partial class Fournisseur
    {
        public partial class FactureFournisseur
        {
            public class Detail
            {

                #region Variable public.
                public string Reference;
                public string Produit;
                public string DescriptionFr;
                public string DescriptionAn;
                public string Fournisseur;
                public string UM;
                public string StrLigne;
                public string CodeFournisseur;
                public decimal Quantite = 0;
                public decimal Prix = 0;
                public decimal CoutCorrige = 0;
                /// <summary>
                /// CoutBV and QuantiteBV are read only by GetCoutTotalBV and GetQuantiteBV, which
                /// apply the non-BV rules to these values.
                /// </summary>
                public decimal CoutBV = 0;
                public decimal QuantiteBV = 0;
                /// <summary>
                /// Largeur, Couvrance and Epaisseur are passed to the pmp conversions of both price
                /// and quantity.
                /// </summary>
                public decimal Largeur;
                public decimal Couvrance;
                public decimal Epaisseur;
                public int IdStock = 0;
                public int Stock = 0;
                public int IdLigneCommande = 0;
                public int InstallationDetaille = 0;
                public int idCommandePoseurDetail = 0;
                public int IdFournisseur;
                public int IdCategorie;
                public int IdCompteGLAchat;
                public bool Selectionner = false;
                public bool CoutGeler = false;
                public bool ServiceQuiDoitEtreCommanderOuNonGestionInventaire;
                /// <summary>
                /// Selects how price and quantity are converted. With na the stored UM is kept.
                /// With metrecarre quantities are divided only when the two currency ids differ.
                /// With pmp, price and quantity go through the Methodes conversions.
                /// </summary>
                public Entites.Produit.TypeConversion ConversionMetreCarre;
                public TypeLigne TypeDeLigne;
                public int IdTransaction;
                public int Ligne = 0;
                public int IdUniteMesure = 0;
                public string NumeroFournisseur;
                public string NumeroRBQ;
                public decimal? MontantPaye;
                /// <summary>
                /// When set and the company and selected currency ids differ, this replaces Cout as
                /// unit price in GetCoutTotal and CoutBV in GetCoutTotalBV.
                /// </summary>
                public decimal? CoutDeviseEtrangere;
                public decimal? MontantPayeCommandeFS;
                public string Facture;
                #endregion

                #region Variable get/set.
                public int IdDetail { get; set; }
                public int IdFacture { get; set; }
                /// <summary>
                /// Insert turns a value of zero or less here into null, as it does for the two ids
                /// below.
                /// </summary>
                public int? IdReceptionLoc { get; set; }
                public int? IdLigneTransaction { get; set; }
                public int? IdInstallationDetaille { get; set; }
                /// <summary>
                /// Insert stores zero as null here, as it does for TotalModifie and
                /// PaiementEnCours.
                /// </summary>
                public decimal? Cout { get; set; }
                /// <summary>
                /// GetDifference treats null and zero alike and returns 0 for both.
                /// </summary>
                public decimal? TotalModifie { get; set; }
                public decimal? PaiementEnCours { get; set; }
                public TypeCommande TypeDeCommande { get; set; }
                public string Commentaire { get; set; }
                #endregion

                #region Constructeur.
                /// <summary>
                /// Binds an existing line to its invoice; a later Insert overwrites IdDetail with
                /// the new key.
                /// </summary>
                public Detail(int idDtl, int idFact)
                {
                    IdDetail = idDtl;
                    IdFacture = idFact;
                }
                public Detail()
                {

                }
                #endregion

                #region Propriétés.
                /// <summary>
                /// When a conversion is set, the unit label comes from TypeConversionToUMString in
                /// the current language instead of the stored UM.
                /// </summary>
                public string GetUM
                {
                    get
                    {
                        if (ConversionMetreCarre != Entites.Produit.TypeConversion.na)
                            return Entites.Produit.TypeConversionToUMString(ConversionMetreCarre, RENSATIX.Langue.IsAnglais());
                        else
                            return UM;
                    }
                }
                public DateTime? Date { get; set; }
                public int GetFournisseurID
                { get { return IdFournisseur; } }
                public string GetFournisseurNom
                { get { return Fournisseur; } }
                public string GetReference
                { get { return Reference; } }
                #endregion

                #region Méthode.

                public void Insert()
                {
                    // Nonpositive ids and zero amounts are treated as absent, so the row gets
                    // nulls instead of 0 or a negative reference; a blank comment becomes null
                    // too. These changes stay on the object after the call.
                    if (IdReceptionLoc is not null && IdReceptionLoc <= 0)
                        IdReceptionLoc = null;
                    if (IdLigneTransaction is not null && IdLigneTransaction <= 0)
                        IdLigneTransaction = null;
                    if (IdInstallationDetaille is not null && IdInstallationDetaille <= 0)
                        IdInstallationDetaille = null;
                    if (Cout is not null && Cout == 0)
                        Cout = null;
                    if (TotalModifie is not null && TotalModifie == 0)
                        TotalModifie = null;
                    if (PaiementEnCours is not null && PaiementEnCours == 0)
                        PaiementEnCours = null;
                    if (String.IsNullOrWhiteSpace(Commentaire))
                        Commentaire = null;
                    // The Connexion is disposed at the end of the block, and its connection is
                    // opened and closed explicitly around the single statement.
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                        commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdReceptionLoc;
                        commande.Parameters.Add("@idLigneTransaction", MySqlDbType.Int32).Value = IdLigneTransaction;
                        commande.Parameters.Add("@idInsDtl", MySqlDbType.Int32).Value = IdInstallationDetaille;
                        commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                        commande.Parameters.Add("@totalMod", MySqlDbType.Decimal).Value = TotalModifie;
                        commande.Parameters.Add("@mtnPaye", MySqlDbType.Decimal).Value = PaiementEnCours;
                        commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeCommande;
                        commande.Parameters.Add("@comment", MySqlDbType.String).Value = Commentaire;

                        // The values are positional: the leading null lets the table assign the
                        // key, and the nine parameters that follow must stay in the table's column
                        // order.
                        commande.CommandText = "insert into fournisseur_s_facture_detail values(null, @idFact, @idRec, @idLigneTransaction, @idInsDtl, @cout, @totalMod, @mtnPaye, @type, @comment);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        // LastInsertedId, read from the command after the insert ran, becomes this
                        // line's IdDetail.
                        commande.Parameters.Clear(); IdDetail = Convert.ToInt32(commande.LastInsertedId);
                    }

                }
                /// <summary>
                /// Sets transfere to 1 on the linked reception_loc row using its own connection;
                /// with IdReceptionLoc null the equality matches no row.
                /// </summary>
                public void ReceptionPaye()
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdReceptionLoc;

                        commande.CommandText = "update reception_loc set transfere = 1 where idreception_loc = @id;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }

                }
                /// <summary>
                /// Runs the same update on a command supplied by the caller, whose connection must
                /// already be open. It neither opens nor closes that connection, so the update can
                /// run alongside other statements on it. CommandText is replaced and the parameters
                /// are cleared so the command can be reused.
                /// </summary>
                public void ReceptionPaye(MySqlCommand commande)
                {
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdReceptionLoc;

                    commande.CommandText = "update reception_loc set transfere = 1 where idreception_loc = @id;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();

                }
                /// <summary>
                /// Reverses ReceptionPaye by setting transfere back to 0 on the same row.
                /// </summary>
                public void ReceptionRenverser()
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdReceptionLoc;

                        commande.CommandText = "update reception_loc set transfere = 0 where idreception_loc = @id;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Writes only Commentaire to the row keyed by IdDetail; unlike Insert, it does not
                /// turn a blank comment into null.
                /// </summary>
                public void UpdateCommentaire()
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDetail;
                        commande.Parameters.Add("@comment", MySqlDbType.String).Value = Commentaire;

                        commande.CommandText = "update fournisseur_s_facture_detail set commentaire = @comment where idfacture_detail = @id;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// The unit price comes from the first case that applies: the foreign cost when set
                /// and the ids differ, then pmp-converted Cout, then plain Cout, else 0. The price
                /// is multiplied by GetQuantite with the same ids and rounded to 2 places away from
                /// zero, so 3 × 2.345 = 7.035 gives 7.04.
                /// </summary>
                public decimal GetCoutTotal(int idDeviseDeLaSociete, int idDeviseSelectionner)
                {
                    decimal prix = 0;
                    if (CoutDeviseEtrangere is not null && idDeviseDeLaSociete != idDeviseSelectionner)
                    {
                        prix = CoutDeviseEtrangere.Value;
                    }
                    else if (ConversionMetreCarre == Entites.Produit.TypeConversion.pmp && Cout is not null)
                    {
                        (bool, decimal) convertion = Methodes.ConvertirPrix(null, Cout.Value, Singleton.GetInstance.LstMesures.Find(m => m.Id == IdUniteMesure).TypeMesure, Mesure.TypeUniteMesure.pmp, 2, Epaisseur, Largeur, Couvrance);
                        // A failed conversion keeps the unconverted Cout instead of failing the
                        // total.
                        if (convertion.Item1)
                            prix = convertion.Item2;
                        else
                            prix = Cout.Value;
                    }
                    else if (Cout is not null)
                        prix = Cout.Value;
                    // For pmp lines without a foreign cost, both price and quantity are in pmp
                    // because GetQuantite applies the matching quantity conversion.
                    return Math.Round(GetQuantite(idDeviseDeLaSociete, idDeviseSelectionner) * prix, 2, MidpointRounding.AwayFromZero);
                }
                /// <summary>
                /// Same rule as GetCoutTotal but using CoutBV and QuantiteBV. The pmp branch is
                /// entered whether or not Cout is set, since it converts CoutBV. When
                /// no foreign cost applies, CoutBV is always the fallback.
                /// </summary>
                public decimal GetCoutTotalBV(int idDeviseDeLaSociete, int idDeviseSelectionner)
                {
                    decimal prix = 0;
                    if (CoutDeviseEtrangere is not null && idDeviseDeLaSociete != idDeviseSelectionner)
                    {
                        prix = CoutDeviseEtrangere.Value;
                    }
                    else if (ConversionMetreCarre == Entites.Produit.TypeConversion.pmp)
                    {
                        (bool, decimal) convertion = Methodes.ConvertirPrix(null, CoutBV, Singleton.GetInstance.LstMesures.Find(m => m.Id == IdUniteMesure).TypeMesure, Mesure.TypeUniteMesure.pmp, 2, Epaisseur, Largeur, Couvrance);
                        // As in GetCoutTotal, an unsuccessful conversion keeps the raw CoutBV.
                        if (convertion.Item1)
                            prix = convertion.Item2;
                        else
                            prix = CoutBV;
                    }
                    else
                        prix = CoutBV;
                    // Rounds the BV total to 2 places away from zero, using the quantity from
                    // GetQuantiteBV.
                    return Math.Round(GetQuantiteBV(idDeviseDeLaSociete, idDeviseSelectionner) * prix, 2, MidpointRounding.AwayFromZero);
                }

                /// <summary>
                /// Multiplies quantite by cout from the linked transactions_installation_detaille
                /// row and rounds to 2 places away from zero, or returns 0 when no row exists.
                /// IdInstallationDetaille must have a value, since .Value is read before the query
                /// runs.
                /// </summary>
                public decimal GetCoutTotalInstallationDetaillee()
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@id", DbType.Int32).Value = IdInstallationDetaille.Value;

                        commande.CommandText += "select quantite, cout from transactions_installation_detaille where idtransactions_installation_detaille = @id;";
                        commande.Connection.Open();
                        MySqlDataReader dr = commande.ExecuteReader();

                        decimal result = 0;
                        if (dr.Read())
                            result = Math.Round(dr.GetDecimal(0) * dr.GetDecimal(1), 2, MidpointRounding.AwayFromZero);
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                        return result;

                    }
                }
                /// <summary>
                /// Sums montant_paye over every invoice detail row whose idtransaction_detail
                /// equals IdLigneTransaction. ifnull gives 0 when no rows match, including when
                /// IdLigneTransaction is null, because an equality with NULL matches nothing.
                /// </summary>
                public decimal GetCoutTotalPayer()
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@id", DbType.Int32).Value = IdLigneTransaction;

                        commande.CommandText += "select ifnull(sum(montant_paye), 0) from fournisseur_s_facture_detail where idtransaction_detail = @id;";
                        commande.Connection.Open();
                        MySqlDataReader dr = commande.ExecuteReader();

                        decimal result = 0;
                        if (dr.Read())
                            result = dr.GetDecimal(0);
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                        return result;

                    }
                }
                /// <summary>
                /// Returns 0 when there is no modified total; otherwise returns the modified total
                /// minus the computed total, for example 100 − 95.50 = 4.50, so a positive result
                /// means the modified total is higher.
                /// </summary>
                public decimal GetDifference(int idDeviseDeLaSociete, int idDeviseSelectionner)
                {
                    if (TotalModifie is null || TotalModifie.Value == 0)
                        return 0;
                    return TotalModifie.Value - GetCoutTotal(idDeviseDeLaSociete, idDeviseSelectionner);
                }
                /// <summary>
                /// Returns the quantity in the unit the price uses. A metrecarre line is divided by
                /// 10.764 and rounded to 4 places only when the two currency ids differ, so 50
                /// becomes 4.6451. A pmp line goes through ConvertirQte with the measure type of
                /// the LstMesures entry whose Id equals IdUniteMesure; a failed conversion keeps
                /// Quantite.
                /// </summary>
                public decimal GetQuantite(int idDeviseDeLaSociete, int idDeviseSelectionner)
                {
                    if (ConversionMetreCarre == Entites.Produit.TypeConversion.metrecarre && idDeviseDeLaSociete != idDeviseSelectionner)
                        return Math.Round(Quantite / 10.764M, 4, MidpointRounding.AwayFromZero);
                    else if (ConversionMetreCarre == Entites.Produit.TypeConversion.pmp)
                    {
                        (bool, decimal) convertion = Methodes.ConvertirQte(null, Quantite, Singleton.GetInstance.LstMesures.Find(m => m.Id == IdUniteMesure).TypeMesure, Mesure.TypeUniteMesure.pmp, 4, Epaisseur, Largeur, Couvrance);
                        if (convertion.Item1)
                            return convertion.Item2;
                        else
                            return Quantite;
                    }
                    else
                        return Quantite;
                }
                /// <summary>
                /// Applies the GetQuantite rules to QuantiteBV, so GetCoutTotalBV converts its
                /// quantity the same way GetCoutTotal does.
                /// </summary>
                public decimal GetQuantiteBV(int idDeviseDeLaSociete, int idDeviseSelectionner)
                {
                    if (ConversionMetreCarre == Entites.Produit.TypeConversion.metrecarre && idDeviseDeLaSociete != idDeviseSelectionner)
                        return Math.Round(QuantiteBV / 10.764M, 4, MidpointRounding.AwayFromZero);
                    else if (ConversionMetreCarre == Entites.Produit.TypeConversion.pmp)
                    {
                        (bool, decimal) convertion = Methodes.ConvertirQte(null, QuantiteBV, Singleton.GetInstance.LstMesures.Find(m => m.Id == IdUniteMesure).TypeMesure, Mesure.TypeUniteMesure.pmp, 4, Epaisseur, Largeur, Couvrance);
                        if (convertion.Item1)
                            return convertion.Item2;
                        else
                            return QuantiteBV;
                    }
                    else
                        return QuantiteBV;
                }
                /// <summary>
                /// Returns quantite from the linked installation row, or 0 when none exists; like
                /// GetCoutTotalInstallationDetaillee, it needs IdInstallationDetaille to have a
                /// value.
                /// </summary>
                public decimal GetQuantiteInstallationDetaillee()
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@id", DbType.Int32).Value = IdInstallationDetaille.Value;

                        commande.CommandText += "select quantite from transactions_installation_detaille where idtransactions_installation_detaille = @id;";
                        commande.Connection.Open();
                        MySqlDataReader dr = commande.ExecuteReader();

                        decimal result = 0;
                        if (dr.Read())
                            result = dr.GetDecimal(0);
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                        return result;

                    }
                }
                /// <summary>
                /// Looks up commande_poseur_paye rows whose idpaiement_poseur equals this line's
                /// IdDetail. Descending order with limit 1 picks the one with the highest
                /// idcommande_poseur_paye, and 0 means no match.
                /// </summary>
                public int GetIdCommandePoseurDetail()
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;

                        commande.CommandText = "select idcommande_poseur_detail from commande_poseur_paye where idpaiement_poseur = @idDtl order by idcommande_poseur_paye desc limit 1;";
                        commande.Connection.Open();
                        MySqlDataReader dr = commande.ExecuteReader();

                        int idCommandePoseurDetail = 0;
                        if (dr.Read())
                            idCommandePoseurDetail = dr.GetInt32(0);
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                        return idCommandePoseurDetail;

                    }
                }

                #endregion

                /// <summary>
                /// A separate row of precomputed values that neither reads the database nor shares
                /// state with Detail; its boolean flag divides quantity regardless of currency.
                /// </summary>
                public class VirtualMode
                {
                    #region Variable public.
                    public string DescriptionFr;
                    public string DescriptionAn;
                    public decimal Quantite;
                    public decimal CoutUnitaire;
                    public decimal CoutUnitaireDeviseEtrangere;
                    public decimal TotalModifier;
                    public bool ConversionMetreCarre;
                    #endregion

                    #region Variable get/set.
                    public string Reference { get; set; }
                    public string Fournisseur { get; set; }
                    public string Commentaire { get; set; }
                    #endregion

                    #region Propriétés.
                    public string Description
                    { get { return Methodes.ToLowerFirstLetterCapitalize(RENSATIX.Langue.IsAnglais() ? DescriptionAn : DescriptionFr); } }

                    /// <summary>
                    /// When ConversionMetreCarre is true, divides by 10.764 and rounds to 4 places,
                    /// so 21.528 becomes 2.0000.
                    /// </summary>
                    public decimal GetQuantite
                    {
                        get
                        {
                            if (ConversionMetreCarre)
                                return Math.Round(Quantite / 10.764M, 4, MidpointRounding.AwayFromZero);
                            else
                                return Quantite;
                        }
                    }
                    /// <summary>
                    /// A foreign unit cost above zero replaces CoutUnitaire, and the product with
                    /// GetQuantite is rounded to 2 places away from zero, so 10 × 2.50 = 25.00.
                    /// </summary>
                    public decimal GetCout
                    {
                        get
                        {
                            decimal cout = CoutUnitaire;
                            if (CoutUnitaireDeviseEtrangere > 0)
                                cout = CoutUnitaireDeviseEtrangere;
                            return Math.Round(GetQuantite * cout, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    /// <summary>
                    /// A TotalModifier of zero or less counts as unset, as Detail does with a zero
                    /// TotalModifie.
                    /// </summary>
                    public decimal GetCoutPayer
                    {
                        get
                        {
                            if (TotalModifier > 0)
                                return TotalModifier;
                            else
                                return GetCout;
                        }
                    }
                    /// <summary>
                    /// Continuing the example, TotalModifier 30 against GetCout 25 gives 5; with no
                    /// modified total the difference is 0.
                    /// </summary>
                    public decimal GetDifference
                    { get { return GetCoutPayer - GetCout; } }
                    #endregion

                    #region Constructeur.
                    public VirtualMode()
                    {

                    }
                    #endregion
                }

                /// <summary>
                /// Insert stores the numeric value (achat 0, service 1), so reordering the members
                /// would change what saved rows mean.
                /// </summary>
                public enum TypeCommande : int
                {
                    achat,
                    service
                }
                /// <summary>
                /// Tells header rows from detail rows through TypeDeLigne; nothing in this class
                /// reads it.
                /// </summary>
                public enum TypeLigne : int
                {
                    entete,
                    detail
                }
            }
        }
    }
}
