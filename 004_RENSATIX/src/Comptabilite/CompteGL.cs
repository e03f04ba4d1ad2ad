/*
 * Models a general-ledger account row of the comptes_gl table, with nested types for balance and
 * transaction display. A CompteGL is built by one of two constructors; then Insert, Update,
 * UpdateNumero, IncrementNumeroFichierDDFournisseur, Delete and EstUtilise each open their own
 * Connexion, bind named parameters, run one SQL statement and close. Before writing, Insert and
 * Update rewrite the object's own properties so that blank or non-positive optional values are
 * stored as NULL, and Insert copies the generated key back into IdCompteGL. AffBalance and its
 * Detail subclass carry amounts per account and period. They load the account, currency and period
 * through the Entites singleton only when first needed, and cache each one once it is found.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// Holds one account's columns. Numero is get-only, so it is fixed at construction;
    /// UpdateNumero changes it in the database and leaves this property as it was.
    /// </summary>
    [Serializable]
    public class CompteGL
    {
        public int Ordre;
        /// <summary>
        /// Currency label set only by the second constructor and returned by DeviseToString. The
        /// first constructor leaves it null. Ordre, just above, is set by neither constructor.
        /// </summary>
        public string Devise;
        public int IdCompteGL { get; set; }
        public string Numero { get; }
        public string Description { get; set; }
        /// <summary>
        /// Written to the database as its enum position through an int cast.
        /// </summary>
        public Categorie CategorieDuCompte { get; set; }
        public bool Actif { get; set; }
        public int IdDevise { get; set; }
        public bool CompteBancaire { get; set; }
        /// <summary>
        /// Both sequence numbers are cleared by Insert and Update whenever CompteBancaire is false.
        /// </summary>
        public int? NumeroCheque { get; set; }
        public int? NumeroDepot { get; set; }
        public bool DefautDepotDirect { get; set; }
        public int? IdInstitutionFinanciere { get; set; }
        public int? IdCentraleDeTraitement { get; set; }
        public string NumeroOrganismeEmetteur { get; set; }
        public string NumeroSuccursale { get; set; }
        public string NumeroCompte { get; set; }
        public string UrlTraitementEnLigne { get; set; }
        public string UsernameDepotDirect { get; set; }
        public int? NumeroFichierDDFournisseur { get; set; }

        /// <summary>
        /// Full form with a currency id and the next cheque and deposit numbers. Devise, Ordre and
        /// the direct-deposit and institution fields stay at their defaults until set.
        /// </summary>
        public CompteGL(int idCompte, string num, string descrip, Categorie cat, bool actif, int idDevise, bool compteBancaire, int? noCheque, int? noDepot)
        { 
            IdCompteGL = idCompte;
            Numero = num;
            Description = descrip;
            CategorieDuCompte = cat;
            Actif = actif;
            IdDevise = idDevise;
            CompteBancaire = compteBancaire;
            NumeroCheque = noCheque;
            NumeroDepot = noDepot;
        }

        /// <summary>
        /// Gives the same text as CategorieToString(CategorieDuCompte, CompteBancaire). English or
        /// French is chosen by Langue.IsAnglais on each read, and an actif account shows as bank
        /// when CompteBancaire is set. inconnu and revenue fall to the default and give an empty
        /// string.
        /// </summary>
        public string CategorieImpToString
        {
            get
            {
                switch(CategorieDuCompte)
                {
                    case Categorie.actif:
                        return (CompteBancaire ? (Langue.IsAnglais() ? "Bank" : "Banque") : (Langue.IsAnglais() ? "Assets" : "Actif"));
                    case Categorie.passif:
                        return (Langue.IsAnglais() ? "Liabilities" : "Passif");
                    case Categorie.capitaux:
                        return (Langue.IsAnglais() ? "Equity" : "Capitaux");
                    case Categorie.revenus:
                        return (Langue.IsAnglais() ? "Income" : "Revenus");
                    case Categorie.depenses:
                        return (Langue.IsAnglais() ? "Expenses" : "Dépenses");
                    default:
                        return string.Empty;
                }
            }
        }

        public string ActifToString
        {
            get { return Entites.Parametre.ActifToString(Actif); }
        }

        public string DeviseToString
        {
            get { return Devise; }
        }

        /// <summary>
        /// Lighter form carrying a currency label instead of an id. IdDevise stays 0, Actif stays
        /// false and the nullable numbers stay null, so an object built here carries those defaults
        /// into Insert or Update.
        /// </summary>
        public CompteGL(int idCompte, string num, string descrip, Categorie cat, string devise, bool banque)
        {
            IdCompteGL = idCompte;
            Numero = num;
            Description = descrip;
            CategorieDuCompte = cat;
            Devise = devise;
            CompteBancaire = banque;
        }

        /// <summary>
        /// Normalises the optional fields in place, inserts one row by position and stores the
        /// generated key in IdCompteGL. Because the object itself is modified, its properties
        /// afterwards match what was written.
        /// </summary>
        public void Insert()
        {
            // A non-bank account keeps no cheque or deposit sequence, whatever values were set on
            // it.
            if(CompteBancaire == false)
            {
                NumeroCheque = null;
                NumeroDepot = null;
            }

            // Zero or negative numbers count as absent. For example NumeroCheque = 0 becomes null
            // and is stored as NULL, not 0.
            if(NumeroCheque != null && NumeroCheque <= 0)
                NumeroCheque = null;

            if(NumeroDepot != null && NumeroDepot <= 0)
                NumeroDepot = null;

            if(IdInstitutionFinanciere != null && IdInstitutionFinanciere <= 0)
                IdInstitutionFinanciere = null;

            if(IdCentraleDeTraitement != null && IdCentraleDeTraitement <= 0)
                IdCentraleDeTraitement = null;

            // Empty or whitespace-only text, such as "  ", is stored as NULL rather than as a
            // blank string.
            if(string.IsNullOrWhiteSpace(NumeroOrganismeEmetteur))
                NumeroOrganismeEmetteur = null;

            if(string.IsNullOrWhiteSpace(NumeroSuccursale))
                NumeroSuccursale = null;

            if(string.IsNullOrWhiteSpace(NumeroCompte))
                NumeroCompte = null;

            if(string.IsNullOrWhiteSpace(UrlTraitementEnLigne))
                UrlTraitementEnLigne = null;

            if(string.IsNullOrWhiteSpace(UsernameDepotDirect))
                UsernameDepotDirect = null;

            if(NumeroFichierDDFournisseur != null && NumeroFichierDDFournisseur <= 0)
                NumeroFichierDDFournisseur = null;

            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                // Booleans go to the database as 1 or 0 through Convert.ToInt16, and the category
                // goes as its enum position. Reordering Categorie would therefore change the
                // meaning of stored rows.
                cmd.Parameters.Add("@cat", MySqlDbType.Int16).Value = (int)CategorieDuCompte;
                cmd.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
                cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;
                cmd.Parameters.Add("@cmpBancaire", MySqlDbType.Int16).Value = Convert.ToInt16(CompteBancaire);
                cmd.Parameters.Add("@noCheque", MySqlDbType.Int32).Value = NumeroCheque;
                cmd.Parameters.Add("@noDepot", MySqlDbType.Int32).Value = NumeroDepot;
                cmd.Parameters.Add("@defautDD", MySqlDbType.Int16).Value = Convert.ToInt16(DefautDepotDirect);
                cmd.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInstitutionFinanciere;
                cmd.Parameters.Add("@idCentrale", MySqlDbType.Int32).Value = IdCentraleDeTraitement;
                cmd.Parameters.Add("@noOrganisme", MySqlDbType.String).Value = NumeroOrganismeEmetteur;
                cmd.Parameters.Add("@noSuccursale", MySqlDbType.String).Value = NumeroSuccursale;
                cmd.Parameters.Add("@noCompte", MySqlDbType.String).Value = NumeroCompte;
                cmd.Parameters.Add("@urlTraitement", MySqlDbType.String).Value = UrlTraitementEnLigne;
                cmd.Parameters.Add("@username", MySqlDbType.String).Value = UsernameDepotDirect;
                cmd.Parameters.Add("@numFichierDDFourn", MySqlDbType.Int32).Value = NumeroFichierDDFournisseur;
                // The statement names no columns, so its eighteen values must follow the table's
                // column order exactly; the leading null fills the id column. Adding a column to
                // the table, or a property here, needs both sides changed together.
                cmd.CommandText = "insert into comptes_gl values(null, @num, @descrip, @cat, @actif, @idDev, @cmpBancaire, @noCheque, @noDepot, " +
                    "@defautDD, @idIns, @idCentrale, @noOrganisme, @noSuccursale, @noCompte, @urlTraitement, @username, @numFichierDDFourn);";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();

                // LastInsertedId is read from the same command after execution. It is a long and
                // Convert.ToInt32 narrows it.
                IdCompteGL = Convert.ToInt32(cmd.LastInsertedId);
            }
        }

        /// <summary>
        /// Adds one to the stored file counter inside a single UPDATE, so the database does the
        /// arithmetic. The NumeroFichierDDFournisseur property on this object is not refreshed, and
        /// under SQL rules a NULL counter stays NULL.
        /// </summary>
        public void IncrementNumeroFichierDDFournisseur()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdCompteGL;
                cmd.CommandText = "update comptes_gl set numero_fichier_dd_fournisseur = numero_fichier_dd_fournisseur + 1 where idcomptes_gl = @id;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Applies the same in-place normalisation as Insert, then rewrites every column except the
        /// id and numero for the row whose id is IdCompteGL. The account number changes only
        /// through UpdateNumero.
        /// </summary>
        public void Update()
        {
            if (CompteBancaire == false)
            {
                NumeroCheque = null;
                NumeroDepot = null;
            }

            if (NumeroCheque != null && NumeroCheque <= 0)
                NumeroCheque = null;

            if (NumeroDepot != null && NumeroDepot <= 0)
                NumeroDepot = null;

            if (IdInstitutionFinanciere != null && IdInstitutionFinanciere <= 0)
                IdInstitutionFinanciere = null;

            if (IdCentraleDeTraitement != null && IdCentraleDeTraitement <= 0)
                IdCentraleDeTraitement = null;

            if (string.IsNullOrWhiteSpace(NumeroOrganismeEmetteur))
                NumeroOrganismeEmetteur = null;

            if (string.IsNullOrWhiteSpace(NumeroSuccursale))
                NumeroSuccursale = null;

            if (string.IsNullOrWhiteSpace(NumeroCompte))
                NumeroCompte = null;

            if (string.IsNullOrWhiteSpace(UrlTraitementEnLigne))
                UrlTraitementEnLigne = null;

            if (string.IsNullOrWhiteSpace(UsernameDepotDirect))
                UsernameDepotDirect = null;

            if(NumeroFichierDDFournisseur != null && NumeroFichierDDFournisseur <= 0)
                NumeroFichierDDFournisseur = null;

            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdCompteGL;
                cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                cmd.Parameters.Add("@cat", MySqlDbType.Int16).Value = (int)CategorieDuCompte;
                cmd.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
                cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;
                cmd.Parameters.Add("@cmpBancaire", MySqlDbType.Int16).Value = Convert.ToInt16(CompteBancaire);
                cmd.Parameters.Add("@noCheque", MySqlDbType.Int32).Value = NumeroCheque;
                cmd.Parameters.Add("@noDepot", MySqlDbType.Int32).Value = NumeroDepot;
                cmd.Parameters.Add("@defautDD", MySqlDbType.Int16).Value = Convert.ToInt16(DefautDepotDirect);
                cmd.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInstitutionFinanciere;
                cmd.Parameters.Add("@idCentrale", MySqlDbType.Int32).Value = IdCentraleDeTraitement;
                cmd.Parameters.Add("@noOrganisme", MySqlDbType.String).Value = NumeroOrganismeEmetteur;
                cmd.Parameters.Add("@noSuccursale", MySqlDbType.String).Value = NumeroSuccursale;
                cmd.Parameters.Add("@noCompte", MySqlDbType.String).Value = NumeroCompte;
                cmd.Parameters.Add("@urlTraitement", MySqlDbType.String).Value = UrlTraitementEnLigne;
                cmd.Parameters.Add("@username", MySqlDbType.String).Value = UsernameDepotDirect;
                cmd.Parameters.Add("@numFichierDDFourn", MySqlDbType.Int32).Value = NumeroFichierDDFournisseur;
                cmd.CommandText = "update comptes_gl set description = @descrip, categorie = @cat, actif = @actif, " +
                    "iddevise = @idDev, compte_bancaire = @cmpBancaire, no_cheque = @noCheque, no_depot = @noDepot, " +
                    "defaut_depot_direct = @defautDD, idinstitution_financiere = @idIns, idcentrale_traitement = @idCentrale, numero_organisme_emetteur = @noOrganisme, numero_succursale = @noSuccursale, " +
                    "numero_compte = @noCompte, url_traitement_en_ligne = @urlTraitement, username = @username, numero_fichier_dd_fournisseur = @numFichierDDFourn where idcomptes_gl = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes the given number to the row only. Numero on this object is get-only and keeps its
        /// constructed value.
        /// </summary>
        public void UpdateNumero(string num)
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdCompteGL;
                cmd.Parameters.Add("@num", MySqlDbType.String).Value = num;
                cmd.CommandText = "update comptes_gl set numero = @num where idcomptes_gl = @id;";
                cmd.Connection.Open();
                cmd.ExecuteScalar();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Removes the row by IdCompteGL. No reference check is made here; EstUtilise reports
        /// references separately.
        /// </summary>
        public void Delete()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdCompteGL;
                cmd.CommandText = "delete from comptes_gl where idcomptes_gl = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns true when at least one row in any of the listed tables points at this account
        /// through any of the listed account columns. The selected ids are never read, only
        /// HasRows.
        /// </summary>
        public bool EstUtilise()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdCompteGL;
                // Each union all branch covers one table, and limit 1 caps the combined result, so
                // one match is enough. Another table that references comptes_gl would need its own
                // branch here.
                cmd.CommandText = "select idconciliation_bancaire from conciliation_bancaire where idcompte_bancaire = @id " +
                    "union all select idcompte from echantillons_paiement_gl where idcompte = @id " +
                    "union all select idcompte from echantillons_reglement_detail where idcompte = @id " +
                    "union all select idcompte from ecriture_comptable_detail where idcompte = @id " +
                    "union all select idfournisseur from fournisseur_s where idcompte_achat = @id " +
                    "union all select idfacture from fournisseur_s_facture where idcompte_achat = @id " +
                    "union all select idfacture from fournisseur_s_facture_gl where idcompte = @id " +
                    "union all select idpaiement from fournisseur_s_paiement_gl where idcompte = @id " +
                    "union all select idcompte from inscription_client_detail where idcompte = @id " +
                    "union all select idpayable from payable where idcompte_a_payer = @id or idcompte_escompte = @id or idcompte_transport = @id or idcompte_escompte_pose = @id " +
                    "union all select idpayable from payable_mode_paiement where idcompte_gl = @id " +
                    "union all select idrecevable from recevable where idcompte_a_recevoir = @id or idcompte_esc_paiement = @id or idcompte_charge_interet = @id or idcompte_depot = @id " +
                    "or idcompte_arrondissement = @id or idcompte_depot_echantillon = @id " +
                    "union all select idrecevable from recevable_mode_paiement where idcompte_gl = @id " +
                    "union all select idtaxe from taxe_s where idcompte_percue = @id or idcompte_paye = @id " +
                    "union all select idpaiement from transactions_paiement_gl where idcompte = @id " +
                    "union all select idcompte from transactions_reglement_depot_detail where idcompte = @id " +
                    "limit 1;";
                cmd.Connection.Open();
                MySqlDataReader r = cmd.ExecuteReader();
                bool b = r.HasRows;
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return b;
            }
        }

        /// <summary>
        /// Static form of CategorieImpToString for use without an account object. CompteBancaire
        /// defaults to false, so actif gives Assets or Actif unless true is passed.
        /// </summary>
        public static string CategorieToString(Categorie cat, bool CompteBancaire = false)
        {
            switch (cat)
            {
                case Categorie.actif:
                    return (CompteBancaire ? (Langue.IsAnglais() ? "Bank" : "Banque") : (Langue.IsAnglais() ? "Assets" : "Actif"));
                case Categorie.passif:
                    return (Langue.IsAnglais() ? "Liabilities" : "Passif");
                case Categorie.capitaux:
                    return (Langue.IsAnglais() ? "Equity" : "Capitaux");
                case Categorie.revenus:
                    return (Langue.IsAnglais() ? "Income" : "Revenus");
                case Categorie.depenses:
                    return (Langue.IsAnglais() ? "Expenses" : "Dépenses");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// One display line of a balance: raw debit and credit sums for an account and period,
        /// optional comparative sums, and lookups loaded only when needed. The private fields
        /// compte, devise and periode cache the first non-null lookup result, so each is fetched
        /// once it is found.
        /// </summary>
        public class AffBalance
        {
            private CompteGL compte;
            private Devise devise;
            private Exercice.Periode periode;
            public int Ordre { get; set; }
            public string Periode { get; set; }
            public decimal Debit { get; set; }
            public decimal Credit { get; set; }
            public decimal DebitComparatif { get; set; }
            public decimal CreditComparatif { get; set; }
            public bool Fermer { get; set; }
            public int IdPeriode { get; set; }
            public int IdCompte { get; set; }
            public int IdDevise { get; set; }
            public string Devise { get; set; }
            public TypeLigne TypeDeLigne { get; set; }

            /// <summary>
            /// Loads the currency from the account's IdDevise, not from this line's own IdDevise
            /// property. If the account cannot be found it returns null and tries again on the next
            /// read.
            /// </summary>
            public Devise GetDevise
            {
                get
                {
                    if (devise == null && GetCompte() != null)
                        devise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(GetCompte().IdDevise, null, null);
                    return devise;
                }
            }

            /// <summary>
            /// Looks up IdPeriode on the first read. A null result is not cached, so a missing
            /// period is queried again on every read.
            /// </summary>
            public Exercice.Periode GetPeriode
            {
                get
                {
                    if (periode == null)
                        periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(IdPeriode);
                    return periode;
                }
            }

            /// <summary>
            /// The shown side comes from the net GetCourant, not from Debit and Credit taken
            /// separately. MethodesComptabilite.GetDebitCredit picks the side for that sum and
            /// account; that side gets the absolute value and the other returns null. For example,
            /// Debit 100 and Credit -30 give 70, which appears only under the side GetDebitCredit
            /// names.
            /// </summary>
            public decimal? GetDebit
            {
                get
                {
                    if (MethodesComptabilite.GetDebitCredit(GetCourant(), GetCompte()) == EcritureComptable.Detail.DebitCredit.debit)
                        return Math.Abs(GetCourant());
                    return null;
                }
            }

            public decimal? GetCredit
            {
                get
                {
                    if (MethodesComptabilite.GetDebitCredit(GetCourant(), GetCompte()) == EcritureComptable.Detail.DebitCredit.credit)
                        return Math.Abs(GetCourant());
                    return null;
                }
            }

            /// <summary>
            /// Same rule as GetDebit and GetCredit, applied to DebitComparatif plus
            /// CreditComparatif.
            /// </summary>
            public decimal? GetDebitComparatif
            {
                get
                {
                    if (MethodesComptabilite.GetDebitCredit(GetCourantComparatif(), GetCompte()) == EcritureComptable.Detail.DebitCredit.debit)
                        return Math.Abs(GetCourantComparatif());
                    return null;
                }
            }

            public decimal? GetCreditComparatif
            {
                get
                {
                    if (MethodesComptabilite.GetDebitCredit(GetCourantComparatif(), GetCompte()) == EcritureComptable.Detail.DebitCredit.credit)
                        return Math.Abs(GetCourantComparatif());
                    return null;
                }
            }

            /// <summary>
            /// Requires the account to be found. If GetCompte returns null, reading these two
            /// properties throws NullReferenceException.
            /// </summary>
            public string GetNumeroCompteGL
            {
                get { return GetCompte().Numero; }
            }

            public string GetDescriptionCompteGL
            {
                get { return GetCompte().Description; }
            }
            
            /// <summary>
            /// Form for period balances. DebitComparatif, CreditComparatif, Devise and TypeDeLigne
            /// keep their defaults until the caller sets them.
            /// </summary>
            public AffBalance(int ordre, string periode, decimal debit, decimal credit, bool fermer, int idPeriode, int idCompte, int idDevise)
            {
                Ordre = ordre;
                Periode = periode;
                Debit = debit;
                Credit = credit;
                Fermer = fermer;
                IdPeriode = idPeriode;
                IdCompte = idCompte;
                IdDevise = idDevise;
            }

            /// <summary>
            /// Short form, also used by Detail. Periode, IdPeriode, IdDevise and Fermer are left at
            /// their defaults.
            /// </summary>
            public AffBalance(int idCompte, decimal dbt, decimal cdt, int ordre = 0)
            {
                IdCompte = idCompte;
                Debit = dbt;
                Credit = cdt;
                Ordre = ordre;
            }

            public AffBalance() { }

            /// <summary>
            /// One journal entry line within a balance. It adds the entry id, date, type, number
            /// and text to the inherited account and amounts.
            /// </summary>
            public class Detail : AffBalance
            {
                public int IdEcriture { get; set; }
                public DateTime Date { get; set; }
                public EcritureComptable.TypeEcritureComptable TypeDeTransaction { get; set; }
                public string TypeTransactionToString
                {
                    get { return EcritureComptable.TypeEcritureToString(TypeDeTransaction, ChequeAnnule); }
                }
                public string Numero { get; set; }
                public string Description { get; set; }
                /// <summary>
                /// new hides the inherited Devise, so code holding this object as an AffBalance
                /// reads and writes the base property, not this one. The constructor sets only this
                /// one.
                /// </summary>
                public new string Devise { get; set; }
                public bool ChequeAnnule { get; set; }
                public Detail(int idEcriture, int idCompte, DateTime date, EcritureComptable.TypeEcritureComptable type, string num, string descrip, decimal dbt, decimal cdt, string dev, bool chequeAnnule, int ordre = 0): base(idCompte, dbt, cdt, ordre)
                {
                    IdEcriture = idEcriture;
                    Date = date;
                    TypeDeTransaction = type;
                    Numero = num;
                    Description = descrip;
                    Devise = dev;
                    ChequeAnnule = chequeAnnule;
                }

                public Detail() { }
            }

            /// <summary>
            /// Resolves the account once and caches it. On the first unresolved call with a list,
            /// only that list is searched, and a miss leaves compte null with no database lookup.
            /// Without a list, the Entites singleton is queried by IdCompte. Once set, later calls
            /// return the cached account and ignore any list passed.
            /// </summary>
            public CompteGL GetCompte(List<CompteGL> comptesGL = null)
            {
                if (compte == null && comptesGL != null)
                    compte = comptesGL.Find(c => c.IdCompteGL == IdCompte);
                else if (compte == null)
                    compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(IdCompte, null, null);
                return compte;
            }

            /// <summary>
            /// Net amount as the plain sum, with no sign change applied to Credit. Debit 100 and
            /// Credit -30 give 70, while Debit 100 and Credit 30 give 130.
            /// </summary>
            public decimal GetCourant()
            {
                return Debit + Credit;
            }

            public decimal GetCourantComparatif()
            {
                return DebitComparatif + CreditComparatif;
            }

            /// <summary>
            /// Kind of balance line, held in TypeDeLigne: a detail line or any other line.
            /// </summary>
            public enum TypeLigne
            {
                detail,
                autre
            }
        }

        /// <summary>
        /// Flat row for an account's transaction listing. Solde is computed on every read as Debit
        /// + Credit, the same sum as AffBalance.GetCourant; for example, Debit 50 and Credit -20
        /// give 30.
        /// </summary>
        public class Transaction
        {
            public int IdCompteGL { get; set; }
            public string NumeroCompteGL { get; set; }
            public string DescriptionGL { get; set; }
            public int Periode { get; set; }
            public DateTime Date { get; set; }
            public int NumeroTransaction { get; set; }
            public string Description { get; set; }
            public decimal Debit { get; set; }
            public decimal Credit { get; set; }
            public decimal Solde { get { return Debit + Credit; } }
            public int? IdArchive { get; set; }
            public string Devise { get; set; }
        }

        /// <summary>
        /// Stored in the database as its integer position, from actif = 0 to revenue = 6. Both
        /// string conversions return an empty string for inconnu and revenue.
        /// </summary>
        public enum Categorie
        {
            actif,
            passif,
            capitaux,
            revenus,
            depenses,
            inconnu,
            revenue
        }
    }
}
