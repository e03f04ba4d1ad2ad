/*
 * Stores and formats the accounting records attached to customers: the account lines of a customer
 * entry, cash-difference headers with their invoice details and ledger lines, and a per-customer
 * record of licences, modules and setup settings. Most Insert, Update and Delete methods open
 * their own Connexion, bind typed parameters, run the statement, close the connection and clear
 * the parameters. Insert2 and the InscrireAuGL overload that takes a command instead run on a
 * command the caller has already opened, so several writes can share one connection. Generated
 * keys are read back through LastInsertedId into the object's id property. A header's id is
 * therefore known only after its Insert, and it must then be passed to the constructors of its
 * detail and GL rows. Amount signs for entry lines follow the debit/credit and account-category
 * rule in SetMontant.
 */
using RENSATIX.Entites;
using MySqlConnector;
using System;
using System.Linq;
using n = RENSATIX.Entites.Parametre;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class InscriptionClient
        {
            /// <summary>
            /// Negative casts label kinds that are not declared members of Type, whose members run
            /// from 0 to 5. They can therefore travel through the same Type parameter without ever
            /// equalling ajustement, facture or any other member.
            /// </summary>
            private const Type TypeBonDeVente = (Type)(-1);
            private const Type TypeDepot = (Type)(-2);
            private const Type TypePaiement = (Type)(-3);

            /// <summary>
            /// Returns a bilingual label. With an explicit langue, English is used only when it
            /// equals anglais and French for any other value; with null, Langue.IsAnglais()
            /// decides. For example, TypeToString(TypeDepot, n.Langue.anglais) gives "Deposit",
            /// while TypeToString(Type.facture, n.Langue.francais) would give "Facture".
            /// </summary>
            public static string TypeToString(Type type, n.Langue? langue = null)
            {
                if (langue != null)
                {
                    // The negative constants are tested with if/else before the switch. The switch
                    // only lists declared members, so a sentinel reaching it would fall through to
                    // the empty string.
                    if (type == TypeBonDeVente)
                        return langue == n.Langue.anglais ? "Purchase agreement" : "Bon de vente";
                    else if (type == TypeDepot)
                        return langue == n.Langue.anglais ? "Deposit" : "Dépôt";
                    else if (type == TypePaiement)
                        return langue == n.Langue.anglais ? "Payment" : "Paiement";
                    else
                    {
                        switch (type)
                        {
                            case Type.ajustement:
                                return langue == n.Langue.anglais ? "Adjustment" : "Ajustement";
                            case Type.chargeInteret:
                                return langue == n.Langue.anglais ? "Interest" : "intérêt";
                            case Type.credit:
                                return langue == n.Langue.anglais ? "Credit" : "Crédit";
                            case Type.facture:
                                return langue == n.Langue.anglais ? "Invoice" : "Facture";
                        }
                        // Type.depot, Type.transaction and any undeclared value other than the
                        // three sentinels end here with an empty label.
                        return string.Empty;
                    }
                }
                else
                {
                    // Same mapping as the branch above, but the language comes from the current
                    // Langue.IsAnglais() setting instead of the argument.
                    if (type == TypeBonDeVente)
                        return Langue.IsAnglais() ? "Purchase agreement" : "Bon de vente";
                    else if (type == TypeDepot)
                        return Langue.IsAnglais() ? "Deposit" : "Dépôt";
                    else if (type == TypePaiement)
                        return Langue.IsAnglais() ? "Payment" : "Paiement";
                    else
                    {
                        switch (type)
                        {
                            case Type.ajustement:
                                return Langue.IsAnglais() ? "Adjustment" : "Ajustement";
                            case Type.chargeInteret:
                                return Langue.IsAnglais() ? "Interest" : "intérêt";
                            case Type.credit:
                                return Langue.IsAnglais() ? "Credit" : "Crédit";
                            case Type.facture:
                                return Langue.IsAnglais() ? "Invoice" : "Facture";
                        }
                        return string.Empty;
                    }  
                }
            }

            /// <summary>
            /// One account line of a customer entry. montant is private, so outside code can only
            /// read it through GetMontant and change it through SetMontant or SetMontantConcatene,
            /// which apply the sign rule.
            /// </summary>
            public class Detail
            {
                public int IdDetail { get; set; }
                public int IdInscriptionClient { get; set; }
                public int IdCompte { get; set; }
                /// <summary>
                /// Get-only, so the position of the line is fixed by the constructor; Update does
                /// not rewrite it either.
                /// </summary>
                public int Ordre { get; }
                private decimal montant;
                /// <summary>
                /// Compte, TotalDebit, TotalCredit, MtnDeviseEtrangere and TypeDeLigne are held in
                /// memory only. None of the writes below send them to the database.
                /// </summary>
                public string Compte;
                public EcritureComptable.Detail.DebitCredit EcritureDebitCredit { get; set; }
                public decimal TotalDebit;
                public decimal TotalCredit;
                public decimal MtnDeviseEtrangere;
                public string DescriptionCompte { get; set; }
                public EcritureComptable.Detail.TypeLigne TypeDeLigne;

                /// <summary>
                /// Stores mtn as given, without the sign rule, so the caller passes an amount that
                /// is already signed. The display fields are left at their defaults.
                /// </summary>
                public Detail(int idDtl, int idIns, int idCompte, int ordre, decimal mtn, EcritureComptable.Detail.DebitCredit dbtCdt, string descrip = null)
                {
                    IdDetail = idDtl;
                    IdInscriptionClient = idIns;
                    IdCompte = idCompte;
                    Ordre = ordre;
                    montant = mtn;
                    EcritureDebitCredit = dbtCdt;
                    DescriptionCompte = descrip;
                }
                /// <summary>
                /// Full form used when the display values are also known: account text,
                /// foreign-currency amount and line type. The amount is still stored as given.
                /// </summary>
                public Detail(int idDtl, int idIns, int idCompte, int ordre, decimal mtn, EcritureComptable.Detail.DebitCredit debitCredit,
                    decimal mtnDeviseEtrangere, string compte, string descrip, EcritureComptable.Detail.TypeLigne type)
                {
                    IdDetail = idDtl;
                    IdInscriptionClient = idIns;
                    IdCompte = idCompte;
                    montant = mtn;
                    EcritureDebitCredit = debitCredit;
                    Ordre = ordre;
                    MtnDeviseEtrangere = mtnDeviseEtrangere;
                    Compte = compte;
                    DescriptionCompte = descrip;
                    TypeDeLigne = type;

                }

                /// <summary>
                /// Inserts the line on a new connection built from the optional database and
                /// address, then writes the generated key into IdDetail. IdInscriptionClient must
                /// already hold the parent entry's id.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    // Blank or whitespace descriptions become null, so the column holds NULL
                    // rather than spaces. The same normalisation is repeated in Insert2 and
                    // Update.
                    if (string.IsNullOrWhiteSpace(DescriptionCompte))
                        DescriptionCompte = null;

                    using (Connexion cnn = new Connexion(database, address, true))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;
                        commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value     = IdInscriptionClient;
                        commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value  = IdCompte;
                        commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value     = montant;
                        // The enum is sent as its numeric value in a smallint parameter.
                        commande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value    = (int)EcritureDebitCredit;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value     = Ordre;
                        commande.Parameters.Add("@descrip", MySqlDbType.String).Value  = DescriptionCompte;

                        // There is no column list, so the values must match the table's column
                        // order: key (null lets the database assign it), entry id, account, order,
                        // amount, side, description.
                        commande.CommandText = "insert into inscription_client_detail values(null, @idIns, @idCompte, @ordre, @mtn, @dbtCdt, @descrip);";

                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();

                        commande.Parameters.Clear();

                        // LastInsertedId is the key generated by the insert above, so after this
                        // call Update and Delete can target the new row.
                        IdDetail = Convert.ToInt32(commande.LastInsertedId);
                    }
                }
                /// <summary>
                /// Performs the same insert as Insert, but on the caller's command. The caller must
                /// have opened its connection, and may have attached a transaction to it, because
                /// this method neither opens nor closes anything.
                /// </summary>
                public void Insert2(MySqlCommand commande, string database = null, string address = null)
                {
                    if (string.IsNullOrWhiteSpace(DescriptionCompte))
                        DescriptionCompte = null;


                    commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value     = IdInscriptionClient;
                    commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value  = IdCompte;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value     = montant;
                    commande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value    = (int)EcritureDebitCredit;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value     = Ordre;
                    commande.Parameters.Add("@descrip", MySqlDbType.String).Value  = DescriptionCompte;

                    commande.CommandText = "insert into inscription_client_detail values(null, @idIns, @idCompte, @ordre, @mtn, @dbtCdt, @descrip);";

                    commande.ExecuteNonQuery();

                    // Clearing the parameters lets the caller reuse the same command for the next
                    // line. Adding @idIns again to an uncleared collection would fail as a
                    // duplicate parameter.
                    commande.Parameters.Clear();

                    IdDetail = Convert.ToInt32(commande.LastInsertedId);
                }
                /// <summary>
                /// Rewrites the account, amount, side and description of the row whose key is
                /// IdDetail. The parent entry and Ordre keep their inserted values.
                /// </summary>
                public void Update()
                {
                    if (string.IsNullOrWhiteSpace(DescriptionCompte))
                        DescriptionCompte = null;

                    using (Connexion cnn = new Connexion(true))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value        = IdDetail;
                        commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value  = IdCompte;
                        commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value     = montant;
                        commande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value    = (int)EcritureDebitCredit;
                        commande.Parameters.Add("@descrip", MySqlDbType.String).Value  = DescriptionCompte;

                        commande.CommandText = "update inscription_client_detail set " +
                                               "idcompte = @idCompte, " +
                                               "montant = @mtn, " +
                                               "debit_credit = @dbtCdt, " +
                                               "description = @descrip " +
                                               "where idinscription_client_detail = @id;";

                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();

                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Removes only this line, matched on IdDetail; the parent entry row is untouched.
                /// </summary>
                public void Delete()
                {
                    using (Connexion cnn = new Connexion(true))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;
                        commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;

                        commande.CommandText = "delete from inscription_client_detail where idinscription_client_detail = @idDtl;";

                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();

                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// pos=true returns the magnitude, so a stored -75 gives 75. pos=false returns the
                /// signed value used for storage.
                /// </summary>
                public decimal GetMontant(bool pos)
                {
                    if (pos)
                        return Math.Abs(montant);
                    else
                        return montant;
                }
                /// <summary>
                /// Signs the amount by its effect on the account. A debit is positive for actif or
                /// depenses, and a credit is positive for capitaux, passif or revenus; any other
                /// pairing makes the amount negative. Examples: debit 100 on passif gives -100,
                /// credit -50 on revenus gives 50, debit -20 on actif gives 20. A side other than
                /// debit or credit leaves montant unchanged.
                /// </summary>
                public void SetMontant(decimal mtn, EcritureComptable.Detail.DebitCredit debitcredit, CompteGL.Categorie categorie)
                {
                    if (debitcredit == EcritureComptable.Detail.DebitCredit.debit)
                    {
                        if (categorie == CompteGL.Categorie.actif || categorie == CompteGL.Categorie.depenses)
                            montant = Math.Abs(mtn);
                        else
                        {
                            // A positive amount is negated. Zero or negative amounts are kept as
                            // they are, so zero stays zero and -30 stays -30.
                            if (mtn > 0)
                                montant = mtn * -1;
                            else
                                montant = mtn;
                        }
                    }
                    else if (debitcredit == EcritureComptable.Detail.DebitCredit.credit)
                    {
                        if (categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif || categorie == CompteGL.Categorie.revenus)
                            montant = Math.Abs(mtn);
                        else
                        {
                            if (mtn > 0)
                                montant = mtn * -1;
                            else
                                montant = mtn;
                        }

                    }

                }
                /// <summary>
                /// Applies the same sign rule as SetMontant but adds the result to the current
                /// montant. This merges several movements into one line. Starting at 100 on an
                /// actif account, a debit of 40 gives 140, and a following credit of 30 adds -30
                /// for 110.
                /// </summary>
                public void SetMontantConcatene(decimal mtn, EcritureComptable.Detail.DebitCredit debitcredit, CompteGL.Categorie categorie)
                {
                    if (debitcredit == EcritureComptable.Detail.DebitCredit.debit)
                    {
                        if (categorie == CompteGL.Categorie.actif || categorie == CompteGL.Categorie.depenses)
                            montant += Math.Abs(mtn);
                        else
                        {
                            if (mtn > 0)
                                montant += mtn * -1;
                            else
                                montant += mtn;
                        }
                    }
                    else if (debitcredit == EcritureComptable.Detail.DebitCredit.credit)
                    {
                        if (categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif || categorie == CompteGL.Categorie.revenus)
                            montant += Math.Abs(mtn);
                        else
                        {
                            if (mtn > 0)
                                montant += mtn * -1;
                            else
                                montant += mtn;
                        }
                    }
                }
            }
            /// <summary>
            /// Members take 0 through 5 in declaration order, which is why the negative constants
            /// above cannot collide with any of them.
            /// </summary>
            public enum Type
            {
                ajustement, chargeInteret, facture, credit, depot, transaction
            }
        }
        /// <summary>
        /// Header of a cash difference for one receivable and period. Its invoice lines are stored
        /// in ecart_caisse_detail and its ledger lines in ecart_caisse_gl, both keyed by
        /// IdEcartCaisse.
        /// </summary>
        public class EcartCaisse
        {
            public int IdEcartCaisse { get; set; }
            public int Numero { get; set; }
            /// <summary>
            /// IdRecevable, ImpactGL, InscritGL and IdSuccursale are get-only, and Update does not
            /// write them. They keep the values given at construction and written by Insert.
            /// </summary>
            public int IdRecevable { get; }
            public string Periode;
            public string Recevable;
            public int IdPeriode { get; set; }
            public DateTime Date { get; set; }
            public bool ImpactGL { get; }
            public bool InscritGL { get; }
            public int IdSuccursale { get; }

            public EcartCaisse(int idEcart, int num, int idRec, int idPer, DateTime date, bool impactGL, bool inscritGL, int idSuccursale)
            {
                IdEcartCaisse = idEcart;
                Numero = num;
                IdRecevable = idRec;
                IdPeriode = idPer;
                Date = date;
                ImpactGL = impactGL;
                InscritGL = inscritGL;
                IdSuccursale = idSuccursale;
            }

            /// <summary>
            /// Assigns the next sequence number and inserts the header inside one transaction, then
            /// stores the generated key in IdEcartCaisse.
            /// </summary>
            public void Insert()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Connection.Open();
                    using (var trans = commande.Connection.BeginTransaction())
                    {
                        // FOR UPDATE locks the current highest row until the commit. A concurrent
                        // insert running the same query waits instead of reading the same number.
                        string query = "select numero from ecart_caisse order by numero desc limit 1 for update;";

                        using (var cmd = new MySqlCommand(query, commande.Connection, trans))
                        {
                            var existNum = cmd.ExecuteScalar();
                            // When the table is empty, the scalar is null and Numero keeps the
                            // value given to the constructor before being incremented.
                            if (existNum != null)
                                Numero = Convert.ToInt32(existNum);
                        }
                        // If the highest stored number is 41, the new header gets 42. With an
                        // empty table and a constructor value of 0, it gets 1.
                        Numero++;

                        query = "insert into ecart_caisse values(null, @num, @idRec, @idPer, @date, @impact, @inscrit, @idSucc);";

                        using (var cmd = new MySqlCommand(query, commande.Connection, trans))
                        {
                            cmd.Parameters.Add("@num", MySqlDbType.Int32).Value      = Numero;
                            cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value    = IdRecevable;
                            cmd.Parameters.Add("@idPer", MySqlDbType.Int32).Value    = IdPeriode;
                            // Date.Date drops the time part, so only the calendar day is sent.
                            cmd.Parameters.Add("@date", MySqlDbType.Date).Value      = Date.Date;
                            // Convert.ToInt16 turns the flags into 1 for true and 0 for false.
                            cmd.Parameters.Add("@impact", MySqlDbType.Int16).Value   = Convert.ToInt16(ImpactGL);
                            cmd.Parameters.Add("@inscrit", MySqlDbType.Int16).Value  = Convert.ToInt16(InscritGL);
                            cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value   = IdSuccursale;

                            cmd.ExecuteNonQuery();

                            IdEcartCaisse = Convert.ToInt32(cmd.LastInsertedId);
                        }

                        // Nothing is permanent until this commit. If an exception is thrown
                        // earlier, disposing the uncommitted transaction rolls back both the lock
                        // and the insert.
                        trans.Commit();
                    }

                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Only the period and the date can change after insertion; the number, receivable and
            /// flags stay as inserted.
            /// </summary>
            public void Update()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idEcart", MySqlDbType.Int32).Value = IdEcartCaisse;
                    commande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;

                    commande.CommandText = "update ecart_caisse set idperiode = @idPer, date = @date where idecart_caisse = @idEcart;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            public void Delete()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idEcart", MySqlDbType.Int32).Value = IdEcartCaisse;

                    // Three statements run in one command. The detail and GL rows go first, so no
                    // rows in those tables are left pointing at a header that is already gone.
                    commande.CommandText = "delete from ecart_caisse_detail where idecart_caisse = @idEcart;" +
                                           "delete from ecart_caisse_gl where idecart_caisse = @idEcart;" +
                                           "delete from ecart_caisse where idecart_caisse = @idEcart;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Clears the invoice and ledger lines but keeps the header and its number, so they can
            /// be rebuilt under the same IdEcartCaisse.
            /// </summary>
            public void DeleteDetailEtGL()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idEcart", MySqlDbType.Int32).Value = IdEcartCaisse;

                    commande.CommandText = "delete from ecart_caisse_detail where idecart_caisse = @idEcart;" +
                                           "delete from ecart_caisse_gl where idecart_caisse = @idEcart;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets inscrit_au_gl to 1 in the database only. The InscritGL property of this object
            /// is get-only and keeps its old value.
            /// </summary>
            public void InscrireAuGL()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdEcartCaisse;

                    commande.CommandText = "update ecart_caisse set inscrit_au_gl = 1 where idecart_caisse = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Same update as InscrireAuGL(), but on the caller's open command, so it can run
            /// alongside the caller's other ledger writes. The parameters are cleared afterwards so
            /// the command can be reused.
            /// </summary>
            public void InscrireAuGL(MySqlCommand commande)
            {

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdEcartCaisse;

                commande.CommandText = "update ecart_caisse set inscrit_au_gl = 1 where idecart_caisse = @id;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Cash-difference line for one invoice. The first constructor reads a stored row with
            /// its amount; the second builds a selectable invoice row with total and paid amounts.
            /// </summary>
            public class Detail
            {
                public int IdDetail { get; }
                public int IdEcartCaisse { get; }
                public int IdFacture { get; }
                public int IdRecevable;
                public string Facture;
                public string Client;
                public DateTime DateFacture;
                public decimal Total;
                public decimal Paye;
                /// <summary>
                /// Computed each time from the other two fields. For example, Total 120 and Paye
                /// 100 give 20, and an overpayment gives a negative value.
                /// </summary>
                public decimal Ecart
                {
                    get
                    {
                        return Total - Paye;
                    }
                }
                public decimal Montant { get; }
                public bool Selectionner;

                public Detail(int idDtl, int idEcart, int idFact, decimal mtn)
                {
                    IdDetail = idDtl;
                    IdEcartCaisse = idEcart;
                    IdFacture = idFact;
                    Montant = mtn;
                }
                /// <summary>
                /// Montant is not set here and stays 0. Rows built with this constructor would
                /// therefore insert an amount of 0.
                /// </summary>
                public Detail(int idFact, string fact, DateTime dateFact, string client, decimal total, decimal paye, int idRec, int idEcartCaisse)
                {
                    IdFacture = idFact;
                    Facture = fact;
                    DateFacture = dateFact;
                    Client = client;
                    Total = total;
                    Paye = paye;
                    IdRecevable = idRec;
                    IdEcartCaisse = idEcartCaisse;

                    //si ecart caisse > 0 alors la facture est déja référencé par l'apercu
                    if (idEcartCaisse > 0)
                    {
                        Selectionner = true;
                    }
                }

                /// <summary>
                /// Inserts the stored Montant, not Ecart, under IdEcartCaisse. The header must
                /// therefore have been inserted first so that the id is valid.
                /// </summary>
                public void Insert()
                {
                    using (Connexion cnn = new Connexion(true))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;
                        commande.Parameters.Add("@idEcart", MySqlDbType.Int32).Value = IdEcartCaisse;
                        commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                        commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;

                        commande.CommandText = "insert into ecart_caisse_detail values(null, @idEcart, @idFact, @mtn);";

                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();

                        commande.Parameters.Clear();
                    }
                }
            }
            /// <summary>
            /// Ledger line of a cash difference. All its values are fixed by the constructor, so
            /// the amount is inserted exactly as passed, with no sign rule applied.
            /// </summary>
            public class GL
            {
                public int IdGL { get; }
                public int IdEcart { get; }
                public int IdCompte { get; }
                public int Ordre { get; }
                public decimal Montant { get; }
                public EcritureComptable.Detail.DebitCredit DebitCredit { get; }

                public GL(int idGl, int idEcart, int idCompte, int ordre, decimal mtn, EcritureComptable.Detail.DebitCredit dbtCdt)
                {
                    IdGL = idGl;
                    IdEcart = idEcart;
                    IdCompte = idCompte;
                    Ordre = ordre;
                    Montant = mtn;
                    DebitCredit = dbtCdt;
                }

                public void Insert()
                {
                    using (Connexion cnn = new Connexion(true))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;
                        commande.Parameters.Add("@idEcart", MySqlDbType.Int32).Value = IdEcart;
                        commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                        commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                        // Convert.ToInt16 on the enum gives its underlying number for the smallint
                        // column, in the same way as the (int) cast used for entry lines.
                        commande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value = Convert.ToInt16(DebitCredit);

                        commande.CommandText = "insert into ecart_caisse_gl values(null, @idEcart, @idCompte, @ordre, @mtn, @dbtCdt);";

                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();

                        commande.Parameters.Clear();
                    }
                }
            }
        }
        
        public partial class ControleRensatix
        {
            
            public const int IDCLIENT_RENSATIX = 239;
            public const int IDCLIENT_LANNEFEN = 172;
            public const int IDCLIENT_COUTURE = 20;
            public const int IDCLIENT_SIEGESOCIAL_SOLVARIA = 175;
            public const int IDCLIENT_BELSANOR = 434;
            public const int STORAGE_CLOUD_GB_INCLUDED = 30;
            public const int STORAGE_CLOUD_TRANCHE_SUPPLEMENTAIRE = 20;
            /// <summary>
            /// IdClient and CloudStorageActualSize are get-only, so only the constructor sets them.
            /// All the other settings can be changed freely by callers.
            /// </summary>
            public int IdClient { get; }

            public TypeClient TypeDeClient { get; set; }
            public Regroupement RegroupementClient { get; set; }
            public string Client { get; set; }
            public TypeCommerce TypeCommerceClient { get; set; }
            public int LicenceProprietaire { get; set; }
            public int LicenceComplete { get; set; }
            public int LicenceLite { get; set; }
            public int LicenceNomade { get; set; }

            // Modules Additionnels
            public bool ModuleCRM { get; set; }
            public bool ModuleInventaireCamion { get; set; }
            public bool AccesCatalogueFournisseur { get; set; }
            public bool FourniCatalogueFournisseur { get; set; }
            public bool AccesMobileAnnuel { get; set; }
            public int PostePOS { get; set; }
            public int PosteEasypost { get; set; }
            public bool SynchroShopifyStandard { get; set; }
            public bool SynchroShopifyMultiChannel { get; set; }
            public int ShopifySuccursaleAdditionelle { get; set; }
            public int CloudStorageMaxSize { get; set; }
            public int CloudStorageActualSize { get; }

            // On doit avoir un synchro séparé dans les enfant
            public bool EstBureauChefRegroupement { get; set; }
            public bool SynchroShopifyRegroupement { get; set; }
            /// <summary>
            /// The text is recomputed on every read from the current RegroupementClient, so it
            /// follows later changes to that property.
            /// </summary>
            public string GetRegroupementToString { get { return RegroupementToString(RegroupementClient); } }
            public bool SynchroProduitsRegroupement { get; set; }
            public string GetTypeCommerceToString { get { return TypeCommerceToString(TypeCommerceClient); } }
            public bool PasserelleAcomba { get; set; }
            public bool FacturerAuBFSynchroProduits { get; set; }
            public bool FacturerAuBFPasserelleAcomba { get; set; }
            public bool FacturerAuBFSynchroShopify { get; set; }
            public bool NePaiePlusFraisDeService { get; set; }
            public DateTime? CieDemoInstaller { get;  set; }
            public DateTime? CieOfficielleInstaller { get; set; }
            public DateTime? GoLive { get; set; }
            public bool Beta { get; set; }
            public string CleDePartage { get; set; }
            public int NbreCieMax { get; set; }
            public int LicenceProprietaireEnBanque { get; set; }
            public int IdInstance { get; set; }
            public string NomInstance { get; set; }
            public bool SynchroShopifyCentraliser { get; set; }
            public bool SynchroShopifyCentraliserBureauChef { get; set; }
            public bool SynchroShopifyCentraliserSuccAdditionnelle { get; set; }
            public bool SynchroShopifyCentraliserFacturerAuBF { get; set; }
            public string SynchroShopifyCentraliserDBDuBF { get; set; }
            public Entites.TerminalPaiement.Type? TerminalPaiement { get; set; } // SHOPIFY/SQUARE
            public string ResponsableFormation { get; set; }
            public string ResponsableFormation02 { get; set; }
            /// <summary>
            /// Joins the two trainer names, each passed through
            /// Methodes.ToLowerFirstLetterCapitalize, with ", " between them. Blank names are
            /// skipped, so when only the second name is set no leading comma appears. When both are
            /// blank the result is an empty string.
            /// </summary>
            public string GetResponsableFormation
            {
                get
                {
                    string resp = string.Empty;
                    if (!string.IsNullOrWhiteSpace(ResponsableFormation))
                        resp = Methodes.ToLowerFirstLetterCapitalize(ResponsableFormation);
					if (!string.IsNullOrWhiteSpace(ResponsableFormation02))
					{
						// The separator is added only when something is already in resp, which
						// avoids a leading ", ".
						if (!string.IsNullOrWhiteSpace(resp))
							resp += ", ";
						resp += Methodes.ToLowerFirstLetterCapitalize(ResponsableFormation02);
					}

					return resp;
                }
            }
            public string RessourceAssistanceDepart { get; set; }
			public string RessourceAssistanceDepart02 { get; set; }
			public string RessourceAssistanceDepart03 { get; set; }
            /// <summary>
            /// Same joining rule as GetResponsableFormation, extended to three names. The separator
            /// check is done before each append, so any mix of blank and filled values gives a
            /// clean list. For example, with only the first and third set, the result is "First,
            /// Third" with a single comma.
            /// </summary>
            public string GetRessourceDepart
            {
                get
                {
                    string resp = string.Empty;
					if (!string.IsNullOrWhiteSpace(RessourceAssistanceDepart))
						resp = Methodes.ToLowerFirstLetterCapitalize(RessourceAssistanceDepart);

					if (!string.IsNullOrWhiteSpace(RessourceAssistanceDepart02))
					{
						if (!string.IsNullOrWhiteSpace(resp))
							resp += ", ";
						resp += Methodes.ToLowerFirstLetterCapitalize(RessourceAssistanceDepart02);
					}

					if (!string.IsNullOrWhiteSpace(RessourceAssistanceDepart03))
					{
						if (!string.IsNullOrWhiteSpace(resp))
							resp += ", ";
						resp += Methodes.ToLowerFirstLetterCapitalize(RessourceAssistanceDepart03);
					}

					return resp;
                }
            }

            public bool ForcerFacturationAnnuelle { get; set; }
            public bool CatalogueEnConsultationSeulement { get; set; }
            public bool PaiementMensuel { get; set; }

            public bool FactureMensuelModuleRegroupement { get; set; }
            public int LicenceSousTraitant { get; set; }
            public bool NeGerePasInventaire { get; set; }
            public int NbreLicencesNomadeSimultanes { get; set; }
            public int LicenceNomadePonctuelle { get; set; }
            public int PosteFabrication { get; set; }

            /// <summary>
            /// Only the client id and the current cloud storage size are required. Every other
            /// setting starts at its default (false, 0, null) until a caller assigns it.
            /// </summary>
            public ControleRensatix(int idClient, int cloudStorageActualSize)
            {
                IdClient = idClient;
                CloudStorageActualSize = cloudStorageActualSize;
            }
        }
    }
}
