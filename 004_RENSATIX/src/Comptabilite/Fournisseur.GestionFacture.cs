/*
 * Saves changes to a supplier invoice row in fournisseur_s_facture and to its general-ledger lines
 * in fournisseur_s_facture_gl, using MySqlConnector commands with named parameters. Most methods
 * create their own Connexion, bind values from the invoice's properties, and run one UPDATE or
 * SELECT keyed by IdFacture. They then close the connection and clear the parameters. The two
 * overloads that take a MySqlCommand run on the caller's command instead and never open or close a
 * connection. Update, UpdateTotaux and UpdateCommentaireEtRetenir first turn zero amounts,
 * non-positive ids and blank text into null, so the columns receive SQL NULL instead of 0 or an
 * empty string. The nested GL class holds one debit or credit line, signs its amount by account
 * category, inserts itself, and TypeFactureToString gives a French or English label for an invoice
 * type.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySqlConnector;
using Dapper;
using System.Data.Common;
using static RENSATIX.Comptabilite.EcritureComptable;

namespace RENSATIX.Comptabilite
{
    public partial class Fournisseur
    {
        public partial class FactureFournisseur
        {

            #region GESTION FACTURE
            /// <summary>
            /// Rewrites every editable column of the invoice row from the current property values.
            /// It first normalizes those properties in place, so after the call the object itself
            /// holds null wherever a zero amount, a non-positive id or blank text was found. The
            /// row is matched only by IdFacture, so numero, mode_inscription, renverser and
            /// numero_acomba are left as they are.
            /// </summary>
            public void Update()
            {
                // Foreign keys use null for "none", so an id of 0 or a negative id is cleared
                // rather than written. For example, IdTermePaiement = 0 becomes null and is stored
                // as SQL NULL.
                if (IdTermePaiement is not null && IdTermePaiement <= 0)
                {
                    IdTermePaiement = null;
                }
                if (IdTaxeGroupe is not null && IdTaxeGroupe <= 0)
                {
                    IdTaxeGroupe = null;
                }
                // Optional amounts are compared with exactly zero only, so a negative Transport or
                // Escompte is kept and written as is. Only 0 turns into null.
                if (Transport is not null && Transport == 0)
                {
                    Transport = null;
                }
                if (FraisRetour is not null && FraisRetour == 0)
                {
                    FraisRetour = null;
                }
                if (Escompte is not null && Escompte == 0)
                {
                    Escompte = null;
                }
                if (Taxe1 is not null && Taxe1 == 0)
                {
                    Taxe1 = null;
                }
                if (Taxe2 is not null && Taxe2 == 0)
                {
                    Taxe2 = null;
                }
                // A label or comment that is empty or only spaces, such as "  ", is stored as NULL
                // rather than as the blank text.
                if (string.IsNullOrWhiteSpace(LibelleTaxe1))
                {
                    LibelleTaxe1 = null;
                }
                if (string.IsNullOrWhiteSpace(LibelleTaxe2))
                {
                    LibelleTaxe2 = null;
                }
                if (string.IsNullOrWhiteSpace(Commentaire))
                {
                    Commentaire = null;
                }
                // An exchange rate of 0 is treated as "no rate" and cleared, so the column never
                // holds a zero rate from this method.
                if (ExchangeRate is not null && ExchangeRate == 0)
                {
                    ExchangeRate = null;
                }
                if (IdRequisition is not null && IdRequisition <= 0)
                {
                    IdRequisition = null;
                }
                if (IdAppelService is not null && IdAppelService <= 0)
                {
                    IdAppelService = null;
                }
                if (RetenueContractuelle is not null && RetenueContractuelle == 0)
                {
                    RetenueContractuelle = null;
                }

                // Connexion(true) supplies both the command and the connection it runs on, and the
                // using block disposes it when the update ends.
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;

                    // Each property is bound as a typed parameter, and the SQL text below refers
                    // to it by the same name. A null property is passed as the parameter value,
                    // which is how the normalized fields reach the columns as NULL.
                    cmd.Parameters.Add("@idFact", MySqlDbType.String).Value = IdFacture;
                    cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    cmd.Parameters.Add("@idPayeA", MySqlDbType.Int32).Value = IdPayeA;
                    cmd.Parameters.Add("@idPayable", MySqlDbType.Int32).Value = IdPayable;
                    cmd.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                    cmd.Parameters.Add("@idTermePmt", MySqlDbType.Int32).Value = IdTermePaiement;
                    cmd.Parameters.Add("@idTxGr", MySqlDbType.Int32).Value = IdTaxeGroupe;
                    cmd.Parameters.Add("@idCompteAchat", MySqlDbType.Int32).Value = IdCompteAchat;
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
                    cmd.Parameters.Add("@st", MySqlDbType.Decimal).Value = SousTotal;
                    cmd.Parameters.Add("@tr", MySqlDbType.Decimal).Value = Transport;
                    cmd.Parameters.Add("@re", MySqlDbType.Decimal).Value = FraisRetour;
                    cmd.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                    cmd.Parameters.Add("@tx1", MySqlDbType.Decimal).Value = Taxe1;
                    cmd.Parameters.Add("@tx2", MySqlDbType.Decimal).Value = Taxe2;
                    cmd.Parameters.Add("@libTx1", MySqlDbType.String).Value = LibelleTaxe1;
                    cmd.Parameters.Add("@libTx2", MySqlDbType.String).Value = LibelleTaxe2;
                    cmd.Parameters.Add("@comment", MySqlDbType.String).Value = Commentaire;
                    // The flags go through Convert into 16-bit integers before they reach the
                    // integer columns, while Retenir goes through Convert.ToInt32 further down.
                    cmd.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToInt16(ImpactGL);
                    cmd.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToInt16(InscritGL);
                    cmd.Parameters.Add("@excRate", MySqlDbType.Decimal).Value = ExchangeRate;
                    // The invoice type is stored as the underlying integer of its enum value, so
                    // reordering the enum members would change what rows mean.
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeFacture;
                    cmd.Parameters.Add("@idReq", MySqlDbType.Int32).Value = IdRequisition;
                    cmd.Parameters.Add("@idAs", MySqlDbType.Int32).Value = IdAppelService;
                    cmd.Parameters.Add("@retenir", MySqlDbType.Int32).Value = Convert.ToInt32(Retenir);
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;
                    cmd.Parameters.Add("@retenue", MySqlDbType.Decimal).Value = RetenueContractuelle;

                    // A single UPDATE keyed on idfacture, so it changes at most the one invoice
                    // row, and none if the id does not exist.
                    cmd.CommandText = "update fournisseur_s_facture set" +
                        " idfournisseur = @idFourn, idpaye_a = @idPayeA, idpayable = @idPayable," +
                        " idperiode = @idPer, idterme_paiement = @idTermePmt, idtaxe_groupe = @idTxGr, idcompte_achat = @idCompteAchat," +
                        " date = @date, sous_total = @st, transport = @tr, frais_retour = @re, escompte = @esc, taxe1 = @tx1, taxe2 = @tx2," +
                        " libelle_taxe1 = @libTx1, libelle_taxe2 = @libTx2, commentaire = @comment, impact_gl = @impactGL, inscrit_gl = @inscritGL," +
                        " exchange_rate = @excRate, type = @type, idrequisition = @idReq, idappel_service = @idAs, retenir = @retenir, idsuccursale = @idSucc, iddevise = @idDev, retenue_contractuelle = @retenue" +
                        " where idfacture = @idFact;";

                    // The connection is opened explicitly just before execution and closed right
                    // after, so it is held only for the single statement.
                    cnx.MySqlConnection.Open();
                    cmd.ExecuteNonQuery();
                    cnx.MySqlConnection.Close();
                    // Removes all bound parameters, so the command holds none of this call's
                    // values afterward.
                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Writes only the comment column and leaves every other field alone. Unlike the two
            /// methods around it, the given text is stored exactly as passed, so an empty or blank
            /// string is written as is rather than turned into NULL.
            /// </summary>
            public void UpdateCommentaire(string comment)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    // The value comes from the argument, not from the Commentaire property, and
                    // the property is not updated by this call.
                    cmd.Parameters.Add("@comment", MySqlDbType.String).Value = comment;

                    cmd.CommandText = "update fournisseur_s_facture set commentaire = @comment where idfacture = @idFact;";

                    cnx.MySqlConnection.Open();
                    cmd.ExecuteNonQuery();
                    cnx.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Saves the Commentaire and Retenir properties together in one statement, so the two
            /// columns always change at the same time.
            /// </summary>
            public void UpdateCommentaireEtRetenir()
            {
                // A blank comment is cleared to null on the object as well as in the row.
                if (string.IsNullOrWhiteSpace(Commentaire))
                {
                    Commentaire = null;
                }
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    cmd.Parameters.Add("@comment", MySqlDbType.String).Value = Commentaire;
                    // Retenir is converted to a 16-bit integer here, while Update converts it to a
                    // 32-bit integer. Both write the same retenir column.
                    cmd.Parameters.Add("@retenir", MySqlDbType.Int16).Value = Convert.ToInt16(Retenir);

                    cmd.CommandText = "update fournisseur_s_facture set commentaire = @comment, retenir = @retenir where idfacture = @idFact;";

                    cnx.MySqlConnection.Open();
                    cmd.ExecuteNonQuery();
                    cnx.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Sets the mode_inscription column of this invoice from the argument alone. No
            /// property of the object is read or changed apart from IdFacture.
            /// </summary>
            public void UpdateModeInscription(bool state)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    // Convert.ToInt16 maps the boolean to 1 for true and 0 for false.
                    cmd.Parameters.Add("@mode", MySqlDbType.Int16).Value = Convert.ToInt16(state);

                    cmd.CommandText = "update fournisseur_s_facture set mode_inscription = @mode where idfacture = @idFact;";

                    cnx.MySqlConnection.Open();
                    cmd.ExecuteNonQuery();
                    cnx.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Changes only the stored invoice number, and the in-memory object is not updated with
            /// the new value.
            /// </summary>
            public void UpdateNumero(string numero)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdFacture;
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = numero;

                    cmd.CommandText = "update fournisseur_s_facture set numero = @num where idfacture = @id;";

                    cnx.MySqlConnection.Open();
                    cmd.ExecuteNonQuery();
                    cnx.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Saves just the amount and tax columns, for use when only the totals changed. It
            /// applies the same zero-to-null and blank-to-null rules as Update to those fields, but
            /// SousTotal is written as is, including 0.
            /// </summary>
            public void UpdateTotaux()
            {
                // A zero amount becomes null on the object as well, so the caller sees the
                // normalized value after saving.
                if (Transport is not null && Transport == 0)
                {
                    Transport = null;
                }
                if (FraisRetour is not null && FraisRetour == 0)
                {
                    FraisRetour = null;
                }
                if (Escompte is not null && Escompte == 0)
                {
                    Escompte = null;
                }
                if (Taxe1 is not null && Taxe1 == 0)
                {
                    Taxe1 = null;
                }
                if (Taxe2 is not null && Taxe2 == 0)
                {
                    Taxe2 = null;
                }
                if (string.IsNullOrWhiteSpace(LibelleTaxe1))
                {
                    LibelleTaxe1 = null;
                }
                if (string.IsNullOrWhiteSpace(LibelleTaxe2))
                {
                    LibelleTaxe2 = null;
                }

                // Same open, execute, close and clear sequence as Update, limited to the totals
                // columns.
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idFact", MySqlDbType.String).Value = IdFacture;
                    // SousTotal is bound without normalization, so a sub-total of 0 is stored as
                    // 0, not NULL.
                    cmd.Parameters.Add("@st", MySqlDbType.Decimal).Value = SousTotal;
                    cmd.Parameters.Add("@tr", MySqlDbType.Decimal).Value = Transport;
                    cmd.Parameters.Add("@re", MySqlDbType.Decimal).Value = FraisRetour;
                    cmd.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                    cmd.Parameters.Add("@tx1", MySqlDbType.Decimal).Value = Taxe1;
                    cmd.Parameters.Add("@tx2", MySqlDbType.Decimal).Value = Taxe2;
                    cmd.Parameters.Add("@libTx1", MySqlDbType.String).Value = LibelleTaxe1;
                    cmd.Parameters.Add("@libTx2", MySqlDbType.String).Value = LibelleTaxe2;

                    cmd.CommandText = "update fournisseur_s_facture set sous_total = @st, transport = @tr, frais_retour = @re," +
                        " escompte = @esc, taxe1 = @tx1, taxe2 = @tx2, libelle_taxe1 = @libTx1, libelle_taxe2 = @libTx2 where idfacture = @idFact;";

                    cnx.MySqlConnection.Open();
                    cmd.ExecuteNonQuery();
                    cnx.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Flags the invoice row as reversed by setting renverser to 1. Nothing else in the row
            /// or in its GL lines changes, and the call can be repeated without further effect.
            /// </summary>
            public void RenverserFacture()
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;

                    // The flag is set to 1 unconditionally, and no method in this file sets it
                    // back to 0.
                    cmd.CommandText = "update fournisseur_s_facture set renverser = 1 where idfacture = @idFact;";

                    cnx.MySqlConnection.Open();
                    cmd.ExecuteNonQuery();
                    cnx.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Records the number given by the external system in numero_acomba for this invoice.
            /// The value is written as passed, including null or empty.
            /// </summary>
            public void TransfererAcombaX(string numeroAcomba)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    cmd.Parameters.Add("@numAcomba", MySqlDbType.String).Value = numeroAcomba;

                    cmd.CommandText = "update fournisseur_s_facture set numero_acomba = @numAcomba where idfacture = @idFact;";

                    cnx.MySqlConnection.Open();
                    cmd.ExecuteNonQuery();
                    cnx.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Marks the invoice as posted to the general ledger on its own connection. The GL
            /// lines themselves are written separately through GL.Insert.
            /// </summary>
            public void InscrireAuGL()
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;

                    cmd.CommandText = "update fournisseur_s_facture set inscrit_gl = 1 where idfacture = @idFact;";

                    cnx.MySqlConnection.Open();
                    cmd.ExecuteNonQuery();
                    cnx.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                }
            }
            /// <summary>
            /// Overload that runs on a command the caller supplies, so the caller must give a
            /// command whose connection is already open. It can be sent on the same connection as
            /// GL.Insert(MySqlCommand) calls.
            /// </summary>
            public void InscrireAuGL(MySqlCommand commande)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;

                commande.CommandText = "update fournisseur_s_facture set inscrit_gl = 1 where idfacture = @idFact;";

                commande.ExecuteNonQuery();
                // Clears every parameter on the shared command, including any the caller added
                // beforehand, so the caller must bind its own parameters again after this call.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Reports whether at least one payment detail row points to this invoice, whatever its
            /// amount. A payment that was later reversed still counts here.
            /// </summary>
            public bool PaiementExist()
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;

                    // LIMIT 1 is enough because only the presence of a row matters, not how many
                    // there are.
                    cmd.CommandText = "select idpaiement_detail from fournisseur_s_paiement_detail where idfournisseur_facture = @idFact limit 1;";

                    cnx.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // HasRows is read before the connection is closed, and the rows themselves are
                    // never read.
                    bool exist = reader.HasRows;
                    cnx.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return exist;
                }
            }
            /// <summary>
            /// Reports whether the payments applied to this invoice add up to something other than
            /// zero. Rows that cancel each other out therefore count as no payment.
            /// </summary>
            public bool PaiementExistExclureRenverser()
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand cmd = cnx.MySqlCommande;

                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;

                    // Each detail adds its amount plus its discount, with a missing discount
                    // counted as 0. For example, rows (100, 5) and (-100, -5) sum to 0.
                    cmd.CommandText = "select sum(montant + ifnull(escompte,0)) from fournisseur_s_paiement_detail where idfournisseur_facture = @idFact;";

                    cnx.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    bool exist = false;
                    // SUM returns NULL when no detail row matches, so an invoice with no payments
                    // fails this test and the method returns false.
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        decimal tot = reader.GetDecimal(0);
                        // Only a non-zero net total means a payment exists. With the example
                        // above, a total of 0 returns false, and a single row of 100 returns true.
                        if (tot != 0)
                        {
                            exist = true;
                        }
                    }
                    cnx.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return exist;
                }
            }

            /// <summary>
            /// Builds the display label for an invoice type in English or French depending on
            /// Langue.IsAnglais. modeIns takes priority over type, and impEtatDeCompte picks the
            /// short labels rather than the ones prefixed with "Supplier" or suffixed with
            /// "fournisseur".
            /// </summary>
            public static string TypeFactureToString(Type type, bool modeIns, bool impEtatDeCompte = false)
            {
                if (impEtatDeCompte)
                {
                    // In inscription mode the type is ignored. For example, a credit with modeIns
                    // = true is labelled "Entry" or "Inscription".
                    if (modeIns)
                    {
                        return RENSATIX.Langue.IsAnglais() ? "Entry" : "Inscription";
                    }
                    else
                    {
                        // Short labels: each known type gets one word in the current language.
                        switch (type)
                        {
                            case Type.credit: return RENSATIX.Langue.IsAnglais() ? "Credit" : "Crédit";
                            case Type.facture: return RENSATIX.Langue.IsAnglais() ? "Invoice" : "Facture";
                            case Type.inscription: return RENSATIX.Langue.IsAnglais() ? "Entry" : "Inscription";
                            // A type outside the three listed values gives an empty string rather
                            // than an error.
                            default: return string.Empty;
                        }
                    }
                }
                else
                {
                    // Long labels: inscription mode again overrides the type and returns the
                    // supplier entry label.
                    if (modeIns)
                    {
                        return RENSATIX.Langue.IsAnglais() ? "Supplier Entry" : "Inscription fournisseur";
                    }
                    else
                    {
                        switch (type)
                        {
                            case Type.credit: return RENSATIX.Langue.IsAnglais() ? "Supplier Credit" : "Crédit fournisseur";
                            case Type.facture: return RENSATIX.Langue.IsAnglais() ? "Supplier Invoice" : "Facture fournisseur";
                            case Type.inscription: return RENSATIX.Langue.IsAnglais() ? "Supplier Entry" : "Inscription fournisseur";
                        }
                        // Reached for any type not matched by the switch, giving an empty label as
                        // in the short branch.
                        return string.Empty;
                    }
                }
            }

            #endregion

            /// <summary>
            /// OBJET SERVANT A STOCKER LES ECRITURES COMPTABLES DE FACTURE
            /// </summary>
            public class GL
            {
                #region PROPRIETES/CHAMPS

                /// <summary>
                /// Key of the GL row. Insert sends null for the first column, so this value is
                /// never written by this class.
                /// </summary>
                public int IdFactureGL { get; set; }
                /// <summary>
                /// Invoice the line belongs to. Both Insert methods store it as the line's invoice
                /// id.
                /// </summary>
                public int IdFacture { get; set; }
                public int IdCompte { get; set; }
                public int Ordre { get; set; }
                public decimal Montant { get; set; }
                /// <summary>
                /// Says whether the line is a debit or a credit. Insert stores it as the enum's
                /// integer value.
                /// </summary>
                public EcritureComptable.Detail.DebitCredit EcritureDebitCredit { get; set; }
                /// <summary>
                /// Amount in a foreign currency, if any. Null means none, and both Insert methods
                /// can turn a 0 into null before saving.
                /// </summary>
                public decimal? MontantDeviseEtrangere { get; set; }

                //CHAMPS JOINTURE
                public string Compte;
                /// <summary>
                /// Join fields filled only by the second constructor from data read elsewhere. They
                /// are not saved by Insert.
                /// </summary>
                public string DescriptionCompte;
                /// <summary>
                /// Neither constructor sets TotalDebit or TotalCredit, so they stay 0 unless
                /// assigned directly.
                /// </summary>
                public decimal TotalDebit;
                public decimal TotalCredit;
                /// <summary>
                /// Line type from the join. Like the other join fields, it is left at its default
                /// by the first constructor.
                /// </summary>
                public EcritureComptable.Detail.TypeLigne TypeDeLigne;

                #endregion

                /// <summary>
                /// OBJET REPRESENTANT UNE ECRITURE COMPTABLE DE FACTURE FOURNISSEUR (DEBIT/CREDIT)
                /// </summary>

                public GL(int idGl, int idFact, int idCompte, int ordre, decimal mtn, EcritureComptable.Detail.DebitCredit dbtCdt)
                {
                    // Copies the six stored fields only. The join fields stay null or default, and
                    // MontantDeviseEtrangere stays null.
                    IdFactureGL = idGl;
                    IdFacture = idFact;
                    IdCompte = idCompte;
                    Ordre = ordre;
                    Montant = mtn;
                    EcritureDebitCredit = dbtCdt;
                }

                /// <summary>
                /// OBJET REPRESENTANT UNE ECRITURE COMPTABLE DE FACTURE FOURNISSEUR (DEBIT/CREDIT)
                /// </summary>

                public GL(int idGl, int idFact, int idCompte, int ordre, decimal mtn, EcritureComptable.Detail.DebitCredit dbtCdt, string compte, string descripCompte, EcritureComptable.Detail.TypeLigne typeLigne, decimal? mtnDeviseEtrangere = null)
                {
                    // Also copies the join data from the account, so the object can be shown with
                    // its account number and description.
                    IdFactureGL = idGl;
                    IdFacture = idFact;
                    IdCompte = idCompte;
                    Ordre = ordre;
                    Montant = mtn;
                    EcritureDebitCredit = dbtCdt;
                    Compte = compte;
                    DescriptionCompte = descripCompte;
                    TypeDeLigne = typeLigne;
                    // Null by default, so callers without a foreign-currency amount can leave the
                    // argument out.
                    MontantDeviseEtrangere = mtnDeviseEtrangere;
                }

                /// <summary>
                /// ENREGISTRE UN GL D'UNE FACTURE FOURNISSEUR POUR LA BASE DE DONNEES
                /// </summary>

                public void Insert(bool deviseEtrangereAZero = false)
                {
                    // By default a foreign-currency amount of 0 is stored as NULL. Passing true
                    // keeps an explicit 0. A null amount stays null in both cases, because null ==
                    // 0 is false.
                    if (!deviseEtrangereAZero && MontantDeviseEtrangere == 0)
                    {
                        MontantDeviseEtrangere = null;
                    }

                    using (Connexion cnx = new Connexion(true))
                    {
                        MySqlCommand cmd = cnx.MySqlCommande;

                        cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                        cmd.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                        cmd.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                        cmd.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                        cmd.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value = (int)EcritureDebitCredit;
                        cmd.Parameters.Add("@mtnDeviseEtrangere", MySqlDbType.Decimal).Value = MontantDeviseEtrangere;

                        // The insert lists no columns, so the seven values must match the table's
                        // column order exactly. The leading null leaves the key to the database.
                        cmd.CommandText = "insert into fournisseur_s_facture_gl values(null, @idFact, @idCompte, @ordre, @mtn, @dbtCdt,@mtnDeviseEtrangere);";

                        cnx.MySqlConnection.Open();
                        cmd.ExecuteNonQuery();
                        cnx.MySqlConnection.Close();
                        cmd.Parameters.Clear();
                    }
                }
                /// <summary>
                /// ENREGISTRE UN GL D'UNE FACTURE FOURNISSEUR POUR LA BASE DE DONNEES
                /// </summary>

                public void Insert(MySqlCommand commande)
                {
                    // Unlike the other overload, there is no option here, so a foreign-currency
                    // amount of 0 is always turned into null.
                    if (MontantDeviseEtrangere == 0)
                    {
                        MontantDeviseEtrangere = null;
                    }

                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                    commande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value = (int)EcritureDebitCredit;
                    commande.Parameters.Add("@mtnDeviseEtrangere", MySqlDbType.Decimal).Value = MontantDeviseEtrangere;

                    // Runs on the caller's command without opening or closing anything, so several
                    // lines and InscrireAuGL(MySqlCommand) can share one connection. The
                    // parameters are cleared afterward, including any the caller added.
                    commande.CommandText = "insert into fournisseur_s_facture_gl values(null, @idFact, @idCompte, @ordre, @mtn, @dbtCdt,@mtnDeviseEtrangere);";

                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// OBTENIR LE MONTANT DE L'ECRITURE EN FONCTION DU DEBIT/CREDIT
                /// </summary>
                /// <param name="pos">RETOURNER UNE VALEUR ABSOLUE (POSITIF)</param>

                public decimal GetMontant(bool pos)
                {
                    // With pos true the sign is dropped, so a stored -100 comes back as 100. With
                    // pos false the signed value is returned.
                    if(pos)
                    {
                        return Math.Abs(Montant);
                    }
                    else
                    {
                        return Montant;
                    }
                }
                public decimal GetMontantDeviseEtrangere(bool pos)
                {
                    if(pos)
                    {
                        // A missing foreign-currency amount counts as 0, so this never returns
                        // null. For example, null gives 0 and -25 with pos true gives 25.
                        return Math.Abs(MontantDeviseEtrangere.GetValueOrDefault());
                    }
                    else
                    {
                        return MontantDeviseEtrangere.GetValueOrDefault();
                    }
                }

                /// <summary>
                /// APPLIQUE LES REGLES POUR INSCRIRE PROPREMENT UNE ECRITURE AU GL EN FONCTION DU DEBIT/CREDIT ET DE LA CATEGORIE DU COMPTE
                /// </summary>

                public void SetMontant(decimal mtn, EcritureComptable.Detail.DebitCredit debitcredit, CompteGL.Categorie categorie)
                {
                    // The sign of the stored amount follows the account's normal side. A debit is
                    // positive only on asset or expense accounts. A credit is
                    // positive only on equity, liability or revenue accounts. Any other pairing
                    // stores the amount as zero or negative. For example, 100 debited to a
                    // liability account is stored as -100, and 100 credited to the same account is
                    // stored as 100.
                    if (debitcredit == EcritureComptable.Detail.DebitCredit.debit)
                    {
                        // If debitcredit is neither debit nor credit, neither branch runs and
                        // Montant keeps its previous value.
                        if (categorie == CompteGL.Categorie.actif || categorie == CompteGL.Categorie.depenses)
                        {
                            Montant = Math.Abs(mtn);
                        }
                        else
                        {
                            if (mtn > 0)
                            {
                                Montant = mtn * -1;
                            }
                            else
                            {
                                Montant = mtn;
                            }
                        }
                    }
                    else if (debitcredit == EcritureComptable.Detail.DebitCredit.credit)
                    {
                        if (categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif || categorie == CompteGL.Categorie.revenus)
                        {
                            Montant = Math.Abs(mtn);
                        }
                        else
                        {
                            if (mtn > 0)
                            {
                                Montant = mtn * -1;
                            }
                            else
                            {
                                Montant = mtn;
                            }
                        }
                    }
                }
                /// <summary>
                /// APPLIQUE LES REGLES POUR INSCRIRE PROPREMENT UNE ECRITURE AU GL EN FONCTION DU DEBIT/CREDIT ET DE LA CATEGORIE DU COMPTE
                /// UTILISE POUR ADDITIONNER LE MONTANT
                /// </summary>

                public void SetMontantConcatene(decimal mtn, EcritureComptable.Detail.DebitCredit debitcredit, CompteGL.Categorie categorie)
                {
                    // Same sign rule as SetMontant, but the signed value is added to the current
                    // Montant instead of replacing it. Several entries on one account can
                    // therefore be combined into one line.
                    if (debitcredit == EcritureComptable.Detail.DebitCredit.debit)
                    {
                        if (categorie == CompteGL.Categorie.actif || categorie == CompteGL.Categorie.depenses)
                        {
                            // For example, with Montant at 100 on an expense account, debiting 50
                            // gives 150.
                            Montant += Math.Abs(mtn);
                        }
                        else
                        {
                            // On the opposite side the amount is subtracted. Crediting 30 to that
                            // same expense account takes 150 down to 120.
                            if (mtn > 0)
                            {
                                Montant += mtn * -1;
                            }
                            else
                            {
                                Montant += mtn;
                            }
                        }
                    }
                    else if (debitcredit == EcritureComptable.Detail.DebitCredit.credit)
                    {
                        if (categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif || categorie == CompteGL.Categorie.revenus)
                        {
                            Montant += Math.Abs(mtn);
                        }
                        else
                        {
                            if (mtn > 0)
                            {
                                Montant += mtn * -1;
                            }
                            else
                            {
                                Montant += mtn;
                            }
                        }
                    }
                }
            }
        }
    }
}
