/*
 * Holds one payment term and reads and writes it as a row of the terme_paiement table through
 * MySqlConnector commands. Insert, InsertPourMigration and Update first turn every zero or
 * negative optional number on the object into null, then bind the properties as parameters. Each
 * database method opens its own Connexion inside a using block, runs one statement, closes the
 * connection and clears the parameters. The number is written only by UpdateNumero, not by Update.
 * The static helpers turn the two enums into English or French labels.
 */
using System;

namespace RENSATIX.Comptabilite
{
	public class TermePaiement
	{
		/// <summary>
		/// Kind of term; Insert and Update store it as its integer position, so payableSurLivraison
		/// is 0 and paiementPeriodique is 4, and reordering members would change what existing rows
		/// mean.
		/// </summary>
		public enum TypeDeTerme
		{
			payableSurLivraison,
			payableSelonDateFacture,
			payableSelonDateFixe,
			payableFinDuMois,
			paiementPeriodique
		}

		/// <summary>
		/// Also stored by position as an integer, e.g. mensuelle is saved as 3, so new members
		/// belong at the end.
		/// </summary>
		public enum TypeDePeriodicite
		{
			journaliere,
			hebdomadaire,
			deuxSemaine,
			mensuelle,
			trimestrielle,
			semestrielle,
		}

		/// <summary>
		/// Being a struct, a copy is made on each assignment or return, so changing a copy's
		/// properties leaves the original as it was.
		/// </summary>
		public struct StResultatTermePaiement
		{
			public decimal MtnPermis { get; set; }
			public System.DateTime EscomptePermisJusquau { get; set; }
			public bool EscomptePermis { get; set; }
			public bool PaiementPeriodique { get; set; }
			public int? IntervallePaiement { get; set; }
			public TypeDePeriodicite TypePeriodicite { get; set; }
			public string AbrTermePaiement { get; set; }
		}

		public int IdTermePaiement { get; set; }
		/// <summary>
		/// Get-only, so it is set only in the constructors; UpdateNumero changes the stored row,
		/// not this value.
		/// </summary>
		public string Numero { get; }
		public string Abreviation { get; set; }
		public string Description { get; set; }
		public TypeDeTerme TypeTerme { get; set; }
		public int? PaiementDu { get; set; }
		public decimal? Escompte { get; set; }
		public int? EscomptePermis { get; set; }
		public TypeDePeriodicite? TypePeriodicite { get; set; }
		public int? NbrePaiement { get; set; }
		public int? IntervallePaiement { get; set; }
		public int? NbreMoisSuivant { get; set; }
		public int? NbreMoisSuivantEsc { get; set; }
		public int? VerificationPmtEnRetard { get; set; }

		#region ComboBoxDisplayMember, ListView
		/// <summary>
		/// String concatenation treats a null Numero or Abreviation as empty, e.g. Numero "3" and
		/// Abreviation null give "3 - ".
		/// </summary>
		public string ComboBoxDisplayMember { get => this.Numero + " - " + this.Abreviation; }
		/// <summary>
		/// Pads the number to eight characters so descriptions line up, e.g. "N30" becomes "N30
		/// " followed by a space and the description; unlike the first display member this throws
		/// if Numero is null, as after the parameterless constructor.
		/// </summary>
		public string ComboBoxDisplayMember2 { get => this.Numero.PadRight(8, ' ') + " " + this.Description; }
		#endregion

		#region Constructeurs
		/// <summary>
		/// Optional values left out stay null; VerificationPmtEnRetard has no parameter here and is
		/// only set through its property.
		/// </summary>
		public TermePaiement(int id, string num, string abr, string descrip, TypeDeTerme type, int? paiementDu = null, decimal? esc = null, int? escPermis = null, TypeDePeriodicite? per = null, int? nbrePaiement = null, int? intPaiement = null, int? nbreMoisSuivant = null, int? nbreMoisSuivantEsc = null)
		{
			this.IdTermePaiement = id;
			this.Numero = num;
			this.Abreviation = abr;
			this.Description = descrip;
			this.TypeTerme = type;
			this.PaiementDu = paiementDu;
			this.Escompte = esc;
			this.EscomptePermis = escPermis;
			this.TypePeriodicite = per;
			this.NbrePaiement = nbrePaiement;
			this.IntervallePaiement = intPaiement;
			this.NbreMoisSuivant = nbreMoisSuivant;
			this.NbreMoisSuivantEsc = nbreMoisSuivantEsc;
		}

