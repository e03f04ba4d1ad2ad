/*
 * Holds the data of a customer account and, as nested classes, the records tied to it: phones, tax
 * exemptions, activities and leads, notes with appointments and attachments, contacts, branches
 * and delivery zones, ledger and report rows, transport agreements and shipping addresses. Almost
 * every type is a property bag whose constructor seeds its identifiers, leaving the rest to be set
 * afterwards through setters or public fields. The few pieces of logic are the signed amount kept
 * by InscriptionClient.Detail and the label lookup in EntenteTransport. In
 * InscriptionClient.Detail, the sign of the amount follows the debit or credit side and the
 * account category. Several nested enums copy numbers from sibling enums, so an int cast carries a
 * value from one to the other.
 */
using static Interfaces.Entites.Parametre;
using System;

namespace Interfaces.Comptabilite
{
	public class Client
	{
		public int IdClient { get; set; }
		/// <summary>
		/// Numero has no setter, so the constructor is the only place it can be given; it stays as
		/// passed, null included, for the life of the object.
		/// </summary>
		public string Numero { get; }
		public string CleTri { get; set; }
		public string Nom { get; set; }
		public string Prenom { get; set; }
		public string Adresse { get; set; }
		public string Ville { get; set; }
		public string CodePostal { get; set; }
		public int IdPays { get; set; }
		public int IdProvince { get; set; }
		/// <summary>
		/// These nullable ids start null when not assigned, while IdPays, IdProvince, IdRecevable
		/// and IdCredit are plain ints and start at 0.
		/// </summary>
		public int? IdTaxeGroupe { get; set; }
		public int? IdTermePaiement { get; set; }
		public int IdRecevable { get; set; }
		public int? IdTypeVente { get; set; }
		/// <summary>
		/// Until set, this is particulier, the first member of TypeClient.
		/// </summary>
		public TypeClient TypeDeClient { get; set; }
		public int IdCredit { get; set; }
		public decimal? LimiteCredit { get; set; }
		public string Courriel { get; set; }
		public string SiteWeb { get; set; }
		public int? IdVendeur { get; set; }
		public int? IdFacturerA { get; set; }
		public bool CompteCharge { get; set; }
		public bool AppliquerRabaisFacturation { get; set; }
		public Langue LangueDuClient { get; set; }
		public bool Actif { get; set; }
		public bool DesactiverCourriel { get; set; }
		public decimal? RetenueContractuelle { get; set; }
		public string NumeroNEQ { get; set; }
		public bool ImprimerCodeProduit { get; set; }
		public DateTime? DateCreation { get; set; }
		public bool DesactiverSuivis { get; set; }
		public string NumeroDOS { get; set; }
		public int? IdBanniere { get; set; }
		/// <summary>
		/// The members take 0 and 1 by declaration order, so reordering them changes what an int
		/// cast yields.
		/// </summary>
		public enum TypeClient { particulier, compagnie }

		/// <summary>
		/// Left unset, this is courriel and TypeFacturation is centraliser, the first member of
		/// each enum.
		/// </summary>
		public EnvoieEtatDeCompte EnvoieEtatCompte { get; set; }
		public string NumeroMarchand { get; set; }
		public string NumeroCompteChezTransporteur { get; set; }
		public TypeDeFacturation TypeFacturation { get; set; }
		public enum EnvoieEtatDeCompte { courriel, fax, papier }
		public enum TypeDeFacturation { centraliser, directe }

		/// <summary>
		/// Only the two identifiers come through here; every other property is filled by setters
		/// after construction. DesactiverSuivis is set false explicitly, which is also its default.
		/// </summary>
		public Client(int idClient, string numero)
		{
			IdClient = idClient;
			Numero = numero;
			DesactiverSuivis = false;
		}

		/// <summary>
		/// This phone row holds no reference to a Client object, only the IdClient number passed to
		/// its constructor.
		/// </summary>
		public class Telephone
		{
			public int IdTelephone { get; set; }
			public int IdClient { get; set; }
			public string Numero { get; set; }
			public string Poste { get; set; }
			/// <summary>
			/// The property has the same name as its enum type, which C# allows; the compiler picks
			/// the type or the property from the context of each use.
			/// </summary>
			public TypeTelephone TypeTelephone { get; set; }

			public Telephone(int idTel, int idClient, string num, string poste, TypeTelephone typeTel)
			{
				IdTelephone = idTel;
				IdClient = idClient;
				Numero = num;
				Poste = poste;
				TypeTelephone = typeTel;
			}
		}

		/// <summary>
		/// The ids and exemption number are fixed at construction. The tax abbreviation,
		/// description, currency and rate are public fields set afterwards, so a fresh object has
		/// null strings and a rate of 0.
		/// </summary>
		public class Exemption
		{
			public int IdTaxe { get; }
			public int IdClient { get; }
			public string NumeroExemption { get; }
			public string AbbreviationTaxe;
			public string DescriptionTaxe;
			public string Devise;
			public decimal Taux;

			public Exemption(int idTaxe, int idClient, string numExem)
			{
				IdTaxe = idTaxe;
				IdClient = idClient;
				NumeroExemption = numExem;
			}
		}

		/// <summary>
		/// Only IdActivite is set by the constructor. DateModification starts at DateTime.MinValue,
		/// Categorie at nouveauLead and Statut at nonSpecifie until they are assigned.
		/// </summary>
		public class Activite
		{
			public int IdActivite { get; set; }
			public int IdTypeActivite { get; set; }
			public int IdClient { get; set; }

