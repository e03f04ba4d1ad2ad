using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
	public class Transactionss
	{
		//SOUS-CLASSES ET TYPES INTERNES
		public enum TypeProjet : int { aucun=0, contracteur = 1, multiple=2 }

		//ATTRIBUTS
		public static ConnexionMySQL connexion = new ConnexionMySQL(); //Object de connexion à la bd
		
		
		public Notification.TypeTransaction CeTypeTransaction; //Type de Transaction - soumission, bon de vente ou facture

		//PROPRIÉTÉS
		public int Id { get; set; }
		public int IdSuccursale { get; set; } //Numéro de la succursale où la transaction est encodée
		public int IdUsagerVendeur { get; set; } //Numéro du vendeur de la transaction
        public int IdUsagerVendeurModifie { get; set; } //Numéro du vendeur de la transaction.  Numéro peux être modifier par le technicien si parfois le technicien encode pour un autre vendeur.
                                                        //IdUsagerVendeur sera , dans ce cas celui du vendeur qui a été sélectionner pour les commissions et IdUsagerVendeurModifier celui du technicien a qui appartient la transaction.
        public int IdTypeBatiment { get; set; } //Numéro du type de bâtiment pour le calcul des rabais
		public int Reference { get; set; } //Numéro de la transaction (référence unique à la table référence)
		public string NoClient { get; set; }//Numéro du client
		public string NomClient { get; set; }// added 21/08/2017 nom du clien 
		public string CommandeClient { get; set; }// added 21/08/2017 Commande client libre affichée sur les rapports. Par ex bon de commmande d'espace habitat
		public DateTime DateTransaction { get; set; } //Date de la transaction
		public int ExemptionTPS { get; set; } //Si le bool est true, le client est exempté de la TPS. False sinon.
		public int ExemptionTVP { get; set; } //Si le bool est true, le client est exempté de la TVP. False sinon.
		public string ExpedieA1 { get; set; } //1re ligne de l'adresse d'expédition
		public string ExpedieA2 { get; set; } //2e ligne de l'adresse d'expédition
		public string ExpedieA3 { get; set; } //3e ligne de l'adresse d'expédition
		public string ExpedieA4 { get; set; } //4e ligne de l'adresse d'expédition
		public DateTime DateTransfert { get; set; } //Date du transfert de la transaction si c'est une facture
		public DateTime DateRequise { get; set; } //Date de livraison demandée par le client
		public decimal TotalTransaction { get; set; } //Total de la transaction
		public decimal TVP { get; set; } //Montant de la TVP calculée sur la transaction
		public decimal TPS { get; set; } //Montant de la TPS calculée sur la transaction
		public decimal TauxTVP { get; set; } //Taux de la TVP utilisée pour la transaction
		public decimal TauxTPS { get; set; } //Taux de la TPS utilisée pour la transaction
		public string LibelleTaxe1 { get; set; } //Libellé d'une taxe purement informatif pour l'affichage dans les documents papier
		public string LibelleTaxe2 { get; set; } //Libellé d'une taxe purement informatif pour l'affichage dans les documents papier
		public string ExpediePar { get; set; } //Méthode utilisée pour expédier une transaction
		public decimal Retenue { get; set; } //Montant de la retenue sur facture
		public int Projet { get; set; }

        public TypeProjet TypeDeProjet { get; set; }

		//CONSTRUCTEUR
		public Transactionss(Transactionss t)
		{
			this.IdSuccursale = t.IdSuccursale;
			this.IdUsagerVendeur = t.IdUsagerVendeur;
            IdUsagerVendeurModifie = t.IdUsagerVendeurModifie;
			this.IdTypeBatiment = t.IdTypeBatiment;
			this.Reference = 0;
			this.CeTypeTransaction = t.CeTypeTransaction;
			this.NoClient = t.NoClient;
			this.NomClient = t.NomClient;
			CommandeClient = t.CommandeClient;
			this.DateTransaction = t.DateTransaction;
			this.ExemptionTPS = t.ExemptionTPS;
			this.ExemptionTVP = t.ExemptionTVP;
			this.ExpedieA1 = t.ExpedieA1;
			this.ExpedieA2 = t.ExpedieA2;
			this.ExpedieA3 = t.ExpedieA3;
			this.ExpedieA4 = t.ExpedieA4;
			this.DateTransfert = t.DateTransfert;
			this.DateRequise = t.DateRequise;
			this.TotalTransaction = t.TotalTransaction;
			this.TVP = t.TVP;
			this.TPS = t.TPS;
			this.TauxTVP = t.TauxTVP;
			this.TauxTPS = t.TauxTPS;
			this.ExpediePar = t.ExpediePar;
			this.Retenue = t.Retenue;
			this.Projet = t.Projet;
			this.LibelleTaxe1 = t.LibelleTaxe1;
			this.LibelleTaxe2 = t.LibelleTaxe2;
			NoClient = t.NoClient;
			NomClient = t.NomClient;

			//CHANGE 2017-06-09
			this.TypeDeProjet = t.TypeDeProjet;
		}

		public Transactionss()
		{
		}

		//CONSTRUCTEUR
		public Transactionss(int id, int idSuccursale, int idUsagerVendeur, int idUsagerVendeurModifie, int idTypeBatiment, int reference, int typeTransaction, string noClient, string nomClient, string commandeClient,
		DateTime dateTransaction, int exemptionTPS, int exemptionTVP, string expedieA1, string expedieA2, string expedieA3, string expedieA4, DateTime dateTransfert, DateTime dateRequise, decimal totalTransaction,
		decimal tvp, decimal tps, decimal tauxTVP, decimal tauxTPS, string expediePar, string libelleTaxe1, string libelleTaxe2, decimal retenue, int projet, TypeProjet typeProjet)
		{
			this.Id = id;
			this.IdSuccursale = idSuccursale;
			this.IdUsagerVendeur = idUsagerVendeur; 
            IdUsagerVendeurModifie = idUsagerVendeurModifie;
			this.IdTypeBatiment = idTypeBatiment;
			this.Reference = reference;
			this.CeTypeTransaction = (Notification.TypeTransaction)typeTransaction;
			this.NoClient = noClient;
			this.NomClient = nomClient;
			CommandeClient = commandeClient;
			this.DateTransaction = dateTransaction;
			this.ExemptionTPS = exemptionTPS;
			this.ExemptionTVP = exemptionTVP;
			this.ExpedieA1 = expedieA1;
			this.ExpedieA2 = expedieA2;
			this.ExpedieA3 = expedieA3;
			this.ExpedieA4 = expedieA4;
			this.DateTransfert = dateTransfert;
			this.DateRequise = dateRequise;
			this.TotalTransaction = totalTransaction;
			this.TVP = tvp;
			this.TPS = tps;
			this.TauxTVP = tauxTVP;
			this.TauxTPS = tauxTPS;
			this.ExpediePar = expediePar;
			this.LibelleTaxe1 = libelleTaxe1;
			this.LibelleTaxe2 = libelleTaxe2;
			this.Retenue = retenue;
			this.Projet = projet;
			this.TypeDeProjet = typeProjet;
		}

		public static Transactionss GetTransactionParReference(int reference)
		{
            // Parameters are added to the shared static command and never cleared here, so
            // whatever parameters remain from an earlier call stay on it; this relies on
            // ConnexionMySQL handling that between calls.
            connexion.Commande.CommandText = "SELECT * FROM transaction WHERE Reference=@reference";
			connexion.Commande.Parameters.Add("@reference", MySqlDbType.Int32);
			connexion.Commande.Parameters["@reference"].Value = reference;
			MySqlDataReader reader = connexion.ExecuteReader();

			Transactionss ceTransaction = null;

			//On crée l'objet seulement la transaction à été trouvée
			if (reader.Read())
			{
				// Columns are read by position, so the table's column order must match this
				// constructor's parameter order exactly; a reordered or inserted column shifts
				// every later value. Column 29 is read as a 16-bit integer and cast to TypeProjet.
				ceTransaction = new Transactionss(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2),reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetString(7),
				reader.GetString(8), reader.GetString(9), reader.GetDateTime(10), reader.GetInt32(11), reader.GetInt32(12), reader.GetString(13), reader.GetString(14),
				reader.GetString(15), reader.GetString(16), reader.GetDateTime(17), reader.GetDateTime(18), reader.GetDecimal(19), reader.GetDecimal(20), reader.GetDecimal(21), 
				reader.GetDecimal(22), reader.GetDecimal(23), reader.GetString(24), reader.GetString(25), reader.GetString(26), reader.GetDecimal(27),reader.GetInt32(28), (TypeProjet)reader.GetInt16(29));
			}

			// The reader is left to connexion.Fermer to close; the same reader pattern is used by
			// every query method in this class.
			connexion.Fermer();
			return ceTransaction;
		}

		//Méthode statique qui retourne une transaction trouvée par son numéro d'id transaction
		public static Transactionss GetTransactionParId(int idTransac)
		{
			connexion.Commande.CommandText = "SELECT * FROM transaction WHERE id=@idTransac";
			connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
			MySqlDataReader reader = connexion.ExecuteReader();

			Transactionss ceTransaction = null;

			//On crée l'objet seulement la transaction à été trouvée
			if (reader.Read())
			{
				// Same positional mapping as GetTransactionParReference; keep all four readers in
				// step when the table changes.
				ceTransaction = new Transactionss(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetString(7),
				reader.GetString(8), reader.GetString(9), reader.GetDateTime(10), reader.GetInt32(11), reader.GetInt32(12), reader.GetString(13), reader.GetString(14),
				reader.GetString(15), reader.GetString(16), reader.GetDateTime(17), reader.GetDateTime(18), reader.GetDecimal(19), reader.GetDecimal(20), reader.GetDecimal(21), 
				reader.GetDecimal(22), reader.GetDecimal(23), reader.GetString(24), reader.GetString(25), reader.GetString(26), reader.GetDecimal(27),reader.GetInt32(28), (TypeProjet)reader.GetInt16(29));
			}

			connexion.Fermer();
			return ceTransaction;
		}

		/// <summary>
		/// Only the first matching row is returned; if several transactions share the project and
		/// client number, the others are ignored and which one comes first is left to the database.
		/// </summary>
		public static Transactionss GetTransactionParIdProjetEtNoClient(int idProjet, string noClient)
		{
            connexion.Commande.CommandText = "SELECT * FROM transaction WHERE IdProjet=@idProjet AND NoClient=@noClient";
            connexion.Commande.Parameters.Add("@idProjet", MySqlDbType.Int32).Value = idProjet;

			connexion.Commande.Parameters.Add("@noClient", MySqlDbType.VarChar).Value = noClient;
			MySqlDataReader reader = connexion.ExecuteReader();

			Transactionss ceTransaction = null;

			//On crée l'objet seulement la transaction à été trouvée
			if (reader.Read())
			{
				ceTransaction = new Transactionss(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetString(7),
				reader.GetString(8), reader.GetString(9), reader.GetDateTime(10), reader.GetInt32(11), reader.GetInt32(12), reader.GetString(13), reader.GetString(14),
				reader.GetString(15), reader.GetString(16), reader.GetDateTime(17), reader.GetDateTime(18), reader.GetDecimal(19), reader.GetDecimal(20), reader.GetDecimal(21),
				reader.GetDecimal(22), reader.GetDecimal(23), reader.GetString(24), reader.GetString(25), reader.GetString(26), reader.GetDecimal(27), reader.GetInt32(28), (TypeProjet)reader.GetInt16(29));
			}

			connexion.Fermer();
			return ceTransaction;
		}

		//Méthode statique qui retourne une liste de transactions par son numéro de projet transaction
		public static List<Transactionss> GetListeTransactionParIdProjet(int idProjet)
		{
            // Returns an empty list, never null, when no transaction belongs to the project.
            connexion.Commande.CommandText = "SELECT * FROM transaction WHERE IdProjet=@idProjet";
            connexion.Commande.Parameters.Add("@idProjet", MySqlDbType.Int32).Value = idProjet;
			MySqlDataReader reader = connexion.ExecuteReader();

			var listeTransactions = new List<Transactionss>();
			while (reader.Read())
			{
				listeTransactions.Add(new Transactionss(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetString(7),
				  reader.GetString(8), reader.GetString(9), reader.GetDateTime(10), reader.GetInt32(11), reader.GetInt32(12), reader.GetString(13), reader.GetString(14),
				  reader.GetString(15), reader.GetString(16), reader.GetDateTime(17), reader.GetDateTime(18), reader.GetDecimal(19), reader.GetDecimal(20), reader.GetDecimal(21),
				  reader.GetDecimal(22), reader.GetDecimal(23), reader.GetString(24), reader.GetString(25), reader.GetString(26), reader.GetDecimal(27), reader.GetInt32(28), (TypeProjet)reader.GetInt16(29)));
			}

			connexion.Fermer();
			return listeTransactions;
		}

		//**********************************************
		//Méthode qui enregistre une transaction dans la BD
		//**********************************************
		public void Enregistrer()
		{
			// The existence check runs before the parameters are added, because it uses the same
			// shared command and closes it when done.
			bool existeDeja = transactionExiste(Id);
			long idInsere = 0;

			// "@id" is also added by transactionExiste on the same command, so it is added twice
			// here.
			connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
			connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = IdSuccursale;
			connexion.Commande.Parameters.Add("@idUsagerVendeur", MySqlDbType.Int32).Value = IdUsagerVendeur;
            connexion.Commande.Parameters.Add("@idUsagerVenderModifier", MySqlDbType.Int32).Value = IdUsagerVendeurModifie;
			connexion.Commande.Parameters.Add("@idTypeBatiment", MySqlDbType.Int32).Value = IdTypeBatiment;
			connexion.Commande.Parameters.Add("@typeTransaction", MySqlDbType.Int32).Value = (int)CeTypeTransaction;
			connexion.Commande.Parameters.Add("@noClient", MySqlDbType.VarChar).Value = NoClient;
			connexion.Commande.Parameters.Add("@nomClient", MySqlDbType.VarChar).Value = NomClient;
			connexion.Commande.Parameters.Add("@commandeClient", MySqlDbType.VarChar).Value = CommandeClient;
			connexion.Commande.Parameters.Add("@dateTransaction", MySqlDbType.DateTime).Value = DateTransaction;
			connexion.Commande.Parameters.Add("@exemptionTPS", MySqlDbType.Int32).Value = ExemptionTPS;
			connexion.Commande.Parameters.Add("@exemptionTVP", MySqlDbType.Int32).Value = ExemptionTVP;
			connexion.Commande.Parameters.Add("@expedieA1", MySqlDbType.VarChar).Value = ExpedieA1;
			connexion.Commande.Parameters.Add("@expedieA2", MySqlDbType.VarChar).Value = ExpedieA2;
			connexion.Commande.Parameters.Add("@expedieA3", MySqlDbType.VarChar).Value = ExpedieA3;
			connexion.Commande.Parameters.Add("@expedieA4", MySqlDbType.VarChar).Value = ExpedieA4;
			// Its value is filled in below, after all the other parameters.
			connexion.Commande.Parameters.Add("@dateTransfert", MySqlDbType.DateTime);
			connexion.Commande.Parameters.Add("@dateRequise", MySqlDbType.Date).Value = DateRequise;
			connexion.Commande.Parameters.Add("@totalTransaction", MySqlDbType.Decimal).Value = TotalTransaction;
			connexion.Commande.Parameters.Add("@tvp", MySqlDbType.Decimal).Value = TVP;
			connexion.Commande.Parameters.Add("@tps", MySqlDbType.Decimal).Value = TPS;
			connexion.Commande.Parameters.Add("@tauxTVP", MySqlDbType.Decimal).Value = TauxTVP;
			connexion.Commande.Parameters.Add("@tauxTPS", MySqlDbType.Decimal).Value = TauxTPS;
			connexion.Commande.Parameters.Add("@expediePar", MySqlDbType.VarChar).Value = ExpediePar;
			connexion.Commande.Parameters.Add("@libelleTaxe1", MySqlDbType.VarChar).Value = LibelleTaxe1;
			connexion.Commande.Parameters.Add("@libelleTaxe2", MySqlDbType.VarChar).Value = LibelleTaxe2;
			connexion.Commande.Parameters.Add("@retenue", MySqlDbType.Decimal).Value = Retenue;
			connexion.Commande.Parameters.Add("@projet", MySqlDbType.Int32).Value = Projet;
			// The enum is sent as its integer value: aucun=0, contracteur=1, multiple=2.
			connexion.Commande.Parameters.Add("@typeProjet", MySqlDbType.Int16).Value = (int)TypeDeProjet;

			// DateTime is a value type and is never null, so this test is always true and the
			// stored value is always DateTransfert itself; an unset date goes in as
			// DateTime.MinValue.
			if (DateTransfert != null)
				connexion.Commande.Parameters["@dateTransfert"].Value = DateTransfert;
			else
				connexion.Commande.Parameters["@dateTransfert"].Value = DateTime.MinValue;

			// An existing row keeps its Reference; only a new row receives a fresh one.
			if (existeDeja)
			{
				// Parameter names are matched regardless of case, which is why @ExpedieA1 and
				// @ExpediePar find the parameters added in lower camel case.
				connexion.Commande.CommandText = "UPDATE transaction SET IdSuccursale=@idSuccursale, IdUsagerVendeur=@idUsagerVendeur, IdUsagerVenderModifier=@idUsagerVenderModifier, IdTypeBatiment=@idTypeBatiment, TypeTransaction=@typeTransaction, NoClient=@noClient," +
				"CommandeClient = @commandeClient," + //Ajouté le 2017-08-21
				"NomClient = @nomClient, DateTransaction=@dateTransaction, ExemptionTPS=@exemptionTPS, ExemptionTVP=@exemptionTVP, ExpedieA1=@ExpedieA1, ExpedieA2=@ExpedieA2, ExpedieA3=@ExpedieA3, ExpedieA4=@ExpedieA4, " +
				"DateTransfert=@dateTransfert, DateRequise=@dateRequise, TotalTransaction=@totalTransaction, TVP=@tvp, TPS=@tps, TauxTVP=@tauxTVP, TauxTPS=@tauxTPS, LibelleTaxe1=@libelleTaxe1, " +
				"LibelleTaxe2=@libelleTaxe2, ExpediePar=@ExpediePar, Retenue=@retenue, IdProjet=@projet, TypeProjet=@typeProjet WHERE Id=@id;";
				connexion.ExecuteNonQuery();
				connexion.Fermer();
			}
			else
			{
				connexion.Commande.Parameters.Add("@reference", MySqlDbType.Int32);
				// The counter is read and incremented before the INSERT, so if the insert then
				// fails, that reference number is consumed but never used.
				Reference = Parametre.GetProchainTransactionEtIncrementer();
				connexion.Commande.Parameters["@reference"].Value = Reference;

				// Positional INSERT: the value list must follow the table's column order. The null
				// lets the database assign the Id, and the trailing 0 fills the column that
				// follows TypeProjet.
				connexion.Commande.CommandText = "INSERT INTO transaction VALUES (null, @idSuccursale, @idUsagerVendeur, @idUsagerVenderModifier, @idTypeBatiment, @reference, @typeTransaction, @noClient, @nomClient , @commandeClient, @dateTransaction, @exemptionTPS, @exemptionTVP, @ExpedieA1, @ExpedieA2, @ExpedieA3," +
					" @ExpedieA4, @dateTransfert, @dateRequise, @totalTransaction, @tvp, @tps, @tauxTVP, @tauxTPS, @ExpediePar, @libelleTaxe1, @libelleTaxe2, @retenue, @projet, @typeProjet,0);";
				connexion.ExecuteNonQuery();
				idInsere = connexion.Commande.LastInsertedId;
				connexion.Fermer();
			}

			if (!existeDeja)
			{
				// The new Id is the one generated by this command's own insert.
				Id = (int)idInsere;
			}

		}

		//Méthode qui vérifie si une transaction existe dans la BD selon son id
		public static bool transactionExiste(int id)
		{
			connexion.Commande.CommandText = "SELECT id FROM transaction WHERE id=@id";
			connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
			connexion.Commande.Parameters["@id"].Value = id;
			MySqlDataReader reader = connexion.ExecuteReader();

			bool res = reader.HasRows;
			connexion.Fermer();
			return res;
		}

		//Méthode qui retourne le numéro d'id de la dernière transaction
		public static int GetDernierId()
		{
			connexion.Commande.CommandText = "SELECT Id FROM transaction ORDER BY id DESC LIMIT 1";
			MySqlDataReader reader = connexion.ExecuteReader();
			// Read's result is not checked, so on an empty table GetInt32 throws.
			reader.Read();
			int id = reader.GetInt32(0);
			connexion.Fermer();

			return id;
		}

		//Méthode qui retourne le prochain numéro de séquence d'un article dans une transaction
		public static int GetProchaineSequence(int ceId)
		{
			connexion.Commande.CommandText = "SELECT MAX(Sequence) FROM Detail_Transaction WHERE IdTransaction=@idTransaction";
			connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32);
			connexion.Commande.Parameters["@idTransaction"].Value = ceId;
			MySqlDataReader reader = connexion.ExecuteReader();

			// MAX always returns exactly one row, which is NULL when the transaction has no lines;
			// that is why the IsDBNull branch, not this one, handles the empty case.
			if (reader.HasRows)
			{
				reader.Read();

				if (reader.IsDBNull(0))
				{
					connexion.Fermer();
					return 1;
				}
				else
				{
					int res = reader.GetInt32(0);
					connexion.Fermer();
					return (res + 1);
				}
			}
			else
			{
				connexion.Fermer();
				return 1;
			}
		}

		//Méthode qui supprime une transaction de la BD
		public void Delete()
		{
			connexion.Commande.CommandText = "delete from transaction where id = @idSupprimer;";
			connexion.Commande.Parameters.Add("@idSupprimer", MySqlDbType.Int32).Value = this.Id;
			connexion.ExecuteNonQuery();
		}

		/// <summary>
		/// Types not listed in the switch give an empty string. The cancelled type uses fixed
		/// English or French text instead of a Langue key.
		/// </summary>
		public static string TypeTransactionToString(Notification.TypeTransaction type)
		{
			string resultat = "";
			switch (type)
			{
				case Notification.TypeTransaction.bonDeVente:
					resultat = Langue.GetChaine("qbtnBonDeVente");
					break;

				case Notification.TypeTransaction.facture:
					resultat = Langue.GetChaine("Facture");
					break;

				case Notification.TypeTransaction.soumission:
					resultat = Langue.GetChaine("qbtnSoumission");
					break;

				case Notification.TypeTransaction.factureAnnulee:
					if (Langue.IsAnglais())
						resultat = "Purchase agreement canceled";
					else
						resultat = "Bon de vente annulé";
					break;


			}
			return resultat;
		}
	}
}