		/// <summary>
		/// Sets only the key and number, enough for calls that need just the id, such as Delete,
		/// EstUtilise or UpdateNumero.
		/// </summary>
		public TermePaiement(int id, string num)
		{
			this.IdTermePaiement = id;
			this.Numero = num;
		}

		public TermePaiement()
		{
		}
		#endregion

		#region Function

		/// <summary>
		/// Writes this term as a new row and then copies the key the database generated into
		/// IdTermePaiement.
		/// </summary>
		public void Insert()
		{
			#region CONVERTIR EN NULL
			// Zero or negative means no value, so each optional number is stored as NULL; for
			// example an Escompte of 0 or -2 becomes null. These lines change the object itself,
			// not just what is sent.
			if (this.PaiementDu != null && this.PaiementDu <= 0) this.PaiementDu = null;
			if (this.Escompte != null && this.Escompte <= 0) this.Escompte = null;
			if (this.EscomptePermis != null && this.EscomptePermis <= 0) this.EscomptePermis = null;
			if (this.NbrePaiement != null && this.NbrePaiement <= 0) this.NbrePaiement = null;
			if (this.IntervallePaiement != null && this.IntervallePaiement <= 0) this.IntervallePaiement = null;
			if (this.NbreMoisSuivant != null && this.NbreMoisSuivant <= 0) this.NbreMoisSuivant = null;
			if (this.NbreMoisSuivantEsc != null && this.NbreMoisSuivantEsc <= 0) this.NbreMoisSuivantEsc = null;
			if (this.VerificationPmtEnRetard != null && this.VerificationPmtEnRetard <= 0) this.VerificationPmtEnRetard = null;
			#endregion
			// The nullable enum is turned into a nullable int so that an unset periodicity is
			// bound as null and not as member 0.
			int? typePeriodicite = null;
			if (this.TypePeriodicite != null) typePeriodicite = (int)this.TypePeriodicite;

			using (Connexion nouvelleConnexion = new Connexion(usineAlertesActive: true))
			{
				MySqlConnector.MySqlCommand command = nouvelleConnexion.MySqlCommande;
				command.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = this.Numero;
				command.Parameters.Add("@abr", MySqlConnector.MySqlDbType.String).Value = this.Abreviation;
				command.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = this.Description;
				command.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)this.TypeTerme;
				command.Parameters.Add("@pDu", MySqlConnector.MySqlDbType.Int32).Value = this.PaiementDu;
				command.Parameters.Add("@esc", MySqlConnector.MySqlDbType.Decimal).Value = this.Escompte;
				command.Parameters.Add("@escPermis", MySqlConnector.MySqlDbType.Int32).Value = this.EscomptePermis;
				command.Parameters.Add("@per", MySqlConnector.MySqlDbType.Int16).Value = typePeriodicite;
				command.Parameters.Add("@nbreP", MySqlConnector.MySqlDbType.Int32).Value = this.NbrePaiement;
				command.Parameters.Add("@intP", MySqlConnector.MySqlDbType.Int32).Value = this.IntervallePaiement;
				command.Parameters.Add("@nbreMoisSuivant", MySqlConnector.MySqlDbType.Int32).Value = this.NbreMoisSuivant;
				command.Parameters.Add("@nbreMoisSuivantEsc", MySqlConnector.MySqlDbType.Int32).Value = this.NbreMoisSuivantEsc;
				command.Parameters.Add("@pmtEnRetard", MySqlConnector.MySqlDbType.Int32).Value = this.VerificationPmtEnRetard;

				// The insert gives no column names, so the values must follow the table's column
				// order; the leading null lets the database assign the key.
				command.CommandText = "insert into terme_paiement values(null, @num, @abr, @descrip, @type, @pDu, @esc, @escPermis, @per, @nbreP, @intP, @nbreMoisSuivant, @nbreMoisSuivantEsc, @pmtEnRetard);";
				command.Connection.Open();
				command.ExecuteNonQuery();
				command.Connection.Close();
				command.Parameters.Clear();

				// LastInsertedId is read after the statement has run on this command, which is how
				// the new key gets back to the object.
				this.IdTermePaiement = Convert.ToInt32(command.LastInsertedId);
			}
		}