			public Category Categorie { get; set; }
			public Status Statut { get; set; }

			public DateTime DateModification { get; set; }
			public DateTime? DateDu { get; set; }

			public TypeActivite TypeAct { get; set; }

			public int IdUsager { get; set; }

			public string Details_note { get; set; }
			public int IdNote { get; set; }

			/// <summary>
			/// Members are numbered 0 to 14 in order; for example avisera is 12, backorder 13 and
			/// reserve 14. The display enums below rely on these numbers, so inserting or moving a
			/// member here shifts them.
			/// </summary>
			public enum Status
			{
				nonSpecifie,
				actionRequise,
				enCours,
				prioritaire,
				arecontacter,
				complete,
				annule,
				enAttente,
				avenir,
				reporter,
				entransit,
				ouvert,
				avisera,
				backorder,
				reserve
			}
			/// <summary>
			/// Its five members share numbers 0 to 4 with the first five members of Status, so a
			/// cast between the two keeps the same name for those values. Any Status from complete
			/// (5) upward has no named member here.
			/// </summary>
			public enum StatusAfficher
			{
				nonSpecifie,
				actionRequise,
				enCours,
				prioritaire,
				arecontacter
			}
			/// <summary>
			/// The first five members line up with Status by position, 0 to 4. The last three copy
			/// Status.avisera, backorder and reserve, so they are 12, 13 and 14 rather than 5, 6
			/// and 7, and a cast from Status keeps the name for all eight.
			/// </summary>
			public enum StatusAfficherBonCommande
			{
				nonSpecifie,
				actionRequise,
				enCours,
				prioritaire,
				arecontacter,
				avisera = Status.avisera,
				backorder = Status.backorder,
				reserve = Status.reserve
			}

			/// <summary>
			/// The members match Category by position, from nouveauLead at 0 to rencontre at 3, so
			/// a cast either way keeps the name for those four.
			/// </summary>
			public enum CategoryAfficher
			{
				nouveauLead,
				note,
				suivi,
				rencontre,
			}
			public enum Category
			{
				nouveauLead,
				note,
				suivi,
				rencontre,
				projet,
				appel,
				email,
				tache
			}

			/// <summary>
			/// Each member copies its number from Category: suivi is 2, projet 4, appel 5, email 6
			/// and tache 7. nouveauLead, note and rencontre are left out, so casting them here
			/// yields an unnamed value.
			/// </summary>
			public enum CategorySuivi
			{
				suivi = Category.suivi,
				projet = Category.projet,
				appel = Category.appel,
				email = Category.email,
				tache = Category.tache
			}

			/// <summary>
			/// The numbers are explicit and not in declaration order: echantillon is 3 though it is
			/// listed after bonRetour at 4. Enum.GetValues returns members sorted by value, so
			/// echantillon comes before bonRetour there.
			/// </summary>
			public enum TypeActivite
			{
				activiteGenerales = 0,
				transaction = 1,
				appelService = 2,
				bonRetour = 4,
				echantillon = 3,
				boncommande = 5,
				bonRetourClient = 6,
			}
			/// <summary>
			/// This has the same names and numbers as Note.TypeVirtualMode but is a separate type,
			/// so moving a value between the two needs an explicit cast through int.
			/// </summary>
			public enum TypeVirtualMode
			{
				noteAucuneTransaction = 0,
				enteteTransaction = 1,
				noteTransaction = 2
			}

			public Activite(int idactivite)
			{
				IdActivite = idactivite;
			}

			/// <summary>
			/// The lead points back to an activity only through the IdActivite number, which its
			/// constructor leaves at 0.
			/// </summary>
			public class Lead
			{
				public int IdLead { get; set; }
				public TypeLead TypeDeLead { get; set; }

				public string Message { get; set; }

				public enum TypeLead
				{
					tentativecontact,
					acontacterfuture,
					contacte,
					mauvaislead,
					leadperdu,
					noncontacte,
					leadgagne,
					nouveauclient,
					NA
				}
				/// <summary>
				/// The numbers are explicit: NA is 7 though declared last, and assurance and radio
				/// follow at 8 and 9, so declaration order differs from numeric order.
				/// </summary>
				public enum Provenance
				{
					walkin = 0,
					reference = 1,
					publicite = 2,
					television = 3,
					coldcall = 4,
					internet = 5,
					courriel = 6,
					assurance = 8,
					radio = 9,
					NA = 7
				}

				public int IdActivite { get; set; }

				public DateTime DateCreation { get; set; }

				public int IdUsager { get; set; }

				public Provenance ProvenanceLead { get; set; }

				public Lead(int idlead)
				{
					IdLead = idlead;
				}
			}
		}

		/// <summary>
		/// The constructor sets the client id, the retailer type and its number; UrlHandle and
		/// NomSurShopify stay null until assigned.
		/// </summary>
		public class Regroupement
		{
			public enum TypeDetaillant
			{
				NA,
				rensatix,
				acomba
			}

			public int IdClient { get; set; }

			public TypeDetaillant TypeDeDetaillant { get; set; }

			public string NumeroAcomba { get; set; }

			public string UrlHandle { get; set; }

			public string NomSurShopify { get; set; }

			public Regroupement(int idclient, TypeDetaillant type, string numeroacomba)
			{
				IdClient = idclient;
				TypeDeDetaillant = type;
				NumeroAcomba = numeroacomba;
			}

