/*
 * Defines the accounting report types: per-account tax-declaration flags, archived declarations,
 * tax totals, income-statement and balance-sheet lines, and report templates made of groups and
 * accounts. Each persisting method follows one pattern: open a Connexion, bind typed parameters on
 * its MySqlCommande, set the SQL, open the connection, execute, close it and clear the parameters.
 * Templates are built parent first: Modele.Insert fills IdModele from the generated key, and
 * Regroupement rows carry that id. Regroupement.Insert then fills IdRegroupement, which Compte
 * rows take as their group id. Every display label picks English or French through
 * Langue.IsAnglais.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Comptabilite
{
	public class Comptabilite
	{
		/// <summary>
		/// Report kinds; RapportsToString gives each member a bilingual title, and Modele.Type
		/// reuses two of them.
		/// </summary>
		public enum Rapports
		{
			declarationDesTaxes,
			etatDesResultats,
			bilan,
			balanceDeVerification,
			grandLivre,
			charteComptesGL,
		}

		public class DeclarationDesTaxes
		{
			/// <summary>
			/// Each member chooses one flag column in Update and one label in ParametresToString.
			/// The explicit numbers fix each member's integer value, so reordering the members does
			/// not change them.
			/// </summary>
			public enum Parametres
			{
				chiffreAffaires = 0,
				redressementsTPS = 1,
				redressementTVQ = 2,
				autresRedressementsTPS = 3,
				autresRedressementTVQ = 4,
				acompteProvisionnelTPS = 5, acompteProvisionnelTVQ = 6,
				immeubleTPS = 7,
				immeubleTVQ = 8,
				fournitureImportee = 9,
			};

			/// <summary>
			/// Declaration flags for one general-ledger account, held in one row of
			/// parametre_declaration_taxe_compte keyed by IdCompteGL.
			/// </summary>
			public class CompteGL
			{
                public int IdCompteGL { get; }
                public bool ChiffreAffaires { get; set; }
                public bool RedressementsTPS { get; set; }
                public bool RedressementsTVQ { get; set; }
                public bool AutresRedressementsTPS { get; set; }
                public bool AutresRedressementsTVQ { get; set; }
                public bool AcompteProvisionnelTPS { get; set; }
                public bool AcompteProvisionnelTVQ { get; set; }
                public bool ImmeubleTPS { get; set; }
                public bool ImmeubleTVQ { get; set; }
                public bool FournitureImporteTPS { get; set; }
				/// <summary>
				/// Qualified in full because inside DeclarationDesTaxes the bare name CompteGL
				/// resolves to this nested class, which has no Categorie type.
				/// </summary>
				public RENSATIX.Comptabilite.CompteGL.Categorie Categorie;
				public string Numero;
				public string Description;
				public string Devise;
				public bool Actif;
				public bool Selectionner;
				public bool CompteBancaire;

				/// <summary>
				/// Id-only form, enough for Exist, Update and Insert, which read only IdCompteGL
				/// and the flag properties.
				/// </summary>
				public CompteGL(int idCompte)
                {
					this.IdCompteGL = idCompte;
                }

				public CompteGL(int idCompte, RENSATIX.Comptabilite.CompteGL.Categorie cat, string num, string descrip, bool actif, string devise, bool compteBancaire)
				{
					IdCompteGL = idCompte;
					Categorie = cat;
					Numero = num;
					Description = descrip;
					Actif = actif;
					Devise = devise;
					CompteBancaire = compteBancaire;
				}

				/// <summary>
				/// Writes one row holding this account's flags, each bool stored as Int16 0 or 1 by
				/// Convert.ToInt16.
				/// </summary>
				public void Insert()
				{
					using (Connexion cnn = new Connexion(true))
					{
						MySqlConnector.MySqlCommand cmd = cnn.MySqlCommande;

						cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.IdCompteGL;
						cmd.Parameters.Add("@ChiffreAffaires", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.ChiffreAffaires);
						cmd.Parameters.Add("@RedressementsTPS", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.RedressementsTPS);
						cmd.Parameters.Add("@RedressementsTVQ", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.RedressementsTVQ);
						cmd.Parameters.Add("@AutresRedressementsTPS", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.AutresRedressementsTPS);
						cmd.Parameters.Add("@AutresRedressementsTVQ", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.AutresRedressementsTVQ);
						cmd.Parameters.Add("@acompteTPS", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.AcompteProvisionnelTPS);
						cmd.Parameters.Add("@acompteTVQ", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.AcompteProvisionnelTVQ);
						cmd.Parameters.Add("@ImmeubleTPS", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.ImmeubleTPS);
						cmd.Parameters.Add("@ImmeubleTVQ", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.ImmeubleTVQ);
						cmd.Parameters.Add("@FournitureImporteTPS", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.FournitureImporteTPS);

						// The VALUES list is positional with no column list, so its order must
						// match the table's columns. It places the property rows (immeuble,
						// fourniture) before the acompte pair, which differs from the order the
						// parameters are added in.
						cmd.CommandText = "insert into parametre_declaration_taxe_compte values(@id, @ChiffreAffaires, @RedressementsTPS, @RedressementsTVQ, @AutresRedressementsTPS, @AutresRedressementsTVQ, @ImmeubleTPS, @ImmeubleTVQ, @FournitureImporteTPS, @acompteTPS, @acompteTVQ);";

						// The connection is opened only after the command is fully built and
						// closed right after execution. Parameters are cleared because the command
						// object comes from cnn and is reused.
						cmd.Connection.Open();
						cmd.ExecuteNonQuery();
						cmd.Connection.Close();
						cmd.Parameters.Clear();
					}
				}

				/// <summary>
				/// Changes a single flag column for this account and leaves the other flags and
				/// other accounts untouched.
				/// </summary>
				public void Update(Comptabilite.DeclarationDesTaxes.Parametres param, bool value)
				{
					using (Connexion cnn = new Connexion(true))
					{
						MySqlConnector.MySqlCommand cmd = cnn.MySqlCommande;

						cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.IdCompteGL;
						cmd.Parameters.Add("@value", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(value);

						// Only the column name is built into the SQL text, and it comes from fixed
						// strings. The flag value and the id stay as bound parameters.
						cmd.CommandText = "update parametre_declaration_taxe_compte set ";

						// Each of the ten Parametres members has a case here. For example,
						// acompteProvisionnelTVQ gives "update parametre_declaration_taxe_compte
						// set acompte_provisionnel_tvq = @value where idcompte_gl = @id;".
						switch (param)
						{
							case Comptabilite.DeclarationDesTaxes.Parametres.chiffreAffaires:
								cmd.CommandText += "chiffre_affaires = @value ";
								break;
							case Comptabilite.DeclarationDesTaxes.Parametres.redressementsTPS:
								cmd.CommandText += "redressements_tps = @value ";
								break;
							case Comptabilite.DeclarationDesTaxes.Parametres.redressementTVQ:
								cmd.CommandText += "redressements_tvq = @value ";
								break;
							case Comptabilite.DeclarationDesTaxes.Parametres.autresRedressementsTPS:
								cmd.CommandText += "autres_redressements_tps = @value ";
								break;
							case Comptabilite.DeclarationDesTaxes.Parametres.autresRedressementTVQ:
								cmd.CommandText += "autres_redressements_tvq = @value ";
								break;
							case Comptabilite.DeclarationDesTaxes.Parametres.immeubleTPS:
								cmd.CommandText += "immeuble_tps = @value ";
								break;
							case Comptabilite.DeclarationDesTaxes.Parametres.immeubleTVQ:
								cmd.CommandText += "immeuble_tvq = @value ";
								break;
							case Comptabilite.DeclarationDesTaxes.Parametres.fournitureImportee:
								cmd.CommandText += "fourniture_importe_tps = @value ";
								break;
							case Comptabilite.DeclarationDesTaxes.Parametres.acompteProvisionnelTPS:
								cmd.CommandText += "acompte_provisionnel_tps = @value ";
								break;
							case Comptabilite.DeclarationDesTaxes.Parametres.acompteProvisionnelTVQ:
								cmd.CommandText += "acompte_provisionnel_tvq = @value ";
								break;
						}

						cmd.CommandText += "where idcompte_gl = @id;";

						cmd.Connection.Open();
						cmd.ExecuteNonQuery();
						cmd.Connection.Close();
						cmd.Parameters.Clear();
					}
				}

                /// <summary>
                /// Reports whether a flag row already exists for IdCompteGL, which lets a caller
                /// choose between Insert and Update.
                /// </summary>
                public bool Exist()
                {
					using (Connexion cnn = new Connexion(true))
					{
						MySqlConnector.MySqlCommand cmd = cnn.MySqlCommande;

						cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.IdCompteGL;
						cmd.CommandText = "select idcompte_gl from parametre_declaration_taxe_compte where idcompte_gl = @id;";

						cmd.Connection.Open();
						MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
						// HasRows is read before the connection closes; true means at least one
						// row matched the id.
						bool exist = reader.HasRows;
						cmd.Connection.Close();
						cmd.Parameters.Clear();

                        return exist;
					}
                }
			}

			/// <summary>
			/// Snapshot of one filed declaration: the TPS and TVQ periods, the computed amounts and
			/// which of the two declarations were made.
			/// </summary>
			public class Archive
			{
				public int IdArchive { get; }
				public DateTime DuTps { get; set; }
				public DateTime AuTps { get; set; }
				public DateTime DuTvq { get; set; }
				public DateTime AuTvq { get; set; }
				public decimal TaxeExigibleTps { get; set; }
				public decimal TaxeExigibleTvq { get; set; }
				public decimal RedressementTaxeTps { get; set; }
				public decimal RedressementTaxeTvq { get; set; }
				public decimal TaxeRemboursableTps { get; set; }
				public decimal TaxeRemboursableTvq { get; set; }
				public decimal RedressementCtiTps { get; set; }
				public decimal RedressementRtiTvq { get; set; }
				public decimal AcompteProvisionnelTps { get; set; }
				public decimal AcompteProvisionnelTvq { get; set; }
				public decimal TaxeExigibleImmeubleTps { get; set; }
				public decimal TaxeExigibleImmeubleTvq { get; set; }
				public decimal TaxeExigibleFournitureTps { get; set; }
				public decimal ChiffreAffaireTps { get; set; }
				public decimal ChiffreAffaireTvq { get; set; }
				public bool DeclarationTps { get; set; }
				public bool DeclarationTvq { get; set; }

				public Archive(int idArch)
                {
					IdArchive = idArch;
                }

                /// <summary>
                /// Appends one row to parametre_declaration_taxe_historique. IdArchive is not sent;
                /// the first value is null.
                /// </summary>
                public void Insert()
                {
					using (Connexion cnn = new Connexion(true))
					{
						MySqlConnector.MySqlCommand cmd = cnn.MySqlCommande;

						// Only the date part is kept, so a period given as 2023-03-31 17:45 is
						// stored as 2023-03-31.
						cmd.Parameters.Add("@duTps", MySqlConnector.MySqlDbType.Date).Value = this.DuTps.Date;
						cmd.Parameters.Add("@auTps", MySqlConnector.MySqlDbType.Date).Value = this.AuTps.Date;
						cmd.Parameters.Add("@duTvq", MySqlConnector.MySqlDbType.Date).Value = this.DuTvq.Date;
						cmd.Parameters.Add("@auTvq", MySqlConnector.MySqlDbType.Date).Value = this.AuTvq.Date;

						cmd.Parameters.Add("@TaxeExigibleTps", MySqlConnector.MySqlDbType.Decimal).Value = this.TaxeExigibleTps;
						cmd.Parameters.Add("@TaxeExigibleTvq", MySqlConnector.MySqlDbType.Decimal).Value = this.TaxeExigibleTvq;
						cmd.Parameters.Add("@RedressementTaxeTps", MySqlConnector.MySqlDbType.Decimal).Value = this.RedressementTaxeTps;
						cmd.Parameters.Add("@RedressementTaxeTvq", MySqlConnector.MySqlDbType.Decimal).Value = this.RedressementTaxeTvq;

						cmd.Parameters.Add("@TaxeRemboursableTps", MySqlConnector.MySqlDbType.Decimal).Value = this.TaxeRemboursableTps;
						cmd.Parameters.Add("@TaxeRemboursableTvq", MySqlConnector.MySqlDbType.Decimal).Value = this.TaxeRemboursableTvq;
						cmd.Parameters.Add("@RedressementCtiTps", MySqlConnector.MySqlDbType.Decimal).Value = this.RedressementCtiTps;
						cmd.Parameters.Add("@RedressementRtiTvq", MySqlConnector.MySqlDbType.Decimal).Value = this.RedressementRtiTvq;

						cmd.Parameters.Add("@AcompteProvisionnelTps", MySqlConnector.MySqlDbType.Decimal).Value = this.AcompteProvisionnelTps;
						cmd.Parameters.Add("@AcompteProvisionnelTvq", MySqlConnector.MySqlDbType.Decimal).Value = this.AcompteProvisionnelTvq;
						cmd.Parameters.Add("@TaxeExigibleImmeubleTps", MySqlConnector.MySqlDbType.Decimal).Value = this.TaxeExigibleImmeubleTps;
						cmd.Parameters.Add("@TaxeExigibleImmeubleTvq", MySqlConnector.MySqlDbType.Decimal).Value = this.TaxeExigibleImmeubleTvq;
						cmd.Parameters.Add("@TaxeExigibleFournitureTps", MySqlConnector.MySqlDbType.Decimal).Value = this.TaxeExigibleFournitureTps;
						cmd.Parameters.Add("@chiffreAffaireTps", MySqlConnector.MySqlDbType.Decimal).Value = this.ChiffreAffaireTps;
						cmd.Parameters.Add("@chiffreAffaireTvq", MySqlConnector.MySqlDbType.Decimal).Value = this.ChiffreAffaireTvq;

						// DeclarationTps and DeclarationTvq are stored as 0 or 1.
						cmd.Parameters.Add("@tps", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.DeclarationTps);
						cmd.Parameters.Add("@tvq", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.DeclarationTvq);

						// Positional VALUES list: its order must match the history table's
						// columns.
						cmd.CommandText = "insert into parametre_declaration_taxe_historique values(null, @duTps, @auTps, @duTvq, @auTvq, @TaxeExigibleTps, @TaxeExigibleTvq, @RedressementTaxeTps, @RedressementTaxeTvq, @TaxeRemboursableTps, @TaxeRemboursableTvq, @RedressementCtiTps, @RedressementRtiTvq, @AcompteProvisionnelTps, @AcompteProvisionnelTvq, @TaxeExigibleImmeubleTps, @TaxeExigibleImmeubleTvq, @TaxeExigibleFournitureTps, @chiffreAffaireTps, @chiffreAffaireTvq, @tps, @tvq);";

						cmd.Connection.Open();
						cmd.ExecuteNonQuery();
						cmd.Connection.Close();
						cmd.Parameters.Clear();
					}
				}
			}

			/// <summary>
			/// Declaration totals. The plain fields hold summed amounts, and the properties chain
			/// them into the amount to remit. As a struct it is copied on assignment, but its
			/// dictionary fields are references, so copies share the same dictionaries; the fields
			/// start null.
			/// </summary>
			public struct stTotaux
			{
				public decimal ChiffreTPS;
				public decimal ChiffreTVQ;
				public decimal RedressementsTPS;
				public decimal RedressementsTVQ;
				public decimal CTIRedressementsTPS;
				public decimal RTIRdressementsTVQ;
				public decimal AcompteProvisionnelTPS;
				public decimal AcompteProvisionnelTVQ;
				public decimal ImmeubleTPS;
				public decimal ImmeubleTVQ;
				public decimal FournitureTPS;
				public decimal TpsPercue;
				public decimal TpsPaye;
				public decimal TvqPercue;
				public decimal TvqPaye;

				/// <summary>
				/// Per-key breakdowns of the matching totals, keyed by int; nothing here fills them
				/// or checks them against the decimal fields.
				/// </summary>
				public Dictionary<int, decimal> Dictionnary_RedressementTPS;
				public Dictionary<int, decimal> Dictionnary_RedressementsTVQ;
				public Dictionary<int, decimal> Dictionnary_CTIRedressementsTPS;
				public Dictionary<int, decimal> Dictionnary_RTIRdressementsTVQ;
				public Dictionary<int, decimal> Dictionnary_AcompteProvisionnelTPS;
				public Dictionary<int, decimal> Dictionnary_AcompteProvisionnelTVQ;
				public Dictionary<int, decimal> Dictionnary_ImmeubleTPS;
				public Dictionary<int, decimal> Dictionnary_ImmeubleTVQ;
				public Dictionary<int, decimal> Dictionnary_FournitureTPS;
				public Dictionary<int, decimal> Dictionnary_TpsPercue;
				public Dictionary<int, decimal> Dictionnary_TpsPaye;
				public Dictionary<int, decimal> Dictionnary_TvqPercue;
				public Dictionary<int, decimal> Dictionnary_TvqPaye;

				/// <summary>
				/// Tax collected plus adjustments, for example TpsPercue 1000 + RedressementsTPS 50
				/// gives 1050.
				/// </summary>
				public decimal TotalTPSExigible { get { return this.TpsPercue + this.RedressementsTPS; } }
				public decimal TotalTVQExigible { get { return this.TvqPercue + this.RedressementsTVQ; } }
				/// <summary>
				/// Tax paid plus ITC or ITR adjustments, for example TpsPaye 400 +
				/// CTIRedressementsTPS 20 gives 420.
				/// </summary>
				public decimal TotalCTIRedressementsTPS { get { return this.TpsPaye + this.CTIRedressementsTPS; } }
				public decimal TotalRTIRedressementsTVQ { get { return this.TvqPaye + this.RTIRdressementsTVQ; } }
				/// <summary>
				/// Continuing the example: 1050 − 420 gives a net TPS of 630. A negative result
				/// means more tax was paid than collected.
				/// </summary>
				public decimal TaxeNetteTPS { get { return this.TotalTPSExigible - this.TotalCTIRedressementsTPS; } }
				public decimal TaxeNetteTVQ { get { return this.TotalTVQExigible - this.TotalRTIRedressementsTVQ; } }
				/// <summary>
				/// Net tax minus installments: 630 − 100 gives 530. A negative value is a refund.
				/// </summary>
				public decimal TPSARemettreOuRemboursement { get { return this.TaxeNetteTPS - this.AcompteProvisionnelTPS; } }
				public decimal TVQARemettreOuRemboursement { get { return this.TaxeNetteTVQ - this.AcompteProvisionnelTVQ; } }
				/// <summary>
				/// Adds property tax and imported-supply tax: 530 + 10 + 5 gives 545. FournitureTPS
				/// exists only on the TPS side, so the TVQ counterpart adds only ImmeubleTVQ.
				/// </summary>
				public decimal TPSARemettreOuRemboursementAvecImmeuble { get { return this.TPSARemettreOuRemboursement + this.ImmeubleTPS + this.FournitureTPS; } }
				public decimal TVQARemettreOuRemboursementAvecImmeuble { get { return this.TVQARemettreOuRemboursement + this.ImmeubleTVQ; } }
				/// <summary>
				/// Sums the TPS and TVQ results, so a refund on one side offsets an amount owed on
				/// the other.
				/// </summary>
				public decimal Solde { get { return this.TPSARemettreOuRemboursementAvecImmeuble + this.TVQARemettreOuRemboursementAvecImmeuble; } }
			}

			/// <summary>
			/// Bilingual label for a declaration parameter; any value outside the ten members
			/// returns an empty string.
			/// </summary>
			public static string ParametresToString(Comptabilite.DeclarationDesTaxes.Parametres param)
            {
				switch (param)
				{
					case Parametres.chiffreAffaires:
						return Langue.IsAnglais() ? "Sales figure" : "Fournitures (chiffre d'affaires)";
					case Parametres.redressementsTPS:
						return Langue.IsAnglais() ? "Adjustments (GST / HST)" : "Redressements (TPS / TVH)";
					case Parametres.redressementTVQ:
						return Langue.IsAnglais() ? "Adjustments (QST)" : "Redressements (TVQ)";
					case Parametres.autresRedressementsTPS:
						return Langue.IsAnglais() ? "ITC adjustments and other adjustments (GST / HST)" : "Redressements de CTI et autres redressements (TPS / TVH)";
					case Parametres.autresRedressementTVQ:
						return Langue.IsAnglais() ? "ITR adjustments and other adjustments (QST)" : "Redressements de RTI et autres redressements (TVQ)";
					case Parametres.acompteProvisionnelTPS:
						return Langue.IsAnglais() ? "Installment Payments (GST / HST)" : "Acomptes provisionnels (TPS / TVH)";
					case Parametres.acompteProvisionnelTVQ:
						return Langue.IsAnglais() ? "Installment Payments (QST)" : "Acomptes provisionnels (TVQ)";
					case Parametres.immeubleTPS:
						return Langue.IsAnglais() ? "Tax on a real property (GST / HST)" : "Taxe exigible pour immeuble (TPS / TVH)";
					case Parametres.immeubleTVQ:
						return Langue.IsAnglais() ? "Tax on real property (QST)" : "Taxe exigible pour immeuble (TVQ)";
					case Parametres.fournitureImportee:
						return Langue.IsAnglais() ? "Tax payable on imported supply (GST / HST)" : "Taxe exigible pour fourniture importée (TPS / TVH)";
					default:
						return string.Empty;
				}
            }
        }

		/// <summary>
		/// One account line of the income statement, with current and comparative amounts plus its
		/// group and ordering data.
		/// </summary>
		public class EtatDesResultats
		{
			public string NumeroCompte { get; set; }
			public string DescriptionCompte { get; set; }
			public decimal Debit { get; set; }
			public decimal Credit { get; set; }
			public decimal DebitComparatif { get; set; }
			public decimal CreditComparatif { get; set; }
			public CompteGL.Categorie CategorieCompte { get; set; }
			public int IdGroupe { get; set; }
			public int OrdreGroupe { get; set; }
			public string NomGroupe { get; set; }
			public int OrdreCompte { get; set; }
			public Comptabilite.Modele.Regroupement.Type? TypeGroupe { get; set; }
			public bool AucunesActivites { get; set; }
			/// <summary>
			/// Set only by the constructor and read through GetIdCompteGL.
			/// </summary>
			private int idCompteGL;

			/// <summary>
			/// Only revenus gets the sales label; every other category is labelled operating
			/// expenses.
			/// </summary>
			public string CategorieToString { get { if (this.CategorieCompte == CompteGL.Categorie.revenus) return Langue.IsAnglais() ? "Sales" : "Ventes"; else return Langue.IsAnglais() ? "Operating Expenses" : "Frais d'exploitation"; } }
			/// <summary>
			/// Debit and Credit are simply added, so the total is meaningful only if the caller
			/// stores one of them signed or leaves it zero.
			/// </summary>
			public decimal Total { get { return this.Debit + this.Credit; } }
			public decimal TotalComparatif { get { return this.DebitComparatif + this.CreditComparatif; } }
			/// <summary>
			/// Change as a ratio, not multiplied by 100. For example, Total 120 against
			/// TotalComparatif 100 gives 0.2, and the result stays 0 when the comparative total is
			/// 0, which avoids a division by zero. Dividing by the absolute value keeps the sign of
			/// the change: Total 150 against −100 gives 250 / 100 = 2.5.
			/// </summary>
			public decimal PRC
			{
				get 
				{ 
					decimal prc = default;

					decimal diff = this.Total - this.TotalComparatif;
					if (this.TotalComparatif != 0)
						prc = diff / Math.Abs(this.TotalComparatif);

					return prc;
				}
			}
			public decimal Difference { get { return this.Total - this.TotalComparatif; } }

			public EtatDesResultats(int idCompteGL)
            {
				this.idCompteGL = idCompteGL;
            }

			public int GetIdCompteGL()
            { 
				return this.idCompteGL;
			}

			/// <summary>
			/// Static form of CategorieToString for a category with no line object at hand; it uses
			/// the same two-way split.
			/// </summary>
			public static string sCategorieToString(CompteGL.Categorie cat)
			{
				if (cat == CompteGL.Categorie.revenus)
					return Langue.IsAnglais() ? "Sales" : "Ventes";
				else
					return Langue.IsAnglais() ? "Operating Expenses" : "Frais d'exploitation";
			}
		}

		/// <summary>
		/// One account line of the balance sheet, built like EtatDesResultats plus currency fields.
		/// </summary>
		public class Bilan
		{
			public string NumeroCompte { get; set; }
			public string DescriptionCompte { get; set; }
			public decimal Debit { get; set; }
			public decimal Credit { get; set; }
			public decimal DebitComparatif { get; set; }
			public decimal CreditComparatif { get; set; }
			public CompteGL.Categorie CategorieCompte { get; set; }
			public int IdGroupe { get; set; }
			public int OrdreGroupe { get; set; }
			public string NomGroupe { get; set; }
			public int OrdreCompte { get; set; }
			public int IdDevise { get; set; }
			public string Devise { get; set; }
			public Comptabilite.Modele.Regroupement.Type? TypeGroupe { get; set; }
			public bool AucunesActivites { get; set; }
			private int idCompteGL;

			/// <summary>
			/// The category label comes from CompteGL.CategorieToString with false as its second
			/// argument.
			/// </summary>
			public string CategorieToString { get { return CompteGL.CategorieToString(this.CategorieCompte, false); } }
			public decimal Total { get { return this.Debit + this.Credit; } }
			public decimal TotalComparatif { get { return this.DebitComparatif + this.CreditComparatif; } }
			/// <summary>
			/// Same ratio as EtatDesResultats.PRC: (Total − TotalComparatif) / |TotalComparatif|,
			/// or 0 when the comparative total is 0.
			/// </summary>
			public decimal PRC
			{
				get
				{
					decimal prc = default;

					decimal diff = this.Total - this.TotalComparatif;
					if (this.TotalComparatif != 0)
						prc = diff / Math.Abs(this.TotalComparatif);

					return prc;
				}
			}
			public decimal Difference { get { return this.Total - this.TotalComparatif; } }

			public Bilan(int idCompteGL)
            {
				this.idCompteGL = idCompteGL;
            }
			public int GetIdCompteGL()
			{
				return this.idCompteGL;
			}
		}

        /// <summary>
        /// Bilingual title for a report kind; an unlisted value returns an empty string.
        /// </summary>
        public static string RapportsToString(Rapports rapport)
        {
            switch (rapport)
            {
                case Rapports.declarationDesTaxes:
                    return Langue.IsAnglais() ? "Declaration of Government Taxes" : "Déclaration des taxes gouvernementales";
                case Rapports.etatDesResultats:
                    return Langue.IsAnglais() ? "Income Statement" : "État des résultats";
                case Rapports.bilan:
                    return Langue.IsAnglais() ? "Balance Sheet" : "Bilan";
                case Rapports.balanceDeVerification:
                    return Langue.IsAnglais() ? "Trial Balance" : "Balance de vérification";
                case Rapports.grandLivre:
                    return Langue.IsAnglais() ? "General Ledger" : "Grand livre";
                case Rapports.charteComptesGL:
                    return Langue.IsAnglais() ? "Account Ledger Chart" : "Charte des comptes du grand livre";
                default:
                    return string.Empty;
            }
        }

		/// <summary>
		/// Named report template for a balance sheet or an income statement in one module, holding
		/// ordered groups (Regroupement) that in turn hold accounts (Compte).
		/// </summary>
		public class Modele
		{
			/// <summary>
			/// Stored as its integer value by Insert, so reordering the members would change what
			/// existing rows mean.
			/// </summary>
			public enum Type
            {
				bilan,
				etatDesResultats,
            }

			public int IdModele { get; set; }
			public string Nom { get; set; }
			/// <summary>
			/// The type and module are fixed at construction; Update can change only the name.
			/// </summary>
			public Type TypeRapports { get; }
			public EcritureComptable.Module Module { get; }

			/// <summary>
			/// Not filled or saved by any method of Modele.
			/// </summary>
			public List<Regroupement> LstRegroupements;

            public Modele(int idModele, Type typeRapport, EcritureComptable.Module module)
            {
				IdModele = idModele;
				TypeRapports = typeRapport;
				this.Module = module;
            }

			/// <summary>
			/// Inserts the template with a null key. Afterwards IdModele is replaced by the
			/// generated id, and groups need that id before they are inserted.
			/// </summary>
			public void Insert()
            {
				using (Connexion cnn = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = cnn.MySqlCommande;

					cmd.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String).Value = Nom;
					cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)TypeRapports;
					cmd.Parameters.Add("@module", MySqlConnector.MySqlDbType.Int16).Value = (int)Module;

					cmd.CommandText = "insert into modele_rapport values(null, @nom, @type, @module);";

					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();

					// LastInsertedId is read after the connection closes; the command keeps the
					// value from its last execution.
					IdModele = Convert.ToInt32(cmd.LastInsertedId);
				}
			}

			public void Update()
            {
				using (Connexion cnn = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = cnn.MySqlCommande;

					cmd.Parameters.Add("@idMod", MySqlConnector.MySqlDbType.Int32).Value = IdModele;
					cmd.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String).Value = Nom;

					cmd.CommandText = "update modele_rapport set nom = @nom where idmodele_rapport = @idMod;";

					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}

            /// <summary>
            /// Removes the template and everything under it in one command text holding three
            /// statements, run in order. First the account rows joined to this template's groups,
            /// then the groups, then the template row, so no account row is left pointing at a
            /// deleted group.
            /// </summary>
            public void Delete()
            {
				using (Connexion cnn = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = cnn.MySqlCommande;

					cmd.Parameters.Add("@idMod", MySqlConnector.MySqlDbType.Int32).Value = IdModele;

					cmd.CommandText = "delete c from modele_rapport_compte as c "
						+ "join modele_rapport_groupe as g on g.idgroupe = c.idgroupe and g.idmodele = @idMod;"
						+ "delete from modele_rapport_groupe where idmodele = @idMod;"
						+ "delete from modele_rapport where idmodele_rapport = @idMod;";

					cmd.Connection.Open();
					cmd.ExecuteNonQuery();
					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}

			/// <summary>
			/// Title of this template's own type, taken from RapportsToString; the static
			/// TypeRapportToString does the same for any given type.
			/// </summary>
			public string TypeRapportsToString()
            {
				switch (this.TypeRapports)
				{
					case Type.bilan:
						return Comptabilite.RapportsToString(Rapports.bilan);
					case Type.etatDesResultats:
						return Comptabilite.RapportsToString(Rapports.etatDesResultats);
				}

				return string.Empty;
			}

			public static string TypeRapportToString(Type typeRapport)
            {
				switch (typeRapport)
				{
					case Type.bilan:
						return Comptabilite.RapportsToString(Rapports.bilan);
					case Type.etatDesResultats:
						return Comptabilite.RapportsToString(Rapports.etatDesResultats);
				}

				return string.Empty;
			}

			/// <summary>
			/// One entry of a template, such as a title, an account slot or a total, placed by
			/// Ordre within its model.
			/// </summary>
			public class Regroupement
			{
				public int IdCompte;
				public bool NouveauGroupe;

				/// <summary>
				/// Stored as an integer by Insert, with deposezIci fixed at 0 and each later member
				/// one higher, so reordering shifts stored values.
				/// </summary>
				public enum Type
				{
					deposezIci = 0,
					titre,
					compteGl,
					beneficePerteNet,
					total,
					totalRegroupement,
					grandTotal,
				}

				public enum Restriction
				{
					aucune,
					supprimer,
				}

                public int IdRegroupement { get; set; }
				public int IdModele { get; set; }
				public string Nom { get; set; }
				public int Ordre { get; set; }
				/// <summary>
				/// Nullable: a group with no category keeps cat null in Insert.
				/// </summary>
				public CompteGL.Categorie? Categorie { get; set; }
				public Type TypeRegroupement { get; set; }
				public Restriction RestrictionRegroupement { get; set; }

				public List<CompteGL> LstComptes;

                public Regroupement(int idRegroupement, int idModele)
                {
					IdRegroupement = idRegroupement;
					IdModele = idModele;
                }

				/// <summary>
				/// Saves the group under IdModele and replaces IdRegroupement with the generated
				/// key, which Compte rows then use as their group id.
				/// </summary>
				public void Insert()
				{
					int? cat = default(int?);

					if (this.Categorie != null)
						cat = (int)this.Categorie;

					using (Connexion cnn = new Connexion(true))
					{
						MySqlConnector.MySqlCommand cmd = cnn.MySqlCommande;

						cmd.Parameters.Add("@idModele", MySqlConnector.MySqlDbType.Int32).Value = this.IdModele;
						cmd.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int32).Value = this.Ordre;
						cmd.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String).Value = this.Nom;
						cmd.Parameters.Add("@cat", MySqlConnector.MySqlDbType.Int16).Value = cat;
						cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)this.TypeRegroupement;
						cmd.Parameters.Add("@res", MySqlConnector.MySqlDbType.Int16).Value = (int)this.RestrictionRegroupement;

						// Positional VALUES list with a null key: the values must follow the
						// table's column order.
						cmd.CommandText = "insert into modele_rapport_groupe values(null, @idModele, @ordre, @nom, @cat, @type, @res);";

						cmd.Connection.Open();
						cmd.ExecuteNonQuery();
						cmd.Connection.Close();
						cmd.Parameters.Clear();

						this.IdRegroupement = Convert.ToInt32(cmd.LastInsertedId);
					}
				}
			}

			/// <summary>
			/// Links one account to one group at a position; all three values are set at
			/// construction and cannot change.
			/// </summary>
			public class Compte
			{

                public int IdCompte { get; }
				public int IdGroupe { get; }
				public int Ordre { get; }

                public Compte(int idCmp, int idGr, int ordre)
                {
					IdCompte = idCmp;
					IdGroupe = idGr;
					Ordre = ordre;
                }

                /// <summary>
                /// Inserts the (account, group, order) row. IdGroupe must already exist, which
                /// means Regroupement.Insert has to run first.
                /// </summary>
                public void Insert()
                {
					using (Connexion cnn = new Connexion(true))
					{
						MySqlConnector.MySqlCommand cmd = cnn.MySqlCommande;

						cmd.Parameters.Add("@idCmp", MySqlConnector.MySqlDbType.Int32).Value = IdCompte;
						cmd.Parameters.Add("@idGr", MySqlConnector.MySqlDbType.Int32).Value = IdGroupe;
						cmd.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int32).Value = Ordre;

						cmd.CommandText = "insert into modele_rapport_compte values(@idCmp, @idGr, @ordre);";

						cmd.Connection.Open();
						cmd.ExecuteNonQuery();
						cmd.Connection.Close();
						cmd.Parameters.Clear();
					}
				}
			}
		}
    }
}
