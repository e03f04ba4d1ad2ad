/*
 * Persists supplier-payment records and shapes supplier report rows. Payment allocations, payment
 * ledger lines, direct-deposit file headers and their detail lines are each written to their own
 * MySQL table with a positional insert. Each Insert opens a Connexion of its own, binds typed
 * parameters, executes, closes and clears. GL.Insert2 instead runs on a command the caller
 * supplies, which must already have an open connection. The Transfert and RapportFournisseur
 * classes are report rows: credit invoices get their sign flipped, balances are derived, and
 * labels are bilingual, using ReportEnglish when it is set and the application-level helpers
 * otherwise.
 */
using Interfaces;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace RENSATIX.Comptabilite
{
    public partial class Fournisseur
    {
        public partial class Paiement
        {
            /// <summary>
            /// The payment kinds. Transfert.Paiement and RapportFournisseur hold a value of this
            /// type and turn it into text through SupplierReportContext.PaymentType or
            /// Paiement.TypeToString.
            /// </summary>
            public enum Type
            {
                paiement,
                depot,
                remboursement
            }

            public partial class Detail
            {
                /// <summary>
                /// Writes one payment-to-invoice allocation row. The method opens and closes its
                /// own connection for this single statement, unlike GL.Insert2, which reuses a
                /// command owned by the caller.
                /// </summary>
                public void Insert()
                {
                    // A zero discount is replaced by null before binding, so a line with no
                    // discount carries no value instead of 0. The property itself is changed, so
                    // after the call a caller reading Escompte sees null, not zero.
                    if (Escompte == decimal.Zero) Escompte = null;

                    using (Connexion conn = new Connexion(true))
                    {
                        MySqlCommand commande = conn.MySqlCommande;

                        // Each parameter is added with an explicit MySqlDbType, so its type is not
                        // inferred from the value. The names must match the placeholders in the
                        // CommandText below.
                        commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;
                        commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                        commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                        commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;

                        // The insert is positional: the values must follow the table's column
                        // order exactly. The leading null fills the first column.
                        commande.CommandText = "insert into fournisseur_s_paiement_detail values(null, @idPmt, @idFact, @mtn, @esc);";
                        // The connection opens only after the parameters and text are in place. If
                        // ExecuteNonQuery throws, the Close and Clear lines are skipped, and only
                        // the using block's disposal of the Connexion still runs.
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
            }

            /// <summary>
            /// One general-ledger line of a supplier payment: the account, its position (Ordre),
            /// the debit or credit side and a signed amount. The amount can only be changed through
            /// SetMontant and can only be read through GetMontant.
            /// </summary>
            public class GL
            {
                /// <summary>
                /// Signed amount. Its sign follows the convention applied in SetMontant, not simply
                /// the sign the caller passed in.
                /// </summary>
                private decimal montant;

                public int IdGL { get; }

                public int IdPaiement { get; }

                public int IdDetailPaiement { get; }

                public int IdCompte { get; }

                public int Ordre { get; }

                public EcritureComptable.Detail.DebitCredit EcritureDebitCredit { get; }

                public GL(int idGL, int idPmt, int idDtl, int idCompte, int ordre, decimal mtn, EcritureComptable.Detail.DebitCredit dbtCdt)
                {
                    IdGL = idGL;
                    IdPaiement = idPmt;
                    IdDetailPaiement = idDtl;
                    IdCompte = idCompte;
                    Ordre = ordre;
                    montant = mtn;
                    EcritureDebitCredit = dbtCdt;
                }

                /// <summary>
                /// Same single-row write as Detail.Insert, but into the payment ledger table, with
                /// its own open/close cycle.
                /// </summary>
                public void Insert()
                {
                    using (Connexion conn = new Connexion(true))
                    {
                        MySqlCommand commande = conn.MySqlCommande;

                        commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;
                        commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetailPaiement;
                        commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                        commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                        // Convert.ToInt16 stores the enum's underlying number as a smallint.
                        // Reordering or renumbering the DebitCredit members would therefore change
                        // the meaning of rows already stored.
                        commande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value = Convert.ToInt16(EcritureDebitCredit);

                        commande.CommandText = "insert into fournisseur_s_paiement_gl values(null, @idPmt, @idDtl, @idCompte, @ordre, @mtn, @dbtCdt);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                
                /// <summary>
                /// Writes the same row as Insert, but never opens or closes anything: commande must
                /// arrive with an open connection, and the caller owns its lifetime. Parameters are
                /// cleared after each row, so the same command can be passed again for the next
                /// ledger line. If ExecuteNonQuery throws, the parameters stay attached, and the
                /// caller must clear them before reusing the command.
                /// </summary>
                public void Insert2(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetailPaiement;
                    commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                    commande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value = Convert.ToInt16(EcritureDebitCredit);

                    commande.CommandText = "insert into fournisseur_s_paiement_gl values(null, @idPmt, @idDtl, @idCompte, @ordre, @mtn, @dbtCdt);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// With pos true the magnitude is returned, otherwise the stored signed value. For
                /// example, a stored -150 gives 150 with pos true and -150 with pos false.
                /// </summary>
                public decimal GetMontant(bool pos)
                {
                    if (pos) return Math.Abs(montant);
                    else return montant;
                }


                /// <summary>
                /// Stores mtn with a sign chosen by the side and the account category. When
                /// debitcredit matches neither debit nor credit, montant keeps its previous value.
                /// </summary>
                public void SetMontant(decimal mtn, EcritureComptable.Detail.DebitCredit debitcredit, CompteGL.Categorie categorie)
                {
                    if (debitcredit == EcritureComptable.Detail.DebitCredit.debit)
                    {
                        // On the debit side, actif and depenses accounts always receive the
                        // magnitude; any other category is forced to zero or below. Examples:
                        // debit 150 to depenses gives 150; debit 150 to a passif account gives
                        // -150; debit -40 to passif stays -40.
                        if (categorie == CompteGL.Categorie.actif || categorie == CompteGL.Categorie.depenses) montant = Math.Abs(mtn);
                        else if (mtn > decimal.Zero) montant = mtn * -1;
                        else montant = mtn;
                    }
                    else if (debitcredit == EcritureComptable.Detail.DebitCredit.credit)
                    {
                        // On the credit side the categories are mirrored: capitaux, passif and
                        // revenus receive the magnitude, and any other category is forced to zero
                        // or below. Examples: credit 150 to passif gives 150; credit 150 to actif
                        // gives -150.
                        if (categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif ||
                        categorie == CompteGL.Categorie.revenus) montant = Math.Abs(mtn);
                        else if (mtn > decimal.Zero) montant = mtn * -1;
                        else montant = mtn;
                    }
                     
                }
                
                
            }
        }

        /// <summary>
        /// Header of a direct-deposit file as kept in the history table. The institution, branch,
        /// account, processing centre and currency are stored both as text and as ids.
        /// </summary>
        public class ArchiveDepotDirect
        {
            /// <summary>
            /// The only property with a setter. Insert overwrites it with the id generated for the
            /// new row.
            /// </summary>
            public int IdArchive { get; set; }

            public int NumeroFichier { get; }

            public DateTime Date { get; }

            public string Institution { get; }

            public string Succursale { get; }

            public string Compte { get; }

            public string CentreTraitement { get; }

            public string Emetteur { get; }

            public string Devise { get; }

            public int IdCompteGL { get; }

            public int IdInstitutionFinanciere { get; }

            public int IdCentraleTraitement { get; }

            public int IdDevise { get; }

            public ArchiveDepotDirect(int idArch, int num, DateTime date, string ins, string succ, string compte, string centrale,
                string emetteur, string dev, int idCompteGl, int idInstitutionFinanciere, int idCentraleTraitement, int idDevise)
            {
                IdArchive = idArch;
                NumeroFichier = num;
                Date = date;
                Institution = ins;
                Succursale = succ;
                Compte = compte;
                CentreTraitement = centrale;
                Emetteur = emetteur;
                Devise = dev;
                IdCompteGL = idCompteGl;
                IdInstitutionFinanciere = idInstitutionFinanciere;
                IdCentraleTraitement = idCentraleTraitement;
                IdDevise = idDevise;
            }

            /// <summary>
            /// Writes the header row and then reads back the generated id into IdArchive. A caller
            /// needing the new key has to read IdArchive after this call.
            /// </summary>
            public void Insert()
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;

                    commande.Parameters.Add("@num", MySqlDbType.Int32).Value = NumeroFichier;
                    // Date.Date drops the time of day, so only the calendar day is bound to the
                    // DATE parameter.
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
                    commande.Parameters.Add("@ins", MySqlDbType.String).Value = Institution;
                    commande.Parameters.Add("@succ", MySqlDbType.String).Value = Succursale;
                    commande.Parameters.Add("@compte", MySqlDbType.String).Value = Compte;
                    commande.Parameters.Add("@centrale", MySqlDbType.String).Value = CentreTraitement;
                    commande.Parameters.Add("@emetteur", MySqlDbType.String).Value = Emetteur;
                    commande.Parameters.Add("@dev", MySqlDbType.String).Value = Devise;
                    commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompteGL;
                    commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInstitutionFinanciere;
                    commande.Parameters.Add("@idCentrale", MySqlDbType.Int32).Value = IdCentraleTraitement;
                    commande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;

                    // A positional insert of thirteen values, the first being null. The order must
                    // stay aligned with the history table's columns.
                    commande.CommandText = "insert into fournisseur_s_paiement_dd_historique " +
                        "values(null, @num, @date, @ins, @succ, @compte, @centrale, @emetteur, @dev, @idCompte, @idIns, @idCentrale, @idDev);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    // LastInsertedId is read after Close, from the command that ran this insert.
                    // Convert.ToInt32 throws OverflowException if the generated id exceeds the int
                    // range.
                    IdArchive = Convert.ToInt32(commande.LastInsertedId);
                }
                    
            }
            /// <summary>
            /// One deposit line of a direct-deposit file. It holds the supplier, payment and bank
            /// coordinates together with the amount and deposit date.
            /// </summary>
            public class Detail
            {
                public int IdDetail { get; }

                public int IdHistorique { get; }

                public int IdFournisseur { get; }

                public int IdPaiement { get; }

                public string Fournisseur { get; }
                
                public DateTime DateDepot { get; }

                public int Reference { get; }

                public string Institution { get; }

                public string Succursale { get; }

                public string Compte { get; }

                public decimal Montant { get; }

                public Detail(int idDtl, int idHisto, int idFourn, int idPmt, string fourn, int reference, string ins, 
                    string succ, string compte, decimal mtn, DateTime dateDepot)
                {
                    IdDetail = idDtl;
                    IdHistorique = idHisto;
                    IdFournisseur = idFourn;
                    IdPaiement = idPmt;
                    Fournisseur = fourn;
                    Reference = reference;
                    Institution = ins;
                    Succursale = succ;
                    Compte = compte;
                    Montant = mtn;
                    DateDepot = dateDepot;
                }

                /// <summary>
                /// All properties are get-only, so an instance built here keeps default values:
                /// zeros, null strings and DateTime.MinValue. Insert would write exactly those
                /// defaults.
                /// </summary>
                public Detail() { }

                /// <summary>
                /// The supplier name, institution, branch, account and amount are written as copied
                /// values, so the detail row keeps them as they were at the time of the call.
                /// IdHistorique is written as given and is not checked here.
                /// </summary>
                public void Insert()
                {
                    using (Connexion conn = new Connexion(true))
                    {
                        MySqlCommand commande = conn.MySqlCommande;

                        commande.Parameters.Add("@idHisto", MySqlDbType.Int32).Value = IdHistorique;
                        commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                        commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;
                        commande.Parameters.Add("@fourn", MySqlDbType.String).Value = Fournisseur;
                        commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = Reference;
                        commande.Parameters.Add("@ins", MySqlDbType.String).Value = Institution;
                        commande.Parameters.Add("@succ", MySqlDbType.String).Value = Succursale;
                        commande.Parameters.Add("@compte", MySqlDbType.String).Value = Compte;
                        commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                        // As in the header, only the date part of DateDepot is bound.
                        commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateDepot.Date;

                        commande.CommandText = "insert into fournisseur_s_paiement_dd_historique_detail " +
                            "values(null, @idHisto, @idFourn, @idPmt, @fourn, @ref, @ins, @succ, @compte, @mtn, @date);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                
            }
        }

        

        /// <summary>
        /// Groups the row models of the supplier transfer reports. Only these classes and an empty
        /// constructor are defined here.
        /// </summary>
        public class Transfert
        {
            public Transfert() { }

            /// <summary>
            /// Invoice report row. Amounts are stored as given and, when TypeFacture is credit,
            /// every amount getter returns them negated.
            /// </summary>
            public class Facture
            {
                public enum TypeLigne
                {
                    detail,
                    entete
                }

                public int IdFacture { get; set; }

                public int IdPayable { get; set; }

                public string Payable { get; set; }

                public Fournisseur.FactureFournisseur.Type TypeFacture { get; set; }

                public string Numero { get; set; }

                public DateTime Date { get; set; }

                public string Reference { get; set; }

                public string Fournisseur { get; set; }

                /// <summary>
                /// The setter stores the value unchanged and the getter negates it for a credit
                /// invoice. Copying SousTotal from one credit Facture into another therefore flips
                /// the sign stored in the target; the same holds for Transport, Escompte, Taxe1 and
                /// Taxe2.
                /// </summary>
                public decimal SousTotal
                {
                    get
                    {
                        if (TypeFacture == FactureFournisseur.Type.credit) return sousTotal * -1;
                        else return sousTotal;
                    }
                    set { sousTotal = value; }
                }

                public decimal Transport
                {
                    get
                    {
                        if (TypeFacture == FactureFournisseur.Type.credit) return transport * -1;
                        else return transport;
                    }
                    set { transport = value; }
                }

                public decimal Escompte
                {
                    get
                    {
                        if (TypeFacture == FactureFournisseur.Type.credit) return escompte * -1;
                        else return escompte;
                    }
                    set { escompte = value; }
                }

                public decimal Taxe1
                {
                    get
                    {
                        if (TypeFacture == FactureFournisseur.Type.credit) return taxe1 * -1;
                        else return taxe1;
                    }
                    set { taxe1 = value; }
                }

                public decimal Taxe2
                {
                    get
                    {
                        if (TypeFacture == FactureFournisseur.Type.credit) return taxe2 * -1;
                        else return taxe2;
                    }
                    set { taxe2 = value; }
                }

                /// <summary>
                /// Total is built from the signed getters, and the discount is subtracted. Regular
                /// invoice with 100, transport 10, discount 5, taxes 5 and 10: 100 + 10 - 5 + 5 +
                /// 10 = 120. The same figures on a credit: -100 - 10 + 5 - 5 - 10 = -120.
                /// </summary>
                public decimal Total
                {
                    get
                    {
                        return SousTotal + Transport - Escompte + Taxe1 + Taxe2;
                    }
                }

                public string Devise { get; set; }

                public int IdDevise { get; set; }

                /// <summary>
                /// When ReportEnglish is set, the label comes from
                /// SupplierReportContext.InvoiceType and is wrapped with the supplier wording in
                /// the report language. Otherwise FactureFournisseur.TypeFactureToString is called
                /// with false as its third argument.
                /// </summary>
                public string TypeFactureToString
                {
                    get
                    {
                        if (ReportEnglish.HasValue)
                        {
                            string type = SupplierReportContext.InvoiceType(TypeFacture, ModeInscription, ReportEnglish.Value);
                            // An empty type stays empty. Otherwise the wording is "Supplier "
                            // before the type in English and " fournisseur" after it in French.
                            return type.Length == 0 ? "" : (ReportEnglish.Value ? "Supplier " + type : type + " fournisseur");
                        }
                        else
                            return FactureFournisseur.TypeFactureToString(TypeFacture, ModeInscription, false);
                    }
                }
                
                /// <summary>
                /// The same lookup as TypeFactureToString without the wrapping. In the
                /// English/French branch the raw InvoiceType result is returned; in the fallback
                /// the third argument is true instead of false.
                /// </summary>
                public string TypeFactureToStringSansMentionFournisseur
                {
                    get
                    {
                        if (ReportEnglish.HasValue)
                            return SupplierReportContext.InvoiceType(TypeFacture, ModeInscription, ReportEnglish.Value);
                        else
                            return FactureFournisseur.TypeFactureToString(TypeFacture, ModeInscription, true);
                    }
                }

                public bool ModeInscription { get; set; }

                public TypeLigne TypeDeLigne { get; set; }

                public Facture(int idFact)
                {
                    IdFacture = idFact;
                }

                public Facture() { }

                /// <summary>
                /// Raw backing values for the signed amount properties above, exactly as they were
                /// set.
                /// </summary>
                private decimal sousTotal, transport, escompte, taxe1, taxe2;

                /// <summary>
                /// true: the report is in english. false: the report is in french. null: the original function must be applied.
                /// </summary>
                public bool? ReportEnglish { get; set; }
            }

            /// <summary>
            /// Payment report row. TypeDeLigne allows a third kind, autre, which the invoice and
            /// entry rows do not have.
            /// </summary>
            public class Paiement
            {
                public enum TypeLigne
                {
                    detail,
                    entete,
                    autre
                }

                public int IdPaiement { get; set; }

                public int IdPayable { get; set; }

                public string Payable { get; set; }

                public Fournisseur.Paiement.Type TypePaiement { get; set; }

                public int Numero { get; set; }

                public int? Cheque { get; set; }

                public string Fournisseur { get; set; }

                public string Facture { get; set; }

                public DateTime Date { get; set; }

                public decimal Montant { get; set; }

                public decimal Escompte { get; set; }

                public string Devise { get; set; }

                public int IdDevise { get; set; }

                public int IdModePaiement { get; set; }
                
                public string ModePaiement { get; set; }

                public string Usager { get; set; }

                /// <summary>
                /// The label comes from SupplierReportContext.PaymentType when ReportEnglish is
                /// set, and from the outer payment class otherwise.
                /// </summary>
                public string TypePaiementToString
                {
                    get
                    {
                        if (ReportEnglish.HasValue)
                            return SupplierReportContext.PaymentType(TypePaiement, ReportEnglish.Value);
                        else
                            return global::RENSATIX.Comptabilite.Fournisseur.Paiement.TypeToString(TypePaiement);
                    }
                }
                
                public TypeLigne TypeDeLigne { get; set; }

                /// <summary>
                /// Hauteur du trait vertical entre les dates et les clé et le montant. Utilisé à l'ajout des paiements
                /// Payables 
                /// </summary>
                public int DividerHeight { get; set; }

                public Paiement(int idPmt)
                {
                    IdPaiement = idPmt;
                }

                public Paiement() { }

                /// <summary>
                /// true: the report is in english. false: the report is in french. null: the original function must be applied.
                /// </summary>
                public bool? ReportEnglish { get; set; }
            }

            /// <summary>
            /// Entry report row for invoices, credits, deposits, payments and refunds, with an
            /// account and a signed amount per line.
            /// </summary>
            public class Inscription
            {
                public enum TypeInscription
                {
                    facture,
                    credit,
                    depot,
                    paiement,
                    remboursement
                }

                public enum TypeLigne
                {
                    entete,
                    detail
                }

                public int IdInscription { get; set; }

                public int IdPayable { get; set; }

                public string Payable { get; set; }

                public TypeInscription TypeInscriptionAff { get; set; }

                public string Numero { get; set; }

                public DateTime Date { get; set; }

                public string Fournisseur { get; set; }

                public string NumeroCompte { get; set; }

                public int IdCompte { get; set; }

                public string Compte { get; set; }

                public decimal Montant { get; set; }

                public decimal MontantAff
                {
                    get
                    {
                        if (TypeInscriptionAff == TypeInscription.depot ||
                            TypeInscriptionAff == TypeInscription.paiement) return Montant;
                        else return Montant;
                    }
                }

                public string Devise { get; set; }

                public int IdDevise { get; set; }

                public TypeLigne TypeDeLigne { get; set; }

                public int Ordre { get; set; }

                public decimal? ExchangeRate { get; set; }

                public bool modeIns { get; set; }

                public string Commentaire { get; set; }

                public int IdSucc { get; set; }

                /// <summary>
                /// true: the report is in english. false: the report is in french. null: the original function must be applied.
                /// </summary>
                public bool? ReportEnglish { get; set; }

                /// <summary>
                /// The modeIns check comes first, so an entry-mode row is labelled Entry or
                /// Inscription whatever its type. In the ReportEnglish branch, the final else
                /// covers remboursement and also any value outside the enum, giving Reimbursement
                /// or Remboursement. The static TypeInscriptionToString returns an empty string for
                /// such a value.
                /// </summary>
                public string GetTypeInscriptionToString
                {
                    get
                    {
                        if (ReportEnglish.HasValue)
                        {
                            if (modeIns) return ReportEnglish.Value ? "Entry" : "Inscription";
                            else if (TypeInscriptionAff == TypeInscription.facture) return ReportEnglish.Value ? "Invoice" : "Facture";
                            else if (TypeInscriptionAff == TypeInscription.credit) return ReportEnglish.Value ? "Credit" : "Crédit";
                            else if (TypeInscriptionAff == TypeInscription.depot) return ReportEnglish.Value ? "Deposit" : "Dépôt";
                            else if (TypeInscriptionAff == TypeInscription.paiement) return ReportEnglish.Value ? "Payment" : "Paiement";
                            else return ReportEnglish.Value ? "Reimbursement" : "Remboursement";
                        }
                        else
                            return TypeInscriptionToString(TypeInscriptionAff, modeIns);
                    }
                }

                public Inscription(int idIns)
                {
                    IdInscription = idIns;
                }

                public Inscription() { }

                public static string TypeInscriptionToString(TypeInscription type, bool modeIns = false)
                {
                    // Here too entry mode wins over the type. Unlike the property above, the
                    // language comes from RENSATIX.Langue.IsAnglais() rather than from a report setting.
                    if (modeIns) return RENSATIX.Langue.IsAnglais() ? "Entry" : "Inscription";

                    // The language is re-read through RENSATIX.Langue.IsAnglais() in each case. A
                    // value outside the enum falls to the default branch and yields an empty
                    // string.
                    switch (type)
                    {
                        case TypeInscription.credit: return RENSATIX.Langue.IsAnglais() ? "Credit" : "Crédit";
                        case TypeInscription.facture: return RENSATIX.Langue.IsAnglais() ? "Invoice" : "Facture";
                        case TypeInscription.depot: return RENSATIX.Langue.IsAnglais() ? "Deposit" : "Dépôt";
                        case TypeInscription.paiement: return RENSATIX.Langue.IsAnglais() ? "Payment" : "Paiement";
                        case TypeInscription.remboursement: return RENSATIX.Langue.IsAnglais() ? "Reimbursement" : "Remboursement";
                        default: return string.Empty;
                    }
                }
            }

            /// <summary>
            /// Ledger report row: an account with a signed amount, which is split into Debit and
            /// Credit for display, plus totals and a foreign-currency figure.
            /// </summary>
            public class GrandLivre
            {
                /// <summary>
                /// Cache for GetCompte, filled on first read or through the setter.
                /// </summary>
                private CompteGL compte;

                public enum TypeLigne
                {
                    detail,
                    entete,
                    total
                }

                public int IdPayable { get; set; }

                public string Payable { get; set; }

                public int IdCompte { get; set; }

                public string NumeroCompte { get; set; }

                public string Compte { get; set; }

                public decimal Montant { get; set; }

                public decimal TotalDebit { get; set; }

                public decimal TotalCredit { get; set; }

                public int IdDevise { get; set; }

                public string Devise { get; set; }

                public decimal DeviseEtrangere { get; set; }

                public CompteGL GetCompte
                {
                    get
                    {
                        // The account is loaded by IdCompte through the shared database singleton
                        // only while compte is null. A caller can assign GetCompte beforehand to
                        // skip the lookup. If the lookup returns null, every later read tries
                        // again.
                        if (compte == null) compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(IdCompte, null, null);
                        return compte;
                    }
                    set { compte = value; }
                }

                public TypeLigne TypeDeLigne { get; set; }

                public int IdSucc { get; set; }

                /// <summary>
                /// The side is decided by MethodesComptabilite.GetDebitCredit from the signed
                /// Montant and the account. For a debit the magnitude is returned; otherwise the
                /// value is null so the column stays empty. Debit and Credit each make their own
                /// call, but the account lookup happens only once thanks to the cache.
                /// </summary>
                public decimal? Debit
                {
                    get
                    {
                        if (MethodesComptabilite.GetDebitCredit(Montant, GetCompte) == EcritureComptable.Detail.DebitCredit.debit)
                            return Math.Abs(Montant);
                        else return null;
                    }
                }

                /// <summary>
                /// Mirror of Debit. For example, with Montant -150 classified as credit, Credit
                /// gives 150 and Debit gives null.
                /// </summary>
                public decimal? Credit
                {
                    get
                    {
                        if (MethodesComptabilite.GetDebitCredit(Montant, GetCompte) == EcritureComptable.Detail.DebitCredit.credit)
                            return Math.Abs(Montant);
                        else return null;
                    }
                }

                /// <summary>
                /// A zero foreign-currency amount becomes null; any other amount passes through
                /// unchanged.
                /// </summary>
                public decimal? DeviseEtrangerePourImp { get { return DeviseEtrangere == decimal.Zero ? (decimal?)null : DeviseEtrangere; } }

                public GrandLivre() { }
            }
        }

        public partial class RapportFournisseur
        {
            /// <summary>
            /// The choices for which transaction kinds an accounts-aging listing covers: invoices
            /// only, deposits only, or all.
            /// </summary>
            public enum InclusionAgeDesComptes
            {
                seulementFacture,
                seulementDepot,
                tous
            }
            /// <summary>
            /// true: the report is in english. false: the report is in french. null: the original function must be applied.
            /// </summary>
            public bool? ReportEnglish { get; set; }

            public int IdFacture { get; set; }

            public string Numero { get; set; }

            public string NumeroFacture { get; set; }

            public string Reference { get; set; }

            public int IdTermePaiement { get; set; }

            public string DescriptionTermePaiement { get; set; }

            public DateTime Date { get; set; }

            public DateTime DateReference { get; set; }

            public decimal Montant { get; set; }

            public decimal Paye { get; set; }

            /// <summary>
            /// A positive Retenue replaces the computed balance entirely; zero or a negative value
            /// is ignored. Example: Montant 1000, Paye 600, Escompte 20 gives 1000 - (600 + 20) =
            /// 380, or 0 is used when Escompte is null. With Retenue 50 the result is 50.
            /// </summary>
            public decimal Solde { get
                {
                    if (Retenue > decimal.Zero) return Retenue;
                    else return Montant - (Paye + (Escompte.HasValue ? Escompte.Value : decimal.Zero));
                } 
            }

            public decimal? Escompte { get; set; }

            public decimal? ExchangeRate { get; set; }

            public int IdDevise { get; set; }

            public string Devise { get; set; }

            public int IdFournisseur { get; set; }

            public string NumeroFournisseur { get; set; }

            public string NomFournisseur { get; set; }

            public string AdresseFournisseur1 { get; set; }

            public string AdresseFournisseur2 { get; set; }

            public int IdPayable { get; set; }

            public string Payable { get; set; }

            public bool ModeInscription { get; set; }

            public string CleTri { get; set; }

            public FactureFournisseur.Type? TypeTransaction { get; set; }

            public Paiement.Type? TypePaiement { get; set; }
            
            /// <summary>
            /// With no TypeTransaction the label is empty. Otherwise it comes from
            /// SupplierReportContext or from FactureFournisseur with true, as for the invoice rows.
            /// </summary>
            public string TypeTransactionToString
            {
                get
                {
                    if (ReportEnglish.HasValue)
                        return TypeTransaction.HasValue ? SupplierReportContext.InvoiceType(TypeTransaction.Value, ModeInscription, ReportEnglish.Value) : "";
                    else
                        return TypeTransaction.HasValue ? FactureFournisseur.TypeFactureToString(TypeTransaction.Value, ModeInscription, true) : string.Empty;
                }
            }
            
            /// <summary>
            /// Same scheme for payments: a null type gives an empty string.
            /// </summary>
            public string TypePaiementToString
            {
                get
                {
                    if (ReportEnglish.HasValue)
                        return TypePaiement.HasValue ? SupplierReportContext.PaymentType(TypePaiement.Value, ReportEnglish.Value) : "";
                    else
                        return TypePaiement.HasValue ? Paiement.TypeToString(TypePaiement.Value) : string.Empty;
                }
            }

            public Module ModuleFournisseur { get; set; }

            /// <summary>
            /// Only the soldePrecedent module produces text, in the ReportEnglish language when set
            /// or in the application language otherwise. Every other module yields an empty string.
            /// </summary>
            public string ModuleToString
            {
                get
                {
                    if (ReportEnglish.HasValue)
                        return ModuleFournisseur == Module.soldePrecedent ? (ReportEnglish.Value ? "Previous balance" : "Solde précédent") : "";
                    else
                        return ModuleFournisseur == Module.soldePrecedent ? (RENSATIX.Langue.IsAnglais() ? "Previous balance" : "Solde précédent") : string.Empty;
                }
            }

            public decimal Retenue { get; set; }

            /// <summary>
            /// Shown only when a rate exists and differs from one. A null rate or a rate of exactly
            /// 1 gives an empty string.
            /// </summary>
            public string ExchangeRateToString
            {
                get
                {
                    if (ExchangeRate.HasValue && ExchangeRate.Value != decimal.One)
                    {
                        // The stored rate is inverted before display: a rate of 0.8 prints as the
                        // currency code, "@" and 1.25 with ten decimals, following the current
                        // culture's N10 format. A rate of zero would throw DivideByZeroException
                        // here.
                        decimal tauxInverse = decimal.One / ExchangeRate.Value;
                        return Devise + "@" + tauxInverse.ToString("N10");
                    }
                    else return string.Empty;
                }
            }

            public string FournisseurToString { get { return Methodes.ToLowerFirstLetterCapitalize(NomFournisseur); } }

            public string ProjetToString { get { return Methodes.ToLowerFirstLetterCapitalize(Projet); } }

            public string IdReference { get; set; }

            public string Projet { get; set; }

            /// <summary>
            /// Year and month come straight from Date, so rows can be grouped by period without
            /// extra fields.
            /// </summary>
            public int Annee { get { return Date.Year; } }

            public int Mois { get { return Date.Month; } }

            public string Facture { get; set; }
            /// <summary>
            /// Report titles use the application language from RENSATIX.Langue.IsAnglais(), not a per-report
            /// ReportEnglish setting. An unlisted report returns an empty title.
            /// </summary>
            public static string RapportsToString(Rapports rapport)
            {
                switch (rapport)
                {
                    case Rapports.ageDesComptes: return RENSATIX.Langue.IsAnglais() ? "Accounts aging" : "Âge des comptes";
                    case Rapports.etatDeCompte: return RENSATIX.Langue.IsAnglais() ? "Account statement" : "État de compte";
                    case Rapports.releveFournisseur: return RENSATIX.Langue.IsAnglais() ? "Supplier statement" : "Relevé fournisseur";
                    case Rapports.listeDesFournisseurs: return RENSATIX.Langue.IsAnglais() ? "List of suppliers" : "Liste des fournisseurs";
                    case Rapports.listeDesFactures: return RENSATIX.Langue.IsAnglais() ? "List of invoices" : "Liste des factures";
                    case Rapports.listeDesPaiements: return RENSATIX.Langue.IsAnglais() ? "List of payments" : "Liste des paiements";
                    case Rapports.escomptesPermis: return RENSATIX.Langue.IsAnglais() ? "Discounts allowed" : "Escomptes permis";
                    case Rapports.retenueContractuelle: return RENSATIX.Langue.IsAnglais() ? "Contractual holdback" : "Retenue contractuelle";
                    default: return string.Empty;

                }
            }

            public RapportFournisseur() { }
        }
    }
}