			/// <summary>
			/// IdSuccursale and IdClient have no setters, so the constructor fixes them. Everything
			/// else, including the coordinates and Version, is set later.
			/// </summary>
			public class Succursale
			{
				public int IdSuccursale { get; }
				public int IdClient { get; }

				public string Nom { get; set; }
				public string Adresse { get; set; }
				public string Ville { get; set; }
				public string Pays { get; set; }
				public string Province { get; set; }
				public string CodePostal { get; set; }
				public string Telephone { get; set; }
				public bool DesactiverCueillette { get; set; }
				public bool DesactiverLivraison { get; set; }
				/// <summary>
				/// Both coordinates are null until set, so code reading them has to handle a branch
				/// with no position.
				/// </summary>
				public decimal? Latitude { get; set; }
				public decimal? Longitude { get; set; }
				public int Version { get; set; }
				public string NomSurShopify { get; set; }
				public bool UtiliseRensatix { get; set; }

				public Succursale(int idSucc, int idClient)
				{
					IdSuccursale = idSucc;
					IdClient = idClient;
				}

				/// <summary>
				/// IdSuccursale and IdClient are read-only after construction, while
				/// IdZoneLivraison alone keeps a setter.
				/// </summary>
				public class ZoneLivraison
				{
					public int IdZoneLivraison { get; set; }

					public int IdSuccursale { get; }
					public int IdClient { get; }

					public string Nom { get; set; }
					public int Rayon { get; set; }
					/// <summary>
					/// PrixMinimum and FraisLivraison are nullable and start null, whereas Rayon is
					/// an int and starts at 0.
					/// </summary>
					public decimal? PrixMinimum { get; set; }
					public decimal? FraisLivraison { get; set; }
					public string InformationSupplementaire { get; set; }
					public int Version { get; set; }

					public ZoneLivraison(int idZoneLiv, int idSucc, int idClient)
					{
						IdZoneLivraison = idZoneLiv;
						IdSuccursale = idSucc;
						IdClient = idClient;
					}
				}
			}

			/// <summary>
			/// With no constructor, every member starts at its default and is set by property.
			/// TypeDeResponsable defaults to commandeEnLigne, the only member of its enum.
			/// </summary>
			public class Responsable
			{
				public int IdClient { get; set; }
				public int IdUsager { get; set; }
				public string Nom { get; set; }
				public string Courriel { get; set; }
				/// <summary>
				/// Type here means the nested enum below, not System.Type, because member lookup
				/// finds the nested name first.
				/// </summary>
				public Type TypeDeResponsable { get; set; }

				public enum Type
				{
					commandeEnLigne
				}
			}

			/// <summary>
			/// This order record has no constructor: both flags start false and DateLivraison
			/// starts null.
			/// </summary>
			public class CommandeECommerce
			{
				public long ShopifyId { get; set; }
				public int IdMarchand { get; set; }
				public bool MarchandNotifie { get; set; }
				public bool BonVenteGenere { get; set; }
				public DateTime? DateLivraison { get; set; }

				/// <summary>
				/// The two external identifiers are fixed at construction, while the two nullable
				/// supplier links start null and are set later.
				/// </summary>
				public class Paiement
				{
					public string ShopifyPaymentId { get; }
					public long ShopifyOrderId { get; }
					public int? IdFactureFournisseur { get; set; }
					public int? IdPaiementFournisseur { get; set; }

					public Paiement(string shopifyPaymentId, long shopifyOrderId)
					{
						ShopifyPaymentId = shopifyPaymentId;
						ShopifyOrderId = shopifyOrderId;
					}
				}
			}

			/// <summary>
			/// Links a client id to a supplier id; both are read-only once constructed.
			/// </summary>
			public class Fournisseur
			{
				public int IdClient { get; }
				public int IdFournisseur { get; }

				public Fournisseur(int idClient, int idFourn)
				{
					IdClient = idClient;
					IdFournisseur = idFourn;
				}
			}
		}

		/// <summary>
		/// Only IdNote comes through the constructor. The optional dates are nullable and start
		/// null, and rv stays null unless an appointment object is attached.
		/// </summary>
		public class Note
		{
			public enum Module
			{
				client,
				transaction
			}

			/// <summary>
			/// This holds the same three values as Activite.TypeVirtualMode but is a distinct type;
			/// converting between them goes through int.
			/// </summary>
			public enum TypeVirtualMode
			{
				noteAucuneTransaction = 0,
				enteteTransaction = 1,
				noteTransaction = 2
			}

			/// <summary>
			/// Inside Note, Type means this enum rather than System.Type, so TypeDeNote is declared
			/// with the short name.
			/// </summary>
			public enum Type
			{
				note,
				pieceJointe
			}

			public enum NoteSysteme
			{
				usager,
				nonusager,
				pretafacturer
			}

			public enum TypeSignature
			{
				livraison,
				cueillette,
				transaction,
			}

			/// <summary>
			/// The constructor sets the note id and the occurrence id. The public fields EntryID
			/// and Participants start null and requeteParticipantsDone starts false.
			/// </summary>
			public class RendezVousNote
			{
				public string EntryID;
				public string Participants;
				public bool requeteParticipantsDone;