		/// <summary>
		/// Same as Insert except that the existing IdTermePaiement is sent as the key, and
		/// VerificationPmtEnRetard is neither normalised nor bound: its column is written as a
		/// literal null.
		/// </summary>
		public void InsertPourMigration()
		{
			#region CONVERTIR EN NULL
			if (this.PaiementDu != null && this.PaiementDu <= 0) this.PaiementDu = null;
			if (this.Escompte != null && this.Escompte <= 0) this.Escompte = null;
			if (this.EscomptePermis != null && this.EscomptePermis <= 0) this.EscomptePermis = null;
			if (this.NbrePaiement != null && this.NbrePaiement <= 0) this.NbrePaiement = null;
			if (this.IntervallePaiement != null && this.IntervallePaiement <= 0) this.IntervallePaiement = null;
			if (this.NbreMoisSuivant != null && this.NbreMoisSuivant <= 0) this.NbreMoisSuivant = null;
			if (this.NbreMoisSuivantEsc != null && this.NbreMoisSuivantEsc <= 0) this.NbreMoisSuivantEsc = null;
			#endregion
			int? typePeriodicite = null;
			if (this.TypePeriodicite != null) typePeriodicite = (int)this.TypePeriodicite;

			using (Connexion nouvelleConnexion = new Connexion(usineAlertesActive: true))
			{
				MySqlConnector.MySqlCommand command = nouvelleConnexion.MySqlCommande;
				command.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.IdTermePaiement;
				command.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = this.Numero;
				command.Parameters.Add("@abr", MySqlConnector.MySqlDbType.String).Value = this.Abreviation;
				command.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = this.Description;
				command.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)this.TypeTerme;
				command.Parameters.Add("@pDu", MySqlConnector.MySqlDbType.Int32).Value = this.PaiementDu;
				command.Parameters.Add("@esc", MySqlConnector.MySqlDbType.Decimal).Value = this.Escompte;
				command.Parameters.Add("@escPermis", MySqlConnector.MySqlDbType.Int32).Value = this.EscomptePermis;
				command.Parameters.Add("@per", MySqlConnector.MySqlDbType.Int16).Value = typePeriodicite;
				command.Parameters.Add("@nbreP", MySqlConnector.MySqlDbType.Int32).Value = this.NbrePaiement;
				command.Parameters.Add("@intP", MySqlConnector.MySqlDbType.Int32).Value = this.IntervallePaiement;
				command.Parameters.Add("@nbreMoisSuivant", MySqlConnector.MySqlDbType.Int32).Value = this.NbreMoisSuivant;
				command.Parameters.Add("@nbreMoisSuivantEsc", MySqlConnector.MySqlDbType.Int32).Value = this.NbreMoisSuivantEsc;

				// Column order matches Insert, with @id in place of the leading null and null as
				// the last value.
				command.CommandText = "insert into terme_paiement values(@id, @num, @abr, @descrip, @type, @pDu, @esc, @escPermis, @per, @nbreP, @intP, @nbreMoisSuivant, @nbreMoisSuivantEsc,null);";
				command.Connection.Open();
				command.ExecuteNonQuery();
				command.Connection.Close();
				command.Parameters.Clear();

				// IdTermePaiement is replaced with whatever LastInsertedId reports for this
				// insert.
				this.IdTermePaiement = Convert.ToInt32(command.LastInsertedId);
			}
		}

		/// <summary>
		/// Saves every editable column of the row whose key is IdTermePaiement; the number is left
		/// alone and is changed only through UpdateNumero.
		/// </summary>
		public void Update()
		{
			#region CONVERTIR EN NULL
			// Same zero-or-negative to null rule as Insert, so a value saved as 0 reads back as
			// null.
			if (this.PaiementDu != null && this.PaiementDu <= 0) this.PaiementDu = null;
			if (this.Escompte != null && this.Escompte <= 0) this.Escompte = null;
			if (this.EscomptePermis != null && this.EscomptePermis <= 0) this.EscomptePermis = null;
			if (this.NbrePaiement != null && this.NbrePaiement <= 0) this.NbrePaiement = null;
			if (this.IntervallePaiement != null && this.IntervallePaiement <= 0) this.IntervallePaiement = null;
			if (this.NbreMoisSuivant != null && this.NbreMoisSuivant <= 0) this.NbreMoisSuivant = null;
			if (this.NbreMoisSuivantEsc != null && this.NbreMoisSuivantEsc <= 0) this.NbreMoisSuivantEsc = null;
			if (this.VerificationPmtEnRetard != null && this.VerificationPmtEnRetard <= 0) this.VerificationPmtEnRetard = null;
			#endregion
			int? typePeriodicite = null;
			if (this.TypePeriodicite != null) typePeriodicite = (int)this.TypePeriodicite;

			using (Connexion nouvelleConnexion = new Connexion(usineAlertesActive: true))
			{
				MySqlConnector.MySqlCommand command = nouvelleConnexion.MySqlCommande;
				command.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.IdTermePaiement;
				command.Parameters.Add("@abr", MySqlConnector.MySqlDbType.String).Value = this.Abreviation;
				command.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = this.Description;
				command.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)this.TypeTerme;
				command.Parameters.Add("@pDu", MySqlConnector.MySqlDbType.Int32).Value = this.PaiementDu;
				command.Parameters.Add("@esc", MySqlConnector.MySqlDbType.Decimal).Value = this.Escompte;
				command.Parameters.Add("@escPermis", MySqlConnector.MySqlDbType.Int32).Value = this.EscomptePermis;
				command.Parameters.Add("@per", MySqlConnector.MySqlDbType.Int16).Value = typePeriodicite;
				command.Parameters.Add("@nbreP", MySqlConnector.MySqlDbType.Int32).Value = this.NbrePaiement;
				command.Parameters.Add("@intP", MySqlConnector.MySqlDbType.Int32).Value = this.IntervallePaiement;
				command.Parameters.Add("@nbreMoisSuivant", MySqlConnector.MySqlDbType.Int32).Value = this.NbreMoisSuivant;
				command.Parameters.Add("@nbreMoisSuivantEsc", MySqlConnector.MySqlDbType.Int32).Value = this.NbreMoisSuivantEsc;
				command.Parameters.Add("@pmtEnRetard", MySqlConnector.MySqlDbType.Int32).Value = this.VerificationPmtEnRetard;


				// Matches on idterme_paiement only; if no row has that key the statement changes
				// nothing and no error comes from this code.
				command.CommandText = "update terme_paiement set abreviation = @abr, description = @descrip, type_terme = @type, paiement_du = @pDu, escompte = @esc, escompte_permis = @escPermis, type_periodicite = @per, nbre_paiement = @nbreP, intervalle_paiement = @intP, nbre_mois_suivant = @nbreMoisSuivant, nbre_mois_suivant_esc = @nbreMoisSuivantEsc, verification_pmt_en_retard = @pmtEnRetard where idterme_paiement = @id;";
				command.Connection.Open();
				command.ExecuteNonQuery();
				command.Connection.Close();
				command.Parameters.Clear();
			}
		}

		/// <summary>
		/// Writes the given number to the stored row by key; the object's Numero keeps its earlier
		/// value, as it has no setter.
		/// </summary>
		public void UpdateNumero(string numero)
		{
			using (Connexion nouvelleConnexion = new Connexion(usineAlertesActive: true))
			{
				MySqlConnector.MySqlCommand command = nouvelleConnexion.MySqlCommande;
				command.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.IdTermePaiement;
				command.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numero;
				command.CommandText = "update terme_paiement set numero = @num where idterme_paiement = @id;";
				command.Connection.Open();
				command.ExecuteNonQuery();
				command.Connection.Close();
				command.Parameters.Clear();
			}
		}

		/// <summary>
		/// Removes the row by key without calling EstUtilise, so a caller wanting to avoid deleting
		/// a term still referenced elsewhere checks that first.
		/// </summary>
		public void Delete()
		{
			using (Connexion nouvelleConnexion = new Connexion(usineAlertesActive: true))
			{
				MySqlConnector.MySqlCommand command = nouvelleConnexion.MySqlCommande;
				command.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.IdTermePaiement;
				command.CommandText = "delete from terme_paiement where idterme_paiement = @id;";
				command.Connection.Open();
				command.ExecuteNonQuery();
				command.Connection.Close();
				command.Parameters.Clear();
			}
		}

		/// <summary>
		/// Returns true when at least one client, supplier, supplier invoice, client registration
		/// or transaction row points to this term's key.
		/// </summary>
		public bool EstUtilise()
		{
			using (Connexion nouvelleConnexion = new Connexion(usineAlertesActive: true))
			{
				MySqlConnector.MySqlCommand command = nouvelleConnexion.MySqlCommande;
				command.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.IdTermePaiement;
				// In MySQL a trailing LIMIT after unparenthesised UNION ALL selects applies to the
				// combined result, so at most one row comes back; only whether any row exists
				// matters.
				command.CommandText = "select idclient from client_s where idterme_paiement = @id union all select idfournisseur from fournisseur_s where idterme_paiement = @id union all select idfacture from fournisseur_s_facture where idterme_paiement = @id union all select idinscription_client from inscription_client where idterme_paiement = @id union all select idtransactions from transactions where idterme_paiement = @id limit 1;";
				command.Connection.Open();
				MySqlConnector.MySqlDataReader reader = command.ExecuteReader();
				// HasRows is read before the connection is closed, since the reader can no longer
				// be used afterwards.
				bool estUtilise = reader.HasRows;
				command.Connection.Close();
				command.Parameters.Clear();

				return estUtilise;
			}
		}

		#region Static
		/// <summary>
		/// Each known member maps to an English label when Langue.IsAnglais() is true and a French
		/// one otherwise; an integer cast to the enum that matches no member falls to the default
		/// and gives an empty string.
		/// </summary>
		public static string PeriodiciteToString(TypeDePeriodicite periodicite)
		{
			switch (periodicite)
			{
				case TypeDePeriodicite.hebdomadaire:
					return Langue.IsAnglais() ? "Weekly" : "Hebdomadaire";
				case TypeDePeriodicite.journaliere:
					return Langue.IsAnglais() ? "Daily" : "Journalière";
				case TypeDePeriodicite.mensuelle:
					return Langue.IsAnglais() ? "Monthly" : "Mensuelle";
				case TypeDePeriodicite.deuxSemaine:
					return Langue.IsAnglais() ? "Every two weeks" : "Toutes les deux semaines";
				case TypeDePeriodicite.semestrielle:
					return Langue.IsAnglais() ? "Biannual" : "Semestrielle";
				case TypeDePeriodicite.trimestrielle:
					return Langue.IsAnglais() ? "Quartely" : "Trimestrielle";
				default:
					return string.Empty;
			}
		}
		/// <summary>
		/// Same pattern as PeriodiciteToString: the current language picks the label, and any value
		/// outside the five members gives an empty string.
		/// </summary>
		public static string TypeTermeToString(TypeDeTerme type)
		{
			switch (type)
			{
				case TypeDeTerme.payableSurLivraison:
					return Langue.IsAnglais() ? "Cash on delivery" : "Payable sur livraison";
				case TypeDeTerme.payableSelonDateFacture:
					return Langue.IsAnglais() ? "Payable according to the invoice date" : "Payable selon la date de la facture";
				case TypeDeTerme.payableSelonDateFixe:
					return Langue.IsAnglais() ? "Payable according to a fixed date" : "Payable selon une date fixe";
				case TypeDeTerme.payableFinDuMois:
					return Langue.IsAnglais() ? "Payable at month end" : "Payable à la fin du mois";
				case TypeDeTerme.paiementPeriodique:
					return Langue.IsAnglais() ? "Periodic payment" : "Paiement périodique";
				default:
					return string.Empty;
			}
		}
		#endregion

		#endregion
	}
}
