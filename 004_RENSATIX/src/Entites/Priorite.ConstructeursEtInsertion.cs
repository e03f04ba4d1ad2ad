using MySqlConnector;
using System;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
	public partial class Transaction
	{
		public partial class Priorite
		{
#if false // déjà déclaré dans Transaction.FactureMisesAJourEtAdresse.cs
			public int IdPriorite { get; set; }
			/// <summary>
			/// Get-only properties can be set only by the constructors. Each constructor fills a
			/// different subset.
			/// </summary>
			public int IdLigneTransaction { get; }
			public int? IdLigneCommande { get; set; }
			public int? IdLigneTransfert { get; set; }
			public int IdSuccursale { get; }
			public DateTime Date { get; }
			public int Ordre { get; }
			public decimal Quantite { get; set; }
#endif
			public ReserveSur QteReserveSur { get; }
#if false // déjà déclaré dans Transaction.FactureMisesAJourEtAdresse.cs
			public string Vendeur;
			public string Succursale;
			public string Commande;
			public string UM;
			public string Produit;
			public string Description;
			public string Transfert;
			public DateTime DateRequise;
			public decimal QteRestantALivrer;
			public decimal QteVendue;
			public int Ligne;
			public int Reference;
			public int IdProduit;
			public int IdStock;
			public TypeLigne TypeDeLigne;
#endif

			/// <summary>
			/// Sets the branch, date, rank and reservation source, so an object built this way can
			/// be inserted directly.
			/// </summary>
			public Priorite(int idPriorite, int ordre, DateTime date, string vendeur, int reference, int ligne, decimal qte, ReserveSur res, string succ, string comm, string um, DateTime dateRequise, decimal qteRestantALivrer, int idSucc, int idLigneTransac, string transfert)
			{
				IdPriorite = idPriorite;
				Ordre = ordre;
				Date = date;
				Vendeur = vendeur;
				Reference = reference;
				Ligne = ligne;
				Quantite = qte;
				QteReserveSur = res;
				Succursale = succ;
				Commande = comm;
				UM = um;
				DateRequise = dateRequise;
				QteRestantALivrer = qteRestantALivrer;
				IdSuccursale = idSucc;
				IdLigneTransaction = idLigneTransac;
				Transfert = transfert;
			}

			/// <summary>
			/// Sets no Date, so an insert from this object stores the default DateTime day.
			/// </summary>
			public Priorite(int idPriorite, int ordre, DateTime dateRequise, int reference, int ligne, decimal qte, ReserveSur res, string succ, string comm, string um, int idLigneTransac, int idSucc, string vendeur, int? idLigneComm, int? idLigneTrans)
			{
				IdPriorite = idPriorite;
				Ordre = ordre;
				DateRequise = dateRequise;
				Reference = reference;
				Ligne = ligne;
				Quantite = qte;
				QteReserveSur = res;
				Succursale = succ;
				Commande = comm;
				UM = um;
				IdLigneTransaction = idLigneTransac;
				IdSuccursale = idSucc;
				Vendeur = vendeur;
				IdLigneCommande = idLigneComm;
				IdLigneTransfert = idLigneTrans;
			}

			/// <summary>
			/// Sets only display fields. IdPriorite, IdSuccursale, Date, Ordre, Quantite and
			/// QteReserveSur keep their default values.
			/// </summary>
			public Priorite(int idLigneTransaction, string vendeur, int reference, DateTime dateReq, int ligne, decimal qteRestantALivrer, string succursale, string um)
			{
				IdLigneTransaction = idLigneTransaction;
				Vendeur = vendeur;
				Reference = reference;
				DateRequise = dateReq;
				Ligne = ligne;
				QteRestantALivrer = qteRestantALivrer;
				Succursale = succursale;
				UM = um;
			}

			/// <summary>
			/// Carries product and stock details for display. IdSuccursale and Date are left at
			/// their default values.
			/// </summary>
			public Priorite(int idPriorite, int idLigneTransac, string produit, string descrip, decimal qteVendue, int ordre, decimal qte, ReserveSur res, string succ, string comm, int ligne, string um, int idProd, int idStck, TypeLigne type)
			{
				IdPriorite = idPriorite;
				IdLigneTransaction = idLigneTransac;
				Produit = produit;
				Description = descrip;
				QteVendue = qteVendue;
				Ordre = ordre;
				Quantite = qte;
				QteReserveSur = res;
				Succursale = succ;
				Commande = comm;
				Ligne = ligne;
				UM = um;
				IdProduit = idProd;
				IdStock = idStck;
				TypeDeLigne = type;
			}

			/// <summary>
			/// Minimal form holding exactly the values the insert methods bind, apart from the
			/// order and transfer line ids.
			/// </summary>
			public Priorite(int idPriorite, int idLigneTransac, int idSucc, DateTime date, int ordre, decimal qte, ReserveSur reserveSur)
			{
				IdPriorite = idPriorite;
				IdLigneTransaction = idLigneTransac;
				IdSuccursale = idSucc;
				Date = date;
				Ordre = ordre;
				Quantite = qte;
				QteReserveSur = reserveSur;
			}

			/// <summary>
			/// Insert dans la table transactions_priorité, mettre true pour inscrireMouvement si on veut que cette action inscrive un mouvement dans mouvement inventaire
			/// </summary>
			public void InsertSansOrdre(int idStck, bool inscrireMouvement)
			{
				using (Connexion cnn = new Connexion(true))
				{
					MySqlCommand commande = cnn.MySqlCommande;

					// All parameters for the later insert are bound here, before the select, so
					// the one command carries them into the insert. Only @idStck, @idSucc and
					// @reserveSur are read by the select.
					commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
					commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
					commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = IdLigneCommande;
					commande.Parameters.Add("@idLigneTransfert", MySqlDbType.Int32).Value = IdLigneTransfert;
					commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
					// Only the calendar day is stored. The time part of Date is dropped.
					commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
					commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
					// The enum is stored as its integer value in reserve_sur. Renumbering
					// ReserveSur would change the meaning of existing rows.
					commande.Parameters.Add("@reserveSur", MySqlDbType.Int16).Value = (int)QteReserveSur;
					// The new rank is one more than the highest rank already held at this branch
					// by lines on the same stock and the same reservation source. For example,
					// existing ranks 1, 2 and 4 give 5. With no row found, ordre stays 0 and
					// becomes 1.
					commande.CommandText = "select p.ordre from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc where dtl.idstock = @idStck and reserve_sur = @reserveSur order by p.ordre desc limit 1;";
					commande.Connection.Open();
					MySqlDataReader reader = commande.ExecuteReader();
					int ordre = 0;
					if (reader.Read())
						ordre = reader.GetInt32(0);
					ordre++;
					// The reader is closed before ExecuteNonQuery because MySqlConnector allows
					// only one open reader per connection.
					reader.Close();
					// @ordre is sent as Int16, so a rank above 32767 does not fit this parameter
					// type.
					commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
					// The values are positional and must follow the column order of
					// transactions_priorite. The leading null lets the server assign the key.
					commande.CommandText = "insert into transactions_priorite values(null, @idLigneTransac, @idLigneComm, @idLigneTransfert, @idSucc, @date, @ordre, @qte, @reserveSur);";
					commande.ExecuteNonQuery();
					commande.Connection.Close();
					commande.Parameters.Clear();
					// LastInsertedId belongs to the command's last execution, the insert, so it is
					// still readable after the connection is closed. It is narrowed to int.
					IdPriorite = (int)commande.LastInsertedId;
				}

				// A movement is only considered when the detail line can be found. A missing
				// product or stock id on the line is passed as 0.
				if (inscrireMouvement)
				{
					Transaction.Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId
						(IdLigneTransaction, null, null);
					if (detail != null)
					{
						MouvementInv inv = new MouvementInv(detail.IdProduit ?? 0, detail.IdStock ?? 0,
							Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(detail.IdTransaction).ToString(),
							string.Empty, Convert.ToDouble(Quantite), MouvementInv.Provenance.bv, MouvementInv.ActionPosee.creer,
							IdSuccursale, 0);
					}
				}

				// This refresh always runs, whether or not a movement was requested and whether or
				// not the detail line was found.
				Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction);
			}

			/// <summary>
			/// Insert dans la table transactions_priorité, mettre true pour inscrireMouvement si on veut que cette action inscrive un mouvement dans mouvement inventaire
			/// </summary>
			public void InsertSansOrdre2(MySqlCommand commande, int idStck, bool inscrireMouvement, int referenceTransaction)
			{
				commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
				commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
				commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = IdLigneCommande;
				commande.Parameters.Add("@idLigneTransfert", MySqlDbType.Int32).Value = IdLigneTransfert;
				commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
				commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
				commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
				commande.Parameters.Add("@reserveSur", MySqlDbType.Int16).Value = (int)QteReserveSur;
				commande.CommandText = "select p.ordre from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc where dtl.idstock = @idStck and reserve_sur = @reserveSur order by p.ordre desc limit 1;";
				
				// The caller's connection is expected to be open already. This method never opens
				// or closes it.
				MySqlDataReader reader = commande.ExecuteReader();
				int ordre = 0;
				if (reader.Read())
					ordre = reader.GetInt32(0);
				ordre++;
				reader.Dispose();
				commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
				commande.CommandText = "insert into transactions_priorite values(null, @idLigneTransac, @idLigneComm, @idLigneTransfert, @idSucc, @date, @ordre, @qte, @reserveSur);";
				commande.ExecuteNonQuery();
				commande.Parameters.Clear();
				IdPriorite = (int)commande.LastInsertedId;

				if (inscrireMouvement)
				{
					Transaction.Detail detail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, IdLigneTransaction);
					if (detail != null)
					{
						// The transaction reference comes from referenceTransaction rather than
						// from a lookup on the detail's transaction.
						MouvementInv inv = new MouvementInv(commande, detail.IdProduit ?? 0, detail.IdStock ?? 0,
							referenceTransaction.ToString(),
							string.Empty, Convert.ToDouble(Quantite), MouvementInv.Provenance.bv, MouvementInv.ActionPosee.creer,
							IdSuccursale, 0, (CommandeContext)null);
					}
				}

				Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction, null, null, null);
			}

			/// <summary>
			/// Same rank rule as InsertSansOrdre, but run against the database and address that are
			/// given. When a movement is written, it goes to that same database under the user
			/// idusager.
			/// </summary>
			public void InsertSansOrdreMobile(int idStck, bool inscrireMouvement, int referenceTransaction, int idusager, string database, string address)
			{
				using (Connexion cnn = new Connexion(database, address, true, 0, null, null))
				{
					MySqlCommand commande = cnn.MySqlCommande;

					commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
					commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
					commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = IdLigneCommande;
					commande.Parameters.Add("@idLigneTransfert", MySqlDbType.Int32).Value = IdLigneTransfert;
					commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
					commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
					commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
					commande.Parameters.Add("@reserveSur", MySqlDbType.Int16).Value = (int)QteReserveSur;
					commande.CommandText = "select p.ordre from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc where dtl.idstock = @idStck and reserve_sur = @reserveSur order by p.ordre desc limit 1;";
					commande.Connection.Open();
					MySqlDataReader reader = commande.ExecuteReader();
					int ordre = 0;
					if (reader.Read())
						ordre = reader.GetInt32(0);
					ordre++;
					reader.Close();
					commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
					commande.CommandText = "insert into transactions_priorite values(null, @idLigneTransac, @idLigneComm, @idLigneTransfert, @idSucc, @date, @ordre, @qte, @reserveSur);";
					commande.ExecuteNonQuery();
					commande.Connection.Close();
					commande.Parameters.Clear();
					IdPriorite = (int)commande.LastInsertedId;
				}

				if (inscrireMouvement)
				{
					GetDatabase db = new GetDatabase();
					Transaction.Detail detail = db.GetFacturation.GetDetailParId(IdLigneTransaction, database, address, 0, null, null);
					if (detail != null)
					{
						MouvementInv inv = new MouvementInv(detail.IdProduit ?? 0, detail.IdStock ?? 0,
							referenceTransaction.ToString(),
							string.Empty, Convert.ToDouble(Quantite), MouvementInv.Provenance.bv, MouvementInv.ActionPosee.creer,
							IdSuccursale, 0, true);
						// On this path the movement is written explicitly through InsertDuMobile,
						// using the same database and address.
						inv.InsertDuMobile(idusager, database, address, true);
					}
				}

				Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction, database, address, null);
			}

			/// <summary>
			/// Combines the caller-owned command of InsertSansOrdre2 with the mobile movement path.
			/// The lookup, movement and refresh all share the command.
			/// </summary>
			public void InsertSansOrdreMobile2(MySqlCommand commande, int idStck, bool inscrireMouvement, int referenceTransaction, int idusager, string database, string address)
			{
				commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
				commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
				commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = IdLigneCommande;
				commande.Parameters.Add("@idLigneTransfert", MySqlDbType.Int32).Value = IdLigneTransfert;
				commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
				commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
				commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
				commande.Parameters.Add("@reserveSur", MySqlDbType.Int16).Value = (int)QteReserveSur;
				commande.CommandText = "select p.ordre from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc where dtl.idstock = @idStck and reserve_sur = @reserveSur order by p.ordre desc limit 1;";
				
				MySqlDataReader reader = commande.ExecuteReader();
				int ordre = 0;
				if (reader.Read())
					ordre = reader.GetInt32(0);
				ordre++;
				reader.Dispose();
				commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
				commande.CommandText = "insert into transactions_priorite values(null, @idLigneTransac, @idLigneComm, @idLigneTransfert, @idSucc, @date, @ordre, @qte, @reserveSur);";
				commande.ExecuteNonQuery();
				commande.Parameters.Clear();
				IdPriorite = (int)commande.LastInsertedId;

				if (inscrireMouvement)
				{
					GetDatabase2 db = new GetDatabase2();
					Transaction.Detail detail = db.GetFacturation.GetDetailParId(commande, IdLigneTransaction);
					if (detail != null)
					{
						MouvementInv inv = new MouvementInv(detail.IdProduit ?? 0, detail.IdStock ?? 0,
							referenceTransaction.ToString(),
							string.Empty, Convert.ToDouble(Quantite), MouvementInv.Provenance.bv, MouvementInv.ActionPosee.creer,
							IdSuccursale, 0, true);
						inv.InsertDuMobile2(commande, idusager);
					}
				}

				// The command is passed so the refresh runs through the caller's connection.
				Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction, database, address, commande);
			}

			/// <summary>
			/// Insert avec ordre dans table transactions_priorité, mettre true pour inscrireMouvement si on veut que cette action inscrive un mouvement dans mouvement inventaire
			/// </summary>
			public void InsertAvecOrdre(bool inscrireMouvement)
			{
				using (Connexion cnn = new Connexion(true))
				{
					MySqlCommand commande = cnn.MySqlCommande;

					commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
					commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = IdLigneCommande;
					commande.Parameters.Add("@idLigneTransfert", MySqlDbType.Int32).Value = IdLigneTransfert;
					commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
					commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
					commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
					commande.Parameters.Add("@reserveSur", MySqlDbType.Int16).Value = (int)QteReserveSur;
					// Ordre is get-only and set only by the constructors. Objects built with the
					// third constructor insert rank 0.
					commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
					commande.CommandText = "insert into transactions_priorite values(null, @idLigneTransac, @idLigneComm, @idLigneTransfert, @idSucc, @date, @ordre, @qte, @reserveSur);";
					commande.Connection.Open();
					commande.ExecuteNonQuery();
					commande.Connection.Close();
					commande.Parameters.Clear();
					IdPriorite = (int)commande.LastInsertedId;
				}

				if (inscrireMouvement)
				{
					Transaction.Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(IdLigneTransaction, null, null);
					if (detail != null)
					{
						MouvementInv inv = new MouvementInv(detail.IdProduit ?? 0, detail.IdStock ?? 0,
							Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(detail.IdTransaction).ToString(),
							string.Empty, Convert.ToDouble(Quantite), MouvementInv.Provenance.bv, MouvementInv.ActionPosee.creer,
							IdSuccursale, 0);
					}
				}

				Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction);
			}

			/// <summary>
			/// Insert avec ordre dans table transactions_priorité, mettre true pour inscrireMouvement si on veut que cette action inscrive un mouvement dans mouvement inventaire
			/// </summary>
			public void InsertAvecOrdre2(MySqlCommand commande, bool inscrireMouvement)
			{
				commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
				commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = IdLigneCommande;
				commande.Parameters.Add("@idLigneTransfert", MySqlDbType.Int32).Value = IdLigneTransfert;
				commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
				commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
				commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
				commande.Parameters.Add("@reserveSur", MySqlDbType.Int16).Value = (int)QteReserveSur;
				commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
				commande.CommandText = "insert into transactions_priorite values(null, @idLigneTransac, @idLigneComm, @idLigneTransfert, @idSucc, @date, @ordre, @qte, @reserveSur);";
				commande.ExecuteNonQuery();
				commande.Parameters.Clear();
				IdPriorite = (int)commande.LastInsertedId;

				if (inscrireMouvement)
				{
					Transaction.Detail detail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, IdLigneTransaction);
					if (detail != null)
					{
						// The reference is looked up through the caller's command, so it can see
						// rows the caller has written on that connection.
						MouvementInv inv = new MouvementInv(commande, detail.IdProduit ?? 0, detail.IdStock ?? 0, Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParTransac(commande, 
							detail.IdTransaction).ToString(),
							string.Empty, Convert.ToDouble(Quantite), MouvementInv.Provenance.bv, MouvementInv.ActionPosee.creer,
							IdSuccursale, 0, (CommandeContext)null);
					}
				}

				Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction, null, null, null);
			}

			/// <summary>
			/// Insert avec ordre dans table transactions_priorité, mettre true pour inscrireMouvement si on veut que cette action inscrive un mouvement dans mouvement inventaire
			/// </summary>
			public void InsertAvecOrdreMobile2(MySqlCommand commande, bool inscrireMouvement, int idusager, string database, string address)
			{
				commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
				commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = IdLigneCommande;
				commande.Parameters.Add("@idLigneTransfert", MySqlDbType.Int32).Value = IdLigneTransfert;
				commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
				commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
				commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
				commande.Parameters.Add("@reserveSur", MySqlDbType.Int16).Value = (int)QteReserveSur;
				commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
				commande.CommandText = "insert into transactions_priorite values(null, @idLigneTransac, @idLigneComm, @idLigneTransfert, @idSucc, @date, @ordre, @qte, @reserveSur);";
				commande.ExecuteNonQuery();
				commande.Parameters.Clear();
				IdPriorite = (int)commande.LastInsertedId;

				if (inscrireMouvement)
				{
					GetDatabase2 db = new GetDatabase2();
					Transaction.Detail detail = db.GetFacturation.GetDetailParId(commande, IdLigneTransaction);
					if (detail != null)
					{
						MouvementInv inv = new MouvementInv(detail.IdProduit ?? 0, detail.IdStock ?? 0, 
							db.GetFacturation.GetReferenceParTransac(commande, detail.IdTransaction).ToString(),
							string.Empty, Convert.ToDouble(Quantite), MouvementInv.Provenance.bv, MouvementInv.ActionPosee.creer,
							IdSuccursale, 0, true);
						inv.InsertDuMobile2(commande, idusager);
					}
				}

				Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction, database, address, commande);
			}

			/// <summary>
			/// Insert avec ordre dans table transactions_priorité, mettre true pour inscrireMouvement si on veut que cette action inscrive un mouvement dans mouvement inventaire
			/// </summary>
			public void InsertAvecOrdreMobile(bool inscrireMouvement, int idusager, string database, string address)
			{
				using (Connexion cnn = new Connexion(database, address, true, 0, null, null))
				{
					MySqlCommand commande = cnn.MySqlCommande;

					commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
					commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = IdLigneCommande;
					commande.Parameters.Add("@idLigneTransfert", MySqlDbType.Int32).Value = IdLigneTransfert;
					commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
					commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
					commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
					commande.Parameters.Add("@reserveSur", MySqlDbType.Int16).Value = (int)QteReserveSur;
					commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
					commande.CommandText = "insert into transactions_priorite values(null, @idLigneTransac, @idLigneComm, @idLigneTransfert, @idSucc, @date, @ordre, @qte, @reserveSur);";
					commande.Connection.Open();
					commande.ExecuteNonQuery();
					commande.Connection.Close();
					commande.Parameters.Clear();
					IdPriorite = (int)commande.LastInsertedId;
				}

				if (inscrireMouvement)
				{
					GetDatabase db = new GetDatabase();
					Transaction.Detail detail = db.GetFacturation.GetDetailParId(IdLigneTransaction, database, address, 0, null, null);
					if (detail != null)
					{
						MouvementInv inv = new MouvementInv(detail.IdProduit ?? 0, detail.IdStock ?? 0,
							db.GetFacturation.GetReferenceParTransac(detail.IdTransaction, database, address, true).ToString(),
							string.Empty, Convert.ToDouble(Quantite), MouvementInv.Provenance.bv, MouvementInv.ActionPosee.creer,
							IdSuccursale, 0, true);
						inv.InsertDuMobile(idusager, database, address, true);
					}
				}

				Methodes.UpdateInventaireEnLigne(IdSuccursale, null, IdLigneTransaction, database, address, null);
			}
		}
	}
}