				public int IdNote_RV { get; set; }
				public int IdOccurence { get; set; }
				/// <summary>
				/// DateHeure and DateHeureFin are plain DateTime values that start at
				/// DateTime.MinValue, and nothing in this class compares them.
				/// </summary>
				public DateTime DateHeure { get; set; }
				public StatutRV Statut { get; set; }
				public string Lieu { get; set; }
				public DateTime DateHeureFin { get; set; }
				public bool TouteLaJournee { get; set; }
				public TempsRappel RappelTemps { get; set; }

				public enum StatutRV
				{
					avenir,
					reporter,
					annule,
					complete
				}

				/// <summary>
				/// The numbers are explicit and not contiguous, ranging from 0 to 1014. A stored
				/// int must equal one of them to map to a named member; any other int still casts
				/// but gives an unnamed value.
				/// </summary>
				public enum TempsRappel
				{
					aucun = 0,
					cinqmin = 5,
					quinzemin = 15,
					trentemin = 30,
					uneheure = 101,
					deuxheure = 102,
					douzeheure = 112,
					unjour = 1001,
					deuxjour = 1002,
					troisjour = 1003,
					quatrejours = 1004,
					unesemaine = 1007,
					deuxsemaine = 1014
				}

				public RendezVousNote(int idnote, int idocc)
				{
					IdNote_RV = idnote;
					IdOccurence = idocc;
				}

				/// <summary>
				/// This is separate from Note.Rappel: it is keyed by an appointment id rather than
				/// a note id, though both hold a user id and an optional date.
				/// </summary>
				public class Rappel
				{
					public int Idrendezvous_rappel { get; set; }
					public int IdUsager_Rappel { get; set; }
					public DateTime? Date_Rappel { get; set; }

					public Rappel(int idrvRp, int idusagerRp, DateTime? date)
					{
						Idrendezvous_rappel = idrvRp;
						IdUsager_Rappel = idusagerRp;
						Date_Rappel = date;
					}
				}

				public class Participant
				{
					public int IdParticipant { get; set; }
					public int IdNote { get; set; }
					public string StrParticipant { get; set; }
					public string Courriel { get; set; }

					/// <summary>
					/// The arguments are assigned in a different order from the parameters, with no
					/// effect on the result; the participant id is the first argument.
					/// </summary>
					public Participant(int idparticipant, int idnote, string participant, string courriel)
					{
						IdNote = idnote;
						StrParticipant = participant;
						IdParticipant = idparticipant;
						Courriel = courriel;
					}
				}
			}

			/// <summary>
			/// Only IdPJ can change after construction. The blob property holds the same array the
			/// caller passed, since arrays are reference types, so later writes to that array show
			/// through here.
			/// </summary>
			public class PieceJointe
			{
				public int IdPJ { get; set; }
				public int IdNote { get; }
				public string Nom { get; }
				public byte[] PieceJointe_Blob { get; }
				public string Extension { get; }

				public PieceJointe(int idPj, int idNote, string nom, byte[] pj_blob, string extension)
				{
					IdPJ = idPj;
					IdNote = idNote;
					Nom = nom;
					PieceJointe_Blob = pj_blob;
					Extension = extension;
				}
			}
			/// <summary>
			/// A null Date_Rappel is stored as given; the constructor makes no check on any
			/// argument.
			/// </summary>
			public class Rappel
			{
				public int IdNote_Rappel { get; set; }
				public int IdUsager_Rappel { get; set; }
				public DateTime? Date_Rappel { get; set; }

				public Rappel(int idnoteRp, int idusagerRp, DateTime? date)
				{
					IdNote_Rappel = idnoteRp;
					IdUsager_Rappel = idusagerRp;
					Date_Rappel = date;
				}
			}

			public int IdNote { get; set; }

			/// <summary>
			/// These are public fields rather than properties; both start false and are written
			/// directly.
			/// </summary>
			public bool HasPieceJointe;
			public bool EstSignature;

			public int IdClient { get; }
			public int IdUsager { get; set; }
			public string Titre { get; set; }
			public string Corps { get; set; }
			public DateTime Date { get; set; }
			public Type TypeDeNote { get; set; }
			public bool AfficherFacturation { get; set; }

			public DateTime? DateRappel { get; set; }
			public int IdUsagerRappel { get; set; }
			public int? IdTransactionNote { get; set; }
			public DateTime? DateDeModification { get; set; }
			public DateTime? DateNote { get; set; }
			public DateTime? DatecompleteAnnule { get; set; }
			public DateTime? DateDu { get; set; }
			/// <summary>
			/// Notes reuse Activite's status and category enums, so the numbering rules described
			/// there also apply to StatutNote and CategoryNote.
			/// </summary>
			public Activite.Status StatutNote { get; set; }
			public bool? Vu { get; set; }
			public string NomUsager;
			public string NomUsagerModification;
			public int IdActivite { get; set; }
			public int IdUsagerModif { get; set; }
			public Activite.Category CategoryNote { get; set; }
			public NoteSysteme NoteDuSysteme { get; set; }
			/// <summary>
			/// The signature data lives in public fields: the string starts null, the type starts
			/// at livraison (its first member) and the reference at 0 until assigned.
			/// </summary>
			public string SignatureBase30;
			public TypeSignature TypeDeSignature;
			public int ReferenceSignature;
			public int IdLigneCommande { get; set; }
			public int IdUsagerDestination { get; set; }
			public bool Statut { get; set; }

			public RendezVousNote rv;

			public Note(int idNote)
			{
				IdNote = idNote;
			}
		}

