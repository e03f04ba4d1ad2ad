/*
 * Saves supplier attestations and supplier invoices to MySQL through parameterized commands on a
 * Connexion's MySqlCommand. Each write method follows the same steps: turn placeholder values into
 * null, add parameters, set the SQL, call Ouvrir, execute, call Fermer, then clear the parameters.
 * The inserts then read the generated id back into the object. Attestation methods create, update
 * and delete rows and handle reminders (mark handled, reactivate, postpone); the static variants
 * take an attestation id plus an optional database and address instead of an instance.
 * FactureFournisseur holds invoice fields with derived balances and a localized type label, and
 * its delete removes the invoice and its dependent rows in one batch.
 */
using System;
using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    public partial class Fournisseur
    {
        public partial class Attestation
        {
            #region Enums

            /// <summary>
            /// Stored through an (int) cast, so the values follow declaration order: aVie is 0,
            /// inactif is 1 and nonApplicable is 2. Reordering or inserting members changes the
            /// meaning of rows already saved.
            /// </summary>
            public enum Statut
            {
                aVie,
                inactif,
                nonApplicable
            }

            #endregion Enums

            #region Gestion Information

            /// <summary>
            /// Writes a new row for IdFournisseur and puts the generated key into IdAttestation.
            /// The normalization steps below change the object's own fields, and those changes
            /// remain after the call.
            /// </summary>
            public void Insert()
            {
                // The year-1 date is DateTime's default value, so a DateValidation of 0001-01-01
                // is treated as "not validated" and sent as null. Blank notes and blank attachment
                // names are likewise replaced by null rather than stored as empty or whitespace
                // text.
                if (this.DateValidation?.Date == new DateTime(1, 1, 1).Date)
                    this.DateValidation = null;
                if (String.IsNullOrWhiteSpace(this.Note))
                    this.Note = null;
                if (String.IsNullOrWhiteSpace(this.PieceJointe))
                    this.PieceJointe = null;

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand obj = c.MySqlCommande;

                    obj.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                    // Taking .Date drops the time of day, so a received value of 14:30 is stored
                    // as midnight of the same day; the due date is handled the same way.
                    obj.Parameters.Add("@dateRecu", MySqlDbType.Date).Value = this.DateRecu.Date;
                    obj.Parameters.Add("@dateEcheance", MySqlDbType.Date).Value = this.DateEcheance.Date;
                    obj.Parameters.Add("@dateValidation", MySqlDbType.Date).Value = this.DateValidation;
                    obj.Parameters.Add("@note", MySqlDbType.String).Value = this.Note;
                    obj.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)this.StatutAttestation;
                    obj.Parameters.Add("@pj", MySqlDbType.String).Value = this.PieceJointe;
                    // The reminder user comes from Auth.Usager, not from the object, so the id
                    // recorded is whoever is signed in when Insert runs.
                    obj.Parameters.Add("@idUserRappel", MySqlDbType.Int32).Value = Auth.Usager.Id;
                    obj.Parameters.Add("@dateRappel", MySqlDbType.DateTime).Value = this.DateRappel;
                    obj.Parameters.Add("@file", MySqlDbType.LongBlob).Value = this.FichierPieceJointe;

                    // The values are positional and must match the table's column order: null
                    // fills the first column, and a literal 0 fills the column after
                    // @idUserRappel. A column added to or reordered in the table makes this
                    // statement fail or shift values.
                    obj.CommandText = "insert into fournisseur_s_attestation values(null, @idFourn, @dateRecu, @dateEcheance, @dateValidation, @note, @statut, @pj, @idUserRappel, 0, @dateRappel,@file);";
                    c.Ouvrir();
                    obj.ExecuteNonQuery();
                    c.Fermer();

                    obj.Parameters.Clear();

                    // LastInsertedId holds the key generated by this insert, and it is read after
                    // Fermer. That key becomes the IdAttestation used by Update, Delete and the
                    // reminder methods, so an object must be inserted (or loaded with an id)
                    // before they are called.
                    this.IdAttestation = Convert.ToInt32(obj.LastInsertedId);
                }
            }
            /// <summary>
            /// Overwrites the received, due and validation dates, the note, the status, the
            /// attachment name, the reminder date and the file blob for the row matching
            /// IdAttestation. It applies the same null normalization as Insert. The supplier and
            /// reminder user are not changed, and an id matching no row changes nothing.
            /// </summary>
            public void Update()
            {
                if (this.DateValidation?.Date == new DateTime(1, 1, 1).Date)
                    this.DateValidation = null;
                if (String.IsNullOrWhiteSpace(this.Note))
                    this.Note = null;
                if (String.IsNullOrWhiteSpace(this.PieceJointe))
                    this.PieceJointe = null;

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand obj = c.MySqlCommande;

                    obj.Parameters.Add("@idAttestation", MySqlDbType.Int32).Value = this.IdAttestation;
                    obj.Parameters.Add("@dateRecu", MySqlDbType.Date).Value = this.DateRecu.Date;
                    obj.Parameters.Add("@dateEcheance", MySqlDbType.Date).Value = this.DateEcheance.Date;
                    obj.Parameters.Add("@dateValidation", MySqlDbType.Date).Value = this.DateValidation;
                    obj.Parameters.Add("@note", MySqlDbType.String).Value = this.Note;
                    obj.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)this.StatutAttestation;
                    obj.Parameters.Add("@pj", MySqlDbType.String).Value = this.PieceJointe;
                    obj.Parameters.Add("@dateRappel", MySqlDbType.DateTime).Value = this.DateRappel;
                    obj.Parameters.Add("@file", MySqlDbType.LongBlob).Value = this.FichierPieceJointe;

                    obj.CommandText = "update fournisseur_s_attestation set date_recu = @dateRecu, date_echeance = @dateEcheance, date_validation = @dateValidation, note = @note, statut_attestation = @statut, piece_jointe = @pj, date_rappel = @dateRappel, fichier_piece_jointe = @file where idfournisseur_attestation = @idAttestation;";
                    c.Ouvrir();
                    obj.ExecuteNonQuery();
                    c.Fermer();

                    obj.Parameters.Clear();
                }
            }
            /// <summary>
            /// Sends only the file blob; every other column of the attestation row keeps its stored
            /// value.
            /// </summary>
            public void UpdatePieceJointe()
            {
                if (this.DateValidation?.Date == new DateTime(1, 1, 1).Date)
                    this.DateValidation = null;
                if (String.IsNullOrWhiteSpace(this.Note))
                    this.Note = null;
                if (String.IsNullOrWhiteSpace(this.PieceJointe))
                    this.PieceJointe = null;

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand obj = c.MySqlCommande;

                    obj.Parameters.Add("@idAttestation", MySqlDbType.Int32).Value = this.IdAttestation;
                    obj.Parameters.Add("@file", MySqlDbType.LongBlob).Value = this.FichierPieceJointe;

                    obj.CommandText = "update fournisseur_s_attestation set fichier_piece_jointe = @file where idfournisseur_attestation = @idAttestation;";
                    c.Ouvrir();
                    obj.ExecuteNonQuery();
                    c.Fermer();

                    obj.Parameters.Clear();
                }
            }
            /// <summary>
            /// Keeps the row and sets rappel_traiter to 1. ReactivateReminder resets the same
            /// column to 0, so the two methods toggle one flag.
            /// </summary>
            public void DeleteReminder()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand obj = c.MySqlCommande;

                    obj.Parameters.Add("@idAttestation", MySqlDbType.Int32).Value = this.IdAttestation;

                    obj.CommandText = "update fournisseur_s_attestation set rappel_traiter = 1 where idfournisseur_attestation = @idAttestation;";
                    c.Ouvrir();
                    obj.ExecuteNonQuery();
                    c.Fermer();

                    obj.Parameters.Clear();
                }
            }
            /// <summary>
            /// Same update as DeleteReminder for callers that hold only an id. Database and address
            /// are passed straight to the Connexion constructor and both default to null.
            /// </summary>
            public static void DeleteReminderAttestation(int idAttestation, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    MySqlCommand obj = c.MySqlCommande;

                    obj.Parameters.Add("@idAttestation", MySqlDbType.Int32).Value = idAttestation;

                    obj.CommandText = "update fournisseur_s_attestation set rappel_traiter = 1 where idfournisseur_attestation = @idAttestation;";
                    c.Ouvrir();
                    obj.ExecuteNonQuery();
                    c.Fermer();

                    obj.Parameters.Clear();
                }
            }
            /// <summary>
            /// Removes the attestation row matched by IdAttestation. The in-memory object keeps all
            /// its field values, including the id.
            /// </summary>
            public void Delete()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand obj = c.MySqlCommande;

                    obj.Parameters.Add("@idAttestation", MySqlDbType.Int32).Value = this.IdAttestation;

                    obj.CommandText = "delete from fournisseur_s_attestation where idfournisseur_attestation = @idAttestation;";
                    c.Ouvrir();
                    obj.ExecuteNonQuery();
                    c.Fermer();

                    obj.Parameters.Clear();
                }
            }
            /// <summary>
            /// Replaces date_rappel with the given value, time of day included, because the
            /// parameter is DateTime rather than the Date type used for the received and due dates.
            /// rappel_traiter is not touched, so a reminder already marked handled stays marked.
            /// </summary>
            public void PostPone(DateTime date)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand obj = c.MySqlCommande;

                    obj.Parameters.Add("@idAttestation", MySqlDbType.Int32).Value = this.IdAttestation;
                    obj.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;

                    obj.CommandText = "update fournisseur_s_attestation set date_rappel = @date where idfournisseur_attestation = @idAttestation;";
                    c.Ouvrir();
                    obj.ExecuteNonQuery();
                    c.Fermer();
                }
            }
            /// <summary>
            /// Static form of PostPone for callers that hold only an id, with an optional database
            /// and address passed to Connexion.
            /// </summary>
            public static void PostPoneRappel(int idAttestation, DateTime nouvelleDate, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    MySqlCommand obj = c.MySqlCommande;

                    obj.Parameters.Add("@idAttestation", MySqlDbType.Int32).Value = idAttestation;
                    obj.Parameters.Add("@nouvelleDate", MySqlDbType.DateTime).Value = nouvelleDate;

                    obj.CommandText = "UPDATE fournisseur_s_attestation SET date_rappel = @nouvelleDate WHERE idfournisseur_attestation = @idAttestation;";
                    c.Ouvrir();
                    obj.ExecuteNonQuery();
                    c.Fermer();

                    obj.Parameters.Clear();
                }
            }
            /// <summary>
            /// Sets rappel_traiter back to 0, undoing DeleteReminder for the row matched by
            /// IdAttestation.
            /// </summary>
            public void ReactivateReminder()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand obj = c.MySqlCommande;

                    obj.Parameters.Add("@idAttestation", MySqlDbType.Int32).Value = this.IdAttestation;

                    obj.CommandText = "update fournisseur_s_attestation set rappel_traiter = 0 where idfournisseur_attestation = @idAttestation;";
                    c.Ouvrir();
                    obj.ExecuteNonQuery();
                    c.Fermer();

                    obj.Parameters.Clear();
                }
            }


            #endregion Gestion Information

            /// <summary>
            /// Checks the language through Langue.IsAnglais on each call, so the label follows the
            /// current language setting. Any value outside the three members, such as (Statut)7
            /// cast from a stored integer, returns an empty string.
            /// </summary>
            public static string StatutToString(Statut statut)
            {
                switch (statut)
                {
                    case Statut.aVie:
                        return RENSATIX.Langue.IsAnglais() ? "For life" : "À vie";
                    case Statut.inactif:
                        return RENSATIX.Langue.IsAnglais() ? "Inactive" : "Inactif";
                    case Statut.nonApplicable:
                        return RENSATIX.Langue.IsAnglais() ? "Not applicable" : "Non applicable";
                    default:
                        return string.Empty;
                }
            }


        }
        public partial class FactureFournisseur
        {
            #region Proprietes

            /// <summary>
            /// Set by the constructor and overwritten by Insert with the generated key; Delete
            /// matches rows on this value.
            /// </summary>
            public int IdFacture { get; set; }
            /// <summary>
            /// Get-only, so only the constructor sets the invoice number, and Insert writes it
            /// unchanged.
            /// </summary>
            public string Numero { get; }
            public int IdFournisseur { get; set; }
            public int IdPayeA { get; set; }
            public int IdPayable { get; set; }
            public int IdPeriode { get; set; }
            public int? IdTermePaiement { get; set; }
            public int? IdTaxeGroupe { get; set; }
            public int IdCompteAchat { get; set; }

            // Les dates
            public DateTime Date { get; set; }

            // Les montants
            public decimal SousTotal { get; set; }
            public decimal? Transport { get; set; }
            public decimal? FraisRetour { get; set; }
            public decimal? Escompte { get; set; }
            public decimal? Taxe1 { get; set; }
            public decimal? Taxe2 { get; set; }
            public string LibelleTaxe1 { get; set; }
            public string LibelleTaxe2 { get; set; }
            /// <summary>
            /// Computed on each read: a Total of 500 and a Paye of 200 give a Solde of 300.
            /// </summary>
            public decimal Solde { get { return this.Total - this.Paye; } }
            /// <summary>
            /// Also subtracts the payment and discount now in progress: 500 - 200 - (250 + 5) gives
            /// 45. The result goes negative when the in-progress amounts exceed the remaining
            /// balance.
            /// </summary>
            public decimal NouveauSolde { get { return this.Total - this.Paye - (this.PaiementEnCours + this.EscompteEnCours); } }

            public string Commentaire { get; set; }
            public bool ImpactGL { get; set; }
            public bool InscritGL { get; set; }
            public decimal? ExchangeRate { get; set; }

            public Type TypeFacture { get; set; }
            public int? IdRequisition { get; set; }
            public int? IdAppelService { get; set; }
            public bool Renverser { get; set; }
            public bool ModeInscription { get; set; }
            public bool Retenir { get; set; }
            public int IdSuccursale { get; set; }
            public int IdDevise { get; set; }
            public decimal? RetenueContractuelle { get; set; }

            public string Fournisseur { get; set; }
            public string Reference;
            public string TermePaiement { get; set; }
            public string Devise;
            public decimal Total { get; set; }
            public decimal Paye { get; set; }
            // Optionel.
            public int? IdLigneTransaction;
            /// <summary>
            /// These plain fields feed NouveauSolde; they are not sent by Insert.
            /// </summary>
            public decimal PaiementEnCours;
            public decimal EscompteEnCours;
            public DateTime EscomptePermisJusquau { get; set; }
            public decimal EscompteSuggere { get; set; }
            public decimal PaiementSuggere;
            public bool Selectionner;
            public string StrTypeFacture
            {
                get
                {
                    // When ReportEnglish has a value, the type text comes from
                    // SupplierReportContext.InvoiceType. A text T becomes "Supplier T" in English
                    // and "T fournisseur" in French, and an empty text stays empty so no lone
                    // prefix or suffix is produced. Without ReportEnglish, the label comes from
                    // TypeFactureToString with false.
                    if (this.ReportEnglish != null)
                    {
                        string tmpTypeFacture = RENSATIX.Comptabilite.SupplierReportContext.InvoiceType(this.TypeFacture, this.ModeInscription, this.ReportEnglish.Value);
                        return tmpTypeFacture.Length == 0 ? "" : this.ReportEnglish.Value ? "Supplier " + tmpTypeFacture : tmpTypeFacture + " fournisseur";
                    }
                    else
                        return TypeFactureToString(this.TypeFacture, this.ModeInscription, false);
                }
            }
            public string AbrTermePaiement { get; set; }
            public bool? ReportEnglish { get; set; }

            /// <summary>
            /// The id and number are the only values set here. Every other property keeps its
            /// default until the caller assigns it, and the nullable ones start as null.
            /// </summary>
            public FactureFournisseur(int idFact, string num)
            {
                this.IdFacture = idFact;
                this.Numero = num;
            }

            #endregion Proprietes

            #region Gestion Information

            /// <summary>
            /// Normalizes the object before writing. Ids at or below 0 become null (for example an
            /// IdTaxeGroupe of -1). Zero amounts and a zero exchange rate become null (a Transport
            /// of 0 is sent as null). Blank tax labels and comments become null. These changes
            /// remain on the object.
            /// </summary>
            public void Insert()
            {
                if (this.IdTermePaiement != null && this.IdTermePaiement <= 0)
                    this.IdTermePaiement = null;
                if (this.IdTaxeGroupe != null && this.IdTaxeGroupe <= 0)
                    this.IdTaxeGroupe = null;
                if (this.Transport != null && this.Transport == 0)
                    this.Transport = null;
                if (this.FraisRetour != null && this.FraisRetour == 0)
                    this.FraisRetour = null;
                if (this.Escompte != null && this.Escompte == 0)
                    this.Escompte = null;
                if (this.Taxe1 != null && this.Taxe1 == 0)
                    this.Taxe1 = null;
                if (this.Taxe2 != null && this.Taxe2 == 0)
                    this.Taxe2 = null;
                if (String.IsNullOrWhiteSpace(this.LibelleTaxe1))
                    this.LibelleTaxe1 = null;
                if (String.IsNullOrWhiteSpace(this.LibelleTaxe2))
                    this.LibelleTaxe2 = null;
                if (String.IsNullOrWhiteSpace(this.Commentaire))
                    this.Commentaire = null;
                if (this.ExchangeRate != null && this.ExchangeRate == 0)
                    this.ExchangeRate = null;
                if (this.IdRequisition != null && this.IdRequisition <= 0)
                    this.IdRequisition = null;
                if (this.IdAppelService != null && this.IdAppelService <= 0)
                    this.IdAppelService = null;
                if (this.RetenueContractuelle != null && this.RetenueContractuelle == 0)
                    this.RetenueContractuelle = null;

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand obj = c.MySqlCommande;

                    obj.Parameters.Add("@num", MySqlDbType.String).Value = this.Numero;
                    obj.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                    obj.Parameters.Add("@idPayeA", MySqlDbType.Int32).Value = this.IdPayeA;
                    obj.Parameters.Add("@idPayable", MySqlDbType.Int32).Value = this.IdPayable;
                    obj.Parameters.Add("@idPer", MySqlDbType.Int32).Value = this.IdPeriode;
                    obj.Parameters.Add("@idTermePmt", MySqlDbType.Int32).Value = this.IdTermePaiement;
                    obj.Parameters.Add("@idTxGr", MySqlDbType.Int32).Value = this.IdTaxeGroupe;
                    obj.Parameters.Add("@idCompteAchat", MySqlDbType.Int32).Value = this.IdCompteAchat;
                    obj.Parameters.Add("@date", MySqlDbType.Date).Value = this.Date;
                    obj.Parameters.Add("@st", MySqlDbType.Decimal).Value = this.SousTotal;
                    obj.Parameters.Add("@tr", MySqlDbType.Decimal).Value = this.Transport;
                    obj.Parameters.Add("@re", MySqlDbType.Decimal).Value = this.FraisRetour;
                    obj.Parameters.Add("@esc", MySqlDbType.Decimal).Value = this.Escompte;
                    obj.Parameters.Add("@tx1", MySqlDbType.Decimal).Value = this.Taxe1;
                    obj.Parameters.Add("@tx2", MySqlDbType.Decimal).Value = this.Taxe2;
                    obj.Parameters.Add("@libTx1", MySqlDbType.String).Value = this.LibelleTaxe1;
                    obj.Parameters.Add("@libTx2", MySqlDbType.String).Value = this.LibelleTaxe2;
                    obj.Parameters.Add("@comment", MySqlDbType.String).Value = this.Commentaire;
                    // Booleans are sent as 0 or 1 via Convert.ToInt16; Retenir is converted with
                    // ToInt32 to match its Int32 parameter.
                    obj.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToInt16(ImpactGL);
                    obj.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToInt16(InscritGL);
                    obj.Parameters.Add("@excRate", MySqlDbType.Decimal).Value = this.ExchangeRate;
                    obj.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)this.TypeFacture;
                    obj.Parameters.Add("@idReq", MySqlDbType.Int32).Value = this.IdRequisition;
                    obj.Parameters.Add("@idAs", MySqlDbType.Int32).Value = this.IdAppelService;
                    obj.Parameters.Add("@modeIns", MySqlDbType.Int16).Value = Convert.ToInt16(this.ModeInscription);
                    obj.Parameters.Add("@retenir", MySqlDbType.Int32).Value = Convert.ToInt32(Retenir);
                    obj.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = this.IdSuccursale;
                    obj.Parameters.Add("@idDev", MySqlDbType.Int32).Value = this.IdDevise;
                    obj.Parameters.Add("@retenue", MySqlDbType.Decimal).Value = this.RetenueContractuelle;

                    // Positional insert: a literal null fills the first column, and "null, 0"
                    // fills the two columns between @idAs and @modeIns. The parameter order must
                    // track the table's column order exactly.
                    obj.CommandText = "insert into fournisseur_s_facture values(null, @num, @idFourn, @idPayeA, @idPayable, @idPer, @idTermePmt, @idTxGr, @idCompteAchat, @date, @st, @tr, @re, @esc, @tx1, @tx2, @libTx1, @libTx2, @comment, @impactGL, @inscritGL, @excRate, @type, @idReq, @idAs, null, 0, @modeIns, @retenir, @idSucc, @idDev, @retenue);";
                    c.Ouvrir();
                    obj.ExecuteNonQuery();
                    c.Fermer();

                    obj.Parameters.Clear();

                    // Replaces the IdFacture given to the constructor with the key generated by
                    // this insert, and Delete then uses it.
                    this.IdFacture = Convert.ToInt32(obj.LastInsertedId);
                }
            }
            /// <summary>
            /// Removes the invoice and its dependent data in one ExecuteNonQuery call that carries
            /// several statements separated by semicolons.
            /// </summary>
            public void Delete()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand obj = c.MySqlCommande;

                    obj.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;

                    // The order matters. Payment rows in commande_poseur_paye and the transfere
                    // flags on reception_loc are found by joining fournisseur_s_facture_detail, so
                    // those statements must run before the detail rows are deleted, or they would
                    // match nothing. The GL and detail rows are removed before the invoice itself.
                    // Finally, references in the e-commerce payment and expense tables are set to
                    // null instead of being deleted.
                    obj.CommandText = "delete paye from commande_poseur_paye as paye join fournisseur_s_facture_detail as dtl on dtl.idfacture_detail = paye.idpaiement_poseur and dtl.idfacture = @idFact; update reception_loc as dtl join fournisseur_s_facture_detail as fact on fact.idreception_loc = dtl.idreception_loc and fact.idfacture = @idFact set dtl.transfere = 0; delete from fournisseur_s_facture_gl where idfacture = @idFact; delete from fournisseur_s_facture_detail where idfacture = @idFact; delete from fournisseur_s_facture where idfacture = @idFact; update client_s_regroupement_commande_ecomm_paiements set idfacture_fournisseur = null where idfacture_fournisseur = @idFact;update transactions_depense set idfacture_fournisseur = null where idfacture_fournisseur = @idFact;";
                    c.Ouvrir();
                    obj.ExecuteNonQuery();
                    c.Fermer();

                    obj.Parameters.Clear();
                }
            }

            #endregion Gestion Information
        }

    }
}
