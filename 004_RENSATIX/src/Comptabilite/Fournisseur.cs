/*
 * Models a supplier record and writes it to the MySQL table fournisseur_s, either by inserting a
 * new row or by marking an existing row inactive. The two Insert overloads do the same work in the
 * same order: they normalize the instance's properties, bind one parameter per column, run a
 * positional insert and then copy the generated key back into IdFournisseur. The parameterless
 * overload opens and closes its own connection through a Connexion object. The overload taking a
 * MySqlCommand, like Desactiver, uses the caller's command and clears its parameters afterwards so
 * that the command can be reused.
 */
using MySqlConnector;
using System;
using System.Windows.Forms;
using ControlesRensatix;
using RENSATIX.Entites;
using System.Linq.Expressions;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms.VisualStyles;
using DocumentFormat.OpenXml.Bibliography;
using static RENSATIX.Comptabilite.Fournisseur;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.Usager;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// Un fournisseur.
    /// </summary>
    public partial class Fournisseur
    {
        /// <summary>
        /// Telephones concatener
        /// </summary>
        public string StrTelephone;
        /// <summary>
        /// Courriel depot direct
        /// </summary>
        public string CourrielDepotDirect;
        /// <summary>
        /// Payes du fournisseur
        /// </summary>
        public string Pays;
        /// <summary>
        /// Province du fournisseur
        /// </summary>
        public string Province;
        /// <summary>
        /// Compte achat
        /// </summary>
        public string CompteAchat;
        /// <summary>
        /// Type installation fr
        /// </summary>
        public string TypeInstallationFR;
        /// <summary>
        /// Type installation an
        /// </summary>
        public string TypeInstallationAN;
        /// <summary>
        /// Type occupe
        /// </summary>
        public string TypeOccupe;
        /// <summary>
        /// Si selectionner
        /// </summary>
        public bool Selectionner;
        /// <summary>
        /// Si occupe
        /// </summary>
        public bool Occupe;
        /// <summary>
        /// Si non disponible
        /// </summary>
        public bool NonDisponible;
        /// <summary>
        /// Id du modele
        /// </summary>
        public int? IdModele;
        /// <summary>
        /// Iso payes
        /// </summary>
        public string PaysISO;
        /// <summary>
        /// Le type de contact
        /// </summary>
        public TypeContact TypeContact;
        /// <summary>
        /// Employee type held with the supplier; none of the methods shown here read or write it.
        /// </summary>
        public TypeEmploye TypeEmployer;
        /// <summary>
        /// Nullable, so a missing second employee type stays null instead of taking an enum value.
        /// </summary>
        public TypeEmploye? TypeEmploye2;

        /// <summary>
        /// Crée un fournisseur.
        /// </summary>
        /// <param name="idFourn">L'identifiant du fournisseur.</param>
        /// <param name="num">Le numéro/code du fournisseur</param>
        public Fournisseur(int idFourn, string num)
        {
            // Only the identifier and the number are set here; every other property keeps its
            // default (null, 0 or false) until the caller assigns it.
            IdFournisseur = idFourn;
            Numero = num;
        }

        #region PROP
        /// <summary>
        /// L'identifiant du fournisseur.
        /// </summary>
        public int IdFournisseur { get; set; }
        /// <summary>
        /// Le numéro du fournisseur.
        /// </summary>
        public string Numero { get; }
        /// <summary>
        /// Le nom du fournisseur.
        /// </summary>
        public string Nom { get; set; }
        /// <summary>
        /// L'adresse du fournisseur.
        /// </summary>
        public string Adresse { get; set; }
        /// <summary>
        /// La ville du fournisseur.
        /// </summary>
        public string Ville { get; set; }
        /// <summary>
        /// L'identifiant du payes du fournisseur.
        /// </summary>
        public int IdPays { get; set; }
        /// <summary>
        /// L'identifiant de la province du fournisseur.
        /// </summary>
        public int IdProvince { get; set; }
        /// <summary>
        /// Le code posatal du fournisseur.
        /// </summary>
        public string CodePostal { get; set; }
        /// <summary>
        /// La clé de tri du fournisseur.
        /// </summary>
        public string CleTri { get; set; }
        /// <summary>
        /// Le courriel du fournisseur.
        /// </summary>
        public string Courriel { get; set; }
        /// <summary>
        /// Le site web du fournisseur.
        /// </summary>
        public string SiteWeb { get; set; }
        /// <summary>
        /// Le type.
        /// </summary>
        public Type TypeFournisseur { get; set; }
        /// <summary>
        /// La langue du fournisseur.
        /// </summary>
        public RENSATIX.Entites.Parametre.Langue Langue { get; set; }
        /// <summary>
        /// Actif ou non.
        /// </summary>
        public bool Actif { get; set; }
        /// <summary>
        /// ID du groupe de taxes du fournisseur.
        /// </summary>
        public int? IdTaxeGroupe { get; set; }
        /// <summary>
        /// Terme pour paiement du fournisseur.
        /// </summary>
        public int? IdTermePaiement { get; set; }
        /// <summary>
        /// Compte payable du fournisseur.
        /// </summary>
        public int IdPayable { get; set; }
        /// <summary>
        /// Mode de paiement du fournisseur (défaut).
        /// </summary>
        public int? IdModePaiement { get; set; }
        /// <summary>
        /// Compte achat (défaut).
        /// </summary>
        public int? IdCompteAchat { get; set; }
        /// <summary>
        /// Payer à.
        /// </summary>
        public int? IdPayeA { get; set; }
        /// <summary>
        /// TPS.
        /// </summary>
        public string NumeroTPS { get; set; }
        /// <summary>
        /// TVQ.
        /// </summary>
        public string NumeroTVQ { get; set; }
        /// <summary>
        /// Limite.
        /// </summary>
        public decimal? LimiteAchat { get; set; }
        /// <summary>
        /// Désactiver l'imexpedition du courriel automatique.
        /// </summary>
        public bool DesactiverCourrielAutomatique { get; set; }
        /// <summary>
        /// Type de fournisseur de services.
        /// </summary>
        public int? IdTypeFournisseurService { get; set; }
        /// <summary>
        /// Mode de livraison.
        /// </summary>
        public int? IdModeLivraison { get; set; }
        /// <summary>
        /// Véhicule.
        /// </summary>
        public int? IdVehicule { get; set; }
        /// <summary>
        /// Type d'identification des fournisseurs.
        /// </summary>
        public Fournisseur.TypeIdentification? TypeIdentificationFournisseur { get; set; }
        /// <summary>
        /// Numéro d'identification (pour les fournisseurs de matériaux et located).
        /// </summary>
        public string NumeroIdentification { get; set; }
        /// <summary>
        /// Numéro de RBQ.
        /// </summary>
        public string NumeroRBQ { get; set; }
        /// <summary>
        /// Numéro de CCQ.
        /// </summary>
        public string NumeroCCQ { get; set; }
        /// <summary>
        /// Numéro d'identification provinciale (Québec) (NEQ).
        /// </summary>
        public string NumeroNEQ { get; set; }
        /// <summary>
        /// Escompté en pourcentage.
        /// </summary>
        public decimal? Escompte { get; set; }
        /// <summary>
        /// Institution financière du fournisseur pour le dépôt direct.
        /// </summary>
        public string InstitutionDD { get; set; }
        /// <summary>
        /// Succursale du fournisseur pour le dépôt direct.
        /// </summary>
        public string SuccursaleDD { get; set; }
        /// <summary>
        /// Numéro de compte du fournisseur pour le dépôt direct.
        /// </summary>
        public string CompteDD { get; set; }
        /// <summary>
        /// Escompte des cout d'importation.
        /// </summary>
        public decimal? EscompteCoutImport { get; set; }
        /// <summary>
        /// Marge prix d'import.
        /// </summary>
        public decimal? MargePrixImport { get; set; }
        /// <summary>
        /// Nom affiche.
        /// </summary>
        public string NomAffichage { get; set; }
        /// <summary>
        /// Commentaire.
        /// </summary>
        public string Commentaire { get; set; }
        /// <summary>
        /// Schedule type; both inserts cast it to int and bind it as a 16-bit integer, so its enum
        /// values must fit in that range.
        /// </summary>
        public RENSATIX.Entites.InstallationAssignation.Type TypeHoraire { get; set; }
        /// <summary>
        /// Currency identifier. Unlike the nullable identifiers, it is never turned into null, so a
        /// value of 0 is written as 0.
        /// </summary>
        public int IdDevise { get; set; }
        /// <summary>
        /// Schedule colour. The inserts bind it as a VarChar of size 7, and a blank value is
        /// changed to null before binding.
        /// </summary>
        public string CouleurHoraire { get; set; }
        /// <summary>
        /// Affichage horaire
        /// </summary>
        public string AffichageHoraire { get; set; }
        /// <summary>
        /// Nom du contact
        /// </summary>
        public string NomContact { get; set; }
        #region Properties
        /// <summary>
        /// These getters return the current value of the matching public field each time they are
        /// read, so any later write to the field shows through them.
        /// </summary>
        public string GetTelephone => StrTelephone;
        public string GetPays => Pays;
        public string GetProvince => Province;
        public string GetCompteAchat => CompteAchat;
        #endregion

        /// <summary>
        /// When this is not null, it replaces the computed text returned by GetTypeContactToString.
        /// </summary>
        public string ReportContactType { get; set; }
        /// <summary>
        /// Resolves in order: if ReportContactType is set it is returned as is; otherwise
        /// TypeContact.aucun gives an empty string; any other value is passed to
        /// TypeDeContactToString with a null second argument. For example, with ReportContactType
        /// null and TypeContact aucun, the result is "".
        /// </summary>
        public string GetTypeContactToString => ReportContactType != null ? ReportContactType :
            TypeContact == TypeContact.aucun ? string.Empty :
            TypeDeContactToString(TypeContact, null);
        #endregion

        #region MANAGER
        /// <summary>
        /// Crée un fournisseur.
        /// </summary>
        /// <param name="idFourn">L'identifiant du fournisseur.</param>
        /// <param name="num">Le numéro/code du fournisseur</param>
        /// <param name="tri">La clé de tri</param>
        /// <param name="nom">Le nom du fournisseur.</param>
        /// <param name="adr">L'adresse du fournsiseur.</param>
        /// <param name="tel">Le téléphone du fournisseur.</param>
        /// <param name="courriel">Le courriel du fournisseur.</param>
        /// <param name="type">Le type.</param>
        public Fournisseur(int idFourn, string num, string tri, string nom, string adr, string tel, string courriel, Type type)
        {
            // Assigns only the eight given values. The telephone goes into the StrTelephone field,
            // which GetTelephone later returns.
            IdFournisseur = idFourn;
            Numero = num;
            CleTri = tri;
            Nom = nom;
            Adresse = adr;
            StrTelephone = tel;
            Courriel = courriel;
            TypeFournisseur = type;
        }
        /// <summary>
        /// Désactive le fournisseur.
        /// </summary>
        /// <param name="commande"></param>
        public void Desactiver(MySqlCommand commande)
        {
            // The caller owns the command and its connection. Nothing is opened here, so the
            // connection must already be open when this runs.
            commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;

            // Performs a soft delete: the row stays in place and only its actif column is set to
            // 0. The Actif property of this object is not changed.
            commande.CommandText = "update fournisseur_s set actif = 0 where idfournisseur = @idFourn;";
            // If no row has this identifier, the update affects zero rows and no error is raised.
            commande.ExecuteNonQuery();
            // Clearing the parameters lets the caller reuse the command without @idFourn being
            // added twice. If ExecuteNonQuery throws, this line is skipped and the parameter stays
            // on the command.
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Met la fournisseur dans la base de données.
        /// </summary>
        public void Insert()
        {
            // Normalizes the instance before binding, and the changes remain on the object after
            // the call. Blank or whitespace-only strings become null so that the column receives
            // NULL rather than an empty or blank value.
            if (string.IsNullOrWhiteSpace(CleTri)) CleTri = null;
            if (string.IsNullOrWhiteSpace(Courriel)) Courriel = null;
            if (string.IsNullOrWhiteSpace(SiteWeb)) SiteWeb = null;
            // Nullable identifiers that are zero or negative are treated as missing and become
            // null. For example, IdTaxeGroupe = 0 becomes null and is stored as NULL.
            if (IdTaxeGroupe.HasValue && IdTaxeGroupe <= 0) IdTaxeGroupe = null;
            if (IdTermePaiement.HasValue && IdTermePaiement <= 0) IdTermePaiement = null;
            if (IdModePaiement.HasValue && IdModePaiement <= 0) IdModePaiement = null;
            if (IdCompteAchat.HasValue && IdCompteAchat <= 0) IdCompteAchat = null;
            if (IdPayeA.HasValue && IdPayeA <= 0) IdPayeA = null;
            
            // Tax numbers follow the same rule as the other strings, so a value of "   " is stored
            // as NULL.
            if (string.IsNullOrWhiteSpace(NumeroTPS)) NumeroTPS = null;
            if (string.IsNullOrWhiteSpace(NumeroTVQ)) NumeroTVQ = null;
            // Decimal amounts that are zero or negative become null, so a purchase limit of 0
            // means no limit value is stored.
            if (LimiteAchat.HasValue && LimiteAchat <= 0) LimiteAchat = null;
            if (IdTypeFournisseurService.HasValue && IdTypeFournisseurService <= 0) IdTypeFournisseurService = null;
            if (IdModeLivraison.HasValue && IdModeLivraison <= 0) IdModeLivraison = null;
            if (IdVehicule.HasValue && IdVehicule <= 0) IdVehicule = null;
            if (string.IsNullOrWhiteSpace(NumeroIdentification)) NumeroIdentification = null;
            if (string.IsNullOrWhiteSpace(NumeroRBQ)) NumeroRBQ = null;
            if (string.IsNullOrWhiteSpace(NumeroCCQ)) NumeroCCQ = null;
            if (string.IsNullOrWhiteSpace(NumeroNEQ)) NumeroNEQ = null;
            // Discounts, import cost discounts and import price margins of 0 or less are all
            // stored as NULL by this step and the two lines that follow it.
            if (Escompte.HasValue && Escompte <= 0) Escompte = null;
            if (string.IsNullOrWhiteSpace(InstitutionDD)) InstitutionDD = null;
            if (string.IsNullOrWhiteSpace(SuccursaleDD)) SuccursaleDD = null;
            if (string.IsNullOrWhiteSpace(CompteDD)) CompteDD = null;
            if (EscompteCoutImport.HasValue && EscompteCoutImport <= 0) EscompteCoutImport = null;
            if (MargePrixImport.HasValue && MargePrixImport <= 0) MargePrixImport = null;
            if (string.IsNullOrWhiteSpace(NomAffichage)) NomAffichage = null;
            if (string.IsNullOrWhiteSpace(Commentaire)) Commentaire = null;
            if (string.IsNullOrWhiteSpace(CouleurHoraire)) CouleurHoraire = null;


            // Converts the nullable enum to a nullable int, so an unset identification type is
            // bound as NULL instead of the enum's zero value.
            int? typeId = null;
            if (TypeIdentificationFournisseur.HasValue)
                typeId = (int)TypeIdentificationFournisseur;

            // These four columns go the opposite way from the optional ones: a null value becomes
            // an empty string, so the insert always sends a non-null value for them.
            if (Adresse == null) Adresse = string.Empty;
            if (Ville == null) Ville = string.Empty;
            if (CodePostal == null) CodePostal = string.Empty;
            if (Nom == null) Nom = string.Empty;
            // Connexion is disposed when the using block ends. The command is reached through its
            // MySqlCommande property.
            using (var cm = new Connexion(true))
            {
                // Numero is bound without normalization, so a null number is sent as null.
                cm.MySqlCommande.Parameters.Add("@numero", MySqlDbType.String).Value = Numero;
                cm.MySqlCommande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                cm.MySqlCommande.Parameters.Add("@adresse", MySqlDbType.String).Value = Adresse;
                cm.MySqlCommande.Parameters.Add("@ville", MySqlDbType.String).Value = Ville;
                cm.MySqlCommande.Parameters.Add("@idpays", MySqlDbType.Int32).Value = IdPays;
                cm.MySqlCommande.Parameters.Add("@idprovince", MySqlDbType.Int32).Value = IdProvince;
                cm.MySqlCommande.Parameters.Add("@postal", MySqlDbType.String).Value = CodePostal;
                cm.MySqlCommande.Parameters.Add("@tri", MySqlDbType.String).Value = CleTri;
                cm.MySqlCommande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
                cm.MySqlCommande.Parameters.Add("@siteWeb", MySqlDbType.String).Value = SiteWeb;
                // The supplier type and the language are both sent as the numeric value of their
                // enum.
                cm.MySqlCommande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeFournisseur;
                cm.MySqlCommande.Parameters.Add("@langue", MySqlDbType.Int16).Value = (int)Langue;
                // Convert.ToInt16 maps true to 1 and false to 0 for the flag columns.
                cm.MySqlCommande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
                cm.MySqlCommande.Parameters.Add("@idTxGroupe", MySqlDbType.Int32).Value = IdTaxeGroupe;
                cm.MySqlCommande.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
                cm.MySqlCommande.Parameters.Add("@idPayable", MySqlDbType.Int32).Value = IdPayable;
                cm.MySqlCommande.Parameters.Add("@idModePmt", MySqlDbType.Int32).Value = IdModePaiement;
                cm.MySqlCommande.Parameters.Add("@idCompteAchat", MySqlDbType.Int32).Value = IdCompteAchat;
                cm.MySqlCommande.Parameters.Add("@idPayerA", MySqlDbType.Int32).Value = IdPayeA;
                cm.MySqlCommande.Parameters.Add("@tps", MySqlDbType.String).Value = NumeroTPS;
                cm.MySqlCommande.Parameters.Add("@tvq", MySqlDbType.String).Value = NumeroTVQ;
                cm.MySqlCommande.Parameters.Add("@limite", MySqlDbType.Decimal).Value = LimiteAchat;
                cm.MySqlCommande.Parameters.Add("@desactiverCourriel", MySqlDbType.Int16).Value = Convert.ToInt16(DesactiverCourrielAutomatique);
                cm.MySqlCommande.Parameters.Add("@idTypeFS", MySqlDbType.Int32).Value = IdTypeFournisseurService;
                cm.MySqlCommande.Parameters.Add("@idModeLiv", MySqlDbType.Int32).Value = IdModeLivraison;
                cm.MySqlCommande.Parameters.Add("@idVehicule", MySqlDbType.Int32).Value = IdVehicule;
                // typeId comes from the earlier conversion and is null when no identification type
                // is set.
                cm.MySqlCommande.Parameters.Add("@typeIdentification", MySqlDbType.Int16).Value = typeId;
                cm.MySqlCommande.Parameters.Add("@numeroIdentification", MySqlDbType.String).Value = NumeroIdentification;
                cm.MySqlCommande.Parameters.Add("@rbq", MySqlDbType.String).Value = NumeroRBQ;
                cm.MySqlCommande.Parameters.Add("@ccq", MySqlDbType.String).Value = NumeroCCQ;
                cm.MySqlCommande.Parameters.Add("@neq", MySqlDbType.String).Value = NumeroNEQ;
                cm.MySqlCommande.Parameters.Add("@escompte", MySqlDbType.Decimal).Value = Escompte;
                cm.MySqlCommande.Parameters.Add("@institution", MySqlDbType.String).Value = InstitutionDD;
                cm.MySqlCommande.Parameters.Add("@succursale", MySqlDbType.String).Value = SuccursaleDD;
                cm.MySqlCommande.Parameters.Add("@compte", MySqlDbType.String).Value = CompteDD;
                cm.MySqlCommande.Parameters.Add("@escCoutImport", MySqlDbType.Decimal).Value = EscompteCoutImport;
                cm.MySqlCommande.Parameters.Add("@margePrixImport", MySqlDbType.Decimal).Value = MargePrixImport;
                cm.MySqlCommande.Parameters.Add("@nomAff", MySqlDbType.String).Value = NomAffichage;
                cm.MySqlCommande.Parameters.Add("@comment", MySqlDbType.String).Value = Commentaire;
                // IdPayable, IdPays, IdProvince and TypeHoraire are not nullable, so their values,
                // including 0, are always bound as given.
                cm.MySqlCommande.Parameters.Add("@typeHoraire", MySqlDbType.Int16).Value = (int)TypeHoraire;
                cm.MySqlCommande.Parameters.Add("@idDevise", MySqlDbType.Int32).Value = IdDevise;
                // The size given here is 7 characters for the schedule colour column.
                cm.MySqlCommande.Parameters.Add("@couleur_horaire", MySqlDbType.VarChar, 7).Value = CouleurHoraire;
                // The values are positional, with no column list. The leading null lets the
                // database generate the key, and the 42 parameters that follow must stay in
                // exactly the table's column order. Adding or reordering a column therefore means
                // changing this statement and the parameter block in both overloads.
                cm.MySqlCommande.CommandText = $@"insert into fournisseur_s values(null, @numero, @nom, @adresse, @ville, @idpays, @idprovince, @postal, @tri, @courriel, @siteWeb, @type, @langue, 
                                                    @actif, @idTxGroupe, @idTerme, @idPayable, @idModePmt, @idCompteAchat, @idPayerA, @tps, @tvq, @limite, @desactiverCourriel, @idTypeFS, 
                                                    @idModeLiv, @idVehicule, @typeIdentification, @numeroIdentification, @rbq, @ccq, @neq, @escompte, @institution, @succursale, @compte, 
                                                    @escCoutImport, @margePrixImport, @nomAff, @comment, @typeHoraire,@idDevise, @couleur_horaire);";
                // This overload opens the connection itself, just before executing, and closes it
                // right after.
                cm.MySqlCommande.Connection.Open();
                cm.MySqlCommande.ExecuteNonQuery();
                // Closing happens only when ExecuteNonQuery succeeds. If it throws, the connection
                // is left to the disposal of Connexion at the end of the using block.
                cm.MySqlCommande.Connection.Close();
                // The parameters are cleared before the key is read, because LastInsertedId is a
                // property of the command and does not depend on the parameter list.
                cm.MySqlCommande.Parameters.Clear();
                // Copies the key generated for the new row into IdFournisseur, replacing whatever
                // identifier the constructor set, so the object can be used afterwards to refer to
                // the stored row.
                IdFournisseur = Convert.ToInt32(cm.MySqlCommande.LastInsertedId);
            }                                    
        }
        /// <summary>
        /// Met la fournisseur dans la base de données.
        /// </summary>
        /// <param name="commande">Connexion à la BD</param>
        public void Insert(MySqlCommand commande)
        {
            // Same normalization as the parameterless overload: blank strings become null, and
            // nullable identifiers or amounts at or below zero become null. The changes stay on
            // the instance.
            if (string.IsNullOrWhiteSpace(CleTri)) CleTri = null;
            if (string.IsNullOrWhiteSpace(Courriel)) Courriel = null;
            if (string.IsNullOrWhiteSpace(SiteWeb)) SiteWeb = null;
            if (IdTaxeGroupe.HasValue && IdTaxeGroupe <= 0) IdTaxeGroupe = null;
            if (IdTermePaiement.HasValue && IdTermePaiement <= 0) IdTermePaiement = null;
            if (IdModePaiement.HasValue && IdModePaiement <= 0) IdModePaiement = null;
            if (IdCompteAchat.HasValue && IdCompteAchat <= 0) IdCompteAchat = null;
            if (IdPayeA.HasValue && IdPayeA <= 0) IdPayeA = null;
            if (string.IsNullOrWhiteSpace(NumeroTPS)) NumeroTPS = null;
            if (string.IsNullOrWhiteSpace(NumeroTVQ)) NumeroTVQ = null;
            if (LimiteAchat.HasValue && LimiteAchat <= 0) LimiteAchat = null;
            if (IdTypeFournisseurService.HasValue && IdTypeFournisseurService <= 0) IdTypeFournisseurService = null;
            if (IdModeLivraison.HasValue && IdModeLivraison <= 0) IdModeLivraison = null;
            if (IdVehicule.HasValue && IdVehicule <= 0) IdVehicule = null;
            if (string.IsNullOrWhiteSpace(NumeroIdentification)) NumeroIdentification = null;
            if (string.IsNullOrWhiteSpace(NumeroRBQ)) NumeroRBQ = null;
            if (string.IsNullOrWhiteSpace(NumeroCCQ)) NumeroCCQ = null;
            if (string.IsNullOrWhiteSpace(NumeroNEQ)) NumeroNEQ = null;
            if (Escompte.HasValue && Escompte <= 0) Escompte = null;
            if (string.IsNullOrWhiteSpace(InstitutionDD)) InstitutionDD = null;
            if (string.IsNullOrWhiteSpace(SuccursaleDD)) SuccursaleDD = null;
            if (string.IsNullOrWhiteSpace(CompteDD)) CompteDD = null;
            if (EscompteCoutImport.HasValue && EscompteCoutImport <= 0) EscompteCoutImport = null;
            if (MargePrixImport.HasValue && MargePrixImport <= 0) MargePrixImport = null;
            if (string.IsNullOrWhiteSpace(NomAffichage)) NomAffichage = null;
            if (string.IsNullOrWhiteSpace(Commentaire)) Commentaire = null;
            if (string.IsNullOrWhiteSpace(CouleurHoraire)) CouleurHoraire = null;


            // Sends an unset identification type as NULL rather than as a number.
            int? typeId = null;
            if (TypeIdentificationFournisseur.HasValue)
                typeId = (int)TypeIdentificationFournisseur;

            // Address, city, postal code and name are sent as an empty string instead of NULL.
            if (Adresse == null) Adresse = string.Empty;
            if (Ville == null) Ville = string.Empty;
            if (CodePostal == null) CodePostal = string.Empty;
            if (Nom == null) Nom = string.Empty;
            // Binds the parameters on the caller's command. The names and order match the
            // parameterless overload, and any parameter already on this command that has the same
            // name would conflict with them.
            commande.Parameters.Add("@numero", MySqlDbType.String).Value = Numero;
            commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
            commande.Parameters.Add("@adresse", MySqlDbType.String).Value = Adresse;
            commande.Parameters.Add("@ville", MySqlDbType.String).Value = Ville;
            commande.Parameters.Add("@idpays", MySqlDbType.Int32).Value = IdPays;
            commande.Parameters.Add("@idprovince", MySqlDbType.Int32).Value = IdProvince;
            commande.Parameters.Add("@postal", MySqlDbType.String).Value = CodePostal;
            commande.Parameters.Add("@tri", MySqlDbType.String).Value = CleTri;
            commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
            commande.Parameters.Add("@siteWeb", MySqlDbType.String).Value = SiteWeb;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeFournisseur;
            commande.Parameters.Add("@langue", MySqlDbType.Int16).Value = (int)Langue;
            commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
            commande.Parameters.Add("@idTxGroupe", MySqlDbType.Int32).Value = IdTaxeGroupe;
            commande.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
            commande.Parameters.Add("@idPayable", MySqlDbType.Int32).Value = IdPayable;
            commande.Parameters.Add("@idModePmt", MySqlDbType.Int32).Value = IdModePaiement;
            commande.Parameters.Add("@idCompteAchat", MySqlDbType.Int32).Value = IdCompteAchat;
            commande.Parameters.Add("@idPayerA", MySqlDbType.Int32).Value = IdPayeA;
            commande.Parameters.Add("@tps", MySqlDbType.String).Value = NumeroTPS;
            commande.Parameters.Add("@tvq", MySqlDbType.String).Value = NumeroTVQ;
            commande.Parameters.Add("@limite", MySqlDbType.Decimal).Value = LimiteAchat;
            commande.Parameters.Add("@desactiverCourriel", MySqlDbType.Int16).Value = Convert.ToInt16(DesactiverCourrielAutomatique);
            commande.Parameters.Add("@idTypeFS", MySqlDbType.Int32).Value = IdTypeFournisseurService;
            commande.Parameters.Add("@idModeLiv", MySqlDbType.Int32).Value = IdModeLivraison;
            commande.Parameters.Add("@idVehicule", MySqlDbType.Int32).Value = IdVehicule;
            commande.Parameters.Add("@typeIdentification", MySqlDbType.Int16).Value = typeId;
            commande.Parameters.Add("@numeroIdentification", MySqlDbType.String).Value = NumeroIdentification;
            commande.Parameters.Add("@rbq", MySqlDbType.String).Value = NumeroRBQ;
            commande.Parameters.Add("@ccq", MySqlDbType.String).Value = NumeroCCQ;
            commande.Parameters.Add("@neq", MySqlDbType.String).Value = NumeroNEQ;
            commande.Parameters.Add("@escompte", MySqlDbType.Decimal).Value = Escompte;
            commande.Parameters.Add("@institution", MySqlDbType.String).Value = InstitutionDD;
            commande.Parameters.Add("@succursale", MySqlDbType.String).Value = SuccursaleDD;
            commande.Parameters.Add("@compte", MySqlDbType.String).Value = CompteDD;
            commande.Parameters.Add("@escCoutImport", MySqlDbType.Decimal).Value = EscompteCoutImport;
            commande.Parameters.Add("@margePrixImport", MySqlDbType.Decimal).Value = MargePrixImport;
            commande.Parameters.Add("@nomAff", MySqlDbType.String).Value = NomAffichage;
            commande.Parameters.Add("@comment", MySqlDbType.String).Value = Commentaire;
            commande.Parameters.Add("@typeHoraire", MySqlDbType.Int16).Value = (int)TypeHoraire;
            commande.Parameters.Add("@idDevise", MySqlDbType.Int32).Value = IdDevise;
            commande.Parameters.Add("@couleur_horaire", MySqlDbType.VarChar, 7).Value = CouleurHoraire;
            // Same positional insert as the other overload: a leading null for the generated key,
            // then the 42 parameters in the table's column order.
            commande.CommandText = $@"insert into fournisseur_s values(null, @numero, @nom, @adresse, @ville, @idpays, @idprovince, @postal, @tri, @courriel, @siteWeb, @type, @langue, 
                                                    @actif, @idTxGroupe, @idTerme, @idPayable, @idModePmt, @idCompteAchat, @idPayerA, @tps, @tvq, @limite, @desactiverCourriel, @idTypeFS, 
                                                    @idModeLiv, @idVehicule, @typeIdentification, @numeroIdentification, @rbq, @ccq, @neq, @escompte, @institution, @succursale, @compte, 
                                                    @escCoutImport, @margePrixImport, @nomAff, @comment, @typeHoraire,@idDevise, @couleur_horaire);";
            // The connection is not opened here, so the caller must provide a command whose
            // connection is already open. The insert runs in whatever context the caller set up on
            // that command.
            commande.ExecuteNonQuery();
            // Clearing the parameters leaves the caller's command ready for the next statement. If
            // the insert throws, this step and the key copy are skipped.
            commande.Parameters.Clear();
            // Reads the key generated for this insert from the command and stores it in
            // IdFournisseur.
            IdFournisseur = Convert.ToInt32(commande.LastInsertedId);
        }
        #endregion
    }
}