		/// <summary>
		/// Everything except IdClient keeps a setter and can change after construction; the contact
		/// type is passed as an argument.
		/// </summary>
		public class Contact
		{
			public int IdContact { get; set; }
			public int IdClient { get; }
			public string Nom { get; set; }
			public string Telephone { get; set; }
			public string Poste { get; set; }
			public string Courriel { get; set; }
			public TypeContact TypeDeContact { get; set; }

			public Contact(int idContact, int idClient, string nom, string tel, string poste, string courriel, TypeContact type)
			{
				IdContact = idContact;
				IdClient = idClient;
				Nom = nom;
				// Telephone also names the nested class Client.Telephone, but the property
				// declared in Contact wins the lookup here, and this. makes that plain.
				this.Telephone = tel;
				Poste = poste;
				Courriel = courriel;
				TypeDeContact = type;
			}
		}

		/// <summary>
		/// The ids are fixed at construction; the two description fields are public and start null.
		/// </summary>
		public class Division
		{
			public int IdClient { get; }
			public int IdDivision { get; }
			public string DescriptionFr;
			public string DescriptionAn;

			public Division(int idClient, int idDivision)
			{
				IdClient = idClient;
				IdDivision = idDivision;
			}
		}

		/// <summary>
		/// Each nested row type declares its own TypeLigne, and the numbering is not shared. entete
		/// is 1 in Inscription, Paiement and GrandLivre but 0 in InscriptionGL and JournalVente, so
		/// these values must not be cast from one row type to another.
		/// </summary>
		public class TransfertClient
		{
			public class Inscription
			{
				public enum TypeLigne
				{
					detail,
					entete
				}

				public int IdInscription { get; set; }
				public int? IdFacture { get; set; }
				public string Numero { get; set; }
				public DateTime Date { get; set; }
				public string Reference { get; set; }
				public string NomClient { get; set; }
				public string NomVendeur { get; set; }
				public decimal? SousTotal { get; set; }
				public decimal? Taxe1 { get; set; }
				public decimal? Taxe2 { get; set; }
				public int IdRecevable { get; set; }
				public string Recevable { get; set; }
				public int IdDevise { get; set; }
				public string Devise { get; set; }
				public string TypeVenteFr;
				public string TypeVenteAn;
				public string CommandeClient { get; set; }
				/// <summary>
				/// This is typed with InscriptionClient.Type, declared further down in Client, so
				/// it takes one of that enum's four kinds.
				/// </summary>
				public InscriptionClient.Type TypeInscription { get; set; }
				public decimal? MtnInscription { get; set; }
				public decimal? Profit { get; set; }

				// pour les entété ce sont des valeur NULL
				public TypeLigne TypeDeLigne { get; set; }
			}

			public class InscriptionGL
			{
				public enum TypeLigne
				{
					entete,
					detail
				}
				public enum Module
				{
					transaction,
					paiementEtEscomptePaiement,
					echantillon,
					reglementDepot,
					reglementEchantillon,
					gainEtPerte,
					fournisseur,
					ecartCaisse
				}
				public int IdInscription { get; set; }
				public EcritureComptable.TypeInscription TypeInscriptionAff { get; set; }
				public int? IdRecevable { get; set; }
				public string Recevable { get; set; }
				public int? IdDevise { get; set; }
				public string Devise { get; set; }
				public string Numero { get; set; }
				public DateTime Date { get; set; }
				public string NomClient { get; set; }
				public string NumeroCompte { get; set; }
				public string Compte { get; set; }
				public decimal? Montant { get; set; }
				public TypeLigne TypeDeLigne { get; set; }
				public Module ModuleClient { get; set; }
				public int? IdReglement { get; set; }
				public int IdCompte { get; set; }
				public int Ordre { get; set; }
				public decimal? ExchangeRate { get; set; }
				public string Facture { get; set; }
				public string Commentaire { get; set; }
				public int IdSucc { get; set; }
			}

			public class JournalVente
			{
				public enum TypeLigne
				{
					entete,
					detail,
					recevable
				}
				public int IdInscription { get; set; }
				public int IdCategorie { get; set; }
				public string CodeCategorie { get; set; }
				public string NoFacture { get; set; }
				public string Produit { get; set; }
				public int? Stock { get; set; }
				public string GLVente { get; set; }
				public decimal? Vendant { get; set; }
				public string GLAchat { get; set; }
				public decimal? Coutant { get; set; }
				public string DescriptionFrCategorie { get; set; }
				public string DescriptionAnCategorie { get; set; }
				public int? IdRecevable { get; set; }
				public string Recevable { get; set; }
				public int? IdDevise { get; set; }
				public string Devise { get; set; }
				public TypeLigne TypeDeLigne { get; set; }
			}

			public class Paiement
			{
				public enum TypeLigne
				{
					detail,
					entete,
					autre
				}
				/// <summary>
				/// IdPaiement and IdTransaction are nullable, while Montant is a plain decimal that
				/// starts at 0.
				/// </summary>
				public int? IdPaiement { get; set; }
				public string Facture { get; set; }
				public string Reference { get; set; }
				public DateTime DateRef { get; set; }
				public string Client { get; set; }
				public string NomClient { get; set; }
				public decimal Montant { get; set; }
				public decimal? Escompte { get; set; }
				public DateTime DatePaye { get; set; }
				public int IdModePaiement { get; set; }
				public string ModePaiement { get; set; }
				public string Usager { get; set; }
				public int IdRecevable { get; set; }
				public string Recevable { get; set; }
				public int IdDevise { get; set; }
				public string Devise { get; set; }
				public int? IdTransaction { get; set; }
				public TypeLigne TypeDeLigne { get; set; }
				public int DividerHeight { get; set; }
			}

