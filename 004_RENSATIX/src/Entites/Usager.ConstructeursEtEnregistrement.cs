using System;
using System.Windows.Forms;
using System.Text;
using System.IO.Compression;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Usager
    {
        public static ConnexionMySQL connexion;
        Permission permissions;
        public int IdFournisseurService;
        public string IdGroupeNotification = null;


        public static void nouvelleConnexion()
        {
            connexion = new ConnexionMySQL();
        }

        public int Id { get; set; }
        public string NomUsager { get; set; }
        public int IdSuccursale { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public bool Actif { get; set; }
        public bool Modele { get; set; }
        public string NoVendeur { get; set; }

#if false // déjà déclaré dans Usager.MfaEtAppareils.cs
        public enum DefaultMenu
        {
            POS = 1,
            Acomba
        }
#endif
        public DefaultMenu MenuParDefaut { get; set; }

        public double TauxCommission { get; set; }
        public string Commentaire { get; set; }
        public string Courriel { get; set; }
        public string MotDePasse { get; set; }
        public bool EstEquipe { get; set; }
        public bool CommissionAppliqueA { get; set; }
        public int Langue { get; set; }
        public bool UsagerAcomba { get; set; }
        public bool UsagerComptoir { get; set; }
        public int IdModele { get; set; }
        public bool CouponCaisse { get; set; }
        public string ImprimanteCouponCaisse { get; set; }

        public Permission Permissions
        {
            get
            {
                if (permissions == null && !Util.EstMobile)
                {
                    permissions = Permission.GetPermissionPourUsager(Id);
                }
                return permissions;
            }

            set
            {
                permissions = value;
            }
        }

        public string StrNomComplet
        {
            get { return Prenom + " " + Nom; }
        }

        public string ImprimanteEtiquetteExpedition { get; set; }

        public string ImprimanteRecuDefault { get; set; }

        public int NbreInstance { get; set; }
        public string MotDePasseCourriel { get; set; }

        // optional ID reference; may be null if no signature assigned.
        public int? EmailSignatureTemplateId { get; set; }

        public string Poste { get; set; }

#if false // déjà déclaré dans Usager.MfaEtAppareils.cs
        public enum PlatformeCourriel
        {
            Google = 0,
            Outlook,
            Inconnue
        }
#endif
        public PlatformeCourriel PlatformeCourrielUsager { get; set; }

        public string ComboBoxDisplay
        {
            get { return Prenom + " " + Nom; }
        }
        public string NIP { get; set; }

#if false // déjà déclaré dans Usager.MfaEtAppareils.cs
        public enum Visibilite
        {
            Selon_Besoin = 0,
            Seulement_Composant,
            Seulement_Fiche,
            Selon_Besoin_En_Mode_Rapide,
            Toujours_Afficher
        }
#endif
        public Visibilite VisibiliteUsager { get; set; }

        public Usager()
        {
        }

        public Usager(string nomUsager, int idSuccursale, string nom, string prenom, bool actif, bool modele, string noVendeur,
                double tauxCommission, DefaultMenu menuParDefaut, string courriel, string commentaires, string motDePasse,
                    bool EstEquipe, int langue, bool CommissionAppliqueA, bool usagerAcomba, bool usagerComptoir, int idModele,
                    bool couponCaisse, string impCouponCaisse, int idFs, int nbreInstance, TimeSpan? rappelPoinconApresDebutTravail,
                    TimeSpan? depoinconApresDebutTravail, TimeSpan? depoinconHeureJournee, string totpSecretKey, bool totpValidated,
                    int? emailSignatureTemplateId = null, string poste = null)
        {
            NomUsager = nomUsager;
            IdSuccursale = idSuccursale;
            Nom = nom;
            Prenom = prenom;
            Actif = actif;
            Modele = modele;
            NoVendeur = noVendeur;
            TauxCommission = tauxCommission;
            MenuParDefaut = menuParDefaut;
            Courriel = courriel;
            Commentaire = commentaires;
            MotDePasse = motDePasse;
            this.EstEquipe = EstEquipe;
            this.Langue = langue;
            this.CommissionAppliqueA = CommissionAppliqueA;
            UsagerAcomba = usagerAcomba;
            UsagerComptoir = usagerComptoir;
            IdModele = idModele;
            CouponCaisse = couponCaisse;
            ImprimanteCouponCaisse = impCouponCaisse;
            IdFournisseurService = idFs;
            NbreInstance = nbreInstance;
            RappelPoinconApresDebutTravail = rappelPoinconApresDebutTravail;
            DepoinconApresDebutTravail = depoinconApresDebutTravail;
            DepoinconHeureJournee = depoinconHeureJournee;
            TotpSecretKey = totpSecretKey;
            TotpValidated = totpValidated;
            EmailSignatureTemplateId = emailSignatureTemplateId;
            Poste = poste;
        }

        public Usager(int id, string nomUsager, int idSuccursale, string nom, string prenom, bool actif, bool modele, string noVendeur,
                    double Taux, DefaultMenu menuParDefaut, string courriel, string commentaires, string motDePasse, bool EstEquipe,
                    int langue, bool CommissionAppliqueA, bool usagerAcomba, bool usagerComptoir, int idModele, bool couponCaisse,
                    string impCouponCaisse, int idFs, string impEtiExpedtion, int nbreInstance, string impRecuDefault, string motDePasseCourriel,
                    PlatformeCourriel platformeCourriel, string pin, Visibilite visibilite, License license, TypeEmploye typeEmploye,
                    TimeSpan? rappelPoinconApresDebutTravail, TimeSpan? depoinconApresDebutTravail, TimeSpan? depoinconHeureJournee,
                    string totpSecretKey, bool totpValidated, int? emailSignatureTemplateId = null, string poste = null)
        {
            Id = id;
            NomUsager = nomUsager;
            IdSuccursale = idSuccursale;
            Nom = nom;
            Prenom = prenom;
            Actif = actif;
            Modele = modele;
            NoVendeur = noVendeur;
            TauxCommission = Taux;
            MenuParDefaut = menuParDefaut;
            Courriel = courriel;
            Commentaire = commentaires;
            MotDePasse = motDePasse;
            this.EstEquipe = EstEquipe;
            this.Langue = langue;
            this.CommissionAppliqueA = CommissionAppliqueA;
            UsagerAcomba = usagerAcomba;
            UsagerComptoir = usagerComptoir;
            IdModele = idModele;
            CouponCaisse = couponCaisse;
            ImprimanteCouponCaisse = impCouponCaisse;
            IdFournisseurService = idFs;
            ImprimanteEtiquetteExpedition = impEtiExpedtion;
            NbreInstance = nbreInstance;
            ImprimanteRecuDefault = impRecuDefault;
            MotDePasseCourriel = motDePasseCourriel;
            PlatformeCourrielUsager = platformeCourriel;
            NIP = pin;
            VisibiliteUsager = visibilite;
            Licence = license;
            TypeDEmploye = typeEmploye;
            RappelPoinconApresDebutTravail = rappelPoinconApresDebutTravail;
            DepoinconApresDebutTravail = depoinconApresDebutTravail;
            DepoinconHeureJournee = depoinconHeureJournee;
            TotpSecretKey = totpSecretKey;
            TotpValidated = totpValidated;
            EmailSignatureTemplateId = emailSignatureTemplateId;
            Poste = poste;
        }

        internal static Usager MapAdditionalFields(Usager usager, MySqlDataReader reader)
        {
            int signatureIdOrdinal = reader.GetOrdinal("email_signature_template_id");
            int posteOrdinal = reader.GetOrdinal("poste");

            usager.EmailSignatureTemplateId = reader.IsDBNull(signatureIdOrdinal) ? (int?)null : reader.GetInt32(signatureIdOrdinal);
            usager.Poste = reader.IsDBNull(posteOrdinal) ? null : reader.GetString(posteOrdinal);

            return usager;
        }

        public string ErreurLogin { get; set; }

        //Retourne l'ID du nom d'usager
        public static int GetUsagerIdParNom(string nomUsager)
        {
            nouvelleConnexion();

            connexion.Commande.Parameters.Add("@user", MySqlDbType.String).Value = nomUsager;
            connexion.Commande.CommandText = "select id from usager where nomUsager like @user;";

            connexion.Ouvrir();
            MySqlDataReader _data = connexion.ExecuteReader();

            int _id = 0;
            if (_data.Read())
            {
                _id = _data.GetInt32(0);
            }
            connexion.Fermer();

            return _id;
        }


        public static int GetUsagerIdParNumero(string numero)
        {
            connexion.ViderParametres();
            connexion.Commande.Parameters.Add("@numero", MySqlDbType.String).Value = numero ?? "";
            connexion.Commande.CommandText = "select id from usager where NoVendeur like @numero;";

            connexion.Ouvrir();
            MySqlDataReader _data = connexion.ExecuteReader();

            int _id = 0;
            if (_data.Read())
            {
                _id = _data.GetInt32(0);
            }
            connexion.Fermer();

            return _id;
        }

        public static string GetNomUsagerParId(int id)
        {
            nouvelleConnexion();

            connexion.Commande.CommandText = "SELECT NomUsager FROM usager WHERE Id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;

            MySqlDataReader _data = connexion.ExecuteReader();

            String _strNomUsager = "";

            if (_data.HasRows)
            {
                _data.Read();

                _strNomUsager = _data.GetString(0);


            }

            connexion.Fermer();

            return _strNomUsager;
        }

        public static string GetUsagerNomUsagerParId(int id)
        {
            nouvelleConnexion();

            connexion.Commande.CommandText = "SELECT nomusager FROM usager WHERE Id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;

            MySqlDataReader _data = connexion.ExecuteReader();

            String _strNomUsager = "";

            if (_data.Read())
            {
                _strNomUsager = _data.GetString(0);
            }

            connexion.Fermer();

            return _strNomUsager;
        }

        public static bool IsExisteParId(int id)
        {
            nouvelleConnexion();

            connexion.Commande.CommandText = "SELECT Id FROM usager WHERE Id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;

            MySqlDataReader _data = connexion.ExecuteReader();

            bool _bReturn = false;
            if (_data.HasRows)
                _bReturn = true;

            connexion.Fermer();
            connexion.ViderParametres();

            return _bReturn;
        }

        public static Object[] GetAuthentificationUsager(string courriel)
        {
            using (Connexion local = new Connexion(null, null, false, 0, null, null))
            {
                MySqlCommand commande = local.MySqlCommande;

                commande.Parameters.Add("@courriel", MySqlDbType.String).Value = courriel;

                commande.CommandText = "SELECT nbre_instance, estequipe FROM usager WHERE Courriel like @courriel and Actif=1;";
                commande.Connection.Open();

                MySqlDataReader _data = commande.ExecuteReader();
                Object[] _output = { false, -1, false }; // 0=> usager trouvé(bool), 1=>nbreinstance, 2=>estEquipe


                if (_data.Read())
                {
                    _output[0] = true;
                    _output[1] = _data.GetInt32(0);
                    _output[2] = Convert.ToBoolean(_data.GetInt16(1));
                }

                commande.Connection.Close();
                commande.Parameters.Clear();

                return _output;
            }
        }

        public void Ajouter()
        {

            using (Connexion local = new Connexion(true))
            {
                MySqlCommand commande = local.MySqlCommande;

                commande.Parameters.Add("@nomUsager", MySqlDbType.String).Value = NomUsager.Trim();
                commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32);
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.Parameters.Add("@prenom", MySqlDbType.String).Value = Prenom;
                commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Actif;
                commande.Parameters.Add("@modele", MySqlDbType.Int16).Value = Convert.ToInt16(Modele);
                commande.Parameters.Add("@noVendeur", MySqlDbType.String).Value = NoVendeur;
                commande.Parameters.Add("@tauxCommission", MySqlDbType.Double).Value = TauxCommission;
                commande.Parameters.Add("@menuParDefaut", MySqlDbType.Int16).Value = (int)MenuParDefaut;
                commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = Commentaire;
                commande.Parameters.Add("@motDePasse", MySqlDbType.String).Value = MotDePasse;
                commande.Parameters.Add("@EstEquipe", MySqlDbType.Int16).Value = EstEquipe;
                commande.Parameters.Add("@Langue", MySqlDbType.Int32).Value = Langue;
                commande.Parameters.Add("@CommissionAppliqueA", MySqlDbType.Int16).Value = CommissionAppliqueA;
                commande.Parameters.Add("@usagerAcomba", MySqlDbType.Int16).Value = Convert.ToInt16(UsagerAcomba);
                commande.Parameters.Add("@usagerComptoir", MySqlDbType.Int16).Value = Convert.ToInt16(UsagerComptoir);
                commande.Parameters.Add("@idModele", MySqlDbType.Int32).Value = IdModele;
                commande.Parameters.Add("@couponCaisse", MySqlDbType.Int16).Value = Convert.ToInt16(CouponCaisse);
                commande.Parameters.Add("@impCoupon", MySqlDbType.String).Value = ImprimanteCouponCaisse;
                commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = IdFournisseurService;
                commande.Parameters.Add("@instance", MySqlDbType.Int32).Value = NbreInstance;
                commande.Parameters.Add("@impRecu", MySqlDbType.String).Value = ImprimanteRecuDefault;
                commande.Parameters.Add("@passEmail", MySqlDbType.String).Value = MotDePasseCourriel;
                commande.Parameters.Add("@platforme", MySqlDbType.Int16).Value = (int)PlatformeCourrielUsager;
                commande.Parameters.Add("@pin", MySqlDbType.String).Value = NIP;
                commande.Parameters.Add("@visibilite", MySqlDbType.Int16).Value = Convert.ToInt16(VisibiliteUsager);
                commande.Parameters.Add("@license", MySqlDbType.Int16).Value = Convert.ToInt16((object)Licence);
                commande.Parameters.Add("@typeemploye", MySqlDbType.Int16).Value = Convert.ToInt16(TypeDEmploye);
                commande.Parameters.Add("@rappelPoinconApresDebutTravail", MySqlDbType.Time).Value = RappelPoinconApresDebutTravail.HasValue ? (object)RappelPoinconApresDebutTravail.Value : DBNull.Value;
                commande.Parameters.Add("@depoinconApresDebutTravail", MySqlDbType.Time).Value = DepoinconApresDebutTravail.HasValue ? (object)DepoinconApresDebutTravail.Value : DBNull.Value;
                commande.Parameters.Add("@depoinconHeureJournee", MySqlDbType.Time).Value = DepoinconHeureJournee.HasValue ? (object)DepoinconHeureJournee.Value : DBNull.Value;
                commande.Parameters.Add("@totpSecretKey", MySqlDbType.String).Value = TotpSecretKey;
                commande.Parameters.Add("@totpValidated", MySqlDbType.Int16).Value = Convert.ToInt16(TotpValidated);
                commande.Parameters.Add("@emailSignatureTemplateId", MySqlDbType.Int32).Value = EmailSignatureTemplateId.HasValue ? (object)EmailSignatureTemplateId.Value : DBNull.Value;
                commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste != null ? (object)Poste : DBNull.Value;

                if (!Modele)
                    commande.Parameters["@idSuccursale"].Value = IdSuccursale;
                else
                    commande.Parameters["@idSuccursale"].Value = -1;

                commande.CommandText = "INSERT INTO usager VALUES (null, @nomUsager, @idSuccursale, @nom, @prenom, @actif, " +
                    "@modele, @noVendeur, @tauxCommission, @menuParDefaut, @courriel, @commentaire, @MotDePasse,@EstEquipe," +
                    "@Langue,@CommissionAppliqueA,@usagerAcomba, @usagerComptoir, @idModele, @couponCaisse, @impCoupon, @idFs, '', @instance," +
                    "@impRecu, 0, @passEmail,@platforme,@pin,@visibilite,@license,@typeemploye, @rappelPoinconApresDebutTravail, " +
                    "@depoinconApresDebutTravail, @depoinconHeureJournee, @totpSecretKey, @totpValidated, @emailSignatureTemplateId, @poste);";
                commande.Connection.Open();
                commande.ExecuteNonQuery();

                commande.Connection.Close();
                commande.Parameters.Clear();

                Id = Convert.ToInt32(commande.LastInsertedId);
            }

            if (Permissions != null)
                Permissions.Enregistrer(Id);
        }

        public void Modifier()
        {
            using (Connexion local = new Connexion(true))
            {
                MySqlCommand commande = local.MySqlCommande;

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
                commande.Parameters.Add("@nomUsager", MySqlDbType.String).Value = NomUsager.Trim();
                commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32);
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.Parameters.Add("@prenom", MySqlDbType.String).Value = Prenom;
                commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Actif;
                commande.Parameters.Add("@modele", MySqlDbType.Int16).Value = Convert.ToInt16(Modele);
                commande.Parameters.Add("@noVendeur", MySqlDbType.String).Value = NoVendeur;
                commande.Parameters.Add("@tauxCommission", MySqlDbType.Double).Value = TauxCommission;
                commande.Parameters.Add("@menuParDefaut", MySqlDbType.Int16).Value = (int)MenuParDefaut;
                commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = Commentaire;
                commande.Parameters.Add("@motDePasse", MySqlDbType.String).Value = MotDePasse;
                commande.Parameters.Add("@EstEquipe", MySqlDbType.Int16).Value = EstEquipe;
                commande.Parameters.Add("@Langue", MySqlDbType.Int32).Value = Langue;
                commande.Parameters.Add("@CommissionAppliqueA", MySqlDbType.Int16).Value = CommissionAppliqueA;
                commande.Parameters.Add("@usagerAcomba", MySqlDbType.Int16).Value = Convert.ToInt16(UsagerAcomba);
                commande.Parameters.Add("@usagerComptoir", MySqlDbType.Int16).Value = Convert.ToInt16(UsagerComptoir);
                commande.Parameters.Add("@idModele", MySqlDbType.Int32).Value = IdModele;
                commande.Parameters.Add("@couponCaisse", MySqlDbType.Int16).Value = Convert.ToInt16(CouponCaisse);
                commande.Parameters.Add("@impCoupon", MySqlDbType.String).Value = ImprimanteCouponCaisse;
                commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = IdFournisseurService;
                commande.Parameters.Add("@instance", MySqlDbType.Int32).Value = NbreInstance;
                commande.Parameters.Add("@impRecu", MySqlDbType.String).Value = ImprimanteRecuDefault;
                commande.Parameters.Add("@passEmail", MySqlDbType.String).Value = MotDePasseCourriel;
                commande.Parameters.Add("@platforme", MySqlDbType.Int16).Value = (int)PlatformeCourrielUsager;
                commande.Parameters.Add("@pin", MySqlDbType.String).Value = NIP;
                commande.Parameters.Add("@visibilite", MySqlDbType.Int16).Value = Convert.ToInt16(VisibiliteUsager);
                commande.Parameters.Add("@license", MySqlDbType.Int16).Value = Convert.ToInt16((object)Licence);
                commande.Parameters.Add("@typeemploye", MySqlDbType.Int16).Value = Convert.ToInt16(TypeDEmploye);
                commande.Parameters.Add("@rappelPoinconApresDebutTravail", MySqlDbType.Time).Value = RappelPoinconApresDebutTravail.HasValue ? (object)RappelPoinconApresDebutTravail.Value : DBNull.Value;
                commande.Parameters.Add("@depoinconApresDebutTravail", MySqlDbType.Time).Value = DepoinconApresDebutTravail.HasValue ? (object)DepoinconApresDebutTravail.Value : DBNull.Value;
                commande.Parameters.Add("@depoinconHeureJournee", MySqlDbType.Time).Value = DepoinconHeureJournee.HasValue ? (object)DepoinconHeureJournee.Value : DBNull.Value;
                commande.Parameters.Add("@totpSecretKey", MySqlDbType.String).Value = TotpSecretKey;
                commande.Parameters.Add("@totpValidated", MySqlDbType.Int16).Value = Convert.ToInt16(TotpValidated);
                commande.Parameters.Add("@emailSignatureTemplateId", MySqlDbType.Int32).Value = EmailSignatureTemplateId.HasValue ? (object)EmailSignatureTemplateId.Value : DBNull.Value;
                commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste != null ? (object)Poste : DBNull.Value;

                if (!Modele)
                    commande.Parameters["@idSuccursale"].Value = IdSuccursale;
                else
                    commande.Parameters["@idSuccursale"].Value = -1;

                commande.CommandText = "UPDATE usager SET NomUsager = @nomUsager, IdSuccursale=@idSuccursale, Nom=@nom, Prenom=@prenom, " +
                   " Actif=@actif, NoVendeur=@noVendeur, MenuParDefaut=@menuParDefaut, TauxCommission=@tauxCommission, " +
                   " Courriel=@courriel, Commentaires=@commentaire, modele = @modele, MotDePasse = @motDePasse, EstEquipe = @EstEquipe," +
                   " Langue=@Langue,CommissionAppliqueA=@CommissionAppliqueA,usagerAcomba=@usagerAcomba, usagercomptoir = @usagerComptoir," +
                   " idmodele = @idmodele, coupon_caisse = @couponCaisse, imprimante_coupon_caisse = @impCoupon, idfournisseurservice = @idFs, " +
                   " nbre_instance = @instance, imprimante_recu_default = @impRecu, mot_de_passe_courriel = @passEmail, platforme_courriel = @platforme,nip = @pin,visibilite = @visibilite," +
                   " licence = @license, type_employe = @typeemploye, rappel_poincon_apres_debut_travail = @rappelPoinconApresDebutTravail," +
                   " depoincon_apres_debut_travail = @depoinconApresDebutTravail,depoincon_heure_journee = @depoinconHeureJournee," +
                   " totp_secret_key = @totpSecretKey, totp_validated = @totpValidated, email_signature_template_id = @emailSignatureTemplateId, poste = @poste WHERE Id=@id";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        public void Enregistrer()
        {
            if (IsExisteParId(Id))
                Modifier();
            else
                Ajouter();
        }

        public void UpdatePlatformeCourriel()
        {
            using (Connexion local = new Connexion(true))
            {
                MySqlCommand commande = local.MySqlCommande;

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
                commande.Parameters.Add("@platforme", MySqlDbType.Int16).Value = (int)PlatformeCourrielUsager;

                commande.CommandText = "UPDATE usager SET platforme_courriel = @platforme WHERE Id=@id";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        public void UpdateImprimanteEtiquetteExpedition()
        {
            connexion.Commande.Parameters.Add("@imp", MySqlDbType.String).Value = ImprimanteEtiquetteExpedition;
            connexion.Commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = Id;

            connexion.Commande.CommandText = "update usager set imprimante_etiquette_expedition = @imp where id = @idUser;";

            connexion.ExecuteNonQuery();
        }

#if false // déjà déclaré dans Usager.MfaEtAppareils.cs
        public partial class License
        {
            public int Id { get; set; }
            public string Code { get; set; }
            public string Type { get; set; }
            public decimal Cout { get; set; }
            public int PrixEnPoint { get; set; }
        }

        public partial class TypeEmploye
        {
            public int Id { get; set; }
            public string Code { get; set; }
            public string Type { get; set; }
        }
#endif
        public License Licence { get; set; }
        public TypeEmploye TypeDEmploye { get; set; }

        public TimeSpan? RappelPoinconApresDebutTravail { get; set; }
        public TimeSpan? DepoinconApresDebutTravail { get; set; }
            
        public TimeSpan? DepoinconHeureJournee { get; set; }
        public string TotpSecretKey { get; set; }
        public bool TotpValidated { get; set; }

    }

}