			public class GrandLivre
			{
				public enum TypeLigne
				{
					detail,
					entete,
					total
				}

				public int IdRecevable { get; set; }
				public string Recevable { get; set; }
				public int IdCompte { get; set; }
				public string NoCompte { get; set; }
				public string Compte { get; set; }
				/// <summary>
				/// Montant, TotalDebit, TotalCredit and DeviseEtrangere are non-nullable and start
				/// at 0; DeviseDefault alone can be null.
				/// </summary>
				public decimal Montant { get; set; }
				public decimal TotalDebit { get; set; }
				public decimal TotalCredit { get; set; }
				public decimal DeviseEtrangere { get; set; }
				public int IdDevise { get; set; }
				public string Devise { get; set; }
				public TypeLigne TypeDeLigne { get; set; }
				public decimal? DeviseDefault { get; set; }
				public int IdSucc { get; set; }
			}
		}

		/// <summary>
		/// Each object is one flat report row that joins inscription, client, currency and seller
		/// fields. With no constructor, every value is set by property.
		/// </summary>
		public class RapportClient
		{
			public enum Type
			{
				transaction,
				depot,
				paiement,
				echantillon,
				soldePrecedent,
				ecartCaisse
			}
			public enum TriePar
			{
				numero,
				nom,
				numeroVendeur,
				cleTri
			}
			public enum InclusionAgeDesComptes
			{
				seulementFacture,
				seulementDepot,
				tous
			}
			public enum Rapports
			{
				etatDeCompte,
				ageDesComptes,
				releveClient,
				listeDesClients,
				listeDesFactures,
				listeDesPaiements,
				appelsService
			}

			public int IdInscriptionClient { get; set; }
			public string Reference { get; set; }
			public string CommandeClient { get; set; }
			public DateTime Date { get; set; }
			public DateTime DateReference { get; set; }
			/// <summary>
			/// This is nullable, unlike TypeInscription in TransfertClient.Inscription, so a report
			/// row can carry no inscription kind.
			/// </summary>
			public InscriptionClient.Type? TypeInscription { get; set; }
			public int IdTermePaiement { get; set; }
			public string DescriptionTermePaiement { get; set; }
			public decimal Montant { get; set; }
			public decimal? Escompte { get; set; }
			public decimal Paye { get; set; }
			public int IdTransactionFacture { get; set; }
			public int IdTransaction { get; set; }
			public int IdDevise { get; set; }
			public string Devise { get; set; }
			public int IdClient { get; set; }
			public string NumeroClient { get; set; }
			public string NomClient { get; set; }
			public string AdresseClient1 { get; set; }
			public string AdresseClient2 { get; set; }
			public int IdRecevable { get; set; }
			public string Recevable { get; set; }
			public string NumeroVendeur { get; set; }
			public string Vendeur { get; set; }
			public string CleTri { get; set; }
			public Type TypeTransaction { get; set; }
			public Langue LangueClient { get; set; }
		}

		/// <summary>
		/// The constructor seeds the id and the sequence number, and the rest is set later. Its
		/// nested Detail rows hold the signed amounts of the entry.
		/// </summary>
		public class InscriptionClient
		{
			public InscriptionClient(int idIns, int num)
			{
				IdInscriptionClient = idIns;
				Numero = num;
			}

			public enum Type
			{
				ajustement,
				chargeInteret,
				facture,
				credit
			}

			public class Detail
			{
				/// <summary>
				/// This is the stored amount, starting at 0. Only SetMontant and
				/// SetMontantConcatene write it, so its sign follows their rules.
				/// </summary>
				private decimal montant = 0;
				public int IdDetail { get; set; }
				public int IdInscriptionClient { get; set; }
				public int IdCompte { get; set; }
				public int Ordre { get; set; }
				public EcritureComptable.Detail.DebitCredit EcritureDebitCredit { get; set; }
				public string DescriptionCompte { get; set; }

				public Detail(int idDtl, int idIns)
				{
					IdDetail = idDtl;
					IdInscriptionClient = idIns;
				}

				/// <summary>
				/// With pos true it returns the magnitude and drops the sign; with false it returns
				/// the stored signed value. For a stored -75, GetMontant(true) gives 75 and
				/// GetMontant(false) gives -75.
				/// </summary>
				public decimal GetMontant(bool pos)
				{
					if (pos == true)
						return Math.Abs(montant);
					else
						return montant;
				}

				/// <summary>
				/// Replaces the stored amount, with its sign taken from the side and the account
				/// category. On the debit side, avoirs, actifCirculant and depenses give a positive
				/// amount and any other category a negative one; on the credit side, capitaux,
				/// passif and revenus give positive and any other category negative. The sign of
				/// mtn itself is ignored: SetMontant(-40, debit, depenses) stores 40 and
				/// SetMontant(100, credit, avoirs) stores -100. Zero stays 0, and a side that is
				/// neither debit nor credit leaves the amount unchanged.
				/// </summary>
				public void SetMontant(decimal mtn, EcritureComptable.Detail.DebitCredit debitcredit, CompteGL.Categorie categorie)
				{
					if (debitcredit == EcritureComptable.Detail.DebitCredit.debit)
					{
						if (categorie == CompteGL.Categorie.avoirs || categorie == CompteGL.Categorie.actifCirculant ||
							categorie == CompteGL.Categorie.depenses)
							montant = Math.Abs(mtn);
						else
						{
							// Negating a positive input and keeping a negative one together give
							// minus the magnitude, so 25 and -25 both end up as -25.
							if (mtn > 0)
								montant = mtn * (-1);
							else
								montant = mtn;
						}
					}
					else if (debitcredit == EcritureComptable.Detail.DebitCredit.credit)
					{
						if (categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif ||
							categorie == CompteGL.Categorie.revenus)
							montant = Math.Abs(mtn);
						else
						{
							if (mtn > 0)
								montant = mtn * (-1);
							else
								montant = mtn;
						}
					}
				}

				/// <summary>
				/// Uses the same sign rules as SetMontant, but adds the result to the stored amount
				/// instead of replacing it. Starting from 0, adding (100, debit, depenses) gives
				/// 100, and then (30, credit, depenses) adds -30 for a total of 70. The running
				/// total starts at 0 on each new Detail, and a later SetMontant call discards it.
				/// </summary>
				public void SetMontantConcatene(decimal mtn, EcritureComptable.Detail.DebitCredit debitcredit, CompteGL.Categorie categorie)
				{
					if (debitcredit == EcritureComptable.Detail.DebitCredit.debit)
					{
						if (categorie == CompteGL.Categorie.avoirs || categorie == CompteGL.Categorie.actifCirculant ||
							categorie == CompteGL.Categorie.depenses)
							montant += Math.Abs(mtn);
						else
						{
							if (mtn > 0)
								montant += mtn * (-1);
							else
								montant += mtn;
						}
					}
					else if (debitcredit == EcritureComptable.Detail.DebitCredit.credit)
					{
						if (categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif ||
							categorie == CompteGL.Categorie.revenus)
							montant += Math.Abs(mtn);
						else
						{
							if (mtn > 0)
								montant += mtn * (-1);
							else
								montant += mtn;
						}
					}
				}
			}

			public int IdInscriptionClient { get; set; }
			/// <summary>
			/// Numero is an int here, while Client.Numero is a string.
			/// </summary>
			public int Numero { get; set; }
			public int IdClient { get; set; }
			public int? IdFacture { get; set; }
			public int IdPeriode { get; set; }
			public int? IdTermePaiement { get; set; }
			public int IdFactureA { get; set; }
			public int IdRecevable { get; set; }
			public DateTime Date { get; set; }
			public string Description { get; set; }
			/// <summary>
			/// ImpactAuGL and InscritAuGL are separate flags that both start false, and nothing in
			/// this class ties one to the other.
			/// </summary>
			public bool ImpactAuGL { get; set; }
			public bool InscritAuGL { get; set; }
			public decimal? ExchangeRate { get; set; }
			public Type TypeInscription { get; set; }
			public bool Renverser { get; set; }
			public int IdSuccursale { get; set; }
		}

		public class EcartCaisse
		{
			public int IdEcartCaisse { get; set; }
			public int Numero { get; set; }
			public int IdRecevable { get; }
			public int IdPeriode { get; set; }
			public DateTime Date { get; set; }
			public bool ImpactGL { get; }
			public bool InscritGL { get; }
			public int IdSuccursale { get; }

			/// <summary>
			/// The constructor sets only the id and the number; IdPeriode and Date stay at their
			/// defaults until they are set.
			/// </summary>
			public EcartCaisse(int idEcart, int num)
			{
				IdEcartCaisse = idEcart;
				Numero = num;
			}

			/// <summary>
			/// Every member is read-only, so a detail row is fixed once built, and changing a value
			/// means building a new row.
			/// </summary>
			public class Detail
			{
				public int IdDetail { get; }
				public int IdEcartCaisse { get; }
				public int IdFacture { get; }
				public decimal Montant { get; }

				public Detail(int idDtl, int idEcart, int idFact, decimal mtn)
				{
					IdDetail = idDtl;
					IdEcartCaisse = idEcart;
					IdFacture = idFact;
					Montant = mtn;
				}
			}

			/// <summary>
			/// Every member is read-only. Montant is stored exactly as passed, with no sign rule
			/// applied, unlike InscriptionClient.Detail.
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
			}
		}

		/// <summary>
		/// A per-client record of connection data, licence counts, enabled modules and install
		/// dates; only IdClient is fixed at construction.
		/// </summary>
		public class ControleRensatixArchive
		{
			public enum Rapports
			{
				clientsActifs,
				nePaiePlusFraisService
			}
			public enum TypeDeClient
			{
				detaillant,
				distributeur,
				detaillantEtDistributeur
			}
			public enum TypeDeClient2
			{
				proprietaireDeLicenceNonCloud,
				locateurNonCloud,
				rensatixCloud,
				fournisseur
			}
			/// <summary>
			/// Inside this class the name Regroupement means this enum, not the Client.Regroupement
			/// class, because the nested name is found first, so RegroupementClient has this enum
			/// type.
			/// </summary>
			public enum Regroupement
			{
				nonApplicable,
				solvaria,
				selnotra,
				solvariaMembreAcheteur,
				areaDesign
			}
			public enum Environnement
			{
				developpement,
				testing,
				production
			}
			public enum Platform
			{
				x86,
				x64
			}

			public int IdClient { get; }

			public string AdresseIPRDP { get; set; }
			public string UsernameRDP { get; set; }
			public string PasswordRDP { get; set; }
			public string NomVPN { get; set; }
			public string AdresseIPVPN { get; set; }
			public string UsernameVPN { get; set; }
			public string PasswordVPN { get; set; }
			public string NumeroAnyDesk { get; set; }
			public string PasswordAnyDesk { get; set; }
			public string InstructionsConnexion { get; set; }
			/// <summary>
			/// The licence and hosting counts are nullable and start null, while the module flags
			/// start false.
			/// </summary>
			public int? LicencesRensatix { get; set; }
			public int? LicencesMobile { get; set; }
			public bool NePaiePlus { get; set; }
			public bool GestionRensatix { get; set; }
			public bool CRM { get; set; }
			public bool BoutiqueEnLigne { get; set; }
			public bool Comptabilite { get; set; }
			public bool ApplicationMobile { get; set; }
			public Regroupement RegroupementClient { get; set; }
			public Environnement EnvironnementClient { get; set; }
			public Platform PlatformClient { get; set; }
			public DateTime? DemoInstalle { get; set; }
			public DateTime? CompagnieInstalle { get; set; }
			public DateTime? LancementOfficiel { get; set; }
			public bool EnsembleProduit { get; set; }
			public int? LicenceDatabaseCloud { get; set; }
			public int? HebergementComplet { get; set; }
			public int? HebergementWeb { get; set; }
			public int? Storage { get; set; }
			public bool CRMAbonnement { get; set; }
			/// <summary>
			/// TypeDeClient here is the nested enum of this class; until set, the value is
			/// detaillant, its first member.
			/// </summary>
			public TypeDeClient TypeClient { get; set; }


			public ControleRensatixArchive(int idClient)
			{
				IdClient = idClient;
			}

			/// <summary>
			/// This mirrors Note.PieceJointe but is keyed by client and fully read-only, IdPJ
			/// included.
			/// </summary>
			public class PieceJointe
			{
				public int IdPJ { get; }
				public int IdClient { get; }
				public string Nom { get; }
				public byte[] PieceJointe_Blob { get; }
				public string Extension { get; }

				public PieceJointe(int idPj, int idClient, string nom, byte[] pj_blob, string extension)
				{
					IdPJ = idPj;
					IdClient = idClient;
					Nom = nom;
					PieceJointe_Blob = pj_blob;
					Extension = extension;
				}
			}
		}

		public class EntenteTransport
		{
			public enum ModeDePaiement
			{
				collect,
				prepaid,
				prepaidAndCharge
			}

			public int IdEntente { get; set; }
			public int IdClient { get; }
			public int? IdFournisseur { get; set; }
			public int? IdFrequence { get; set; }
			/// <summary>
			/// ModePaiement may be null, and ModeDePaiementToString accepts that case.
			/// </summary>
			public ModeDePaiement? ModePaiement { get; set; }
			public decimal? ChargeTransport { get; set; }
			public bool Cueillette { get; set; }

			public EntenteTransport(int idEntente, int idClient)
			{
				IdEntente = idEntente;
				IdClient = idClient;
			}

			/// <summary>
			/// Maps a mode to a display label: null gives an empty string and each of the three
			/// members gives its fixed text. Any other int cast to the enum reaches default and
			/// also gives an empty string, so callers never get null back.
			/// </summary>
			public static string ModeDePaiementToString(ModeDePaiement? mode)
			{
				if (!mode.HasValue) return string.Empty;

				switch (mode.Value)
				{
					case ModeDePaiement.collect:
						return "Collect";
					case ModeDePaiement.prepaid:
						return "Prepaid";
					case ModeDePaiement.prepaidAndCharge:
						return "Prepaid & Charge";

					default:
						return string.Empty;
				}
			}
		}

		public class AdresseExpedition
		{
			public int IdAdresse { get; set; }
			public int IdClient { get; }
			public string Adresse { get; set; }
			public string Ville { get; set; }
			public string CodePostal { get; set; }
			public int IdPays { get; set; }
			public int IdProvince { get; set; }
			/// <summary>
			/// Province is a public text field kept beside the IdProvince number, and nothing here
			/// keeps the two in step.
			/// </summary>
			public string Province;
			/// <summary>
			/// This starts false, and nothing in this class limits how many addresses of one client
			/// have it set.
			/// </summary>
			public bool DefautDansBV { get; set; }

			public AdresseExpedition(int idAdr, int idClient)
			{
				IdAdresse = idAdr;
				IdClient = idClient;
			}
		}

		public class CatalogueFournisseur
		{
			public int IdClient { get; set; }
			public string CleActivation { get; set; }
			public bool CleActive { get; set; }

			/// <summary>
			/// All three values come through the constructor but keep setters, so the key and its
			/// active flag can change later.
			/// </summary>
			public CatalogueFournisseur(int idclient, string cleactivation, bool cleactive)
			{
				IdClient = idclient;
				CleActivation = cleactivation;
				CleActive = cleactive;
			}

			/// <summary>
			/// Pairs a client id with a category id; both values keep setters.
			/// </summary>
			public class CategorieIndisponible
			{
				public int IdClient { get; set; }
				public int IdCategorie { get; set; }

				public CategorieIndisponible(int idclient, int idcat)
				{
					IdClient = idclient;
					IdCategorie = idcat;
				}
			}
		}
	}
}
